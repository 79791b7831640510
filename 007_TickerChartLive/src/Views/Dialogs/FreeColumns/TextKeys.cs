/*
 * Collects the text keys of the free columns dialog: button captions, titles for its error,
 * question and warning boxes, the and/or words, and the messages shown when a free column can't be
 * saved or deleted or is in use. Each value is the constant's name with the underscores and case
 * changes turned into spaces.
 */
namespace TickerChartLive.Views.Dialogs.FreeColumns
{
    /// <summary>
    /// The English texts of the dialog, by name.
    /// </summary>
    public static class TextKeys
    {
        public const string BTN_AddFreeColumn_Text = "BTN Add Free Column Text";
        public const string BTN_DeleteFreeColumn_Text = "BTN Delete Free Column Text";
        public const string BTN_ExportCustomColumn_Text = "BTN Export Custom Column Text";
        public const string BTN_FormChartLibrary_Ok = "BTN Form Chart Library Ok";
        public const string BTN_FormFreeColumns_CreateNewOne = "BTN Form Free Columns Create New One";
        public const string BTN_FormFreeColumns_ImportOne = "BTN Form Free Columns Import One";
        public const string FORM_ChangePassword_ErrorTitle = "FORM Change Password Error Title";
        public const string FORM_ChangePassword_QuestionTitle = "FORM Change Password Question Title";
        public const string FORM_ChangePassword_WarningTitle = "FORM Change Password Warning Title";
        public const string FORM_SureWant_NewGroupingworkspace = "FORM Sure Want New Groupingworkspace";
        /// <summary>
        /// The and/or keys sit next to the form title keys, under the Form_FreeColumn prefix.
        /// </summary>
        public const string Form_FreeColumn_and = "Form Free Column and";
        public const string Form_FreeColumn_or = "Form Free Column or";
        public const string Form_FreeColumns_AddingWay = "Form Free Columns Adding Way";
        public const string Form_FreeColumns_TitleText = "Form Free Columns Title Text";
        public const string Form_NewMarketWatchProfile_YesNoQuestions_RemoveProfile_Caption = "Form New Market Watch Profile Yes No Questions Remove Profile Caption";
        /// <summary>
        /// SYS_MSG keys keep the same words in their values; for example, SYS_MSG_CantSaveItem
        /// gives SYS MSG Cant Save Item.
        /// </summary>
        public const string SYS_MSG_AreYouSureYouWantToDeleteTheFreeColumn = "SYS MSG Are You Sure You Want To Delete The Free Column";
        public const string SYS_MSG_CantDeleteItem = "SYS MSG Cant Delete Item";
        public const string SYS_MSG_CantSaveFiles = "SYS MSG Cant Save Files";
        public const string SYS_MSG_CantSaveItem = "SYS MSG Cant Save Item";
        /// <summary>
        /// The four FreeColumnUsed keys share one prefix: a base message plus Alert, End and
        /// ProfilesMW variants.
        /// </summary>
        public const string SYS_MSG_FreeColumnUsed = "SYS MSG Free Column Used";
        public const string SYS_MSG_FreeColumnUsed_Alert = "SYS MSG Free Column Used Alert";
        public const string SYS_MSG_FreeColumnUsed_End = "SYS MSG Free Column Used End";
        public const string SYS_MSG_FreeColumnUsed_ProfilesMW = "SYS MSG Free Column Used Profiles MW";
        public const string SYS_MSG_FreeColumnsAddingWayDescription = "SYS MSG Free Columns Adding Way Description";
    }
}
