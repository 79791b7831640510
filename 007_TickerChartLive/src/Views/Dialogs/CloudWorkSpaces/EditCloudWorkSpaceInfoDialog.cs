/*
 * A fixed-size dialog that lets the user change a cloud workspace's title and description and
 * sends the change through WorkSpaceOnCloudService. The constructor builds the controls, applies
 * right-to-left direction and translated text, and mirrors control positions for Arabic. Only
 * after that does it fill the two text boxes from the passed info object. Pressing OK checks the
 * name, disables both buttons, writes the edits into that same info object and passes it to the
 * service. The callback then either closes the dialog or re-enables the buttons so the user can
 * try again.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using TickerChartLive.Loaders.CloudWorkSpace;
using TickerChartLive.Services.CloudWorkSpaces;
using TickerChartLive.Services.TextTranslation;
using static ObtaRia.Main;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.WorkSpace;
using TickerChartLive.Services;
using System.Collections.Generic;
using Common;
using CustomButton = FenvoVo.CustomControls.CustomButton;

namespace TickerChartLive.Views.Dialogs.CloudWorkSpaces
{
    public class EditCloudWorkSpaceInfoDialog : CustomDialogBox
    {
        /// <summary>
        /// The caller's own object, edited in place. btnOk_Click overwrites its Title and
        /// Description before the service call, so the caller holds the new values whatever the
        /// response turns out to be.
        /// </summary>
        private CloudWorkSpaceInfo _CloudWorkSpaceInfo;

        #region Fields

        private CustomLabel lblWorkSpaceName;
        private CustomTextBox txtWorkSpaceName;
        private CustomLabel lblWorkSpaceDesc;
        private CustomTextBox txtWorkSpaceDesc;
        private FenvoVo.CustomControls.CustomButton.CustomButton btnOk;
        private FenvoVo.CustomControls.CustomButton.CustomButton btnCancel;
        private IContainer components;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// The order matters. InitializeComponent sets the 450x250 size that InitDesign reads when
        /// it places the buttons. UpdateLayout must follow InitDesign so that the controls it
        /// mirrors are already in Controls.
        /// </summary>
        public EditCloudWorkSpaceInfoDialog(CloudWorkSpaceInfo cloudWorkSpaceInfo)
        {
            _CloudWorkSpaceInfo = cloudWorkSpaceInfo;
            InitializeComponent();
            InitDesign();

            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;

            SetControlsDirection();
            SetControlsText();

            UpdateLayout();

            // The text boxes are filled last, from the same object that btnOk_Click later writes
            // back to.
            txtWorkSpaceName.Text = _CloudWorkSpaceInfo.Title;
            txtWorkSpaceDesc.Text = _CloudWorkSpaceInfo.Description;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Each control is placed relative to the one before it. The name label spans x 20 to 160,
        /// so the name box starts at 170 and sits 2 pixels higher at y 58. The description label
        /// goes 20 pixels below the name label, at y 100, and its box is at (170, 98).
        /// </summary>
        private void InitDesign()
        {
            this.lblWorkSpaceName = new CustomLabel();
            this.txtWorkSpaceName = new CustomTextBox();
            this.lblWorkSpaceDesc = new CustomLabel();
            this.txtWorkSpaceDesc = new CustomTextBox();
            this.btnOk = new FenvoVo.CustomControls.CustomButton.CustomButton();
            // Click handlers are attached as the buttons are created, so they are in place before
            // the form can be shown.
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnCancel = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            SuspendLayout();
            #region lblWorkSpaceName
            this.lblWorkSpaceName.BackColor = System.Drawing.Color.Transparent;
            this.lblWorkSpaceName.Location = new System.Drawing.Point(20, 60);
            this.lblWorkSpaceName.Size = new System.Drawing.Size(140, 20);
            this.lblWorkSpaceName.TabStop = false;
            lblWorkSpaceName.NonResizableFont = true;
            #endregion

            #region txtWorkSpaceName
            this.txtWorkSpaceName.Location = new System.Drawing.Point(lblWorkSpaceName.Right + 10, lblWorkSpaceName.Top - 2);
            this.txtWorkSpaceName.Size = new System.Drawing.Size(250, 24);
            this.txtWorkSpaceName.TabIndex = 0;
            txtWorkSpaceName.NonResizableFont = true;
            #endregion

            #region lblWorkSpaceDesc
            this.lblWorkSpaceDesc.BackColor = System.Drawing.Color.Transparent;
            this.lblWorkSpaceDesc.Location = new System.Drawing.Point(20, lblWorkSpaceName.Bottom + 20);
            this.lblWorkSpaceDesc.Size = new System.Drawing.Size(140, 20);
            this.lblWorkSpaceDesc.TabStop = false;
            lblWorkSpaceDesc.NonResizableFont = true;
            #endregion

            #region txtWorkSpaceDesc
            this.txtWorkSpaceDesc.BackColor = System.Drawing.Color.Transparent;
            this.txtWorkSpaceDesc.Location = new System.Drawing.Point(lblWorkSpaceDesc.Right + 10, lblWorkSpaceDesc.Top - 2);
            this.txtWorkSpaceDesc.Size = new System.Drawing.Size(250, 80);
            // The description is the only multi-line field; it is given an 80-pixel height, where
            // the name box has 24.
            this.txtWorkSpaceDesc.InnerTextBox.Multiline = true;
            this.txtWorkSpaceDesc.AutoSize = false;
            this.txtWorkSpaceDesc.BorderStyle = BorderStyle.None;
            this.txtWorkSpaceDesc.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            this.txtWorkSpaceDesc.TabIndex = 1;
            #endregion

            #region btnOk
            this.btnOk.Size = new System.Drawing.Size(75, 22);
            // The buttons are anchored to the bottom of the form. With a height of 250 and a
            // button height of 22, OK lands at y = 250 - (22 + 12) = 216, left-aligned with the
            // description box at x 170.
            this.btnOk.Location = new System.Drawing.Point(txtWorkSpaceDesc.Left, this.Height - (btnOk.Height + 12));
            this.btnOk.TabIndex = 2;
            btnOk.NonResizableFont = true;
            #endregion

            #region btnCancel
            // Cancel copies OK's size and row and sits 20 pixels to its right: 170 + 75 + 20 =
            // 265.
            this.btnCancel.Size = btnOk.Size;
            this.btnCancel.Location = new System.Drawing.Point(btnOk.Right + 20, btnOk.Top);
            this.btnCancel.TabIndex = 3;
            btnCancel.NonResizableFont = true;
            #endregion

            ResumeLayout(true);

            this.Controls.Add(lblWorkSpaceName);
            this.Controls.Add(txtWorkSpaceName);
            this.Controls.Add(lblWorkSpaceDesc);
            this.Controls.Add(txtWorkSpaceDesc);
            this.Controls.Add(btnOk);
            this.Controls.Add(btnCancel);
        }

        /// <summary>
        /// Only the form's own RightToLeft is set here; for other languages the direction is left
        /// untouched.
        /// </summary>
        private void SetControlsDirection()
        {
            if (GlobalFlags.IsArabic)
            {
                this.RightToLeft = RightToLeft.Yes;
            }
        }

        private void SetControlsText()
        {
            // Every caption comes from TcTextTranslation by key. The two label keys are shared
            // with the save-to-cloud dialog's resources.
            this.TitleText = TcTextTranslation.ArabizingFormText("Command_Edit_Information", 0);
            this.lblWorkSpaceName.Text = TcTextTranslation.ArabizingFormText("Child_SaveWorkSpaceToCloudDialog:lbl_WorkSpaceNameText", 1);
            this.lblWorkSpaceDesc.Text = TcTextTranslation.ArabizingFormText("Child_SaveWorkSpaceToCloudDialog:lbl_WorkSpaceDescText", 2);
            this.btnOk.Text = TcTextTranslation.ArabizingFormText("Button_Ok", 3);
            this.btnCancel.Text = TcTextTranslation.ArabizingFormText("Button_Cancel", 4);
        }

        /// <summary>
        /// In Arabic mode, each control's x is mirrored across the form width as Width - X -
        /// controlWidth. For example, the name label at x 20 and 140 wide moves to 450 - 20 - 140 =
        /// 290, and the name box at 170 and 250 wide moves to 30.
        /// </summary>
        private void UpdateLayout()
        {
            if (GlobalFlags.IsArabic)
            {
                IEnumerator enumerator = this.Controls.GetEnumerator();
                {
                    while (enumerator.MoveNext())
                    {
                        Control con = (Control)enumerator.Current;
                        con.Location = new Point(this.Width - con.Location.X - con.Width, con.Location.Y);
                    }
                }
            }
        }

        /// <summary>
        /// Only an empty or null name is rejected; a name made only of spaces passes. On rejection,
        /// an error box is shown and focus returns to the name field.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtWorkSpaceName.Text))
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Child_Main_Form_Error_Title_0", 0), string.Empty, TcTextTranslation.ArabizingFormText("Child_Main_Form_Error_Desc_17", 17)), this, false);
                this.txtWorkSpaceName.Focus();
                return;
            }

            // Both buttons stay disabled while the request is pending. Only the failure branch of
            // the callback enables them again; the other branches close the dialog.
            btnOk.Enabled = false;
            btnCancel.Enabled = false;

            _CloudWorkSpaceInfo.Title = txtWorkSpaceName.Text;
            _CloudWorkSpaceInfo.Description = txtWorkSpaceDesc.Text;

            // The result arrives later through UpdateWorkSpaceInfo_CallBack, not as a return
            // value.
            WorkSpaceOnCloudService.Instance.UpdateWorkSpaceInfo(_CloudWorkSpaceInfo, UpdateWorkSpaceInfo_CallBack);
        }

        /// <summary>
        /// There are three outcomes. An expired session closes the dialog with Cancel and no
        /// message. A failure lets the service show the error and re-enables the buttons. Success
        /// shows a confirmation and closes with OK.
        /// </summary>
        private void UpdateWorkSpaceInfo_CallBack(CloudWorkSpacesResponse<CloudWorkSpaceInfo> response)
        {
            if (response.IsSessionExpired)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
                return;
            }

            if (!response.IsSuccess)
            {
                WorkSpaceOnCloudService.Instance.ShowErrorMessage(this, response.CloudWorkSpacesErrorCode);
                btnOk.Enabled = true;
                btnCancel.Enabled = true;
                return;
            }

            MessageBoxService.ShowMessageBox(new SuccessMessageBoxParams(TcTextTranslation.ArabizingFormText("Child_Main_Form_Success_Title_0", 0), string.Empty, TcTextTranslation.ArabizingFormText("WorkSpaceOnCloud_UpdateSuccess", 10)), this, false);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Cancel cannot interrupt a pending update, because btnOk_Click disables this button until
        /// the callback runs.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #endregion Methods

        #region Inherited Methods

        /// <summary>
        /// Only the components container is disposed here; the controls belong to Controls and go
        /// with the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The size set here is read by InitDesign to place the buttons, so this must run first.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "frm_EditCloudWorkSpaceInfo";
            this.Size = new Size(450, 250);
        }

        #endregion Inherited Methods
    }
}
