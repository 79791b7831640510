/*
 * Makes a polygon outline that is always closed and can have its inside filled with a see-through
 * brush. The constructor sets a 1-wide outline and a brush in the None style, using the pen colour
 * at alpha 50. Draw draws the outline through the base class first and then fills AllPoints inside
 * the object's bounding rectangle.
 */
using System.Drawing;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Bases
{
    /// <summary>
    /// FillPolygonObject
    /// </summary>
    public class FillPolygonObject : PolygonObject
    {
        #region Prop
        /// <summary>
        /// Brush
        /// </summary>
        public BrushMapper Brush
        {
            get { return brush; }
            set { brush = value; }
        }
        BrushMapper brush;


        /// <summary>
        /// ShouldSerializeBrush
        /// </summary>
        public bool ShouldSerializeBrush()
        {
            // Brush is written out only when BrushMapper.NotDefault reports settings that differ
            // from the defaults.
            return BrushMapper.NotDefault(Brush);
        }


        protected override bool Closed
        {
            get
            {
                // Fixed to true for every instance of this class.
                return true;
            }
        }
        #endregion


        #region Init
        /// <summary>
        /// FillPolygonObject
        /// </summary>
        public FillPolygonObject()
        {
            brush = new BrushMapper();

            LinePen.Width = 1;
            Brush.BrushStyle = BrushMapperStyle.None;
            Brush.Color = LinePen.Color;
            Brush.Alpha = 50;
        }
        #endregion


        #region Method
        public void Empty()
        {
        }


        public void Fill()
        {
        }


        public override void Draw(Graphics g)
        {
            base.Draw(g);

            // && binds tighter than ||, so filling is skipped for the Empty style and for the None
            // style with no colour; the None style with a colour still fills.
            if (Brush.BrushStyle == BrushMapperStyle.Empty || Brush.BrushStyle == BrushMapperStyle.None && Brush.Color == Color.Empty)
            {
                return;
            }

            try
            {
                // The brush is built over the bounding rectangle from GetMaxRect and is disposed
                // after the single fill.
                using (System.Drawing.Brush b = Brush.GetBrush(GetMaxRect()))
                {
                    g.FillPolygon(b, AllPoints);
                }
            }
            catch
            {

            }
        }
        #endregion
    }
}
