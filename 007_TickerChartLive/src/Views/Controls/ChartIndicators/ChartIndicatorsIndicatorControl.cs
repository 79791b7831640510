/*
 * A single row in an indicator list: it shows an indicator's name, a favorite star, its tag chips
 * and a lock icon when the indicator is not authorized, all painted by drawn sub-controls instead
 * of child windows. The constructor queries ChartIndicatorsService for authorization and favorite
 * state and builds the drawn items. Layout is measured once on the first Paint, because measuring
 * text needs the Graphics object only Paint supplies. Mouse handlers track hover per item, show or
 * hide the favorite tooltip, and turn clicks into IndicatorClicked or FavoriteIndicatorsChanged
 * events, with tag hits tested before the star.
 */
using Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FenvoVo.CustomControls.DrawnControls;
using FenvoVo.ToolTips;
using TickerChartLive.Services.ChartIndicators;
using TickerChartLive.Services.TextTranslation;
using ObtaRia;

namespace TickerChartLive.Views.Controls.ChartIndicators
{
    public class ChartIndicatorsIndicatorControl : UserControl
    {
        
        /// <summary>
        /// Raised when the star is clicked; the args carry only the indicator, and updating the
        /// favorite list is left to the subscriber.
        /// </summary>
        public event EventHandler<ChartIndicatorClickedEventArgs> FavoriteIndicatorsChanged;
        /// <summary>
        /// Raised for a click on a tag chip, with that tag in the args, or for a click anywhere
        /// else outside the star, without a tag.
        /// </summary>
        public event EventHandler<ChartIndicatorClickedEventArgs> IndicatorClicked;
        
        private Color hoverBackColor;
        
        private Image favoriteSelectedImage;
        private Image favoriteUnselectedImage;
        
        /// <summary>
        /// Set only from outside through IsFavorite; click and hover-leave use it to pick the star
        /// image, while Paint and the constructor ask the service instead.
        /// </summary>
        private bool isFavorite = false;
        
        /// <summary>
        /// True when the service reports the indicator as unauthorized; only Paint reads it, to
        /// decide whether the lock icon is drawn.
        /// </summary>
        private bool isLocked = false;
        
        private Image lockImage;
        
        private ChartIndicatorInfo indicatorInfo;
        
        /// <summary>
        /// Computed in PrepareItems, just right of the name label's measured text.
        /// </summary>
        private Rectangle lockRect;
        
        private DrawnImageControl favoriteImageControl;
        private DrawnLabelControl nameLabel;
        /// <summary>
        /// Same order as IndicatorInfo.LstTags; each label's Tag holds its ChartIndicatorTagInfo so
        /// a click can report which tag was hit.
        /// </summary>
        private List<DrawnLabelControl> tagLabels;
        private bool isMouseOver = false;
        /// <summary>
        /// Stays false until the first Paint runs PrepareItems; nothing in this class sets it back,
        /// so later size changes do not recompute positions.
        /// </summary>
        private bool itemsPrepared = false;
        
        public Color HoverBackColor
        {
            get
            {
                return hoverBackColor;
            }
            set
            {
                hoverBackColor = value;
            }
        }
        
        public bool IsFavorite
        {
            get
            {
                return isFavorite;
            }
            set
            {
                isFavorite = value;
            }
        }
        
        public ChartIndicatorInfo IndicatorInfo
        {
            get
            {
                return indicatorInfo;
            }
            private set
            {
                indicatorInfo = value;
            }
        }
        
        public ChartIndicatorsIndicatorControl(ChartIndicatorInfo indicatorInfo)
        {
            this.favoriteSelectedImage = ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Favorite_Selected;
            this.favoriteUnselectedImage = ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Favorite_UnSelected;
            this.IndicatorInfo = indicatorInfo;
            // Item1 of the tuple is the authorization flag; the FeatureType in Item2 is not used
            // here.
            Tuple<bool, FeatureType> value = ChartIndicatorsService.Instance.IsAuthorizedIndicator(indicatorInfo.NameWithParam);
            this.isLocked = !value.Item1;
            this.lockImage = ObtaRia.Main.CurrentTheme.LockIcon_Large;
            // Double buffering with all painting in WM_PAINT avoids flicker, since the whole row
            // is redrawn on every hover change.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // InitDesigner runs after InitializeComponent and needs IndicatorInfo set first,
            // because it reads the name and tags from it.
            this.InitializeComponent();
            this.InitDesigner();
            // Must come after InitDesigner, which creates favoriteImageControl.
            this.favoriteImageControl.Image = (ChartIndicatorsService.Instance.IsFavoriteIndicator(this.IndicatorInfo) ? this.favoriteSelectedImage : this.favoriteUnselectedImage);
            this.HoverBackColor = ObtaRia.Main.CurrentTheme.ChartIndicators_Indicator_Hover_BackColor;
            this.MouseEnter += this.ChartIndicatorsIndicatorControl_MouseEnter;
            this.MouseLeave += this.ChartIndicatorsIndicatorControl_MouseLeave;
            this.MouseMove += this.ChartIndicatorsIndicatorControl_MouseMove;
            this.MouseClick += this.ChartIndicatorsIndicatorControl_MouseClick;
            this.Paint += this.ChartIndicatorsIndicatorControl_Paint;
        }
        
        private void InitDesigner()
        {
            this.favoriteImageControl = new DrawnImageControl();
            this.favoriteImageControl.BorderType = DrawnImageBorderType.RoundedRect;
            this.favoriteImageControl.SizeMode = DrawnImageSizeMode.ActualSize;
            this.nameLabel = new DrawnLabelControl();
            this.nameLabel.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            this.nameLabel.HoverForeColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
            this.nameLabel.IdleForeColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
            this.nameLabel.Alignment = StringAlignment.Near;
            this.nameLabel.LineAlignment = StringAlignment.Near;
            this.nameLabel.Text = this.IndicatorInfo.Name;
            this.tagLabels = new List<DrawnLabelControl>();
            // One chip is built per tag, with the tag kept in Tag so a click can pass it back out.
            using (List<ChartIndicatorTagInfo>.Enumerator enumerator = this.IndicatorInfo.LstTags.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    ChartIndicatorTagInfo current = enumerator.Current;
                    DrawnLabelControl drawnLabelControl = new DrawnLabelControl();
                    drawnLabelControl.Font = ObtaRia.Main.CurrentTheme.XSmallFont.NonResizableFont;
                    drawnLabelControl.IdleForeColor = ObtaRia.Main.CurrentTheme.ChartIndicators_Indicator_Tag_Idle_ForeColor;
                    drawnLabelControl.IdleBackColor1 = ObtaRia.Main.CurrentTheme.ChartIndicators_Indicator_Tag_Idle_BackColor;
                    drawnLabelControl.HoverForeColor = ObtaRia.Main.CurrentTheme.ChartIndicators_Indicator_Tag_Hover_ForeColor;
                    drawnLabelControl.HoverBackColor1 = ObtaRia.Main.CurrentTheme.ChartIndicators_Indicator_Tag_Hover_BackColor;
                    drawnLabelControl.Alignment = StringAlignment.Center;
                    drawnLabelControl.LineAlignment = StringAlignment.Center;
                    drawnLabelControl.Text = current.Text;
                    drawnLabelControl.Tag = current;
                    // The padding widens each chip around its text, so measured chip sizes include
                    // it.
                    drawnLabelControl.Padding = new Padding(5, 2, 5, 2);
                    drawnLabelControl.RoundedRect = true;
                    this.tagLabels.Add(drawnLabelControl);
                }
            }
        }
        
        private void ChartIndicatorsIndicatorControl_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // PrepareItems needs a Graphics to measure text, so layout waits for the first
                // Paint.
                if (!this.itemsPrepared)
                {
                    this.PrepareItems(e.Graphics);
                    this.itemsPrepared = true;
                }
                // Draw order matters: hover background first, then star, tags, name and lock on
                // top of it.
                if (this.isMouseOver)
                {
                    using (SolidBrush b = new SolidBrush(this.HoverBackColor))
                    {
                        e.Graphics.FillRectangle(b, base.ClientRectangle);
                    }
                }
                // The star is always shown for favorites but only on hover otherwise; the favorite
                // state here comes from the service, not the IsFavorite property.
                if (this.isMouseOver || ChartIndicatorsService.Instance.IsFavoriteIndicator(this.IndicatorInfo))
                {
                    this.favoriteImageControl.Draw(e.Graphics);
                }
                // Tag chips are drawn only while the pointer is over the row, yet their rectangles
                // still limit the name width all the time.
                if (this.isMouseOver)
                {
                    using (List<DrawnLabelControl>.Enumerator enumerator = this.tagLabels.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            enumerator.Current.Draw(e.Graphics);
                        }
                    }
                }
                this.nameLabel.Draw(e.Graphics);
                if (this.isLocked)
                {
                    e.Graphics.DrawImageUnscaledAndClipped(this.lockImage, this.lockRect);
                }
            }
            catch (Exception ex)
            {
                // Errors during painting are logged and swallowed so a bad item does not break the
                // surrounding list's paint.
                global::Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }
        
        /// <summary>
        /// Each drawn item is prepared twice: once to learn its measured size, then again at a
        /// position computed from that size so it is vertically centered.
        /// </summary>
        private void PrepareItems(Graphics g)
        {
            int margin = 5;
            // Maximum width passed when preparing each tag chip.
            int value = 200;
            // The star sits 5 pixels from the left edge, centered vertically on its image height.
            Point origin = new Point(margin, this.Height / 2 - this.favoriteImageControl.Image.Height / 2);
            this.favoriteImageControl.Prepare(g, base.ClientRectangle, origin, this.favoriteImageControl.Image.Size);
            Point location = new Point(this.Width - margin, 0);
            // Tags are placed right to left from the last one, each ending 5 pixels left of the
            // previous chip's left edge; e.g. with Width 300 and chips 30 and 40 wide, the last
            // spans 260–290 and the one before it 215–255.
            for (int i = this.tagLabels.Count - 1; i >= 0; i--)
            {
                DrawnLabelControl drawnLabelControl = this.tagLabels[i];
                drawnLabelControl.Prepare(g, base.ClientRectangle, new Point(0, 0), value);
                int labelRight = location.X - margin;
                Rectangle rect = drawnLabelControl.Rect;
                int x = labelRight - rect.Width;
                int height = this.Height / 2;
                rect = drawnLabelControl.Rect;
                Point point = new Point(x, height - rect.Height / 2);
                drawnLabelControl.Prepare(g, base.ClientRectangle, point, value);
                // The next chip's right edge is measured from this chip's left edge.
                location = point;
            }
            int x2 = origin.X;
            Rectangle rect2 = this.favoriteImageControl.Rect;
            // The name starts 5 pixels right of the star; the initial Y of Height is only a
            // placeholder for the measuring pass.
            Point location2 = new Point(x2 + rect2.Width + margin, this.Height);
            // The name may use the space up to the leftmost chip minus a margin; e.g. star at 5
            // and 16 wide gives X 26, and with the leftmost chip at 215 the width is 184. With no
            // tags the limit is Width - 5.
            int width = location.X - location2.X - margin;
            this.nameLabel.Prepare(g, base.ClientRectangle, location2, width);
            int x3 = location2.X;
            int height2 = this.Height / 2;
            rect2 = this.nameLabel.Rect;
            location2 = new Point(x3, height2 - rect2.Height / 2);
            this.nameLabel.Prepare(g, base.ClientRectangle, location2, width);
            ChartIndicatorsIndicatorControl chartIndicatorsIndicatorControl = this;
            int right = this.nameLabel.Rect.Right;
            rect2 = this.nameLabel.Rect;
            // The lock icon is placed at the name's right edge and top, at the icon's natural
            // size.
            chartIndicatorsIndicatorControl.lockRect = new Rectangle(right, rect2.Top, this.lockImage.Width, this.lockImage.Height);
            // DrawingUtils.rtl then adjusts that rectangle using the Arabic flag and the name
            // label's rectangle.
            this.lockRect = DrawingUtils.rtl(GlobalFlags.IsArabic, this.lockRect, this.nameLabel.Rect);
        }

        
        private void ChartIndicatorsIndicatorControl_MouseClick(object sender, MouseEventArgs e)
        {
            ToolTipService.Instance.Hide(ToolTipType.ChartIndicatorsIndicatorControl);
            // Tags are hit-tested before the star, and a tag hit returns at once, so one click
            // raises at most one event.
            for (int i = 0; i < this.tagLabels.Count; i++)
            {
                Rectangle rect = this.tagLabels[i].Rect;
                if (rect.Contains(e.Location))
                {
                    if (this.IndicatorClicked != null)
                    {
                        this.IndicatorClicked(this, new ChartIndicatorClickedEventArgs(this.IndicatorInfo, (ChartIndicatorTagInfo)this.tagLabels[i].Tag));
                    }
                    return;
                }
            }
            Rectangle rect2 = this.favoriteImageControl.Rect;
            if (rect2.Contains(e.Location))
            {
                // The image is chosen from IsFavorite as it stands before subscribers run, and
                // Invalidate follows the event so the repaint sees any favorite change the handler
                // makes.
                this.favoriteImageControl.Image = (this.IsFavorite ? this.favoriteSelectedImage : this.favoriteUnselectedImage);
                if (this.FavoriteIndicatorsChanged != null)
                {
                    this.FavoriteIndicatorsChanged(this, new ChartIndicatorClickedEventArgs(this.IndicatorInfo));
                }
                base.Invalidate();
            }
            else if (this.IndicatorClicked != null)
            {
                this.IndicatorClicked(this, new ChartIndicatorClickedEventArgs(this.IndicatorInfo));
            }
        }
        
        private void ChartIndicatorsIndicatorControl_MouseMove(object sender, MouseEventArgs e)
        {
            Rectangle rect = this.favoriteImageControl.Rect;
            // The IsMouseHover check fires this branch only when the pointer enters the star, so
            // the tooltip is not shown again on every move.
            if (rect.Contains(e.Location) && !this.favoriteImageControl.IsMouseHover)
            {
                this.favoriteImageControl.IsMouseHover = true;
                // While hovered, the selected star is shown whatever the favorite state.
                this.favoriteImageControl.Image = this.favoriteSelectedImage;
                base.Invalidate();
                CustomTextToolTip instance = CustomTextToolTip.Instance;
                string value = StringConstants.ToggleToFavorite;
                bool isFavorite = this.IsFavorite;
                // The number passed depends on whether the indicator is currently marked as
                // favorite, so the same constant yields different tooltip text.
                instance.ToolTipText = TcTextTranslation.ArabizingFormText(value, (!isFavorite) ? 11 : 10);
                ToolTipService.Instance.Show(CustomTextToolTip.Instance, this, this.GetToolTipLocation(this.favoriteImageControl.Rect));
            }
            else if (this.favoriteImageControl.IsMouseHover)
            {
                rect = this.favoriteImageControl.Rect;
                if (!rect.Contains(e.Location))
                {
                    ToolTipService.Instance.Hide(ToolTipType.ChartIndicatorsIndicatorControl);
                    this.favoriteImageControl.IsMouseHover = false;
                    this.favoriteImageControl.Image = (this.IsFavorite ? this.favoriteSelectedImage : this.favoriteUnselectedImage);
                    base.Invalidate();
                }
            }
            // Each chip's hover flag changes only on entry or exit, so repaints happen only on
            // those transitions and not on every move.
            for (int i = 0; i < this.tagLabels.Count; i++)
            {
                rect = this.tagLabels[i].Rect;
                if (rect.Contains(e.Location) && !this.tagLabels[i].IsMouseHover)
                {
                    this.tagLabels[i].IsMouseHover = true;
                    base.Invalidate();
                }
                else if (this.tagLabels[i].IsMouseHover)
                {
                    rect = this.tagLabels[i].Rect;
                    if (!rect.Contains(e.Location))
                    {
                        this.tagLabels[i].IsMouseHover = false;
                        base.Invalidate();
                    }
                }
            }
            // The hand cursor is set on every move anywhere in the row; MouseLeave restores the
            // default.
            this.Cursor = Cursors.Hand;
        }
        
        private Point GetToolTipLocation(Rectangle rect)
        {
            // The tooltip goes 5 pixels above the target rectangle plus its own height, using the
            // shared tooltip instance's current size.
            Point point = new Point(this.ClientRectangle.X + rect.X, this.ClientRectangle.Y + rect.Y - 5 - CustomTextToolTip.Instance.Height);
            if (GlobalFlags.IsArabic)
            {
                // For Arabic the tooltip's right edge is lined up with the rectangle's right edge
                // instead of the left edges.
                point = new Point(point.X + rect.Width - CustomTextToolTip.Instance.Width, point.Y);
            }
            // The point is built in client coordinates and converted to screen coordinates for the
            // tooltip service.
            return base.PointToScreen(point);
        }
        
        private void ChartIndicatorsIndicatorControl_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the row clears the row and star hover flags so the next Paint drops the
            // background, the tags and a non-favorite star.
            ToolTipService.Instance.Hide(ToolTipType.ChartIndicatorsIndicatorControl);
            this.isMouseOver = false;
            this.favoriteImageControl.IsMouseHover = false;
            if (this.Cursor != Cursors.Default)
            {
                this.Cursor = Cursors.Default;
            }
            base.Invalidate();
        }
        
        private void ChartIndicatorsIndicatorControl_MouseEnter(object sender, EventArgs e)
        {
            // Only the flag is set here; the repaint draws the hover background, the tags and the
            // star.
            this.isMouseOver = true;
            base.Invalidate();
        }
        
        /// <summary>
        /// Only the designer container is disposed here; the drawn sub-controls and theme images
        /// are not released by this method.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        
        private IContainer components;
    }
}
