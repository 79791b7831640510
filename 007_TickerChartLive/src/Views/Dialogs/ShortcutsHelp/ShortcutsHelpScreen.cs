/*
 * Shows the shortcut list in a ShortcutsContainerControl above a Close button, in a dialog fixed
 * at 600 by 700. The constructor runs the designer setup, sets the size, and creates and places
 * the two child controls. It then applies right-to-left direction, translated texts and a mirrored
 * button position when GlobalFlags.IsArabic is set. Escape or the Close button closes the dialog.
 */
using Common;
using FenvoVo.CustomControls;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.ShortcutsHelp;
using FenvoVo.CustomControls.CustomButton;

namespace TickerChartLive.Views.Dialogs.ShortcutsHelp
{
    public partial class ShortcutsHelpScreen : CustomDialogBox
    {

        /// <summary>
        /// A control that shows shortcut list
        /// </summary>
        private ShortcutsContainerControl _shortcutsContainerControl;
        private CustomButton btnClose;
        
        #region Constructor and Initialization
        public ShortcutsHelpScreen()
        {
            InitializeComponent();

            // Double buffering, with all painting done in WM_PAINT and by the control itself,
            // reduces flicker when the custom dialog redraws.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // The size must be set before InitDesign, because InitDesign works out the child sizes
            // and the button position from ClientSize.
            this.Size = new System.Drawing.Size(600, 700);

            InitDesign();

            // These three calls use btnClose, which stays null until InitDesign creates it, so
            // they must run after it.
            SetControlsDirection();
            SetControlsText();
            UpdateLayout();

            // KeyPreview lets the form see key presses before the focused child does, so Escape
            // closes the dialog wherever the focus is.
            KeyPreview = true;
            this.KeyDown += Form_KeyDown;
        }

        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
                return;
            this.RightToLeft = RightToLeft.Yes;

        }

        private void SetControlsText()
        {
            string text = TcTextTranslation.ArabizingFormText("Shortcuts List", 0);
            this.Text = text;
            TitleText = text;
            btnClose.Text = TcTextTranslation.ArabizingFormText("Close", 1);
        }

        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            // Mirrors the button horizontally against the form width. With Width 600, button width
            // 90 and X 10, the new X is 600 - 90 - 10 = 500.
            btnClose.Location = new Point(this.Width - btnClose.Width - btnClose.Location.X, btnClose.Location.Y);
        }

        /// <summary>
        /// The shortcut list fills the dialog above a row for the Close button.
        /// </summary>
        private void InitDesign()
        {
            _shortcutsContainerControl = new ShortcutsContainerControl();
            btnClose = new CustomButton();
            SuspendLayout();

            _shortcutsContainerControl.Location = new Point(10, 40);
            _shortcutsContainerControl.Name = "_shortcutsContainerControl";
            // The list runs from y 40 down to 50 pixels above the client bottom. That leaves room
            // for the 28-pixel button placed 40 pixels above the bottom, and anchoring keeps both
            // in step if the size changes.
            _shortcutsContainerControl.Size = new Size(this.ClientSize.Width - 20, this.ClientSize.Height - 90);
            _shortcutsContainerControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            btnClose.Location = new Point(10, this.ClientSize.Height - 40);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(90, 28);
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnClose.NonResizableFont = true;
            btnClose.Click += (sender, e) => Close();

            Controls.Add(_shortcutsContainerControl);
            Controls.Add(btnClose);
            ResumeLayout(false);
        }
        #endregion

        private void Form_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        #region Designer Code
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent and is released only on an explicit
            // dispose, not on the finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "Shortcuts List";
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.AutoSize = false;
            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
