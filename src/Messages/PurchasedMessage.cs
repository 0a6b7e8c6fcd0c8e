using GalaSoft.MvvmLight.Messaging;

namespace ObsaVik.Dimensions.Messages
{
    /// <summary>
    /// MvvmLight messenger message that's used to signal that a purchase has been made.
    /// </summary>
    public class PurchasedMessage
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public PurchasedMessage()
        {
        }
    }
}
