/*
 * A tooltip control that shows a block of text, sizes itself to fit that text and paints it with
 * the control's colors and font. Setting the text remeasures the control and requests a repaint,
 * and showing it remeasures again. The static accessor hands out one shared instance and recreates
 * it after disposal. Painting fills the background, draws the border and then draws the text,
 * right to left when the global Arabic flag is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace FenvoVo.ToolTips
{
    public class CustomTextToolTip : CustomToolTipBase
    {
        bool centerText = true;
        public bool CenterText
        {
            get { return centerText; } 
            set { centerText = value; }
        }

        public override ToolTipType ToolTipType
        {
            get { return ToolTipType.CustomTextToolTip; }
        }

        static CustomTextToolTip instance = null;
        public static CustomTextToolTip Instance
        {
            get
            {
                // A disposed instance is replaced, so this getter never returns a disposed
                // control.
                if (instance == null || instance.IsDisposed)
                {
                    instance = new CustomTextToolTip();
                }
                return instance;
            }
        }

        string toolTipText = null;
        public string ToolTipText
        {
            get { return toolTipText; }
            set
            {
                toolTipText = value;
                // The size is recomputed before invalidating, so the repaint uses bounds that fit
                // the new text.
                CalculateToolTipSize();
                this.Invalidate();
            }
        }   
        #region Constructor

        public CustomTextToolTip()
        {
            this.Alignment = ToolTipAlignment.CertainPoint;
            this.DoubleBuffered = true;
            this.Font = ObtaRia.Main.CurrentTheme.SmallFont.Font;
            this.Paint += new PaintEventHandler(CustomTextToolTip_Paint);
        }

        void CustomTextToolTip_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;

                using (SolidBrush brush = new SolidBrush(this.BackColor))
                {
                    g.FillRectangle(brush, ClientRectangle);
                }
                using (Pen pen = new Pen(this.BorderColor))
                {
                    g.DrawRectangle(pen, ClientRectangle);
                }

                StringFormat stringFormat = null;
                // Horizontal alignment follows CenterText and vertical alignment is always
                // centered; the Arabic case only adds right-to-left direction.
                if (Common.GlobalFlags.IsArabic)
                {
                    stringFormat = Common.StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.MultiLine, centerText ? StringAlignment.Center : StringAlignment.Near, StringAlignment.Center, StringFormatFlags.DirectionRightToLeft);
                }
                else
                {
                    stringFormat = Common.StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.MultiLine, centerText ? StringAlignment.Center : StringAlignment.Near, StringAlignment.Center);
                }


                using (SolidBrush brush = new SolidBrush(this.ForeColor))
                {
                    // The text area is inset 5 pixels on the left and right and spans the full
                    // height.
                    Common.TextUtils.DrawString(e.Graphics, ToolTipText,
                        Font, brush, new Rectangle(5, 0, Width - 10, Height), stringFormat, false);
                }

            }
            catch (Exception ex)
            {
                // Paint errors are logged and swallowed, so a failed draw leaves whatever was
                // already painted.
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }


        #endregion Construtor

        #region Private Methods

        void CalculateToolTipSize()
        {
            // Wrapping is limited to 600 pixels of width, while the zero height lets the
            // measurement grow as tall as needed.
            Size tooltipSize = TextRenderer.MeasureText(ToolTipText, Font, new Size(600, 0), 
                TextFormatFlags.WordBreak);
            // The 20-pixel padding on each axis leaves room around the text, so text measuring 300
            // by 15 gives a 320 by 35 tooltip.
            tooltipSize.Width += 20;
            tooltipSize.Height += 20;
            this.Size = tooltipSize;
        }

        #endregion Private Methods

        #region Public Methods

        public override void HandleToolTipOnShown()
        {
            // The text is remeasured on show, so the size matches the current text and font.
            CalculateToolTipSize();
            this.Invalidate();            
        }

        public override void HandleToolTipBeforeShown()
        {
        }


        #endregion Public Methods
    }
}
