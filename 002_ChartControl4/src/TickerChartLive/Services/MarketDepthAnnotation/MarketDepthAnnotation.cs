/*
 * Models the market depth annotation on a chart. Each level builds one bid entry and one ask
 * entry, each entry owns one bar, and bars and entries keep a reference to their parent. A bar's
 * Draw stores the rectangle it painted and a wider hit-test rectangle, and GetBarAt reads the
 * hit-test rectangles, so Draw must run before hit testing gives results. Hover flags are set from
 * outside and change how bars and the separate themed bid or ask image are drawn; that image keeps
 * its own rectangle for ContainsPoint.
 */
using System.Drawing;
using TickerChartLib.DataProvider;
using System.Drawing.Text;
using Common.MarketDepth;

namespace TickerChartLive.Services.MarketDepthAnnotation
{
    public class MarketDepthAnnotationBar
    {
        private Color _BackColor;
        public Color BackColor {
            get { return _BackColor; }
            set { _BackColor = value; }
        }

        /// <summary>
        /// Sets the hit-test width, so a bar narrower than this can still be hit across the full
        /// width.
        /// </summary>
        private float _MaxBarWidth;
        public float MaxBarWidth {
            get { return _MaxBarWidth; }
            set { _MaxBarWidth = value; }
        }
        
        private RectangleF _Rect;
        public RectangleF Rect {
            get { return _Rect; }
            private set { _Rect = value; }
        }
        
        private RectangleF _TestingRect;
        public RectangleF TestingRect {
            get { return _TestingRect; }
            private set { _TestingRect = value; }
        }
        
        private MarketDepthAnnotationBidAskInfo _Parent;
        public MarketDepthAnnotationBidAskInfo Parent {
            get { return _Parent; }
            private set { _Parent = value; }
        }
		
        public MarketDepthAnnotationBar(MarketDepthAnnotationBidAskInfo parent)
		{
            IsMouseHover = false;
            this.Parent = parent;
		}

        public void Draw(Graphics g, float location_X, float location_Y, float width, float height) 
        {
            // The bar grows leftwards from location_X: with location_X 300 and width 40 it covers
            // x 260 to 300.
            this.Rect = new RectangleF(location_X - width, location_Y, width, height);
            this.TestingRect = new RectangleF(location_X - this.MaxBarWidth, location_Y, this.MaxBarWidth, height);
            // Inflate is called on the field because RectangleF is a struct, and calling it
            // through the property would change only a copy. With MaxBarWidth 100 and height 10 at
            // location_X 300, the hit area becomes x 196 to 304 and 18 high.
            this._TestingRect.Inflate(4, 4);
            // Hover raises the fill alpha from 100 to 200 and the border alpha from 150 to 255.
            using (SolidBrush brush = new SolidBrush(this.IsMouseHover ? Color.FromArgb(200, this.BackColor) : Color.FromArgb(100, this.BackColor))) {
                g.FillRectangle(brush, this.Rect);
            }
            using (Pen pen = new Pen(this.IsMouseHover ? Color.FromArgb(255, this.BackColor) : Color.FromArgb(150, this.BackColor))) {
                g.DrawRectangle(pen, this.Rect.X, this.Rect.Y, this.Rect.Width, this.Rect.Height);
            }
            // On hover, a dashed guide line runs from x 0 to the bar's left edge at the bar's
            // vertical middle.
            if(this.IsMouseHover) g.DrawLine(this.LinePen, 0, location_Y + height / 2, location_X - width, location_Y + height / 2);
        }

        private bool _IsMouseHover;
        public bool IsMouseHover {
            get { return _IsMouseHover; }
            set { _IsMouseHover = value; }
        }
        
        private Pen _LinePen;
        Pen LinePen {
            get {
                // The pen is created once from BackColor, so a later BackColor change does not
                // recolour the guide line.
                if (this._LinePen == null) {
                    this._LinePen = new Pen(this.BackColor, 2);
                    this._LinePen.DashPattern = new float[] { 5, 6 };
                }
                return this._LinePen;
            }
        }
	}

    public class MarketDepthAnnotationBidAskInfo
    {
        private MarketDepthAnnotationBar _Bar;
        public MarketDepthAnnotationBar Bar {
            get { return _Bar; }
            set { _Bar = value; }
        }
        
        private BidAskFieldsInfo _BidAskField;
        public BidAskFieldsInfo BidAskField {
            get { return _BidAskField; }
            set { _BidAskField = value; }
        }
        
        private MarketDepthAnnotationLevelInfo _Parent;
        public MarketDepthAnnotationLevelInfo Parent {
            get { return _Parent; }
            private set { _Parent = value; }
        }
        
        public MarketDepthAnnotationBidAskInfo(MarketDepthAnnotationLevelInfo parent, MarketDepthLevelType levelType, string levelId)
		{
            this.Parent = parent;
            // The bar is given this entry as its parent, and the field info is built from the
            // level id and type.
            this.Bar = new MarketDepthAnnotationBar(this);
            this.BidAskField = new BidAskFieldsInfo(levelId, levelType);
		}
        
	}

    public class MarketDepthAnnotationLevelInfo
    {
        private MarketDepthAnnotationBidAskInfo _Bid;
        public MarketDepthAnnotationBidAskInfo Bid {
            get { return _Bid; }
            set { _Bid = value; }
        }
        
        private MarketDepthAnnotationBidAskInfo _Ask;
        public MarketDepthAnnotationBidAskInfo Ask {
            get { return _Ask; }
            set { _Ask = value; }
        }
        
        public MarketDepthAnnotationLevelInfo(string levelId)
		{
            this.Bid = new MarketDepthAnnotationBidAskInfo(this, MarketDepthLevelType.Bid, levelId);
            this.Ask = new MarketDepthAnnotationBidAskInfo(this, MarketDepthLevelType.Ask, levelId);
		}

        /// <summary>A level named by its position (1 for the first).</summary>
        public MarketDepthAnnotationLevelInfo(int position) : this(position.ToString())
        {
        }

        /// <summary>
        /// Bid is checked first, so it wins where the inflated rectangles overlap. Before Draw,
        /// both rectangles are empty and this returns null.
        /// </summary>
        public MarketDepthAnnotationBar GetBarAt(float x, float y) {
            if (this.Bid.Bar.TestingRect.Contains(x, y)) return this.Bid.Bar;
            if (this.Ask.Bar.TestingRect.Contains(x, y)) return this.Ask.Bar;
            return null;
        }
	}

    public class MarketDepthAnnotationMoreBarsCircle
    {
        /// <summary>
        /// Picks the ask image for Ask and the bid image for any other value.
        /// </summary>
        private MarketDepthAnnotationLevelType _LevelType;
        
        private float _Location_Y;
        public float Location_Y {
            get { return _Location_Y; }
            set { _Location_Y = value; }
        }
        
        private Rectangle _Rect;

        private bool _IsMouseHover;
        public bool IsMouseHover {
            get { return _IsMouseHover; }
            set { _IsMouseHover = value; }
        }
        
        public MarketDepthAnnotationMoreBarsCircle(MarketDepthAnnotationLevelType levelType)
		{
            this._LevelType = levelType;
		}

        public bool ContainsPoint(float x, float y) {
            // Coordinates are truncated to int. Before the first Draw, the rectangle is empty and
            // no point is inside it.
            return this._Rect.Contains((int)x, (int)y);
        }
        
        public void Draw(Graphics g, TickerChartLib.FormulaArea area)
        {
            Image img = this._LevelType == MarketDepthAnnotationLevelType.Ask ? ObtaRia.Main.CurrentTheme.MarketDepthAnnotation_MoreAskImage : ObtaRia.Main.CurrentTheme.MarketDepthAnnotation_MoreBidImage;
            // Centres the image 30 pixels left of the canvas's right edge, with its top at
            // Location_Y truncated to int.
            this._Rect = new Rectangle(area.Canvas.Rect.Right - 30 - img.Width / 2, (int)this._Location_Y, img.Width, img.Height);

            if (this.IsMouseHover)
            {
                g.DrawImageUnscaledAndClipped(img, this._Rect);
            }
            else {
                Common.DrawingUtils.drawAlphaImage(g, img, this._Rect, 0.7f);
            }
        }
	}
}
