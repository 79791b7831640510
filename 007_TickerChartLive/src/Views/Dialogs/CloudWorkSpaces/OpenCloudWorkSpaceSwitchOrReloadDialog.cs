/*
 * A question dialog that asks whether to reload a cloud workspace, named by its title, from the
 * cloud or to switch to it. Both buttons close the dialog with OK and differ only in the
 * ReloadFromCloud flag. The caller therefore reads that property after an OK result; it stays
 * false unless Reload was pressed.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using TickerChartLive.Services.CloudWorkSpaces;
using TickerChartLive.Services.TextTranslation;
using CustomButton = FenvoVo.CustomControls.CustomButton;
using static ObtaRia.Main;

namespace TickerChartLive.Views.Dialogs.CloudWorkSpaces
{
    public class OpenCloudWorkSpaceSwitchOrReloadDialog : CustomDialogBox
    {
        #region fields

        /// <summary>
        /// Backing field for ReloadFromCloud; it starts as false.
        /// </summary>
        bool isReloadFromCloud;
        private CloudWorkSpaceInfo _workSpaceInfo;
        internal PictureBox pictureBox1;
        internal CustomLabel lblMessage;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnReload;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnSwitch;
        private IContainer components;

        #endregion fields

        #region PropertiesCode

        /// <summary>
        /// The setter is private, and only the two button handlers write to it.
        /// </summary>
        public bool ReloadFromCloud
        {
            get { return isReloadFromCloud; }
            private set { isReloadFromCloud = value; }
        }

        #endregion PropertiesCode

        #region Constructors

        /// <summary>
        /// _workSpaceInfo is stored before SetControlsText runs, because the message needs its
        /// Title.
        /// </summary>
        public OpenCloudWorkSpaceSwitchOrReloadDialog(CloudWorkSpaceInfo workSpaceInfo)
        {
            _workSpaceInfo = workSpaceInfo;
            InitializeComponent();
            InitDesigner();
            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            SetControlsDirection();
            SetControlsText();

            UpdateLayout();
        }

        #endregion Constructors

        #region Methods

        private void InitDesigner()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblMessage = new FenvoVo.CustomControls.CustomLabel();
            this.btnReload = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.btnReload.Click += new System.EventHandler(this.btnReload_Click);
            this.btnSwitch = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.btnSwitch.Click += new System.EventHandler(this.btnSwitch_Click);
            SuspendLayout();
            // pictureBox1
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.CausesValidation = false;
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.pictureBox1.Location = new System.Drawing.Point(20, 45);
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pictureBox1.Size = new System.Drawing.Size(25, 25);
            // The question icon is taken from the current theme when the dialog is built.
            this.pictureBox1.Image = ObtaRia.Main.CurrentTheme.MessageBox_QuestionImage;
            this.pictureBox1.TabStop = false;
            // lblMessage
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Location = new System.Drawing.Point(57, 43);
            this.lblMessage.Size = new System.Drawing.Size(619, 45);
            this.lblMessage.TabStop = false;
            lblMessage.NonResizableFont = true;
            // btnReload
            this.btnReload.Location = new System.Drawing.Point(142, 132);
            this.btnReload.Size = new System.Drawing.Size(150, 22);
            this.btnReload.TabIndex = 1;
            btnReload.NonResizableFont = true;
            // btnSwitch
            this.btnSwitch.Location = new System.Drawing.Point(343, 132);
            this.btnSwitch.Size = new System.Drawing.Size(150, 22);
            this.btnSwitch.TabIndex = 2;
            btnSwitch.NonResizableFont = true;
            // OpenCloudWorkSpaceSwitchOrReloadDialog
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnReload);
            this.Controls.Add(this.btnSwitch);
            ResumeLayout(true);
        }

        /// <summary>
        /// Sets the window icon to show and the form's RightToLeft; child directions are not set
        /// one by one here.
        /// </summary>
        private void SetControlsDirection()
        {
            if (Common.GlobalFlags.IsArabic)
            {
                ShowIcon = true;
                this.RightToLeft = RightToLeft.Yes;
            }
        }

        private void SetControlsText()
        {
            this.Text = this.TitleText = TcTextTranslation.ArabizingFormText("Child_Main_Form_Alert_Title_0", 0);
            // The translated confirmation text is used as a format string, and the workspace title
            // fills its {0} slot.
            this.lblMessage.Text = string.Format(TcTextTranslation.ArabizingFormText("WorkSpaceOnCloud_OpenSpaceConfirmation", 9), _workSpaceInfo.Title);
            btnReload.Text = TcTextTranslation.ArabizingFormText("WorkSpaceOnCloud_ReloadFromCloud", 7);
            btnSwitch.Text = TcTextTranslation.ArabizingFormText("WorkSpaceOnCloud_SwitchWorkSpace", 8);
        }

        /// <summary>
        /// Arabic mode mirrors each control as Width - controlWidth - X. If the form is 635 wide,
        /// Reload moves from 142 to 343 and Switch from 343 to 142, so the two buttons trade
        /// places.
        /// </summary>
        private void UpdateLayout()
        {
            if (Common.GlobalFlags.IsArabic)
            {
                IEnumerator enumerator = this.Controls.GetEnumerator();
                {
                    while (enumerator.MoveNext())
                    {
                        Control con = (Control)enumerator.Current;
                        con.Location = new Point(this.Width - con.Size.Width - con.Location.X, con.Location.Y);
                    }
                }
            }
        }

        /// <summary>
        /// Reload: the flag is set before closing, so the caller sees true together with OK.
        /// </summary>
        private void btnReload_Click(object sender, EventArgs e)
        {
            ReloadFromCloud = true;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Switch also returns OK, so the caller must check ReloadFromCloud, which is false here,
        /// to tell the two choices apart.
        /// </summary>
        private void btnSwitch_Click(object sender, EventArgs e)
        {
            ReloadFromCloud = false;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #endregion Methods

        #region Inherited Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This sets the 635x166 client size whose width UpdateLayout uses to mirror the controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "OpenCloudWorkSpaceSwitchOrReloadDialog";
            this.ClientSize = new System.Drawing.Size(635, 166);
        }

        #endregion Inherited Methods
    }
}
