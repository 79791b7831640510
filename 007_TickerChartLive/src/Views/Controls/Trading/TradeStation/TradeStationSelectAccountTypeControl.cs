/*
 * Draws two selectable boxes side by side, one for a margin account and one for a cash account,
 * and keeps the chosen one in SelectAccountType. Mouse moves record which box is under the pointer
 * in _mouseOverRectangle. A mouse-up inside a box changes the selection, and each change repaints.
 * The paint handler fills a box with the theme hover gradient when it is hovered or selected, and
 * draws a caption in the enabled colour only for the selected type. After every mouse-up the
 * parameterless TradeStationAccountTypeSelected event fires, and listeners read SelectAccountType
 * for the result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Common;
using Common.ServerLogger;
using ObtaRia;

using TickerChartLive_Properties;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.Trading.TradeStation
{
	/// <summary>
	/// Summary description for TradeStationSelectAccountTypeControl.
	/// </summary>
	public class TradeStationSelectAccountTypeControl : UserControl
	{
		#region Data Members

		/// <summary>
		/// The event carries no arguments. It fires on every mouse-up, even one outside both boxes
		/// that leaves the selection unchanged.
		/// </summary>
		public delegate void AccountTypeSelectedEventHandler();
		public event AccountTypeSelectedEventHandler TradeStationAccountTypeSelected;

		private Color _enabledFontColor;
		private Color _disabledFontColor;
		private Color _overColor;
        private Color _transColor;
        private Rectangle _mouseOverRectangle;

        private Font _font;

		private TradeStationSelectAccountType _selectAccountType;

		private System.ComponentModel.IContainer components = null;

		#endregion

		#region Properties

		/// <summary>
		/// Caption colour for the cash text; any selection other than Cash draws it with the
		/// disabled colour.
		/// </summary>
		private Color cbImageColor
		{
			get 
			{
				if (SelectAccountType == TradeStationSelectAccountType.Cash)
					return _enabledFontColor;
				else
					return _disabledFontColor;
			}		
		}

		private Color marginImageColor
		{
			get
			{
				if (SelectAccountType == TradeStationSelectAccountType.Margin)
					return _enabledFontColor;
				else
					return _disabledFontColor;
			}		
		}

        /// <summary>
        /// The cash box takes the right half after a 10 px gap. With width 200 it is X 110, width
        /// 90, and the margin box is X 0, width 90, leaving 20 px between them. In Arabic the
        /// rectangle goes through DrawingUtils.rtl with the client rectangle.
        /// </summary>
        private Rectangle cashRect
        {
            get
            {
                if (GlobalFlags.IsArabic)
                    return global::Common.DrawingUtils.rtl(GlobalFlags.IsArabic, new Rectangle(ClientRectangle.Width / 2 + 10, 0, ClientRectangle.Width / 2 - 10, this.Height), this.ClientRectangle);

                return new Rectangle(ClientRectangle.Width / 2 + 10, 0, ClientRectangle.Width / 2 - 10, this.Height);     
            }
        }

		/// <summary>
		/// The margin box is the left half less 10 px. Both boxes are recomputed on every access,
		/// so they follow the current size.
		/// </summary>
		private Rectangle marginRect
		{
			get
			{
				if (GlobalFlags.IsArabic)
					return global::Common.DrawingUtils.rtl(GlobalFlags.IsArabic, new Rectangle(0, 0, ClientRectangle.Width / 2 - 10, this.Height), this.ClientRectangle);

                return new Rectangle(0, 0, ClientRectangle.Width / 2 - 10, this.Height); 
			}
		}

		/// <summary>
		/// Setting the value repaints at once with Refresh rather than queuing an Invalidate.
		/// </summary>
		public TradeStationSelectAccountType SelectAccountType
		{
			get { return _selectAccountType;}
			set 
			{ 
				_selectAccountType = value;
				this.Refresh();
			}
		}

		#endregion

		#region Constructors

		public TradeStationSelectAccountTypeControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			_enabledFontColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
			_disabledFontColor = ObtaRia.Main.CurrentTheme.LabelForeDisabledColor;
			_overColor = ObtaRia.Main.CurrentTheme.Menu_SubItem_MouseHover_BackColor1;
            _transColor = Color.Transparent;

            // Colours and font are read from the theme only in this constructor.
            _font = ObtaRia.Main.CurrentTheme.LargeBoldFont.NonResizableFont;

			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			MouseUp += new MouseEventHandler(_MouseUp);
			Paint += new PaintEventHandler(_Paint);

			MouseEnter += new EventHandler(_MouseEnter);
			MouseLeave += new EventHandler(_MouseLeave);
			MouseMove += new MouseEventHandler(_MouseMove);
		}
		#endregion

		#region Events
		private void _MouseMove(object sender, MouseEventArgs e)
		{
			// The margin box is tested first. Outside both boxes the hover rectangle becomes
			// Empty, which matches neither box in the colour helpers. The control repaints on
			// every move, even when the hover is unchanged.
			if (marginRect.Contains(e.Location))
				_mouseOverRectangle = marginRect;
			else if (cashRect.Contains(e.Location))
				_mouseOverRectangle = cashRect;
            else
                _mouseOverRectangle = Rectangle.Empty;

			this.Invalidate();
		}
		private void _MouseLeave(object sender, EventArgs e)
		{
            // Clearing the hover returns an unselected box to a transparent fill and a gray
            // border.
            _mouseOverRectangle = Rectangle.Empty;
			this.Cursor = Cursors.Default;
			this.Invalidate();
		}

		private void _MouseEnter(object sender, EventArgs e)
		{
			this.Cursor = Cursors.Hand;
		}

		private void _MouseUp(object sender, MouseEventArgs e)
		{
			// The cash box is tested first; a click in the gap between the boxes keeps the current
			// selection.
			if (cashRect.Contains(e.Location))
				SelectAccountType = TradeStationSelectAccountType.Cash;
			else if (marginRect.Contains(e.Location))
				SelectAccountType = TradeStationSelectAccountType.Margin;
			
			// The setter already refreshes when a box was hit; this refresh also runs for clicks
			// outside both boxes.
			this.Refresh();

			if (TradeStationAccountTypeSelected != null)
				TradeStationAccountTypeSelected();
		}
		#endregion

		#region Paint

        /// <summary>
        /// A box is highlighted when it is hovered or selected. Equality works because
        /// _mouseOverRectangle was copied from the same property, so a resize without a following
        /// mouse move leaves the stored rectangle matching neither box.
        /// </summary>
        private Color GetBackColor1(Rectangle rect, TradeStationSelectAccountType selectedAccount)
        {
            if (_mouseOverRectangle == rect || SelectAccountType == selectedAccount)
                return ObtaRia.Main.CurrentTheme.Menu_SubItem_MouseHover_BackColor1;
            else
                return _transColor;
        }

        private Color GetBackColor2(Rectangle rect, TradeStationSelectAccountType selectedAccount)
        {
            if (_mouseOverRectangle == rect || SelectAccountType == selectedAccount)
                return ObtaRia.Main.CurrentTheme.Menu_SubItem_MouseHover_BackColor2;
            else
                return _transColor;
        }

        /// <summary>
        /// Unhighlighted boxes get a gray border rather than a transparent one, so both boxes stay
        /// outlined.
        /// </summary>
        private Color GetBorderColor(Rectangle rect, TradeStationSelectAccountType selectedAccount)
        {
            if (_mouseOverRectangle == rect || SelectAccountType == selectedAccount)
                return ObtaRia.Main.CurrentTheme.Menu_SubItem_MouseHover_BorderColor;
            else
                return Color.Gray;
        }

		private void _Paint(object sender, PaintEventArgs e)
		{
			try
			{
                // Anti-aliasing applies to the box fills and borders drawn next.
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                DrawingUtils.DrawGradientColoredHover(e.Graphics, marginRect, 
                    GetBackColor1(marginRect, TradeStationSelectAccountType.Margin), 
                    GetBackColor2(marginRect, TradeStationSelectAccountType.Margin), 
                    GetBorderColor(marginRect, TradeStationSelectAccountType.Margin), 
                    5, 0, 0, 0, 0);

                DrawingUtils.DrawGradientColoredHover(e.Graphics, cashRect,
                    GetBackColor1(cashRect, TradeStationSelectAccountType.Cash),
                    GetBackColor2(cashRect, TradeStationSelectAccountType.Cash),
                    GetBorderColor(cashRect, TradeStationSelectAccountType.Cash),
                    5, 0, 0, 0, 0);

				// Both captions are translated on every paint.
				string cbString = TcTextTranslation.ArabizingFormText("حساب نقدي", 1);
				string marginString = TcTextTranslation.ArabizingFormText("حساب هامش", 0);

				Rectangle cbRct, marginRctemp;

				// The text rectangles copy each box's position and width at full control height,
				// so each caption is centred in its box.
				cbRct = new Rectangle(cashRect.X, cashRect.Y, cashRect.Width, this.Height);
				marginRctemp = new Rectangle(marginRect.X, marginRect.Y, marginRect.Width, this.Height);

				// NoWrap keeps each caption on one line; the right-to-left flag is added only for
				// Arabic.
				StringFormat frmt = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.NoClip, StringAlignment.Center, StringAlignment.Center, !GlobalFlags.IsArabic ? StringFormatFlags.NoWrap : StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft);

				Brush cbBr = new SolidBrush(cbImageColor);
				try
				{
					global::Common.TextUtils.DrawString(e.Graphics, cbString, _font, cbBr, cbRct, frmt, false);
				}
				finally
				{
					cbBr.Dispose();
				}

				Brush marginBr = new SolidBrush(marginImageColor);
				try
				{
					global::Common.TextUtils.DrawString(e.Graphics, marginString, _font, marginBr, marginRctemp, frmt, false);
				}
				finally
				{
					marginBr.Dispose();
				}

			}
			catch (Exception ex)
			{
				// Paint errors are logged and not rethrown, leaving whatever was drawn before the
				// failure.
				ServerLogger.Instance.LogError(ex);
			}
		}
		#endregion

		#region Component Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}

		#endregion
	}
}
