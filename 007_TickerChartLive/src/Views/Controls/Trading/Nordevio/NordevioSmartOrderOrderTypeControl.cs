/*
 * Draws a two-option Buy/Sell selector entirely in its own Paint handler. The control is split
 * into two halves, and each label is drawn dimmed unless it is the current selection or is under
 * the mouse. A thin bar underlines the selected half. Mouse handlers track a hover rectangle, and
 * on release they switch OrderType and raise OrderTypeChanged only when the value actually
 * changes. The hit-test rectangles are recomputed on every paint, so until the first paint both
 * are empty and clicks do nothing; in Arabic mode the halves are swapped.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using TickerChartLive_Properties;
using ObtaRia;
using static ObtaRia.Main;
using System.Drawing.Drawing2D;
using TickerChartLive;
using TickerChartLive.Services.TextTranslation;



namespace TickerChartLive.Views.Controls.Trading.Nordevio
{
    public class NordevioSmartOrderOrderTypeControl : UserControl
    {
        private SmartOrderType mOrderType;
        /// <summary>
        /// Setting this property repaints at once but never raises OrderTypeChanged; only a click
        /// in OnMouseUp does, so changes made in code stay silent.
        /// </summary>
        public SmartOrderType OrderType
        {
            get { return mOrderType; }
            set
            {
                mOrderType = value;
                Refresh();
            }
        }

        public event EventHandler OrderTypeChanged;

        public NordevioSmartOrderOrderTypeControl()
        {
            arabize.ArabizeControl(this);

            mHoverRect = Rectangle.Empty;

            mOutsideForegroundColor = CurrentTheme.LabelForeColor;
            mOutsideForegroundDisabledColor = CurrentTheme.LabelForeDisabledColor;
            mBuyRect = Rectangle.Empty;
            mSellRect = Rectangle.Empty;

            InitializeComponent();
            // Double buffering together with user painting avoids flicker, which matters because
            // every mouse move calls Refresh.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Paint += ctrl_Nordevio_SmartOrder_OrderType_Paint;
            MouseUp += OnMouseUp;
            MouseMove += OnMouseMove;
            MouseLeave += OnMouseLeave;

            // MouseLeave ends up with two subscribers: one clears the hover highlight and the
            // other restores the default cursor.
            MouseEnter += ctrl_Nordevio_SmartOrder_OrderType_MouseEnter;
            MouseLeave += ctrl_Nordevio_SmartOrder_OrderType_MouseLeave;
        }

        private void ctrl_Nordevio_SmartOrder_OrderType_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        private void ctrl_Nordevio_SmartOrder_OrderType_MouseEnter(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void OnMouseLeave(object sender, EventArgs eventArgs)
        {
            mHoverRect = Rectangle.Empty;
            Refresh();
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            // Hover is reset first so that moving over neither half clears the highlight. The
            // repaint happens on every move, even when the hovered half is unchanged.
            mHoverRect = Rectangle.Empty;
            if (mBuyRect.Contains(e.Location))
            {
                mHoverRect = mBuyRect;
            }
            else if (mSellRect.Contains(e.Location))
            {
                mHoverRect = mSellRect;
            }
            Refresh();
        }

        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            // Hover is cleared on release; the next mouse move sets it again if the pointer is
            // still over a half.
            mHoverRect = Rectangle.Empty;
            if (mBuyRect.Contains(e.Location))
            {
                if (OrderType != SmartOrderType.Buy)
                {
                    OrderType = SmartOrderType.Buy;
                    if (OrderTypeChanged != null)
                    {
                        // The original sender and the MouseEventArgs are passed through unchanged
                        // as the event arguments.
                        OrderTypeChanged(sender, e);
                    }
                }
            }
            else if (mSellRect.Contains(e.Location))
            {
                if (OrderType != SmartOrderType.Sell)
                {
                    OrderType = SmartOrderType.Sell;
                    if (OrderTypeChanged != null)
                    {
                        OrderTypeChanged(sender, e);
                    }
                }
            }
            Refresh();
        }

        private Rectangle mHoverRect;
        private Color mOutsideForegroundColor;
        private Color mOutsideForegroundDisabledColor;
        private Rectangle mBuyRect;
        private Rectangle mSellRect;
        private IContainer components;

        private void ctrl_Nordevio_SmartOrder_OrderType_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                string buyText = TcTextTranslation.ArabizingFormText(Strings.Buy);
                string sellText = TcTextTranslation.ArabizingFormText(Strings.Sell);

                // With Width 101, Buy spans x 0 to 49 (width 50) and Sell starts at 50 with width
                // 51. The odd pixel goes to the second half, and together the halves cover the
                // full width.
                mBuyRect = new Rectangle(0, 0, Width / 2, Height);
                mSellRect = new Rectangle(mBuyRect.Right, mBuyRect.Top, Width - mBuyRect.Width, mBuyRect.Height);

                // The swap runs after both rectangles are built, so Buy takes the right half and
                // Sell the left.
                if (GlobalFlags.IsArabic)
                {   
                    var tempRect = mBuyRect;
                    mBuyRect = mSellRect;
                    mSellRect = tempRect;
                }

                // A label gets the normal colour when it is selected or hovered, and the disabled
                // colour otherwise. The hover rectangle is compared by value against the
                // rectangles just computed.
                Color textBuyColor = OrderType != SmartOrderType.Buy && (mHoverRect.IsEmpty || mHoverRect != mBuyRect) ? mOutsideForegroundDisabledColor : mOutsideForegroundColor;
                Color textSellColor = OrderType != SmartOrderType.Sell && (mHoverRect.IsEmpty || mHoverRect != mSellRect) ? mOutsideForegroundDisabledColor : mOutsideForegroundColor;

                StringFormat format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.DateAndTime,
                    StringAlignment.Center, StringAlignment.Near, StringFormatFlags.NoWrap);

                using (SolidBrush textBrush = new SolidBrush(textBuyColor))
                {
                    TextUtils.DrawString(e.Graphics, buyText, CurrentTheme.SmallBoldFont.NonResizableFont, textBrush, mBuyRect, format, false);
                }

                using (SolidBrush textBrush = new SolidBrush(textSellColor))
                {
                    TextUtils.DrawString(e.Graphics, sellText, CurrentTheme.SmallBoldFont.NonResizableFont, textBrush, mSellRect, format, false);
                }

                float width = 0;
                float left = 0;
                // If OrderType is neither Buy nor Sell, width stays 0, so no underline is drawn
                // and neither half looks selected.
                switch (OrderType)
                {
                    case SmartOrderType.Buy:
                        left = mBuyRect.X;
                        width = mBuyRect.Width;
                        break;
                    case SmartOrderType.Sell:
                        left = mSellRect.X;
                        width = mSellRect.Width;
                        break;
                }

                // The bar is 2 pixels tall and ends one pixel above the bottom. With Height 30 it
                // covers rows 27 and 28, leaving row 29 for the baseline.
                RectangleF rect = new RectangleF(left, Height - 2 - 1, width, 2);

                using (SolidBrush brush = new SolidBrush(mOutsideForegroundColor))
                {
                    e.Graphics.FillRectangle(brush, rect);
                }

                using (Pen pen = new Pen(mOutsideForegroundDisabledColor))
                {
                    // The baseline spans the whole width in the disabled colour, under both
                    // halves.
                    e.Graphics.DrawLine(pen, 0, Height - 1, Width, Height - 1);
                }
            }
            catch (Exception ex)
            {
                // Any painting exception is logged and swallowed, so a failure leaves a partly
                // drawn control instead of propagating out of the paint handler.
                ServerLogger.Instance.LogError(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit Dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            Size = new System.Drawing.Size(500, 500);
        }
    }
}
