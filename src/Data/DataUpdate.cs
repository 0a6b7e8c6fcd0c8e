/*
 * Holds the current major data version, fixed at 2, as a shared constant.
 */
namespace ObsaVik.Dimensions.Data
{
    public class DataUpdate
    {
        public static readonly int CurrentMajorVersion = 2;
    }
}
