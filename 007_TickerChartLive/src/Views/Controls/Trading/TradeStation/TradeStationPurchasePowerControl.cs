/*
 * Paints a single-line purchasing power summary: a translated title, the value in the theme's
 * large number font and a help icon, centred horizontally and mirrored right to left when
 * GlobalFlags.IsArabic is set. Each paint recomputes the help icon's rectangle. MouseMove
 * hit-tests the pointer against that rectangle to switch to the highlighted icon and show a
 * details tooltip for AccountName, and MouseLeave clears the highlight. The property setters only
 * store values and do not repaint.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Common;
using Common.ServerLogger;
using FenvoVo.ToolTips;
using FenvoVo;
using ObtaRia;
using TickerChartLive.Services.TextTranslation;


namespace TickerChartLive.Views.Controls.Trading.TradeStation
{
	/// <summary>
	/// Summary description for TradeStationPurchasePowerControl.
	/// </summary>
	public class TradeStationPurchasePowerControl : UserControl 
	{
		#region Data Members

		private Font _font;
		private Color _foreColor;

		/// <summary>
		/// Formatted with FIELD_DECIMAL_FORMAT at paint time.
		/// </summary>
		private double _powerValue;
		/// <summary>
		/// Used to look up balance info before the tooltip is shown, and passed to the tooltip.
		/// </summary>
		private string _accountName;

		private Image _helpImage;
		private Image _helpSelectedImage;
		private bool _isMouseOverHelpImage;
		/// <summary>
		/// Stays empty until the first paint and is reset at the start of every paint, so a paint
		/// that fails early leaves no hit area.
		/// </summary>
		private Rectangle _helpImageRectangle;

		#endregion
		
		#region Public Properties methods

		public Font Font
		{
			get { return _font;}
			set { _font = value;}
		}

	
		public Color ForeColor
		{
			get { return _foreColor;}
			set { _foreColor = value;}
		}

		public double PowerValue
		{
			get { return _powerValue;}
			set { _powerValue = value;}
		}

		public string AccountName
		{
			get { return _accountName; }
			set { _accountName = value; } 
		}

		#endregion

		#region Internal Properties

		/// <summary>
		/// The layout uses the width of whichever image this returns, so the current hover state
		/// affects it.
		/// </summary>
		private Image helpImage
		{
			get
			{
				if(_isMouseOverHelpImage)
					return _helpSelectedImage;
				else
					return _helpImage;
			}

		}
		#endregion

		public TradeStationPurchasePowerControl()
		{
			// Together these styles make all drawing happen in the Paint handler on a double
			// buffer, which avoids flicker.
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);

			//Help Icon 
			_helpImage = ObtaRia.Main.CurrentTheme.Help_Media_Icon;
			_helpSelectedImage = ObtaRia.Main.CurrentTheme.Help_Highlighted_Media_Icon;

			Paint += new PaintEventHandler(TradeStationPurchasePowerControl_Paint);
			MouseMove += new MouseEventHandler(TradeStationPurchasePowerControl_MouseMove);
			MouseLeave += new EventHandler(TradeStationPurchasePowerControl_MouseLeave);

		}

		#region Events methods

		private void TradeStationPurchasePowerControl_MouseMove(object sender, MouseEventArgs e)
		{
			// The IsEmpty check stops hit-testing before any paint has placed the icon.
			bool isMouseOverHelpImage = (!_helpImageRectangle.IsEmpty) && (_helpImageRectangle.Contains(e.Location));
			// Only a change of hover state repaints and reaches the tooltip code, so ordinary
			// movement does nothing.
			if (_isMouseOverHelpImage != isMouseOverHelpImage)
			{
				_isMouseOverHelpImage = isMouseOverHelpImage;
				this.Invalidate();

				//show tooltip
				if (Services.Trading.TradeStation.TradeStationService.Instance.Accounts.GetAccountBalanceInfo(AccountName) == null)
					return;

				PurchasePowerDetailsToolTip.Instance.AccountName = AccountName;
				ToolTipService.Instance.Show(PurchasePowerDetailsToolTip.Instance, this, this.RectangleToScreen(_helpImageRectangle));
			}
		}
		private void TradeStationPurchasePowerControl_MouseLeave(object sender, EventArgs e)
		{
			if (_isMouseOverHelpImage)
			{
				_isMouseOverHelpImage = false;
				this.Invalidate();
			}
		}
		private void TradeStationPurchasePowerControl_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				_helpImageRectangle = new Rectangle();
				string titleText = TcTextTranslation.ArabizingFormText("القوة الشرائية :", 81);
				string valueText = global::Common.ConversionUtils.ToString(PowerValue, global::Common.GlobalConstants.FIELD_DECIMAL_FORMAT);

				SizeF titleSize = global::Common.TextUtils.MeasureString(e.Graphics, titleText, Font);
				SizeF valueSize = global::Common.TextUtils.MeasureString(e.Graphics, valueText, ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont);

				// Uses 5-pixel gaps: a title of 80, a value of 40 and an icon of 16 give
				// 80+5+40+5+16 = 146.
				float totalWidth = titleSize.Width + 5 + valueSize.Width + 5 + helpImage.Width;

				// With a width of 200, startX is (200-146)/2 = 27. Content wider than the control
				// is clamped to start at 0.
				float startX = Math.Max(0, (this.Width - totalWidth) / 2);

				// title text
				RectangleF titleRect = new RectangleF(startX, 0, titleSize.Width, this.Height);

				// value
				RectangleF valueRect = new RectangleF(titleRect.Right + 5, 0, valueSize.Width, this.Height);

				//help icon 
				_helpImageRectangle = new Rectangle((int)Math.Ceiling(valueRect.Right + 5), 0, helpImage.Width, helpImage.Height);

				// Mirrors the layout with the same numbers: the title starts at 200-27-80 = 93,
				// the value at 93-40-5 = 48 and the icon at ceil(48-16-5) = 27.
				if (GlobalFlags.IsArabic)
				{
					// title text
					titleRect = new RectangleF(this.Width - startX - titleSize.Width, 0, titleSize.Width, this.Height);

					// value
					valueRect = new RectangleF(titleRect.X - valueSize.Width - 5, 0, valueSize.Width, this.Height);

					//help icon 
					_helpImageRectangle = new Rectangle((int)Math.Ceiling(valueRect.X - _helpImageRectangle.Width - 5), _helpImageRectangle.Y, _helpImageRectangle.Width, _helpImageRectangle.Height);
				}
				// Text is centred in its rectangle without wrapping, and right-to-left direction
				// is added for Arabic.
				StringFormat sf = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.NoClip, StringAlignment.Center, StringAlignment.Center, !GlobalFlags.IsArabic ? StringFormatFlags.NoWrap : StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft);

				Brush br = new SolidBrush(ForeColor);
				try
				{
					// title text
					global::Common.TextUtils.DrawString(e.Graphics, titleText, Font, br, titleRect, sf, false);
				}
				finally
				{
					br.Dispose();
				}

				// value text
				Brush vbr = new SolidBrush(ObtaRia.Main.CurrentTheme.TradeStation_BuyAndSell_Buy_PurchasePowerColor);
				try
				{
					global::Common.TextUtils.DrawString(e.Graphics, valueText, ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont, vbr, valueRect, sf, false);
				}
				finally
				{
					vbr.Dispose();
				}

				//help icon 
				e.Graphics.DrawImageUnscaledAndClipped(helpImage, _helpImageRectangle);

			}
			catch (Exception ex)
			{
				// The exception is logged and not rethrown, so a failed paint leaves only what was
				// already drawn.
				ServerLogger.Instance.LogError(ex);
			}
		}
		#endregion 
	}
}
