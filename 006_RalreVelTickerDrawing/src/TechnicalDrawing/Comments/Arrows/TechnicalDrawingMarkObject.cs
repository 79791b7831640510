using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using ObtaRia;
using TickerChartLib;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Comments.Arrows
{
    // Image Based Markers - Mark
    /// <summary>
    /// Represents a Chart Object  
    /// </summary>
    public class ImagedMarkObject : BaseObject
    {
        /// <summary>
        /// Gets the Like Image.
        /// </summary>
        public System.Drawing.Image LikeImage => Main.CurrentTheme.Chart_InteralImage_LikeImage;
        /// <summary>
        /// Gets the DisLike Image.
        /// </summary>
        public System.Drawing.Image DislikeImage => Main.CurrentTheme.Chart_InteralImage_DisLikeImage;
        /// <summary>
        /// Gets the Flag Image.
        /// </summary>
        public System.Drawing.Image FlagImage => Main.CurrentTheme.Chart_InteralImage_FlagImage;
        /// <summary>
        /// Selects the image: 1 like, 2 dislike, 3 flag. Any other value, including the default 0,
        /// yields no image, so hit-testing falls back to IsClickOnHighlight, GetMaxRect to the
        /// base, and Draw paints only the base.
        /// </summary>
        private int markID;

        /// <summary>
        /// Gets or sets an ID representing the Image Mark.
        /// </summary>
        public int MarkID { get => markID; set => markID = value; }
        /// <summary>
        /// Gets the number of Control Points (1).
        /// </summary>
        public override int ControlPointNum => 1;
        /// <summary>
        /// Gets the number of Clicks needed to create the Object (1).
        /// </summary>
        public override int InitNum => 1;

        /// <summary>
        /// Initializes a new instance of the <see cref="ImagedMarkObject"/> class.
        /// </summary>
        public ImagedMarkObject()
        {
            ControlPoints = new ObjectPoint[ControlPointNum];
        }
        /// <summary>
        /// Initializes an Graphical Way instance of the ImagedMarkObject class.
        /// </summary>
        public void InitObj()
        {
            // InitLike, InitDislike and InitFlag each run this first, so re-initialising also
            // drops any earlier control point.
            this.InitPoints = new PointF[] { new PointF(1, 1) };
			this.ControlPoints = new ObjectPoint[ControlPointNum];
        }
        /// <summary>
        /// Initializes a default instance of the <see cref="ImagedMarkObject"/> class.
        /// Item is a Like Thumb.
        /// </summary>
        public void InitLike()
        {
            InitObj();
            MarkID = 1;
        }
        /// <summary>
        /// Initializes a default instance of the <see cref="ImagedMarkObject"/> class.
        /// Item is a DisLike Thumb.
        /// </summary>
        public void InitDislike()
        {
            InitObj();
            MarkID = 2;
        }
        /// <summary>
        /// Initializes a default instance of the <see cref="ImagedMarkObject"/> class.
        /// Item is a Flag.
        /// </summary>
        public void InitFlag()
        {
            InitObj();
            MarkID = 3;
        }
        /// <summary>
        /// Images are read from the current theme on every call, so a theme change shows on the
        /// next draw without re-initialising.
        /// </summary>
        private System.Drawing.Image GetImage()
        {
            switch (MarkID)
            {
                case 1: return LikeImage;
                case 2: return DislikeImage;
                case 3: return FlagImage;
                default: return null;
            }
        }
        /// <summary>
        /// Determines If a Point is inside the Object.
        /// </summary>
        /// <param name="X">Point X value bitmap.</param>
        /// <param name="Y">Point Y value bitmap.</param>
        /// <returns>True If point is inside the Object, False Otherwise.</returns>
        public override bool InObject(float X, float Y)
        {
            System.Drawing.Image i2 = GetImage();
            if (i2 != null)
            {
                PointF ControlPoint = this.ToPointF(ControlPoints[0]);
                // Coordinates are truncated to int as in Draw, so the hit rectangle lines up with
                // the image drawn at its unscaled size.
                RectangleF tTest = new RectangleF(new Point((int)ControlPoint.X, (int)ControlPoint.Y), i2.Size);
                return tTest.Contains(X, Y);
            }
            else
                return this.IsClickOnHighlight(X, Y);
        }
        /// <summary>
        /// Gets the Maxmimum Rect Needed to Calculate the Graphical Way.
        /// </summary>
        public override RectangleF GetMaxRect()
        {
            System.Drawing.Image i2 = GetImage();
            if (i2 != null)
            {
                PointF ControlPoint = this.ToPointF(ControlPoints[0]);
                // Starts 5 px above and left of the image but only grows by 5, so the right and
                // bottom edges match the image. For a 16×16 image at (100,40) this gives
                // (95,35,21,21).
                RectangleF tMaxRect = new Rectangle(new Point((int)ControlPoint.X - 5, (int)ControlPoint.Y - 5), new Size(i2.Width + 5, i2.Height + 5));
                // With an Image set on the object, 50 px more is added on every side; the example
                // becomes (45,-15,121,121).
                if (this.Image != null)
                    tMaxRect.Inflate(50, 50);
                return tMaxRect;
            }
            return base.GetMaxRect();
        }
        /// <summary>
        /// Draws the item on the computer screen.
        /// </summary>
        /// <param name="g">The screen graphics.</param>
        public override void Draw(Graphics g)
        {
            base.Draw(g);
            System.Drawing.Image i2 = GetImage();
            if (i2 != null)
            {
                PointF ControlPoint = this.ToPointF(ControlPoints[0]);
                // Drawn at native size with the control point as the top-left corner; parts
                // outside the clip are cut, not scaled.
                g.DrawImageUnscaledAndClipped(i2, new Rectangle(new Point((int)ControlPoint.X, (int)ControlPoint.Y), i2.Size));
            }
        }
    }

    // Arrow Drawings - Arrows
    /// <summary>
    /// Represents an Arrow Object
    /// </summary>
    public class ArrowsObject : BaseObject
    {
        /// <summary>
        /// An Enumeration Value Listing Possible ArrowType Values that could be Used if ArrowResizePoints are not Present.
        /// </summary>
        public enum ItemType
        {
            /// <summary>
            /// The item is an arrow pointing up.
            /// </summary>
            ArrowUp = 1,
            /// <summary>
            /// The item is an arrow pointing down.
            /// </summary>
            ArrowDown = 2,
            /// <summary>
            /// The item is an arrow pointing right.
            /// </summary>
            ArrowRight = 3,
            /// <summary>
            /// The item is an arrow pointing left.
            /// </summary>
            ArrowLeft = 4,
            /// <summary>
            /// The item is a Thumb pointing up.
            /// </summary>
            ThumUp = 5,
            /// <summary>
            /// The item is a Thumb pointing dow.
            /// </summary>
            ThumDown = 6,
            /// <summary>
            /// The item is a bear or bull flag.
            /// </summary>
            Flag = 7
        }
        private ItemType itemID;
        /// <summary>
        /// Set from the pen width on each Draw and read by GetMaxRect; before the first Draw it
        /// holds the constructor's 5.
        /// </summary>
        private float ArrowSize;
        /// <summary>
        /// Gets or sets the measured text size.
        /// </summary>
        public SizeF textSize;
        /// <summary>
        /// Gets or sets the arrow item to draw.
        /// </summary>
        public ItemType ItemID { get => itemID; set => itemID = value; }
        private float GetArrowLength() => ArrowSize;
        private void SetArrowLength(float v) => ArrowSize = v;
        private PenMapper LinePen1;
        private BrushMapper Brush1;
        /// <summary>
        /// Gets or sets the outline pen of the arrow.
        /// </summary>
        public PenMapper LinePen { get => LinePen1; set => LinePen1 = value; }
        /// <summary>
        /// Gets or sets the Fill Color of the arrow.
        /// </summary>
        public BrushMapper Brush { get => Brush1; set => Brush1 = value; }
        /// <summary>
        /// Gets the number of Control Points (1).
        /// </summary>
        public override int ControlPointNum => 1;
        /// <summary>
        /// Gets the number of Clicks needed to create the Object (1).
        /// </summary>
        public override int InitNum => 1;
        /// <summary>
        /// Polygon from the last Draw. The single-point start value is skipped by InObject, which
        /// then relies on IsClickOnHighlight alone.
        /// </summary>
        private PointF[] ArrowResizePoints;

        /// <summary>
        /// Initializes a new instance of the <see cref="ArrowsObject"/> class.
        /// </summary>
        public ArrowsObject()
        {
            textSize = new SizeF(1, 1);
            LinePen = new PenMapper();
            // default(ItemType) is 0, which names no member, so until an Init method runs Draw's
            // switch matches nothing.
            ItemID = default(ItemType);
            ArrowResizePoints = new PointF[] { new PointF(0, 0) };
            ControlPoints = new ObjectPoint[ControlPointNum];
            Brush = new BrushMapper(Main.CurrentTheme.ChartDrawings_DefaultColor);
            Brush.Alpha = 100;
            SetArrowLength(5f);
        }
        /// <summary>
        /// Determines If a Point is inside the Object.
        /// </summary>
        /// <param name="X">Point X value bitmap.</param>
        /// <param name="Y">Point Y value bitmap.</param>
        /// <returns>True If point is inside the Object, False Otherwise.</returns>
        public override bool InObject(float X, float Y)
        {
            using (GraphicsPath TestPath = new GraphicsPath())
            {
                // A polygon needs more than one point; otherwise the path stays empty and
                // IsVisible returns false.
                if (ArrowResizePoints.Length > 1)
                    TestPath.AddPolygon(ArrowResizePoints);
                return TestPath.IsVisible(new PointF(X, Y)) || IsClickOnHighlight(X, Y);
            }
        }
        /// <summary>
        /// Initializes the ArrowsObject with a specific Item.
        /// </summary>
        /// <param name="item">An ArrowsObject.ItemType value listing possible Items.</param>
        public void InitItem(int item)
        {
            InitPoints = new PointF[] { };
            ControlPoints = new ObjectPoint[ControlPointNum];
            // The cast does not check range; values outside 1 to 7 are stored and match no drawing
            // case.
            ItemID = (ArrowsObject.ItemType)item;
        }
        /// <summary>
        /// Initializes an instance of the chart object graphically up arrow from the pointer location on chart.
        /// </summary>
        public void InitArrowUp()
        {
            InitItem(1);
        }
        /// <summary>
        /// Initializes an instance of the chart object graphically down arrow from the pointer location on chart.
        /// </summary>
        public void InitArrowDown()
        {
            InitItem(2);
        }
        /// <summary>
        /// Initializes an instance of the chart object graphically to right arrow from the pointer location on chart.
        /// </summary>
        public void InitArrowRight()
        {
            InitItem(3);
        }
        /// <summary>
        /// Initializes an instance of the chart object graphically to left arrow from the pointer location on chart.
        /// </summary>
        public void InitArrowLeft()
        {
            InitItem(4);
        }
        /// <summary>
        /// Initializes an instance of the chart object graphically up label from the pointer location on chart.
        /// </summary>
        public void InitThumUp()
        {
            InitItem(5);
        }
        /// <summary>
        /// Initializes an instance of the chart object graphically down label from the pointer location on chart.
        /// </summary>
        public void InitThumDown()
        {
            InitItem(6);
        }
        /// <summary>
        /// Initializes an instance of the chart object graphically flag from the pointer location on chart.
        /// </summary>
        public void InitFlag()
        {
            InitItem(7);
        }
        /// <summary>
        /// Gets the Maxmimum Rect Needed to Calculate the Graphical Way.
        /// </summary>
        public override RectangleF GetMaxRect()
        {
            PointF ControlPoint = this.ToPointF(ControlPoints[0]);
            // A square 12 lengths wide centred on the control point, enough to hold the tip at 5
            // lengths. With length 6 (pen width 1) it spans 72×72 from (X-36, Y-36).
            RectangleF tMaxRect = new RectangleF(
                ControlPoint.X - this.GetArrowLength() * 6,
                ControlPoint.Y - this.GetArrowLength() * 6,
                this.GetArrowLength() * 12,
                this.GetArrowLength() * 12);
            if (this.Image != null)
                tMaxRect.Inflate(50, 50);
            return tMaxRect;
        }
        /// <summary>
        /// Draws the item on the computer screen.
        /// </summary>
        /// <param name="g">The screen graphics.</param>
        public override void Draw(Graphics g)
        {
            base.Draw(g);
            PointF ControlPoint = this.ToPointF(ControlPoints[0]);
            using (Pen p1 = this.LinePen.GetPen())
            {
                // The arrow grows with the outline: pen width 1 gives length 6, pen width 3 gives
                // 8.
                SetArrowLength(5 + p1.Width);
                // A Hollow brush keeps its colour with alpha 0, so the outline is drawn over an
                // invisible fill.
                using (SolidBrush sp = new SolidBrush(Color.FromArgb(Brush.BrushStyle != BrushMapperStyle.Hollow ? this.Brush.Alpha : 0, Brush.Color.R, Brush.Color.G, Brush.Color.B)))
                {
                    switch (ItemID)
                    {
                        case ItemType.ArrowUp:
                            // The control point is the middle of the shaft base. With length 6 the
                            // shaft is 12 wide and 12 tall, the head 30 wide and the tip 30 above.
                            // The last point repeats the first.
                            ArrowResizePoints = new PointF[] { new PointF(ControlPoint.X - GetArrowLength(), ControlPoint.Y ),
                            new PointF(ControlPoint.X + GetArrowLength(), ControlPoint.Y ), new PointF(ControlPoint.X + GetArrowLength(), ControlPoint.Y - GetArrowLength() *2 ), new PointF(ControlPoint.X + GetArrowLength()*2.5f, ControlPoint.Y - GetArrowLength() *2 ), 
                            new PointF(ControlPoint.X , ControlPoint.Y - GetArrowLength()*5 ) , new PointF(ControlPoint.X - GetArrowLength()*2.5f, ControlPoint.Y - GetArrowLength() *2 ),
                            new PointF(ControlPoint.X - GetArrowLength(), ControlPoint.Y - GetArrowLength() *2 ), 
                            new PointF(ControlPoint.X - GetArrowLength(), ControlPoint.Y )};
                            g.FillPolygon(sp, ArrowResizePoints);
                            g.DrawPolygon(p1, ArrowResizePoints);
                            GetArrowLength();
                            break;
                        case ItemType.ArrowDown:
                            // Mirror of ArrowUp: the same shape pointing down, tip 5 lengths below
                            // the control point.
                            ArrowResizePoints = new PointF[] { new PointF(ControlPoint.X - GetArrowLength(), ControlPoint.Y ),
                            new PointF(ControlPoint.X + GetArrowLength(), ControlPoint.Y ), new PointF(ControlPoint.X + GetArrowLength(), ControlPoint.Y + GetArrowLength() *2 ), new PointF(ControlPoint.X + GetArrowLength()*2.5f, ControlPoint.Y + GetArrowLength() *2 ), 
                            new PointF(ControlPoint.X , ControlPoint.Y + GetArrowLength()*5 ) , new PointF(ControlPoint.X - GetArrowLength()*2.5f, ControlPoint.Y + GetArrowLength() *2 ),
                            new PointF(ControlPoint.X - GetArrowLength(), ControlPoint.Y + GetArrowLength() *2 ), 
                            new PointF(ControlPoint.X - GetArrowLength(), ControlPoint.Y )};
                            g.FillPolygon(sp, ArrowResizePoints);
                            g.DrawPolygon(p1, ArrowResizePoints);
                            GetArrowLength();
                            break;
                        case ItemType.ArrowRight:
                            // The up shape turned on its side: shaft base at the control point,
                            // tip 5 lengths to the right.
                            ArrowResizePoints = new PointF[] { new PointF(ControlPoint.X , ControlPoint.Y - GetArrowLength()),
                            new PointF(ControlPoint.X , ControlPoint.Y + GetArrowLength() ), new PointF(ControlPoint.X + GetArrowLength()*2 , ControlPoint.Y + GetArrowLength() ), new PointF(ControlPoint.X + GetArrowLength()*2 , ControlPoint.Y + GetArrowLength()*2.5f ), 
                            new PointF(ControlPoint.X + GetArrowLength()*5 , ControlPoint.Y ) , new PointF(ControlPoint.X + GetArrowLength()*2 , ControlPoint.Y - GetArrowLength()*2.5f ),
                            new PointF(ControlPoint.X + GetArrowLength()*2 , ControlPoint.Y - GetArrowLength() ), 
                            new PointF(ControlPoint.X , ControlPoint.Y - GetArrowLength())};
                            g.FillPolygon(sp, ArrowResizePoints);
                            g.DrawPolygon(p1, ArrowResizePoints);
                            GetArrowLength();
                            break;
                        case ItemType.ArrowLeft:
                            // Mirror of ArrowRight, tip 5 lengths to the left.
                            ArrowResizePoints = new PointF[] { new PointF(ControlPoint.X , ControlPoint.Y - GetArrowLength()),
                            new PointF(ControlPoint.X , ControlPoint.Y + GetArrowLength() ), new PointF(ControlPoint.X - GetArrowLength()*2 , ControlPoint.Y + GetArrowLength() ), new PointF(ControlPoint.X - GetArrowLength()*2 , ControlPoint.Y + GetArrowLength()*2.5f ), 
                            new PointF(ControlPoint.X - GetArrowLength()*5 , ControlPoint.Y ) , new PointF(ControlPoint.X - GetArrowLength()*2 , ControlPoint.Y - GetArrowLength()*2.5f ),
                            new PointF(ControlPoint.X - GetArrowLength()*2 , ControlPoint.Y - GetArrowLength() ), 
                            new PointF(ControlPoint.X , ControlPoint.Y - GetArrowLength())};
                            g.FillPolygon(sp, ArrowResizePoints);
                            g.DrawPolygon(p1, ArrowResizePoints);
                            GetArrowLength();
                            break;
                        case ItemType.ThumUp:
                        case ItemType.ThumDown:
                        case ItemType.Flag:
                            // Thumbs and flags use the theme images, drawn at native size with the
                            // control point as the top-left corner.
                            System.Drawing.Image i2 = ItemID == ItemType.ThumUp ? Main.CurrentTheme.Chart_InteralImage_LikeImage : ItemID == ItemType.ThumDown ? Main.CurrentTheme.Chart_InteralImage_DisLikeImage : Main.CurrentTheme.Chart_InteralImage_FlagImage;
                            if (i2 != null)
                            {
                                Rectangle r = new Rectangle(new Point((int)ControlPoint.X, (int)ControlPoint.Y), i2.Size);
                                ArrowResizePoints = new PointF[] { new PointF(r.Left, r.Top), new PointF(r.Right, r.Top), new PointF(r.Right, r.Bottom), new PointF(r.Left, r.Bottom) };
                                g.DrawImageUnscaledAndClipped(i2, r);
                            }
                            break;
                    }
                }
            }
        }
    }
}
