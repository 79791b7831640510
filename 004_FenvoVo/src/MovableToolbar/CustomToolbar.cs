/*
 * Lays out themed toolbar items in a horizontal or vertical strip, measures the strip's own length
 * and moves the items that do not fit into a custom overflow popup that opens from an arrow drawn
 * at the strip's end. Each added item is mapped to an overflow wrapper, or to null for a
 * FlatToolbarSeparator. ValidateOverflowItems later turns the mapping for every item missing from
 * DisplayedItems into entries of that popup. Painting is handed to Common.DrawingUtils.paintMe
 * together with this control, and DoPaintMe is the IPainter entry point that measures, fills and
 * draws the arrow. Setting IsHorizontal or ParentDocking re-applies layout style, padding,
 * drop-down directions and the flip state. Tooltips go through the shared ToolTipService and
 * CustomTextToolTip instances, positioned from the docking side and reading order.
 */
namespace FenvoVo.MovableToolbar
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    using Common;

    using Common.ServerLogger;

    using FenvoVo.Menu;
    using FenvoVo.Menu.Toolbar;
    using FenvoVo.Menu.FlatMenu;
    using FenvoVo.Menu.ContextMenu;
    using FenvoVo.ToolTips;

    using ObtaRia;

    public class CustomToolbar : ToolStrip, IPainter
    {
        #region Declaration(s)
        /// <summary>
        /// Disposed with the control in Dispose when it is not null.
        /// </summary>
        private Container _components = null;
        public const int MAX_LINES_COUNT = 1024;
        /// <summary>
        /// Measured size written by HComputeActualSize and VComputeActualSize: the length along the
        /// strip, with LineSize across it. It stays Size.Empty until the first item is added, the
        /// first paint or an explicit recalculation.
        /// </summary>
        private Size _ActualSize;
        /// <summary>
        /// Gap in pixels put after each visible item (before it in right-to-left), also used as the
        /// leading offset of the measured length; doubled on the last displayed item to clear the
        /// overflow arrow.
        /// </summary>
        protected int _ItemsMargin;
        /// <summary>
        /// Popup listing the wrappers of items that are not displayed; rebuilt from scratch by
        /// ValidateOverflowItems, and its item count decides whether the arrow is drawn at all.
        /// </summary>
        private OverflowContextMenu _MenuOverflow;
        /// <summary>
        /// Client-area rectangle of the arrow from the last overflow paint, used to hit-test mouse
        /// moves and clicks; while it is Rectangle.Empty its zero width makes Contains false for
        /// every point.
        /// </summary>
        private Rectangle _rectOverflow;
        public bool IsCurrentlyDragging;
        /// <summary>
        /// Maps each toolbar item to its overflow wrapper; FlatToolbarSeparator items map to null
        /// so they become menu separators.
        /// </summary>
        private Dictionary<ToolStripItem, ToolStripItem> _wrappersCollection;
        private Color _BackColor;
        private Color _ToolbarBackColor;
        /// <summary>
        /// Hover colours are read from the theme once, at construction; a later theme change does
        /// not reach them.
        /// </summary>
        private Color _hoverBorderColor;
        private Color _hoverBackColor1;
        private Color _hoverBackColor2;
        /// <summary>
        /// Last hovered FlatToolbarItem with non-empty tooltip text, or null; ShowToolTip reads it.
        /// </summary>
        private ToolStripDropDownItem _lastOnHover;
        /// <summary>
        /// Thickness of the strip across its length in pixels, used as the cross size of
        /// ActualSize; default 30.
        /// </summary>
        private int _LineSize;
        /// <summary>
        /// -1 means unset, in which case BarSize falls back to the measured length.
        /// </summary>
        private int _BarSize;
        private bool _fHorizontal;
        /// <summary>
        /// Docking side reported by the holder; drives drop-down directions, flip state and tooltip
        /// placement.
        /// </summary>
        private DockStyle _parentDocking;
        private ToolBarDockHolder _parentHolder;
        private Image _imgOverflow_R;
        private Image _imgOverflow_L;
        /// <summary>
        /// True while the pointer is inside _rectOverflow; DrawOverflow paints the hover gradient
        /// only then.
        /// </summary>
        private bool mouseIsOverOverflowRect;
        /// <summary>
        /// Set by ValidateDockStyleChanged; it changes which overflow icon is used and the
        /// horizontal nudge given to drop-downs.
        /// </summary>
        private bool _flipped;
        #endregion

        #region Ctor & Dtor
        public CustomToolbar()
        {
            this._ActualSize = Size.Empty;
            this._ItemsMargin = 5;
            this._rectOverflow = Rectangle.Empty;
            this._wrappersCollection = new Dictionary<ToolStripItem, ToolStripItem>();
            this._LineSize = 30;
            this._BarSize = -1;
            this._fHorizontal = true;
            // Colours come from Main.CurrentTheme at this moment, so each toolbar keeps the theme
            // that was active when it was created.
            this._BackColor = Main.CurrentTheme.Menu_BackColor;
            this._ToolbarBackColor = Main.CurrentTheme.MainMenu_Toolbar_BackColor;
            this._hoverBorderColor = Main.CurrentTheme.MenuItem_MouseHover_BorderColor;
            this._hoverBackColor1 = Main.CurrentTheme.MenuItem_MouseHover_BackColor1;
            this._hoverBackColor2 = Main.CurrentTheme.MenuItem_MouseHover_BackColor2;

            // This call is required by the Windows.Forms Designer.
            this.InitializeComponent();

            // eliminate flickering
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            // AutoSize is off, so the control's size is set from outside; ActualSize only reports
            // the size the content wants.
            this.AutoSize = false;
            this.TabStop = true;
            this.Dock = DockStyle.Fill;
            this.BackColor = Color.Black;
            this.Padding = new Padding(0);
            this._ActualSize = Size.Empty;
            // Goes through this class's BackColor, so an empty theme colour is replaced by
            // Control.DefaultBackColor.
            this.BackColor = this._BackColor;

            // The base ToolStrip overflow button is turned off; items that do not fit are left out
            // of DisplayedItems, and ValidateOverflowItems moves them into _MenuOverflow instead.
            this.CanOverflow = false;
            this.RenderMode = ToolStripRenderMode.System;
            this.GripStyle = ToolStripGripStyle.Hidden;
            this._MenuOverflow = new OverflowContextMenu();
        }

        protected override void Dispose( bool disposing )
        {
            // The finally block makes base.Dispose run even if disposing the components throws.
            try
            {
                if ( disposing && this._components != null )
                {
                    this._components.Dispose();
                }
            }
            finally
            {
                base.Dispose( disposing );
            }
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CustomToolbar
            // 
            this.ResumeLayout( false );
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Checks if we are right to left
        /// </summary>
        public virtual bool IsRightToLeft
        {
            get
            {
                return this.RightToLeft == RightToLeft.Yes;
            }
        }

        public virtual Size ActualSize
        {
            get
            {
                // Reports the size from the last measurement, not a fresh one; call
                // InforceToolbarSizeRecalculation first if items changed since the last paint.
                return this._ActualSize;
            }
        }

        public int LineSize
        {
            get
            {
                return _LineSize;
            }
            set
            {
                this._LineSize = value;
            }
        }

        public int BarSize
        {
            get
            {
                // An explicit value wins; otherwise the measured length along the current
                // orientation is used, e.g. unset and horizontal with ActualSize 117×30 gives 117.
                if ( _BarSize != -1 )
                {
                    return this._BarSize;
                }
                if ( this._fHorizontal )
                {
                    return this.ActualSize.Width;
                }
                else
                {
                    return this.ActualSize.Height;
                }
            }
            set
            {
                this._BarSize = value;
            }
        }

        public ToolStripItemCollection MenuItems
        {
            get
            {
                return this.Items;
            }
        }

        public bool IsHorizontal
        {
            get
            {
                return this._fHorizontal;
            }
            set
            {
                // Acts only on a real change; because the field starts true, setting true on a new
                // toolbar does not apply the horizontal layout style or padding.
                if ( value != this._fHorizontal )
                {
                    this._fHorizontal = value;
                    this.ValidateOrintationChanged();
                }
            }
        }

        public DockStyle ParentDocking
        {
            set
            {
                // Re-validates on every set, even with the same value; DockStyle.None changes
                // nothing there.
                this._parentDocking = value;
                this.ValidateDockStyleChanged();
            }
            get
            {
                return this._parentDocking;
            }
        }

        public ToolBarDockHolder ParentHolder
        {
            get
            {
                return this._parentHolder;
            }
            set
            {
                this._parentHolder = value;
            }
        }

        /// <summary>
        /// The width of the current overflow icon
        /// </summary>
        public virtual int OverflowArrowSize
        {
            get
            {
                // With no icon for the current direction, the arrow area falls back to 10 pixels.
                if ( this.OverflowIcon == null )
                {
                    return 10;
                }
                return this.OverflowIcon.Width;
            }
        }

        // defualt is 15+5 ( expand bt ) [ 20]
        public virtual int ToolBarExtraPadding
        {
            get
            {
                return 20;
            }
        }

        protected override System.Windows.Forms.Padding DefaultGripMargin
        {
            get
            {
                // Zero grip margin; the grip is hidden by the constructor anyway.
                return new System.Windows.Forms.Padding( 0,
                    0,
                    0,
                    0 );
            }
        }
        public Image Overflow_R_Icon
        {
            get
            {
                return this._imgOverflow_R;
            }
            set
            {
                this._imgOverflow_R = value;
            }
        }
        public Image Overflow_L_Icon
        {
            get
            {
                return this._imgOverflow_L;
            }
            set
            {
                this._imgOverflow_L = value;
            }
        }
        public Image OverflowIcon
        {
            get
            {
                // Picks the icon from reading order and flip state: right-to-left and not flipped,
                // or left-to-right and flipped, gives Overflow_R_Icon; both or neither gives
                // Overflow_L_Icon.
                bool ltr = this.IsRightToLeft;
                if ( this.IsFlipped )
                {
                    ltr = !ltr;
                }

                if ( ltr )
                {
                    return this.Overflow_R_Icon;
                }
                else
                {
                    return this.Overflow_L_Icon;
                }
            }
        }
        /// <summary>
        /// An empty colour stands for the default one, as Windows Forms takes it; Mono's ToolStrip
        /// keeps it and clears the background with it, which shows black.
        /// </summary>
        public new Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value.IsEmpty ? Control.DefaultBackColor : value; }
        }
        public Color ToolbarBackColor
        {
            set
            {
                // Besides the field used to fill the overflow area, the value is also applied as
                // the control's back colour.
                this._ToolbarBackColor = value;
                this.BackColor = value;
            }
            get
            {
                return this._ToolbarBackColor;
            }
        }

        #endregion

        #region Size & Position Validation Utils

        /// <summary>
        /// This method computes the current actual size of the toolbar in the horizontal state
        /// Returns		: none
        /// </summary>
        private void HComputeActualSize()
        {
            // Starts at one margin, then rewrites each visible item's margin so the gap sits on
            // its trailing side, and sums width plus margins, adding the horizontal padding and 2.
            // For margin 5, zero padding and two items 40 and 60 wide: 5 + 45 + 65 + 0 + 2 = 117,
            // so ActualSize becomes 117×LineSize.
            int newWidth = this._ItemsMargin;

            foreach ( ToolStripItem item in this.Items )
            {
                if ( item.Visible )
                {
                    // the item width is the item width + between items margins
                    if ( this.IsRightToLeft )
                    {
                        // Overwriting the margin here also undoes the doubled margin that
                        // ValidateOverflowItems gave the last displayed item, until the next
                        // validation.
                        item.Margin = new Padding( this._ItemsMargin,
                            0,
                            0,
                            0 );
                    }
                    else
                    {
                        item.Margin = new Padding( 0,
                            0,
                            this._ItemsMargin,
                            0 );
                    }

                    newWidth += item.Width +
                        item.Margin.Left +
                        item.Margin.Right;
                }
            }

            // add the padding left and right
            newWidth += this.Padding.Left +
                this.Padding.Right +
                2;

            // set the actual size
            this._ActualSize = new Size( newWidth, this.LineSize );
        }

        /// <summary>
        /// This method computes the current actual size of the toolbar in the vertical state
        /// Returns		: none
        /// </summary>
        private void VComputeActualSize()
        {
            // Same sum along the height, with the gap below each item and LineSize as the width.
            // With the vertical padding 5,5,5,30, margin 5 and two items 24 high: 5 + 29 + 29 + 35
            // + 2 = 100.
            int newHeight = this._ItemsMargin;

            foreach ( ToolStripItem item in this.Items )
            {
                if ( item.Visible )
                {
                    // the item height is the item height + between items margins
                    item.Margin = new Padding( 0,
                        0,
                        0,
                        this._ItemsMargin );

                    newHeight += item.Height +
                        item.Margin.Top +
                        item.Margin.Bottom;
                }
            }

            // add the padding top and bottom
            newHeight += this.Padding.Top + this.Padding.Bottom + 2;

            // set the actual size
            this._ActualSize = new Size( this.LineSize, newHeight );
        }

        #region IPainter Members
        /// <summary>
        /// Runs the base paint, re-measures on every paint, fills a two-pixel band along the bottom
        /// with BackColor, and draws the arrow only when the last ValidateOverflowItems left
        /// entries in the popup.
        /// </summary>
        public virtual void DoPaintMe( PaintEventArgs e )
        {
            base.OnPaint( e );

            if ( this.IsHorizontal )
            {
                this.HComputeActualSize();
            }
            else
            {
                this.VComputeActualSize();
            }

            using ( SolidBrush toolbarBackBrush = new SolidBrush( this.BackColor ) )
            {
                e.Graphics.FillRectangle( toolbarBackBrush,
                    new Rectangle( 0,
                        this.Height - 2,
                        this.Width,
                        2 ) );
            }

            // The popup's contents come from the last validation, so the arrow reflects the state
            // at the last resize or width change, not this paint.
            if ( _MenuOverflow.Items.Count > 0 )
            {
                if ( this._fHorizontal )
                {
                    this.HDrawOverflow( e.Graphics );
                }
                else
                {
                    this.VDrawOverflow( e.Graphics );
                }
            }

        }
        #endregion
        /// <summary>
        /// Rebuilds the popup in the toolbar's item order: every visible item missing from
        /// DisplayedItems contributes its wrapper or a separator; the last displayed item then gets
        /// a doubled trailing margin when horizontal.
        /// </summary>
        public void ValidateOverflowItems()
        {
            // cleanup
            this._MenuOverflow.Items.Clear();

            ArrayList _notDisplayed = new ArrayList();
            // Hidden items are collected first so the second pass can tell whether a
            // FlatToolbarHSeparator is the first of them.
            foreach ( ToolStripItem item in Items )
            {
                if ( !this.DisplayedItems.Contains( item ) )
                {
                    _notDisplayed.Add( item );
                }
            }

            ToolStripItem overflowItem;
            foreach ( ToolStripItem item in _notDisplayed )
            {
                // Items with Visible false are neither displayed nor listed in the overflow.
                if ( item.Visible )
                {
                    // The dictionary indexer throws for an item that never passed through
                    // OnItemAdded, so every item must be added through the Items collection.
                    overflowItem = this._wrappersCollection[ item ];

                    // separators have no wrapper
                    if ( null == overflowItem )
                    {
                        this._MenuOverflow.AddSeparator();
                        continue;
                    }

                    // A FlatToolbarHSeparator that is not the first hidden item becomes a plain
                    // menu separator; as the first hidden item it falls through and its wrapper is
                    // added like any other item.
                    if ( item is FlatToolbarHSeparator && _notDisplayed.IndexOf( item ) != 0 )
                    {
                        this._MenuOverflow.AddSeparator();
                        continue;
                    }
                    this._MenuOverflow.Items.Add( overflowItem );
                }
            }


            // The last item may have a margin for the overflow button
            if ( this.DisplayedItems.Count > 0 )
            {
                // The doubling only happens for horizontal strips; with margin 5 the last
                // displayed item gets 10 pixels on its trailing side (left in right-to-left).
                ToolStripItem lastInDisplay = this.DisplayedItems[ this.DisplayedItems.Count - 1 ];
                if ( this._fHorizontal )
                {
                    if ( this.IsRightToLeft )
                    {
                        lastInDisplay.Margin = new Padding( this._ItemsMargin * 2,
                            0,
                            0,
                            0 );
                    }
                    else
                    {
                        lastInDisplay.Margin = new Padding( 0,
                            0,
                            this._ItemsMargin * 2,
                            0 );
                    }
                }
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Every item gets the hover handlers and triggers a re-measure; it is then registered in
        /// _wrappersCollection, where Dictionary.Add throws if the same item is added twice without
        /// being removed in between.
        /// </summary>
        protected override void OnItemAdded( ToolStripItemEventArgs e )
        {
            base.OnItemAdded( e );

            e.Item.MouseEnter += new EventHandler( this.ItemMouseEntered );
            e.Item.MouseLeave += new EventHandler( this.ItemMouseLeave );

            if ( this._fHorizontal )
            {
                this.HComputeActualSize();
            }
            else
            {
                this.VComputeActualSize();
            }

            ToolStripItem item = e.Item;

            // Extended item
            if ( item is FlatToolbarItem )
            {
                ( item as FlatToolbarItem ).DropDownOpened += new EventHandler( this.ItemDropDownOpened );
                ( item as FlatToolbarItem ).HoverVisible += new EventHandler( this.ItemHoverVisible );
                ( item as FlatToolbarItem ).WidthCalculated += new EventHandler( this.ItemWidthCalculated );
                // FlatToolbarItem gets this toolbar as Owner and three extra event hooks before
                // its wrapper is built; the type checks run in this order, so FlatToolbarItem is
                // tested before FlatToolbarSeparator.
                item.Owner = this;

                // Add the FlatToolbarItem and a wrapper item responsible for presenting it in overflow (different presenting type)
                FlatMenuSubItem wrapper = new FlatOverflowItemAdapter( item ,
                    this._MenuOverflow );
                this._wrappersCollection.Add( item ,
                    wrapper );
                return;
            }
            if ( item is FlatToolbarSeparator )
            {
                // A null value marks the separator; ValidateOverflowItems turns it into
                // AddSeparator.
                this._wrappersCollection.Add( item ,
                    null );
                return;
            }

            // Regular item - may be FlatMenuItem 
            FlatMenuSubItem _wrapper = new FlatOverflowItemAdapter( item ,
                this._MenuOverflow );
            // Any other item type still gets a FlatOverflowItemAdapter, so it can appear in the
            // overflow.
            this._wrappersCollection.Add( item ,
                _wrapper );
        }

        protected override void OnItemRemoved( ToolStripItemEventArgs e )
        {
            base.OnItemRemoved( e );

            if ( this._fHorizontal )
            {
                this.HComputeActualSize();
            }
            else
            {
                this.VComputeActualSize();
            }

            // Only the mapping is dropped; a wrapper already placed in _MenuOverflow stays there
            // until the next ValidateOverflowItems clears the popup.
            this._wrappersCollection.Remove( e.Item );
        }

        protected override void OnSizeChanged( EventArgs e )
        {
            base.OnSizeChanged( e );

            // A resize changes which items fit, so the overflow list is rebuilt after the base has
            // handled the new size.
            this.ValidateOverflowItems();
        }

        public void RecalculateSize()
        {
            // Asks each FlatToolbarItem to recompute its own size, then Refresh repaints right
            // away, which re-measures the toolbar through the paint path.
            foreach ( ToolStripItem item in this.Items )
            {
                if ( item is FlatToolbarItem )
                {
                    ( item as FlatToolbarItem ).RequestCalcaulteSize();
                }
            }
            this.Refresh();
        }

        protected override void OnPaint( PaintEventArgs e )
        {
            // Painting is delegated with this control and the event arguments; the base OnPaint is
            // not called here.
            Common.DrawingUtils.paintMe( this ,
                e );
        }

        private void HDrawOverflow( Graphics g )
        {
            // Right-to-left puts the arrow at the left edge, otherwise at the right edge.
            if ( this.IsRightToLeft )
            {
                this.HRDrawOverflow( g );
            }
            else
            {
                this.HLDrawOverflow( g );
            }
        }

        protected bool IsFlipped
        {
            get
            {
                return _flipped;
            }
            set
            {
                this._flipped = value;
            }
        }

        private void DrawOverflow( Graphics g ,
            Rectangle rect )
        {
            // Horizontal strips shift the background fill 6 pixels inward from the edge (-6
            // left-to-right, +6 right-to-left); vertical ones shift it 6 pixels down.
            int _HorAdjustment = this._fHorizontal ? ( this.IsRightToLeft ? 6 : -6 ) : 0;
            int _VertAdjustment = this._fHorizontal ? 0 : 6;

            // Trace for a left-to-right strip 200 wide with a 10-pixel arrow: rect X is 190, the
            // fill covers X 184 to 194, and a 10-pixel icon is drawn at X 190 - 3 + 5 - 5 = 187.
            using ( SolidBrush background = new SolidBrush( this._ToolbarBackColor ) )
            {
                g.FillRectangle( background ,
                    new Rectangle( rect.X + _HorAdjustment ,
                        rect.Y + _VertAdjustment ,
                        rect.Width ,
                        rect.Height ) );
            }

            if ( this.mouseIsOverOverflowRect )
            {
                Rectangle hoverRectangle = this.getHoverRectangle( rect );
                DrawingUtils.DrawGradientColoredHover( g ,
                    hoverRectangle ,
                    this._hoverBackColor1 ,
                    this._hoverBackColor2 ,
                    this._hoverBorderColor ,
                    2 ,
                    0 ,
                    0 ,
                    0 ,
                    0 );
            }
            if ( this.OverflowIcon != null )
            {
                // DrawImageUnscaledAndClipped keeps the icon at its native size, centred on the
                // arrow area plus half of the same shift used for the fill.
                g.DrawImageUnscaledAndClipped( this.OverflowIcon ,
                    new Rectangle( rect.X + ( _HorAdjustment / 2 ) + ( rect.Width / 2 ) - ( this.OverflowIcon.Width / 2 ),
                        rect.Y + ( _VertAdjustment / 2 ) + ( rect.Height / 2 ) - ( this.OverflowIcon.Height / 2 ) ,
                        this.OverflowIcon.Width ,
                        this.OverflowIcon.Height
                        )
                    );
            }
        }

        private Rectangle getHoverRectangle( Rectangle rect )
        {
            // Horizontal: 3 pixels trimmed at top and bottom and 6 added to the width, extended
            // leftward in left-to-right and rightward from the same X in right-to-left; for rect X
            // 190 this gives X 184, width 16. Vertical: 3 trimmed on each side and 6 added below.
            Rectangle hoverRectangle = new Rectangle();
            if ( this.IsHorizontal )
            {
                hoverRectangle = new Rectangle( rect.X - ( this.IsRightToLeft ? 0 : 6 ) ,
                    rect.Y + 3 ,
                    rect.Width + 6 ,
                    rect.Height - 6 );
            }
            else
            {
                hoverRectangle = new Rectangle( rect.X + 3 ,
                    rect.Y ,
                    rect.Width - 6 ,
                    rect.Height + 6 );
            }
            return hoverRectangle;
        }

        /// <summary>
        /// This method paints the overflow items.
        /// The overflow is painted on the right side of the toolbar.
        /// </summary>
        /// <param name="g">The context of the painting</param>
        private void HLDrawOverflow( Graphics g )
        {
            // The rectangle is stored in the field so later mouse events hit-test the same area
            // that was drawn.
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // Get the rectangle of the drawing area
            this._rectOverflow = new Rectangle( this.Width - this.OverflowArrowSize ,
                0 ,
                this.OverflowArrowSize ,
                this.Height );
            this.DrawOverflow( g ,
                this._rectOverflow );
        }

        private void HRDrawOverflow( Graphics g )
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // Get the rectangle of the drawing area
            this._rectOverflow = new Rectangle( 0 ,
                0 ,
                this.OverflowArrowSize ,
                this.Height );
            this.DrawOverflow( g ,
                this._rectOverflow );
        }

        /// <summary>
        /// This method paints the overflow items.
        /// The overflow is painted on the bottom side of the toolbar.
        /// </summary>
        /// <param name="g">The context of the painting</param>
        private void VDrawOverflow( Graphics g )
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // Get the rectangle of the drawing area
            this._rectOverflow = new Rectangle( 0 ,
                this.Height - this.OverflowArrowSize - this.Padding.Bottom ,
                this.Width ,
                this.OverflowArrowSize );
            this.DrawOverflow( g ,
                this._rectOverflow );
        }

        protected override void OnMouseMove( MouseEventArgs mea )
        {
            base.OnMouseMove( mea );

            // Repaints only when the pointer crosses the arrow boundary, not on every move.
            bool oldPainted = this.mouseIsOverOverflowRect;

            if ( this._rectOverflow.Contains( mea.Location ) )
            {
                this.mouseIsOverOverflowRect = true;
            }
            else
            {
                this.mouseIsOverOverflowRect = false;
            }

            if ( oldPainted != this.mouseIsOverOverflowRect )
            {
                this.Invalidate();
            }
        }

        protected override void OnMouseLeave( EventArgs e )
        {
            // Clears the arrow hover, hides any tooltip and resets every FlatToolbarItem's status
            // before repainting; the base OnMouseLeave is not called here.
            this.mouseIsOverOverflowRect = false;

            ToolTipService.Instance.Hide( ToolTipType.CustomTextToolTip );

            // Loops all menu items to resetStates
            foreach ( ToolStripItem item in this.Items )
            {
                FlatToolbarItem menuItem = item as FlatToolbarItem;
                if ( menuItem != null )
                {
                    menuItem.ResetStatus();
                }
            }

            this.Invalidate();
        }

        protected override void OnMouseClick( MouseEventArgs e )
        {
            base.OnMouseClick( e );

            // Computes the popup origin in this control's client coordinates, which Show(this, p)
            // expects.
            if ( this._rectOverflow.Contains( e.Location ) )
            {
                Point p = Point.Empty;
                // Horizontal strips open the popup at the bottom corner of the arrow: X 0 in
                // right-to-left, X Width otherwise, Y at the arrow's bottom.
                if ( this._fHorizontal )
                {
                    if ( this.IsRightToLeft )
                    {
                        p = new Point( 0 ,
                            this._rectOverflow.Y + this._rectOverflow.Height );
                    }
                    else
                    {
                        p = new Point( this.Width ,
                            this._rectOverflow.Y + this._rectOverflow.Height );
                    }
                }
                else //Right - Left
                {
                    //Expanding buttons upwardes
                    if ( this.IsRightToLeft )
                    {
                        //Left docking on RTL
                        if ( this._parentHolder.PreferredDockedArea.Dock == DockStyle.Left )
                        {
                            // Cases at the arrow's top Y: right-to-left docked Left gives Width +
                            // popup width + 5; right-to-left otherwise gives -5; left-to-right
                            // docked Right gives -(popup width + 5), e.g. -125 for a 120-wide
                            // popup; left-to-right otherwise gives Width + 5.
                            p = new Point( this.Width + _MenuOverflow.Width + 5 ,
                                _rectOverflow.Y );
                        }
                        else
                        {
                            p = new Point( -5 ,
                                _rectOverflow.Y );
                        }
                    }
                    else//Right - Left
                    {
                        if ( this._parentHolder.PreferredDockedArea.Dock == DockStyle.Right )
                        {
                            p = new Point( -1 * ( _MenuOverflow.Width + 5 ) ,
                                _rectOverflow.Y );
                        }
                        else
                        {
                            p = new Point( this.Width + 5 ,
                                _rectOverflow.Y );
                        }
                    }
                }

                // Each adapter gets the sub-menu direction for the current docking, a 5-pixel
                // horizontal nudge (negative when flipped) and the flip flag before the popup
                // opens.
                ToolStripDropDownDirection drpDirection = this.GetOverflowMenuItemDropDownDirection();
                foreach ( object item in _MenuOverflow.Items )
                {
                    FlatOverflowItemAdapter overflowaItem = item as FlatOverflowItemAdapter;
                    if ( overflowaItem != null )
                    {
                        overflowaItem.DropDownDirection = drpDirection;
                        overflowaItem.DropDownXAdjustment = this.IsFlipped ? -5 : 5;
                        overflowaItem.IsFlipped = this.IsFlipped;
                    }
                }
                _MenuOverflow.Show( this ,
                    p );
            }
        }

        #region Seperator / Break manipulation
        /// <summary>
        /// This method adds a delimiter at the end of the toolbar
        /// Returns		:	None 
        /// </summary>
        public void AddSeparator()
        {
            //add the seperator
            this.InsertSeparator( -1 );
        }
        /// <summary>
        /// This method inserts a delimiter
        /// Parameters	:	Positon to insert the seperator, -1 to add it at the end
        /// Returns		:	None 
        /// </summary>
        public void InsertSeparator( int index )
        {
            // -1 appends; any other index goes to Items.Insert, which throws for an index outside
            // the collection. The new separator is registered with a null wrapper in OnItemAdded.
            if ( index == -1 )
            {
                this.Items.Add( new FlatToolbarSeparator() );
            }
            else
            {
                this.Items.Insert( index ,
                    new FlatToolbarSeparator() );
            }
        }
        #endregion Seperator / Break manipulation	

        #region Size's Validation

        /// <summary>
        /// This method recalculates the size of the toolbar
        /// Parameters	:	
        /// Returns		:	
        /// </summary>
        public void InforceToolbarSizeRecalculation()
        {
            // Only re-measures; nothing is invalidated, so no repaint follows.
            if ( this._fHorizontal )
            {
                this.HComputeActualSize();
            }
            else
            {
                this.VComputeActualSize();
            }
        }

        /// <summary>
        /// This method checks the new orintation state of the toolbar
        /// and set the proper mode
        /// Parameters	:	
        /// Returns		:	
        /// </summary>
        private void ValidateOrintationChanged()
        {
            // Horizontal uses padding 5 on every side; vertical keeps 30 at the bottom. Both
            // re-measure and repaint, but the flip state and drop-down directions are refreshed
            // only when ParentDocking is set again.
            if ( this._fHorizontal )
            {
                this.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
                this.Padding = new Padding( 5 );
                this.HComputeActualSize();
            }
            else
            {
                this.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
                this.Padding = new Padding( 5 ,
                    5 ,
                    5 ,
                    30 );
                this.VComputeActualSize();
            }

            this.Invalidate();
        }
        #endregion

        #region Inner item Event Handlering
        private void ItemHoverVisible( object sender ,
            EventArgs e )
        {
            // Only subscribed for FlatToolbarItem in OnItemAdded, so the cast holds; the item's
            // IsMouseHover flag chooses between the enter and leave paths.
            if ( ( sender as FlatToolbarItem ).IsMouseHover )
            {
                this.ItemMouseEntered( sender ,
                    e );
            }
            else
            {
                this.ItemMouseLeave( sender ,
                    e );
            }
        }

        private void ItemWidthCalculated( object sender ,
            EventArgs e )
        {
            // Skipped while the item is already shown as a wrapper in the open overflow list;
            // otherwise the toolbar is re-measured and the overflow list rebuilt.
            if ( !this._MenuOverflow.ConatinesItem( sender as GenericDropDownButton ) )
            {
                // Need to recalc the overflow...
                if ( this._fHorizontal )
                {
                    this.HComputeActualSize();
                }
                else
                {
                    this.VComputeActualSize();
                }

                this.ValidateOverflowItems();
            }

        }

        private void ItemMouseEntered( object sender ,
            EventArgs e )
        {
            // Remembers the item only for a FlatToolbarItem whose tooltip is not ""; a null
            // tooltip passes this test but is rejected by ShowToolTip's IsNullOrEmpty check.
            if ( !( sender is FlatToolbarSeparator ) &&
                sender is FlatToolbarItem && ( sender as FlatToolbarItem ).ItemTooltip != "" )
            {
                this._lastOnHover = sender as ToolStripDropDownItem;
            }
            else
            {
                _lastOnHover = null;
                return;
            }

            this.ShowToolTip();
        }

        private void ItemDropDownOpened( object sender ,
            EventArgs e )
        {
            // A drop-down opening hides the tooltip.
            ToolTipService.Instance.Hide( ToolTipType.CustomTextToolTip );
        }

        private void ShowToolTip()
        {

            // Does nothing unless the last hovered item is a FlatToolbarItem with tooltip text;
            // the bounds are converted to screen coordinates before placement.
            if ( !( this._lastOnHover is FlatToolbarItem ) ||
                string.IsNullOrEmpty( ( this._lastOnHover as FlatToolbarItem ).ItemTooltip ) )
            {
                return;
            }

            CustomTextToolTip.Instance.ToolTipText = ( this._lastOnHover as FlatToolbarItem ).ItemTooltip;
            // No tooltip is shown while the item's drop-down is open.
            if ( !this._lastOnHover.DropDown.Visible )
            {
                ToolTipService.Instance.Show( CustomTextToolTip.Instance ,
                this ,
                GetTooltipShowLocation( this.RectangleToScreen( _lastOnHover.Bounds ) ) );
            }
        }

        /// <summary>
        /// rect is used as given, so it must already be in screen coordinates, as ShowToolTip
        /// provides.
        /// </summary>
        public void ForceShowToolTip( FlatToolbarItem menuItem ,
            Rectangle rect )
        {
            CustomTextToolTip.Instance.ToolTipText = menuItem.ItemTooltip;
            if ( !menuItem.DropDown.Visible )
            {
                ToolTipService.Instance.Show( CustomTextToolTip.Instance ,
                this ,
                GetTooltipShowLocation( rect ) );
            }
        }

        private Point GetTooltipShowLocation(Rectangle rect)
        {
            Point showLocation = Point.Empty;
            if (this.IsHorizontal)
            {
                // Horizontal docked Top: below the strip using the toolbar's Height, e.g. rect
                // (100, 50, 40, 30) and Height 30 give (100, 85). Otherwise: above the item, (100,
                // 50 - 5 - 30) = (100, 15).
                if (ParentDocking == DockStyle.Top)
                    showLocation = new Point(rect.X, (rect.Y + Height) + 5);
                else
                    showLocation = new Point(rect.X, rect.Y - 5 - rect.Height);

                if (this.IsRightToLeft)
                {
                    // Right-to-left aligns the tooltip's right edge with the item's: a 120-wide
                    // tooltip over a 40-wide item moves X from 100 to 20.
                    showLocation = new Point(showLocation.X - (CustomTextToolTip.Instance.Width - rect.Width), showLocation.Y);
                }
            }
            else
            {
                // Vertical: docked Left puts it to the right of the item, (145, 82) for that rect;
                // otherwise to the left, X 100 - 120 - 5 = -25, both 2 pixels below the item.
                if (this.ParentDocking == DockStyle.Left)
                    showLocation = new Point(rect.X + rect.Width + 5, rect.Y + rect.Height + 2);
                else
                    showLocation = new Point(rect.X - CustomTextToolTip.Instance.Width - 5, rect.Y + rect.Height + 2);
            }
            return showLocation;
        }

        private void ItemMouseLeave(object sender, EventArgs e)
        {
            // Hides only for items that could have shown a tooltip, using the same test as
            // ItemMouseEntered.
            if (!(sender is FlatToolbarSeparator)
                && sender is FlatToolbarItem && (sender as FlatToolbarItem).ItemTooltip != "")
            {
                ToolTipService.Instance.Hide(ToolTipType.CustomTextToolTip);
            }
        }
        #endregion


        #region Overflow Context Menu Class
        /// <summary>
        /// Popup holding the overflow wrappers. It keeps a map from each wrapper's toolbar item to
        /// the wrapper, so that a repaint of the toolbar item invalidates its copy in the popup.
        /// </summary>
        public class OverflowContextMenu : InternalFlatContextMenu
        {
            private Dictionary<object, FlatOverflowItemAdapter> _overflowItemsDict;
            public OverflowContextMenu()
                : base( 45 )
            {
                this._overflowItemsDict = new Dictionary<object, FlatOverflowItemAdapter>();
                // Neither image nor check margin is reserved in the overflow list.
                this.ShowImageMargin = false;
                this.ShowCheckMargin = false;
            }
            protected override void OnItemAdded( ToolStripItemEventArgs e )
            {
                base.OnItemAdded( e );
                FlatOverflowItemAdapter flatOverflowItemAdapter = e.Item as FlatOverflowItemAdapter;
                if ( flatOverflowItemAdapter != null )
                {
                    // Subscribes to the original toolbar item's Paint; Dictionary.Add throws if
                    // the same toolbar item's wrapper is added again before being removed.
                    flatOverflowItemAdapter.ToolbarItem.Paint += new PaintEventHandler( this.ItemPainted );
                    this._overflowItemsDict.Add( ( e.Item as FlatOverflowItemAdapter ).ToolbarItem , e.Item as FlatOverflowItemAdapter );
                }

            }

            protected override void OnItemRemoved( ToolStripItemEventArgs e )
            {
                base.OnItemRemoved( e );

                FlatOverflowItemAdapter flatOverflowItemAdapter = e.Item as FlatOverflowItemAdapter;
                if ( flatOverflowItemAdapter != null )
                {
                    // Unsubscribes and drops the mapping, so the original item's repaints stop
                    // reaching a wrapper that has left the popup.
                    flatOverflowItemAdapter.ToolbarItem.Paint -= new PaintEventHandler( this.ItemPainted );
                    this._overflowItemsDict.Remove( ( e.Item as FlatOverflowItemAdapter ).ToolbarItem );
                }
            }

            public override void Show( Point screenLocation )
            {
                // Screen-point showing is routed to NativeShow.
                this.NativeShow( screenLocation );
            }

            public override int ExtraWidthValue
            {
                get
                {
                    // Adds no extra width to the popup.
                    return 0;
                }
            }

            private void ItemPainted( object sender ,
                PaintEventArgs e )
            {
                // Only FlatToolbarItem senders are looked up, and they are only subscribed while
                // in the map.
                if ( sender is FlatToolbarItem )
                {
                    this._overflowItemsDict[ sender ].Invalidate();
                }
            }

            public bool ConatinesItem( GenericDropDownButton item )
            {
                // Linear scan over the popup's items, comparing each wrapper's ToolbarItem with
                // Equals; non-wrapper entries such as separators are skipped.
                foreach ( ToolStripItem _item in this.Items )
                {
                    if ( _item is FlatOverflowItemAdapter &&
                       ( _item as FlatOverflowItemAdapter ).ToolbarItem.Equals( item ) )
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        #endregion

        public void HideTooltip()
        {
            ToolTipService.Instance.Hide( ToolTipType.CustomTextToolTip );
        }

        private ToolStripDropDownDirection GetDropDownDirection()
        {
            // Docked Bottom opens above (AboveLeft in right-to-left, AboveRight otherwise); Top
            // opens below (BelowRight in right-to-left, BelowLeft otherwise); Left opens right,
            // Right opens left; any other docking gives Default.
            switch ( this.ParentDocking )
            {
                case DockStyle.Bottom:
                    return ( this.IsRightToLeft ? ToolStripDropDownDirection.AboveLeft : ToolStripDropDownDirection.AboveRight );
                case DockStyle.Top:
                    return ( this.IsRightToLeft ? ToolStripDropDownDirection.BelowRight : ToolStripDropDownDirection.BelowLeft );

                case DockStyle.Left:
                    return ToolStripDropDownDirection.Right;

                case DockStyle.Right:
                    return ToolStripDropDownDirection.Left;
                default:
                    return ToolStripDropDownDirection.Default;
            }
        }
        private ToolStripDropDownDirection GetOverflowMenuItemDropDownDirection()
        {
            // Sub-menus of overflow entries go Left in right-to-left and Right otherwise when
            // docked Top or Bottom, toward the other side when docked Left or Right, and Default
            // for any other docking.
            switch ( this.ParentDocking )
            {
                case DockStyle.Bottom:
                    return ( this.IsRightToLeft ? ToolStripDropDownDirection.Left : ToolStripDropDownDirection.Right );
                case DockStyle.Top:
                    return ( this.IsRightToLeft ? ToolStripDropDownDirection.Left : ToolStripDropDownDirection.Right );

                case DockStyle.Left:
                    return ToolStripDropDownDirection.Right;

                case DockStyle.Right:
                    return ToolStripDropDownDirection.Left;
                default:
                    return ToolStripDropDownDirection.Default;
            }
        }

        private void ValidateDockStyleChanged()
        {
            // DockStyle.None keeps the previous directions and flip state.
            if ( this.ParentDocking == DockStyle.None )
            {
                return;
            }
            DefaultDropDownDirection = GetDropDownDirection();

            //Need to flip this toolbar horizontaly ...
            if ( this.IsRightToLeft )
            {
                // Flipped only for a vertical strip docked on the side that is trailing in the
                // reading order: Left for right-to-left, Right otherwise. For example a
                // left-to-right vertical strip docked Right is flipped and therefore uses
                // Overflow_R_Icon.
                this.IsFlipped = !this.IsHorizontal && this.ParentDocking == DockStyle.Left;
            }
            else
            {
                this.IsFlipped = !this.IsHorizontal && this.ParentDocking == DockStyle.Right;
            }

            #region Validate inner flatToolbarItems
            foreach ( object item in Items )
            {
                FlatToolbarItem flatToolbarItem = item as FlatToolbarItem;
                if ( flatToolbarItem != null )
                {
                    // Horizontal strips nudge drop-downs 5 pixels down when docked Top and 5 up
                    // otherwise; vertical strips nudge them 5 pixels sideways, negative when
                    // flipped.
                    flatToolbarItem.DropDownDirection = DefaultDropDownDirection;
                    if ( this.IsHorizontal )
                    {
                        flatToolbarItem.DropDownXAdjustment = 0;
                        if ( this.ParentDocking == DockStyle.Top )
                        {
                            flatToolbarItem.DropDownYAdjustment = 5;
                        }
                        else
                        {
                            flatToolbarItem.DropDownYAdjustment = -5;
                        }
                    }
                    else
                    {
                        flatToolbarItem.DropDownYAdjustment = 0;
                        if ( this.IsFlipped )
                        {
                            flatToolbarItem.DropDownXAdjustment = -5;
                        }
                        else
                        {
                            flatToolbarItem.DropDownXAdjustment = 5;
                        }
                    }
                }

                // Checked separately from the FlatToolbarItem case, so an item of both types
                // receives both updates.
                FlatToolbarWideItem flatToolbarWideItem = item as FlatToolbarWideItem;
                if ( flatToolbarWideItem != null )
                {
                    flatToolbarWideItem.Flipped = this.IsFlipped;
                }
            }
            #endregion
        }
        #endregion

        public int ItemsMargin
        {
            get
            {
                return this._ItemsMargin;
            }
        }

        public FlatToolbarItem AddMenuItem( string txt ,
            string toolTipText ,
            Image img ,
            Object pTag ,
            EventHandler eventH )
        {
            // Appends: -1 makes InsertMenuItem add at the end.
            return this.InsertMenuItem( -1 ,
                txt ,
                toolTipText ,
                img ,
                pTag ,
                eventH );
        }

        /// <summary>
        /// An item with no tag and no click handler, for items handled through their drop-down.
        /// </summary>
        public FlatToolbarItem AddMenuItem( string txt ,
            string toolTipText ,
            Image img )
        {
            // Delegates with null tag and handler, so neither is attached.
            return this.AddMenuItem( txt , toolTipText , img , null , null );
        }

        public FlatToolbarItem InsertMenuItem( int index ,
            string txt ,
            string toolTipText ,
            Image img ,
            Object pTag ,
            EventHandler eventH )
        {
            try
            {
                // Builds a FlatToolbarItem using the current theme's toolbar fore colour and
                // normal font, with 2 pixels between image and text.
                FlatToolbarItem item = new FlatToolbarItem();
                // basic items

                item.ItemText = ( txt );
                item.ItemTooltip = ( toolTipText );
                item.TextColor = ( Main.CurrentTheme.MainMenu_Toolbar_ForeColor );
                item.TextFont = ( Main.CurrentTheme.NormalFont );
                item.ImageTextSpacing = ( 2 );
                item.ItemImage = ( img );

                // Right-to-left is forced on the item when GlobalFlags.IsArabic is set,
                // independent of the toolbar's own RightToLeft.
                if ( GlobalFlags.IsArabic )
                {
                    item.RightToLeft = RightToLeft.Yes;
                }

                // do we have a tag for this button?
                if ( pTag != null )
                {
                    item.Tag = ( pTag );
                }

                // do we have an event?
                if ( eventH != null )
                {
                    item.Click += eventH;
                }

                // available
                if ( index == -1 )
                {
                    // Adding through MenuItems runs OnItemAdded, which hooks the item's events and
                    // registers its overflow wrapper.
                    this.MenuItems.Add( item );
                }
                else
                {
                    this.MenuItems.Insert( index ,
                        item );
                }
                return item;
            }
            catch(Exception ex)
            {
                // Any exception, such as an out-of-range index, is logged and null is returned, so
                // callers must check for null.
                ServerLogger.Instance.LogError( ex );
            }

            return null;
        }
    }
}
