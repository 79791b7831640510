using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Dialogs.ImageDetails
{
	[DesignerGenerated()]
	public class ImageDetailsDialog : CustomDialogBox
	{
		private string url;

		private string description;

		internal CustomButton btnClosing;

		internal CustomGroupBox GroupBoxMain;

		internal System.Windows.Forms.PictureBox pictureBoxImage;

		internal CustomLoadingPanel LoadingPanel;

		internal CustomLabel lbl_Description;

		private Cursor savedCursor;

		private Container components;

		public string URL
		{
			get
			{
				return this.url;
			}
			set
			{
				this.url = value;
			}
		}

		public string Description
		{
			get
			{
				return this.description;
			}
			set
			{
				this.description = value;
			}
		}

		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			base.SuspendLayout();
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.Load += new EventHandler(this.frm_ImageDetails_Load);
			base.AutoScaleMode = AutoScaleMode.Font;
			checked
			{
				base.ClientSize = new Size(790, 580);
				base.MaximizeBox = false;
				this.MaximumSize = new Size(790, 580);
				base.MinimizeBox = false;
				base.Name = bv.ajj.tE1kD1vbB(-340941255 ^ -340958567);
				base.ShowIcon = false;
				base.ResumeLayout(false);
			}
		}

		public ImageDetailsDialog()
		{
			this.savedCursor = Cursor.Current;
			try
			{
				this.AutoScaleMode = AutoScaleMode.None;
				this.InitializeComponent();
				this.InitDesigner();
				this.IsResizable = false;
				this.ShowMaxButton = false;
				this.ShowMinButton = false;
				this.SetControlsDirection();
				this.SetControlsText();
				this.UpdateLayout();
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
				this.btnClosing = new CustomButton();
				this.GroupBoxMain = new CustomGroupBox();
				this.pictureBoxImage = new PictureBox();
				this.LoadingPanel = new CustomLoadingPanel();
				this.lbl_Description = new CustomLabel();
				this.GroupBoxMain.SuspendLayout();
				base.SuspendLayout();
				checked
				{
					this.btnClosing.Location = new Point(700, 545);
					this.btnClosing.Name = bv.ajj.tE1kD1vbB(473488126 ^ 473439968);
					this.btnClosing.Size = new Size(75, 22);
					this.btnClosing.TabIndex = 4;
					this.btnClosing.NonResizableFont = true;
					this.btnClosing.Click += new System.EventHandler(this.btnClosing_Click);
					this.GroupBoxMain.FlatStyle = FlatStyle.Flat;
					this.GroupBoxMain.BackColor = Color.Transparent;
					this.GroupBoxMain.Location = new Point(15, 44);
					this.GroupBoxMain.Name = bv.ajj.tE1kD1vbB(-407308164 ^ -407313554);
					this.GroupBoxMain.Size = new Size(760, 476);
					this.GroupBoxMain.TabIndex = 10;
					this.GroupBoxMain.TabStop = false;
					this.GroupBoxMain.Text = bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2102822310);
					this.GroupBoxMain.Controls.Add(this.lbl_Description);
					this.GroupBoxMain.Controls.Add(this.pictureBoxImage);
					this.GroupBoxMain.Controls.Add(this.LoadingPanel);
					this.pictureBoxImage.BackColor = Color.Transparent;
					this.pictureBoxImage.CausesValidation = false;
					this.pictureBoxImage.SizeMode = PictureBoxSizeMode.AutoSize;
					this.pictureBoxImage.AutoSize = true;
					this.pictureBoxImage.MaximumSize = new Size(750, 416);
					this.pictureBoxImage.ForeColor = SystemColors.ActiveCaptionText;
					this.pictureBoxImage.Location = new Point(5, 5);
					this.pictureBoxImage.Name = bv.ajj.tE1kD1vbB(-384280483 ^ -384270621);
					this.pictureBoxImage.Size = new Size(750, 416);
					this.pictureBoxImage.Image = null;
					this.pictureBoxImage.TabIndex = 0;
					this.pictureBoxImage.BorderStyle = BorderStyle.FixedSingle;
					this.LoadingPanel.Location = new Point(5, 5);
					this.LoadingPanel.Size = new Size(750, 416);
					this.lbl_Description.BackColor = Color.Transparent;
					this.lbl_Description.Location = new Point(5, 426);
					this.lbl_Description.Name = bv.ajj.tE1kD1vbB(50855004 ^ 50804762);
					this.lbl_Description.Size = new Size(750, 45);
					this.lbl_Description.AutoSize = false;
					this.lbl_Description.BorderStyle = BorderStyle.None;
					this.lbl_Description.NonResizableFont = true;
					this.lbl_Description.TabIndex = 0;
					base.Controls.Add(this.btnClosing);
					base.Controls.Add(this.GroupBoxMain);
					this.GroupBoxMain.ResumeLayout(false);
					base.ResumeLayout(false);
				}
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		private void btnClosing_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		private void SetControlsDirection()
		{
			try
			{
				if (Common.GlobalFlags.IsArabic)
				{
					this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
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
				base.TitleText = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-553394129 ^ -553442225), 9);
				this.btnClosing.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -457607076), 10);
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
				if (Common.GlobalFlags.IsArabic)
				{
					CustomGroupBox customGroupBox = this.GroupBoxMain;
					checked
					{
						customGroupBox.Location = new Point(base.Width - this.GroupBoxMain.Size.Width - this.GroupBoxMain.Location.X, this.GroupBoxMain.Location.Y);
						CustomButton customButton = this.btnClosing;
						customButton.Location = new Point(base.Width - this.btnClosing.Size.Width - this.btnClosing.Location.X, this.btnClosing.Location.Y);
						PictureBox pictureBox = this.pictureBoxImage;
						pictureBox.Location = new Point(this.GroupBoxMain.Width - this.pictureBoxImage.Size.Width - this.pictureBoxImage.Location.X, this.pictureBoxImage.Location.Y);
						CustomLoadingPanel customLoadingPanel = this.LoadingPanel;
						customLoadingPanel.Location = new Point(this.GroupBoxMain.Width - this.LoadingPanel.Size.Width - this.LoadingPanel.Location.X, this.LoadingPanel.Location.Y);
						CustomLabel customLabel = this.lbl_Description;
						customLabel.Location = new Point(this.GroupBoxMain.Width - this.lbl_Description.Size.Width - this.lbl_Description.Location.X, this.lbl_Description.Location.Y);
					}
				}
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		public void frm_ImageDetails_Load(object sender, EventArgs e)
		{
			try
			{
				this.lbl_Description.Text = this.Description;
				this.LoadingPanel.ShowLoadingImage();
				new Loaders.TcDataLoader.DelegateDownloadImage(this.DownloadImage).BeginInvoke(this.URL, (AsyncCallback)null, (object)null);
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		private void DownloadImage(string id)
		{
			Image image = null;
			image = Loaders.TcDataLoader.GetImage(id);
			Loaders.TcDataLoader.DelegateDownloadImageCompleted delegateDownloadImageCompleted = new Loaders.TcDataLoader.DelegateDownloadImageCompleted(this.CallBackMethod);
			Services.ApplicationsSharedMethods.TcAppSharedMethods.MainForm.BeginInvoke(delegateDownloadImageCompleted, new object[1] { (object)image });
		}

		private void CallBackMethod(Image image)
		{
			try
			{
				this.LoadingPanel.HideLoadingImage();
				if (image == null)
				{
					base.Close();
				}
				else
				{
					this.pictureBoxImage.Image = image;
					Cursor.Current = this.savedCursor;
				}
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}
	}
}
