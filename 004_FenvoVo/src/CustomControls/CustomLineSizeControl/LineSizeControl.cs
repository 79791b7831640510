/*
 * Shows a strip of four side-by-side cells for line thicknesses 1 to 4 and lets the user pick one.
 * The cells are LineSizeRectangle objects created in InitDesigner, laid out on the first paint by
 * PrepareItems from the control's size, and collected in Items. LineSize holds the chosen
 * thickness. A click sets it from the cell under the mouse and raises LineSizeChanged, while a
 * value assigned from outside is applied to the cells at the next paint. Hover state lives on each
 * cell and is updated by mouse move and leave.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows;
using System.Windows.Forms;

namespace FenvoVo.CustomControls.CustomLineSizeControl
{
    public partial class LineSizeControl : UserControl
    {
        #region Events

        /// <summary>
        /// Backing delegate for LineSizeChanged. The accessors below change it with
        /// compare-and-swap so that concurrent add or remove calls do not lose each other's
        /// handlers.
        /// </summary>
        private LineSizeChangedEventHandler _lineSizeChanged;

        public delegate void LineSizeChangedEventHandler();

        public event LineSizeChangedEventHandler LineSizeChanged
        {
            add
            {
                LineSizeChangedEventHandler oldHandler;
                LineSizeChangedEventHandler handlerInThreadSafeManner = _lineSizeChanged;
                do
                {
                    oldHandler = handlerInThreadSafeManner;
                    var newHandler = (LineSizeChangedEventHandler) Delegate.Combine(oldHandler, value);
                    // CompareExchange stores newHandler only if the field still equals oldHandler,
                    // and it returns what it found there. A mismatch means another thread changed
                    // the field in between, so the loop retries from that value.
                    handlerInThreadSafeManner = Interlocked.CompareExchange(ref _lineSizeChanged, newHandler, oldHandler);
                }
                while (handlerInThreadSafeManner != oldHandler);
            }
            remove
            {
                LineSizeChangedEventHandler oldHandler;
                LineSizeChangedEventHandler handlerInThreadSafeManner = _lineSizeChanged;
                do
                {
                    oldHandler = handlerInThreadSafeManner;
                    var newHandler = (LineSizeChangedEventHandler) Delegate.Remove(oldHandler, value);
                    // Same retry scheme as add, using Delegate.Remove.
                    handlerInThreadSafeManner = Interlocked.CompareExchange(ref _lineSizeChanged, newHandler, oldHandler);
                }
                while (handlerInThreadSafeManner != oldHandler);
            }
        }

        #endregion

        #region Properties

        public LineSizeRectangle SelectedLineSize { get; set; }

        /// <summary>
        /// Returns the first cell, checked in order from smallest to large, whose IsMouseHover is
        /// set, or null when the mouse is over none.
        /// </summary>
        public LineSizeRectangle HoveredLineSize
        {
            get
            {
                if (smallest.IsMouseHover)
                    return smallest;
                if (small.IsMouseHover)
                    return small;
                if (medium.IsMouseHover)
                    return medium;
                if (large.IsMouseHover)
                    return large;
                return null;
            }
        }

        /// <summary>
        /// Subtracted from both width and height when PrepareItems lays out the cells.
        /// </summary>
        private int BorderWidths;

        private int ItemsCount;

        /// <summary>
        /// True until the first paint has run PrepareItems. The cells take the size the control has
        /// at that moment, and later resizes do not lay them out again.
        /// </summary>
        private bool DesignerReady;

        /// <summary>
        /// Thickness exposed to callers; it is kept in step with SelectedLineSize by the click
        /// handler and by UpdateSelectedLineSize during paint.
        /// </summary>
        public int LineSize { get; set; }

        #endregion

        private LineSizeRectangle smallest;

        private LineSizeRectangle small;

        private LineSizeRectangle medium;

        private LineSizeRectangle large;

        private List<LineSizeRectangle> Items;

        /// <summary>
        /// DesignerReady starts true so that the first paint lays out the cells. The double-buffer,
        /// all-painting-in-WM_PAINT and user-paint styles have the control draw itself through its
        /// Paint handler, and ResizeRedraw repaints it on resize.
        /// </summary>
        public LineSizeControl()
        {
            Helpers.RequiredClasses.load();
            DesignerReady = true;
            BorderWidths = 1;
            ItemsCount = 4;
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);
            InitializeComponent();
            InitDesigner();
            Paint += LineSizeControl_Paint;
            MouseClick += LineSizeControl_MouseClick;
            MouseMove += LineSizeControl_MouseMove;
            MouseLeave += LineSizeControl_MouseLeave;
        }

        private void InitDesigner()
        {
            Size = new System.Drawing.Size(225, 33);
            BackColor = Color.Transparent;
            // Starts at 2, matching the small cell that PrepareItems selects.
            LineSize = 2;

            smallest = new LineSizeRectangle();
            smallest.LineSize = 1;
            small = new LineSizeRectangle();
            small.LineSize = 2;
            medium = new LineSizeRectangle();
            medium.LineSize = 3;
            large = new LineSizeRectangle();
            large.LineSize = 4;
            Items = new List<LineSizeRectangle>();
        }

        /// <summary>
        /// Cells must be laid out before SelectedLineSize is read, since it is null until
        /// PrepareItems runs. The four cells are drawn first, and then the selected and hovered
        /// cells are drawn again on top of their neighbours. Any exception is logged rather than
        /// thrown out of the paint handler.
        /// </summary>
        private void LineSizeControl_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (DesignerReady)
                {
                    PrepareItems();
                    DesignerReady = false;
                }

                if (LineSize != SelectedLineSize.LineSize)
                {
                    UpdateSelectedLineSize();
                }

                smallest.Draw(e.Graphics);
                small.Draw(e.Graphics);
                medium.Draw(e.Graphics);
                large.Draw(e.Graphics);

                var frame = SelectedLineSize;
                frame.Draw(e.Graphics);

                var hFrame = HoveredLineSize;
                if (hFrame != null)
                    hFrame.Draw(e.Graphics);

            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void PrepareItems()
        {
            // With the default 225 x 33 size and a border width of 1, each cell is (225 - 1) / 4 =
            // 56 wide and 32 high, placed at x = 0, 56, 112 and 168.
            var width = (Width - BorderWidths)/ItemsCount;
            var height = Height - BorderWidths;

            var rect_1 = new Rectangle(0, 0, width, height);
            smallest.Rectangle = rect_1;
            Items.Add(smallest);

            var rect_2 = new Rectangle(width, 0, width, height);
            small.Rectangle = rect_2;
            Items.Add(small);

            var rect_3 = new Rectangle(2*width, 0, width, height);
            medium.Rectangle = rect_3;
            Items.Add(medium);

            var rect_4 = new Rectangle(3*width, 0, width, height);
            large.Rectangle = rect_4;
            Items.Add(large);

            // For Arabic, each cell's rectangle is passed through DrawingUtils.rtl against the
            // whole drawable area. The order of Items stays smallest to large.
            if (Common.GlobalFlags.IsArabic)
            {
                var container = new Rectangle(0, 0, Width - BorderWidths, Height - BorderWidths);
                foreach (var lsr in Items)
                {
                    lsr.Rectangle = Common.DrawingUtils.rtl(Common.GlobalFlags.IsArabic, lsr.Rectangle, container);
                }
            }

            // The first and last entries of Items get the rounded left and right edges, whatever
            // the placement chosen above.
            Items[0].RoundLeft = true;
            Items[Items.Count - 1].RoundRight = true;

            // The small cell is the initial selection, agreeing with the LineSize of 2 set in
            // InitDesigner.
            SelectedLineSize = small;
            SelectedLineSize.IsClicked = true;

            Invalidate();
        }

        /// <summary>
        /// Unmarks the current cell and marks the first cell whose LineSize equals LineSize. If no
        /// cell matches, SelectedLineSize keeps its previous object.
        /// </summary>
        private void UpdateSelectedLineSize()
        {
            if (SelectedLineSize.LineSize == LineSize)
                return;
            SelectedLineSize.IsClicked = false;
            foreach (var item in Items)
            {
                if (item.LineSize == LineSize)
                {
                    if (item.LineSize == LineSize)
                    {
                        item.IsClicked = true;
                        SelectedLineSize = item;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Makes the cell that contains the click point the selection. If the click lands on the
        /// already selected cell or on no cell, the selection object is unchanged and the method
        /// returns without raising LineSizeChanged. Otherwise LineSize is updated before handlers
        /// run, so they can read the new value.
        /// </summary>
        private void LineSizeControl_MouseClick(object sender, MouseEventArgs e)
        {
            var lastSelection = SelectedLineSize;
            SelectedLineSize.IsClicked = false;
            foreach (var item in Items)
            {
                if (item.Rectangle.Contains(e.Location))
                {
                    item.IsClicked = true;
                    SelectedLineSize = item;
                    break;
                }
            }
            if (SelectedLineSize == lastSelection)
                return;
            LineSize = SelectedLineSize.LineSize;
            Invalidate();
            HandleLineSizeChanged();
        }

        /// <summary>
        /// Every cell receives the mouse position and the same flag by reference. The control is
        /// redrawn once after all four calls, and only if the flag ended up set.
        /// </summary>
        private void LineSizeControl_MouseMove(object sender, MouseEventArgs e)
        {
            var req = false;
            smallest.HandleMouseMove(e.Location, ref req);
            small.HandleMouseMove(e.Location, ref req);
            medium.HandleMouseMove(e.Location, ref req);
            large.HandleMouseMove(e.Location, ref req);
            if (req)
                Invalidate();
        }

        /// <summary>
        /// Clearing hover on every cell makes HoveredLineSize return null, so the next paint
        /// redraws no cell as hovered.
        /// </summary>
        private void LineSizeControl_MouseLeave(object sender, EventArgs e)
        {
            smallest.IsMouseHover = false;
            small.IsMouseHover = false;
            medium.IsMouseHover = false;
            large.IsMouseHover = false;
            Invalidate();
        }

        private void HandleLineSizeChanged()
        {
            // Copying the delegate to a local keeps the null check and the call on the same value,
            // even if a handler is removed on another thread in between.
            var handler = _lineSizeChanged;
            if (handler != null)
                handler();
        }
    }
}
