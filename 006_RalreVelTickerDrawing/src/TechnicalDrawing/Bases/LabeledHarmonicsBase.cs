/*
 * Adds two switches, Labels and Price, that control the text drawn at chart points. The DrawLable
 * overloads build that text and pass it to the matching DrawText overload for a rectangle, a pair
 * of points or a single point. Each overload returns without drawing when both switches are off.
 * When Price is on, the anchor's Y (rect.Y or p1.Y) is turned back into a price through the Y axis
 * and formatted by the manager.
 */
using System.Drawing;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Bases
{
    /// <summary>
    /// LabeledHarmonicsBase
    /// </summary>
    public class LabeledHarmonicsBase : HarmonicsBase
    {
        #region Prop
        /// <summary>
        /// Labels
        /// </summary>
        public bool Labels
        {
            get { return labels; }
            set { labels = value; }
        }
        bool labels;


        /// <summary>
        /// Price
        /// </summary>
        public bool Price
        {
            get { return price; }
            set { price = value; }
        }
        bool price;
        #endregion


        #region Init
        /// <summary>
        /// LabeledHarmonicsBase
        /// </summary>
        public LabeledHarmonicsBase()
        {
            // By default only the label text is shown, without a price.
            Labels = true;
            Price = false;
        }
        #endregion


        #region Method
        /// <summary>
        /// The price for this overload comes from the rectangle's top edge.
        /// </summary>
        public void DrawLable(Graphics g, string txt, RectangleF rect, BrushMapper brsuh)
        {
            if (!Labels && !Price)
            {
                return;
            }

            // The label text (if Labels is on) comes before the price part (if Price is on). The
            // result is trimmed, loses leading '=' signs and is trimmed again, so "= A " becomes
            // "A".
            DrawText(g, ((Labels ? txt : "")
                + (Price ? "(" + Manager.FormatDouble(Area, Area.AxisY.GetValueFromY(rect.Y)) : "")).Trim().TrimStart('=').Trim(),
                rect,
                brsuh);
        }


        public void DrawLable(Graphics g, string txt, PointF p1, PointF p2, BrushMapper brush)
        {
            if (!Labels && !Price)
            {
                return;
            }

            DrawText(
                g,
                ((Labels ? txt : "")
                + (Price ? "(" + Manager.FormatDouble(Area, Area.AxisY.GetValueFromY(p1.Y)) : "")).Trim().TrimStart('=').Trim(),
                p1,
                p2,
                brush);
        }

        public void DrawLable(Graphics g, string txt, PointF p1, BrushMapper brush)
        {
            if (!Labels && !Price)
            {
                return;
            }

            DrawText(
                g,
                ((Labels ? txt : "")
                + (Price ? ")" + Manager.FormatDouble(Area, Area.AxisY.GetValueFromY(p1.Y)) : "")).Trim().TrimStart('=').Trim(),
                p1,
                brush);
        }


        /// <summary>
        /// This overload takes a plain Color, as used by ElliottWaveBase through RetriveBrush.
        /// </summary>
        public void DrawLable(Graphics g, string txt, PointF p1, PointF p2, Color c)
        {
            if (!Labels && !Price)
            {
                return;
            }

            DrawText(
                g,
                ((Labels ? txt : "")
                + (Price ? ")" + Manager.FormatDouble(Area, Area.AxisY.GetValueFromY(p1.Y)) : "")).Trim().TrimStart('=').Trim(),
                p1,
                p2,
                c);
        }
        #endregion
    }
}
