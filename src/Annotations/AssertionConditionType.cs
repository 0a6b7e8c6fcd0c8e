/*
 * Conditions an assertion can check on an expression, numbered 0 to 3.
 */
namespace ObsaVik.Dimensions.Annotations
{
    public enum AssertionConditionType
    {
        IS_TRUE = 0, // ExpressionIsTrue

        IS_FALSE = 1, // ExpressionIsFalse

        IS_NULL = 2, // ExpressionIsNull

        IS_NOT_NULL = 3 // ExpressionIsNotNull
    }
}
