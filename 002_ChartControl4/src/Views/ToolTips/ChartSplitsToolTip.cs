/*
 * Shows a small card for a stock split on the chart, with a title, a date row and a split-ratio
 * row. ToolTipInfo maps caption keys to encoded value strings, and assigning it decodes each entry
 * and routes it to a row by its key. A single card is shared through Instance and recreated after
 * disposal. OnPaint adds a 5-pixel color strip before the base outline.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using System.Collections.Generic;
using Common.ServerLogger;
using ObtaRia;
using Common;
namespace ChartControl4.Views.ToolTips
{
	public class ChartSplitsToolTip : ChartToolTipWithGraphicsPath
	{
		public override FenvoVo.ToolTips.ToolTipType ToolTipType
		{
			get
			{
				return FenvoVo.ToolTips.ToolTipType.ChartSplitsToolTip;
			}
		}

		private static ChartSplitsToolTip instance;
        /// <summary>
        /// Built on first use and again after the cached card is disposed.
        /// </summary>
        public static ChartSplitsToolTip Instance
		{
			get
			{
				if (instance == null || instance.IsDisposed)
				{
					instance = new ChartSplitsToolTip();
				}
				return instance;
			}
		}

		private DateTime splitDate = DateTime.Now;

        public DateTime SplitDate
		{
			get
			{
				return splitDate;
			}
			set
			{
				if (splitDate == value)
				{
					return;
				}
				splitDate = value;
			}
		}

		private Dictionary<string, object> toolTipInfo;

		public Dictionary<string, object> ToolTipInfo
		{
			get
			{
				return toolTipInfo;
			}
			// Assigning parses the dictionary at once, and SetSplitToolTipInfo reads it back
			// through this property, so a null dictionary throws on enumeration.
			set
			{
				toolTipInfo = value;
				SetSplitToolTipInfo();
			}
		}

		private CustomLabel lblTitle;
		private CustomLabel lblMessageDateCaption;
		private CustomLabel lblDate;
		private CustomLabel lblSplitRatioCaption;
		private CustomLabel lblSplit;

		/// <summary>
		/// Fixed at 180 by 100 with fixed-size labels; the width is not recomputed from the
		/// content.
		/// </summary>
		public ChartSplitsToolTip()
		{
			Size = new Size(180, 100);

			IsClosedOnlyOnMouseClick = true;

			InitDesigner();
			UpdateLayout();
		}

		void InitDesigner()
		{
			lblTitle = new CustomLabel();
			lblMessageDateCaption = new CustomLabel();
			lblDate = new CustomLabel();
			lblSplitRatioCaption = new CustomLabel();
			lblSplit = new CustomLabel();

			SuspendLayout();

			lblTitle = new CustomLabel();
			lblTitle.Location = new Point(30, 12);
			lblTitle.Size = new Size(130, 22);
			lblTitle.BackColor = Color.Transparent;
			lblTitle.SetFont(ObtaRia.Main.CurrentTheme.SmallBoldFont.NonResizableFont);

			lblMessageDateCaption = new CustomLabel();
			lblMessageDateCaption.Location = new Point(30, lblTitle.Bottom + 5);
			lblMessageDateCaption.Size = new Size(45, 16);
			lblMessageDateCaption.BackColor = Color.Transparent;
			lblMessageDateCaption.SetFont(ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont);

			lblDate = new CustomLabel();
			// Value labels start at their caption's Right: the date at 30 + 45 = 75, and the ratio
			// one pixel further along at 76.
			lblDate.Location = new Point(lblMessageDateCaption.Right, lblTitle.Bottom + 5);
			lblDate.Size = new Size(80, 16);
			lblDate.BackColor = Color.Transparent;
			lblDate.SetFont(ObtaRia.Main.CurrentTheme.XSmallFont.NonResizableFont);

			lblSplitRatioCaption = new CustomLabel();
			lblSplitRatioCaption.Location = new Point(30, lblMessageDateCaption.Bottom + 5);
			lblSplitRatioCaption.Size = new Size(45, 16);
			lblSplitRatioCaption.BackColor = Color.Transparent;
			lblSplitRatioCaption.SetFont(ObtaRia.Main.CurrentTheme.XSmallFont.NonResizableFont);

			lblSplit = new CustomLabel();
			lblSplit.Location = new Point(lblSplitRatioCaption.Right + 1, lblMessageDateCaption.Bottom + 5);
			lblSplit.Size = new Size(80, 16);
			lblSplit.BackColor = Color.Transparent;
			lblSplit.SetFont(ObtaRia.Main.CurrentTheme.XSmallFont.NonResizableFont);

			Controls.Add(lblTitle);
			Controls.Add(lblMessageDateCaption);
			Controls.Add(lblDate);
			Controls.Add(lblSplitRatioCaption);
			Controls.Add(lblSplit);
			ResumeLayout(false);
		}

		/// <summary>
		/// Runs only in Arabic and mirrors each control as x' = Width - width - x, so the 45-pixel
		/// date caption at x 30 moves to 180 - 45 - 30 = 105.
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

		// ReSharper disable LocalizableElement
		private void SetSplitToolTipInfo()
		{
			// Each value is split on @:@ with empty pieces dropped. Each piece is trimmed,
			// stripped of @;@ and written to the row chosen by its key. Later pieces and later
			// keys overwrite earlier ones on the same row. Example: key Ratio with value " 2:1
			// @:@@:@" gives the single piece 2:1, so the ratio caption becomes Ratio and its value
			// 2:1.
			foreach (string translationGroupKey in ToolTipInfo.Keys)
			{
				var translationKeys = ConversionUtils.ToString(ToolTipInfo[translationGroupKey]).Split(new[] { "@:@" },
																									   StringSplitOptions.
																									   	RemoveEmptyEntries);
				// Entries whose key is empty are skipped entirely.
				if (!string.IsNullOrEmpty(translationGroupKey))
				{
					foreach (string key in translationKeys)
					{
						var key2 = key.Trim();
						// The emptiness test runs before @;@ is removed, so a piece made only of
						// @;@ still passes and leaves its label blank.
						if (!string.IsNullOrEmpty(key2) && key2.Trim().Length > 0)
						{
							key2 = key2.Replace("@;@", "");

							var wordKey = translationGroupKey;
							var wordValue = key2;

							// Message fills only the title, and the two date keys label the date
							// row with the key itself. Every other key becomes the caption of the
							// ratio row.
							switch (translationGroupKey)
							{
								case "Message":
									lblTitle.Text = wordValue;
									break;

								case "@Date@":
								case "תאריך":
									lblMessageDateCaption.Text = wordKey;
									lblDate.Text = wordValue;
									break;

								default:
									lblSplitRatioCaption.Text = wordKey;
									lblSplit.Text = wordValue;
									break;
							}
						}
					}
				}
			}
		}
		// ReSharper restore LocalizableElement

		protected override void OnPaint(PaintEventArgs e)
		{
			try
			{
				// The strip is 5 pixels wide and spans only the vertical extent of this pass's
				// clip rectangle, not the whole client area.
				var colorRect = new Rectangle(0, e.ClipRectangle.Y, 5, e.ClipRectangle.Height);
				colorRect = DrawingUtils.rtl(RightToLeft == RightToLeft.Yes, colorRect, e.ClipRectangle);

				using (SolidBrush g = new SolidBrush(Main.CurrentTheme.SplitAnnotationOnChartColor))
				{
					e.Graphics.FillRectangle(g, colorRect);
				}

				// The outline is drawn over the strip, and any paint error is logged instead of
				// leaving OnPaint.
				base.DoPaintMe(e);
			}
			catch(Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
	}
}
