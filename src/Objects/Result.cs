namespace ObsaVik.Dimensions.Objects
{
    /// <summary>
    /// The outcome of a call: a result item, an error, or an error that still carries an item.
    /// </summary>
    public class Result<T>
    {
        public Result(T resultItem)
        {
            ResultItem = resultItem;
            HasResult = true;
        }

        public Result(string errorCode, string errorMessage)
        {
            ErrorCode = errorCode;
            ErrorMessage = errorMessage;
        }

        public Result(string errorCode, string errorMessage, T resultItem) : this(errorCode, errorMessage)
        {
            ResultItem = resultItem;
            HasResult = true;
        }

        public bool HasResult { get; private set; }

        public bool HasError => ErrorCode != null;

        public T ResultItem { get; private set; }

        public string ErrorCode { get; private set; }

        public string ErrorMessage { get; private set; }
    }
}
