using Common;
using ObtaRia;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace FenvoVo.CustomControls.ChartHorizontalNaviagtor
{
    public class LabelWithArrowControl : UserControl
    {
        private string textBoxText;
        private Color defaultBGSolidColor;
        private Color defaultBGBorderColor;
        private Color disabledBGBorderColor;
        private Color disabledTextColor;
        private Color defaultBGMouseHoverSolidColor;
        private Color onFocusBGBorderColor;
        private Color colorArrow;
        private FontMapper standardItemsFont;
        private Color currentMouseOverBGColor;
        private Color currentBGBorderColor;
        private Padding controlPadding;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Setting the text invalidates the control, so the new value shows on the next paint.
        /// </summary>
        public string SelectedText
        {
            get
            {
                return this.textBoxText;
            }

            set
            {
                this.textBoxText = value;
                this.Invalidate();
            }
        }

        public LabelWithArrowControl()
        {
            this.InitializeComponent();

            this.BackColor = Color.Transparent;
            this.ForeColor = Main.CurrentTheme.ComboBoxTextColor;

            // Double buffering and full user painting avoid flicker, since the Paint handler
            // redraws the whole surface.
            base.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            base.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            base.SetStyle(ControlStyles.UserPaint, true);
            base.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // Theme colours are read only here, so an existing instance keeps the colours of the
            // theme current at construction.
            this.defaultBGSolidColor = Main.CurrentTheme.ComboBoxBackColor;
            this.defaultBGBorderColor = Main.CurrentTheme.ComboBoxBorderColor;
            this.disabledBGBorderColor = Main.CurrentTheme.ComboBoxDisabledBorderColor;
            this.disabledTextColor = Main.CurrentTheme.ComboBoxDisabledTextColor;
            this.defaultBGMouseHoverSolidColor = Main.CurrentTheme.ComboBoxBackColorMouseHover;
            this.onFocusBGBorderColor = Main.CurrentTheme.ComboBoxBorderColorOnFoucs;
            this.colorArrow = Main.CurrentTheme.ComboBoxArrowColor;
            this.standardItemsFont = Main.CurrentTheme.SmallFont;
            this.currentBGBorderColor = this.defaultBGBorderColor;
            this.currentMouseOverBGColor = this.defaultBGSolidColor;
            // Only Padding.Left is read, as the 4-pixel left inset of the text in the Paint
            // handler.
            this.controlPadding = new Padding(4, 0, 4, 0);

            #region Events
            this.MouseEnter += new EventHandler(this.LabelWithArrowControl_MouseEnter);
            this.MouseLeave += new EventHandler(this.LabelWithArrowControl_MouseLeave);
            this.Enter += new EventHandler(this.LabelWithArrowControl_Enter);
            this.Leave += new EventHandler(this.LabelWithArrowControl_Leave);
            this.Paint += new PaintEventHandler(this.LabelWithArrowControl_Paint);
            #endregion
        }

        /// <summary>
        /// On losing focus the border returns to the default colour, or to the disabled colour when
        /// the control is disabled.
        /// </summary>
        void LabelWithArrowControl_Leave(object sender, EventArgs e)
        {
            this.currentBGBorderColor = !this.Enabled ? disabledBGBorderColor : defaultBGBorderColor;
            this.Invalidate();
        }

        void LabelWithArrowControl_Enter(object sender, EventArgs e)
        {
            this.currentBGBorderColor = this.Enabled ? onFocusBGBorderColor : disabledBGBorderColor;
            this.Invalidate();
        }

        void LabelWithArrowControl_MouseLeave(object sender, EventArgs e)
        {
            this.currentMouseOverBGColor = this.defaultBGSolidColor;
            this.Invalidate();
        }

        void LabelWithArrowControl_MouseEnter(object sender, EventArgs e)
        {
            this.currentMouseOverBGColor = this.defaultBGMouseHoverSolidColor;
            this.Invalidate();
        }

        /// <summary>
        /// Draws the background, then the text, then the arrow, so the last two lie over the fill.
        /// Any exception is logged rather than propagated.
        /// </summary>
        void LabelWithArrowControl_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Color borderColor = this.currentBGBorderColor;
                Color textColor = this.Enabled ? this.ForeColor : disabledTextColor;
                DrawingUtils.DrawSolidColoredHover(e.Graphics, new Rectangle(1, 1, this.Width - 2, this.Height - 2), this.currentMouseOverBGColor, borderColor, 3, 0, 0, 0, 0);
                // The text box starts at the left padding and is one scrollbar width narrower than
                // the control, which leaves room for the arrow. DrawingUtils.rtl then mirrors it
                // within the client area for right-to-left. For example, a 60-wide control with a
                // 17-pixel scrollbar width gives text from x=4 to x=47.
                var textBounds = new Rectangle(this.controlPadding.Left, (GlobalFlags.IsArabic ? 1 : 0), this.Width - SystemInformation.VerticalScrollBarWidth, this.Height);
                textBounds = DrawingUtils.rtl(GlobalFlags.IsArabic, textBounds, this.ClientRectangle);
                StringFormat format = Common.StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.NO_WRAP, StringAlignment.Near, StringAlignment.Center,
                    GlobalFlags.IsArabic ? StringFormatFlags.DirectionRightToLeft | StringFormatFlags.NoWrap : StringFormatFlags.NoWrap);
                using (var highlightForeBrush = new SolidBrush(textColor))
                {
                    TextUtils.DrawString(e.Graphics, SelectedText, this.standardItemsFont.NonResizableFont, highlightForeBrush, textBounds, format, false);
                }

                // draw drop button
                DrawArrowDown(e.Graphics, new Rectangle(GlobalFlags.IsArabic ? 0 : this.Width - SystemInformation.VerticalScrollBarWidth - 1, 1, SystemInformation.VerticalScrollBarWidth, this.Height));
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Fills a downward triangle whose base runs from 30% to 70% of the width at 40% of the
        /// height, with its tip at 50% of the width and 60% of the height. For bounds (42, 1, 17,
        /// 21) the points are about (47.1, 9.4), (53.9, 9.4) and (50.5, 13.6). The smoothing mode
        /// is restored afterwards because the Graphics object belongs to the paint event.
        /// </summary>
        void DrawArrowDown(Graphics g, RectangleF bounds)
        {
            // Save old smoothing mode, and set to anti-alias.
            var old = g.SmoothingMode;
            g.SmoothingMode =  SmoothingMode.AntiAlias;
            using (var brush = new SolidBrush(this.colorArrow))
            {
                g.FillPolygon(brush, new[] { new PointF(bounds.X + (bounds.Width * 0.3f), bounds.Y + (bounds.Height * 0.4f)),
                                             new PointF(bounds.X + (bounds.Width * 0.7f), bounds.Y + (bounds.Height * 0.4f)),
                                             new PointF(bounds.X + (bounds.Width * 0.5f), bounds.Y + (bounds.Height * 0.6f)) });
            }

            // And restore it.
            g.SmoothingMode = old;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Size = new Size(60, 21);
        }
    }
}
