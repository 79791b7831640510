/*
 * Implements a panel with a custom-drawn title strip that holds one clickable title per tab page
 * plus optional image buttons, above a child panel that hosts the page controls. Adding, removing
 * or inserting pages, title changes and resizing mark the layout dirty; the next paint then places
 * the buttons from the right edge, lays the titles out in the remaining width, and draws
 * everything. Releasing the mouse over a title selects that page and raises ActiveTapChanged,
 * while dragging with the left button moves MoveForm when one is set. Selection is kept in each
 * page's IsSelected flag rather than in a field here.
 */
namespace FenvoVo.CustomControls.CustomTabControl
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    using Common;
    using Common.ServerLogger;

    using FenvoVo.ToolTips;

    using ObtaRia;


    public class CustomTabControl : Panel
    {

        /// <summary>
        /// Raised only when a title click changes the selected index; the ActiveTabPage,
        /// ActiveTabPageWithoutEvents and ActiveTabPageIndex setters all pass fireEvent false.
        /// </summary>
        public event EventHandler ActiveTapChanged;

        #region Private members

        private bool _IsTabsCentered;
        private bool _ShowTitleBorder;
        private Color _BackColor;
        private Color _TitleBackColor;
        private Color _BorderColor;
        private bool _ShowBorder;
        private int _TitleHeight;
        private int _SpacingBetweenTabs;
        /// <summary>
        /// Form moved by left-button drags on this control; null disables dragging.
        /// </summary>
        private Form _MoveForm;
        private bool _Mirrored;
        private List<CustomTabPage> _TabPages;
        /// <summary>
        /// Holds every page control. It starts one pixel below the title strip and is inset one
        /// pixel left, right and bottom, and ArrangeTabs recomputes these bounds on each relayout.
        /// </summary>
        private Panel _CurrentTabPagePanel;
        private bool _DidDrag;
        bool _AreButtonsOrTabsChanged;
        /// <summary>
        /// Press point in control coordinates. Because the control moves with the form, each move's
        /// offset from it is the incremental drag, and _DidDrag records that the form moved so the
        /// release is not treated as a click.
        /// </summary>
        private Point _DragLocation;
        /// <summary>
        /// Order matters: ArrangeButtons places them right to left, and ArrangeTabs uses the last
        /// one as the limit for the titles.
        /// </summary>
        private List<CustomTabControl_TitleButton> _TitleButtons;

        private bool AreButtonsOrTabsChanged
        {
            // Setting true requests a full repaint; OnPaint reruns the layout once and clears the
            // flag, so several changes between paints cost one relayout.
            set { _AreButtonsOrTabsChanged = value; if (_AreButtonsOrTabsChanged) Invalidate(); }
            get { return _AreButtonsOrTabsChanged; }
        }
        #endregion Private members

        #region Public properties

        public bool IsTabsCentered
        {
            get
            {
                return _IsTabsCentered;
            }
            set
            {
                _IsTabsCentered = value;
            }
        }

        public bool ShowTitleBorder
        {
            get
            {
                return _ShowTitleBorder;
            }
            set
            {
                _ShowTitleBorder = value;
            }
        }

        /// <summary>
        /// Hides the inherited BackColor; only OnPaint reads it, to fill the area below the title
        /// strip.
        /// </summary>
        public Color BackColor
        {
            get
            {
                return _BackColor;
            }
            set
            {
                _BackColor = value;
            }
        }

        public Color TitleBackColor
        {
            get
            {
                return _TitleBackColor;
            }
            set
            {
                _TitleBackColor = value;
            }
        }

        public Color BorderColor
        {
            get
            {
                return _BorderColor;
            }
            set
            {
                _BorderColor = value;
            }
        }

        public bool ShowBorder
        {
            get
            {
                return _ShowBorder;
            }
            set
            {
                _ShowBorder = value;
            }
        }

        public int TitleHeight
        {
            get
            {
                return _TitleHeight;
            }
            set
            {
                _TitleHeight = value;
            }
        }

        public int SpacingBetweenTabs
        {
            get
            {
                return _SpacingBetweenTabs;
            }
            set
            {
                _SpacingBetweenTabs = value;
            }
        }

        public Form MoveForm
        {
            get
            {
                return _MoveForm;
            }
            set
            {
                _MoveForm = value;
            }
        }

        public bool Mirrored
        {
            get { return _Mirrored; }
            set { _Mirrored = value; }
        }
        #endregion Public properties

        public CustomTabPage ActiveTabPage
        {
            get
            {
                // Returns the first page whose IsSelected is set, or null when none is, for
                // example after the selected page was removed.
                foreach (CustomTabPage page in _TabPages)
                {
                    if (page.IsSelected)
                        return page;
                }
                return null;
            }
            set
            {
                SetActiveTabPage(value, false);
            }
        }

        public CustomTabPage ActiveTabPageWithoutEvents
        {
            get
            {
                foreach (CustomTabPage page in _TabPages)
                {
                    if (page.IsSelected)
                        return page;
                }
                return null;
            }
            // Behaves the same as the ActiveTabPage setter: no event is raised by either.
            set { SetActiveTabPage(value, false); }
        }

        public int ActiveTabPageIndex
        {
            get
            {
                for (int i = 0; i < _TabPages.Count; i++)
                {
                    if (_TabPages[i].IsSelected)
                        return i;
                }
                return -1;
            }
            set
            {
                // SetActiveTabIndex does not mark the layout dirty, unlike SetActiveTabPage. An
                // out-of-range index deselects every page, and the getter then returns -1.
                SetActiveTabIndex(value, false);
            }
        }

        public List<CustomTabPage> GetTabPages()
        {
            // Returns the live list; adding to it directly skips the panel, the TitleChanged
            // subscription and the relayout.
            return _TabPages;
        }

        #region Constructor


        public CustomTabControl()
        {
            // Starts dirty so the first paint lays everything out.
            _AreButtonsOrTabsChanged = true;
            _DragLocation = Point.Empty;
            _TitleButtons = new List<CustomTabControl_TitleButton>();
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            BackColor = ObtaRia.Main.CurrentTheme.Chart_Properties_Window_BackColor;
            TitleBackColor = Color.Transparent;
            ShowBorder = true;
            BorderColor = ObtaRia.Main.CurrentTheme.BorderColor;
            TitleHeight = 42;
            SpacingBetweenTabs = 23;

            _TabPages = new List<CustomTabPage>();
            _CurrentTabPagePanel = new Panel();
            // Sized from the default size at construction; ArrangeTabs recomputes these bounds
            // from the real size.
            _CurrentTabPagePanel.Location = new Point(1, TitleHeight + 1);
            _CurrentTabPagePanel.Size = new Size(this.Width - (_CurrentTabPagePanel.Left * 2), this.Height - _CurrentTabPagePanel.Top - 1);
            this.Controls.Add(_CurrentTabPagePanel);

            SizeChanged += OnSizeChanged;
            MouseMove += TitlePanel_MouseMove;
            MouseLeave += TitlePanel_MouseLeave;
            MouseUp += TitlePanel_MouseUp;
            MouseDown += TitlePanel_MouseDown;
            Paint += OnPaint;

        }

        #endregion Constructor

        #region Public Methods

        public void AddTabPage(CustomTabPage page)
        {
            _TabPages.Add(page);
            _CurrentTabPagePanel.Controls.Add(page);
            page.TitleChanged += Page_TitleChanged;
            // Only the first page added is selected automatically; InsertTabPage never selects.
            if (_TabPages.Count == 1)
            {
                page.IsSelected = true;
            }
            AreButtonsOrTabsChanged = true;
        }

        public void RemoveTabPage(CustomTabPage page)
        {
            // Removing the selected page leaves no page selected, because no other page is
            // selected here.
            _TabPages.Remove(page);
            _CurrentTabPagePanel.Controls.Remove(page);
            page.TitleChanged -= Page_TitleChanged;
            AreButtonsOrTabsChanged = true;
        }

        public int GetIndexOfTabPage(CustomTabPage page)
        {
            if (!_TabPages.Contains(page))
            {
                return -1;
            }
            return _TabPages.IndexOf(page);
        }

        public void InsertTabPage(int index, CustomTabPage page)
        {
            // Like AddTabPage, this subscribes to TitleChanged and marks the layout dirty.
            _TabPages.Insert(index, page);
            _CurrentTabPagePanel.Controls.Add(page);
            // Keeps the panel's child order matching the list order. List.Insert runs first, so an
            // index outside 0..Count throws before the page reaches the panel.
            _CurrentTabPagePanel.Controls.SetChildIndex(page, index);
            page.TitleChanged += Page_TitleChanged;
            AreButtonsOrTabsChanged = true;
        }

        private void SetActiveTabPage(CustomTabPage page, bool fireEvent)
        {
            // Indices are compared before and after, so reselecting the same page raises nothing;
            // passing null or a page not in the list deselects all pages.
            int oldIndex = ActiveTabPageIndex;
            foreach (CustomTabPage pg in _TabPages)
                pg.IsSelected = (pg == page);

            if (fireEvent && oldIndex != ActiveTabPageIndex && ActiveTapChanged != null)
                ActiveTapChanged(this, EventArgs.Empty);

            AreButtonsOrTabsChanged = true;
        }

        private void SetActiveTabIndex(int index, bool fireEvent)
        {
            int oldIndex = ActiveTabPageIndex;
            for (int i = 0; i < _TabPages.Count; i++)
                _TabPages[i].IsSelected = (i == index);

            if (fireEvent && oldIndex != ActiveTabPageIndex && ActiveTapChanged != null)
                ActiveTapChanged(this, EventArgs.Empty);
        }

        #endregion Public Methods

        #region Private Methods

        private void ArrangeTabs(Graphics g)
        {
            _CurrentTabPagePanel.Location = new Point(1, TitleHeight + 1);
            _CurrentTabPagePanel.Size = new Size(this.Width - (_CurrentTabPagePanel.Left * 2), this.Height - _CurrentTabPagePanel.Top - 1);

            // Left-aligned titles start 10 pixels in and must end before Width - 20. Centred
            // titles start at half the control width minus half their total, with the right limit
            // at Width. Example: Width 400 and two titles measuring 57.3 pixels, with spacing 23,
            // give 81 each, a total of 162 and a start of 119.
            int currentXLocation = 10;
            if (IsTabsCentered)
            {
                int totalTabsWidth = 0;
                foreach (CustomTabPage page in _TabPages)
                {
                    totalTabsWidth += (int)Math.Ceiling(g.MeasureString(page.TitleText, page.TitleFont).Width) + SpacingBetweenTabs;
                }
                currentXLocation = this.Width / 2 - totalTabsWidth / 2;
            }

            int maxXLocation = IsTabsCentered ? this.Width : this.Width - currentXLocation * 2;
            if (_TitleButtons.Count > 0)
            {
                Rectangle last = _TitleButtons[_TitleButtons.Count - 1].ButtonRectangle;
                // Buttons replace that limit. After ArrangeButtons the last button is the
                // leftmost, so titles stop 5 pixels short of it; in mirrored mode the limit is
                // computed from its right edge against Width.
                maxXLocation = Mirrored ? this.Width - (last.Right + 5) : last.Left - 5;
            }
            int top = 0;
            foreach (CustomTabPage page in _TabPages)
            {
                int width = (int)Math.Ceiling(g.MeasureString(page.TitleText, page.TitleFont).Width) + SpacingBetweenTabs;
                // A title that does not fit is cut to the remaining width, which is zero or
                // negative for any later title. Example: limit 300, start 260 and width 81 give
                // 40, and the next title starts at 300 with width 0.
                if (width + currentXLocation < maxXLocation)
                {
                    page.TitleRectangle = new Rectangle(currentXLocation, top, width, TitleHeight);
                }
                else
                {
                    width = maxXLocation - currentXLocation;
                    page.TitleRectangle = new Rectangle(currentXLocation, top, width, TitleHeight);
                }
                currentXLocation += page.TitleRectangle.Width;
            }

            // All rectangles are computed in left-to-right order first and only then passed
            // through DrawingUtils.rtl with Mirrored, so the fit checks above never see mirrored
            // coordinates.
            foreach (var page in _TabPages)
                page.TitleRectangle = DrawingUtils.rtl(Mirrored, page.TitleRectangle, this.ClientRectangle);
        }

        #endregion Private Methods

        #region Event Handlers

        private void OnSizeChanged(object sender, EventArgs e)
        {
            AreButtonsOrTabsChanged = true;
        }
        private void Page_TitleChanged(object sender, EventArgs e)
        {
            AreButtonsOrTabsChanged = true;
        }

        private void OnPaint(object sender, PaintEventArgs e)
        {
            // With no pages nothing is drawn, not even the background or border, and the dirty
            // flag stays set.
            if (_TabPages.Count == 0)
                return;

            if (AreButtonsOrTabsChanged)
            {
                // Buttons must be placed before titles because ArrangeTabs reads the last button
                // rectangle.
                ArrangeButtons();
                ArrangeTabs(e.Graphics);
                AreButtonsOrTabsChanged = false;
            }

            SmoothingMode oldMode = e.Graphics.SmoothingMode;
            try
            {
                e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                Rectangle titleBackBounds = new Rectangle(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width, TitleHeight);
                Rectangle backBounds = new Rectangle(ClientRectangle.X, titleBackBounds.Bottom, ClientRectangle.Width, ClientRectangle.Height - TitleHeight);
                using (SolidBrush backBrush = new SolidBrush(BackColor))
                    e.Graphics.FillRectangle(backBrush, backBounds);
                using (SolidBrush titleBackBrush = new SolidBrush(TitleBackColor))
                    e.Graphics.FillRectangle(titleBackBrush, titleBackBounds);


                // The separator under the selected title spans the full width at the bottom of
                // that title's rectangle.
                if (ShowTitleBorder && ActiveTabPage != null)
                {
                    using (Pen pen = new Pen(BorderColor))
                        e.Graphics.DrawLine(pen, new Point(0, ActiveTabPage.TitleRectangle.Bottom), new Point(this.Width, ActiveTabPage.TitleRectangle.Bottom));
                }
                foreach (CustomTabPage page in _TabPages)
                    page.DrawTitle(e.Graphics);
                foreach (CustomTabControl_TitleButton button in _TitleButtons)
                    button.Draw(e.Graphics);

                // The outer border is drawn last so titles and buttons cannot cover it.
                if (ShowBorder)
                {
                    using (Pen pen = new Pen(BorderColor))
                        e.Graphics.DrawRectangle(pen, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
                }
            }
            catch (Exception ex)
            {
                // Paint errors are logged and swallowed; the finally block restores the caller's
                // smoothing mode.
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                e.Graphics.SmoothingMode = oldMode;
            }
        }

        private void TitlePanel_MouseMove(object sender, MouseEventArgs e)
        {
            // While the left button is held and MoveForm is set, moves go to the form and the
            // buttons get no hover updates.
            if (e.Button == MouseButtons.Left && MoveForm != null)
            {
                int xDiff = e.X - _DragLocation.X;
                int yDiff = e.Y - _DragLocation.Y;
                if (xDiff != 0 || yDiff != 0)
                {
                    MoveForm.Location = new Point(MoveForm.Location.X + xDiff, MoveForm.Location.Y + yDiff);
                    _DidDrag = true;
                }
            }
            else
            {
                foreach (CustomTabControl_TitleButton button in _TitleButtons)
                {
                    button.HandleMouseMove(e);
                }
            }
        }

        private void TitlePanel_MouseLeave(object sender, EventArgs e)
        {
            foreach (CustomTabControl_TitleButton button in _TitleButtons)
            {
                button.HandleMouseLeave();
            }
        }

        private void TitlePanel_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                _DragLocation = Point.Empty;
                // A drag ends here and swallows the release, so a drag that ends over a title
                // neither switches tabs nor clicks a button.
                if (_DidDrag)
                {
                    _DidDrag = false;
                    return;
                }

                // Every button sees the release before the titles are hit-tested. The first title
                // containing the point wins, and clicking the already selected one does nothing.
                foreach (CustomTabControl_TitleButton button in _TitleButtons)
                    button.HandleMouseUp(e);

                foreach (CustomTabPage page in _TabPages)
                {
                    if (page.TitleRectangle.Contains(e.Location))
                    {
                        if (!page.IsSelected)
                            SetActiveTabPage(page, true);

                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void TitlePanel_MouseDown(object sender, MouseEventArgs e)
        {
            // Recorded for any mouse button; only left-button moves use it.
            _DragLocation = e.Location;
        }

        #endregion Event Handlers

        #region Title buttons methods

        public void AddButtonToTitle(Image image, string tooltipText, EventHandler buttonClickedEventHandler)
        {
            // The button is not marked for layout here, so it gets a position at the next
            // relayout, such as a resize or page change; the caller's handler is subscribed to
            // ButtonClicked.
            CustomTabControl_TitleButton button = new CustomTabControl_TitleButton(this);
            button.ButtonImage = image;
            button.ToolTipText = tooltipText;
            button.ButtonClicked += buttonClickedEventHandler;
            button.InvalidateRequested += TitleButtonOnInvalidateRequested;
            _TitleButtons.Add(button);
        }

        private void TitleButtonOnInvalidateRequested(object sender, EventArgs e)
        {
            CustomTabControl_TitleButton button = (CustomTabControl_TitleButton)sender;
            // Repaints only the button's area, without a relayout.
            Invalidate(button.ButtonRectangle);
        }

        private void ArrangeButtons()
        {
            int currentXLocation = 10;
            int maxXLocation = this.Width;
            foreach (CustomTabControl_TitleButton button in _TitleButtons)
            {
                // Buttons go right to left with 10-pixel gaps, the first 10 pixels from the right
                // edge, each centred vertically in the title strip. Example: Width 400 and two
                // 16-pixel images give left edges 374 and 348.
                button.ButtonRectangle = new Rectangle(maxXLocation - currentXLocation - button.ButtonImage.Width, TitleHeight / 2 - button.ButtonImage.Height / 2, button.ButtonImage.Width, button.ButtonImage.Height);
                // The unmirrored left edge is taken before rtl is applied, so the spacing is
                // always computed in left-to-right coordinates.
                maxXLocation = button.ButtonRectangle.Left;
                button.ButtonRectangle = DrawingUtils.rtl(Mirrored, button.ButtonRectangle, this.ClientRectangle);
            }
        }

        #endregion Title buttons methods
    }
}
