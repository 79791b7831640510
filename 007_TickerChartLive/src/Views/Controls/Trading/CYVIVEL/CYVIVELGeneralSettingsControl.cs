/*
 * Shows one settings check box whose checked state the caller loads with SetProperties and reads
 * back with GetShowAddSmartOrderDialogAfterAddingAlertValue. The constructor order matters: the
 * check box must exist before its translated text is set, and it must be in place before
 * UpdateLayout mirrors it for Arabic.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.Trading.CYVIVEL
{
    public class CYVIVELGeneralSettingsControl : UserControl
    {
        #region fields

        private CustomCheckBox chkShowAddSmartOrderOptionOnWarningSystem;
        private System.ComponentModel.IContainer components;

        #endregion

        public CYVIVELGeneralSettingsControl()
        {
            InitializeComponent();
            // Creates and adds the check box; SetControlsText and UpdateLayout below both
            // dereference it.
            InitDesigner();
            SetControlsText();
            UpdateLayout();
        }

        private void InitDesigner()
        {
            chkShowAddSmartOrderOptionOnWarningSystem = new CustomCheckBox();
            // Layout is suspended while the check box is configured and added, then resumed and
            // performed once at the end.
            this.SuspendLayout();

            chkShowAddSmartOrderOptionOnWarningSystem.BackColor = Color.Transparent;
            chkShowAddSmartOrderOptionOnWarningSystem.Location = new Point(10, 10);
            chkShowAddSmartOrderOptionOnWarningSystem.Size = new Size(400, 22);
            chkShowAddSmartOrderOptionOnWarningSystem.TabIndex = 0;
            chkShowAddSmartOrderOptionOnWarningSystem.UseVisualStyleBackColor = false;
            // The check box keeps its font size when the UI is resized.
            chkShowAddSmartOrderOptionOnWarningSystem.NonResizableFont = true;

            Controls.Add(chkShowAddSmartOrderOptionOnWarningSystem);

            this.ResumeLayout(false);
            PerformLayout();
        }

        private void SetControlsText()
        {
            chkShowAddSmartOrderOptionOnWarningSystem.Text = TcTextTranslation.ArabizingFormText(CommonSR.OpenSmartOrderDialogTitle, 3);
        }

        public void UpdateLayout()
        {
            // In non-Arabic mode the layout is left exactly as InitDesigner built it.
            if (!GlobalFlags.IsArabic)
                return;

            RightToLeft = RightToLeft.Yes;
            // Only the check box is passed for mirroring, since it is the only child control.
            ControlMirroringUtils.MirrorControls(new Control[] { chkShowAddSmartOrderOptionOnWarningSystem });
        }

        /// <summary>
        /// Only the check box state is set, and nothing is persisted here; the caller reads it back
        /// later through the getter below.
        /// </summary>
        public void SetProperties(bool showAddSmartOrderDialogAfterAddingAlert)
        {
            chkShowAddSmartOrderOptionOnWarningSystem.Checked = showAddSmartOrderDialogAfterAddingAlert;
        }

        public bool GetShowAddSmartOrderDialogAfterAddingAlertValue()
        {
            return chkShowAddSmartOrderOptionOnWarningSystem.Checked;
        }

        #region designer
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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(400, 349);
        }
        #endregion
    }
}
