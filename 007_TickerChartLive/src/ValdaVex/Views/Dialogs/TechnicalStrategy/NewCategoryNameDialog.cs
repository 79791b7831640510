/*
 * Asks for the name of a new strategy-template category. OK is enabled only while the text box
 * holds at least one character. On OK, the trimmed text is checked against
 * TechnicalStrategyTemplateService.Manager.GetAllCategories(). A duplicate shows an error and sets
 * closeResult to false; the FormClosing handler turns that flag into e.Cancel, which keeps the
 * dialog open. A new name sets DialogResult.OK, and the caller then reads NewCategoryName.
 */
using Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.TechnicalStrategyTemplate;
using TickerChartLive.Services.TextTranslation;
namespace TickerChartLive.Views.Dialogs.TechnicalStrategy
{
	public class NewCategoryNameDialog : CustomForm
	{
		/// <summary>
		/// Starts true. btnOk_Click sets it to false on a duplicate name, and it stays false until
		/// the next OK or Cancel click, so any close attempt in between is cancelled by
		/// frm_NewCategoryName_FormClosing.
		/// </summary>
		private bool closeResult;

		internal CustomLabel customLabel1;

		internal CustomButton btnOk;

		internal CustomButton btnCancel;

		internal CustomTextBox txtNewCategoryName;

		private IContainer components;

		public string NewCategoryName
		{
			get
			{
				// Returns the text exactly as typed; the duplicate check in btnOk_Click compares
				// the trimmed text instead.
				return this.txtNewCategoryName.Text;
			}
		}

		public NewCategoryNameDialog()
		{
			AssemblyGuard.Initialize();
			this.closeResult = true;
			try
			{
				this.InitializeComponent();
				this.InitDesigner();
				base.IsResizable = false;
				base.ShowMaxButton = false;
				base.ShowMinButton = false;
				base.AcceptButton = this.btnOk;
				base.CancelButton = this.btnCancel;
				this.SetControlsDirection();
				this.SetControlsText();
				this.UpdateLayout();
				// Starts disabled because the text box is empty; TxtNewCategoryNameTextChanged
				// re-enables it once text is entered.
				this.btnOk.Enabled = false;
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		private void InitDesigner()
		{
			try
			{
				this.customLabel1 = new CustomLabel();
				this.btnOk = new CustomButton();
				this.btnOk.Click += new EventHandler(this.btnOk_Click);
				this.btnCancel = new CustomButton();
				this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
				this.txtNewCategoryName = new CustomTextBox();
				// The CustomTextBox's TextBox_TextChanged event drives the OK button's enabled
				// state on each edit.
				this.txtNewCategoryName.TextBox_TextChanged += new EventHandler(this.TxtNewCategoryNameTextChanged);
				base.SuspendLayout();
				this.customLabel1.AutoSize = true;
				this.customLabel1.BackColor = Color.Transparent;
				this.customLabel1.Location = new Point(16, 62);
				this.customLabel1.Name = DataSourceProvider.GetString(1123279486 >> 3 ^ 140463071);
				this.customLabel1.Size = new Size(96, 18);
				this.customLabel1.TabIndex = 4;
				this.customLabel1.Text = DataSourceProvider.GetString(1714443969 ^ -1988125224 ^ -280034819);
				this.customLabel1.NonResizableFont = true;
				this.btnOk.Location = new Point(132, 107);
				this.btnOk.Name = DataSourceProvider.GetString(57449470 ^ 57457852);
				this.btnOk.Size = new Size(75, 22);
				this.btnOk.TabIndex = 6;
				this.btnOk.NonResizableFont = true;
				this.btnCancel.Location = new Point(222, 107);
				this.btnCancel.Name = DataSourceProvider.GetString(-1395676576 >> 1 ^ -697839966);
				this.btnCancel.Size = new Size(75, 22);
				this.btnCancel.TabIndex = 7;
				this.btnCancel.NonResizableFont = true;
				this.txtNewCategoryName.HideSelection = true;
				this.txtNewCategoryName.Location = new Point(132, 60);
				this.txtNewCategoryName.Name = DataSourceProvider.GetString(unchecked(-1173338027 + 2086338492) ^ 912949161);
				this.txtNewCategoryName.SelectedText = "";
				this.txtNewCategoryName.SelectionLength = 0;
				this.txtNewCategoryName.SelectionStart = 0;
				this.txtNewCategoryName.Size = new Size(242, 24);
				this.txtNewCategoryName.TabIndex = 8;
				this.txtNewCategoryName.NonResizableFont = true;
				base.Controls.Add(this.txtNewCategoryName);
				base.Controls.Add(this.btnCancel);
				base.Controls.Add(this.btnOk);
				base.Controls.Add(this.customLabel1);
				base.ResumeLayout(false);
				base.PerformLayout();
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		private void SetControlsDirection()
		{
			try
			{
				if (GlobalFlags.IsArabic)
				{
					this.RightToLeft = RightToLeft.Yes;
				}
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		private void SetControlsText()
		{
			try
			{
				base.TitleText = TcTextTranslation.ArabizingFormText(DataSourceProvider.GetString(1714443969 ^ -1988125224 ^ -280036103), 16);
				this.customLabel1.Text = TcTextTranslation.ArabizingFormText(DataSourceProvider.GetString(164329923 ^ 164253219), 17);
				this.btnOk.Text = TcTextTranslation.ArabizingFormText(DataSourceProvider.GetString(1503303668 ^ 1503371284), 18);
				this.btnCancel.Text = TcTextTranslation.ArabizingFormText(DataSourceProvider.GetString(2001257685 ^ 2001335093), 19);
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		private void UpdateLayout()
		{
			try
			{
				if (GlobalFlags.IsArabic)
				{
					foreach (Control control in base.Controls)
					{
						control.Location = new Point(base.Width - control.Size.Width - control.Location.X, control.Location.Y);
					}
				}
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		private void TxtNewCategoryNameTextChanged(object sender, EventArgs e)
		{
			try
			{
				// Only the length is checked, so text made of spaces alone still enables OK; the
				// trimmed value in that case is an empty string.
				if (this.txtNewCategoryName.Text.Length > 0)
				{
					this.btnOk.Enabled = true;
				}
				else
				{
					this.btnOk.Enabled = false;
				}
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			try
			{
				// Looks for the trimmed name among all existing categories; a match blocks
				// creation.
				if (TechnicalStrategyTemplateService.Manager.GetAllCategories().Contains(this.txtNewCategoryName.Text.Trim()))
				{
					MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(DataSourceProvider.GetString(791952941 ^ 791945497), 0), "", TcTextTranslation.ArabizingFormText(DataSourceProvider.GetString(-1127559149 ^ -1111617199 ^ 24415932), 20)), this, false);
					// No DialogResult is set here, so the dialog stays open and the user can edit
					// the name.
					this.closeResult = false;
				}
				else
				{
					this.closeResult = true;
					// Setting DialogResult on the modal form starts the close, which raises
					// FormClosing; closeResult is already true, so the close goes ahead.
					base.DialogResult = DialogResult.OK;
				}
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			try
			{
				// Resets the flag first, so Cancel still closes even right after a rejected
				// duplicate.
				this.closeResult = true;
				base.DialogResult = DialogResult.Cancel;
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		public void frm_NewCategoryName_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Wired in InitializeComponent; it cancels every close while closeResult is false.
			e.Cancel = !this.closeResult;
		}

		public void frm_NewCategoryName_shown(object sender, EventArgs e)
		{
			// Runs on Shown, once the form is visible, so the text box can take keyboard focus and
			// the user can type right away.
			this.txtNewCategoryName.Focus();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			base.AutoScaleMode = AutoScaleMode.Font;
			this.Text = DataSourceProvider.GetString(~1263060976 ^ -1263140839);
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			this.FormClosing += this.frm_NewCategoryName_FormClosing;
			this.Shown += this.frm_NewCategoryName_shown;
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(394, 149);
			this.MaximumSize = new Size(1920, 1040);
			base.Name = DataSourceProvider.GetString(138115654 ^ 138035792);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
