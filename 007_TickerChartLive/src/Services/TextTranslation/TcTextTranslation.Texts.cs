/*
 * Holds English texts in three forms: instance properties on a nested LanguageTexts object reached
 * through the static instance, two plain constants for the restore-defaults confirmation, and
 * constants in a nested static class for the back-testing alerts center. The instance is static
 * readonly and its currentLanguage field is readonly and set when the instance is built. Every
 * read of TcTextTranslation.instance.CurrentLanguage therefore returns the same LanguageTexts
 * object. None of these members translates anything; each yields only the English string.
 */
namespace TickerChartLive.Services.TextTranslation
{
    public partial class TcTextTranslation
    {
        /// <summary>
        /// The one instance, through which the texts of the current language are read.
        /// </summary>
        public static readonly TcTextTranslation instance = new TcTextTranslation();

        /// <summary>
        /// Created together with its instance and never replaced, so CurrentLanguage hands out this
        /// one object for the whole life of the instance.
        /// </summary>
        private readonly LanguageTexts currentLanguage = new LanguageTexts();

        /// <summary>
        /// The English texts of the dialogs, by name; ArabizingFormText gives them in the interface
        /// language.
        /// </summary>
        public LanguageTexts CurrentLanguage
        {
            get { return currentLanguage; }
        }

        /// <summary>
        /// Every property returns a fixed literal and the class has no fields, so reading a text
        /// never changes state and always gives the same string.
        /// </summary>
        public class LanguageTexts
        {
            public string Button_Cancel { get { return "Cancel"; } }
            /// <summary>
            /// Button_Ok returns upper-case "OK", unlike the "Ok" in SharedDataResources, so the
            /// two are different strings wherever they are used as keys.
            /// </summary>
            public string Button_Ok { get { return "OK"; } }
            public string COLUMNS_SUMMARY_TAB { get { return "Columns Summary"; } }
            public string Menu_Item_ApplyPropertiesTo_OnAllMarkets { get { return "On all markets"; } }
            public string Menu_Item_ApplyPropertiesTo_OnlyCurrent { get { return "Only the current market"; } }
            public string Msg_SaveAllMarketsMsgBox_Question { get { return "Do you want to apply these properties to all markets?"; } }
            public string Msg_Title_SaveAllMarketsMsgBox { get { return "Apply properties"; } }
            public string PaperTrading_CloseSeveralPositionsDialog_CloseSeveralPositions_Btn { get { return "Closing Several Positions"; } }
            public string PaperTrading_CloseSeveralPositionsDialog_CloseSeveralPositions_ErrorStatus { get { return "An error occurred while closing the positions"; } }
            /// <summary>
            /// This text carries one format item, {0}; filling it through string.Format needs at
            /// least one argument, or the call throws FormatException.
            /// </summary>
            public string PaperTrading_CloseSeveralPositionsDialog_CloseSeveralPositions_PendingResult { get { return "Closing the position of {0}..."; } }
            public string PaperTrading_CloseSeveralPositionsDialog_CloseSeveralPositions_Status { get { return "Preparing to close the positions..."; } }
            public string PaperTrading_CloseSeveralPositionsDialog_CloseSeveralPositions_SuccessStatus { get { return "The positions were closed successfully"; } }
            public string TalsaTro_OrdersSearch_PropertiesWindow_ColumnsColorTab { get { return "Columns Color"; } }
            public string TalsaTro_OrdersSearch_PropertiesWindow_EditColumnVisibilityTab { get { return "Edit Columns"; } }
            public string TalsaTro_OrdersSearch_PropertiesWindow_Title { get { return "Orders Search Properties"; } }
        }

        // The title and the question of the restore-to-default confirmation.
        public const string g_DefaultIcon = "Restore Defaults";
        public const string g_Yes = "Do you want to restore the default values?";

        /// <summary>
        /// The English texts of the back-testing alerts center, by name.
        /// </summary>
        public static class TranslatableArabicFormTexts
        {
            /// <summary>
            /// Three texts come in pairs of a short title and a sentence whose name adds _Text:
            /// Connection_Error, General_Error and StrategyBackTesting_AlertsCenter_ConfirmDelete.
            /// </summary>
            public const string Connection_Error = "Connection Error";
            public const string Connection_Error_Text = "Could not connect to the server, please try again later.";
            public const string General_Error = "Error";
            public const string General_Error_Text = "An error occurred, please try again later.";
            public const string StrategyBackTesting_AlertsCenter_AudioFile = "Audio File";
            public const string StrategyBackTesting_AlertsCenter_ConfirmDelete = "Confirm Delete";
            public const string StrategyBackTesting_AlertsCenter_ConfirmDelete_Text = "Are you sure you want to delete the selected alerts?";
            public const string StrategyBackTesting_AlertsCenter_FormTitle = "Strategies Alerts Center";
            public const string StrategyBackTesting_AlertsCenter_StrategyTitle = "Strategy";
            public const string StrategyBackTesting_AlertsCenter_ToolbarAddAlert = "Add Alert";
            public const string StrategyBackTesting_AlertsCenter_ToolbarFilter = "Filter";
            public const string StrategyBackTesting_AlertsCenter_ToolbarRefresh = "Refresh";
        }
    }
}
