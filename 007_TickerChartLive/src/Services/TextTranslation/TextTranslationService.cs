/*
 * Gives the cloud workspaces viewer its texts as named constants, and turns a bare text number
 * into display text. Each constant's value is its own name with the underscores dropped and a
 * space between words. ArabizeString does no lookup itself. It hands the number, and the number
 * written as text, to Common.ArabicSupport.ArabizingFormText.
 */
namespace TickerChartLive.Services.TextTranslation
{
    /// <summary>
    /// The texts of the cloud workspaces viewer, by name.
    /// </summary>
    public static class TextTranslationService
    {
        /// <summary>
        /// This is the naming rule in practice: WorkSpacesViewerOperation_OrderBy_ToolTip holds
        /// "Work Spaces Viewer Operation Order By Tool Tip". Renaming a constant does not change
        /// its value, so the name and the value must be kept in step by hand. The whole list is in
        /// ordinal order of the names, with '_' sorting after letters.
        /// </summary>
        public const string MacsWorkSpacesNotSupported = "Macs Work Spaces Not Supported";
        /// <summary>
        /// Texts of the open cloud workspace dialog: a menu button, then a question and its title.
        /// The question and its title differ only in Msg and Title.
        /// </summary>
        public const string OpenCloudWorkSpaceDlg_MenuEdit_Button = "Open Cloud Work Space Dlg Menu Edit Button";
        public const string OpenCloudWorkSpaceDlg_ProfileNoHaveProfile_Msg_Question = "Open Cloud Work Space Dlg Profile No Have Profile Msg Question";
        public const string OpenCloudWorkSpaceDlg_ProfileNoHaveProfile_Title_Question = "Open Cloud Work Space Dlg Profile No Have Profile Title Question";
        public const string OpenCloudWorkSpace_Title_Info = "Open Cloud Work Space Title Info";
        /// <summary>
        /// Each list tab has a title and a description, once for shared workspaces and once for the
        /// plain workspaces list.
        /// </summary>
        public const string SharedWorkSpacesListTabDescription = "Shared Work Spaces List Tab Description";
        public const string SharedWorkSpacesListTabTitle = "Shared Work Spaces List Tab Title";
        public const string WorkSpacesListTabDescription = "Work Spaces List Tab Description";
        public const string WorkSpacesListTabTitle = "Work Spaces List Tab Title";
        /// <summary>
        /// The filter choices Both, Personal and Public share one tooltip. The order-by group below
        /// has the same shape: two choices and its own tooltip.
        /// </summary>
        public const string WorkSpacesViewerOperation_Filter_Both = "Work Spaces Viewer Operation Filter Both";
        public const string WorkSpacesViewerOperation_Filter_Personal = "Work Spaces Viewer Operation Filter Personal";
        public const string WorkSpacesViewerOperation_Filter_Public = "Work Spaces Viewer Operation Filter Public";
        public const string WorkSpacesViewerOperation_Filter_ToolTip = "Work Spaces Viewer Operation Filter Tool Tip";
        public const string WorkSpacesViewerOperation_MyPublicProfile = "Work Spaces Viewer Operation My Public Profile";
        public const string WorkSpacesViewerOperation_OrderBy = "Work Spaces Viewer Operation Order By";
        public const string WorkSpacesViewerOperation_OrderByLastUpdated = "Work Spaces Viewer Operation Order By Last Updated";
        public const string WorkSpacesViewerOperation_OrderByPopularity = "Work Spaces Viewer Operation Order By Popularity";
        public const string WorkSpacesViewerOperation_OrderBy_ToolTip = "Work Spaces Viewer Operation Order By Tool Tip";
        public const string WorkSpacesViewerOperation_Refresh = "Work Spaces Viewer Operation Refresh";
        public const string WorkSpacesViewerOperation_SharedWorkSpacesCenter = "Work Spaces Viewer Operation Shared Work Spaces Center";
        /// <summary>
        /// Context menu items of the grid rows: Delete, Open and Share. They sit in alphabetical
        /// order like every other constant here.
        /// </summary>
        public const string WorkSpacesViewer_GridContextMenu_Delete = "Work Spaces Viewer Grid Context Menu Delete";
        public const string WorkSpacesViewer_GridContextMenu_Open = "Work Spaces Viewer Grid Context Menu Open";
        public const string WorkSpacesViewer_GridContextMenu_Share = "Work Spaces Viewer Grid Context Menu Share";
        public const string WorkSpacesViewer_Operations_Title = "Work Spaces Viewer Operations Title";
        /// <summary>
        /// There are two empty-filter-result texts: this one for the shared workspaces list, and
        /// the last one for the plain workspaces list.
        /// </summary>
        public const string WorkSpacesViewer_SharedWorkSpaces_WorkSpacesEmptyFilterResult = "Work Spaces Viewer Shared Work Spaces Work Spaces Empty Filter Result";
        public const string WorkSpacesViewer_Title = "Work Spaces Viewer Title";
        public const string WorkSpacesViewer_WorkSpaceType_Title = "Work Spaces Viewer Work Space Type Title";
        public const string WorkSpacesViewer_WorkSpacesEmptyFilterResult = "Work Spaces Viewer Work Spaces Empty Filter Result";
    
        /// <summary>
        /// A text given by its number alone: in Arabic the text stored under that number,
        /// otherwise the number as text.
        /// </summary>
        public static string ArabizeString(int textID)
        {
            // The invariant culture writes the number with plain digits and a plain minus sign,
            // whatever the user's culture. So 42 passes "42", and -7 passes "-7", as the fallback
            // text beside the number itself.
            return Common.ArabicSupport.ArabizingFormText(textID.ToString(System.Globalization.CultureInfo.InvariantCulture), textID);
        }
    }
}
