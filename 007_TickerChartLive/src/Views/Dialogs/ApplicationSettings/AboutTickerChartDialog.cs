/*
 * Builds a small dialog centered on its parent, with two labels stacked at the top showing the
 * running application's product name and version. The labels take their fonts and color from the
 * current theme, and the layout runs right to left when Arabic is on.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Dialogs.ApplicationSettings
{
    /// <summary>
    /// Shows the program's name and version, opened from the application menu's About entry.
    /// </summary>
    public class AboutTickerChartDialog : CustomDialogBox
    {
        #region Constructor

        public AboutTickerChartDialog()
            : base()
        {
            InitializeComponent();

            // The title goes through the Arabizing call with text number 9, so the shown title can
            // differ from the designer Text set in InitializeComponent.
            TitleText = TcTextTranslation.ArabizingFormText("About TickerChart", 9);
            lblProduct.Text = Application.ProductName;
            lblVersion.Text = Application.ProductVersion;
            lblProduct.Font = ObtaRia.Main.CurrentTheme.LargeFont.Font;
            lblVersion.Font = ObtaRia.Main.CurrentTheme.NormalFont.Font;
            lblProduct.ForeColor = lblVersion.ForeColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
            ShowMinButton = false;
            ShowMaxButton = false;
        }

        #endregion

        #region Designer Functions

        private IContainer components;
        private Label lblProduct;
        private Label lblVersion;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both labels dock to the top. lblVersion is added first and lblProduct last, so
        /// lblProduct docks first and sits above lblVersion.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            lblProduct = new Label();
            lblVersion = new Label();
            SuspendLayout();
            lblProduct.Dock = DockStyle.Top;
            lblProduct.Height = 40;
            lblProduct.TextAlign = ContentAlignment.MiddleCenter;
            lblVersion.Dock = DockStyle.Top;
            lblVersion.Height = 30;
            lblVersion.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(lblVersion);
            Controls.Add(lblProduct);
            AutoScaleMode = AutoScaleMode.Font;
            Text = "About TickerChart";
            ClientSize = new Size(360, 140);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AboutTickerChartDialog";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        #endregion
    }
}
