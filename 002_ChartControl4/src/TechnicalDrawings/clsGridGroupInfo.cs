/*
 * A drawing group whose icons come from one bitmap split into ColumnsCount equal-width columns; it
 * holds grid drawing entries in the inherited DrawingInfos list.
 */
using System.Drawing;

namespace ChartControl4.TechnicalDrawings
{
    public class clsGridGroupInfo : clsGroupInfo
    {
        private Image _IconsBitmap;

        public Image IconsBitmap
        {
            get { return _IconsBitmap; }
            set { _IconsBitmap = value; }
        }

        private int _ColumnsCount;

        public int ColumnsCount
        {
            get { return _ColumnsCount; }
            set { _ColumnsCount = value; }
        }

        /// <summary>
        /// Uses integer division: a bitmap 160 pixels wide with 8 columns gives 20. IconsBitmap
        /// must be set and ColumnsCount must not be zero.
        /// </summary>
        public int ColumnWidth
        {
            get
            {
                return IconsBitmap.Width / ColumnsCount;
            }
        }

        private int iconsize;

        public int IconSize
        {
            get { return iconsize; }
            set { iconsize = value; }
        }

        public clsGridGroupInfo(string name, Image image)
            :base(name, image)
        { }
        
        public void AddDrawing(clsGridDrawingInfo drawing)
        {
          // Goes into the same list as AddDrawings, so grid and plain entries can be mixed.
          DrawingInfos.Add(drawing);
        }
    }
}
