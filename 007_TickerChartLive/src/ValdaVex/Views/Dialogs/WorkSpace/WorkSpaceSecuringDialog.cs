/*
 * Dialog that collects the settings for securing a workspace and sends them off. The settings are
 * a name, whether all users or one named user may open it, an optional expiry day, and whether the
 * result goes to a chosen folder or to an e-mail address. btnSecure_Click packs them into a
 * SecuredWorkSpaceInfo and passes it to WorkSpaceService.Manager.SecureWorkSpace, with
 * CallBackMethod as the completion callback. The constructor builds the controls in code, then
 * sets direction, translated texts, default choices and, for Arabic, a mirrored layout, in that
 * order. CheckedChanged and MouseDown handlers keep each option pair exclusive and enable only the
 * input that belongs to the chosen option.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Microsoft.VisualBasic.CompilerServices;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.DatePicker;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.Forms.MessageBox.Service;
using Common;
using Common.ServerLogger;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.WorkSpace;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.TextTranslation;
using WorkSpaceService = TickerChartLive.Services.WorkSpace.WorkSpaceService;

namespace TickerChartLive.Views.Dialogs.WorkSpace
{
	/// <summary>
	/// Description of WorkSpaceSecuringDialog.
	/// </summary>
	[DesignerGenerated()]
	public class WorkSpaceSecuringDialog : CustomDialogBox
	{
		#region Designer

		/// <summary>
		/// Container for designer components; Dispose releases it only when it is non-null.
		/// </summary>
		private System.ComponentModel.Container components;

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			// The finally block makes base.Dispose run even if disposing the component container
			// throws.
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// These controls are created, placed and wired in InitDesigner; InitializeComponent only
		/// sets up the form itself.
		/// </summary>
		internal CustomLabel lblWorkSpaceName;
		internal CustomLabel lblShare;
		internal CustomTextBox txtWorkSpaceName;
		internal CustomHelpButton btnHelp;
		internal CustomLabel lblAuthentication;
		internal CustomRadioButton rdoAllUsers;
		internal CustomRadioButton rdoSuppliedUser;
		internal CustomTextBox txtSuppliedUser;
		internal CustomLabel lblExpiry;
		internal CustomRadioButton rdoNoExpiry;
		internal CustomRadioButton rdoAnyExpiry;
		internal CustomDatePicker dtpExpiry;
		internal CustomCheckBox chkSendWorkSpaceByEmail;
		internal CustomTextBox txtSendWorkSpaceByEmail;
		internal CustomButton btnSecure;
		internal CustomButton btnCancel;
		/// <summary>
		/// Each panel groups a radio pair with its input. Child locations are therefore relative to
		/// the panel, and the panel's own MouseDown handler receives clicks in that same coordinate
		/// space.
		/// </summary>
		internal Panel pnlAuth;
		internal Panel pnlExpiry;
		/// <summary>
		/// Sets only the form's own properties: a 535 by 389 client area with no maximize or
		/// minimize box; every child control comes from InitDesigner.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.SuspendLayout();
			//
			//CustomDialogBox1
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(535, 389);
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(1920, 1040);
			this.MinimizeBox = false;
			this.Name = "CustomDialogBox1";
			this.ShowIcon = false;
			this.Text = "CustomDialogBox1";
			this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Designer
		
		#region constructor

        /// <summary>
        /// Public constructor
        /// </summary>
        /// <remarks></remarks>
		public WorkSpaceSecuringDialog()
		{
			// Order matters here. Controls must exist before texts and defaults are applied, and
			// UpdateLayout runs last so it mirrors the final sizes and positions.
			try
			{
				this.AutoScaleMode = AutoScaleMode.None;

				// This call is required by the designer.
				InitializeComponent();
				InitDesigner();
				
				//Set properties
				IsResizable = false;
				// Together with IsResizable, this keeps the form at a fixed size, because
				// UpdateLayout computes mirrored positions from the width only once.
				ShowMaxButton = false;
				ShowMinButton = false;
				
				//Set control direction based on the current language
				SetControlsDirection();
				
				//Set controls text based on the curren language
				SetControlsText();
				
				//Set controls properties
				setControlsProperties();
				
				//Update layout based on current language
				UpdateLayout();
			}
			catch(Exception ex)
			{
				// Construction errors are logged and swallowed, so the dialog can still be shown
				// with whatever was built before the failure.
				ServerLogger.Instance.LogError(ex);
			}
		}

		#endregion constructor
		
		#region Initial settings

        /// <summary>
        /// To initialize the Design
        /// </summary>
        /// <remarks></remarks>
		private void InitDesigner()
		{
			try{
				
                // Each control is created and its handler attached right away. Because the
                // handlers are attached before setControlsProperties runs, the default Checked
                // values set there already fire them and disable the unused inputs.
                this.lblWorkSpaceName = new CustomLabel();
                this.lblShare = new CustomLabel();
                this.txtWorkSpaceName = new CustomTextBox();
                this.lblAuthentication = new CustomLabel();
                this.rdoAllUsers = new CustomRadioButton();
				this.rdoAllUsers.CheckedChanged += new System.EventHandler(this.rdoAllUsers_CheckedChanged);
                this.rdoSuppliedUser = new CustomRadioButton();
                this.txtSuppliedUser = new CustomTextBox();
                // The help button receives VideoTutorialID.SaveWorkspace when it is constructed.
                this.btnHelp = new CustomHelpButton(VideoTutorialID.SaveWorkspace);
                this.lblExpiry = new CustomLabel();
                this.rdoNoExpiry = new CustomRadioButton();
				this.rdoNoExpiry.CheckedChanged += new System.EventHandler(this.rdoNoExpiry_CheckedChanged);
                this.rdoAnyExpiry = new CustomRadioButton();
                this.dtpExpiry = new CustomDatePicker();
                this.chkSendWorkSpaceByEmail = new CustomCheckBox();
				this.chkSendWorkSpaceByEmail.CheckedChanged += new System.EventHandler(this.ChkSendWorkSpaceByEmailCheckedChanged);
                this.txtSendWorkSpaceByEmail = new CustomTextBox();
                this.btnSecure = new CustomButton();
				this.btnSecure.Click += new System.EventHandler(this.btnSecure_Click);
                this.btnCancel = new CustomButton();
				this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
                this.pnlAuth = new Panel();
                this.pnlExpiry = new Panel();

				// Layout is suspended on both panels and the form while properties are set, and
				// resumed at the end in reverse order.
				this.pnlAuth.SuspendLayout();
				this.pnlExpiry.SuspendLayout();
				this.SuspendLayout();
				//
				//lblWorkSpaceName
				//
				this.lblWorkSpaceName.AutoSize = true;
				this.lblWorkSpaceName.BackColor = System.Drawing.Color.Transparent;
                this.lblWorkSpaceName.Location = new System.Drawing.Point(15, 50);
				this.lblWorkSpaceName.Name = "lblWorkSpaceName";
                this.lblWorkSpaceName.Size = new System.Drawing.Size(110, 20);
                this.lblWorkSpaceName.NonResizableFont = true;
				//
				//txtWorkSpaceName
				//

                this.txtWorkSpaceName.HideSelection = true;
                this.txtWorkSpaceName.Location = new System.Drawing.Point(145, 46);
				this.txtWorkSpaceName.Name = "txtWorkSpaceName";
				txtWorkSpaceName.SelectedText = "";
				txtWorkSpaceName.SelectionLength = 0;
				txtWorkSpaceName.SelectionStart = 0;
                this.txtWorkSpaceName.Size = new System.Drawing.Size(350, 24);
				this.txtWorkSpaceName.TabIndex = 0;
                this.txtWorkSpaceName.NonResizableFont = true;
				//
				//btnHelp
				//
				this.btnHelp.BackColor = System.Drawing.Color.Transparent;
				this.btnHelp.AutoSize = true;
				this.btnHelp.TabIndex = 6;
                this.btnHelp.Location = new System.Drawing.Point(504, 49);
				this.btnHelp.Name = "btnHelp";
				//
				//lblAuthentication
				//
				this.lblAuthentication.AutoSize = true;
				this.lblAuthentication.BackColor = System.Drawing.Color.Transparent;
				// Positions inside pnlAuth are panel-relative, which is why lblAuthentication and
				// lblExpiry can both sit at (15, 10) in their own panels.
				this.lblAuthentication.Location = new System.Drawing.Point(15, 10);
				this.lblAuthentication.Name = "lblAuthentication";
				this.lblAuthentication.Size = new System.Drawing.Size(100, 20);
				this.lblAuthentication.NonResizableFont = true;
				//
				//rdoAllUsers
				//
				this.rdoAllUsers.AutoSize = true;
				this.rdoAllUsers.BackColor = System.Drawing.Color.Transparent;
				this.rdoAllUsers.Location = new System.Drawing.Point(125, 10);
				this.rdoAllUsers.Name = "rdoAllUsers";
				this.rdoAllUsers.Size = new System.Drawing.Size(100, 24);
				this.rdoAllUsers.TabIndex = 4;
				this.rdoAllUsers.TabStop = true;
				this.rdoAllUsers.UseVisualStyleBackColor = false;
				this.rdoAllUsers.NonResizableFont = true;
				//
				//rdoSuppliedUser
				//
				this.rdoSuppliedUser.AutoSize = true;
				this.rdoSuppliedUser.BackColor = System.Drawing.Color.Transparent;
				this.rdoSuppliedUser.Location = new System.Drawing.Point(125, 40);
				this.rdoSuppliedUser.Name = "rdoSuppliedUser";
				this.rdoSuppliedUser.Size = new System.Drawing.Size(100, 24);
				this.rdoSuppliedUser.TabIndex = 5;
				this.rdoSuppliedUser.TabStop = true;
				this.rdoSuppliedUser.UseVisualStyleBackColor = false;
				this.rdoSuppliedUser.NonResizableFont = true;
				//
				//txtSuppliedUser
				//
				this.txtSuppliedUser.HideSelection = true;
				// The user-name box sits right of its radio button at X 225 within the panel;
				// pnlAuth_MouseDown tests presses against this rectangle.
				this.txtSuppliedUser.Location = new System.Drawing.Point(225, 38);
				this.txtSuppliedUser.Name = "txtSuppliedUser";
				txtSuppliedUser.SelectedText = "";
				txtSuppliedUser.SelectionLength = 0;
				txtSuppliedUser.SelectionStart = 0;
				this.txtSuppliedUser.Size = new System.Drawing.Size(200, 24);
				this.txtSuppliedUser.TabIndex = 6;
				this.txtSuppliedUser.NonResizableFont = true;
				//
				//lblExpiry
				//
				this.lblExpiry.AutoSize = true;
				this.lblExpiry.BackColor = System.Drawing.Color.Transparent;
				this.lblExpiry.Location = new System.Drawing.Point(15, 10);
				this.lblExpiry.Name = "lblExpiry";
				this.lblExpiry.Size = new System.Drawing.Size(100, 20);
				this.lblExpiry.NonResizableFont = true;
                //
				//rdoNoExpiry
				//
				this.rdoNoExpiry.AutoSize = true;
				this.rdoNoExpiry.BackColor = System.Drawing.Color.Transparent;
				this.rdoNoExpiry.Location = new System.Drawing.Point(125, 8);
				this.rdoNoExpiry.Name = "rdoNoExpiry";
				this.rdoNoExpiry.Size = new System.Drawing.Size(100, 24);
				this.rdoNoExpiry.TabIndex = 7;
				this.rdoNoExpiry.TabStop = true;
				this.rdoNoExpiry.UseVisualStyleBackColor = false;
				this.rdoNoExpiry.NonResizableFont = true;
				//
				//rdoAnyExpiry
				//
				this.rdoAnyExpiry.AutoSize = true;
				this.rdoAnyExpiry.BackColor = System.Drawing.Color.Transparent;
				this.rdoAnyExpiry.Location = new System.Drawing.Point(125, 38);
				this.rdoAnyExpiry.Name = "rdoAnyExpiry";
				this.rdoAnyExpiry.Size = new System.Drawing.Size(100, 24);
				this.rdoAnyExpiry.TabIndex = 8;
				this.rdoAnyExpiry.TabStop = true;
				this.rdoAnyExpiry.UseVisualStyleBackColor = false;
				this.rdoAnyExpiry.NonResizableFont = true;
				//
				//dtpExpiry
				//
				this.dtpExpiry.Location = new System.Drawing.Point(225, 34);
				this.dtpExpiry.Name = "dtpExpiry";
				this.dtpExpiry.Size = new System.Drawing.Size(200, 22);
				this.dtpExpiry.TabIndex = 9;
				// The picker starts at the current moment; setControlsProperties later switches it
				// to date-only.
				this.dtpExpiry.Value = DateTime.Now;
				//
				//chkSendWorkSpaceByEmail                
				//
				this.chkSendWorkSpaceByEmail.BackColor = System.Drawing.Color.Transparent;
				// The e-mail check box and its text box lie directly on the form, below both
				// panels, so Form1_MouseDown uses form coordinates for them.
				this.chkSendWorkSpaceByEmail.Location = new System.Drawing.Point(36, 260);
				this.chkSendWorkSpaceByEmail.Name = "chkSendWorkSpaceByEmail";
				chkSendWorkSpaceByEmail.UseVisualStyleBackColor = false;
                this.chkSendWorkSpaceByEmail.NonResizableFont = true;
                this.chkSendWorkSpaceByEmail.Size = new System.Drawing.Size(200, 24);
				this.chkSendWorkSpaceByEmail.NonResizableFont = true;
				//                
				//txtSendWorkSpaceByEmail                
				//
				this.txtSendWorkSpaceByEmail.HideSelection = true;
				this.txtSendWorkSpaceByEmail.Location = new System.Drawing.Point(244, 258);
				this.txtSendWorkSpaceByEmail.Name = "txtSendWorkSpaceByEmail";
				this.txtSendWorkSpaceByEmail.SelectedText = "";
				this.txtSendWorkSpaceByEmail.SelectionLength = 0;
				this.txtSendWorkSpaceByEmail.SelectionStart = 0;
				this.txtSendWorkSpaceByEmail.Size = new System.Drawing.Size(250, 24);
				this.txtSendWorkSpaceByEmail.TabIndex = 0;
                this.txtSendWorkSpaceByEmail.NonResizableFont = true;
                // A click on the e-mail box while it is enabled ticks the check box; presses that
                // reach the form itself over the box's area are handled by Form1_MouseDown.
                this.txtSendWorkSpaceByEmail.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TxtSendWorkSpaceByEmailClick);
				//
				//lblShare
				//
				this.lblShare.AutoSize = true;
				this.lblShare.BackColor = System.Drawing.Color.Transparent;
				// Hidden by default; btnSecure_Click shows it while an e-mail request is pending,
				// and CallBackMethod hides it again.
				this.lblShare.Location = new System.Drawing.Point(242, 300);
				this.lblShare.Name = "lblShare";
                this.lblShare.Size = new System.Drawing.Size(200, 20);
                this.lblShare.NonResizableFont = true;
				//
				//btnSecure
				//
				this.btnSecure.Location = new System.Drawing.Point(334, 355);
				this.btnSecure.Name = "btnSecure";
				this.btnSecure.Size = new System.Drawing.Size(75, 22);
                this.btnSecure.TabIndex = 31;
                this.btnSecure.NonResizableFont = true;
				//
				//btnCancel
				//
				this.btnCancel.Location = new System.Drawing.Point(419, 355);
				this.btnCancel.Name = "btnCancel";
				this.btnCancel.Size = new System.Drawing.Size(75, 22);
                this.btnCancel.TabIndex = 32;
                this.btnCancel.NonResizableFont = true;
                //
				//pnlAuth
				//
				this.pnlAuth.BackColor = System.Drawing.Color.Transparent;
                this.pnlAuth.Controls.Add(this.lblAuthentication);
                this.pnlAuth.Controls.Add(this.rdoAllUsers);
                this.pnlAuth.Controls.Add(this.rdoSuppliedUser);
                this.pnlAuth.Controls.Add(this.txtSuppliedUser);
				// pnlAuth starts at Y 90 with height 70, so it ends exactly at Y 160 where
				// pnlExpiry begins; the two groups stack without a gap.
				this.pnlAuth.Location = new System.Drawing.Point(20, 90);
				this.pnlAuth.Name = "pnlAuth";
                this.pnlAuth.Size = new System.Drawing.Size(495, 70);
                // A mouse-down on the panel switches to the supplied-user option when the press
                // lands inside the user-name box's rectangle.
                pnlAuth.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlAuth_MouseDown);
                //
				//pnlExpiry
				//
				this.pnlExpiry.BackColor = System.Drawing.Color.Transparent;
				this.pnlExpiry.Controls.Add(this.lblExpiry);
				this.pnlExpiry.Controls.Add(this.rdoNoExpiry);
				this.pnlExpiry.Controls.Add(this.rdoAnyExpiry);
				this.pnlExpiry.Controls.Add(this.dtpExpiry);
				this.pnlExpiry.Location = new System.Drawing.Point(20, 160);
				this.pnlExpiry.Name = "pnlExpiry";
                this.pnlExpiry.Size = new System.Drawing.Size(495, 70);
                pnlExpiry.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlExpiry_MouseDown);
				//
				//WorkSpaceSecuringDialog
				//
				this.Controls.Add(this.pnlExpiry);
				this.Controls.Add(this.btnCancel);
				this.Controls.Add(this.btnSecure);
				this.Controls.Add(this.txtWorkSpaceName);
                this.Controls.Add(this.btnHelp);
                this.Controls.Add(this.chkSendWorkSpaceByEmail);
                this.Controls.Add(this.txtSendWorkSpaceByEmail);
				this.Controls.Add(this.lblWorkSpaceName);
                this.Controls.Add(this.lblShare);
                this.Controls.Add(this.pnlAuth);
                this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseDown);

				this.pnlAuth.ResumeLayout(false);
				this.pnlAuth.PerformLayout();
				this.pnlExpiry.ResumeLayout(false);
				this.pnlExpiry.PerformLayout();
				this.ResumeLayout(false);
				this.PerformLayout();

			}
			catch(Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

        /// <summary>
        /// To set the controls direction based on the current language
        /// </summary>
        /// <remarks></remarks>
        private void SetControlsDirection()
		{
			try{
				// Only Arabic switches RightToLeft; other languages keep the default. UpdateLayout
				// does the matching manual mirroring of positions.
				if (GlobalFlags.IsArabic)
				{
					this.RightToLeft = RightToLeft.Yes;	
				}
			}
			catch(Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

        /// <summary>
        /// To set the controls text based on the curren language
        /// </summary>
        /// <remarks></remarks>
        private void SetControlsText()
		{
			// Every text is looked up by the form key and a numeric index. Indexes 0 to 10 and 16
			// label the controls; 11 to 15, 17 and 18 under the same key are the messages shown by
			// btnSecure_Click and CallBackMethod.
			try{
				
				//Set the title
				this.TitleText = TcTextTranslation.ArabizingFormText("WorkSpaceSecuringDialog", 0);
				
				//Set controls text
				this.lblWorkSpaceName.Text = TcTextTranslation.ArabizingFormText("WorkSpaceSecuringDialog", 1);
				this.lblShare.Text = TcTextTranslation.ArabizingFormText("WorkSpaceSecuringDialog", 16);
				this.lblAuthentication.Text = TcTextTranslation.ArabizingFormText("WorkSpaceSecuringDialog", 2);
				this.rdoAllUsers.Text = TcTextTranslation.ArabizingFormText("WorkSpaceSecuringDialog", 3);
				this.rdoSuppliedUser.Text = TcTextTranslation.ArabizingFormText("WorkSpaceSecuringDialog", 4);
				this.lblExpiry.Text = TcTextTranslation.ArabizingFormText("WorkSpaceSecuringDialog", 5);
				this.rdoNoExpiry.Text = TcTextTranslation.ArabizingFormText("WorkSpaceSecuringDialog", 6);
				this.rdoAnyExpiry.Text = TcTextTranslation.ArabizingFormText("WorkSpaceSecuringDialog", 7);
				this.chkSendWorkSpaceByEmail.Text = TcTextTranslation.ArabizingFormText("WorkSpaceSecuringDialog", 8);
				this.btnSecure.Text = TcTextTranslation.ArabizingFormText("WorkSpaceSecuringDialog", 9);
				this.btnCancel.Text = TcTextTranslation.ArabizingFormText("WorkSpaceSecuringDialog", 10);

			}
			catch(Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
        /// <summary>
        /// To set controls properites
        /// </summary>
        /// <remarks></remarks>
        private void setControlsProperties()
		{
			try
			{
				// Setting rdoAllUsers fires rdoAllUsers_CheckedChanged, which unchecks the other
				// option and disables txtSuppliedUser. A user name therefore cannot be typed until
				// the supplied-user option is chosen.
				this.rdoAllUsers.Checked = true;
				this.rdoSuppliedUser.Checked = false;
				
				// Same pattern for expiry: rdoNoExpiry_CheckedChanged disables dtpExpiry while no
				// expiry is selected.
				this.rdoNoExpiry.Checked = true;
				this.rdoAnyExpiry.Checked = false;
				this.dtpExpiry.DateOnly = true;
				this.chkSendWorkSpaceByEmail.Checked = false;
				// lblShare stays hidden until an e-mail request has been sent.
				this.lblShare.Visible = false;
			}
			catch(Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
        /// <summary>
        /// To update the layout based on the current language
        /// </summary>
        /// <remarks></remarks>
        private void UpdateLayout()
		{
			try{
				
				// Mirrors each control horizontally within its container with new X = container
				// width - control width - old X, keeping the same gap from the opposite edge; Y is
				// unchanged. For example, txtSuppliedUser (width 200, X 225) in the 495-wide
				// pnlAuth moves to 495 - 200 - 225 = 70.
				if (GlobalFlags.IsArabic)
				{
					// Top-row controls are mirrored against the form's Width. Each new position is
					// computed from the control's current Location, so running this method twice
					// would flip everything back.
					this.lblWorkSpaceName.Location = new System.Drawing.Point(this.Width - lblWorkSpaceName.Size.Width - lblWorkSpaceName.Location.X, this.lblWorkSpaceName.Location.Y);
					this.txtWorkSpaceName.Location = new System.Drawing.Point(this.Width - txtWorkSpaceName.Size.Width - txtWorkSpaceName.Location.X, this.txtWorkSpaceName.Location.Y);
					this.btnHelp.Location = new System.Drawing.Point(this.Width - this.btnHelp.Size.Width - btnHelp.Location.X , this.btnHelp.Location.Y);
					
					//auth
					this.lblAuthentication.Location = new System.Drawing.Point(this.pnlAuth.Width - lblAuthentication.Size.Width - lblAuthentication.Location.X, this.lblAuthentication.Location.Y);
					this.rdoAllUsers.Location = new System.Drawing.Point(this.pnlAuth.Width - rdoAllUsers.Size.Width - rdoAllUsers.Location.X, this.rdoAllUsers.Location.Y);
					this.rdoSuppliedUser.Location = new System.Drawing.Point(this.pnlAuth.Width - rdoSuppliedUser.Size.Width - rdoSuppliedUser.Location.X, this.rdoSuppliedUser.Location.Y);
					this.txtSuppliedUser.Location = new System.Drawing.Point(this.pnlAuth.Width - txtSuppliedUser.Size.Width - txtSuppliedUser.Location.X, this.txtSuppliedUser.Location.Y);
					
					//expiry
					this.lblExpiry.Location = new System.Drawing.Point(this.pnlExpiry.Width - lblExpiry.Size.Width - lblExpiry.Location.X, this.lblExpiry.Location.Y);
					this.rdoNoExpiry.Location = new System.Drawing.Point(this.pnlExpiry.Width - rdoNoExpiry.Size.Width - rdoNoExpiry.Location.X, this.rdoNoExpiry.Location.Y);
					this.rdoAnyExpiry.Location = new System.Drawing.Point(this.pnlExpiry.Width - rdoAnyExpiry.Size.Width - rdoAnyExpiry.Location.X, this.rdoAnyExpiry.Location.Y);
					this.dtpExpiry.Location = new System.Drawing.Point(this.pnlExpiry.Width - dtpExpiry.Size.Width - dtpExpiry.Location.X, this.dtpExpiry.Location.Y);
					
					//start pnl
					this.pnlAuth.Location = new System.Drawing.Point(this.Width - pnlAuth.Size.Width - pnlAuth.Location.X, this.pnlAuth.Location.Y);
					this.pnlExpiry.Location = new System.Drawing.Point(this.Width - pnlExpiry.Size.Width - pnlExpiry.Location.X, this.pnlExpiry.Location.Y);					
					//end pnl
					
					//footer
					this.chkSendWorkSpaceByEmail.Location = new System.Drawing.Point(this.Width - this.chkSendWorkSpaceByEmail.Size.Width - chkSendWorkSpaceByEmail.Location.X, this.chkSendWorkSpaceByEmail.Location.Y);
					this.txtSendWorkSpaceByEmail.Location = new System.Drawing.Point(this.Width - txtSendWorkSpaceByEmail.Size.Width - txtSendWorkSpaceByEmail.Location.X, this.txtSendWorkSpaceByEmail.Location.Y);
                    this.lblShare.Location = new System.Drawing.Point(this.Width - this.lblShare.Size.Width - lblShare.Location.X, this.lblShare.Location.Y);
 					
                    // Secure and Cancel swap sides. Secure (X 334) ends at Width - 409 and Cancel
                    // (X 419) at Width - 494, so Cancel now sits to the left.
                    this.btnSecure.Location = new System.Drawing.Point(this.Width - btnSecure.Size.Width - btnSecure.Location.X, btnSecure.Location.Y);
					this.btnCancel.Location = new System.Drawing.Point(this.Width - btnCancel.Size.Width - btnCancel.Location.X, btnCancel.Location.Y);
				}
			}
			catch(Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		#endregion

		#region Events

        // ''' <summary>
        // ''' A check chnaged event for rdoAllUsers
        // ''' </summary>
        // ''' <param name="sender"></param>
        // ''' <param name="e"></param>
        // ''' <remarks></remarks>
        private void rdoAllUsers_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Keeps the pair exclusive by hand and enables the user-name box only for the
				// supplied-user option. rdoSuppliedUser has no CheckedChanged handler of its own,
				// so this does not loop back.
				this.rdoSuppliedUser.Checked = !rdoAllUsers.Checked;
				this.txtSuppliedUser.Enabled = !rdoAllUsers.Checked;


			}
			catch(Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

        // ''' <summary>
        // ''' A check chnaged event for rdoNoExpiry
        // ''' </summary>
        // ''' <param name="sender"></param>
        // ''' <param name="e"></param>
        // ''' <remarks></remarks>
        private void rdoNoExpiry_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Same rule for expiry: the date picker is usable only while a specific expiry is
				// chosen.
				this.rdoAnyExpiry.Checked = !rdoNoExpiry.Checked;
				this.dtpExpiry.Enabled = !rdoNoExpiry.Checked;

			}
			catch(Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
        // '''<summary>
        // ''' To change dialog state
        // '''</summary>
        // '''<param name="sender"></param>
        // '''<param name="e"></param>
        // '''<remarks></remarks>
        private void ChkSendWorkSpaceByEmailCheckedChanged(object sender, System.EventArgs e)
		{
			// The e-mail box is editable exactly while e-mail delivery is ticked.
			this.txtSendWorkSpaceByEmail.Enabled = this.chkSendWorkSpaceByEmail.Checked;
		}
		
        // '''<summary>
        // ''' To send event to CheckBox chkSendWorkSpaceByEmail
        // '''</summary>
        // '''<param name="sender"></param>
        // '''<param name="e"></param>
        // '''<remarks></remarks>
        private void TxtSendWorkSpaceByEmailClick(object sender, System.EventArgs e)
        {
            // Clicking inside the enabled e-mail box selects e-mail delivery. The method takes
            // EventArgs but is attached as a MouseEventHandler, which C# allows because
            // MouseEventArgs derives from EventArgs.
            this.chkSendWorkSpaceByEmail.Checked = true;
        }

        
        // '''<summary>
        // ''' To send request to server to secure the workspace
        // '''</summary>
        // '''<param name="sender"></param>
        // '''<param name="e"></param>
        // '''<remarks></remarks>
        private void btnSecure_Click(object sender, System.EventArgs e)
		{
			try
			{
				
				// Validates in order (name, user, expiry, delivery route) and returns at the first
				// failure with the dialog left open, so nothing is sent until every check passes.
				SecuredWorkSpaceInfo securedWorkSpace = new SecuredWorkSpaceInfo();
				
				//WorkSpaceName
				securedWorkSpace.WorkSpaceName = this.txtWorkSpaceName.Text;
				// An empty name aborts with an error message; the name is stored exactly as typed.
				if (string.IsNullOrEmpty(securedWorkSpace.WorkSpaceName))
				{
					MessageBoxParams warningParams = new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0), "", TcTextTranslation.ArabizingFormText("WorkSpaceSecuringDialog", 11));
					MessageBoxService.ShowMessageBox(warningParams, this);
					return;
				}
				
				//Authentication & Expiry
				securedWorkSpace.UserName = null;
				if (this.rdoSuppliedUser.Checked)
				{
					securedWorkSpace.UserName = this.txtSuppliedUser.Text.Trim();
					if (string.IsNullOrEmpty(securedWorkSpace.UserName))
					{
						MessageBoxParams warningParams = new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0), "", TcTextTranslation.ArabizingFormText("WorkSpaceSecuringDialog", 12));
						MessageBoxService.ShowMessageBox(warningParams, this);
						return;
					}
				}
				
				// -1 marks no expiry. Otherwise the picked day is stored as its OLE Automation
				// date cast to int, which drops the fraction: 45000.75 becomes 45000.
				securedWorkSpace.ValidTill = -1;
				if (this.rdoAnyExpiry.Checked)
				{
					securedWorkSpace.ValidTill = (int)this.dtpExpiry.Value.ToOADate();
				}
				
				//Output
				string path = "";
				//email
				if (this.chkSendWorkSpaceByEmail.Checked)
				{
					// E-mail delivery needs an internet connection; without one a warning is shown
					// and nothing is sent.
					if (!ApplicationStateService.Instance.IsConnectedToInternet)
					{
						MessageBoxParams warningParams = new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("EmailWarning", 0), "", TcTextTranslation.ArabizingFormText("WorkSpaceSecuringDialog", 18));
						MessageBoxService.ShowMessageBox(warningParams, this);
						return;
					}
					
					securedWorkSpace.EmailAddress = this.txtSendWorkSpaceByEmail.Text.Trim();
					// An empty address and one rejected by ValidatorUtils.IsValidEmail both give
					// the same error.
					if (string.IsNullOrEmpty(securedWorkSpace.EmailAddress) || (!ValidatorUtils.IsValidEmail(securedWorkSpace.EmailAddress)))
					{
						MessageBoxParams warningParams = new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0), "", TcTextTranslation.ArabizingFormText("WorkSpaceSecuringDialog", 13));
						MessageBoxService.ShowMessageBox(warningParams, this);
						return;
					}
					
					// SendEmail is set only on this route; path stays the empty string, so
					// OutputPath is empty for e-mail.
					securedWorkSpace.SendEmail = true;
				}
				else //file
				{
					// File route: the user picks a folder. Cancelling the folder browser returns
					// and keeps this dialog open with its settings intact.
					FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
					folderBrowserDialog.Description = TcTextTranslation.ArabizingFormText("WorkSpaceSecuringDialog", 14);
					if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
					{
						path = folderBrowserDialog.SelectedPath;
					}
					else
					{
						return;
					}
				}
				// After this, the request goes to the service together with CallBackMethod; a
				// false result returns with the dialog and its controls unchanged.
				securedWorkSpace.OutputPath = path;
				
				//Go for securing
				if (!WorkSpaceService.Manager.SecureWorkSpace(securedWorkSpace, new WorkSpaceService.UploadSecuredWorkSpaceFileCallBack(CallBackMethod)))
				{
					return;
				}
				
				// The file route closes a modal dialog with OK as soon as the service accepts the
				// request. The e-mail route keeps it open, shows lblShare and disables Secure, so
				// a second request cannot start before CallBackMethod re-enables it.
				if (!this.chkSendWorkSpaceByEmail.Checked)
				{
					this.DialogResult = DialogResult.OK;
				}
				else
				{
					this.lblShare.Visible = true;
					this.btnSecure.Enabled = false;
				}
			}
			catch(Exception ex)
			{
				// Any unexpected failure is logged and reported, using the same translated text as
				// both title and message.
				ServerLogger.Instance.LogError(ex);
				MessageBoxParams errorParams = new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("WorkSpaceSecuringFail", 2), "", TcTextTranslation.ArabizingFormText("WorkSpaceSecuringFail", 2));
				MessageBoxService.ShowMessageBox(errorParams, this);
			}
			
		}

        /// <summary>
        /// A call back for the web request
        /// </summary>
        /// <param name="response"></param>
        /// <remarks></remarks>
		private void CallBackMethod(LoaderResponse<bool> response)
		{
			try
			{
				// The progress label and Secure button are reset first, so every outcome,
				// including an expired session, leaves them idle.
				this.lblShare.Visible = false;
				this.btnSecure.Enabled = true;
				// An expired session cancels and closes the dialog without any message.
				if (response.IsSessionExpired)
				{
					this.DialogResult = DialogResult.Cancel;
					this.Close();
					return;
				}
				
				// A failed request shows an error and keeps the dialog open, so the user can try
				// again.
				if (!response.IsSuccess)
				{
                    MessageBoxParams warningParams = new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0), "", TcTextTranslation.ArabizingFormText("WorkSpaceSecuringDialog", 15));
					MessageBoxService.ShowMessageBox(warningParams, this);
					return;
				}
				
				MessageBoxParams successParams = new SuccessMessageBoxParams(TcTextTranslation.ArabizingFormText("Success", 0), "", TcTextTranslation.ArabizingFormText("WorkSpaceSecuringDialog", 17));
				MessageBoxService.ShowMessageBox(successParams, this);
				
				// On success a confirmation is shown first, and then the dialog is closed with OK.
				this.DialogResult = DialogResult.OK;
			}
			catch(Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

        // '''<summary>
        // ''' To change the dialog status
        // '''</summary>
        // '''<param name="sender"></param>
        // '''<param name="e"></param>
        // '''<remarks></remarks>
        private void btnCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Setting DialogResult closes the dialog when it is shown modally; nothing is
				// sent.
				this.DialogResult = DialogResult.Cancel;
			}
			catch(Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

        // '''<summary>
        // ''' To change dilaog state based on the selected controls
        // '''</summary>
        // '''<param name="sender"></param>
        // '''<param name="e"></param>
        // '''<remarks></remarks>
        private void pnlAuth_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//If the Panel is clicked, check txtSuppliedUser(User Name) if Mouse Down coordinates are ON txtSuppliedUser
			if ((e.X >= this.txtSuppliedUser.Location.X) && (e.X <= this.txtSuppliedUser.Location.X + this.txtSuppliedUser.Width))
			{
				// e.X and e.Y are relative to pnlAuth, the same space as txtSuppliedUser.Location,
				// and both edges are inclusive. At X 225 with width 200, presses from 225 to 425
				// count; after Arabic mirroring the current Location of 70 gives 70 to 270.
				if ((e.Y >= this.txtSuppliedUser.Location.Y) && (e.Y <= this.txtSuppliedUser.Location.Y + this.txtSuppliedUser.Height))
				{
					// Unchecking rdoAllUsers runs its handler, which checks rdoSuppliedUser and
					// enables the text box. This must happen before Focus, since a disabled
					// control cannot take focus.
					this.rdoAllUsers.Checked = false;
					this.txtSuppliedUser.Focus();
				}
			}
		}

        // '''<summary>
        // ''' To change dilaog state based on the selected controls
        // '''</summary>
        // '''<param name="sender"></param>
        // '''<param name="e"></param>
        // '''<remarks></remarks>
        private void pnlExpiry_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//If the Panel is clicked check dtpExpiry if Mouse Down coordinates are ON dtpExpiry
			if ((e.X >= this.dtpExpiry.Location.X) && (e.X <= this.dtpExpiry.Location.X + this.dtpExpiry.Width))
			{
				// Same inclusive hit test, in pnlExpiry coordinates, against dtpExpiry: with the
				// values set in InitDesigner that is 225 to 425 horizontally and 34 to 56
				// vertically.
				if ((e.Y >= this.dtpExpiry.Location.Y) && (e.Y <= this.dtpExpiry.Location.Y + this.dtpExpiry.Height))
				{
					// Unchecking rdoNoExpiry selects the specific-expiry option and enables the
					// picker before it is focused.
					this.rdoNoExpiry.Checked = false;
					this.dtpExpiry.Focus();
				}
			}
		}

        // '''<summary>
        // ''' To change dilaog state based on the send E-mail control
        // '''</summary>
        // '''<param name="sender"></param>
        // '''<param name="e"></param>
        // '''<remarks></remarks>
        private void Form1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//If the Form is clicked check chkSendWorkSpaceByEmail if Mouse Down coordinates are ON txtSendWorkSpaceByEmail
			if ((e.X >= this.txtSendWorkSpaceByEmail.Location.X) && (e.X <= this.txtSendWorkSpaceByEmail.Location.X + this.txtSendWorkSpaceByEmail.Width))
			{
				// Form coordinates apply because txtSendWorkSpaceByEmail is a direct child of the
				// form; with the values set in InitDesigner the box spans 244 to 494 and 258 to
				// 282.
				if ((e.Y >= this.txtSendWorkSpaceByEmail.Location.Y) && (e.Y <= this.txtSendWorkSpaceByEmail.Location.Y + this.txtSendWorkSpaceByEmail.Height))
				{
					// Ticking the check box enables the text box through its CheckedChanged
					// handler, so Focus can then succeed.
					this.chkSendWorkSpaceByEmail.Checked = true;
					this.txtSendWorkSpaceByEmail.Focus();
				}
			}
		}
		
		#endregion
		
	}
}
