/*
 * A drawing entry placed in a grid, adding a row, column, name and bounding rectangle to
 * clsDrawingInfo. Neither constructor sets these, so they start at zero, null and an empty
 * rectangle.
 */
using System.Drawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

namespace ChartControl4.TechnicalDrawings
{
    public class clsGridDrawingInfo : clsDrawingInfo
    {
        private int mintRow;

        public int Row
        {
            get { return mintRow; }
            set { mintRow = value; }
        }

        private int mintCol;

        public int Col
        {
            get { return mintCol; }
            set { mintCol = value; }
        }

        private string mstrName;

        public string Name
        {
            get { return mstrName; }
            set { mstrName = value; }
        }

        private RectangleF rect;

        public RectangleF Bounds
        {
            get { return rect; }
            set { rect = value; }
        }

        public clsGridDrawingInfo(string text, clsTechnicalDrawingParams param, Image image)
            : base(text, param, image)
        { }

        /// <summary>
        /// Always turns the tooltip on by passing true to the base constructor.
        /// </summary>
        public clsGridDrawingInfo(clsGroupInfo parent, string text, clsTechnicalDrawingParams param, Image image)
            : base(parent, text, param, image, true)
        { }
    }
}
