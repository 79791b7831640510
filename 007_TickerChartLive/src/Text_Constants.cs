/*
 * Holds the English market watch texts as string constants, grouped by name prefix: the corner
 * context menu, the column context menu, the settings menu's auto-resize entry, the messages shown
 * when an action needs the internet or a broker login, and the question asked before a note is
 * deleted. Nothing is computed here; each text is only read by name. Because the members are
 * const, each text is copied into the code that uses it when that code is compiled, so a changed
 * text reaches another assembly only after that assembly is rebuilt.
 */
namespace TickerChartLive
{
    /// <summary>
    /// The English texts of the market watch menus and messages; TcTextTranslation.ArabizingFormText
    /// takes each with its text number and gives the text of the current language.
    /// </summary>
    public static class Text_Constants
    {
        /// <summary>
        /// The CornerContextMenu_ texts are the corner menu's entries. Some end in "..." and some
        /// do not; the dots are part of the string, so anything comparing against these texts sees
        /// them.
        /// </summary>
        public const string CornerContextMenu_AddNormalAlert = "Add Alert...";
        public const string CornerContextMenu_AddNote = "Add Note...";
        public const string CornerContextMenu_AddSmartOrder = "Add Smart Order...";
        public const string CornerContextMenu_ColumnRemove = "Remove Column";
        public const string CornerContextMenu_ColumnsSettings = "Columns Settings";
        public const string CornerContextMenu_GridColorsSettings = "Grid Colors...";
        public const string CornerContextMenu_InstantDetailedQuote = "Instant Detailed Quote";
        public const string CornerContextMenu_Notes = "Notes";
        public const string CornerContextMenu_RemoveNote = "Remove Note";
        public const string CornerContextMenu_Settings = "Settings";
        public const string CornerContextMenu_ShowColumnsSummary = "Show Columns Summary";
        public const string CornerContextMenu_ShowFilterLog = "Show Filter Log";
        /// <summary>
        /// The one message about the trading broker: it says the user is not logged in.
        /// </summary>
        public const string MSG_ApplicationSetting_Trading_Broker_NotLoggedIn = "You are not logged in to the broker.";
        /// <summary>
        /// The internet messages come in Add/Edit pairs, one pair for each kind of item: custom
        /// column, financial column, free column and technical strategy. Each pair differs only in
        /// its verb. MSG_NotConnectedToInternet is the general form, which names no item.
        /// </summary>
        public const string MSG_CustomColumn_NotConnectedToInternet_Add = "A custom column cannot be added without an internet connection.";
        public const string MSG_CustomColumn_NotConnectedToInternet_Edit = "A custom column cannot be edited without an internet connection.";
        public const string MSG_FinancialColumn_NotConnectedToInternet_Add = "A financial column cannot be added without an internet connection.";
        public const string MSG_FinancialColumn_NotConnectedToInternet_Edit = "A financial column cannot be edited without an internet connection.";
        public const string MSG_FreeColumns_NotConnectedToInternet_Add = "A free column cannot be added without an internet connection.";
        public const string MSG_FreeColumns_NotConnectedToInternet_Edit = "A free column cannot be edited without an internet connection.";
        public const string MSG_NotConnectedToInternet = "There is no internet connection.";
        public const string MSG_TechnicalStrategy_NotConnectedToInternet_Add = "A technical strategy cannot be added without an internet connection.";
        public const string MSG_TechnicalStrategy_NotConnectedToInternet_Edit = "A technical strategy cannot be edited without an internet connection.";
        /// <summary>
        /// The MarketWatch_ContextMenu_ texts are the column context menu's entries: the icon and
        /// info columns, the add and edit entries for each column kind, conditional formatting and
        /// freezing. MarketWatch_ContextMenu_EditColumn holds the plural text "Edit Columns...".
        /// </summary>
        public const string MarketWatch_ContextMenu_AccumulatedLossesColumn = "Accumulated Losses Column";
        public const string MarketWatch_ContextMenu_AddNewConditionalFormat = "Add New Conditional Format...";
        public const string MarketWatch_ContextMenu_AddNewCustomColumn = "Add New Custom Column...";
        public const string MarketWatch_ContextMenu_AddNewFinancialColumn = "Add New Financial Column...";
        public const string MarketWatch_ContextMenu_AddNewFreeColumn = "Add New Free Column...";
        public const string MarketWatch_ContextMenu_AddNewTechnicalStrategy = "Add New Technical Strategy...";
        public const string MarketWatch_ContextMenu_AlertsColumn = "Alerts Column";
        public const string MarketWatch_ContextMenu_ApplyConditionalFormat = "Apply Conditional Format";
        public const string MarketWatch_ContextMenu_EditColumn = "Edit Columns...";
        public const string MarketWatch_ContextMenu_EditCustomColumn = "Edit Custom Column...";
        public const string MarketWatch_ContextMenu_EditFinancialColumn = "Edit Financial Column...";
        public const string MarketWatch_ContextMenu_EditFreeColumn = "Edit Free Column...";
        public const string MarketWatch_ContextMenu_EditTechnicalStrategy = "Edit Technical Strategy...";
        public const string MarketWatch_ContextMenu_FreezeColumn = "Freeze Column";
        public const string MarketWatch_ContextMenu_IconColumns = "Icon Columns";
        public const string MarketWatch_ContextMenu_NewsColumn = "News Column";
        public const string MarketWatch_ContextMenu_NotesColumn = "Notes Column";
        /// <summary>
        /// This is the only entry under the settings context menu's Columns group.
        /// </summary>
        public const string MarketWatch_Settings_ContextMenu_Columns_AutoResize = "Auto Resize Columns";
        /// <summary>
        /// Worded as a yes/no question.
        /// </summary>
        public const string Notes_WarningMsg_DeleteNote = "Are you sure you want to delete this note?";
    }
}
