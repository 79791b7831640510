/*
 * Exposes the CYVIVEL broker texts as read-only static properties. Each property is a getter that
 * passes a fixed English text to TcTextTranslation.ArabizingFormText. Nothing is cached: every
 * read runs the lookup again, so a read made after the language changes follows the new setting,
 * while a value a caller has already stored does not. The English text is the only argument
 * passed, so it alone decides what comes back.
 */
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Services.Trading.CYVIVEL
{
    /// <summary>
    /// The texts CYVIVELService shows: broker name, order states and sides, validities, execution
    /// states and its messages. Each is read through the translation service at the time it is
    /// shown.
    /// </summary>
    public static class CYVIVELText
    {
        /// <summary>
        /// The broker's name goes through translation too, like every other text here.
        /// </summary>
        public static string CYVIVEL { get { return TcTextTranslation.ArabizingFormText("CYVIVEL"); } }

        public static string AccountBalance { get { return TcTextTranslation.ArabizingFormText("Account Balance"); } }

        /// <summary>
        /// Two prompts about acting before the account is ready: one for acting before connecting,
        /// and one for acting before trading has been started.
        /// </summary>
        public static string NeedToConnect { get { return TcTextTranslation.ArabizingFormText("Please connect to your CYVIVEL account first."); } }

        public static string NeedToStartCYVIVEL { get { return TcTextTranslation.ArabizingFormText("Please start CYVIVEL trading first."); } }

        /// <summary>
        /// Failure texts for the server's reply, the session and the login. Only
        /// ErrorOccudedInTheServer has a slot to fill.
        /// </summary>
        public static string ErrorProcessingTheResponse { get { return TcTextTranslation.ArabizingFormText("An error occurred while processing the server's response."); } }

        public static string YourSessionHasExpired { get { return TcTextTranslation.ArabizingFormText("Your session has expired, please log in again."); } }

        /// <summary>
        /// The {0} slot must be filled with string.Format after translation, not before. A
        /// translated text that drops {0} loses the server's detail when formatted.
        /// </summary>
        public static string ErrorOccudedInTheServer { get { return TcTextTranslation.ArabizingFormText("An error occurred in the server: {0}"); } }

        public static string ErrorEmptyResult { get { return TcTextTranslation.ArabizingFormText("The server returned an empty result."); } }

        public static string AuthenticationError { get { return TcTextTranslation.ArabizingFormText("Authentication failed, please log in again."); } }

        /// <summary>
        /// The fast-order warning is a question. Continue and Cancel below are separate lookups for
        /// its two answers.
        /// </summary>
        public static string fastOrderWarningMessage { get { return TcTextTranslation.ArabizingFormText("The order will be sent immediately without confirmation. Do you want to continue?"); } }

        public static string Continue { get { return TcTextTranslation.ArabizingFormText("Continue"); } }

        public static string Cancel { get { return TcTextTranslation.ArabizingFormText("Cancel"); } }

        /// <summary>
        /// Order states run from Received to FilledPendingTranscationConfirmation. That last one is
        /// the only state whose text holds a comma.
        /// </summary>
        public static string Received { get { return TcTextTranslation.ArabizingFormText("Received"); } }

        public static string PartiallyFilled { get { return TcTextTranslation.ArabizingFormText("Partially Filled"); } }

        public static string ChangePending { get { return TcTextTranslation.ArabizingFormText("Change Pending"); } }

        public static string Open { get { return TcTextTranslation.ArabizingFormText("Open"); } }

        public static string Filled { get { return TcTextTranslation.ArabizingFormText("Filled"); } }

        public static string NotFound { get { return TcTextTranslation.ArabizingFormText("Not Found"); } }

        public static string CancelPending { get { return TcTextTranslation.ArabizingFormText("Cancel Pending"); } }

        public static string Executed { get { return TcTextTranslation.ArabizingFormText("Executed"); } }

        public static string PendingProcessing { get { return TcTextTranslation.ArabizingFormText("Pending Processing"); } }

        public static string Cancelled { get { return TcTextTranslation.ArabizingFormText("Cancelled"); } }

        public static string Expired { get { return TcTextTranslation.ArabizingFormText("Expired"); } }

        public static string Done { get { return TcTextTranslation.ArabizingFormText("Done"); } }

        public static string FilledPendingTranscationConfirmation { get { return TcTextTranslation.ArabizingFormText("Filled, Pending Transaction Confirmation"); } }

        /// <summary>
        /// The two sides of an order.
        /// </summary>
        public static string Sell { get { return TcTextTranslation.ArabizingFormText("Sell"); } }

        public static string Buy { get { return TcTextTranslation.ArabizingFormText("Buy"); } }

        /// <summary>
        /// NotSpecified, LimitedPrice and AtMarket pass the texts "Not Specified", "Limit" and
        /// "Market". The text passed, not the property name, is what gets translated.
        /// </summary>
        public static string NotSpecified { get { return TcTextTranslation.ArabizingFormText("Not Specified"); } }

        public static string LimitedPrice { get { return TcTextTranslation.ArabizingFormText("Limit"); } }

        public static string AtMarket { get { return TcTextTranslation.ArabizingFormText("Market"); } }

        /// <summary>
        /// Validities: Day, the two good-till kinds, then Opening, Closing and Auction, and finally
        /// Fill Or Kill and Immediate Or Cancel.
        /// </summary>
        public static string Day { get { return TcTextTranslation.ArabizingFormText("Day"); } }

        public static string GoodTillCanceled { get { return TcTextTranslation.ArabizingFormText("Good Till Canceled"); } }

        public static string GoodTillDate { get { return TcTextTranslation.ArabizingFormText("Good Till Date"); } }

        public static string Opening { get { return TcTextTranslation.ArabizingFormText("Opening"); } }

        public static string Closing { get { return TcTextTranslation.ArabizingFormText("Closing"); } }

        public static string Auction { get { return TcTextTranslation.ArabizingFormText("Auction"); } }

        public static string FillOrKill { get { return TcTextTranslation.ArabizingFormText("Fill Or Kill"); } }

        public static string ImmediateOrCancel { get { return TcTextTranslation.ArabizingFormText("Immediate Or Cancel"); } }

        /// <summary>
        /// Execution states: No Execution, Partial Execution and Full Execution. Partially Executed
        /// differs from Partial Execution only in wording, yet the two are separate lookups.
        /// </summary>
        public static string NoExecution { get { return TcTextTranslation.ArabizingFormText("No Execution"); } }

        public static string PartialExecution { get { return TcTextTranslation.ArabizingFormText("Partial Execution"); } }

        public static string FullExecution { get { return TcTextTranslation.ArabizingFormText("Full Execution"); } }

        public static string PartiallyExecuted { get { return TcTextTranslation.ArabizingFormText("Partially Executed"); } }

        public static string Rejected { get { return TcTextTranslation.ArabizingFormText("Rejected"); } }

        /// <summary>
        /// All and Active are plain words, looked up the same way as every other text here.
        /// </summary>
        public static string All { get { return TcTextTranslation.ArabizingFormText("All"); } }

        public static string Active { get { return TcTextTranslation.ArabizingFormText("Active"); } }

        /// <summary>
        /// Connection outcome messages: a successful login, then the two notification stream
        /// failures, one for failing to connect and one for losing the link.
        /// </summary>
        public static string BrokerLogedIn { get { return TcTextTranslation.ArabizingFormText("You have logged in to your CYVIVEL account successfully."); } }

        public static string StreamHubConnectionFailed { get { return TcTextTranslation.ArabizingFormText("Connecting to the CYVIVEL notifications failed."); } }

        public static string StreamHubDissconnected { get { return TcTextTranslation.ArabizingFormText("The connection to the CYVIVEL notifications was lost."); } }

        /// <summary>
        /// The title text for error messages.
        /// </summary>
        public static string ErrorTitle { get { return TcTextTranslation.ArabizingFormText("Error"); } }
    }
}
