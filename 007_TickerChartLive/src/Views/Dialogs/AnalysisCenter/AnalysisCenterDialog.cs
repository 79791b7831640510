/*
 * Hosts the analysis center screen inside a dialog frame. The constructor runs the designer
 * settings, then turns a new AnalysisCenterScreen into a borderless child control that fills the
 * dialog. It copies the screen's text into the dialog title, mirrors the dialog when the Arabic
 * flag is set, hides the minimize and maximize buttons and forces the screen's toolbar to its
 * shown state.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomControls;
using TickerChartLive.Views.Screens.AnalysisCenter;
using Common;

namespace TickerChartLive.Views.Dialogs.AnalysisCenter
{
    public class AnalysisCenterDialog : CustomDialogBox
    {
        #region Constructor

        public AnalysisCenterDialog()
            : base()
        {
            InitializeComponent();

            AnalysisCenterScreen analysisCenterScreen = new AnalysisCenterScreen();
            // A form must stop being top-level before it can be added to another control's
            // Controls collection; WinForms rejects a top-level form there.
            analysisCenterScreen.TopLevel = false;
            analysisCenterScreen.FormBorderStyle = FormBorderStyle.None;
            analysisCenterScreen.Visible = true;
            analysisCenterScreen.Dock = DockStyle.Fill;
            Controls.Add(analysisCenterScreen);

            TitleText = analysisCenterScreen.Text;
            RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
            ShowMinButton = false;
            ShowMaxButton = false;

            analysisCenterScreen._flatToolbar.Active = CustomAutoHideToolbar.ToolBarActiveState.Show;
        }
        #endregion

        #region Designer Functions
        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Text = "Analysis Center";
            MinimumSize = new Size(520, 500);
            ClientSize = new System.Drawing.Size(1034, 700);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AnalysisCenterDialog";
            ShowIcon = false;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
