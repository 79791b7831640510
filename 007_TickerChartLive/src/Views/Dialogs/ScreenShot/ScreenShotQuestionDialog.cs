/*
 * Shows a borderless, fixed-size dialog that asks how a chart screenshot should be saved, and
 * swaps between three child panels that sit at the same spot. The question panel offers two
 * choices. Saving on the device closes the dialog with OK. Saving on the website hides the
 * question and shows the waiting panel with its loading image. An upload result passed through
 * UploadImageCallBack then either shows the result panel with the returned URL or closes the
 * dialog with Cancel. Escape closes the form from anywhere, because KeyPreview is on.
 */
using ChartControl4;
using Common;
using Common.ServerLogger;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.ScreenShot;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.ScreenShot;
using ObtaRia;

namespace TickerChartLive.Views.Dialogs.ScreenShot
{
	public class ScreenShotQuestionDialog : CustomForm
	{
		/// <summary>
		/// Public delegate field that other code invokes when an upload finishes. The constructor
		/// subscribes UploadImageCallBackMethod, so invoking it runs that handler along with any
		/// handlers added elsewhere.
		/// </summary>
		public ScreenShotService.DelegateUploadSnapShotCallBack UploadImageCallBack;

		private TickerChartChartControl chartControl;

		private Bitmap chartImage;

		private string companySymbol;

		private string companyName;

		/// <summary>
		/// Top and bottom colors of the body gradient, read from the current theme once in the
		/// constructor. The dialog keeps the colors of the theme that was active when it was built.
		/// </summary>
		private Color bodyBackColor1;

		private Color bodyBackColor2;

		private ScreenShotQuestionControl questionControl;

		private ScreenShotSaveOnInternetControl saveOnInternetControl;

		private ScreenShotWatingForCallBackControl waitingForCallBackControl;

		private System.ComponentModel.Container components;

		public ScreenShotQuestionDialog(TickerChartChartControl tickerChartChartControl, Bitmap chartImage, string companySymbol, string companyName)
		{
			// Runs first so the 600 by 220 client size is already set when UpdateLayout mirrors
			// child positions against base.Width.
			InitializeComponent();
			base.ShowInTaskbar = true;
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			base.StartPosition = FormStartPosition.CenterScreen;
			base.WindowState = System.Windows.Forms.FormWindowState.Normal;
			base.ShowMinButton = false;
			base.ShowMaxButton = false;
			base.IsResizable = false;
			Color color = ObtaRia.Main.CurrentTheme.MessageBox_BodyBackColor1;
			this.bodyBackColor1 = color;
			color = ObtaRia.Main.CurrentTheme.MessageBox_BodyBackColor2;
			this.bodyBackColor2 = color;
			this.chartControl = tickerChartChartControl;
			this.chartImage = chartImage;
			this.companySymbol = companySymbol;
			this.companyName = companyName;
			// The fields above must be assigned before this call, because the question control is
			// built from chartControl, chartImage, companySymbol and companyName.
			InitDesigner();
			SetControlsText();
			UpdateLayout();
			this.UploadImageCallBack += new ScreenShotService.DelegateUploadSnapShotCallBack(this.UploadImageCallBackMethod);
			Closing += new System.ComponentModel.CancelEventHandler(this.OnClosing);
			base.KeyPreview = true;
			KeyDown += new KeyEventHandler(this.Form_KeyDown);
		}

		private void InitDesigner()
		{
			try
			{
				// All three panels are placed at (0, 35), so only visibility decides which one
				// shows. The other two start hidden.
				questionControl = new ScreenShotQuestionControl(chartControl, chartImage, companySymbol, companyName)
				{
					Location = new Point(0, 35)
				};
				questionControl.SaveScreenShotOnDeviceClick += new EventHandler(this.btn_SaveScreenShotOnDevice_OnClick);
				questionControl.SaveScreenShotOnWebsiteClick += new EventHandler(this.btn_SaveScreenShotOnWebsite_OnClick);
				saveOnInternetControl = new ScreenShotSaveOnInternetControl();
				saveOnInternetControl.Location = new Point(0, 35);
				// The Close events of the result panel and the waiting panel both go to the same
				// handler, which ends the dialog with Cancel.
				saveOnInternetControl.Close += new EventHandler(this.btn_ScreenShotSaveOnInternetClose_OnClick);
				saveOnInternetControl.Hide();
				waitingForCallBackControl = new ScreenShotWatingForCallBackControl();
				waitingForCallBackControl.Location = new Point(0, 35);
				waitingForCallBackControl.Close += new EventHandler(this.btn_ScreenShotSaveOnInternetClose_OnClick);
				waitingForCallBackControl.Hide();
				base.SuspendLayout();
				base.Controls.Add(questionControl);
				base.Controls.Add(saveOnInternetControl);
				base.Controls.Add(waitingForCallBackControl);
				base.ResumeLayout(true);
				base.PerformLayout();
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		private void SetControlsText()
		{
			try
			{
				base.TitleText = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-370388556 ^ -370371216), 0);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		private void UpdateLayout()
		{
			try
			{
				if (GlobalFlags.IsArabic)
				{
					this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
					checked
					{
						// Mirrors each child horizontally so its gap from the right edge equals
						// its old gap from the left. For example, with a width of 600, a control
						// 500 wide at X 0 moves to X 100. Checked arithmetic throws on overflow,
						// and the catch below logs it.
						foreach (Control current in base.Controls)
						{
							current.Location = new Point(base.Width - current.Width - current.Location.X, current.Location.Y);
						}
					}
				}
				else
				{
					this.RightToLeft = System.Windows.Forms.RightToLeft.No;
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		private void btn_SaveScreenShotOnWebsite_OnClick(object sender, EventArgs eventArgs)
		{
			// Only swaps panels and starts the loading animation. UploadImageCallBackMethod later
			// ends the waiting state.
			questionControl.Visible = false;
			questionControl.Hide();
			waitingForCallBackControl.Visible = true;
			waitingForCallBackControl.ShowLoadingImage();
		}

		private void btn_SaveScreenShotOnDevice_OnClick(object sender, EventArgs eventArgs)
		{
			base.DialogResult = DialogResult.OK;
			base.Close();
		}

		private void btn_ScreenShotSaveOnInternetClose_OnClick(object sender, EventArgs eventArgs)
		{
			base.DialogResult = DialogResult.Cancel;
			base.Close();
		}

		private void UploadImageCallBackMethod(LoaderResponse<string> response)
		{
			try
			{
				// The callback may arrive after the form has been closed and disposed. Returning
				// early keeps it from touching disposed controls.
				if (base.IsDisposed)
				{
					return;
				}
				waitingForCallBackControl.HideLoadingImage();
				if (!response.IsSuccess)
				{
					// A failure shows an error box unless the session expired. In both failure
					// cases the dialog closes with Cancel.
					if (!response.IsSessionExpired)
					{
						FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox((MessageBoxParams)new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(~-688718323 ^ 688725702), 0), string.Empty, TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-2103011673 - -1531974587) ^ -571026980), 138)), this, false);
					}
					base.DialogResult = DialogResult.Cancel;
					base.Close();
				}
				else
				{
					// On success, Data is handed to the result panel as ResponseUrl. The waiting
					// panel stays visible here; only its loading image is stopped.
					saveOnInternetControl.ResponseUrl = response.Data;
					saveOnInternetControl.Visible = true;
					saveOnInternetControl.Show();
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		protected override void OnClosed(EventArgs e)
		{
			// If the result panel is showing at close, DialogResult is set to OK. This replaces
			// the Cancel set by the close handler or left by Escape.
			if (waitingForCallBackControl.Visible)
			{
				waitingForCallBackControl.Visible = false;
			}
			if (saveOnInternetControl.Visible)
			{
				base.DialogResult = DialogResult.OK;
			}
			base.OnClosed(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Painting goes through DrawingUtils.paintMe with this form. DoPaintMe below draws the
			// base chrome and then the body gradient.
			DrawingUtils.paintMe(this, e);
		}

		public override void DoPaintMe(PaintEventArgs e)
		{
			try
			{
				base.DoPaintMe(e);
				DrawBody(e.Graphics);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		private void DrawBody(Graphics g)
		{
			Rectangle clientRect = base.ClientRect;
			// A vertical gradient runs from bodyBackColor1 at the top of ClientRect to
			// bodyBackColor2 at its bottom. The using block disposes the brush after the fill.
			using (LinearGradientBrush brush = new LinearGradientBrush(new Point(clientRect.X, clientRect.Top), new Point(clientRect.X, clientRect.Bottom), bodyBackColor1, bodyBackColor2))
			{
				g.FillRectangle(brush, clientRect);
			}
		}

		private void Form_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				base.Close();
			}
		}

		private void OnClosing(object sender, System.ComponentModel.CancelEventArgs cancelEventArgs)
		{
			// Passes the same CancelEventArgs to the result panel, so that panel's OnClosing can
			// see and change whether the close goes ahead.
			saveOnInternetControl.OnClosing(sender, cancelEventArgs);
		}

		protected override void Dispose(bool disposing)
		{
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

		private void InitializeComponent()
		{
			base.SuspendLayout();
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImageLayout = ImageLayout.Stretch;
			base.ClientSize = new Size(600, 220);
			base.ControlBox = false;
			base.MaximizeBox = false;
			this.MaximumSize = new Size(1920, 1040);
			base.MinimizeBox = false;
			base.Name = bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2102822268);
			base.ShowIcon = false;
			this.Text = bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -103161899);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
