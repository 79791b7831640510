using System;
using System.Collections;
using Common;
using TickerChartDocking.Docking;

namespace TickerChartLive_Properties
{
    /// <summary>
    /// Main window state restored at startup: language, open pages and workspaces, and toolbar
    /// layout.
    /// </summary>
    [Serializable]
    public class clsApplicationProperties_MainForm
    {
        /// <summary>
        /// Application Language: Arabic (RTL) and English(LTR).
        /// </summary>
        public ApplicationLanguage ApplicationLanguage { get; set; }


        /// <summary>
        /// Last Loaded Pages. It is introduced in version 17.025.
        /// </summary>
        public ArrayList LastLoadedPages { get; set; }

        /// <summary>
        /// Last Loaded Workspaces. It is introduced in version 17.025.
        /// </summary>
        public ArrayList LastLoadedWorkSpaces { get; set; }



        /// <summary>
        /// Selected Page, the last page was open. It is introduced in version 17.030.
        /// </summary>
        public string SelectedPage { get; set; }


        /// <summary>
        /// Toolbars Layouts in XML format
        /// </summary>
        public string NewToolbarsLayout { get; set; }

        public ToolbarVisibleState AutoHideToolbar_Visibility { get; set; }


        /// <summary>
        /// Show tools when opening a page.
        /// </summary>
        public bool ShowToolbarTools { get; set; }

        /// <summary>
        /// The version number of what we wish to show in What's new form while NOT showing it.  
        /// </summary>
        public string DontShowWhatsNewForThisVersion { get; set; }



        public clsApplicationProperties_MainForm()
        {
            this.ApplicationLanguage = ApplicationLanguage.ENGLISH;
            // Page and workspace lists start empty so an install with no stored state opens with
            // nothing to restore.
            this.LastLoadedPages = new ArrayList();
            this.LastLoadedWorkSpaces = new ArrayList();
            this.SelectedPage = string.Empty;
            this.NewToolbarsLayout = string.Empty;
            // Auto-hide toolbars show on mouse hover by default.
            this.AutoHideToolbar_Visibility = ToolbarVisibleState.VisibleWithMouseOver;
            // Empty means the What's New form has not been suppressed for any version.
            this.DontShowWhatsNewForThisVersion = string.Empty;
            this.ShowToolbarTools = true;
        }
    }
}
