/*
 * A status bar menu item painted as a flat progress bar instead of text: it fills a rectangle in
 * proportion to Value and draws a border. BarColor, Value, Minimum and Maximum call Refresh, so
 * they repaint at once. BorderColor repaints only on the next paint.
 */
using Common;
using System.Windows.Forms;
using System.Drawing;
using ObtaRia;


namespace FenvoVo.CustomStatusBar
{
    public class FlatStatusbarProgressItem : FlatStatusbarMenuItem
    {
        private Color _BarColor;

        public Color BarColor
        {
            get
            {
              return   _BarColor; 
            }
            set
            {
                _BarColor = value;
                Refresh(); 
            }
        }

        private Color _BorderColor;

        public Color BorderColor
        {
            get { return _BorderColor; }
            set { _BorderColor = value; }
        }

        double _Value;

        public double Value
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
                Refresh();
            }
        }

        private double _Maximum;

        public double Maximum
        {
            get { return _Maximum; }
            set { _Maximum = value; Refresh(); }
        }

        private double _Minimum;

        public double Minimum
        {
            get { return _Minimum; }
            set { _Minimum = value; Refresh(); }
        }

        public FlatStatusbarProgressItem()
        {
            _BarColor = Main.CurrentTheme.ProgressBar_BackColor;
            // Maximum starts at 1, so by default Value reads as a fraction from 0 to 1.
            _Maximum = 1;
            BorderColor = Main.CurrentTheme.BorderColor;
        }

        /// <summary>
        /// base.OnPaint is not called, so the inherited item drawing is fully replaced by the bar.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Value is divided by the range width. Example: Minimum 0, Maximum 1, Value 0.25 and
            // Width 200 give a fill 50 pixels wide.
            double alpha = Value/(Maximum-Minimum);
            Rectangle barRectangle = new Rectangle(0, 0, (int)(Width * alpha), Height);

            // Under RightToLeft.Yes the bar is passed through DrawingUtils.rtl against the full
            // client area, so it can fill from the other side.
            barRectangle = DrawingUtils.rtl(RightToLeft == System.Windows.Forms.RightToLeft.Yes, barRectangle, new Rectangle(0,0, Width,Height));
            using (SolidBrush barBrush = new SolidBrush(BarColor))
            {
                e.Graphics.FillRectangle(barBrush, barRectangle);
            }
            
            using (Pen borderPen = new Pen(BorderColor))
            {
                // DrawRectangle draws one pixel past its width and height, so Width - 1 keeps the
                // right border line inside the control.
                e.Graphics.DrawRectangle(borderPen, 
                    new Rectangle(0, 0, Width -1 , Height -2 ));
            }
        }
    }
}
