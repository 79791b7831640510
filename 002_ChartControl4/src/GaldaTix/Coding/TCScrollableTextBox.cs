/*
 * Wraps an existing text box in a user control and lays two custom scroll bars over its right and
 * bottom edges. The constructor moves the text box into the wrapper at 0,0 and gives the wrapper
 * the box's old location, size and anchor. Data flows both ways. Size, text, wheel and scroll
 * events from the box copy its scroll ranges and positions into the custom bars, and a value
 * change on either bar writes back into the box's scroll position. Most refresh paths run three
 * steps in order: ValidateScrollDock for geometry, UpdateVerticalScrollVisibility, then
 * ReloadOwnerValues for ranges.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Common;

using FenvoVo.TickerChartTextBox;

namespace ChartControl4.GaldaTix.Coding
{
    /// <summary>
    /// The control takes over the text box passed to its constructor, so that box should not also
    /// sit in another parent.
    /// </summary>
    public class TCScrollableTextBox : UserControl
    {
        #region Variables

        internal TickerChartTextBox sourceTextBox;

        internal ChartVScrollBar vScroller;

        internal ChartHScrollBar hScroller;

        /// <summary>
        /// Pixels taken off the vertical bar's height, split evenly above and below it.
        /// </summary>
        private int heightPadding;

        #endregion

        #region Properties

        public int HeightPadding
        {
            get { return this.heightPadding; }
            set { this.heightPadding = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// The layout values below are placeholders; the bar sizes are replaced a few lines later
        /// from SystemInformation, and ValidateScrollDock recomputes all bar sizes and positions on
        /// later resizes.
        /// </summary>
        public TCScrollableTextBox(TickerChartTextBox owner)
        {
            sourceTextBox = owner;

            this.vScroller = new ChartVScrollBar();
            this.vScroller.VisibleChanged += OnVScrollVisible;
            this.vScroller.ValueChanged += this.VScrollerOnValueChanged;

            this.hScroller = new ChartHScrollBar();
            // Both bars share one VisibleChanged handler, because showing or hiding either one
            // changes the width of the horizontal bar.
            this.hScroller.VisibleChanged += OnVScrollVisible;
            this.hScroller.ValueChanged += this.HScrollerOnValueChanged;

            //
            // vScroller
            //
            this.vScroller.LargeChange = 10;
            this.vScroller.Location = new System.Drawing.Point(182, 0);
            this.vScroller.Maximum = 100;
            this.vScroller.Minimum = 0;
            this.vScroller.Name = ("akm");
            this.vScroller.Size = new System.Drawing.Size(23, 120);
            this.vScroller.SmallChange = 1;
            this.vScroller.TabIndex = 0;
            this.vScroller.Value = 0;

            //
            // hScroller
            //
            this.hScroller.LargeChange = 0;
            this.hScroller.Location = new System.Drawing.Point(0, 97);
            this.hScroller.Maximum = 0;
            this.hScroller.Minimum = 0;
            this.hScroller.Name = ("akn");
            this.hScroller.Size = new System.Drawing.Size(205, 23);
            this.hScroller.SmallChange = 0;
            this.hScroller.TabIndex = 0;

            //
            // complete size
            //
            this.vScroller.Width = SystemInformation.VerticalScrollBarWidth;
            this.hScroller.Height = SystemInformation.HorizontalScrollBarHeight;

            this.Location = this.sourceTextBox.Location;
            this.Size = this.sourceTextBox.Size;
            this.Anchor = this.sourceTextBox.Anchor;
            this.sourceTextBox.Location = new Point(0, 0);
            this.sourceTextBox.SizeChanged += this.OwnerOnSizeChanged;

            this.sourceTextBox.ShowScrollBars = true;
            this.vScroller.BringToFront();
            this.hScroller.BringToFront();

            this.sourceTextBox.MouseWheel += this.OnSourceTextBoxMouseWheel;
            this.sourceTextBox.Scroll += this.ContentContainerScrollChanged;
            this.sourceTextBox.TextChanged += this.OnSourceTextChanged;

            // In Windows Forms, controls added first are drawn on top, so both bars are added
            // before the text box and cover its edges.
            Controls.Add(vScroller);
            Controls.Add(hScroller);
            Controls.Add(sourceTextBox);
            HeightPadding = 0;
       }

        #endregion

        #region Protected & Private Methods

        /// <summary>
        /// Pushes the bar's value into the text box. The update runs between
        /// DrawingUtils.beginUpdate and endUpdate, while the vertical handler calls Refresh
        /// instead.
        /// </summary>
        private void HScrollerOnValueChanged(object sender, EventArgs e)
        {
            DrawingUtils.beginUpdate(this.sourceTextBox);
            this.sourceTextBox.HorizontalScroll.Value = this.hScroller.Value;
            this.sourceTextBox.UpdateScrollbars();
            DrawingUtils.endUpdate(this.sourceTextBox);
        }

        private void VScrollerOnValueChanged(object sender, EventArgs eventArgs)
        {
            this.sourceTextBox.VerticalScroll.Value = this.vScroller.Value;
            this.sourceTextBox.UpdateScrollbars();
            this.sourceTextBox.Refresh();
        }

        /// <summary>
        /// The box is pinned back to 0,0 before re-docking, because every bar position is computed
        /// from the box's location and size.
        /// </summary>
        private void OwnerOnSizeChanged(object sender, EventArgs eventArgs)
        {
            sourceTextBox.Location = new Point(0, 0);
            ValidateScrollDock();
            UpdateVerticalScrollVisibility();
            ReloadOwnerValues();
        }

        /// <summary>
        /// Only ranges and positions are reloaded here; visibility and geometry are left alone.
        /// </summary>
        private void OnSourceTextBoxMouseWheel(object sender, MouseEventArgs e)
        {
            ReloadOwnerValues();
        }

        public void OnSourceTextChanged(object sender, EventArgs e)
        {
            UpdateVerticalScrollVisibility();
            ReloadOwnerValues();
        }

        private void OnVScrollVisible(object sender, EventArgs e)
        {
            ValidateScrollDock();
        }

        /// <summary>
        /// Uses the bar's own overload that reads the text box directly for horizontal values,
        /// unlike SetHScrollValues. It then restores z-order so the box never covers the bars.
        /// </summary>
        public void ContentContainerScrollChanged(object sender, EventArgs e)
        {
            SetVScrollValues();
            this.hScroller.SetScrollValues(this.sourceTextBox);

            this.vScroller.BringToFront();
            this.hScroller.BringToFront();
            this.sourceTextBox.SendToBack();
        }

        #endregion

        #region Scrollbar Methods

        /// <summary>
        /// Example: for a 205×120 box, a system bar width of 17 and a HeightPadding of 10, the
        /// vertical bar is 19 wide and 110 tall at (186, 5). With it visible, the horizontal bar is
        /// 186 wide and sits on the bottom edge.
        /// </summary>
        private void ValidateScrollDock()
        {
            this.vScroller.Width = SystemInformation.VerticalScrollBarWidth + 2;
            this.vScroller.Height = sourceTextBox.Height - HeightPadding;
            this.hScroller.Height = SystemInformation.HorizontalScrollBarHeight + 2;

            if (vScroller.Visible)
            {
                this.hScroller.Width = sourceTextBox.Width - vScroller.Width;
            }
            else
            {
                this.hScroller.Width = sourceTextBox.Width;
            }
            this.hScroller.Location = new Point(this.sourceTextBox.Location.X, this.sourceTextBox.Height - this.hScroller.Height);

            this.vScroller.Location = new Point(sourceTextBox.Location.X + sourceTextBox.Width - vScroller.Width, sourceTextBox.Location.Y + HeightPadding / 2);
        }

        /// <summary>
        /// Public entry point that runs the full refresh sequence on demand.
        /// </summary>
        public void EnforcePanelValidation()
        {
            this.ValidateScrollDock();
            this.UpdateVerticalScrollVisibility();
            this.ReloadOwnerValues();
        }

        /// <summary>
        /// These hide the base methods and only forward to them; a call made through a base-typed
        /// reference reaches the same code.
        /// </summary>
        public new void SuspendLayout()
        {
            base.SuspendLayout();
        }

        public new void ResumeLayout()
        {
            base.ResumeLayout();
        }

        public new void ResumeLayout(bool layout)
        {
            base.ResumeLayout(layout);
        }

        /// <summary>
        /// Mirrors the text box's native scroll visibility onto the custom bars. It re-docks and
        /// repaints only when either bar's visibility actually changed.
        /// </summary>
        public void UpdateVerticalScrollVisibility()
        {
            bool wasVisible = this.vScroller.Visible;
            bool wasHVisible = this.hScroller.Visible;

            this.vScroller.Visible = sourceTextBox.VerticalScroll.Visible;
            this.hScroller.Visible = sourceTextBox.HorizontalScroll.Visible;

            if (wasVisible != vScroller.Visible || wasHVisible != hScroller.Visible)
            {
                this.ValidateScrollDock();
                this.sourceTextBox.Refresh();
            }
        }

        private void ReloadOwnerValues()
        {
            SetVScrollValues();
            vScroller.BringToFront();


            SetHScrollValues();
            hScroller.BringToFront();
        }

        private void SetHScrollValues()
        {
            // Example: Maximum 500 and Width 205 give 295. The value passed as tempMaximum2 below
            // then reduces to Width minus SmallChange, here 205 − SmallChange.
            int tempMaximum = sourceTextBox.HorizontalScroll.Maximum - sourceTextBox.Width;
            int tempMaximumToZero = sourceTextBox.HorizontalScroll.Maximum;
            int tempMinimumToZero = sourceTextBox.HorizontalScroll.Minimum;
            int tempValue = sourceTextBox.HorizontalScroll.Value;
            int tempMaximum2 = (sourceTextBox.HorizontalScroll.Maximum - tempMaximum) - sourceTextBox.HorizontalScroll.SmallChange;
            int tempSmallChange = sourceTextBox.HorizontalScroll.SmallChange;

            this.hScroller.SetScrollValues(tempValue, tempMaximumToZero, tempMinimumToZero, tempMaximum2, tempSmallChange);
        }

        private void SetVScrollValues()
        {
            // The value passed as tempMaximum2 reduces algebraically to Height minus SmallChange.
            // For example, Maximum 500, Height 120 and SmallChange 1 give tempMaximum 380 and
            // tempMaximum2 119.
            int tempMaximum = sourceTextBox.VerticalScroll.Maximum - sourceTextBox.Height;
            int tempMaximumToZero = sourceTextBox.VerticalScroll.Maximum;
            int tempMinimumToZero = sourceTextBox.VerticalScroll.Minimum;
            int tempValue = sourceTextBox.VerticalScroll.Value;
            int tempMaximum2 = (sourceTextBox.VerticalScroll.Maximum - tempMaximum) - sourceTextBox.VerticalScroll.SmallChange;
            int tempSmallChange = sourceTextBox.VerticalScroll.SmallChange;

            this.vScroller.SetScrollValues(tempValue, tempMaximumToZero, tempMinimumToZero, tempMaximum2, tempSmallChange);
        }

        #endregion

        #region Overrides

        protected override void OnRightToLeftChanged(EventArgs e)
        {
            base.OnRightToLeftChanged(e);
            ValidateScrollDock();
            UpdateVerticalScrollVisibility();
            ReloadOwnerValues();
        }

        /// <summary>
        /// Resizing the wrapper resizes the box to match. When the size really changes, that also
        /// raises the box's SizeChanged and runs OwnerOnSizeChanged, so re-docking can happen
        /// twice.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.sourceTextBox.Size = this.Size;
            this.sourceTextBox.Location = new Point(0, 0);
            this.ValidateScrollDock();
            this.UpdateVerticalScrollVisibility();
            this.ReloadOwnerValues();
        }

        /// <summary>
        /// Before each message, the bars' visibility is synced to the box's native scroll state.
        /// Assigning Visible raises VisibleChanged, which re-docks the bars through
        /// OnVScrollVisible.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            bool wasVisible = this.vScroller.Visible;
            bool wasHVisible = this.hScroller.Visible;

            if (wasVisible != this.sourceTextBox.VerticalScroll.Visible)
            {
                this.vScroller.Visible = this.sourceTextBox.VerticalScroll.Visible;
            }

            if (wasHVisible != this.sourceTextBox.HorizontalScroll.Visible)
            {
                this.hScroller.Visible = this.sourceTextBox.HorizontalScroll.Visible;
            }

            base.WndProc(ref m);
        }

        #endregion
    }
}
