/*
 * Shows one corporate action on a chart as a tooltip, with its title, amount, date and
 * description, plus a link to all corporate actions for the company. One shared instance is
 * created lazily through Instance. Assigning ToolTipInfo pulls the data object out of the
 * dictionary, fills the labels, fits the width to the widest label and, in Arabic mode, mirrors
 * the layout. Painting draws a dividend- or split-coloured strip before the base paint. Clicking
 * the link raises OpenCorporateActionsRequested.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using System.Collections.Generic;
using ChartControl4.Annotations;
using Common.ServerLogger;
using ObtaRia;
using Common;
using ArabicUtils = ChartControl4.FormTextLocalizer;
namespace ChartControl4.Views.ToolTips
{
	public class ChartCorporateActionsToolTip : ChartToolTipWithGraphicsPath
	{
		public delegate void OpenCorporateActionsRequestedEventHandler();

		public override FenvoVo.ToolTips.ToolTipType ToolTipType
		{
			get
			{
				return FenvoVo.ToolTips.ToolTipType.ChartCorporateActionsToolTip;
			}
		}

		public event OpenCorporateActionsRequestedEventHandler OpenCorporateActionsRequested;

		private static ChartCorporateActionsToolTip instance;
		/// <summary>
		/// Returns the shared tooltip, making a new one when none exists yet or the previous one
		/// has been disposed, so callers never get a disposed control back.
		/// </summary>
		public static ChartCorporateActionsToolTip Instance
		{
			get
			{
				if (instance == null || instance.IsDisposed)
				{
					instance = new ChartCorporateActionsToolTip();
				}
				return instance;
			}
		}

		private DateTime corporateActionDate = DateTime.Now;

		public DateTime CorporateActionDate
		{
			get
			{
				return corporateActionDate;
			}
			set
			{
				if (corporateActionDate == value)
				{
					return;
				}
				corporateActionDate = value;
			}
		}

		private Dictionary<string, object> toolTipInfo;

		/// <summary>
		/// Setting this refreshes the display at once. The dictionary must hold a
		/// ChartCorporateActionToolTipDataObject under CorporateActionOriginalObject, or the lookup
		/// or the cast throws.
		/// </summary>
		public Dictionary<string, object> ToolTipInfo
		{
			get
			{
				return toolTipInfo;
			}
			set
			{
				toolTipInfo = value;
				SetCorporateActionToolTipInfo();
			}
		}

		private ChartCorporateActionToolTipDataObject _toolTipCorporateAction;
		public ChartCorporateActionToolTipDataObject _CorporateAction
		{
			get
			{
				return _toolTipCorporateAction;
			}
			private set
			{
				_toolTipCorporateAction = value;
			}
		}

		private CustomLabel lblTitle;
		private CustomLabel lblAmountCaption;
		private CustomLabel lblAmount;
		private CustomLabel lblDateCaption;
		private CustomLabel lblDate;
		private CustomLabel lblDescriptionCaption;
		private CustomLabel lblDescription;
		internal CustomLinkLabel lblShowMore;

		/// <summary>
		/// The 600 by 140 size only seeds the label widths set up in InitDesigner. The width is
		/// recomputed each time ToolTipInfo is assigned.
		/// </summary>
		public ChartCorporateActionsToolTip()
		{
			Size = new Size(600, 140);

			IsClosedOnlyOnMouseClick = true;

			InitDesigner();
			UpdateLayout();
		}

		/// <summary>
		/// Lays the rows out in left-to-right coordinates, each row 5 pixels below the one above.
		/// Each value label sits right of its caption with a gap of 4 in Arabic mode, otherwise 20,
		/// 25 or 11. UpdateLayout mirrors these positions afterwards.
		/// </summary>
		void InitDesigner()
		{
			lblTitle = new CustomLabel();
			lblAmountCaption = new CustomLabel();
			lblAmount = new CustomLabel();
			lblDateCaption = new CustomLabel();
			lblDate = new CustomLabel();
			lblDescriptionCaption = new CustomLabel();
			lblDescription = new CustomLabel();
			lblShowMore = new CustomLinkLabel();

			SuspendLayout();

			lblTitle = new CustomLabel();

			lblTitle.Location = new Point(30, 12);
			// The title spans the width minus a 30 pixel margin on each side, so 600 - 60 = 540.
			lblTitle.Size = new Size(Width - lblTitle.Left * 2, 22);
			lblTitle.BackColor = Color.Transparent;
			lblTitle.SetFont(ObtaRia.Main.CurrentTheme.SmallBoldFont.NonResizableFont);

			lblAmountCaption = new CustomLabel();

			lblAmountCaption.Location = new Point(30, lblTitle.Bottom + 5);
			lblAmountCaption.Size = new Size(54, 16);
			lblAmountCaption.BackColor = Color.Transparent;
			lblAmountCaption.SetFont(ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont);
			lblAmountCaption.Text = ArabicUtils.ArabizingFormText("amount", 28);

			lblAmount = new CustomLabel();

			lblAmount.Location = new Point(lblAmountCaption.Right + (GlobalFlags.IsArabic ? 4 : 20), lblTitle.Bottom + 5);
			lblAmount.BackColor = Color.Transparent;
			lblAmount.SetFont(ObtaRia.Main.CurrentTheme.XSmallFont.NonResizableFont);
			lblAmount.AutoSize = true;

			lblDateCaption = new CustomLabel();

			lblDateCaption.Location = new Point(30, lblAmountCaption.Bottom + 5);
			lblDateCaption.Size = new Size(50, 16);
			lblDateCaption.BackColor = Color.Transparent;
			lblDateCaption.SetFont(ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont);
			lblDateCaption.Text = ArabicUtils.ArabizingFormText("Date", 15);

			lblDate = new CustomLabel();

			lblDate.Location = new Point(lblDateCaption.Right + (GlobalFlags.IsArabic ? 4 : 25), lblAmountCaption.Bottom + 5);
			lblDate.Size = new Size(Width - lblDate.Left - lblDateCaption.Left, 16);
			lblDate.BackColor = Color.Transparent;
			lblDate.SetFont(ObtaRia.Main.CurrentTheme.XSmallFont.NonResizableFont);
			lblDate.AutoSize = true;

			lblDescriptionCaption = new CustomLabel();

			lblDescriptionCaption.Location = new Point(30, lblDateCaption.Bottom + 5);
			lblDescriptionCaption.Size = new Size(GlobalFlags.IsArabic ? 50 : 65, 16);
			lblDescriptionCaption.BackColor = Color.Transparent;
			lblDescriptionCaption.SetFont(ObtaRia.Main.CurrentTheme.XSmallFont.NonResizableFont);
			lblDescriptionCaption.Text = ArabicUtils.ArabizingFormText("description", 26);

			lblDescription = new CustomLabel();

			lblDescription.Location = new Point(lblDescriptionCaption.Right + (GlobalFlags.IsArabic ? 4 : 11), lblDateCaption.Bottom + 5);
			lblDescription.Size = new Size(Width - lblDescription.Left - lblDescriptionCaption.Left, 16);
			lblDescription.BackColor = Color.Transparent;
			lblDescription.SetFont(ObtaRia.Main.CurrentTheme.XSmallFont.NonResizableFont);
			lblDescription.AutoSize = true;

			lblShowMore.Location = new Point(30, lblDescription.Bottom + 5);

			lblShowMore.BackColor = Color.Transparent;
			lblShowMore.Text = ArabicUtils.ArabizingFormText("Show all Corporate Actions for @xxx@", 27);

			lblShowMore.FontMapper = ObtaRia.Main.CurrentTheme.XSmallFont;
			lblShowMore.NonResizableFont = true;

			lblShowMore.AutoSize = true;
			lblShowMore.Click += new EventHandler(LblShowMore_Click);

			Controls.Add(lblTitle);
			Controls.Add(lblAmountCaption);
			Controls.Add(lblAmount);
			Controls.Add(lblDateCaption);
			Controls.Add(lblDate);
			Controls.Add(lblDescriptionCaption);
			Controls.Add(lblDescription);
			Controls.Add(lblShowMore);

			ResumeLayout(false);
		}

		/// <summary>
		/// Mirrors each control horizontally, with new X = Width - control width - old X. For
		/// example, with Width 300 a 54-wide caption at X 30 moves to 216, keeping its 30 pixel
		/// margin from the right edge. It works from the current positions, so it must start from
		/// left-to-right positions or it flips controls back.
		/// </summary>
		void UpdateLayout()
		{
			if (!GlobalFlags.IsArabic)
			{
				return;
			}
			RightToLeft = RightToLeft.Yes;
			foreach (Control ctrl in Controls)
			{
				ctrl.Location = new Point(Width - ctrl.Size.Width - ctrl.Location.X, ctrl.Location.Y);
				ctrl.RightToLeft = RightToLeft.Yes;
			}
		}

		/// <summary>
		/// The lookup throws if the key is missing. That leaves the labels and width from the
		/// previous assignment untouched.
		/// </summary>
		private void SetCorporateActionToolTipInfo()
		{
			_CorporateAction =
				(ChartCorporateActionToolTipDataObject)toolTipInfo[ToolTipDataObject.CorporateActionOriginalObject];

			lblTitle.Text = _CorporateAction.Title;
			lblAmount.Text = _CorporateAction.Amount;
			lblDate.Text = _CorporateAction.StringDate;
			lblDescription.Text = _CorporateAction.Description;
            // The link text is rebuilt from the template each time, so the company name replaces
            // the @xxx@ marker afresh instead of stacking on an earlier result.
            lblShowMore.Text = ArabicUtils.ArabizingFormText("Show all Corporate Actions for @xxx@", 27).Replace("@xxx@", _CorporateAction.CompanyName);
			CalculateToolTipAppropriateWidth();
		}

		/// <summary>
		/// Resets every Left to the left-to-right layout first, because UpdateLayout may already
		/// have mirrored the controls on an earlier assignment. It then sizes the tooltip and
		/// mirrors again.
		/// </summary>
		void CalculateToolTipAppropriateWidth()
		{
			lblTitle.Left = 30;
			lblAmountCaption.Left = 30;
			lblAmount.Left = lblAmountCaption.Right + (GlobalFlags.IsArabic ? 4 : 20);
			lblDateCaption.Left = 30;
			lblDate.Left = lblDateCaption.Right + (GlobalFlags.IsArabic ? 4 : 25);

			lblDescriptionCaption.Left = 30;
			lblDescription.Left = lblDescriptionCaption.Right + (GlobalFlags.IsArabic ? 4 : 11);

			lblShowMore.Left = 30;

			// The value labels and the link are AutoSize, so their Right edges reflect the text
			// just assigned.
			var xWidth1 = Math.Max(lblAmount.Right, lblDate.Right);
			var xWidth2 = Math.Max(lblDescription.Right, lblShowMore.Right);

			// Adds a 50 pixel margin after the widest content. For example, an amount ending at
			// 164 and a link ending at 250 give Width 300.
			Width = Math.Max(xWidth1, xWidth2) + 50;
			UpdateLayout();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			try
			{
				// A 5 pixel strip spans the full client height. DrawingUtils.rtl adjusts it
				// according to whether the tooltip is right-to-left.
				var colorRect = new Rectangle(0, ClientRectangle.Y, 5, ClientRectangle.Height);
				colorRect = DrawingUtils.rtl(RightToLeft == RightToLeft.Yes, colorRect, ClientRectangle);

				// Split colour is the default. Only the dividend annotation type switches to the
				// dividend colour, so every other type is painted as a split.
				var corporateActionColor = Main.CurrentTheme.CorporateActions_SplitColor;

				if (_CorporateAction.AnnotationType == AnnotationType.CorporateActionDividend)
				{
					corporateActionColor = Main.CurrentTheme.CorporateActions_DividendColor;
				}

				using(SolidBrush b = new SolidBrush(corporateActionColor))
				{
					e.Graphics.FillRectangle(b, colorRect);
				}

				base.DoPaintMe(e);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// The event is raised only when it has subscribers. Its handlers take no arguments, so
		/// they must work out which company is meant themselves.
		/// </summary>
		private void LblShowMore_Click(object sender, EventArgs e)
		{
			if (OpenCorporateActionsRequested != null)
			{
				OpenCorporateActionsRequested();
			}
		}
	}

	/// <summary>
	/// Carries one corporate action inside the ToolTipInfo dictionary. Amount and StringDate arrive
	/// already formatted as text, and the tooltip displays StringDate rather than Date.
	/// </summary>
	public class ChartCorporateActionToolTipDataObject
	{
		public AnnotationType AnnotationType { get; set; }

        public string Title { get; set; }
		public string Amount { get; set; }
		public DateTime Date { get; set; }
		public string StringDate { get; set; }
		public string Description { get; set; }
        public string CompanyName { get; set; }
	}
}
