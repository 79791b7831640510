/*
 * Collects a workspace name and description and, on OK, runs the cloud save through a
 * SaveAsCloudWorkSpaceDialog shown modally over this one. Validation comes first: an empty name
 * shows an error box and returns focus to the name box. While the child dialog is open, both
 * buttons are disabled. An OK result from the child closes this dialog with OK, and any other
 * result re-enables the buttons so the user can edit and try again. Cancel closes with Cancel
 * without saving.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using System.Resources;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.TextTranslation;
using ObtaRia;

namespace TickerChartLive.Views.Dialogs.CloudWorkSpaces
{
    public class SaveAsWorkSpaceDetailedDialog : CustomDialogBox
    {

        CustomLabel lblWorkSpaceName;
        CustomTextBox txtWorkSpaceName;
        CustomLabel lblWorkSpaceDescription;
        CustomTextBox txtWorkSpaceDescription;
        CustomButton btnOk;
        CustomButton btnCancel;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// create the form
        /// </summary>
        public SaveAsWorkSpaceDetailedDialog()
        {
            // InitializeComponent sets the 450 by 250 size before InitDesign runs, because
            // InitDesign places the buttons from this.Height.
            InitializeComponent();
            InitDesign();
            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;
            this.SetControlsDirection();
            this.SetControlsText();
            UpdateLayout();
        }
        //methods
        private void InitDesign()
        {
            lblWorkSpaceName = new CustomLabel();
            txtWorkSpaceName = new CustomTextBox();
            lblWorkSpaceDescription = new CustomLabel();
            txtWorkSpaceDescription = new CustomTextBox();
            btnOk = new CustomButton();
            btnCancel = new CustomButton();

            this.SuspendLayout();
            // 
            // lblWorkSpaceName
            // 
            this.lblWorkSpaceName.BackColor = System.Drawing.Color.Transparent;
            // The positions below are chained from this label. Its Right is 20 + 140 = 160, so the
            // name box starts at X 170 and Y 58, and the description label sits at Y 80 + 20 =
            // 100.
            this.lblWorkSpaceName.Location = new System.Drawing.Point(20, 60);
            this.lblWorkSpaceName.Size = new System.Drawing.Size(140, 20);
            this.lblWorkSpaceName.NonResizableFont = true;
            this.lblWorkSpaceName.TabStop = false;
            // 
            // txtWorkSpaceName
            // 
            this.txtWorkSpaceName.Location = new System.Drawing.Point(this.lblWorkSpaceName.Right+10, this.lblWorkSpaceName.Top-2);
            this.txtWorkSpaceName.Size = new System.Drawing.Size(250,24);
            this.txtWorkSpaceName.NonResizableFont = true;
            this.txtWorkSpaceName.TabIndex = 0;
            // 
            // lblWorkSpaceDescription
            // 
            this.lblWorkSpaceDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblWorkSpaceDescription.Location = new System.Drawing.Point(20, this.lblWorkSpaceName.Bottom+20);
            this.lblWorkSpaceDescription.Size = new System.Drawing.Size(140, 20);
            this.lblWorkSpaceDescription.NonResizableFont = true;
            this.lblWorkSpaceDescription.TabStop = false;
            // 
            // txtWorkSpaceDescription
            // 
            this.txtWorkSpaceDescription.BackColor = System.Drawing.Color.Transparent;
            // The description box lines up with the name box at X 170 and sits 2 pixels above its
            // label, at Y 98.
            this.txtWorkSpaceDescription.Location = new System.Drawing.Point(this.lblWorkSpaceDescription.Right+10, this.lblWorkSpaceDescription.Top-2);
            this.txtWorkSpaceDescription.Size = new System.Drawing.Size(250,80);
            // Multiline is set on the inner text box and AutoSize is turned off, so the
            // description can span several lines in its 80-pixel height.
            this.txtWorkSpaceDescription.InnerTextBox.Multiline = true;
            this.txtWorkSpaceDescription.AutoSize = false;
            this.txtWorkSpaceDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtWorkSpaceDescription.Font = Main.CurrentTheme.NormalFont.NonResizableFont;
            this.txtWorkSpaceDescription.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.Size = new System.Drawing.Size(75, 22);
            // The button is anchored from the bottom edge. With the 250 height, 250 - (22 + 12) =
            // 216, and X lines up with the description box at 170.
            this.btnOk.Location = new System.Drawing.Point(this.txtWorkSpaceDescription.Left, this.Height - (this.btnOk.Height + 12));
            this.btnOk.NonResizableFont = true;
            this.btnOk.TabIndex = 2;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Size = this.btnOk.Size;
            // Cancel has the same size as OK and sits 20 pixels to its right: 170 + 75 + 20 = 265.
            this.btnCancel.Location = new System.Drawing.Point(this.btnOk.Right + 20, this.btnOk.Top);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.NonResizableFont = true;
            this.btnCancel.TabIndex = 3;

            this.ResumeLayout(true);

            this.Controls.Add(this.lblWorkSpaceName);
            this.Controls.Add(this.txtWorkSpaceName);
            this.Controls.Add(this.lblWorkSpaceDescription);
            this.Controls.Add(this.txtWorkSpaceDescription);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
        }

        private void SetControlsDirection()
        {
            if (GlobalFlags.IsArabic == false)
                return;

            this.RightToLeft = RightToLeft.Yes;
        }
        private void SetControlsText()
        {
            // Indexes 0 to 4 of ArabizingFormText supply the title, the two labels and the two
            // buttons.
            this.TitleText = TcTextTranslation.ArabizingFormText(ChartLargeTaskCommand.TopToDown(), 0);
            lblWorkSpaceName.Text = TcTextTranslation.ArabizingFormText(ChartLargeTaskCommand.TopToDown(), 1);
            lblWorkSpaceDescription.Text = TcTextTranslation.ArabizingFormText(ChartLargeTaskCommand.TopToDown(), 2);
            btnOk.Text = TcTextTranslation.ArabizingFormText(ChartLargeTaskCommand.TopToDown(), 3);
            btnCancel.Text = TcTextTranslation.ArabizingFormText(ChartLargeTaskCommand.TopToDown(), 4);
        }

        /// <summary>
        /// mirror all controls of the dialog if it's in Arabic mode
        /// </summary>
        private void UpdateLayout()
        {
            if (GlobalFlags.IsArabic == false)
                return;

            // Reflects each control across the form width. With a Width of 450, the name label at
            // X 20 and width 140 moves to 290, and the name box at X 170 and width 250 moves to
            // 30, so the two swap sides.
            foreach (Control ctr in this.Controls)
                ctr.Location =
                    new Point(this.Width - ctr.Location.X - ctr.Width, ctr.Location.Y);
        }
        
        #region Events

        private void btnOk_Click(object sender, EventArgs e)
        {
            // IsNullOrEmpty still lets a name made only of spaces through.
            if (string.IsNullOrEmpty(txtWorkSpaceName.Text))
            {
                // The error box reuses index 0, the dialog title, as its caption, and index 17 as
                // its message. The dialog stays open.
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                    TcTextTranslation.ArabizingFormText(ChartLargeTaskCommand.TopToDown(), 0)
                    , "", TcTextTranslation.ArabizingFormText(ChartLargeTaskCommand.TopToDown(), 17)), this, false);
                txtWorkSpaceName.Focus();
                return;
            }

            // Both buttons stay disabled for the whole save, so neither can act while the child
            // dialog is open.
            this.btnOk.Enabled = false;
            this.btnCancel.Enabled = false;

            // ShowDialog blocks until the child dialog closes. The name and description are read
            // from the boxes at this moment and passed unchanged.
            if (new SaveAsCloudWorkSpaceDialog(txtWorkSpaceName.Text, txtWorkSpaceDescription.Text).ShowDialog(this) == DialogResult.OK)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                // Any result other than OK, such as an error, an expired session or a cancelled
                // save, leaves this dialog open for another attempt.
                this.btnOk.Enabled = true;
                this.btnCancel.Enabled = true;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "";
            this.Size = new System.Drawing.Size(450, 250);
        }

    }
}
