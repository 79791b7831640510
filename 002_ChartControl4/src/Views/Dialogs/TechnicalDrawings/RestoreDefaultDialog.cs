/*
 * Modal dialog that asks whether restoring defaults applies to the current drawing only or becomes
 * the default for all drawings from now on. The constructor builds the form in a fixed order.
 * InitializeComponent sizes the form, then InitDesigner creates the controls and places them
 * relative to that size and to each other. SetControlsText fills the localized captions, and
 * SetControlsDirection mirrors the positions for Arabic. Pressing OK stores the choice in
 * ApplyProperties before closing, and callers read it after the dialog returns OK.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FenvoVo.CustomControls;

namespace ChartControl4.Views.Dialogs.TechnicalDrawings
{
    public class RestoreDefaultDialog : FenvoVo.CustomControls.Forms.FlatDialog
    {
        /// <summary>
        /// Only the OK handler writes this; after Cancel it keeps whatever value it had.
        /// </summary>
        public ApplyPropertiesTo ApplyProperties { get; set; }
        private CustomLabel lbl_Desc;
        private CustomLabel lbl_Desc2;
        private CustomRadioButton rb_Specific;
        private CustomRadioButton rb_All;
        private FenvoVo.CustomControls.CustomFlatButton.CustomFlatButton btn_Ok;
        private FenvoVo.CustomControls.CustomFlatButton.CustomFlatButton btn_Cancel;

        public RestoreDefaultDialog()
        {
            // This must run first because it sets ClientSize, and InitDesigner places the buttons
            // from the form's Width and Height.
            InitializeComponent();
            InitDesigner();
            SetControlsText();
            SetControlsDirection();
        }

        private void InitDesigner()
        {
            lbl_Desc = new CustomLabel();
            // Controls stack downward, each one's top being the previous control's Bottom plus a
            // gap, starting below the title bar height.
            lbl_Desc.Location = new Point(24, TitleHeight + 20);
            lbl_Desc.Size = new Size(350, 22);
            lbl_Desc.NonResizableFont = true;

            lbl_Desc2 = new CustomLabel();
            lbl_Desc2.Location = new Point(lbl_Desc.Left, lbl_Desc.Bottom + 15);
            lbl_Desc2.Size = new Size(250, 22);
            lbl_Desc2.NonResizableFont = true;

            rb_Specific = new CustomRadioButton();
            rb_Specific.AutoSize = true;
            rb_Specific.BackColor = Color.Transparent;
            rb_Specific.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            rb_Specific.Location = new Point(lbl_Desc2.Left + 12, lbl_Desc2.Bottom + 10);
            rb_Specific.Size = new Size(25, 22);
            // Checked by default, so pressing OK without touching the radios applies the change to
            // the current drawing only.
            rb_Specific.Checked = true;

            rb_All = new CustomRadioButton();
            rb_All.AutoSize = true;
            rb_All.BackColor = Color.Transparent;
            rb_All.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            rb_All.Location = new Point(rb_Specific.Left, rb_Specific.Bottom + 10);
            rb_All.Size = new Size(25, 22);

            btn_Cancel = new FenvoVo.CustomControls.CustomFlatButton.CustomFlatButton();
            btn_Cancel.DialogResult = DialogResult.Cancel;
            btn_Cancel.Location = new Point(Width - btn_Cancel.Width - 12, Height - btn_Cancel.Height - 15);
            btn_Cancel.Size = new Size(75, 23);
            btn_Cancel.NonResizableFont = true;
            btn_Cancel.Click += BtnCancel_Click;

            btn_Ok = new FenvoVo.CustomControls.CustomFlatButton.CustomFlatButton();
            btn_Ok.DialogResult = DialogResult.OK;
            btn_Ok.Size = new Size(75, 23);
            // OK sits to the left of Cancel with a 10-pixel gap and shares its top edge.
            btn_Ok.Location = new Point(btn_Cancel.Left - btn_Ok.Width - 10, btn_Cancel.Top);
            btn_Ok.NonResizableFont = true;
            btn_Ok.Click += BtnOk_Click;

            Controls.Add(lbl_Desc);
            Controls.Add(lbl_Desc2);
            Controls.Add(rb_Specific);
            Controls.Add(rb_All);
            Controls.Add(btn_Cancel);
            Controls.Add(btn_Ok);
        }

        private void SetControlsText()
        {
            // This runs after InitializeComponent, so it replaces the title set there.
            Text = FormTextLocalizer.ArabizingFormText("RESTORE DEFAULT", 154);
            lbl_Desc.Text = FormTextLocalizer.ArabizingFormText("Apply changes to:", 150);
            lbl_Desc2.Text = FormTextLocalizer.ArabizingFormText("(Do you want to restore default only for this drawing or for all of them from now ?)", 151);
            rb_Specific.Text = FormTextLocalizer.ArabizingFormText("Only for this drawing", 81);
            rb_All.Text = FormTextLocalizer.ArabizingFormText("Set as a default for all drawings", 82);
            btn_Ok.Text = FormTextLocalizer.ArabizingFormText("Ok", 18);
            btn_Cancel.Text = FormTextLocalizer.ArabizingFormText("Cancel", 19);
        }

        private void SetControlsDirection()
        {
            if (!Common.GlobalFlags.IsArabic) return;

            // Mirrors each control horizontally: new Left = Width - control width - old Left, so
            // the gap from the right edge equals the old gap from the left. For example, lbl_Desc
            // with Left 24 and width 350 ends with its right edge 24 pixels from the form's right
            // edge. Running after SetControlsText means the auto-sized radio buttons are mirrored
            // with their text already set.
            lbl_Desc.Left = Width - lbl_Desc.Width - lbl_Desc.Left;
            lbl_Desc2.Left = Width - lbl_Desc2.Width - lbl_Desc2.Left;
            rb_Specific.Left = Width - rb_Specific.Width - rb_Specific.Left;
            rb_All.Left = Width - rb_All.Width - rb_All.Left;
            btn_Ok.Left = Width - btn_Ok.Width - btn_Ok.Left;
            btn_Cancel.Left = Width - btn_Cancel.Width - btn_Cancel.Left;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            ApplyProperties = rb_Specific.Checked ? ApplyPropertiesTo.CurrentDrawing : ApplyPropertiesTo.CurrentAndAllNext;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #region Dispose & Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            // Only the component container is disposed here; the base form disposes the controls
            // added to Controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components;
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(550, 270);
            this.Text = "تاريخ";
        }
        #endregion
    }
}
