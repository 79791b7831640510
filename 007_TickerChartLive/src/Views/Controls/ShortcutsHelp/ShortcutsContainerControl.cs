/*
 * Builds a scrollable help view that lists keyboard shortcuts in collapsible groups, stacked one
 * under another below a centred title. The constructor creates the child panels, then fills
 * _categoryViewerControls with eight ShortcutCategoryViewerControl groups, each made from a list
 * of ViewShortcutInfo entries. The paint handler of the inner container draws every group in list
 * order, with separator lines between them, then resizes the container to fit what was drawn.
 * Mouse events on the container's ContentContainer are forwarded to every group. A group's
 * CategoryToggelClicked event collapses all groups and may expand the clicked one; the next paint
 * then scrolls to the expanded group.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartDrawingProperty;
using TickerChartLive.Services.TextTranslation;
using ObtaRia;

#endregion

namespace TickerChartLive.Views.Controls.ShortcutsHelp
{
    /// <summary>
    /// User control that hosts the shortcut groups. The groups are not child controls: they draw
    /// themselves into the inner container's paint and are hit-tested by forwarding mouse
    /// coordinates to them.
    /// </summary>
    public class ShortcutsContainerControl : UserControl
    {
        /// <summary>
        /// Height of a group's title row and of each shortcut row under it.
        /// </summary>
        internal const int TitleHeight = 40;
        internal const int ShortcutHeight = 30;

        /// <summary>
        /// Starts with the current theme's separator colour, read once when the control is created.
        /// A later theme change does not update it unless the property is set again.
        /// </summary>
        private Color _seperatorColor = ObtaRia.Main.CurrentTheme.ShortcutCategoryViewerContainer_SeperatorColor;
        /// <summary>
        /// Pen colour for the horizontal line drawn above each group except the first. Setting it
        /// does not invalidate the control, so a new colour only shows on the next paint of the
        /// container.
        /// </summary>
        public Color SeperatorColor
        {
            get
            {
                return _seperatorColor;
            }
            set
            {
                _seperatorColor = value;
            }
        }

        #region Private variables

        /// <summary>
        /// Fills the whole control and provides the vertical scrolling. Its scroll position is set
        /// by the paint handler to bring an expanded group into view.
        /// </summary>
        CustomPanel _pnlMain;
        /// <summary>
        /// Auto-sized title label. Its actual width after sizing is used to centre it horizontally.
        /// </summary>
        CustomLabel _lblTitle;
        /// <summary>
        /// Surface that all groups are painted on. Its height is recomputed on every paint to match
        /// the total height of the groups.
        /// </summary>
        CustomPanel _pnlShortcutsContainer;

        /// <summary>
        /// Set by CategoryToggelClicked and cleared by the paint handler once it finds an expanded
        /// group. This is how a toggle is turned into one scroll jump on the next paint.
        /// </summary>
        bool _setScrollToExpanded;
        /// <summary>
        /// Groups in display order. The same order is used for painting, for forwarding mouse
        /// events and for collapsing, so list position decides where a group appears on screen.
        /// </summary>
        List<ShortcutCategoryViewerControl> _categoryViewerControls;

        #endregion

        #region Init

        /// <summary>
        /// The order of setup matters. The list has to exist before FillCategories adds to it.
        /// InitDesign has to run before any layout, because UpdateLayout reads _pnlMain, _lblTitle
        /// and _pnlShortcutsContainer.
        /// </summary>
        public ShortcutsContainerControl()
        {
            _categoryViewerControls = new List<ShortcutCategoryViewerControl>();

            // OptimizedDoubleBuffer, AllPaintingInWmPaint and UserPaint together make painting go
            // through an off-screen buffer, which avoids flicker while the groups are redrawn on
            // hover. SupportsTransparentBackColor lets the transparent back colours used below
            // take effect.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // Creates the components container and sets the default 500 by 500 size that _pnlMain
            // then fills.
            InitializeComponent();
            InitDesign();
            // Builds the group list once. Nothing here rebuilds it later, so the text is
            // translated only at construction time.
            FillCategories();

            // Positions are first computed on Load, when the docked _pnlMain has a real width to
            // centre against.
            Load += ShortcutsContainerControl_Load;
        }

        /// <summary>
        /// Creates the visual tree: this control contains _pnlMain, and _pnlMain contains the title
        /// and the shortcuts container. Event wiring is done here as well, so it runs only once.
        /// </summary>
        void InitDesign()
        {
            // The same mouse-move handler is also attached to the content container below. When
            // this control raises the event, e.Location is relative to this control rather than to
            // the container.
            MouseMove += pnlShortcutsContainer_MouseMove;

            _pnlMain = new CustomPanel { Dock = DockStyle.Fill, BackColor = Color.Transparent };
            // Showing or hiding the scroll bar changes the width that is available, so the title
            // and the container are centred again.
            _pnlMain.VerticalScroll.VisibleChanged += pnlMain_VerticalScrollVisibleChanged;
            Controls.Add(_pnlMain);

            // The Location X is only a starting value, because UpdateLayout replaces it. The Y
            // value of 20 is kept and also decides where the container starts.
            _lblTitle = new CustomLabel
            {
                BackColor = Color.Transparent,
                Location = new Point(20, 20),
                Size = new Size(300, 20),
                FontMapper = ObtaRia.Main.CurrentTheme.XLargeBoldFont,
                NonResizableFont = true,
                TabStop = false,
                AutoSize = true,
                Text = TcTextTranslation.ArabizingFormText("&Shortcut &Help", 55)
            };
            _pnlMain.Controls.Add(_lblTitle);

            // The 500 by 600 size is a starting value. The width is used for centring, and the
            // height is replaced by the painted content height on the first paint.
            _pnlShortcutsContainer = new CustomPanel { Size = new Size(500, 600), BackColor = Color.Transparent };
            _pnlShortcutsContainer.Paint += pnlShortcutsContainer_Paint;
            // Mouse handlers are attached to ContentContainer rather than to the panel itself, so
            // the coordinates passed to the groups are those of the surface they are drawn on.
            _pnlShortcutsContainer.ContentContainer.MouseClick += pnlShortcutsContainer_MouseClick;
            _pnlShortcutsContainer.ContentContainer.MouseMove += pnlShortcutsContainer_MouseMove;
            _pnlShortcutsContainer.ContentContainer.MouseLeave += pnlShortcutsContainer_MouseLeave;
            _pnlMain.Controls.Add(_pnlShortcutsContainer);
        }

        #endregion

        #region Events

        /// <summary>
        /// Runs once the control is loaded, so the first layout uses the real size of _pnlMain.
        /// </summary>
        void ShortcutsContainerControl_Load(object sender, EventArgs eventArgs)
        {
            UpdateLayout();
        }

        /// <summary>
        /// Re-centres the title and container whenever the vertical scroll bar of _pnlMain appears
        /// or disappears.
        /// </summary>
        void pnlMain_VerticalScrollVisibleChanged(object sender, EventArgs eventArgs)
        {
            UpdateLayout();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Centres the container and the title horizontally in _pnlMain and places the container 10
        /// pixels below the title. Example with _pnlMain 500 wide, a 500-wide container and a
        /// 120-wide title at Y 20 and 20 high: the container goes to X 0 and Y 50, and the title
        /// goes to X 190. Integer division truncates, so odd widths lean one pixel to the left.
        /// </summary>
        void UpdateLayout()
        {
            // Layout is suspended while several locations change, so only one layout pass runs
            // when it resumes.
            SuspendLayout();
            try
            {
                //Set Location of _pnlShortcutsContainer
                int shortcutsContainerX = (_pnlMain.Width / 2) - (_pnlShortcutsContainer.Width / 2);

                // The title is centred like the container: half the panel width minus half the
                // label width.
                int titleX = (_pnlMain.Width / 2) - (_lblTitle.Width / 2);
                // For Arabic the title X is mirrored from the right edge of this control, as Width
                // minus the label width minus titleX.
                if (GlobalFlags.IsArabic)
                {
                    if (_pnlMain.VerticalScroll.Visible)
                    {
                        // With the scroll bar visible, the container is moved left by
                        // VerticalScroll.Width. In the example, with a width of 17, it goes to X
                        // -17.
                        _pnlShortcutsContainer.Location = new Point((shortcutsContainerX - _pnlMain.VerticalScroll.Width), _lblTitle.Bottom + 10);

                        // Adds the scroll bar width before mirroring, so the title moves left by
                        // the same amount. In the example, titleX becomes 207 and the title goes
                        // to 500 - 120 - 207 = 173.
                        titleX = titleX + _pnlMain.VerticalScroll.Width;
                        _lblTitle.Location = new Point(Width - _lblTitle.Size.Width - titleX, _lblTitle.Location.Y);
                    }
                    else
                    {
                        _pnlShortcutsContainer.Location = new Point(shortcutsContainerX, _lblTitle.Bottom + 10);
                        // Without a scroll bar, when Width equals _pnlMain.Width, the mirrored X
                        // comes out the same as the centred X. In the example it is 500 - 120 -
                        // 190 = 190.
                        _lblTitle.Location = new Point(Width - _lblTitle.Size.Width - titleX, _lblTitle.Location.Y);
                    }
                }
                else
                {
                    _pnlShortcutsContainer.Location = new Point(shortcutsContainerX, _lblTitle.Bottom + 10);
                    _lblTitle.Location = new Point(titleX, _lblTitle.Location.Y);
                }


            }
            finally
            {
                // Resumes layout inside finally, so the control is not left suspended if a
                // location calculation throws.
                ResumeLayout(true);
            }
        }

        /// <summary>
        /// Handler for every group's CategoryToggelClicked event, subscribed in each Build method.
        /// It calls Collabse on every group, then calls Expand on the clicked group only if that
        /// group was not expanded before. Clicking an expanded group therefore leaves all groups
        /// collapsed.
        /// </summary>
        void CategoryToggelClicked(ShortcutCategoryViewerControl categoryViewerControl)
        {
            // The state is read before the loop, because the loop also calls Collabse on the
            // clicked group and would change what IsExpanded reports.
            bool viewerCategoryIsExpanded = categoryViewerControl.IsExpanded;
            foreach (ShortcutCategoryViewerControl viewerControl in _categoryViewerControls)
            {
                viewerControl.Collabse();
            }

            if (viewerCategoryIsExpanded == false)
                categoryViewerControl.Expand();

            // The flag is set before Invalidate, so the paint that follows sees it and scrolls to
            // the expanded group.
            _setScrollToExpanded = true;

            // Only the container is repainted. Its paint handler also updates the container height
            // for the new expanded or collapsed content.
            _pnlShortcutsContainer.Invalidate();
            // Focus goes to the surface that receives the mouse events.
            _pnlShortcutsContainer.ContentContainer.Focus();
        }

        #endregion




        #region Events

        /// <summary>
        /// Passes each click location to every group. The groups decide for themselves whether the
        /// point hits them, and this control does no hit-testing of its own.
        /// </summary>
        void pnlShortcutsContainer_MouseClick(object sender, MouseEventArgs e)
        {
            foreach (var category in _categoryViewerControls)
            {
                category.HandleMouseClick(e.Location);
            }
        }

        /// <summary>
        /// Asks every group about the pointer position. It combines their answers into whether to
        /// show a hand cursor and whether to repaint, so hovering over several groups still causes
        /// only one repaint.
        /// </summary>
        void pnlShortcutsContainer_MouseMove(object sender, MouseEventArgs e)
        {
            bool hand = false;
            bool invalidate = false;

            foreach (var category in _categoryViewerControls)
            {
                bool handTemp, invalidateTemp;
                category.HandleMouseMove(e.Location, out handTemp, out invalidateTemp);
                // The results are OR-ed: one group reporting a hot spot is enough to show the hand
                // cursor, and one group needing a redraw is enough to repaint.
                hand |= handTemp;
                invalidate |= invalidateTemp;
            }

            // The container is only invalidated when some group reports a change, which keeps
            // plain pointer motion from repainting on every event.
            if (invalidate)
            {
                _pnlShortcutsContainer.Invalidate();
            }

            // The cursor is only assigned when it differs from the wanted one, so a stream of move
            // events does not keep resetting it.
            if (Cursor != Cursors.Hand && hand)
            {
                Cursor = Cursors.Hand;
            }
            else if (Cursor != Cursors.Default && hand == false)
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Tells every group the pointer has left, so any hover state they keep can be cleared, and
        /// then resets the cursor.
        /// </summary>
        void pnlShortcutsContainer_MouseLeave(object sender, EventArgs e)
        {
            foreach (var category in _categoryViewerControls)
            {
                category.HandleMouseLeave();
            }

            // This invalidates this control rather than only the container, so the whole view is
            // redrawn after hover states are cleared.
            Invalidate();

            // The null check keeps the comparison and the reset from running when no cursor is
            // set.
            if (Cursor != null && Cursor != Cursors.Default)
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Lays out and draws the groups top to bottom from y = 0. Each group is drawn 10 pixels
        /// below the bottom of the previous one, and a separator line is drawn 5 pixels below that
        /// bottom. Example: if the first group's Rect.Bottom is 50, the second separator is drawn
        /// at y 55 and the second group at offset 60. The running y ends as the bottom of the last
        /// group.
        /// </summary>
        void pnlShortcutsContainer_Paint(object sender, PaintEventArgs e)
        {
            // A value of -1 means no scroll is needed in this paint. Any value of 0 or more is the
            // scroll position to apply.
            int expandedScroll = -1;
            int y = 0;
            for (int i = 0; i < _categoryViewerControls.Count; i++)
            {
                // There is no separator above the first group, so the line only ever sits between
                // two groups.
                if (i > 0)
                {
                    // A pen is created and disposed for each separator, so the current
                    // SeperatorColor is used on every paint.
                    using (var seperatorPen = new Pen(SeperatorColor))
                    {
                        e.Graphics.DrawLine(seperatorPen, 0, y + 5, _pnlShortcutsContainer.Width, y + 5);
                    }
                }
                // The scroll target is taken before the 10-pixel gap is added, so the jump lands
                // on the separator above the group rather than on the group itself.
                var offset = y;
                var category = _categoryViewerControls[i];
                // Only the first expanded group in list order is used, because the flag is cleared
                // there. If no group is expanded, the flag stays set and the jump happens on a
                // later paint that finds one.
                if (_setScrollToExpanded && category.IsExpanded)
                {
                    expandedScroll = offset;
                    _setScrollToExpanded = false;
                }

                offset = offset + 10;
                // Each group draws at the given vertical offset inside the container's client
                // area.
                category.Draw(e.Graphics, _pnlShortcutsContainer.ClientRectangle, offset);
                // Rect is read after Draw, so the next group's position follows the height this
                // group had in this paint.
                y = category.Rect.Bottom;
            }

            // The container is resized to fit the drawn content. _pnlMain's scroll range follows
            // it, which is what lets expanded groups scroll. The check avoids setting the same
            // height again on each paint.
            if (y != _pnlShortcutsContainer.Height)
            {
                _pnlShortcutsContainer.Height = y;
            }

            // The scroll position is applied after the height update, so the larger scroll range
            // already exists when the value is set.
            if (expandedScroll > -1)
            {
                _pnlMain.VerticalScroll.Value = expandedScroll;
            }
        }

        #endregion

        #region Fill with Data

        /// <summary>
        /// Builds the groups in a fixed order: chart, drawings, indicators, chart center, add menu,
        /// view menu, trading, general. Because each Build method appends to
        /// _categoryViewerControls, this call order is the top-to-bottom order on screen.
        /// </summary>
        void FillCategories()
        {
            BuildChartCategory();

            BuildDrawingsCategory();

            BuildIndicatorsCategory();

            BuildChartCenterCategory();

            BuildAddMenuCategory();

            BuildViewMenuCategory();

            BuildTradingCategory();

            BuildGeneralCategory();

        }

        /// <summary>
        /// Each Build method follows the same pattern. It creates ViewShortcutInfo entries with an
        /// icon, a translated description and one or more key labels added with AddButton. It then
        /// wraps them in a ShortcutCategoryViewerControl with a group icon and title, subscribes
        /// the toggle handler and appends the group.
        /// </summary>
        void BuildChartCategory()
        {
            // Entries are handed to the group in the order they are added to this list.
            var items = new List<ViewShortcutInfo>();

            var buildAlertShortcutInfo = new ViewShortcutInfo();
            buildAlertShortcutInfo.Icon = ObtaRia.Main.CurrentTheme.NormalAlert_16;
            // TcTextTranslation.ArabizingFormText receives the English text and a number, and its
            // return value is the text that is shown.
            buildAlertShortcutInfo.Description = TcTextTranslation.ArabizingFormText("&Alert", 39);
            // Each AddButton call adds one key label to the entry, and several calls give one
            // entry several labels. Most entries here pass false as the second argument.
            buildAlertShortcutInfo.AddButton("F4", false);
            buildAlertShortcutInfo.AddButton("Alt + A", false);
            items.Add(buildAlertShortcutInfo);

            var period = new ViewShortcutInfo();
            period.Icon = ObtaRia.Main.CurrentTheme.Chart_Toolbar_Chart_Period;
            period.Description = TcTextTranslation.ArabizingFormText("&Period", 321);
            period.AddButton("F10", false);
            period.AddButton("+", false);
            items.Add(period);

            var invertedScaleShortcutInfo = new ViewShortcutInfo();
            invertedScaleShortcutInfo.Icon = ObtaRia.Main.CurrentTheme.InvertScaleIcon;
            invertedScaleShortcutInfo.Description = TcTextTranslation.ArabizingFormText("Invert Scale", 319);
            invertedScaleShortcutInfo.AddButton("Del", false);
            invertedScaleShortcutInfo.AddButton("Ctrl + Del", false);
            items.Add(invertedScaleShortcutInfo);

            var buildPublishChartShortcutInfo = new ViewShortcutInfo();
            buildPublishChartShortcutInfo.Icon = ObtaRia.Main.CurrentTheme.Chart_PublishChart_Icon;
            buildPublishChartShortcutInfo.Description = TcTextTranslation.ArabizingFormText("&Publish Chart", 40);
            buildPublishChartShortcutInfo.AddButton("F3", false);
            buildPublishChartShortcutInfo.AddButton("Alt + B", false);
            items.Add(buildPublishChartShortcutInfo);

            var saveAsImage = new ViewShortcutInfo();
            saveAsImage.Icon = ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_SaveAsImage;
            saveAsImage.Description = TcTextTranslation.ArabizingFormText("Save As &Image...", 41);
            saveAsImage.AddButton("F12", false);
            saveAsImage.AddButton("Space", false);
            items.Add(saveAsImage);

            var saveChartTemp = new ViewShortcutInfo();
            saveChartTemp.Icon = ObtaRia.Main.CurrentTheme.ShortcutViewer_SaveChartTemplateIcon;
            saveChartTemp.Description = TcTextTranslation.ArabizingFormText("Save Chart Template", 183);
            saveChartTemp.AddButton("Ctrl + S", false);
            saveChartTemp.AddButton("Ctrl + S", false);
            items.Add(saveChartTemp);

            var openChartTemp = new ViewShortcutInfo();
            openChartTemp.Icon = ObtaRia.Main.CurrentTheme.ShortcutViewer_OpenChartTemplateIcon;
            openChartTemp.Description = TcTextTranslation.ArabizingFormText("Open Chart Template", 42);
            // This entry and the next two pass true as AddButton's second argument and have a
            // single key label each.
            openChartTemp.AddButton("Space", true);
            items.Add(openChartTemp);

            var interval = new ViewShortcutInfo();
            interval.Icon = ObtaRia.Main.CurrentTheme.Chart_Toolbar_Chart_Interval;
            interval.Description = TcTextTranslation.ArabizingFormText("&Interval", 43);
            interval.AddButton("Ctrl + R", true);
            items.Add(interval);

            var chartPeriod = new ViewShortcutInfo();
            chartPeriod.Icon = ObtaRia.Main.CurrentTheme.Chart_Toolbar_Chart_Period;
            chartPeriod.Description = TcTextTranslation.ArabizingFormText("&Period", 57);
            chartPeriod.AddButton("Ctrl + P", true);
            items.Add(chartPeriod);

            var moveCandlesRight = new ViewShortcutInfo();
            moveCandlesRight.Icon = ObtaRia.Main.CurrentTheme.ShortcutViewer_MoveCandlesRightIcon;
            moveCandlesRight.Description = TcTextTranslation.ArabizingFormText("Move Candles Right", 32);
            moveCandlesRight.AddButton("Shift + Left", false);
            moveCandlesRight.AddButton("Right", false);
            items.Add(moveCandlesRight);

            var moveCandlesLeft = new ViewShortcutInfo();
            moveCandlesLeft.Icon = ObtaRia.Main.CurrentTheme.ShortcutViewer_MoveCandlesLeftIcon;
            moveCandlesLeft.Description = TcTextTranslation.ArabizingFormText("Move Candles Left", 33);
            moveCandlesLeft.AddButton("Shift + Right", false);
            moveCandlesLeft.AddButton("Left", false);
            items.Add(moveCandlesLeft);

            var moveOneCandleRight = new ViewShortcutInfo();
            moveOneCandleRight.Icon = ObtaRia.Main.CurrentTheme.ShortcutViewer_MoveACandleRightIcon;
            moveOneCandleRight.Description = TcTextTranslation.ArabizingFormText("Move One Candle Right", 34);
            moveOneCandleRight.AddButton("Ctrl + Left", false);
            items.Add(moveOneCandleRight);

            var moveOneCandleLeft = new ViewShortcutInfo();
            moveOneCandleLeft.Icon = ObtaRia.Main.CurrentTheme.ShortcutViewer_MoveACandleLeftIcon;
            moveOneCandleLeft.Description = TcTextTranslation.ArabizingFormText("Move One Candle Left", 35);
            moveOneCandleLeft.AddButton("Ctrl + Right", false);
            items.Add(moveOneCandleLeft);

            var zoomIn = new ViewShortcutInfo();
            zoomIn.Icon = ObtaRia.Main.CurrentTheme.Chart_Scrollbar_ZoomInImage;
            zoomIn.Description = TcTextTranslation.ArabizingFormText("Zoom In", 36);
            zoomIn.AddButton("*", false);
            items.Add(zoomIn);

            var zoomOut = new ViewShortcutInfo();
            zoomOut.Icon = ObtaRia.Main.CurrentTheme.Chart_Scrollbar_ZoomOutImage;
            zoomOut.Description = TcTextTranslation.ArabizingFormText("Zoom Out", 37);
            zoomOut.AddButton("/", false);
            items.Add(zoomOut);

            var zoomReset = new ViewShortcutInfo();
            zoomReset.Icon = ObtaRia.Main.CurrentTheme.Chart_Scrollbar_ZoomResetImage;
            zoomReset.Description = TcTextTranslation.ArabizingFormText("Zoom Reset", 38);
            zoomReset.AddButton("Ctrl + Num /", false);
            zoomReset.AddButton("Ctrl+ Numpad /", false);
            items.Add(zoomReset);

            // The group is built from the theme icon, a translated title and the finished item
            // list.
            var category = new ShortcutCategoryViewerControl(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_ChartCenter, TcTextTranslation.ArabizingFormText("&Chart", 1), items);
            // Without this subscription, clicks on the group would never reach
            // CategoryToggelClicked, so it would not take part in collapsing or scrolling.
            category.CategoryToggelClicked += CategoryToggelClicked;
            // Appending here fixes this group's place in the painting order.
            _categoryViewerControls.Add(category);
        }

        /// <summary>
        /// Builds the chart center group from three entries, then subscribes and appends it like
        /// the other groups.
        /// </summary>
        void BuildChartCenterCategory()
        {
            List<ViewShortcutInfo> items = new List<ViewShortcutInfo>();

            var indicatorBuilder = new ViewShortcutInfo();
            indicatorBuilder.Icon = ObtaRia.Main.CurrentTheme.IndicatorBuilder_Icon;
            indicatorBuilder.Description = TcTextTranslation.ArabizingFormText("Indicator Builder", 4);
            indicatorBuilder.AddButton("Ctrl + B", false);
            indicatorBuilder.AddButton("Ctrl + Shift + B", false);
            items.Add(indicatorBuilder);

            var saveChartCenterPageId = new ViewShortcutInfo();
            saveChartCenterPageId.Icon = ObtaRia.Main.CurrentTheme.ShortcutViewer_SaveChartCenterPageIcon;
            saveChartCenterPageId.Description = TcTextTranslation.ArabizingFormText("Move One Candle Left", 29);
            saveChartCenterPageId.AddButton("Ctrl + S", false);
            saveChartCenterPageId.AddButton("Ctrl+ Shift + S", false);
            items.Add(saveChartCenterPageId);

            var saveAsChartCenterPageId = new ViewShortcutInfo();
            saveAsChartCenterPageId.Icon = ObtaRia.Main.CurrentTheme.ShortcutViewer_SaveAsChartCenterPageIcon;
            saveAsChartCenterPageId.Description = TcTextTranslation.ArabizingFormText("Save As Move One Candle Left", 30);
            saveAsChartCenterPageId.AddButton("F12", false);
            items.Add(saveAsChartCenterPageId);

            var category = new ShortcutCategoryViewerControl(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_ChartCenter, TcTextTranslation.ArabizingFormText("&Chart Center", 39), items);
            category.CategoryToggelClicked += CategoryToggelClicked;
            _categoryViewerControls.Add(category);
        }

        /// <summary>
        /// Builds the add menu group. Unlike the chart group, its icons are wrapped in new 16 by 16
        /// bitmaps.
        /// </summary>
        void BuildAddMenuCategory()
        {
            List<ViewShortcutInfo> items = new List<ViewShortcutInfo>();

            var copyPage = new ViewShortcutInfo();
            // new Bitmap(image, 16, 16) makes a scaled 16 by 16 copy of the theme image, so these
            // entries get the same icon size whatever size the theme image has.
            copyPage.Icon = new Bitmap(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_MarketWatch, 16, 16);
            copyPage.Description = TcTextTranslation.ArabizingFormText("Market Watch", 11);
            copyPage.AddButton("Ctrl + M", false);
            copyPage.AddButton("Ctrl+ Shift + M", false);
            items.Add(copyPage);

            var copyChartID = new ViewShortcutInfo();
            copyChartID.Icon = new Bitmap(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_Chart, 16, 16);
            copyChartID.Description = TcTextTranslation.ArabizingFormText("Move One Candle Right", 12);
            copyChartID.AddButton("F1", false);
            copyChartID.AddButton("Alt + C", false);
            items.Add(copyChartID);

            var add_Screen = new ViewShortcutInfo();
            add_Screen.Icon = new Bitmap(ObtaRia.Main.CurrentTheme.MyScreen_LargeImage, 16, 16);
            add_Screen.Description = TcTextTranslation.ArabizingFormText("Screen", 87);
            add_Screen.AddButton("Alt + R", false);
            add_Screen.AddButton("Alt+ Shift + R", false);
            items.Add(add_Screen);

            var tradePad = new ViewShortcutInfo();
            tradePad.Icon = new Bitmap(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_CompanyTrades, 16, 16);
            tradePad.Description = TcTextTranslation.ArabizingFormText("Company Trades", 87);
            tradePad.AddButton("Ctrl + U", false);
            tradePad.AddButton("Ctrl+ Shift + U", false);
            items.Add(tradePad);

            var addMarketDepthByOrder = new ViewShortcutInfo();
            addMarketDepthByOrder.Icon = new Bitmap(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_MarketDepthByOrder, 16, 16);
            addMarketDepthByOrder.Description = TcTextTranslation.ArabizingFormText("Order Line", 26);
            addMarketDepthByOrder.AddButton("Alt + Enter", false);
            addMarketDepthByOrder.AddButton("Alt+ Shift + Enter", false);
            items.Add(addMarketDepthByOrder);

            var addMarketDepthByPrice = new ViewShortcutInfo();
            addMarketDepthByPrice.Icon = new Bitmap(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_MarketDepthByPrice, 16, 16);
            addMarketDepthByPrice.Description = TcTextTranslation.ArabizingFormText("Market Depth", 27);
            addMarketDepthByPrice.AddButton("Space", false);
            addMarketDepthByPrice.AddButton("Alt + Space", false);
            items.Add(addMarketDepthByPrice);

            var add_DetailedQuote = new ViewShortcutInfo();
            add_DetailedQuote.Icon = new Bitmap(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_DetailedQuote, 16, 16);
            add_DetailedQuote.Description = TcTextTranslation.ArabizingFormText("Detailed Quote", 28);
            add_DetailedQuote.AddButton("Alt + Space", false);
            add_DetailedQuote.AddButton("Alt+ Shift + Space", false);
            items.Add(add_DetailedQuote);

            var add_HistoricalBalance = new ViewShortcutInfo();
            add_HistoricalBalance.Icon = new Bitmap(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_HistoricalLiquidity, 16, 16);
            add_HistoricalBalance.Description = TcTextTranslation.ArabizingFormText("Historical Balance", 0);
            add_HistoricalBalance.AddButton("Ctrl + H", false);
            add_HistoricalBalance.AddButton("Ctrl+ Shift + H", false);
            items.Add(add_HistoricalBalance);

            var add_CompanyAnnouncement = new ViewShortcutInfo();
            add_CompanyAnnouncement.Icon = new Bitmap(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_CompanyAnnouncement, 16, 16);
            add_CompanyAnnouncement.Description = TcTextTranslation.ArabizingFormText("Company Announcement", 37);
            add_CompanyAnnouncement.AddButton("Ctrl + L", false);
            add_CompanyAnnouncement.AddButton("Ctrl+ Shift + L", false);
            items.Add(add_CompanyAnnouncement);

            var add_CompanyAnalysis = new ViewShortcutInfo();
            add_CompanyAnalysis.Icon = new Bitmap(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_CompanyAnalysis, 16, 16);
            add_CompanyAnalysis.Description = TcTextTranslation.ArabizingFormText("Company Analysis / Research", 126);
            add_CompanyAnalysis.AddButton("Ctrl + B", false);
            add_CompanyAnalysis.AddButton("Ctrl+ Shift + B", false);
            items.Add(add_CompanyAnalysis);

            var add_StrategyReport = new ViewShortcutInfo();
            add_StrategyReport.Icon = new Bitmap(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_TechnicalstrategyReports, 16, 16);
            add_StrategyReport.Description = TcTextTranslation.ArabizingFormText("Technical Strategy Report", 123);
            add_StrategyReport.AddButton("Ctrl + Shift + L", false);
            add_StrategyReport.AddButton("Ctrl + L", false);
            items.Add(add_StrategyReport);

            var tradeSummaryForCompany = new ViewShortcutInfo();
            tradeSummaryForCompany.Icon = new Bitmap(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_TradesSummary, 16, 16);
            tradeSummaryForCompany.Description = TcTextTranslation.ArabizingFormText("Trades Summary For Company", 13);
            tradeSummaryForCompany.AddButton("Ctrl + P", false);
            tradeSummaryForCompany.AddButton("Ctrl+ Shift + P", false);
            // An entry may carry three key labels. Each AddButton call adds one more label to the
            // same entry.
            tradeSummaryForCompany.AddButton("Shift + Space", false);
            items.Add(tradeSummaryForCompany);

            var tradeSummaryForTrader = new ViewShortcutInfo();
            tradeSummaryForTrader.Icon = new Bitmap(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_TradesSummary, 16, 16);
            tradeSummaryForTrader.Description = TcTextTranslation.ArabizingFormText("Trades Summary For Trader", 14);
            tradeSummaryForTrader.AddButton("F5", false);
            tradeSummaryForTrader.AddButton("Alt + L", false);
            tradeSummaryForTrader.AddButton("Ctrl + Shift + P", false);
            items.Add(tradeSummaryForTrader);

            var tradeSummaryForFund = new ViewShortcutInfo();
            tradeSummaryForFund.Icon = new Bitmap(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_TradesSummary, 16, 16);
            tradeSummaryForFund.Description = TcTextTranslation.ArabizingFormText("Trades Summary For Fund", 15);
            tradeSummaryForFund.AddButton("F8", false);
            tradeSummaryForFund.AddButton("Delete", false);
            tradeSummaryForFund.AddButton("Ctrl + Shift + position1", false);
            items.Add(tradeSummaryForFund);

            var instantLiquidity = new ViewShortcutInfo();
            instantLiquidity.Icon = new Bitmap(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_InstantLiquidity, 16, 16);
            instantLiquidity.Description = TcTextTranslation.ArabizingFormText("Instant Liquidity", 16);
            instantLiquidity.AddButton("F7", false);
            instantLiquidity.AddButton("Alt + Q", false);
            instantLiquidity.AddButton("Ctrl + Shift + M", false);
            items.Add(instantLiquidity);

            var add_InstantLiquidity = new ViewShortcutInfo();
            add_InstantLiquidity.Icon = new Bitmap(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_InstantLiquidity, 16, 16);
            add_InstantLiquidity.Description = TcTextTranslation.ArabizingFormText("Instant Liquidity", 17);
            add_InstantLiquidity.AddButton("F7", false);
            add_InstantLiquidity.AddButton("Alt + Insert", false);
            add_InstantLiquidity.AddButton("Ctrl + Shift + I", false);
            items.Add(add_InstantLiquidity);

            // The group's title comes from its own translated text, which does not have to match
            // the name of the Build method.
            var category = new ShortcutCategoryViewerControl(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add, TcTextTranslation.ArabizingFormText("&Market Tools", 10), items);
            category.CategoryToggelClicked += CategoryToggelClicked;
            _categoryViewerControls.Add(category);
        }

        /// <summary>
        /// Builds the view menu group, the largest group. Most of its entries have three key labels
        /// and scaled 16 by 16 icons.
        /// </summary>
        void BuildViewMenuCategory()
        {
            List<ViewShortcutInfo> items = new List<ViewShortcutInfo>();

            var chartCenter = new ViewShortcutInfo();
            chartCenter.Icon = new Bitmap(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_ChartCenter, 16, 16);
            chartCenter.Description = TcTextTranslation.ArabizingFormText("Chart Center", 39);
            chartCenter.AddButton("Right", false);
            chartCenter.AddButton("Ctrl + Shift + I", false);
            items.Add(chartCenter);

            var index_Analysis = new ViewShortcutInfo();
            index_Analysis.Icon = new Bitmap(ObtaRia.Main.CurrentTheme.IndexAnalysis_LargeImage, 16, 16);
            index_Analysis.Description = TcTextTranslation.ArabizingFormText("Index Analysis", 1);
            index_Analysis.AddButton("F9", false);
            index_Analysis.AddButton("Ctrl + Q", false);
            items.Add(index_Analysis);

            var marketScope = new ViewShortcutInfo();
            marketScope.Icon = new Bitmap(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_MarketScope, 16, 16);
            marketScope.Description = TcTextTranslation.ArabizingFormText("Market Scope", 46);
            marketScope.AddButton("Ctrl + Shift + S", false);
            marketScope.AddButton("Shift + Space", false);
            items.Add(marketScope);

            var marketWatchEx = new ViewShortcutInfo();
            marketWatchEx.Icon = new Bitmap(ObtaRia.Main.CurrentTheme.Market_PreOpen_LargeImage, 16, 16);
            marketWatchEx.Description = TcTextTranslation.ArabizingFormText("MarketWatchEx", 0);
            marketWatchEx.AddButton("Alt + Z", false);
            marketWatchEx.AddButton("Right", false);
            items.Add(marketWatchEx);

            var marketTrades = new ViewShortcutInfo();
            marketTrades.Icon = new Bitmap(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_MarketTrades, 16, 16);
            marketTrades.Description = TcTextTranslation.ArabizingFormText("Market Trades", 48);
            marketTrades.AddButton("Ctrl + Z", false);
            marketTrades.AddButton("Shift+ Z", false);
            items.Add(marketTrades);

            var bigTrades = new ViewShortcutInfo();
            bigTrades.Icon = new Bitmap(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_BigTrades, 16, 16);
            bigTrades.Description = TcTextTranslation.ArabizingFormText("Big Trades", 49);
            bigTrades.AddButton("Shift + Z", false);
            bigTrades.AddButton("Alt+ Shift + Z", false);
            items.Add(bigTrades);

            var technicalSignals = new ViewShortcutInfo();
            technicalSignals.Icon = new Bitmap(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_TechnicalSignals, 16, 16);
            technicalSignals.Description = TcTextTranslation.ArabizingFormText("Technical Signals", 128);
            technicalSignals.AddButton("Shift + D", false);
            technicalSignals.AddButton("Ctrl + Q", false);
            items.Add(technicalSignals);

            var market_Watch = new ViewShortcutInfo();
            market_Watch.Icon = new Bitmap(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_MarketMovers, 16, 16);
            market_Watch.Description = TcTextTranslation.ArabizingFormText("Market Watch", 19);
            market_Watch.AddButton("F11", false);
            market_Watch.AddButton("+", false);
            market_Watch.AddButton("Alt + M", false);
            items.Add(market_Watch);

            var more_Active = new ViewShortcutInfo();
            more_Active.Icon = new Bitmap(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_MarketMovers, 16, 16);
            more_Active.Description = TcTextTranslation.ArabizingFormText("More Active", 20);
            more_Active.AddButton("Ctrl + C", false);
            more_Active.AddButton("/", false);
            more_Active.AddButton("Alt + Space", false);
            items.Add(more_Active);

            var toppest = new ViewShortcutInfo();
            toppest.Icon = new Bitmap(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_MarketMovers, 16, 16);
            toppest.Description = TcTextTranslation.ArabizingFormText("Toppest", 21);
            toppest.AddButton("Ctrl + F12", false);
            toppest.AddButton("Ctrl + F10", false);
            toppest.AddButton("Ctrl + C", false);
            items.Add(toppest);

            var lowest = new ViewShortcutInfo();
            lowest.Icon = new Bitmap(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_MarketMovers, 16, 16);
            lowest.Description = TcTextTranslation.ArabizingFormText("Lowest", 22);
            lowest.AddButton("Ctrl + End", false);
            lowest.AddButton("Ctrl + End", false);
            lowest.AddButton("Ctrl + Space", false);
            items.Add(lowest);

            var mostTraded = new ViewShortcutInfo();
            mostTraded.Icon = new Bitmap(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_MarketMovers, 16, 16);
            mostTraded.Description = TcTextTranslation.ArabizingFormText("Most Traded", 23);
            mostTraded.AddButton("Ctrl + Left Arrow", false);
            mostTraded.AddButton("Ctrl + Left", false);
            mostTraded.AddButton("Right", false);
            items.Add(mostTraded);

            var topTechnical = new ViewShortcutInfo();
            topTechnical.Icon = new Bitmap(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_TechnicalstrategyReports, 16, 16);
            topTechnical.Description = TcTextTranslation.ArabizingFormText("Top Technical", 24);
            topTechnical.AddButton("Ctrl + F9", false);
            topTechnical.AddButton("Ctrl + Right", false);
            topTechnical.AddButton("Ctrl + Space", false);
            items.Add(topTechnical);

            var towestTechnical = new ViewShortcutInfo();
            towestTechnical.Icon = new Bitmap(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_TechnicalstrategyReports, 16, 16);
            towestTechnical.Description = TcTextTranslation.ArabizingFormText("Towest Technical", 25);
            towestTechnical.AddButton("Ctrl + F11", false);
            towestTechnical.AddButton("Ctrl + Down", false);
            towestTechnical.AddButton("Ctrl + Space", false);
            items.Add(towestTechnical);

            var buyers = new ViewShortcutInfo();
            buyers.Icon = new Bitmap(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_TechnicalstrategyReports, 16, 16);
            buyers.Description = TcTextTranslation.ArabizingFormText("Buyers", 26);
            buyers.AddButton("Ctrl + Alt + F11", false);
            buyers.AddButton("Alt + B", false);
            buyers.AddButton("Ctrl + Space", false);
            items.Add(buyers);

            var sellers = new ViewShortcutInfo();
            sellers.Icon = new Bitmap(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_TechnicalstrategyReports, 16, 16);
            sellers.Description = TcTextTranslation.ArabizingFormText("Sellers", 27);
            sellers.AddButton("Ctrl + F8", false);
            sellers.AddButton("Alt + B", false);
            sellers.AddButton("Ctrl + Space", false);
            items.Add(sellers);

            var gainers = new ViewShortcutInfo();
            gainers.Icon = new Bitmap(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_TechnicalstrategyReports, 16, 16);
            gainers.Description = TcTextTranslation.ArabizingFormText("Gainers", 28);
            gainers.AddButton("Ctrl + Alt + F8", false);
            gainers.AddButton("Alt + Left", false);
            gainers.AddButton("Ctrl + Space", false);
            items.Add(gainers);

            // This group uses the theme's view menu image as its header icon, while its entries
            // use scaled copies of other theme images.
            var category = new ShortcutCategoryViewerControl(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View, TcTextTranslation.ArabizingFormText("&View", 18), items);
            category.CategoryToggelClicked += CategoryToggelClicked;
            _categoryViewerControls.Add(category);
        }

        /// <summary>
        /// Builds the drawings group. Its icons come from the theme without rescaling, and it is
        /// appended second because of its place in FillCategories.
        /// </summary>
        void BuildDrawingsCategory()
        {
            List<ViewShortcutInfo> items = new List<ViewShortcutInfo>();

            var duplicate = new ViewShortcutInfo();
            duplicate.Icon = ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_DuplicateIcon;
            duplicate.Description = TcTextTranslation.ArabizingFormText("&Alert", 3);
            duplicate.AddButton("Ctrl + Insert", false);
            duplicate.AddButton("Ctrl + F10", false);
            items.Add(duplicate);

            var paste = new ViewShortcutInfo();
            paste.Icon = ObtaRia.Main.CurrentTheme.ShortcutViewer_PasteIcon;
            paste.Description = TcTextTranslation.ArabizingFormText("Period", 4);
            paste.AddButton("Space", false);
            paste.AddButton("+", false);
            items.Add(paste);

            var undo = new ViewShortcutInfo();
            undo.Icon = ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_Undo;
            undo.Description = TcTextTranslation.ArabizingFormText("Invert Scale", 5);
            undo.AddButton("Ctrl + Insert", false);
            undo.AddButton("Ctrl + Shift + F2", false);
            items.Add(undo);

            var restore = new ViewShortcutInfo();
            restore.Icon = ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_Redo;
            restore.Description = TcTextTranslation.ArabizingFormText("&Publish Chart", 6);
            restore.AddButton("Shift + Insert", false);
            restore.AddButton("Space", false);
            items.Add(restore);

            var trendLine = new ViewShortcutInfo();
            trendLine.Icon = ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Trendlines_Trendline;
            trendLine.Description = TcTextTranslation.ArabizingFormText("Save As &Image...", 1);
            trendLine.AddButton("F4", false);
            trendLine.AddButton("Ctrl + Shift + F2", false);
            items.Add(trendLine);

            var horizontalLine = new ViewShortcutInfo();
            horizontalLine.Icon = ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Trendlines_HorizontalLine;
            horizontalLine.Description = TcTextTranslation.ArabizingFormText("Restore", 7);
            horizontalLine.AddButton("Ctrl + F6", false);
            horizontalLine.AddButton("Ctrl + Shift + Y", false);
            items.Add(horizontalLine);

            var verticalLine = new ViewShortcutInfo();
            verticalLine.Icon = ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Trendlines_VerticalLine;
            verticalLine.Description = TcTextTranslation.ArabizingFormText("Open Chart Template", 8);
            verticalLine.AddButton("Ctrl + Shift + F6", false);
            verticalLine.AddButton("Ctrl + Y", false);
            items.Add(verticalLine);

            var crossLineIcon = new ViewShortcutInfo();
            crossLineIcon.Icon = ObtaRia.Main.CurrentTheme.ShortcutViewer_CrossLineIcon;
            crossLineIcon.Description = TcTextTranslation.ArabizingFormText("Interval", 9);
            crossLineIcon.AddButton("Shift + 111", false);
            crossLineIcon.AddButton("Ctrl + Insert", false);
            items.Add(crossLineIcon);

            var fibonacci = new ViewShortcutInfo();
            fibonacci.Icon = ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Retracements_FibonacciRetracement;
            fibonacci.Description = TcTextTranslation.ArabizingFormText("Chart Templates", 22);
            fibonacci.AddButton("Ctrl + F", false);
            fibonacci.AddButton("Ctrl + Space", false);
            items.Add(fibonacci);

            // The group uses a dedicated theme icon for technical drawings rather than a main menu
            // image.
            var category = new ShortcutCategoryViewerControl(ObtaRia.Main.CurrentTheme.ShortcutViewer_TechnicalDrawingsCategoryIcon, TcTextTranslation.ArabizingFormText("&Drawings", 2), items);
            category.CategoryToggelClicked += CategoryToggelClicked;
            _categoryViewerControls.Add(category);

        }

        /// <summary>
        /// Builds the indicators group. Its first two entries pass true to AddButton with a single
        /// key label each.
        /// </summary>
        void BuildIndicatorsCategory()
        {
            List<ViewShortcutInfo> items = new List<ViewShortcutInfo>();

            var indicators = new ViewShortcutInfo();
            indicators.Icon = ObtaRia.Main.CurrentTheme.Chart_Toolbar_Chart_Indicators;
            indicators.Description = TcTextTranslation.ArabizingFormText("I&ndicators Collection", 44);
            indicators.AddButton("F2", true);
            items.Add(indicators);

            var chart_Indicators = new ViewShortcutInfo();
            chart_Indicators.Icon = ObtaRia.Main.CurrentTheme.Chart_Toolbar_Chart_Indicators;
            chart_Indicators.Description = TcTextTranslation.ArabizingFormText("Indicators", 56);
            chart_Indicators.AddButton("Ctrl + I", true);
            items.Add(chart_Indicators);

            var duplicateIndicator = new ViewShortcutInfo();
            duplicateIndicator.Icon = ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_DuplicateIcon;
            duplicateIndicator.Description = TcTextTranslation.ArabizingFormText("Duplicate Indicator", 49);
            duplicateIndicator.AddButton("Ctrl + F2", false);
            duplicateIndicator.AddButton("Ctrl + F7", false);
            items.Add(duplicateIndicator);

            var paste = new ViewShortcutInfo();
            paste.Icon = ObtaRia.Main.CurrentTheme.ShortcutViewer_PasteIcon;
            paste.Description = TcTextTranslation.ArabizingFormText("Paste", 50);
            paste.AddButton("Ctrl + Left", false);
            paste.AddButton("Ctrl + Space", false);
            items.Add(paste);

            // The group is subscribed and appended like the others, third in the list.
            var category = new ShortcutCategoryViewerControl(ObtaRia.Main.CurrentTheme.ShortcutViewer_IndicatorsCategoryIcon, TcTextTranslation.ArabizingFormText("&Indictors", 51), items);
            category.CategoryToggelClicked += CategoryToggelClicked;
            _categoryViewerControls.Add(category);

        }

        /// <summary>
        /// Builds the trading group from two entries with one key label each, using the theme's
        /// trade buy and sell icons.
        /// </summary>
        void BuildTradingCategory()
        {
            List<ViewShortcutInfo> items = new List<ViewShortcutInfo>();

            var createBuyOrder = new ViewShortcutInfo();
            createBuyOrder.Icon = ObtaRia.Main.CurrentTheme.Nordevio_Trade_Buy;
            createBuyOrder.Description = TcTextTranslation.ArabizingFormText("Create Buy Order", 53);
            createBuyOrder.AddButton("Ctrl + b", false);
            items.Add(createBuyOrder);

            var createSellOrder = new ViewShortcutInfo();
            createSellOrder.Icon = ObtaRia.Main.CurrentTheme.Nordevio_Trade_Sell;
            createSellOrder.Description = TcTextTranslation.ArabizingFormText("Create Sell Order", 54);
            createSellOrder.AddButton("Ctrl + S", false);
            items.Add(createSellOrder);

            // The title text is passed to ArabizingFormText exactly as written, including its
            // trailing space.
            var category = new ShortcutCategoryViewerControl(ObtaRia.Main.CurrentTheme.Nordevio_MainMenu_Icon, TcTextTranslation.ArabizingFormText("&TradingFixations ", 52), items);
            category.CategoryToggelClicked += CategoryToggelClicked;
            _categoryViewerControls.Add(category);

        }

        /// <summary>
        /// Builds the last group, so it is drawn at the bottom of the container.
        /// </summary>
        void BuildGeneralCategory()
        {
            List<ViewShortcutInfo> items = new List<ViewShortcutInfo>();

            var saveWorkspace = new ViewShortcutInfo();
            // The workspace icons are scaled to 16 by 16, while the stop-recording icon below is
            // used from the theme as it is.
            saveWorkspace.Icon = new Bitmap(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_SaveWorkSpace, 16, 16);
            saveWorkspace.Description = TcTextTranslation.ArabizingFormText("Save Workspace", 101);
            saveWorkspace.AddButton("Ctrl + W", false);
            saveWorkspace.AddButton("Ctrl+ Shift + A", false);
            items.Add(saveWorkspace);

            var save_WorkspaceAs = new ViewShortcutInfo();
            save_WorkspaceAs.Icon = new Bitmap(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_SaveAsWorkSpace, 16, 16);
            save_WorkspaceAs.Description = TcTextTranslation.ArabizingFormText("Save &As Workspace", 46);
            save_WorkspaceAs.AddButton("Ctrl + S", false);
            items.Add(save_WorkspaceAs);

            var stopRecording = new ViewShortcutInfo();
            stopRecording.Icon = ObtaRia.Main.CurrentTheme.RecorderStopRecording;
            stopRecording.Description = TcTextTranslation.ArabizingFormText("Stop Recording", 47);
            stopRecording.AddButton("F6", false);
            items.Add(stopRecording);

            var close = new ViewShortcutInfo();
            close.Icon = new Bitmap(ObtaRia.Main.CurrentTheme.Nordevio_Close, 16, 16);
            close.Description = TcTextTranslation.ArabizingFormText("Close", 48);
            close.AddButton("Escape", false);
            items.Add(close);

            // The settings image from the main menu serves as this group's header icon.
            var category = new ShortcutCategoryViewerControl(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings, TcTextTranslation.ArabizingFormText("&General", 45), items);
            category.CategoryToggelClicked += CategoryToggelClicked;
            _categoryViewerControls.Add(category);

        }

        #endregion

        #region Disposing

        /// <summary>
        /// Disposes the designer components container when disposing explicitly. base.Dispose then
        /// disposes the child controls, including _pnlMain and what it contains.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base call runs in both the disposing and finalizing paths, as Control disposal
            // requires.
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer Generated Code

        /// <summary>
        /// Created by InitializeComponent and disposed in Dispose. Nothing in this class adds to
        /// it.
        /// </summary>
        IContainer components;

        /// <summary>
        /// Sets font-based auto scaling and the initial 500 by 500 size. It runs before InitDesign,
        /// so _pnlMain docks into a control that already has this size.
        /// </summary>
        void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            Size = new Size(500, 500);
        }

        #endregion
    }
}
