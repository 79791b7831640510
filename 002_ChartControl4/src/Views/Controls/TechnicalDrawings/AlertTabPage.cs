/*
 * Provides an empty tab page that stands for the alert option in the drawing properties dialog. It
 * holds no controls of its own: the dialog detects it by type when it becomes the active tab,
 * hides itself, raises its request for the trend-alert editor and closes.
 */
using System.Drawing;
using System.Windows.Forms;
using ChartControl4.Views.Dialogs.TechnicalDrawings;
using FenvoVo.CustomControls.CustomTabControl;
using FenvoVo.ToolTips;
using ObtaRia;
using r = ConvUtils.SpiderMonkey;

namespace ChartControl4.Views.Controls.TechnicalDrawings
{
    using q = ConvUtils.EJohnR0d3;
    //Does not have AddEditTrendAlertRequested event.
    //Main form should handle this.
    public class AlertTabPage : CustomTabPage, ITechnicalDrawingsTabPage
    {

        #region "─RegionName"

        private System.ComponentModel.IContainer components = null;
        #region "Dispose Method"

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        /// <remarks></remarks>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #endregion

        #region "Constructor"

        /// <summary>
        /// The title text is set last, after InitializeComponent has created the components
        /// container.
        /// </summary>
        public AlertTabPage() : base()
        {
            r.bp.bca();
            InitializeComponent();
            InitDesigner();
        }

        #endregion

        #region "Methods"

        /// <summary>
        /// Factory used by the properties dialog. The page fills its parent, has a transparent
        /// background and takes its font from the current theme.
        /// </summary>
        public static AlertTabPage InitializeAlertTab()
        {
            return new AlertTabPage() { BackColor = Color.Transparent, Dock = DockStyle.Fill, Padding = new System.Windows.Forms.Padding(3), TabIndex = 6, Font = Main.CurrentTheme.NormalFont.NonResizableFont };
        }

        private void InitDesigner()
        {
            // The title is looked up through the localizer, and the second argument is passed on
            // as given.
            TitleText = FormTextLocalizer.ArabizingFormText(q.ay.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1955447491), 113);
        }

        #endregion

        #region "Event Handlers"

        /// <summary>
        /// Has an empty body because the page adds no child controls to resize. The dialog's
        /// UpdateTabPagesWidth calls it through ITechnicalDrawingsTabPage.
        /// </summary>
        public void HandleWidthChanged()
        {
        }

        #endregion

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
