/*
 * Builds a settings panel holding two stacked checkboxes whose captions come from translated
 * strings, and mirrors them right-to-left when the Arabic flag is set. The constructor order
 * matters: InitializeComponent creates the components container and sizes the panel, InitDesigner
 * creates and places the checkboxes, then SetControlsText and UpdateLayout work on those
 * checkboxes, so running either before InitDesigner would touch null fields. Callers push stored
 * values in with SetProperties and read them back with the two getters.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using ObtaRia;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.Trading.Nordevio
{
    public class NordevioGeneralSettingsControl : UserControl
    {
        private CustomCheckBox checkboxConfirmOrderOnDoubleClick;
        private CustomCheckBox checkboxRememberMe;
        private IContainer components;

        public NordevioGeneralSettingsControl()
        {
            arabize.ArabizeControl(this);
            InitializeComponent();
            InitDesigner();
            SetControlsText();
            UpdateLayout();
        }

        private void InitDesigner()
        {
            checkboxConfirmOrderOnDoubleClick = new CustomCheckBox();
            checkboxRememberMe = new CustomCheckBox();
            // Layout is suspended while both boxes are positioned, then resumed once with a single
            // PerformLayout pass at the end.
            SuspendLayout();

            // 
            // CheckboxShowAddSmartOrderDialogAfterAddingAlert
            // 
            checkboxConfirmOrderOnDoubleClick.BackColor = Color.Transparent;
            checkboxConfirmOrderOnDoubleClick.Location = new System.Drawing.Point(10, 10);
            checkboxConfirmOrderOnDoubleClick.Size = new System.Drawing.Size(400, 22);
            checkboxConfirmOrderOnDoubleClick.TabIndex = 0;
            checkboxConfirmOrderOnDoubleClick.UseVisualStyleBackColor = false;
            checkboxConfirmOrderOnDoubleClick.NonResizableFont = true;

            // 
            // CheckboxRememberMe
            // 
            checkboxRememberMe.BackColor = Color.Transparent;
            // The second box is placed relative to the first one's bottom edge: top 10 plus height
            // 22 gives Bottom 32, plus a 10 pixel gap puts it at Y 42.
            checkboxRememberMe.Location = new System.Drawing.Point(10, checkboxConfirmOrderOnDoubleClick.Bottom + 10);
            checkboxRememberMe.Size = new System.Drawing.Size(400, 22);
            checkboxRememberMe.TabIndex = 0;
            checkboxRememberMe.UseVisualStyleBackColor = false;
            checkboxRememberMe.NonResizableFont = true;

            // 
            // NordevioGeneralSettingsControl
            // 
            Controls.Add(checkboxConfirmOrderOnDoubleClick);
            Controls.Add(checkboxRememberMe);
            ResumeLayout(false);
            PerformLayout();
        }

        private void SetControlsText()
        {
            checkboxConfirmOrderOnDoubleClick.Text = TcTextTranslation.ArabizingFormText(Strings.ConfirmOrderOnDoubleClick, 3);
            checkboxRememberMe.Text = TcTextTranslation.ArabizingFormText(Strings.RememberMe, 5);

        }

        /// <summary>
        /// Left-to-right languages keep the layout InitDesigner produced, so the method returns
        /// without changing anything.
        /// </summary>
        public void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }

            RightToLeft = RightToLeft.Yes;
            ControlMirroringUtils.MirrorControls(new Control[] {checkboxConfirmOrderOnDoubleClick, checkboxRememberMe }, false, false);
        }

        /// <summary>
        /// The first argument drives the confirm-on-double-click checkbox and the second the
        /// remember-me checkbox; the two getters below read the same boxes back.
        /// </summary>
        public void SetProperties(bool showAddSmartOrderDialogAfterAddingAlert, bool rememberMe)
        {
            checkboxConfirmOrderOnDoubleClick.Checked = showAddSmartOrderDialogAfterAddingAlert;
            checkboxRememberMe.Checked = rememberMe;
        }
        public bool GetRememberMeValue()
        {
            return checkboxRememberMe.Checked;
        }

        /// <summary>
        /// Returns the confirm-on-double-click box, which is the value SetProperties' first
        /// argument writes.
        /// </summary>
        public bool GetShowAddSmartOrderDialogAfterAddingAlertValue()
        {
            return checkboxConfirmOrderOnDoubleClick.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            // Only the container from InitializeComponent is disposed here; the checkboxes live in
            // Controls and are disposed by the base class along with the other child controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets font-based autoscaling and the initial 400 by 349 size before InitDesigner adds any
        /// children.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;

            Size = new System.Drawing.Size(400, 349);
        }
    }
}
