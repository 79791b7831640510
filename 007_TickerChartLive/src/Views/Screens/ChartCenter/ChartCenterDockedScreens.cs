/*
 * Builds the chart center's docked side panel: a horizontal split container with a watchlist grid
 * in the top panel and a bottom content area in the lower panel, and most public members just
 * forward to one of these two children. The constructor stores the chart center first, because
 * both children receive it when they are created. It then builds the layout, and only after that
 * adds the right-click menu, since the menu attaches to the watchlist's grid. Setting
 * CompanySymbol pushes one symbol to the watchlist, the bottom content and
 * LastAllowedTradingSymbol at once. CollectProperties copies the watchlist, panel width, split and
 * visibility back into the chart center's _Properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Newtonsoft.Json;
using EvteRio.Windows.iGridLib;
using FenvoVo;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.Menu;
using FenvoVo.Menu.ContextMenu;
using TickerChartDocking.Docking;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.ChartCenter;
using TickerChartLive.Views.Controls.ContextMenu;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using ObtaRia;

namespace TickerChartLive.Views.Screens.ChartCenter
{
    /// <summary>
    /// Implements IContextMenuInfo so the symbol context menu built below can ask this panel for
    /// the current symbol, price, watchlist and auto link color.
    /// </summary>
    public class ChartCenterDockedScreens : TCDockContent, IContextMenuInfo
    {
        #region private Members

        /// <summary>
        /// Owning chart center; its dock panel holds the width of this panel, and its _Properties
        /// object receives the saved layout.
        /// </summary>
        private ChartCenterScreen _ChartCenter;
        /// <summary>
        /// Split container that fills this panel: Panel1 (top) holds the watchlist, Panel2 (bottom)
        /// holds the bottom content.
        /// </summary>
        private SplitContainer splDockedScreens;
        private ChartCenterWatchlistControl _WatchlistControl;
        private ChartCenterDockedScreensBottomContent _ChartCenterDockedScreensBottomContent;
        private ContextMenuSymbolControl _ContextMenuSymbol;
        private FlatContextMenuSubItem _ContextMenuSymbol_OpenChart;
        private FlatContextMenuSubItem _ContextMenuSymbol_OpenChartInNewTab;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Screen Meta Data

        public override ScreenType Type
        {
            get { return ScreenType.ChartCenterDockedScreen; }
        }

        public override Size DefaultSize
        {
            get { return new Size(1020, 750); }
        }

        /// <summary>
        /// Screen-specific features are authorized only when the MarketsList feature is authorized;
        /// no other feature is checked.
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.MarketsList))
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Uses CustomTitle when it has text, otherwise falls back to the translated default title;
        /// for example an empty CustomTitle yields the "Charts Quickview" text.
        /// </summary>
        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            var titleInfo = new WindowTitleInfo();

            titleInfo.Title = new WindowTitleTextItem(CustomTitle);

            if (String.IsNullOrEmpty(titleInfo.Title.Text))
            {
                titleInfo.Title = new WindowTitleTextItem(GetWindowTitle());
            }

            return titleInfo;
        }

        private string GetWindowTitle()
        {
            return TcTextTranslation.ArabizingFormText("Charts Quickview", 77);
        }


        #endregion

        #region Propeties
        public override String GetWatchlistID()
        {
            return WatchlistID;
        }

        /// <summary>
        /// The panel's width is stored as the dock panel's right portion in Arabic mode and as the
        /// left portion otherwise, matching the side the container docks this panel on; getter and
        /// setter must pick the same side.
        /// </summary>
        public int WatchListWidth
        {
            get
            {
                if (GlobalFlags.IsArabic)
                {
                    return (int)_ChartCenter.ChartCenterDockPanel.DockRightPortion;
                }
                return (int)_ChartCenter.ChartCenterDockPanel.DockLeftPortion;
            }
            set
            {
                if (GlobalFlags.IsArabic)
                {
                    _ChartCenter.ChartCenterDockPanel.DockRightPortion = value;
                }
                else
                {
                    _ChartCenter.ChartCenterDockPanel.DockLeftPortion = value;
                }
            }
        }

        /// <summary>
        /// Because the split is horizontal, this distance is the height of the top watchlist panel.
        /// </summary>
        public int SplitDistance
        {
            get { return splDockedScreens.SplitterDistance; }
            set { splDockedScreens.SplitterDistance = value; }
        }

        public string CompanySymbol
        {
            get { return _WatchlistControl.SelectedSymbol; }
            // One assignment keeps the watchlist selection, the bottom content and
            // LastAllowedTradingSymbol in step; the getter reads back only from the watchlist.
            set
            {
                _WatchlistControl.SelectedSymbol = value;
                _ChartCenterDockedScreensBottomContent.CompanySymbol = value;
                LastAllowedTradingSymbol = value;
            }
        }

        public string _LastAllowedTradingSymbol;

        /// <summary>
        /// Keeps a local copy and forwards each new value to the bottom content, so both always
        /// hold the same symbol.
        /// </summary>
        public string LastAllowedTradingSymbol
        {
            get { return _LastAllowedTradingSymbol; }
            set
            {
                _LastAllowedTradingSymbol = value;
                _ChartCenterDockedScreensBottomContent.LastAllowedTradingSymbol = value;
            }
        }

        public String WatchlistID
        {
            get { return _WatchlistControl.WatchlistID; }
            set
            {
                _WatchlistControl.WatchlistID = value;
            }
        }

        public iGRow PreviousRow
        {
            get { return _WatchlistControl.PreviousRow; }
        }

        public iGRow NextRow
        {
            get { return _WatchlistControl.NextRow; }
        }
        #endregion


        #region Init

        /// <summary>
        /// Order matters: _ChartCenter must be set before InitDesinger passes it to the children,
        /// and BuildContextMenuSymbol needs the grid that InitDesinger creates.
        /// </summary>
        public ChartCenterDockedScreens(ChartCenterScreen chartCenter)
        {

            _ChartCenter = chartCenter;
            InitializeComponent();
            InitDesinger();
            BuildContextMenuSymbol();

            this.SizeChanged += new EventHandler(ChartCenterDockedScreens_SizeChanged);
        }

        /// <summary>
        /// Resizes the split container to the full size of this panel whenever the panel's size
        /// changes.
        /// </summary>
        private void ChartCenterDockedScreens_SizeChanged(object sender, EventArgs e)
        {
            splDockedScreens.Size = new Size(Width, Height);
        }

        /// <summary>
        /// Creates the split container and both children, and suspends layout so that every
        /// property and control below is applied in one layout pass.
        /// </summary>
        private void InitDesinger()
        {
            this.splDockedScreens = new SplitContainer();
            this._WatchlistControl = new ChartCenterWatchlistControl(_ChartCenter);
            this._ChartCenterDockedScreensBottomContent = new ChartCenterDockedScreensBottomContent(_ChartCenter);
            this.splDockedScreens.Panel1.SuspendLayout();
            this.splDockedScreens.Panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // SplitDockedScreens
            // 
            this.splDockedScreens.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splDockedScreens.Location = new System.Drawing.Point(0, 0);
            this.splDockedScreens.Orientation = System.Windows.Forms.Orientation.Horizontal;

            #region Style

            splDockedScreens.Panel1.BackColor = Main.CurrentTheme.ChildForm_BackColor;
            splDockedScreens.Panel2.BackColor = Main.CurrentTheme.ChildForm_BackColor;

            this.splDockedScreens.Size = new System.Drawing.Size(this.Width, this.Height);
            // Starts with the splitter halfway down the current height; a height of 600 gives a
            // distance of 300. A saved distance can replace it later through SplitDistance.
            this.splDockedScreens.SplitterDistance = (int)(splDockedScreens.Height * .5);
            // Bottom padding leaves a 5-pixel gap under the watchlist, above the splitter.
            splDockedScreens.Panel1.Padding = new Padding(0, 0, 0, 5);

            // Both panels set their own color, so the split container's color shows only in the
            // splitter bar and the padding gap.
            this.splDockedScreens.BackColor = Main.CurrentTheme.CompanyTradeSummary_Spliter_BackColor;

            #endregion

            #region Aligment

            // Transparent children let the themed panel color show behind them; Fill makes each
            // child take its whole panel.
            this._WatchlistControl.BackColor = Color.Transparent;
            this._WatchlistControl.Dock = DockStyle.Fill;
            this._ChartCenterDockedScreensBottomContent.BackColor = Color.Transparent;
            this._ChartCenterDockedScreensBottomContent.Dock = DockStyle.Fill;

            #endregion Aligment

            this.splDockedScreens.Panel1.Controls.Add(this._WatchlistControl);
            this.splDockedScreens.Panel2.Controls.Add(this._ChartCenterDockedScreensBottomContent);
            this.Controls.Add(this.splDockedScreens);

            // Resumes layout without forcing an immediate layout pass, since the form lays itself
            // out when it is shown.
            this.splDockedScreens.Panel1.ResumeLayout(false);
            this.splDockedScreens.Panel2.ResumeLayout(false);
            this.splDockedScreens.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Refills the watchlist list and keeps the current WatchlistID selected.
        /// </summary>
        public void ReFillMarkets()
        {
            _WatchlistControl.FillWatchlists(WatchlistID);
        }

        public string GetRowKey(int rowIndex)
        {
            return _WatchlistControl.GetRowKey(rowIndex);
        }

        public bool CurrentWatchlistContainsSymbol(string companySymbol)
        {
            return _WatchlistControl.CurrentWatchlistContainsSymbol(companySymbol);
        }

        public string GetFirstSymbolFromCurrentWatchList()
        {
            return _WatchlistControl.GetFirstSymbolFromCurrentWatchList();
        }

        /// <summary>
        /// IsDockedScreenVisible is true only when the panel is docked left or right, so auto-hide
        /// and other states are saved as hidden; the container's ApplyProperties reads these fields
        /// back.
        /// </summary>
        public void CollectProperties()
        {
            _ChartCenter._Properties.WatchlistID = _WatchlistControl.WatchlistID;
            _ChartCenter._Properties.ChartWatchListWidth = WatchListWidth;
            _ChartCenter._Properties.DockedScreenSplitDistance = SplitDistance;
            _ChartCenter._Properties.IsDockedScreenVisible = DockState == DockState.DockLeft || DockState == DockState.DockRight;
            Services.ChartCenter.DockedScreens.ChartScreenDockedScreenService.Instance.CollectChartCenterDockedScreensProperties();
        }

        /// <summary>
        /// Rebuilds the bottom content's screens; the container also calls this when it applies
        /// saved properties.
        /// </summary>
        public void RefreshDockedScreens()
        {
            _ChartCenterDockedScreensBottomContent.InitChartCenterDockedScreens();
        }

        #endregion Init

        public CustomGrid GetGrid()
        {
            return _WatchlistControl.Grid;
        }

        public void Reset()
        {
            _ChartCenterDockedScreensBottomContent.Reset();
        }

        internal void HandleNewActiveChart()
        {
            _ChartCenterDockedScreensBottomContent.HandleNewActiveChart();
        }

        public void AfterDataUpdate()
        {
            _ChartCenterDockedScreensBottomContent.AfterDataUpdate();
        }

        /// <summary>
        /// Sets the ID first, then loads that watchlist's companies into the grid.
        /// </summary>
        public void SelectWatchlist(string watchlistID)
        {
            _WatchlistControl.WatchlistID = watchlistID;
            _WatchlistControl.LoadWatchlistCompaniesList(watchlistID);
        }

        /// <summary>
        /// IContextMenuInfo answers: this panel takes part in no auto link and supplies no price.
        /// </summary>
        public AutoLinkColor GetAutoLinkColor()
        {
            return AutoLinkColor.None;
        }
        public string GetCompanySymbol()
        {
            return _WatchlistControl.GetCompanySymbol();
        }
        public string GetCompanyPrice()
        {
            return null;
        }
        public string GetWatchListID()
        {
            return WatchlistID;
        }
        /// <summary>
        /// Hides the close option; the container also hides the close button.
        /// </summary>
        public override bool ShowCloseScreenOption()
        {
            return false;
        }

        /// <summary>
        /// Builds the grid's right-click menu. Items appear in this order: company name, open
        /// chart, open chart in new tab, separator, delete from watchlist, add to watchlist.
        /// </summary>
        private void BuildContextMenuSymbol()
        {
            _ContextMenuSymbol = new ContextMenuSymbolControl(175, this);
            _ContextMenuSymbol.SelectTheNewWatchlist = true;
            this._ContextMenuSymbol.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuSymbol_Opening);
            GetGrid().ContextMenuStrip = _ContextMenuSymbol;

            _ContextMenuSymbol.AddItem_CompanyNameItem();

            _ContextMenuSymbol_OpenChart = _ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("Quickview Chart", 119), null, null, new EventHandler(this.ContextMenuSymbol_OpenChart_Click));
            _ContextMenuSymbol_OpenChart.RemoveImageSpacing();
            _ContextMenuSymbol_OpenChartInNewTab = _ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("Quickview Chart in New Tab", 120), null, null, new EventHandler(this.ContextMenuSymbol_OpenChartInNewTab_Click));
            _ContextMenuSymbol_OpenChartInNewTab.RemoveImageSpacing();
            _ContextMenuSymbol_OpenChartInNewTab.ShortCutText = "Ctrl+Enter";
            _ContextMenuSymbol.AddSeparator();
            _ContextMenuSymbol.AddItem_DeleteCompanyFromWatchlist(_ChartCenter);
            _ContextMenuSymbol.AddItem_AddCompanyToWatchlist(false, this);
            _ContextMenuSymbol.ContextMenuSymbol_AddCompanyToWatchList.RemoveImageSpacing();
        }

        /// <summary>
        /// Cancels the menu when the grid has no rows, so no row-based item can run. Otherwise it
        /// reloads the list of available watchlists on every opening, so the add-to-watchlist
        /// submenu stays current.
        /// </summary>
        private void ContextMenuSymbol_Opening(Object sender, CancelEventArgs e)
        {
            if (GetGrid().Rows.Count < 1)
            {
                e.Cancel = true;
                return;
            }
            _ContextMenuSymbol.ContextMenuSymbol_AddCompanyToWatchList.LoadAvailableWatchlists();
        }

        /// <summary>
        /// Shows the current row's key, which is its symbol, in the chart center and does nothing
        /// when that key is null.
        /// </summary>
        private void ContextMenuSymbol_OpenChart_Click(Object sender, EventArgs e)
        {
            var GridWatchListItems = GetGrid();

            if (GridWatchListItems.Rows[GridWatchListItems.CurRowIndex].Key == null)
            {
                return;
            }

            var symbols = GridWatchListItems.Rows[GridWatchListItems.CurRowIndex].Key;

            _ChartCenter.ShowChart(symbols);
        }

        /// <summary>
        /// Opens the current row's symbol in a new tab; the single-symbol NewChartCenterTabParams
        /// constructor supplies the default interval, repeat and period.
        /// </summary>
        private void ContextMenuSymbol_OpenChartInNewTab_Click(Object sender, EventArgs e)
        {
            var GridWatchListItems = GetGrid();

            if (GridWatchListItems.Rows.Count < 1)
            {
                return;
            }

            if (GridWatchListItems.Rows[GridWatchListItems.CurRowIndex].Key == null)
            {
                return;
            }

            var symbols = GridWatchListItems.Rows[GridWatchListItems.CurRowIndex].Key;
            _ChartCenter.ShowChartInNewTab(new NewChartCenterTabParams(symbols));
        }

        /// <summary>
        /// Always returns a list with exactly one entry: the watchlist's current symbol.
        /// </summary>
        public List<string> GetSelectedSymbols()
        {
            var companies = new List<string>
            {
                _WatchlistControl.GetCompanySymbol()
            };
            return companies;
        }
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>

        #region Custom dispose

        protected override void Dispose(bool disposing)
        {
            // Releases the components container only when called with disposing true; the base
            // class then disposes the rest.
            if (disposing && (components != null))
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 666);
            this.Text = "نمو01١٢٤٥";
        }

        #endregion

    }
}
