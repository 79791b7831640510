/*
 * Hosts child controls inside a double-buffered inner panel that scrolls natively with AutoScroll,
 * and overlays two themed custom scroll bars whose visibility and values follow that inner panel's
 * own scroll state. While designTime is true, the Controls property exposes this panel's own
 * collection, so InitializeComponent can place the bars and the inner panel. Once the constructor
 * clears it, Controls hands out the inner panel's collection, so callers' controls land in the
 * scrolling area. Child adds and removes, child moves and resizes, size, right-to-left, wheel and
 * scroll events all funnel into the same steps: ValidateScrollDock lays out,
 * UpdateVerticalScrollVisibility mirrors visibility, and ReloadOwnerValues refreshes the bars.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ObtaRia;
namespace FenvoVo.CustomControls.ChartDrawingProperty 
{
    /// <summary>
    /// The inner panel always fills the whole client area, and the custom bars are laid over its
    /// edges rather than beside it.
    /// </summary>
    public class CustomPanel : MirroredPanel
    {
        #region Fields(3)
        ///<summary>
        ///Component 
        ///</summary>
        private System.ComponentModel.Container components;
        //To hold Controls
        internal DoubleBufferPanel panel_ContentContainer;
        //For Scroll Bars
        internal Common.Controls.VCustomScrollBar verticalScroller;
        internal Common.Controls.HCustomScrollBar horizentalScroller;
        //True while the designer layout is being built
        private bool designTime = true;
        #endregion Fields 

        #region Method(1)
        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The finally block makes base.Dispose run even if disposing the components container
            // throws.
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #endregion Method

        #region Initialize
        /// <summary>
        /// Builds the inner panel and both bars and hooks the inner panel's ControlAdded,
        /// ControlRemoved and Scroll events plus each bar's VisibleChanged. The sizes and locations
        /// set here are only starting values, because ValidateScrollDock overwrites them on every
        /// size change. Controls.Add runs while designTime is still true, so the three controls go
        /// into this panel's own collection. The bars are added before the inner panel, and earlier
        /// entries sit higher in WinForms z-order, so the bars start above the content.
        /// </summary>
        private void InitializeComponent()
        {
            //Initialize Container
            panel_ContentContainer = new DoubleBufferPanel();
            panel_ContentContainer.ControlAdded += new ControlEventHandler(OwnerControlAdded);
            panel_ContentContainer.ControlRemoved += new ControlEventHandler(OwnerControlRemoved);
            panel_ContentContainer.Scroll += new ScrollEventHandler(ContentContainerScrollChanged);

            //Initialize Right VertureScrollBar  
            verticalScroller = new Common.Controls.VCustomScrollBar(panel_ContentContainer);
            verticalScroller.VisibleChanged += new EventHandler(ScollerVisible);
            
            //Initialize Down VertureScrollBar  
            horizentalScroller = new Common.Controls.HCustomScrollBar(panel_ContentContainer);
            horizentalScroller.VisibleChanged += new EventHandler(ScollerVisible);
            

            //Container
            panel_ContentContainer.SuspendLayout();
            this.SuspendLayout();
            panel_ContentContainer.Location = new Point(0, 0);
            panel_ContentContainer.Name = ad.cg.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1833867713);
            panel_ContentContainer.Size = new Size(205, 120);
            panel_ContentContainer.TabIndex = 0;

            //Right VertureScrollBar
            verticalScroller.ActualContentHeight = 0;
            verticalScroller.ActualContentWidth = 0;
            verticalScroller.BackColor = Color.Transparent;
            verticalScroller.LargeChange = 10;
            verticalScroller.Location = new Point(182, 0);
            verticalScroller.MaxValue = 100;
            verticalScroller.MinValue = 0;
            verticalScroller.Name = ad.cg.tE1kD1vbB(-235736382 ^ -235768564);
            verticalScroller.Orientataion = Orientation.Vertical;
            verticalScroller.Size = new Size(23, 120);
            verticalScroller.SmallChange = 1;
            verticalScroller.TabIndex = 0;
            verticalScroller.ThemeArrowMouseIdleColor = Color.Empty;
            verticalScroller.ThemeArrowMouseOverColor = Color.Empty;
            verticalScroller.ThemeBackColor = Color.Empty;
            verticalScroller.ThemeBorderColor = Color.Empty;
            verticalScroller.ThemeDashedEndColor = Color.Empty;
            verticalScroller.ThemeDashesStartColor = Color.Empty;
            verticalScroller.ThemeThumbHoverBackColor = Color.Empty;
            verticalScroller.ThemeThumbIdleBackColor = Color.Empty;
            verticalScroller.Value = 0;
            
            //Down VertureScrollBar
            horizentalScroller.ActualContentHeight = 0;
            horizentalScroller.ActualContentWidth = 0;
            horizentalScroller.BackColor = Color.Transparent;
            horizentalScroller.LargeChange = 0;
            horizentalScroller.Location = new Point(0, 97);
            horizentalScroller.MaxValue = 0;
            horizentalScroller.MinValue = 0;
            horizentalScroller.Name = ad.cg.tE1kD1vbB(-1549677808 ^ -1549710092);
            horizentalScroller.Orientataion = Orientation.Vertical;
            horizentalScroller.Size = new Size(205, 23);
            horizentalScroller.SmallChange = 0;
            horizentalScroller.TabIndex = 0;
            horizentalScroller.ThemeArrowMouseIdleColor = Color.Empty;
            horizentalScroller.ThemeArrowMouseOverColor = Color.Empty;
            horizentalScroller.ThemeBackColor = Color.Empty;
            horizentalScroller.ThemeBorderColor = Color.Empty;
            horizentalScroller.ThemeDashedEndColor = Color.Empty;
            horizentalScroller.ThemeDashesStartColor = Color.Empty;
            horizentalScroller.ThemeThumbHoverBackColor = Color.Empty;
            horizentalScroller.ThemeThumbIdleBackColor = Color.Empty;
            horizentalScroller.Value = 0;
            
            //--------------------------------
            // Add Controls to the CustomPanel
            //--------------------------------
            // Both Scroll Bars
            Controls.Add(horizentalScroller);
            Controls.Add(verticalScroller);
            // Container
            Controls.Add(panel_ContentContainer);

            //Control
            this.Name = ad.cg.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2082631476);
            this.Size = new Size(205, 120);
            panel_ContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion Initialize

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public CustomPanel()
       {
           ae.cw.cyw();
           // Must run before designTime is cleared, or its Controls.Add calls would put the bars
           // inside the scrolling inner panel.
           InitializeComponent();
           // From here on, the Controls property returns the inner panel's collection.
           designTime = false;

           //Get Default Values of ScollBars
           verticalScroller.Owner = panel_ContentContainer;
           // Bar thickness follows the system scroll bar metrics instead of the designer's 23
           // pixels.
           verticalScroller.Width = SystemInformation.VerticalScrollBarWidth;
           horizentalScroller.Owner = panel_ContentContainer;
           horizentalScroller.Height = SystemInformation.HorizontalScrollBarHeight;

           // The inner panel's native AutoScroll computes the scroll range; the custom bars only
           // copy its VerticalScroll/HorizontalScroll visibility and reload their values from it.
           panel_ContentContainer.AutoScroll = true;

           //Get ScrollBar Theme Colors
            verticalScroller.ThemeArrowMouseIdleColor = ObtaRia.Main.CurrentTheme.ScrollBarArrowColorIdle;
           // Theme colours are read from ObtaRia.Main.CurrentTheme once, here in the constructor.
           verticalScroller.ThemeArrowMouseOverColor         = ObtaRia.Main.CurrentTheme.ScrollBarArrowColorHover;
           verticalScroller.ThemeBackColor                   = ObtaRia.Main.CurrentTheme.ScrollBarBackColor;
           verticalScroller.ThemeBorderColor                 = ObtaRia.Main.CurrentTheme.ScrollBarThumbBorderColor;
           verticalScroller.ThemeDashedEndColor              = ObtaRia.Main.CurrentTheme.ScrollBarThumbLineColor2;
           verticalScroller.ThemeDashesStartColor            = ObtaRia.Main.CurrentTheme.ScrollBarThumbLineColor1;
           verticalScroller.ThemeThumbHoverBackColor         = ObtaRia.Main.CurrentTheme.ScrollBarThumbColorMouseOver;
           verticalScroller.ThemeThumbIdleBackColor          = ObtaRia.Main.CurrentTheme.ScrollBarThumbColorIdle;
           verticalScroller.BringToFront();

           horizentalScroller.ThemeArrowMouseIdleColor       = ObtaRia.Main.CurrentTheme.ScrollBarArrowColorIdle;
           horizentalScroller.ThemeArrowMouseOverColor       = ObtaRia.Main.CurrentTheme.ScrollBarArrowColorHover;
           horizentalScroller.ThemeBackColor                 = ObtaRia.Main.CurrentTheme.ScrollBarBackColor;
           horizentalScroller.ThemeBorderColor               = ObtaRia.Main.CurrentTheme.ScrollBarThumbBorderColor;
           horizentalScroller.ThemeDashedEndColor            = ObtaRia.Main.CurrentTheme.ScrollBarThumbLineColor2;
           horizentalScroller.ThemeDashesStartColor          = ObtaRia.Main.CurrentTheme.ScrollBarThumbLineColor1;
           horizentalScroller.ThemeThumbHoverBackColor       = ObtaRia.Main.CurrentTheme.ScrollBarThumbColorMouseOver;
           horizentalScroller.ThemeThumbIdleBackColor        = ObtaRia.Main.CurrentTheme.ScrollBarThumbColorIdle;
           horizentalScroller.BringToFront();

           //Opposite Scroll Bars
           verticalScroller.OppositeScroll = horizentalScroller;
           // Each bar gets a reference to the other through OppositeScroll, in both directions.
           horizentalScroller.OppositeScroll = verticalScroller;

           //Use container And Load Values when container Scroll By Mouse
           panel_ContentContainer.MouseWheel += new MouseEventHandler(containerMouseWheel);
        }
        #region ContainerMouseWheel
        /// <summary>
        /// Wheel scrolling moves the inner panel directly, so the bars reload their values from it
        /// afterwards.
        /// </summary>
        private void containerMouseWheel(object sender, MouseEventArgs e)
        {
            ReloadOwnerValues();
        }
        #endregion ContainerMouseWheel

        #endregion Constructor

        #region ItemEvents

        /// <summary>
        /// These three handlers are attached to every child in OwnerControlAdded, so any child
        /// move, resize or layout rechecks bar visibility.
        /// </summary>
        private void itemLocationChanged(object sender, EventArgs e)
        {
            UpdateVerticalScrollVisibility();
        }
        private void itemSizeChanged(object sender, EventArgs e)
        {
            UpdateVerticalScrollVisibility();
        }
        private void layoutRectChanged(object sender, EventArgs e)
        {
            UpdateVerticalScrollVisibility();
        }
        #endregion ItemEvents

        #region OwnerControlEvents
        /// <summary>
        /// Treats the last entry of the inner panel's collection as the control that was just
        /// added, and hooks its LocationChanged, SizeChanged and Layout events before re-syncing
        /// the bars.
        /// </summary>
        public void OwnerControlAdded(object sender, EventArgs e)
        {
            panel_ContentContainer.Controls[panel_ContentContainer.Controls.Count - 1].LocationChanged += new EventHandler(this.itemLocationChanged);
            panel_ContentContainer.Controls[panel_ContentContainer.Controls.Count - 1].SizeChanged += new EventHandler(this.itemSizeChanged);
            panel_ContentContainer.Controls[panel_ContentContainer.Controls.Count - 1].Layout += new LayoutEventHandler(this.layoutRectChanged);
            UpdateVerticalScrollVisibility();
            ReloadOwnerValues();
        }

        /// <summary>
        /// Only re-syncs visibility and values; the handlers attached to the removed control are
        /// not detached here.
        /// </summary>
        public void OwnerControlRemoved(object sender, EventArgs e)
        {
            UpdateVerticalScrollVisibility();
            ReloadOwnerValues();
        }
        #endregion OwnerControlEvents

        #region ResetLayout And Events

        /// <summary>
        /// Flipping direction moves the vertical bar between the left and right edges, so layout is
        /// redone before visibility and values.
        /// </summary>
        protected override void OnRightToLeftChanged(EventArgs e)
        {
            base.OnRightToLeftChanged(e);
            // Re Arrange dock = right for ScollingPane RightToLeft
            ValidateScrollDock();
            UpdateVerticalScrollVisibility();
            ReloadOwnerValues();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            ValidateScrollDock();
            UpdateVerticalScrollVisibility();
            ReloadOwnerValues();

        }
        /// <summary>
        /// Sizes the inner panel to the full client area, then docks the bars. The vertical bar
        /// spans the full height, and the horizontal bar sits along the bottom, narrowed by the
        /// vertical bar's width when that bar is visible. Example: at width 205, height 120, with a
        /// 17-pixel vertical bar and a 17-pixel horizontal bar, the horizontal bar is 188 wide at
        /// (0,103) left-to-right or (17,103) right-to-left. The vertical bar is at (188,0) or
        /// (0,0).
        /// </summary>
        private void ValidateScrollDock()
        {
            //Container (Without Scroll)
            panel_ContentContainer.Width = this.Width;
            panel_ContentContainer.Height = this.Height;
            panel_ContentContainer.Location = new Point(0, 0);
            
            //Vertical Scroll Bar (Right)
            verticalScroller.Width = SystemInformation.VerticalScrollBarWidth;
            verticalScroller.Height = this.Height;
            
            //Horizontal Scroll Bar (Bottom)
            horizentalScroller.Height = SystemInformation.HorizontalScrollBarHeight;
            // The horizontal bar is shortened only when the vertical bar is showing, so the two
            // bars never overlap in the corner.
            if (verticalScroller.Visible)
            {
                horizentalScroller.Width = this.Width - verticalScroller.Width;
                if (RightToLeft == RightToLeft.Yes)
                {
                    horizentalScroller.Location = new Point(verticalScroller.Width, this.Height - horizentalScroller.Height);
                }
                else
                {
                    horizentalScroller.Location = new Point(0, this.Height - horizentalScroller.Height);
                }
            }
            else
            {
                horizentalScroller.Width = this.Width;
                horizentalScroller.Location = new Point(0, this.Height - horizentalScroller.Height);
            }
            //RTL Setting
            if (RightToLeft == RightToLeft.Yes)
            {
                verticalScroller.Location = new Point(0, 0);
            }
            else
            {
                verticalScroller.Location = new Point(this.Width - verticalScroller.Width, 0);
            }
        }


        /// <summary>
        /// Copies the inner panel's native vertical and horizontal scroll visibility onto the
        /// custom bars, and redoes layout and repaints only when at least one of them actually
        /// changed.
        /// </summary>
        public void UpdateVerticalScrollVisibility()
        {
            bool tmpv = verticalScroller.Visible;
            bool tmph = horizentalScroller.Visible;
            verticalScroller.Visible = panel_ContentContainer.VerticalScroll.Visible;
            horizentalScroller.Visible = panel_ContentContainer.HorizontalScroll.Visible;
            if ((tmpv != verticalScroller.Visible) || (tmph != horizentalScroller.Visible))
            {
                ValidateScrollDock();
                panel_ContentContainer.Refresh();
            }
        }
        /// <summary>
        /// Raises each bar to the top of the z-order before reloading it, so a newly added child
        /// cannot end up drawn over the bar.
        /// </summary>
        private void ReloadOwnerValues()
        {
            verticalScroller.BringToFront();
            verticalScroller.LoadValuesFromOwner();
            horizentalScroller.BringToFront();
            horizentalScroller.LoadValuesFromOwner();
        }
        /// <summary>
        /// Fires whenever either bar is shown or hidden, including from WndProc and
        /// UpdateVerticalScrollVisibility, so the horizontal bar's width and offset track the
        /// vertical bar.
        /// </summary>
        public void ScollerVisible(object sender, EventArgs e)
        {
            ValidateScrollDock();
        }
        /// <summary>
        /// Keeps both bars' values in step when the inner panel scrolls natively.
        /// </summary>
        public void ContentContainerScrollChanged(object sender, EventArgs e)
        {
            verticalScroller.LoadValuesFromOwner();
            horizentalScroller.LoadValuesFromOwner();
           
        }

        #endregion ResetLayout And Events
        #region WndProc
        /// <summary>
        /// On every message to this panel, brings the custom bars' visibility in line with the
        /// inner panel's native bars before normal handling; each actual change raises
        /// VisibleChanged and so re-docks the bars.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (verticalScroller.Visible != panel_ContentContainer.VerticalScroll.Visible)
            {
                verticalScroller.Visible = panel_ContentContainer.VerticalScroll.Visible;
            }
            if (horizentalScroller.Visible != panel_ContentContainer.HorizontalScroll.Visible)
            {
                horizentalScroller.Visible = panel_ContentContainer.HorizontalScroll.Visible;
            }
            base.WndProc(ref m);
        }
        #endregion WndProc
        #region TESHParameter
        /// <summary>
        /// Property to return contaniner Panel Controls Collection when offten used for Control adding
        /// </summary>
        public System.Windows.Forms.Control.ControlCollection Controls
        {
            get
            {
                // Only true while InitializeComponent runs inside the constructor.
                if (designTime)
                {
                    return base.Controls;
                }
                else
                {
                    return panel_ContentContainer.Controls;
                }
            }
        }
        /// <summary>
        /// Direct access to the inner scrolling panel, for callers that need its properties rather
        /// than just its controls.
        /// </summary>
        public DoubleBufferPanel ContentContainer
        {
            get
            {
                return panel_ContentContainer;
            }
        }
        public Common.CustomScrollBar VerticalScroll
        {
            get
            {
                return verticalScroller;
            }
        }
        public Common.CustomScrollBar HorizentalScroll
        {
            get
            {
                return horizentalScroller;
            }
        }
        #endregion TESHParameter

        #region SuspendLayout

        /// <summary>
        /// Lets callers force the full re-sync in order: layout first, then visibility, which may
        /// re-dock again, then bar values.
        /// </summary>
        public void EnforcePanelValidation()
        {
            ValidateScrollDock();
            UpdateVerticalScrollVisibility();
            ReloadOwnerValues();
        }
        /// <summary>
        /// Hides Control.SuspendLayout, so it applies only through a CustomPanel reference. Besides
        /// suspending layout, it sets SuspendOnScroll to false on both bars, and both ResumeLayout
        /// overloads set it back to true.
        /// </summary>
        public void SuspendLayout()
        {
            base.SuspendLayout();
            horizentalScroller.SuspendOnScroll = false;
            verticalScroller.SuspendOnScroll = false;
        }
        public void ResumeLayout()
        {
            base.ResumeLayout();
            horizentalScroller.SuspendOnScroll = true;
            verticalScroller.SuspendOnScroll = true;
        }
        public void ResumeLayout(bool layout)
        {
            base.ResumeLayout(layout);
            horizentalScroller.SuspendOnScroll = true;
            verticalScroller.SuspendOnScroll = true;
        }
        #endregion SuspendLayout
    }
}
