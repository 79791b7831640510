/*
 * Hosts the object-tree tabs for one chart screen in a borderless dialog: elements, companies and
 * alerts pages inside a custom tab control. The constructor builds and wires the pages. OnLoad,
 * tab switches and OnClosed then pass the load, refresh and close steps to each page. The alerts
 * page gets those steps only when the ServerAlerts feature is authorized. The two drawing pages
 * tell each other about removed drawings through InformTechnicalDrawingRemoved.
 */
using Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using FenvoVo.CustomControls.CustomTabControl;
using RalreVel.TickerDrawing.TechnicalDrawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using TickerChartLive;
using TickerChartLive.Controls.ObjectTree;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.Alerts;
using TickerChartLive.Views.Controls.ObjectTree;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive_Properties;
using ObtaRia;
namespace TickerChartLive.Views.Dialogs.ObjectTree
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated]
    public class ObjectTreePropertiesDialog : Form
    {
        /// <summary>
        /// Callers set this before showing the dialog. It is read only in OnLoad to pick the first
        /// active page, and defaults to ElementsTab.
        /// </summary>
        public ObjectTreeTabs CurrentTab;
        
        private ChartElementsTabControl chartElementsTabControl;
        private ChartCompainesTabControl chartCompainesTabControl;
        private ChartAlertsCenterTabControl chartAlertsCenterTabControl;
        private CustomTabControl customTabControl;
        private ChartScreen chartScreen;
        private Container components;
        
        /// <summary>
        /// The pages are created and added in a fixed order: elements, companies, then alerts. Each
        /// page is handed the same chartScreen so they all show that chart's contents.
        /// </summary>
        public ObjectTreePropertiesDialog(ChartScreen chartScreen)
        {
            CurrentTab = ObjectTreeTabs.ElementsTab;
            
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Main.CurrentTheme.Chart_Properties_Window_Footer_BackColor;

            // This runs after BackColor is assigned. The caption that InitializeComponent sets is
            // then replaced by the translated text on the next line.
            InitializeComponent();
            this.chartScreen = chartScreen;
            this.Text = TcTextTranslation.ArabizingFormText("Object tree", 0);
            this.RightToLeft = Common.GlobalFlags.IsArabic ? System.Windows.Forms.RightToLeft.Yes : System.Windows.Forms.RightToLeft.No;
            
            customTabControl = new CustomTabControl();
            customTabControl.BackColor = Color.Transparent;
            // With FormBorderStyle set to None below, the dialog has no system close box, so this
            // title button is the way to close it with the mouse.
            customTabControl.AddButtonToTitle(Main.CurrentTheme.Chart_DrawingProperties_Close_Image, TcTextTranslation.ArabizingFormText("Close", 3), TabsControl_CloseButtonClicked);
            customTabControl.Mirrored = Common.GlobalFlags.IsArabic;
            customTabControl.ShowBorder = true;
            customTabControl.MoveForm = this;
            customTabControl.ShowTitleBorder = true;
            customTabControl.Dock = DockStyle.Fill;

            // Every switch of the active page reloads all pages through
            // TabsControl_ActiveTapChanged.
            customTabControl.ActiveTapChanged += TabsControl_ActiveTapChanged;
            Controls.Add(customTabControl);

            chartElementsTabControl = new ChartElementsTabControl();
            chartElementsTabControl.BackColor = Color.Transparent;
            chartElementsTabControl.chartScreen = chartScreen;
            // Both drawing pages report removals to the same handler, which forwards them to the
            // other page.
            chartElementsTabControl.InformTechnicalDrawingRemoved += InformTechnicalDrawingRemoved;
            chartElementsTabControl.Font = Main.CurrentTheme.NormalFont.NonResizableFont;

            customTabControl.AddTabPage(chartElementsTabControl);
            chartCompainesTabControl = new ChartCompainesTabControl();

            chartCompainesTabControl.BackColor = Color.Transparent;
            chartCompainesTabControl.ChartScreen = chartScreen;
            chartCompainesTabControl.InformTechnicalDrawingRemoved += InformTechnicalDrawingRemoved;
            chartCompainesTabControl.Font = Main.CurrentTheme.NormalFont.NonResizableFont;
            customTabControl.AddTabPage(chartCompainesTabControl);
            // The alerts page is always added as a tab. Only its load, refresh and close calls
            // depend on authorization.
            chartAlertsCenterTabControl = new ChartAlertsCenterTabControl();
            chartAlertsCenterTabControl.BackColor = Color.Transparent;
            chartAlertsCenterTabControl.chartScreen = chartScreen;
            chartAlertsCenterTabControl.Font = Main.CurrentTheme.NormalFont.NonResizableFont;
            customTabControl.AddTabPage(chartAlertsCenterTabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            // KeyPreview lets Form_KeyDown see Escape even when a child control inside a tab page
            // has focus.
            this.KeyPreview = true;
            this.KeyDown += Form_KeyDown;
        }
        ///	<summary>
        ///	Raises the Load event
        ///	</summary>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);

                // Each page's OnLoad runs before any LoadData call. An exception anywhere is
                // logged, which skips the remaining steps, including choosing the active page.
                this.chartElementsTabControl.OnLoad();
                this.chartCompainesTabControl.OnLoad();
                if (AuthorizationService.Instance.IsAuthorized(FeatureType.ServerAlerts))
                {
                    this.chartAlertsCenterTabControl.OnLoad();

                }
                this.chartElementsTabControl.LoadData();
                this.chartCompainesTabControl.LoadData();
                // For AlertsTab without authorization, no page is set here, so the tab control
                // keeps its own default.
                switch (this.CurrentTab)
                {
                    case ObjectTreeTabs.CompaniesTab:
                        this.customTabControl.ActiveTabPage = this.chartCompainesTabControl;
                        break;
                    case ObjectTreeTabs.ElementsTab:
                        this.customTabControl.ActiveTabPage = this.chartElementsTabControl;
                        break;
                    case ObjectTreeTabs.AlertsTab:
                        if (AuthorizationService.Instance.IsAuthorized(FeatureType.ServerAlerts))
                        {
                            this.customTabControl.ActiveTabPage = this.chartAlertsCenterTabControl;
                        }
                        break;
                }

            }
            catch (Exception exception)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(exception);
            }

        }

        /// <summary>
        /// Reloads every page, not just the newly active one, and then recalculates the elements
        /// tree.
        /// </summary>
        private void TabsControl_ActiveTapChanged(object sender, EventArgs e)
        {
            // The reload is bracketed by beginUpdate and endUpdate. The finally block makes
            // endUpdate run even if a page throws.
            Common.DrawingUtils.beginUpdate(this);

            try
            {
                chartElementsTabControl.LoadData();
                chartCompainesTabControl.LoadData();
                if (AuthorizationService.Instance.IsAuthorized(FeatureType.ServerAlerts)) 
                {
                    chartAlertsCenterTabControl.LoadData();
                }
                chartElementsTabControl.treeView.TreeView.ReCalculate();
            }
            catch (Exception exception)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(exception);
            }
            finally
            {
                Common.DrawingUtils.endUpdate(this);
            }
        }

        /// <summary>
        /// Sets Cancel explicitly before closing so callers of ShowDialog see a definite result.
        /// </summary>
        private void TabsControl_CloseButtonClicked(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// The pages are closed before base.OnClosed raises the Closed event. If a page throws, the
        /// remaining calls, including base.OnClosed, are skipped and the error is logged.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            try
            {
                chartCompainesTabControl.OnClosed();
                chartElementsTabControl.OnClosed();

                if (AuthorizationService.Instance.IsAuthorized(FeatureType.ServerAlerts))
                {
                    chartAlertsCenterTabControl.OnClosed();
                }
                base.OnClosed(e);
            }
            catch (Exception exception)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// A removal coming from the companies page is forwarded to the elements page. Any other
        /// sender is treated as the elements page and forwarded to the companies page.
        /// </summary>
        private void InformTechnicalDrawingRemoved(BaseObject obj, object sender)
        {
            if (sender == this.chartCompainesTabControl)
                this.chartElementsTabControl.OnRemoveTechnicalDrawing(obj);
            else
                this.chartCompainesTabControl.OnRemoveTechnicalDrawing(obj);
        }

        /// <summary>
        /// Escape closes the form without setting DialogResult here.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
                this.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && this.components != null)
                {
                    this.components.Dispose();
                }
            }
            finally
            {
                // The finally block makes base.Dispose run even if disposing components throws.
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [global::System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ObjectTreePropertiesDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(447, 508);
            this.MaximumSize = new System.Drawing.Size(1920, 1040);
            this.Name = "ObjectTreePropertiesDialog";
            this.Text = "Object tree";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
