using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using Common.TimeUtilites;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.DrawnControls;
using FenvoVo.ToolTips;
using TickerChartLive.Loaders;
using TickerChartLive.Services.Community.Analysis;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.ToolTips.Community.Analysis;
using ObtaRia;
using AnalysisUserType = TickerChartLive.Services.Community.Analysis.UserType;

namespace TickerChartLive.Views.Controls.Community.Analysis
{
	public class PreviewMyAnalysisControl : UserControl
	{
		/// <summary>
		///     Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private global::FenvoVo.CustomControls.DrawnControls.DrawnImageControl drawnImageAuthorAvatar;
		private global::FenvoVo.CustomControls.DrawnControls.DrawnLabelControl authorLabel;
		private global::FenvoVo.CustomControls.DrawnControls.DrawnLabelControl analystAvatarTypeLabel;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Size = new System.Drawing.Size(400, 350);
		}
		#endregion

		public delegate void ContextMenuIsOpenRequested(object sender, Point location);
		private delegate void ImageLoadedCallBack(Image image);

		private bool mbln_isChartCenter;
		private bool mbln_IsResizeNeeded = true;
		private DrawnImageControl drawnImageThumbnail;
		private VerticalThreeDotsControl verticalThreeDotsMenu;
		private AnalysisInfo analysisInfo;

		public event ContextMenuIsOpenRequested ContextMenuOpenRequested;
		public event EventHandler MyAnalysisClicked; 

		private Color groupBoxAreaColor;
		private Color mobj_BGClr;
		private Color mobj_ForClr;

		public int CurrentWidth
		{
			set
			{
				this.Width = value;
				this.mbln_IsResizeNeeded = true;
				this.Invalidate();
			}
		}

		private bool mblnIsInitialized;
		private DrawnLabelControl analysisTypeLabel;
		private DrawnLabelControl lblDate;
		private DrawnLabelControl lblSymbol;
		private DrawnLabelControl lblInterval;
		private DrawnLabelControl lblTitle;
		private DrawnImageControl drawnImageEmpty;
		private DrawnImageControl drawnImageVideo;
		private AnalysisSocialCommunicationWaysControl socialCommunicationWaysControl;
		private LabelWithLineHeightControl lblDescriptionWithLineHeight;
		private Color groupBoxBorderColor;

		public AnalysisInfo AnalysisInfo
		{
			get { return this.analysisInfo; }
			private set { this.analysisInfo = value; }
		}

		#region Ctor

		public PreviewMyAnalysisControl(AnalysisInfo analysisInfo, bool isChartCenter)
		{
			this.mbln_IsResizeNeeded = true;
			this.mobj_BGClr = ObtaRia.Main.CurrentTheme.Community_AccessType_Public;
			this.mobj_ForClr = ObtaRia.Main.CurrentTheme.Community_AccessType_Private;

			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			this.AnalysisInfo = analysisInfo;
			this.mbln_isChartCenter = isChartCenter;

			// Must came before InitDesign
			this.InitializeComponent();

			this.InitDesign();

			// Events
			this.Paint += this.ctrl_PreviewMyAnalysis_Paint;
			this.MouseMove += this._MouseMove;
			this.MouseLeave += this._MouseLeave;
			this.MouseClick += this._MouseClick;
		}

		#endregion

		#region Estimating

		private void InitDesign()
		{
			// Init colors from theme
			this.groupBoxBorderColor = ObtaRia.Main.CurrentTheme.GroupBox_BorderColor;
			this.groupBoxAreaColor = ObtaRia.Main.CurrentTheme.Community_AnalysisTicket_BackColor;
			// ------------------------------
			// open user profile
			this.drawnImageAuthorAvatar = new DrawnImageControl();
			this.drawnImageAuthorAvatar.BorderType = DrawnImageBorderType.Circle;
			this.drawnImageAuthorAvatar.BorderColor = ObtaRia.Main.CurrentTheme.GroupBox_BorderColor;
			this.drawnImageAuthorAvatar.Rect = new Rectangle(0, 0, 28, 28);
			this.drawnImageAuthorAvatar.SizeMode = DrawnImageSizeMode.FitToDrawingBounds;
			this.drawnImageAuthorAvatar.Image = Main.CurrentTheme.Chart_Signature_Avatar;
			// ------------------------------
			this.authorLabel = new DrawnLabelControl();
			this.authorLabel.Font = ObtaRia.Main.CurrentTheme.LargeBoldFont.NonResizableFont;
			this.authorLabel.HoverForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_HoverForeColor;
			this.authorLabel.IdleForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor;
			this.authorLabel.Alignment = StringAlignment.Near;
			this.authorLabel.LineAlignment = StringAlignment.Near;
			// ------------------------------
			this.analystAvatarTypeLabel = new DrawnLabelControl();

			this.analystAvatarTypeLabel.Font = ObtaRia.Main.CurrentTheme.XXSmallFont.NonResizableFont;
			this.analystAvatarTypeLabel.Padding = new Padding(5, 2, 5, 2);
			this.analystAvatarTypeLabel.IdleBackColor1 = ObtaRia.Main.CurrentTheme.Community_AnalystType_BackColor;
			this.analystAvatarTypeLabel.HoverForeColor = ObtaRia.Main.CurrentTheme.Community_AnalystType_ForeColor;
			this.analystAvatarTypeLabel.IdleForeColor = ObtaRia.Main.CurrentTheme.Community_AnalystType_ForeColor;
			this.analystAvatarTypeLabel.RoundedRect = true;
			this.analystAvatarTypeLabel.Alignment = StringAlignment.Center;
			this.analystAvatarTypeLabel.LineAlignment = StringAlignment.Center;
			this.analystAvatarTypeLabel.MinimumDrawingSize = 15;
			// ------------------------------
			this.verticalThreeDotsMenu = new VerticalThreeDotsControl();
			this.verticalThreeDotsMenu.Location = new Point(this.Width - 22, 8);
			this.verticalThreeDotsMenu.VerticalThreeDotsToolTipText = TcTextTranslation.ArabizingFormText("Options", 18);
			this.verticalThreeDotsMenu.VerticalThreeDotsClicked += this.VerticalThreeDotsClicked;
			// ------------------------------
			this.analysisTypeLabel = new DrawnLabelControl();
			this.analysisTypeLabel.Font = ObtaRia.Main.CurrentTheme.XSmallFont.NonResizableFont;
			this.analysisTypeLabel.HoverForeColor = ObtaRia.Main.CurrentTheme.Community_AccessType_ForeColor;
			this.analysisTypeLabel.IdleForeColor = ObtaRia.Main.CurrentTheme.Community_AccessType_ForeColor;
			this.analysisTypeLabel.Padding = new Padding(3, 1, 3, 0);
			this.analysisTypeLabel.Alignment = StringAlignment.Near;
			this.analysisTypeLabel.LineAlignment = StringAlignment.Center;
			// ------------------------------
			this.lblDate = new DrawnLabelControl();
			this.lblDate.Font = ObtaRia.Main.CurrentTheme.XSmallFont.NonResizableFont;
			this.lblDate.HoverForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor;
			this.lblDate.IdleForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor;
			// ------------------------------
			this.lblTitle = new DrawnLabelControl();
			this.lblTitle.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
			this.lblTitle.HoverForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_HoverForeColor;
			this.lblTitle.IdleForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor;
			// ------------------------------
			this.lblSymbol = new DrawnLabelControl();
			this.lblSymbol.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
			this.lblSymbol.HoverForeColor = ObtaRia.Main.CurrentTheme.LinkLabelForeColorFocus;
			this.lblSymbol.IdleForeColor = ObtaRia.Main.CurrentTheme.LinkLabelForeColor;
			// ------------------------------
			this.lblInterval = new DrawnLabelControl();
			this.lblInterval.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
			this.lblInterval.HoverForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor;
			this.lblInterval.IdleForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor;
			// ------------------------------
			this.drawnImageThumbnail = new DrawnImageControl();
			this.drawnImageThumbnail.BorderType = DrawnImageBorderType.None;
			this.drawnImageThumbnail.BorderColor = ObtaRia.Main.CurrentTheme.GroupBox_BorderColor;
			this.drawnImageThumbnail.Image = null;
			this.drawnImageThumbnail.Rect = new Rectangle(0, 0, 250, 140);
			this.drawnImageThumbnail.SizeMode = DrawnImageSizeMode.StretchToFit;
			// ------------------------------
			this.drawnImageEmpty = new DrawnImageControl();
			this.drawnImageEmpty.BorderType = DrawnImageBorderType.Circle;
			this.drawnImageEmpty.Image = Main.CurrentTheme.Community_Empty_Image;
			this.drawnImageEmpty.SizeMode = DrawnImageSizeMode.StretchToFit;

			// ------------------------------
			this.drawnImageVideo = new DrawnImageControl();
			this.drawnImageVideo.BorderType = DrawnImageBorderType.Circle;
			this.drawnImageVideo.Image = Main.CurrentTheme.Community_Video_Image;
			this.drawnImageVideo.SizeMode = DrawnImageSizeMode.StretchToFit;

			// ------------------------------
			this.socialCommunicationWaysControl = new AnalysisSocialCommunicationWaysControl(this.analysisInfo);
			this.socialCommunicationWaysControl.BackColor = this.groupBoxAreaColor;
			this.socialCommunicationWaysControl.Visible = this.analysisInfo.AccessType == AnalysisAccessType.Public;
			this.socialCommunicationWaysControl.CommentsClicked += this.AnalysisSocialCommunicationWaysControl_CommentsClicked;

			// ------------------------------
			this.lblDescriptionWithLineHeight = new LabelWithLineHeightControl();
			this.lblDescriptionWithLineHeight.LineHeight = 21;
			this.lblDescriptionWithLineHeight.TextFont = Main.CurrentTheme.NormalFont.NonResizableFont;
			this.lblDescriptionWithLineHeight.TextColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor;
			this.lblDescriptionWithLineHeight.SeeMoreText = TcTextTranslation.ArabizingFormText("See More", 11);
			this.lblDescriptionWithLineHeight.SeeMoreClicked += this.LblDescriptionOnSeeMoreClicked;
			this.lblDescriptionWithLineHeight.Visible = false;
			this.lblDescriptionWithLineHeight.BackColor = Color.Transparent;

			this.Controls.Add(this.verticalThreeDotsMenu);
			this.Controls.Add(this.socialCommunicationWaysControl);
			this.Controls.Add(this.lblDescriptionWithLineHeight);
			
		}

		#endregion

		#region Event handlers

		private void VerticalThreeDotsClicked(object sender, EventArgs e)
		{
			if (this.ContextMenuOpenRequested != null)
			{
				Point location = new Point(this.verticalThreeDotsMenu.Left, this.verticalThreeDotsMenu.Bottom + 2);
				this.ContextMenuOpenRequested(this, location);
			}
		}
		#endregion

		#region Drawing
		/// <summary>
		/// Display AnalysisInfo
		/// </summary>
		private void FillAnalysisInfo()
		{
			this.authorLabel.Text = this.analysisInfo.AuthorName;
			this.analystAvatarTypeLabel.Text = AnalysisService.TranslateAnalysisUserType(this.analysisInfo.UserType);
			this.analysisTypeLabel.Text = AnalysisService.TranslateAnalysisAccessType(this.analysisInfo.AccessType);

			if (this.analysisInfo.AccessType == AnalysisAccessType.Public)
			{
				this.analysisTypeLabel.IdleBackColor1 = this.mobj_BGClr;
			}
			else if (this.analysisInfo.AccessType == AnalysisAccessType.Private)
			{
				this.analysisTypeLabel.IdleBackColor1 = this.mobj_ForClr;
			}

			this.lblDate.Text = TimeUtils.GetTimeTextDependingOnCurrentTime(this.analysisInfo.CreatedAt.ToString());

			this.lblTitle.Text = this.analysisInfo.Title;

			this.lblSymbol.Text = AnalysisService.Instance.GetAnalysisSymbolFormatted(this.analysisInfo);
			string interval = AnalysisService.GetAnalysisIntervalAsString(this.analysisInfo);
			if(!string.IsNullOrEmpty(interval))
			{
				this.lblInterval.Text = string.Format(TcTextTranslation.ArabizingFormText("Interval: {0}", 12), interval);
			}
			
			// image
			if (!string.IsNullOrEmpty(this.analysisInfo.AvatarURL))
			{
				this.DownloadImageRequest(this.DownloadAuthorAvatarImage_CallBack, this.analysisInfo.AvatarURL);
			}

			// In case of only thumbnail exist 
			if (string.IsNullOrEmpty(this.analysisInfo.VideoURL))
			{
				this.drawnImageVideo.Image = null;
			}
			else // In case of having video 
			{
				this.drawnImageEmpty.Image = null;
			}

			if (!string.IsNullOrEmpty(this.analysisInfo.ThumbnailURL))
			{
				this.DownloadImageRequest(this.DownloadThumbnailImage_CallBack, this.analysisInfo.ThumbnailURL);
			}

			// -----------------
			AnalysisResultType type = this.analysisInfo.ResultType;

			switch (type)
			{
				case AnalysisResultType.Idea:
					this.lblDescriptionWithLineHeight.LabelText = string.IsNullOrEmpty(this.analysisInfo.Description)
						? TcTextTranslation.ArabizingFormText("There is no Description.", 2)
						: this.analysisInfo.Description;
					break;
				case AnalysisResultType.IdeaUpdates:
					this.lblDescriptionWithLineHeight.LabelText = string.IsNullOrEmpty(this.analysisInfo.UpdateText)
						? TcTextTranslation.ArabizingFormText("There is no Updates.", 2)
						: this.analysisInfo.UpdateText;
					break;
			}
		}

		private delegate void asyncLoadImage(ImageLoadedCallBack callBack, string id);
		private void DownloadImageRequest(ImageLoadedCallBack callBack, string url)
		{
			new asyncLoadImage(this.DownloadImage).BeginInvoke(callBack, url, null, null);
		}
		private void DownloadImage(ImageLoadedCallBack callBack, string id)
		{
			Image image = null;

			image = TcDataLoader.GetImage(id);

			// Check if disposed
			if (this.IsDisposed || !this.IsHandleCreated)
			{
				return;
			}

			var function = callBack;
			this.BeginInvoke(function, new object[] { image });
		}

		/// <summary>
		/// Image to be used in the thumbnail
		/// </summary>
		/// <param name="image"></param>
		private void DownloadThumbnailImage_CallBack(Image image)
		{
			// Check if disposed
			if (this.IsDisposed)
			{
				return;
			}

			// If not null then let it
			if (image != null)
			{
				this.drawnImageThumbnail.Image = Common.DrawingUtils.ScaleImage(image, this.drawnImageThumbnail.Rect.Size, this.groupBoxAreaColor);
				this.drawnImageEmpty.Image = null;
				this.Invalidate();
			}
		}

		private void DownloadAuthorAvatarImage_CallBack(Image image)
		{
			// Check if disposed
			if (this.IsDisposed)
			{
				return;
			}

			// If not null then let it
			if (image != null)
			{
				this.drawnImageAuthorAvatar.SizeMode = DrawnImageSizeMode.StretchToFit;
				this.drawnImageAuthorAvatar.Image = Common.DrawingUtils.ScaleImage(image, this.drawnImageAuthorAvatar.Rect.Size, this.groupBoxAreaColor);
				this.Invalidate();
			}
		}

		#endregion

		#region Auto placing
		private void PrepareItems(Graphics g)
		{
			// Preparing
			Point p = new Point(this.Width - this.verticalThreeDotsMenu.Width - 5, 8);
			this.verticalThreeDotsMenu.Location = p;

			// relocate dot button in rtl mode
			if (GlobalFlags.IsArabic)
			{
				this.verticalThreeDotsMenu.Location = new Point(this.Width - this.verticalThreeDotsMenu.Location.X - this.verticalThreeDotsMenu.Width,
					this.verticalThreeDotsMenu.Location.Y);
			}

			Point avatarLocation = new Point(5, 5);
			Size avatarSize = new Size(28, 28);
			this.drawnImageAuthorAvatar.Prepare(g, this.ClientRectangle, avatarLocation, avatarSize);

			Point authorLabelLocation = new Point(avatarLocation.X + avatarSize.Width + 5, 5);
			int authorDynamicWidth = p.X - authorLabelLocation.X - 5;
			this.authorLabel.Prepare(g, this.ClientRectangle, authorLabelLocation, authorDynamicWidth);

			Point analystAvatarTypeLabelLocation = new Point(authorLabelLocation.X + this.authorLabel.Rect.Width + 5, 9);
			int analystAvatarTypeDynamicWidth = p.X - analystAvatarTypeLabelLocation.X - 5;
			if (analystAvatarTypeDynamicWidth < 0)
			{
				analystAvatarTypeDynamicWidth = 0;
			}

			this.analystAvatarTypeLabel.Prepare(g, this.ClientRectangle, analystAvatarTypeLabelLocation, analystAvatarTypeDynamicWidth);

			Point typeLabelLocation = new Point(authorLabelLocation.X, authorLabelLocation.Y + this.authorLabel.Rect.Height + 10);
			this.analysisTypeLabel.Prepare(g, this.ClientRectangle, typeLabelLocation, this.Width);

			Point dateLabelLocation = new Point(typeLabelLocation.X + this.analysisTypeLabel.Rect.Width + 10, typeLabelLocation.Y + 2);
			this.lblDate.Prepare(g, this.ClientRectangle, dateLabelLocation, this.Width);

			Point titleLabelLocation = new Point(authorLabelLocation.X, typeLabelLocation.Y + this.lblDate.Rect.Height + 15);
			this.lblTitle.Prepare(g, this.ClientRectangle, titleLabelLocation, this.Width);

			Point symbolLabelLocation = new Point(authorLabelLocation.X, titleLabelLocation.Y + this.lblTitle.Rect.Height + 5);
			this.lblSymbol.Prepare(g, this.ClientRectangle, symbolLabelLocation, this.Width);

			Point intervalLabelLocation = new Point(symbolLabelLocation.X + this.lblSymbol.Rect.Width, symbolLabelLocation.Y);
			int intervalDynamicWidth = this.Width - analystAvatarTypeLabelLocation.X;
			if (intervalDynamicWidth < 0)
			{
				intervalDynamicWidth = 0;
			}

			this.lblInterval.Prepare(g, this.ClientRectangle, intervalLabelLocation, intervalDynamicWidth);

			Point thumbnailLocation = new Point(authorLabelLocation.X, symbolLabelLocation.Y + this.lblSymbol.Rect.Height + 5);
			Size controlSize = new Size(250, 140);
			this.drawnImageThumbnail.Prepare(g, this.ClientRectangle, thumbnailLocation, controlSize);

			// ---------------------------
			if (this.drawnImageEmpty.Image != null)
			{
				Size imageSize = new Size(this.drawnImageEmpty.Image.Width, this.drawnImageEmpty.Image.Height);
				Point centerOfAnalysisThumbnailer = new Point(thumbnailLocation.X + (controlSize.Width / 2 - imageSize.Width / 2),
					thumbnailLocation.Y + (controlSize.Height / 2 - imageSize.Height / 2));

				this.drawnImageEmpty.Prepare(g, this.ClientRectangle, centerOfAnalysisThumbnailer, imageSize);
			}

			if (this.drawnImageVideo.Image != null)
			{
				Size imageSize = new Size(this.drawnImageVideo.Image.Width, this.drawnImageVideo.Image.Height);
				Point centerOfAnalysisThumbnailer = new Point(thumbnailLocation.X + (controlSize.Width / 2 - imageSize.Width / 2),
					thumbnailLocation.Y + (controlSize.Height / 2 - imageSize.Height / 2));

				this.drawnImageVideo.Prepare(g, this.ClientRectangle, centerOfAnalysisThumbnailer, imageSize);
			}
			
			// Locate Like/Share/Comment buttons below the thumbnail
			Point socialCommunicateControlWaysLocation = new Point(thumbnailLocation.X, thumbnailLocation.Y + controlSize.Height + 10);
			if (Common.GlobalFlags.IsArabic)
			{
				socialCommunicateControlWaysLocation = new Point(this.Width - socialCommunicateControlWaysLocation.X - this.socialCommunicationWaysControl.Width, socialCommunicateControlWaysLocation.Y);
			}
			if (socialCommunicateControlWaysLocation != this.socialCommunicationWaysControl.Location)
			{
				this.socialCommunicationWaysControl.Location = socialCommunicateControlWaysLocation;
			}

			// Size of Description Area
			int heightDescriptionArea;
			if (!this.socialCommunicationWaysControl.Visible)
			{
				heightDescriptionArea = this.Height - thumbnailLocation.Y - controlSize.Height - 20;
			}
			else
			{
				heightDescriptionArea = this.Height - socialCommunicateControlWaysLocation.Y - this.socialCommunicationWaysControl.Height - 20;
			}

			Size lblDescriptionWithLineHeightSize = new Size(this.Width - authorLabelLocation.X - 10, heightDescriptionArea);
			if (lblDescriptionWithLineHeightSize != this.lblDescriptionWithLineHeight.Size)
			{
				this.lblDescriptionWithLineHeight.Size = lblDescriptionWithLineHeightSize;
			}

			// LblDescriptionWithLineHeight Location
			Point lblDescriptionWithLineHeightLocation = new Point(authorLabelLocation.X,
				this.socialCommunicationWaysControl.Visible ? this.socialCommunicationWaysControl.Bottom + 10 : this.drawnImageThumbnail.Rect.Bottom + 10);
			// Location in RTL mode
			if (Common.GlobalFlags.IsArabic)
			{
				lblDescriptionWithLineHeightLocation = new Point(this.Width - lblDescriptionWithLineHeightLocation.X - this.lblDescriptionWithLineHeight.Width, lblDescriptionWithLineHeightLocation.Y);
			}

			if (lblDescriptionWithLineHeightLocation != this.lblDescriptionWithLineHeight.Location)
			{
				this.lblDescriptionWithLineHeight.Location = lblDescriptionWithLineHeightLocation;
			}

			this.lblDescriptionWithLineHeight.Visible = true;
		}

		#endregion

		#region Mouse

		private void ctrl_PreviewMyAnalysis_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				// Default init
				if (!this.mblnIsInitialized)
				{
					this.FillAnalysisInfo();
					this.mblnIsInitialized = true;
					this.mbln_IsResizeNeeded = true;
				}

				// Drawing preparing
				if (this.mbln_IsResizeNeeded)
				{
					this.PrepareItems(e.Graphics);
					this.mbln_IsResizeNeeded = false;
				}

				using (SolidBrush brush = new SolidBrush(this.groupBoxAreaColor))
				{
					e.Graphics.FillRectangle(brush, this.ClientRectangle);
				}

				this.drawnImageAuthorAvatar.Draw(e.Graphics);

				this.authorLabel.Draw(e.Graphics);

				if (this.analysisInfo.UserType == AnalysisUserType.Normal)
				{
					this.analystAvatarTypeLabel.Draw(e.Graphics);
				}

				this.analysisTypeLabel.Draw(e.Graphics);

				this.lblDate.Draw(e.Graphics);

				this.lblTitle.Draw(e.Graphics);

				this.lblSymbol.Draw(e.Graphics);

				this.lblInterval.Draw(e.Graphics);

				this.drawnImageEmpty.Draw(e.Graphics);

				this.drawnImageThumbnail.Draw(e.Graphics);

				this.drawnImageVideo.Draw(e.Graphics);

				using (Pen borderPen = new Pen(this.groupBoxBorderColor))
				{
					e.Graphics.DrawLine(borderPen, new Point(this.ClientRectangle.X, this.ClientRectangle.Height - 1), new Point(this.ClientRectangle.X + this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1));
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		#region Handle Mouse Events

		private void _MouseMove(object sender, MouseEventArgs e)
		{
			// Handle the authorLabel
			if (!this.authorLabel.IsMouseHover && this.authorLabel.Rect.Contains(e.Location))
			{
				this.authorLabel.IsMouseHover = true;
				this.Invalidate();

				// Show ToolTip
				PublishedIdeaAuthorToolTip.Instance.AuthorIdentifier = analysisInfo.AuthorNickName;
				ToolTipService.Instance.Show(PublishedIdeaAuthorToolTip.Instance, this, this.RectangleToScreen(this.authorLabel.Rect));
			}
			else if (this.authorLabel.IsMouseHover && !this.authorLabel.Rect.Contains(e.Location))
			{
				this.authorLabel.IsMouseHover = false;
				this.Invalidate();
				ToolTipService.Instance.Hide(ToolTipType.UserProfile);
			}

			// LblTitle
			if (!this.lblTitle.IsMouseHover && this.lblTitle.Rect.Contains(e.Location))
			{
				this.lblTitle.IsMouseHover = true;
				this.Invalidate();
			}
			else if (this.lblTitle.IsMouseHover && !this.lblTitle.Rect.Contains(e.Location))
			{
				this.lblTitle.IsMouseHover = false;
				this.Invalidate();
			}

			// LblSymbol
			if (!this.lblSymbol.IsMouseHover && this.lblSymbol.Rect.Contains(e.Location))
			{
				this.lblSymbol.IsMouseHover = true;
				this.Invalidate();
			}
			else if (this.lblSymbol.IsMouseHover && !this.lblSymbol.Rect.Contains(e.Location))
			{
				this.lblSymbol.IsMouseHover = false;
				this.Invalidate();
			}

			// DrawnImageThumbnail
			if (!this.drawnImageThumbnail.IsMouseHover && this.drawnImageThumbnail.Rect.Contains(e.Location))
			{
				this.drawnImageThumbnail.IsMouseHover = true;
				this.Invalidate();
			}
			else if (this.drawnImageThumbnail.IsMouseHover && !this.drawnImageThumbnail.Rect.Contains(e.Location))
			{
				this.drawnImageThumbnail.IsMouseHover = false;
				this.Invalidate();
			}

			bool isHover = this.authorLabel.IsMouseHover || this.lblTitle.IsMouseHover || this.lblSymbol.IsMouseHover || this.drawnImageThumbnail.IsMouseHover;
			if (this.Cursor != Cursors.Hand && isHover)
			{
				this.Cursor = Cursors.Hand;
			}
			else if (this.Cursor != Cursors.Default && (!isHover))
			{
				this.Cursor = Cursors.Default;
			}
		}

		private void _MouseLeave(object sender, EventArgs e)
		{
			if (this.authorLabel.IsMouseHover)
			{
				ToolTipService.Instance.Hide(ToolTipType.UserProfile);
			}

			this.authorLabel.IsMouseHover = false;
			this.lblTitle.IsMouseHover = false;
			this.lblSymbol.IsMouseHover = false;
			this.drawnImageThumbnail.IsMouseHover = false;
			if (this.Cursor != Cursors.Default)
			{
				this.Cursor = Cursors.Default;
			}
		}

		private void _MouseClick(object sender, MouseEventArgs e)
		{
			// If sender is one of them ==> Open the analysis on community portal
			if (this.lblTitle.Rect.Contains(e.Location))
			{
				this.OpenIdeaOnCommunity();
			}
			// If sender is one of them ==> Show a tool tip for the information
			else if (this.drawnImageThumbnail.Rect.Contains(e.Location) || this.drawnImageVideo.Rect.Contains(e.Location))
			{
				Form parentForm = FindForm();
				Rectangle sourceRect = new Rectangle(e.X, e.Y, parentForm.Width, parentForm.Height);
				// Scrolling to comment area be false
				AnalysisToolTip.Instance.AnalysisInfo = this.analysisInfo;
				AnalysisToolTip.Instance.IsChartCenter = this.mbln_isChartCenter;
				AnalysisToolTip.Instance.ScrollToCommentsContent = false;
				ToolTipService.Instance.Show(AnalysisToolTip.Instance, parentForm, sourceRect);
			}
			else if (this.lblSymbol.Rect.Contains(e.Location))
			{
				this.OpenCompanyAnalysisOnCommunity();
			}
			else
			{
				if (this.MyAnalysisClicked != null)
				{
					this.MyAnalysisClicked(this, EventArgs.Empty);
				}
			}
		}

		private void OpenCompanyAnalysisOnCommunity()
		{
			try
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.Open_Live_Product_via_Analysis_Deatil, "", "");

				// Get The URL
				string link = string.Format(AppConfiguration.GetInstance.Links.Link_Community_Portal_CompanyPage, TcTextTranslation.GetTranslatableCultureNameForUrl(), this.AnalysisInfo.CompanyInfo.CompanyId);

				AnalysisService.Instance.PrepareLinkToOpenCommunityPortalOnNewThread(link);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void LblDescriptionOnSeeMoreClicked(object obj, EventArgs e)
		{
			this.OpenIdeaOnCommunity();
		}

		private void OpenIdeaOnCommunity()
		{
			try
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.Open_Idea_on_Community, "", "");

				// Get The URL
				string link = string.Format(AppConfiguration.GetInstance.Links.Link_Community_Portal_Ideas, TcTextTranslation.GetTranslatableCultureNameForUrl(), this.analysisInfo.Name);

				AnalysisService.Instance.PrepareLinkToOpenCommunityPortalOnNewThread(link);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void AnalysisSocialCommunicationWaysControl_CommentsClicked(Point mousePosistion)
		{
			// Find parent form
			Form parentForm = FindForm();
			Rectangle sourceRect = new Rectangle(mousePosistion.X, mousePosistion.Y, parentForm.Width, parentForm.Height);

			// Scrolling to comment area be true
			AnalysisToolTip.Instance.AnalysisInfo = this.analysisInfo;
			AnalysisToolTip.Instance.IsChartCenter = this.mbln_isChartCenter;
			AnalysisToolTip.Instance.ScrollToCommentsContent = true;
			ToolTipService.Instance.Show(AnalysisToolTip.Instance, parentForm, sourceRect);

		}
		#endregion

		#endregion

		#region Public
		public void UpdateMyAnalysisInfo(AnalysisInfo analysisFeedInfo)
		{
			this.AnalysisInfo = analysisFeedInfo;
			this.socialCommunicationWaysControl.UpdateAnalysisInfo(this.AnalysisInfo);
		}

		#endregion
	}
}
