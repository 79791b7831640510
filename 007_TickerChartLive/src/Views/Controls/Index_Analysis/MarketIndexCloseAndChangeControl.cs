/*
 * Draws an index's name, closing value and change as text in a fixed strip, using only custom
 * painting and no child controls. The three FieldInfo properties are set from outside and read
 * only inside OnPaint, so new values show up only when something invalidates the control. OnPaint
 * puts the name and close against the left edge and the change pair against the right edge. Each
 * rectangle is then passed through DrawingUtils.rtl for Arabic before drawing. The theme colours
 * are read once, in the constructor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.TextTranslation;
using ObtaRia;

namespace TickerChartLive.Views.Controls.Index_Analysis
{
    public class MarketIndexCloseAndChangeControl : UserControl
    {
        #region == Properties ==

        public string IndexName { get; set; }

        public string CurrentIndexSymbol { get; set; }

        /// <summary>
        /// Any of the three FieldInfo properties may be null; OnPaint then shows "---" in its place
        /// and uses the neutral colour for the change text.
        /// </summary>
        public FieldInfo IndexClose { get; set; }

        public FieldInfo IndexChange { get; set; }

        public FieldInfo IndexChangePercent { get; set; }

        /// <summary>
        /// Both colours are copied from Main.CurrentTheme when the control is built, so changing
        /// the theme later does not update them.
        /// </summary>
        private Color _FontColor;

        private Color _TextColor2;

        private IContainer components;

        #endregion


        public MarketIndexCloseAndChangeControl()
        {
            _FontColor = Main.CurrentTheme.IndexAnalysis_FontColor1;
            _TextColor2 = Main.CurrentTheme.IndexAnalysis_FontColor2;

            InitializeComponent();

            // Double buffering, together with painting everything in WM_PAINT through UserPaint,
            // lets OnPaint draw the whole control without the background being erased first.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            this.BackColor = Main.CurrentTheme.IndexInfo_BackColor;

            // Painting is handled through the Paint event rather than by overriding OnPaint, so
            // the base control's painting still runs first.
            Paint += OnPaint;
        }


        private void OnPaint(object sender, PaintEventArgs e)
        {
            try
            {
                string close = "---";
                if (IndexClose != null) close = IndexClose.FormattedValue;

                string change = "---";
                if (IndexChange != null) change = IndexChange.FormattedValue;

                string changePercent = "---";
                if (IndexChangePercent != null) changePercent = IndexChangePercent.FormattedValue;


                // The translated pattern receives the formatted change as argument 0 and the
                // percent as argument 1, so the translation text decides their order and the
                // separators between them.
                string changeText = string.Format(TcTextTranslation.ArabizingFormText("EodHdrChnWidth",7), change, changePercent);
                string changeText2 = TcTextTranslation.ArabizingFormText("ChnWidth",6);


                //Measure text sizes
                int width_1 = (int)Math.Ceiling(e.Graphics.MeasureString(IndexName, Main.CurrentTheme.NormalFont.Font).Width);
                int width_2 = (int)Math.Ceiling(e.Graphics.MeasureString(close, Main.CurrentTheme.LargeFont.Font).Width);
                int width_3 = (int)Math.Ceiling(e.Graphics.MeasureString(changeText, Main.CurrentTheme.LargeFont.Font).Width);
                int width_4 = (int)Math.Ceiling(e.Graphics.MeasureString(changeText2, Main.CurrentTheme.LargeFont.Font).Width);



                Color changeFontColor;
                // Only a strictly positive or strictly negative DoubleValue picks the up or down
                // grid colour. Zero, NaN or a null field falls through to _TextColor2.
                if ((IndexChange != null) && (IndexChange.DoubleValue > 0))
                {
                    changeFontColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
                }
                else if ((IndexChange != null) && (IndexChange.DoubleValue < 0))
                {
                    changeFontColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
                }
                else
                {
                    changeFontColor = _TextColor2;
                }


                //define 4 rectangles to contain texts
                int x = 10;

                // The name and the close value run left to right from x = 10, with a 10 px gap
                // between them. Every rectangle spans the full control height so the text can be
                // centred vertically.
                Rectangle rect1 = new Rectangle(x, 0, width_1, this.Height);

                x = x + rect1.Width + 10;
                Rectangle rect2 = new Rectangle(x, 0, width_2, this.Height);

                // The change text is anchored 10 px from the right edge. For example, with Width
                // 300 and width_3 80, rect3 starts at 210. With width_4 50, rect4 then starts at
                // 210 − 60 = 150.
                x = this.Width - 10 - width_3;
                Rectangle rect3 = new Rectangle(x, 0, width_3, this.Height);

                x = x - (width_4 + 10);
                Rectangle rect4 = new Rectangle(x, 0, rect3.Width, this.Height);



                // The rectangles are built for left-to-right order first. Each is then passed to
                // DrawingUtils.rtl with the Arabic flag and the client bounds before any drawing
                // happens.
                rect1 = DrawingUtils.rtl(GlobalFlags.IsArabic, rect1, ClientRectangle);
                rect2 = DrawingUtils.rtl(GlobalFlags.IsArabic, rect2, ClientRectangle);
                rect3 = DrawingUtils.rtl(GlobalFlags.IsArabic, rect3, ClientRectangle);
                rect4 = DrawingUtils.rtl(GlobalFlags.IsArabic, rect4, ClientRectangle);


                // The NoWrap flag keeps each string on one line inside its measured rectangle.
                // RightToLeft is added only when Arabic is active.
                StringFormat stringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.GenericTypographic, StringAlignment.Near, StringAlignment.Center, GlobalFlags.IsArabic ? (StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft) : StringFormatFlags.NoWrap);

                // A rectangle with zero width, such as one for text that measured as empty, is
                // skipped rather than drawn.
                if (rect1.Width > 0)
                {
                    using (SolidBrush sb = new SolidBrush(_FontColor))
                    {
                        TextUtils.DrawString(e.Graphics, IndexName, Main.CurrentTheme.NormalFont.Font, sb, rect1, stringFormat, false);
                    }
                }
                if (rect2.Width > 0)
                {
                    using (SolidBrush sb = new SolidBrush(_FontColor))
                    {
                        TextUtils.DrawString(e.Graphics, close, Main.CurrentTheme.LargeFont.Font, sb, rect2, stringFormat, false);
                    }
                }
                if (rect3.Width > 0)
                {
                    using (SolidBrush sb = new SolidBrush(changeFontColor))
                    {
                        TextUtils.DrawString(e.Graphics, changeText, Main.CurrentTheme.LargeFont.Font, sb, rect3, stringFormat, false);
                    }
                }
                if (rect4.Width > 0)
                {
                    using (SolidBrush sb = new SolidBrush(_TextColor2))
                    {
                        TextUtils.DrawString(e.Graphics, changeText2, Main.CurrentTheme.LargeFont.Font, sb, rect4, stringFormat, false);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception thrown during painting is logged and not rethrown, so a bad value
                // leaves part of the control blank instead of stopping the paint.
                ServerLogger.Instance.LogError(ex);
            }
        }


        #region == Dispose ==

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. The brushes are released by their
            // using blocks inside OnPaint.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region == Component Designer created code ==

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(300, 40);
        }

        #endregion
    }
}
