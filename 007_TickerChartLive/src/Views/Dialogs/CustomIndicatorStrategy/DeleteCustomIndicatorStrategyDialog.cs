/*
 * Shows a small fixed-size dialog that deletes a custom indicator strategy on the server for a
 * given client id and reports progress. When the form is first shown, it disables the Ok button,
 * sets the bar to 2 of 10 and runs StartDeleting asynchronously through a delegate's BeginInvoke.
 * The worker code never touches controls directly: UpdateStatus, ShowErrorMessage and CloseDialog
 * each marshal their work back to the UI thread with the form's BeginInvoke. On success the bar
 * reaches its maximum and Ok becomes clickable. An expired session or an error closes the dialog
 * with DialogResult.Cancel, and the error case shows a message box first.
 */
using Common;
using Common.ServerLogger;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.CustomIndicatorStrategy;
using TickerChartLive.Services.TextTranslation;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
namespace TickerChartLive.Views.Dialogs.CustomIndicatorStrategy
{
	public class DeleteCustomIndicatorStrategyDialog : CustomDialogBox
	{
		/// <summary>
		/// Client id passed unchanged to the server delete call when the dialog is shown.
		/// </summary>
		private string clientId;
		internal CustomLabel lblStatus;
		internal CustomProgressBar progress;
		internal CustomButton btnOk;
		/// <summary>
		/// Signature matches StartDeleting so it can be started asynchronously from
		/// DeleteCustomIndicatorFromServer.
		/// </summary>
		private delegate void StartProcessDelegate(string clientId);
		private System.ComponentModel.IContainer components = null;
		public DeleteCustomIndicatorStrategyDialog(string clientId)
		{
			this.clientId = clientId;
			InitializeComponent();
			// Must follow InitializeComponent, because the Ok button's centred position reads
			// Width, which depends on the ClientSize set there.
			InitDesigner();
			this.IsResizable = false;
			this.ShowCloseButton = false;
			this.ShowMaxButton = false;
			this.ShowMinButton = false;
			this.ShowInTaskbar = true;
			this.TopMost = true;
			SetControlsDirection();
			SetControlsText();
			// Runs last so that the controls added in InitDesigner exist and are mirrored when the
			// UI is Arabic.
			UpdateLayout();
			this.Shown += frm_DeleteCustomIndicatorStrategy_Shown;
		}
		private void InitDesigner()
		{
			this.lblStatus = new CustomLabel();
			this.progress = new CustomProgressBar();
			this.btnOk = new CustomButton();
			this.btnOk.Click += btnOk_Click;
			this.SuspendLayout();
			this.lblStatus.BackColor = Color.Transparent;
			this.lblStatus.Location = new Point(57, 65);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new Size(519, 23);
			this.lblStatus.TabIndex = 1;
			this.lblStatus.NonResizableFont = true;
			this.progress.BackColor = Color.Transparent;
			this.progress.Location = new Point(57, 91);
			this.progress.MaximumValue = 100;
			this.progress.MinimumValue = 0;
			this.progress.Name = "progress";
			this.progress.ProgressBarValue = 0;
			this.progress.RightToLeft = RightToLeft.No;
			this.progress.Size = new Size(460, 25);
			this.progress.TabIndex = 4;
			this.btnOk.Size = new Size(100, 22);
			// Centres the button horizontally; with a width of 575 its left edge is 287 - 50 =
			// 237.
			this.btnOk.Location = new Point(Width / 2 - this.btnOk.Width / 2, 162);
			this.btnOk.Name = "btnOk";
			this.btnOk.TabIndex = 5;
			this.btnOk.Text = "Ok";
			this.btnOk.NonResizableFont = true;
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.progress);
			this.Controls.Add(this.lblStatus);
			this.ResumeLayout(false);
		}
		private void SetControlsDirection()
		{
			if (!GlobalFlags.IsArabic)
			{
				return;
			}
			this.ShowIcon = true;
			this.RightToLeft = RightToLeft.Yes;
			this.lblStatus.RightToLeft = RightToLeft.Yes;
			this.progress.RightToLeft = RightToLeft.Yes;
			this.btnOk.RightToLeft = RightToLeft.Yes;
		}
		private void SetControlsText()
		{
			this.Text = TcTextTranslation.ArabizingFormText("custom_indicator_strategy_delete_frm_text", 0);
			this.TitleText = TcTextTranslation.ArabizingFormText("custom_indicator_strategy_delete_dlg_frm_title", 0);
			this.btnOk.Text = TcTextTranslation.ArabizingFormText("btn_close_val", 5);
			this.lblStatus.Text = "";
		}
		private void UpdateLayout()
		{
			if (!GlobalFlags.IsArabic)
			{
				return;
			}
			foreach (Control item in this.Controls)
			{
				// Mirrors each control's X about the form width; the progress bar at X 57 and
				// width 460 on a 575-wide form moves to 575 - 460 - 57 = 58.
				item.Location = new Point(base.Width - item.Size.Width - item.Location.X, item.Location.Y);
			}
		}
		private void frm_DeleteCustomIndicatorStrategy_Shown(object sender, EventArgs e)
		{
			// Ok stays disabled until UpdateStatus reports the bar's maximum, so the user cannot
			// leave with OK before success.
			this.btnOk.Enabled = false;
			DeleteCustomIndicatorFromServer();
		}
		private void DeleteCustomIndicatorFromServer()
		{
			this.lblStatus.Text = TcTextTranslation.ArabizingFormText("custom_indicator_strategy_delete_dlg_frm_lbl_deleting_on_server_val", 1);
			this.progress.MinimumValue = 0;
			// Replaces the designer's 0–100 range; the bar then moves 2, 4 and 10 as deletion
			// proceeds.
			this.progress.MaximumValue = 10;
			this.progress.ProgressBarValue = 2;
			// No completion callback is passed, so StartDeleting catches its own exceptions and
			// reports results through UI-thread calls.
			new StartProcessDelegate(StartDeleting).BeginInvoke(this.clientId, null, null);
		}
		private void StartDeleting(string clientId)
		{
			try
			{
				UpdateStatus(TcTextTranslation.ArabizingFormText("please_wait_val", 4), 4);
				TickerChartLive.Loaders.Base.LoaderResponse<bool> loaderResponse = CustomIndicatorAsStrategyService.Instance.DeleteCustomIndicatorFromServerOnThisThread(clientId);
				// An expired session closes the dialog quietly with Cancel and shows no error
				// message.
				if (loaderResponse.IsSessionExpired)
				{
					CloseDialog();
				}
				else if (!loaderResponse.IsSuccess)
				{
					ShowErrorMessage(TcTextTranslation.ArabizingFormText("custom_indicator_strategy_dlg_error_msg_connection_val", 5));
				}
				else
				{
					UpdateStatus(TcTextTranslation.ArabizingFormText("successfully_deleted_val", 2), 10);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
				ShowErrorMessage(TcTextTranslation.ArabizingFormText("custom_indicator_strategy_dlg_error_msg_please_try_again_val", 5));
			}
		}
		private void ShowErrorMessage(string msg)
		{
			DeleteCustomIndicatorStrategyDialog deleteCustomIndicatorStrategyDialog = this;
			// Queued on the UI thread; the message box is shown before the dialog closes with
			// Cancel.
			deleteCustomIndicatorStrategyDialog.BeginInvoke(new MethodInvoker(delegate
			{
				MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("error_msg_caption", 0), "", msg), deleteCustomIndicatorStrategyDialog, false);
				deleteCustomIndicatorStrategyDialog.DialogResult = DialogResult.Cancel;
				deleteCustomIndicatorStrategyDialog.Close();
			}));
		}
		private void UpdateStatus(string message, int progress)
		{
			DeleteCustomIndicatorStrategyDialog deleteCustomIndicatorStrategyDialog = this;
			deleteCustomIndicatorStrategyDialog.BeginInvoke(new MethodInvoker(delegate
			{
				deleteCustomIndicatorStrategyDialog.lblStatus.Text = message;
				deleteCustomIndicatorStrategyDialog.progress.ProgressBarValue = progress;
				// Only a value equal to MaximumValue (10 here) enables Ok, so the "please wait"
				// step at 4 leaves it disabled.
				if (progress == deleteCustomIndicatorStrategyDialog.progress.MaximumValue)
				{
					deleteCustomIndicatorStrategyDialog.btnOk.Enabled = true;
				}
			}));
		}
		private void CloseDialog()
		{
			DeleteCustomIndicatorStrategyDialog deleteCustomIndicatorStrategyDialog = this;
			deleteCustomIndicatorStrategyDialog.BeginInvoke(new MethodInvoker(delegate
			{
				deleteCustomIndicatorStrategyDialog.DialogResult = DialogResult.Cancel;
				deleteCustomIndicatorStrategyDialog.Close();
			}));
		}
		private void btnOk_Click(object sender, EventArgs e)
		{
			// OK is only reachable after a successful delete, because the button is enabled only
			// at that point.
			base.DialogResult = DialogResult.OK;
			base.Close();
		}
		protected override void Dispose(bool disposing)
		{
			// Disposes the container created in InitializeComponent when disposing explicitly.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "DataEntryDialog";
			base.ClientSize = new System.Drawing.Size(575, 196);
			base.ControlBox = false;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.ShowIcon = false;
		}
	}
}
