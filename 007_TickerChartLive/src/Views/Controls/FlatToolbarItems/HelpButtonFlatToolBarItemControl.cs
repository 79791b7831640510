/*
 * Puts a right-aligned "Help" item with a bulb icon on a custom toolbar and opens a tutorial video
 * when it is clicked. The constructor styles the item from the current theme and adds it to the
 * toolbar it is given. A click in Quant mode first records a usage action named after the panel
 * that is active in the back-testing dialog. It then starts the video stored in Url. Errors in
 * setup or in the click are logged to the server and not rethrown.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using FenvoVo.Menu.Toolbar;
using ObtaRia;
using FenvoVo.MovableToolbar;
using Common;
using TickerChartLive.Services.TextTranslation;
using Common.ServerLogger;
using TickerChartLive.Views.Dialogs.BackTesting;
using TickerChartDocking.Docking;
using TickerChartLive.Views.Controls.BackTesting;
#endregion

namespace TickerChartLive.Views.Controls.FlatToolbarItems
{
    public class HelpButtonFlatToolBarItemControl : FlatToolbarItem
    {
        /// <summary>
        /// Video that the click handler plays; the caller sets it through Url, and nothing in this
        /// class sets it.
        /// </summary>
        private VideoTutorialID mUrl;        
		private System.ComponentModel.IContainer components = null;

        public VideoTutorialID Url
        {
            get { return mUrl; }
            set { mUrl = value; }
        }

        /// <summary>
        /// The item registers itself with the toolbar, so the caller does not add it again. If
        /// anything throws before the last step, the item is never added to the toolbar and the
        /// error is only logged.
        /// </summary>
        public HelpButtonFlatToolBarItemControl(CustomToolbar prnt)
        {
            try
            {
                // The caption goes through the translation service; 15 is the text id passed along
                // with the English fallback.
                this.ItemText = TcTextTranslation.ArabizingFormText("Help", 15);
                this.ItemTooltip = "";
                this.TextColor = Main.CurrentTheme.MainMenu_Toolbar_ForeColor;
                this.TextFont = Main.CurrentTheme.NormalFont;
                this.ImageTextSpacing = 2;
                this.ItemImage = Main.CurrentTheme.Toolbar_Item_Bulb;
                this.Alignment = ToolStripItemAlignment.Right;

                this.Click += HelpButton_MBI_Click;

                if (GlobalFlags.IsArabic)
                {
                    this.RightToLeft = RightToLeft.Yes;
                }
                
                // Adding comes after all styling, so the toolbar only ever holds an item that is
                // fully set up.
                prnt.MenuItems.Add(this);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Usage is logged before the video starts. A failure in the logging, such as a null active
        /// panel making GetType throw, is caught below, and then the video is not started.
        /// </summary>
        private void HelpButton_MBI_Click(object sender, EventArgs eventArgs)
        {
            try
            {
                if (GlobalFlags.IsQuant)
                {
                    DockPanel currActivePanel = StrategyBackTestingDialog.Instance.GetActiveDockPanel();
                    // These are exact type matches, so a subclass of any listed panel, or any
                    // other panel, logs nothing, but the video still plays.
                    if (currActivePanel.GetType() == typeof(StrategiesPerformanceDockPanelControl))
                    {
                        ServerLogger.Instance.LogAction(ServerLogMessageType.QU_StrategiesPerformanceHelpClicked, "", "");
                    }
                    else if (currActivePanel.GetType() == typeof(CompanyPerformanceDockPanelControl))
                    {
                        ServerLogger.Instance.LogAction(ServerLogMessageType.QU_CompaniesPerformanceHelpClicked, "", "");
                    }
                    else if (currActivePanel.GetType() == typeof(ChartDockPanelControl))
                    {
                        ServerLogger.Instance.LogAction(ServerLogMessageType.QU_ChartHelpClicked, "", "");
                    }
                    else if (currActivePanel.GetType() == typeof(StrategyHistoryDockPanelControl))
                    {
                        ServerLogger.Instance.LogAction(ServerLogMessageType.QU_StrategiesHistoryHelpClicked, "", "");
                    }
                    else if (currActivePanel.GetType() == typeof(StrategyWatchDockPaneControl))
                    {
                        ServerLogger.Instance.LogAction(ServerLogMessageType.QU_StrategiesWatchHelpClicked, "", "");
                    }
                }
                // Runs in every mode, whether or not an action was logged above.
                MediaLibrary.GetInstance.StartTutorialVideo(mUrl, false);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
