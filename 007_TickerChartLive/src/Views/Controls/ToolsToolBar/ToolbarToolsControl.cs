/*
 * Builds a narrow vertical accordion toolbar of five category buttons stacked top to bottom, each
 * followed by its own panel. A button click calls StartAnimation, which records the panel to grow
 * and the open panel to shrink. The animation then feeds percentages into
 * SetAnimatedPropertyValue, which resizes both panels and calls UpdateLocations to restack every
 * button below whichever panels are visible. The open panel's height is capped by
 * CalculatePanelToExpandHeight against the main dock panel's height. That cap is recomputed when
 * the dock panel resizes and when the Trading button is shown or hidden. Market is opened during
 * construction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.Animation;
using Common.Interfaces;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.ToolTips;
using TickerChartLive.Services;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;
using ObtaRia;

namespace TickerChartLive.Views.Controls.ToolsToolBar
{
    public class ToolbarToolsControl : UserControl, IAnimatedControl
    {
        #region Fields

        #region Private

        private System.ComponentModel.Container components = null;

        #region Category buttons

        private CustomButton _Button_Market;
        private ToolbarToolsControl_Market _PanelMarket;

        private CustomButton _Button_Companies;
        private ToolbarToolsControl_Companies _PanelCompanies;

        private CustomButton _Button_Community;
        private ToolbarToolsControl_Community _PanelCommunity;

        private CustomButton _Button_Tools;
        private ToolbarToolsControl_Tools _PanelTools;

        private CustomButton _Button_Trading;
        private ToolbarToolsControl_Trading _PanelTrading;

        #endregion

        /// <summary>
        /// Fixed height of every category button; with _ButtonGap it decides how much vertical
        /// space the buttons take away from the open panel.
        /// </summary>
        private int _ButtonHeight;
        private int _ButtonGap;
        /// <summary>
        /// Panel now shown; null only until the constructor's call to BtnMarket_Click, after which
        /// ReCalculateSize relies on it.
        /// </summary>
        private ToolbarToolsControl_CategoryBase _CurrentOpenPanel;
        /// <summary>
        /// True from the start of an animation until Animation_Finished; StartAnimation checks it
        /// to cancel a running animation before starting another.
        /// </summary>
        private bool _IsAnimationStarted;
        private NumericAnimationObject _Animation;
        /// <summary>
        /// Target height of the growing panel, taken once at the start so every step scales the
        /// same value.
        /// </summary>
        private int _ToExpandPanelHeight;
        private ToolbarToolsControl_CategoryBase _ToExpandPanel;
        /// <summary>
        /// Height of the shrinking panel when the animation began; steps shrink it from this value
        /// toward zero.
        /// </summary>
        private int _ToCollapsePanelHeight;
        private ToolbarToolsControl_CategoryBase _ToCollapsePanel;

        #endregion

        #endregion

        #region Ctor + Init

        /// <summary>
        /// Releases the components container, with the base call in finally so it runs even if that
        /// throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        public ToolbarToolsControl()
        {
            _ButtonHeight = 25;
            _ButtonGap = 1;
            // Arabic layout docks the toolbar on the right edge, otherwise on the left.
            Dock = GlobalFlags.IsArabic ? DockStyle.Right : DockStyle.Left;

            InitializeComponent();
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);
            // The width must be set before InitDesign, because buttons and panels are sized from
            // this.Width minus a gap on each side (42 - 2 = 40).
            Size = new Size(42, 800);
            BackColor = Main.CurrentTheme.ToolBarTools_BackColor;
            InitDesign();
            // Opens Market once the panels exist; the handle isn't created yet, so StartAnimation
            // shows the panel at once without animating.
            BtnMarket_Click(null, null);

            // Keeps the open panel's height fitted to the dock panel whenever that panel resizes.
            TcAppSharedMethods.MainForm_DockPanel.SizeChanged += MainForm_DockPanel_SizeChanged;
        }

        private void InitDesign()
        {
            #region Categories

            // Each button sits one gap below the previous one's bottom, so with height 25 and gap
            // 1 the tops are 1, 27, 53, 79 and 105.
            _Button_Market = InitButton(TcTextTranslation.ArabizingFormText("Market", 0), new Point(_ButtonGap, _ButtonGap));
            _Button_Market.Click += BtnMarket_Click;
            this.Controls.Add(_Button_Market);

            _Button_Companies = InitButton(TcTextTranslation.ArabizingFormText("Companies", 1), new Point(_ButtonGap, _Button_Market.Bottom + _ButtonGap));
            _Button_Companies.Click += BtnCompanies_Click;
            this.Controls.Add(_Button_Companies);

            _Button_Community = InitButton(TcTextTranslation.ArabizingFormText("Community", 2), new Point(_ButtonGap, _Button_Companies.Bottom + _ButtonGap));
            _Button_Community.Click += BtnCommunity_Click;
            this.Controls.Add(_Button_Community);

            _Button_Tools = InitButton(TcTextTranslation.ArabizingFormText("Tools", 3), new Point(_ButtonGap, _Button_Community.Bottom + _ButtonGap));
            _Button_Tools.Click += BtnTools_Click;
            this.Controls.Add(_Button_Tools);

            _Button_Trading = InitButton(TcTextTranslation.ArabizingFormText("Trading", 4), new Point(_ButtonGap, _Button_Tools.Bottom + _ButtonGap));
            _Button_Trading.Click += BtnTrading_Click;
            // Trading starts hidden; UpdateItemsVisibililtyState shows it, which also shrinks the
            // height left for panels.
            _Button_Trading.Visible = false;
            this.Controls.Add(_Button_Trading);

            #region Panels

            // MArket
            _PanelMarket = new ToolbarToolsControl_Market(Dock, this.Width - _ButtonGap*2);
            // Panels start hidden at top 0; UpdateLocations moves each one under its button.
            _PanelMarket.Location = new Point(_ButtonGap, 0);
            _PanelMarket.BackColor = Main.CurrentTheme.Toolbar_Item_Mouse_Hover_BackColor;
            _PanelMarket.Visible = false;
            this.Controls.Add(_PanelMarket);

            // Companies
            _PanelCompanies = new ToolbarToolsControl_Companies(Dock, this.Width - _ButtonGap * 2);
            _PanelCompanies.Location = new Point(_ButtonGap, 0);
            _PanelCompanies.BackColor = Main.CurrentTheme.Toolbar_Item_Mouse_Hover_BackColor;
            _PanelCompanies.Visible = false;
            this.Controls.Add(_PanelCompanies);

            // Community
            _PanelCommunity = new ToolbarToolsControl_Community(Dock, this.Width - _ButtonGap * 2);
            _PanelCommunity.Location = new Point(_ButtonGap, 0);
            _PanelCommunity.BackColor = Main.CurrentTheme.Toolbar_Item_Mouse_Hover_BackColor;
            _PanelCommunity.Visible = false;
            this.Controls.Add(_PanelCommunity);

            // Tools
            _PanelTools = new ToolbarToolsControl_Tools(Dock, this.Width - _ButtonGap * 2);
            _PanelTools.Location = new Point(_ButtonGap, 0);
            _PanelTools.BackColor = Main.CurrentTheme.Toolbar_Item_Mouse_Hover_BackColor;
            _PanelTools.Visible = false;
            this.Controls.Add(_PanelTools);

            // Trading
            _PanelTrading = new ToolbarToolsControl_Trading(Dock, this.Width - _ButtonGap * 2);
            _PanelTrading.Location = new Point(_ButtonGap, 0);
            _PanelTrading.BackColor = Main.CurrentTheme.Toolbar_Item_Mouse_Hover_BackColor; 
            _PanelTrading.Visible = false;
            this.Controls.Add(_PanelTrading);

            #endregion

            #endregion

        }

        /// <summary>
        /// Creates a category button as wide as the toolbar less a gap on each side, in the theme's
        /// category colours, with the hover cursor handlers attached.
        /// </summary>
        private CustomButton InitButton(string text, Point location)
        {
            var button = new CustomButton();
            button.Text = text;
            button.Size = new Size(this.Width - _ButtonGap*2, _ButtonHeight);
            button.Location = location;
            button.ButtonFont = Main.CurrentTheme.XXSmallFont;
            button.NonResizableFont = true;
            button.Button_BorderColor_Idle = Main.CurrentTheme.ToolBarTools_Category_BackColor;
            button.Button_BorderColor_Hovered = Main.CurrentTheme.ToolBarTools_Category_BackColor;
            button.Button_BackColor_1_Idle = Main.CurrentTheme.ToolBarTools_Category_BackColor;
            button.Button_BackColor_2_Idle = Main.CurrentTheme.ToolBarTools_Category_BackColor;
            button.Button_ForeColor_Idle = Main.CurrentTheme.ToolBarTools_Category_ForeColor;
            button.Radius = -2;
            button.MouseMove += ToolBarButton_MouseMove;
            button.MouseLeave += ToolBarButton_Leave;

            return button;
        }

        /// <summary>
        /// Creates a square image button whose side equals the toolbar width; its Text holds the
        /// tooltip text that BtnConnect_OnMouseEnter shows.
        /// </summary>
        private ImagedButton InitImagedButton(Image image, int top, string tooltipText)
        {
            var button = new ImagedButton();
            button.BackColor = Main.CurrentTheme.Toolbar_Item_Mouse_Hover_BackColor;
            button.Text = tooltipText;
            button.Location = new Point(0, top);
            button.BackgroundImage_Idle = image;
            button.HoverBackColor = Main.CurrentTheme.Toolbar_Item_Mouse_Hover_BackColor;
            button.HoverBorderColor = Main.CurrentTheme.Toolbar_Item_Mouse_Hover_BorderColor;
            button.Size = new Size(this.Width, this.Width);
            button.BackgroundImageLayout = ImageLayout.Center;
            button.Raduis = 0;

            return button;
        }

        protected CustomHorizentalSeparator InitSeperator(int top)
        {
            var seperator = new CustomHorizentalSeparator();
            seperator.BackColor = Main.CurrentTheme.Toolbar_Item_Mouse_Hover_BorderColor;
            seperator.Location = new Point(0, top);
            seperator.Size = new Size(this.Width, 1);

            return seperator;
        }

        /// <summary>
        /// Refits the open panel to the current dock height without animation, then restacks the
        /// buttons around it.
        /// </summary>
        private void ReCalculateSize()
        {
            int panelHeight = CalculatePanelToExpandHeight(_CurrentOpenPanel);
            _CurrentOpenPanel.Height = panelHeight;
            UpdateLocations();

        }

        #endregion

        #region Methods

        #region Public

        /// <summary>
        /// Shows or hides the Trading category. Hiding it closes the Trading panel and falls back
        /// to Market, so no panel stays open under a hidden button; showing it refreshes its broker
        /// tools. Either way the button count changes, so the open panel's maximum height is
        /// recomputed.
        /// </summary>
        public void UpdateItemsVisibililtyState(bool isVisible)
        {
            _PanelMarket.UpdateLocationsAccordingToAvailableMarkets();
            _Button_Trading.Visible = isVisible;

            if (!isVisible)
            {
                if (_PanelTrading.Visible)
                {
                    _PanelTrading.Visible = false;
                }

                // Does nothing if Market is already open, because the click handler returns early.
                BtnMarket_Click(null, null);
            }
            else
            {
                _PanelTrading.RefreshBrokerToolsInToolBarTools();
            }

            ReCalculateSize();
        }

        #endregion

        #endregion

        #region Events

        private void ToolBarButton_Leave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
            this.Invalidate();
            
        }

        /// <summary>
        /// Hand cursor while over a category button; the Leave handler above restores the default
        /// one.
        /// </summary>
        void ToolBarButton_MouseMove(object sender, MouseEventArgs e)
        {
            Cursor = Cursors.Hand;
            this.Invalidate();
        }

        /// <summary>
        /// Clicking the open category does nothing, so there is always one panel open.
        /// StartAnimation runs before _CurrentOpenPanel changes because it takes the old panel as
        /// the one to collapse. Visible is set afterwards because a restarted animation's
        /// ResetLocations hides every panel.
        /// </summary>
        private void BtnMarket_Click(object sender, EventArgs e)
        {
            if (_PanelMarket.Visible)
                return;

            StartAnimation(_PanelMarket, _CurrentOpenPanel);

            _PanelMarket.Visible = true;
            _CurrentOpenPanel = _PanelMarket;
        }

        /// <summary>
        /// Same sequence as BtnMarket_Click, for the Companies panel.
        /// </summary>
        private void BtnCompanies_Click(object sender, EventArgs e)
        {
            if (_PanelCompanies.Visible)
                return;

            StartAnimation(_PanelCompanies, _CurrentOpenPanel);

            _PanelCompanies.Visible = true;
            _CurrentOpenPanel = _PanelCompanies;
        }

        private void BtnCommunity_Click(object sender, EventArgs e)
        {
            if (_PanelCommunity.Visible)
                return;

            StartAnimation(_PanelCommunity, _CurrentOpenPanel);

            _PanelCommunity.Visible = true;
            _CurrentOpenPanel = _PanelCommunity;
        }

        private void BtnTools_Click(object sender, EventArgs e)
        {
            if (_PanelTools.Visible)
                return;

            StartAnimation(_PanelTools, _CurrentOpenPanel);

            _PanelTools.Visible = true;
            _CurrentOpenPanel = _PanelTools;
        }

        

        /// <summary>
        /// Same sequence as BtnMarket_Click; reachable only while the Trading button is visible.
        /// </summary>
        private void BtnTrading_Click(object sender, EventArgs e)
        {
            if (_PanelTrading.Visible)
                return;

            StartAnimation(_PanelTrading, _CurrentOpenPanel);

            _PanelTrading.Visible = true;
            _CurrentOpenPanel = _PanelTrading;
        }

        private void MainForm_DockPanel_SizeChanged(object sender, EventArgs e)
        {
            ReCalculateSize();
        }

        #region Tooltip handling

        /// <summary>
        /// Shows the sender's Text as a tooltip beside its screen bounds, on the side away from the
        /// docked edge, so a left-docked toolbar gets it on the right.
        /// </summary>
        private void BtnConnect_OnMouseEnter(object sender, EventArgs e)
        {
            if (sender == null)
                return;

            CustomTextToolTip.Instance.ToolTipText = (sender as ImagedButton).Text;
            CustomTextToolTip.Instance.Alignment = Dock == DockStyle.Left ? ToolTipAlignment.Right : ToolTipAlignment.Left;
            Rectangle rect = (sender as ImagedButton).Bounds;
            ToolTipService.Instance.Show(CustomTextToolTip.Instance, this, this.RectangleToScreen(rect));
            Cursor = Cursors.Hand;
            this.Invalidate();
        }

        private void BtnConnect_OnMouseLeave(object sender, EventArgs e)
        {
            ToolTipService.Instance.Hide(ToolTipType.Label);
            Cursor = Cursors.Default;
            this.Invalidate();
        }
        #endregion

        #endregion

        #region Animation

        /// <summary>
        /// Stores both panels and their heights, then starts a height animation whose steps arrive
        /// at SetAnimatedPropertyValue.
        /// </summary>
        private void StartAnimation(ToolbarToolsControl_CategoryBase toExpand, ToolbarToolsControl_CategoryBase toCollapse)
        {
            _ToExpandPanelHeight = CalculatePanelToExpandHeight(toExpand);

            // toCollapse is null only on the first open, when no panel is shown yet.
            if (toCollapse != null)
            {
                _ToCollapsePanelHeight = toCollapse.Height;
            }

            _ToExpandPanel = toExpand;
            _ToCollapsePanel = toCollapse;

            if (this.IsHandleCreated)
            {
                // A click during a running animation hides all panels and restacks the buttons
                // before stopping it, so no half-sized panel is left on screen; the caller then
                // makes the new target visible.
                if (_IsAnimationStarted)
                {
                    ResetLocations();

                    if (_Animation != null)
                    {
                        _Animation.StopAnimation();
                    }
                }

                _IsAnimationStarted = true;

                // The growing panel starts from zero height and is grown step by step.
                toExpand.Height = 0;

                _Animation = new NumericAnimationObject(this, "Height", 300, 100, Animation_Finished);
                AnimationService.Instance.StartAnimation(_Animation);
            }
            else
            {
                // Before the handle exists the panel is shown and the buttons restacked at once,
                // with no animation, and its height is left as it is.
                toExpand.Visible = true;
                UpdateLocations();
            }
        }

        /// <summary>
        /// Returns the panel's DefaultHeight when it fits; otherwise the dock height left after the
        /// buttons, rounded down to a whole multiple of Width - gap. With four buttons they take
        /// 25*4 + 1*4 + 1 = 105; a 400-high dock leaves 295, which at width 42 rounds down to 7*41
        /// = 287.
        /// </summary>
        private int CalculatePanelToExpandHeight(ToolbarToolsControl_CategoryBase controlToExpand)
        {
            int panelHeight = controlToExpand.DefaultHeight;
            int visibleItemCount = 4;

            // The Trading button takes space only while visible.
            if (_Button_Trading.Visible) visibleItemCount++;

            int fixedWidth = _ButtonHeight * visibleItemCount + _ButtonGap * visibleItemCount + _ButtonGap;
            int maxHeight = controlToExpand.DefaultHeight + fixedWidth;

            int containerHeight = TcAppSharedMethods.MainForm_DockPanel.Height;
            if (containerHeight < maxHeight)
            {
                panelHeight = containerHeight - fixedWidth;
                panelHeight -= panelHeight % (this.Width - _ButtonGap);
            }

            return panelHeight;
        }

        /// <summary>
        /// Clears the flag so the next click starts a fresh animation without resetting locations.
        /// </summary>
        private void Animation_Finished()
        {
            _IsAnimationStarted = false;
        }

        #endregion

        #region IAnimatedControl members

        public bool IsControlSupportsTransparentBackColor()
        {
            return false;
        }

        /// <summary>
        /// Treats value as a percentage, with 100 as the last step. The growing panel gets that
        /// share of its target, set exactly at 100 so float rounding can't leave it short. The
        /// shrinking panel gets the rest of its start height: at 50, with a target of 287 and a
        /// start of 300, that gives 143 and 150. On the last step the shrinking panel is hidden and
        /// its height set to the Market panel's DefaultHeight.
        /// </summary>
        public void SetAnimatedPropertyValue(string propertyName, int value)
        {
            _ToExpandPanel.Height = value != 100 ? (int)(_ToExpandPanelHeight * (value / 100f)) : _ToExpandPanelHeight;

            if (_ToCollapsePanel != null)
            {
                _ToCollapsePanel.Height = (int)(_ToCollapsePanelHeight - _ToCollapsePanelHeight * (value / 100f));

                if (value == 100)
                {
                    _ToCollapsePanel.Visible = false;
                    _ToCollapsePanel.Height = _PanelMarket.DefaultHeight;
                }
            }

            UpdateLocations();
        }

        public int GetAnimatedPropertyValue(string propertyName)
        {
            return 0;
        }
        #endregion
        
        #region Locations

        /// <summary>
        /// Stacks the buttons as if every panel were closed and hides all panels; used to abandon a
        /// running animation.
        /// </summary>
        private void ResetLocations()
        {
            _Button_Market.Top = _ButtonGap;
            _Button_Companies.Top = _Button_Market.Bottom + _ButtonGap;
            _Button_Community.Top = _Button_Companies.Bottom + _ButtonGap;
            _Button_Tools.Top = _Button_Community.Bottom + _ButtonGap;
            _Button_Trading.Top = _Button_Tools.Bottom + _ButtonGap;

            _PanelMarket.Visible = false;
            _PanelCompanies.Visible = false;
            _PanelCommunity.Visible = false;
            _PanelTools.Visible = false;
            _PanelTrading.Visible = false;
        }

        /// <summary>
        /// Walks down the column. Each panel sits a gap under its button, and the next button sits
        /// a gap under that panel if it is visible, else under the button itself. Hidden panels
        /// still get a top, so they appear in place when shown.
        /// </summary>
        private void UpdateLocations()
        {
            if (_PanelMarket.Visible)
            {
                _PanelMarket.Top = _Button_Market.Bottom + _ButtonGap;
                _Button_Companies.Top = _PanelMarket.Bottom + _ButtonGap;
            }
            else
            {
                _Button_Companies.Top = _Button_Market.Bottom + _ButtonGap;
            }

            _PanelCompanies.Top = _Button_Companies.Bottom + _ButtonGap;
            _Button_Community.Top = _PanelCompanies.Visible ? _PanelCompanies.Bottom + _ButtonGap : _Button_Companies.Bottom + _ButtonGap;
            _PanelCommunity.Top = _Button_Community.Bottom + _ButtonGap;
            _Button_Tools.Top = _PanelCommunity.Visible ? _PanelCommunity.Bottom + _ButtonGap : _Button_Community.Bottom + _ButtonGap;
            _PanelTools.Top = _Button_Tools.Bottom + _ButtonGap;
            _Button_Trading.Top = _PanelTools.Visible ? _PanelTools.Bottom + _ButtonGap : _Button_Tools.Bottom + _ButtonGap;
            _PanelTrading.Top = _Button_Trading.Bottom + _ButtonGap;
        }

        #endregion

    }
}
