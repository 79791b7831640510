/*
 * Keeps the TalsaTro texts as consts. They stay plain English at compile time and become
 * translated only where a caller passes them on.
 */
namespace TickerChartLive.Services.Trading.TalsaTro
{
    /// <summary>
    /// Texts of the TalsaTro service's titles and messages; the service passes them through the
    /// translation service when it shows them.
    /// </summary>
    public static class AppStrings
    {
        public const string TalsaTro = "TalsaTro";
        public const string Successfull = "Successful";
        public const string loginsuccessfully = "You have logged in successfully.";
        public const string UnknownErrorOccurred = "An unknown error occurred.";
        public const string AreYouSureAboutRemovingOrder = "Are you sure you want to remove this order?";
        public const string NetworkIsUnavailable = "The network is unavailable.";
        public const string ConnectToBrokerFirstly = "Please connect to the broker first.";
        public const string SessionIsExpiredPleaseLoginAgain = "Your session has expired, please log in again.";
        /// <summary>
        /// Two format texts: ErrorCodeFormat takes one value and PortfolioNumberFormat takes two.
        /// For example, the arguments 12 and Main give "12 - Main".
        /// </summary>
        public const string ErrorCodeFormat = "An error occurred: {0}";
        public const string InternetConnectionIsRequired = "An internet connection is required.";
        public const string PortfolioNumberFormat = "{0} - {1}";
        /// <summary>
        /// The fast-trading question, followed by Continue and Cancel as the texts of its two
        /// answers.
        /// </summary>
        public const string FastTradingWarningMessage = "The order will be sent immediately without confirmation. Do you want to continue?";
        public const string Continue = "Continue";
        public const string Cancel = "Cancel";
    }
}
