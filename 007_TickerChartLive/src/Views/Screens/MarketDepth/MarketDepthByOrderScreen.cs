/*
 * Shows a market-by-order depth ladder for one symbol in a dockable grid, in either a side-by-side
 * bid/ask layout or a stacked layout. InitGrid creates every column once, and LoadGridView then
 * rebuilds the rows and chooses which columns are visible. GetCellColor, GetLevel and the
 * double-click handler all decode the row and column keys that those two layouts assign. Settings
 * pass through one shared _Properties object: GetProperties copies the screen's state into it, and
 * SetProperties copies it back into the screen. Real-time pushes write formatted price and volume
 * values into cells that are looked up by level type and level id.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;

using TickerChartDocking.Docking;

using TickerChartLive_Properties;
using TickerChartLive.Services.Screens;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Markets;
using TickerChartLive.Views.Dailogs.MarketDepth;
using FenvoVo.CustomControls;
using Common;
using TickerChartLive.Services.Trading;
using Common.Market;
using Common.MarketDepth;
using System.Collections.Concurrent;
using TickerChartLive.Services.MarketDepth;
using Common.ServerLogger;
using iGrid = EvteRio.Windows.iGridLib.iGrid;

namespace TickerChartLive.Views.Screens.MarketDepth
{
    public class MarketDepthByOrderScreen : MarketDepthScreen
    {
        private IContainer components;
        /// <summary>
        /// Releases the designer container only on an explicit dispose, then always lets the base
        /// class release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            //
            //MarketDepthByOrderScreen
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(514, 334);
            this.Name = "MarketDepthByOrderScreen";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
        #region " Tab Interface implementation "
        /// <summary>
        /// Identifies this screen to the docking service, which
        /// IsScreenSpecificFeaturesAreAuthorized and CloneScreen then use to count open screens of
        /// this kind.
        /// </summary>
        public override ScreenType Type
        {
            get
            {
                return ScreenType.MarketDepthByOrder;
            }
        }
        public override System.Drawing.Size DefaultSize
        {
            get
            {
                return new System.Drawing.Size(370, 400);
            }
        }
        /// <summary>
        /// This screen does not belong to a watchlist, so it always reports no id.
        /// </summary>
        public override string GetWatchlistID()
        {
            return null;
        }
        #endregion
        #region " AuthorizedFeatures "          
        /// <summary>
        /// Both checks must pass: the user must hold the MBO feature, and the number of open
        /// screens of this type must not exceed the service's maximum. Failing either one makes the
        /// property false.
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.MBO))
                {
                    return false;
                }
                if (DockableScreensService.Instance.IsOpenedScreensExceedsMaximumLimit(Type))
                {
                    return false;
                }
                return true;
            }
        }
        #endregion
        #region " Window Title Info "
        /// <summary>
        /// A custom title, when set, is used on its own. Only when it is null or empty does the
        /// title get the company's info and an extra trailing item built from the translated
        /// "Latest" and "Price" texts.
        /// </summary>
        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            CompanyWindowTitleInfo windowTitleInfo = new CompanyWindowTitleInfo();
            windowTitleInfo.Title = new WindowTitleTextItem(CustomTitle);
            if (String.IsNullOrEmpty(windowTitleInfo.Title.Text))
            {
                windowTitleInfo.CompanyInfo = MarketsInfoService.Instance.GetCompanyInfo(CompanySymbol);
                windowTitleInfo.TitleEndExtraParams.Add(new WindowTitleTextItem(String.Format("{0} {1}", TcTextTranslation.ArabizingFormText("Latest", 1), TcTextTranslation.ArabizingFormText("Price", 11))));
            }
            return windowTitleInfo;
        }
        #endregion
        #region " GUI Methods "
        /// <summary>
        /// The persist key is the runtime type name, a dash and the window GUID, so each instance's
        /// saved layout is kept apart from the others.
        /// </summary>
        override protected String GetPersistString()
        {
            return GetType()?.ToString() + "-" + WindowGUID;
        }
        #endregion
        #region " Live Methods "
        /// <summary>
        /// Reads always rebuild the shared _Properties object from the live screen. Writes require
        /// a clsMarketDepthByOrderProperties, because the cast throws for any other clsProperties
        /// subtype.
        /// </summary>
        public override clsProperties Properties
        {
            get
            {
                return GetProperties();
            }
            set
            {
                SetProperties((clsMarketDepthByOrderProperties)value);
            }
        }

        /// <summary>
        /// Writes the current window, tab, symbol, link, grid layout and columns summary state into
        /// _Properties and returns that same instance, not a copy. Callers that need an independent
        /// object clone it first, as CloneScreen does.
        /// </summary>
        private clsMarketDepthByOrderProperties GetProperties()
        {
            _Properties.WindowGUID = this.WindowGUID;
            _Properties.Title = this.CustomTitle;
            GetTabProperties(_Properties);

            _Properties.Symbol = this.CompanySymbol;
            _Properties.AutoLink = this.AutoLink;
            _Properties.IGridLayout = this.CustomIGrid1.LayoutObject.Text;
            _Properties.ShowColumnsSummary = this.CtxMenuColumnsSummary.Checked;
            CtxMenuColumnsSummary.Checked = _Properties.ShowColumnsSummary;
            _Properties.ColumnsSummaryProperties = CustomGridContainerControl1.ColumnsSummary.Properties;

            return (clsMarketDepthByOrderProperties)_Properties;
        }
        
        /// <summary>
        /// Adopts the given object as _Properties and pushes its values into the screen. The symbol
        /// and auto-complete selection are set before PerformView so the view is built for that
        /// symbol.
        /// </summary>
        private void SetProperties(clsMarketDepthByOrderProperties properties)
        {
            _Properties = properties;
            this.CustomTitle = _Properties.Title;
            SetTabProperties(_Properties);

            this.AutoLink = _Properties.AutoLink;
            this.CompanySymbol = _Properties.Symbol;
            this.AutoCompleteTextBox.SetSelectedItem(_Properties.Symbol);

            // The saved grid layout text is applied only after PerformView has rebuilt the view,
            // so the user's stored column layout is laid over the freshly built grid. An empty or
            // null layout leaves the built layout as it is.
            PerformView();
            // The columns summary change is triggered only when the saved flag is set; nothing is
            // called when it is false.
            if (_Properties.ShowColumnsSummary)
            {
                CustomGridContainerControl1.ChangeColumnsSummaryVisibility();
            }

            if (_Properties.IGridLayout != null && _Properties.IGridLayout != "")
            {
                this.CustomIGrid1.LayoutObject.Text = _Properties.IGridLayout;
            }

        }
        
        /// <summary>
        /// Construction order matters: defaults must be loaded before the grids are set up, and
        /// InitGrid must create the named columns before PerformView or any view method looks them
        /// up through Cols[name].
        /// </summary>
        public MarketDepthByOrderScreen()
        {
            InitializeComponent();
            _Properties = (clsMarketDepthProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsMarketDepthByOrderProperties));
            InitMainGrid();
            InitGrid();
            SetControlsText();
            PerformView();
        }

        /// <summary>
        /// The window title is the translated form of a fixed text with a numeric argument.
        /// </summary>
        private void SetControlsText()
        {
            this.Text = TcTextTranslation.ArabizingFormText("قشرز قاءكؤز أآإئ كة؟عف", 11);
        }

        /// <summary>
        /// Opens a broker order ticket at the price of the clicked level. It does nothing without a
        /// symbol, a cell under the click or a broker connection, and it shows the unauthorized
        /// message and stops if the user lacks the Investor_Portfolio_View feature.
        /// </summary>
        protected override void CustomIGrid1_CellDoubleClick(object sender, iGCellDoubleClickEventArgs e)
        {
            if (String.IsNullOrEmpty(CompanySymbol))
            {
                return;
            }
            iGCell cell = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
            if (cell == null)
            {
                return;
            }

            if (BrokersController.IsConnectedWithBroker())
            {
                iGRow row = cell.Row;
                if (_Properties.ShowInVerticalView)
                {
                    string levelPrice = ConversionUtils.ToString(row.Cells["N"].Value);

                    UnAuthorizedFeatureReason reason;
                    if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Investor_Portfolio_View, out reason))
                    {
                        FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.Investor_Portfolio_View, this, reason);
                        return;
                    }

                    // In the stacked view bid rows are keyed with a "b" prefix. A double-click on
                    // one opens a sell ticket and an ask row opens a buy ticket, both at the
                    // price in "N".
                    if (row.Key != null && row.Key.StartsWith("b", StringComparison.Ordinal))
                    {
                        // The trailing 0 is passed as the quantity argument to both ticket openers
                        // in every branch.
                        BrokersController.OpenSellScreen(this, CompanySymbol, levelPrice, 0);
                    }
                    else
                    {
                        BrokersController.OpenBuyScreen(this, CompanySymbol, levelPrice, 0);
                    }
                }
                else
                {
                    // In the side-by-side layout, the column decides the side. A click in any bid
                    // column opens a sell ticket and a click in any ask column opens a buy ticket,
                    // and clicks in other columns do nothing.
                    switch (cell.ColKey)
                    {
                        case "Bid Orders Count":
                        case "Bid Orders Volume":
                        case "OrderSide":
                            UnAuthorizedFeatureReason reason;
                            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Investor_Portfolio_View, out reason))
                            {
                                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.Investor_Portfolio_View, this, reason);
                                return;
                            }

                            // The value passed as the price is read from the row's "Bid Orders
                            // Count" cell, whichever bid column was clicked; the ask branch below
                            // does the same with "Ask Orders Count".
                            string bidLevelPrice = ConversionUtils.ToString(row.Cells["Bid Orders Count"].Value);

                            BrokersController.OpenSellScreen(this, CompanySymbol, bidLevelPrice, 0);
                            break;
                        case "Ask Orders Count":
                        case "Ask Orders Volume":
                        case "OrderSide2":

                            // The reason variable declared in the bid case is reused here, since
                            // both case labels share the switch's scope.
                            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Investor_Portfolio_View, out reason))
                            {
                                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.Investor_Portfolio_View, this, reason);
                                return;
                            }

                            string askLevelPrice = ConversionUtils.ToString(row.Cells["Ask Orders Count"].Value);

                            BrokersController.OpenBuyScreen(this, CompanySymbol, askLevelPrice, 0);
                            break;
                        default:
                            break;
                    }

                }
            }
        }

        /// <summary>
        /// Each exported cell starts as the cell's value converted to text. The export leaves the
        /// cell untouched when there is no cell or no company info for the current symbol.
        /// </summary>
        protected override void CustomIGrid1_ExportedCellInfoRequested(iGExportCellDataEventArgs e)
        {
            iGCell cell = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
            if (cell == null)
            {
                return;
            }
            CompanyRowInfo companyRowInfo = MarketsInfoService.Instance.GetCompanyInfo(_CompanySymbol);
            if (companyRowInfo == null)
            {
                return;
            }
            e.ExportedCellInfo.Value = ConversionUtils.ToString(cell.Value);
            // For the dynamic-ticket export option, any cell with a row key becomes a link text
            // instead. That text carries the market's by-order topic, the symbol, the level from
            // GetLevel and not_anonymous=0, separated by semicolons.
            if (e.ExportOption == GridExportingData.ExportGridDataOption.TOpenBuyAndOpenSellInDynamicTicketIGridExportOption && !String.IsNullOrEmpty(cell.RowKey))
            {
                e.ExportedCellInfo.Value = "TcLink=|OpenBuyAndOpenSellInDynamicTicket|" + companyRowInfo.Market.MarketDataFeed.MarketDepthByOrderTopic + ";" + this._CompanySymbol + ";" + this.GetLevel(cell.RowKey, cell.ColKey) + ";not_anonymous=0|TEXT=";
            }
        }

        /// <summary>
        /// Opens the properties dialog on the Columns Summary tab with the clicked summary row and
        /// column preselected.
        /// </summary>
        protected override void ColumnsSummaryCellSettings_Click(int rowIndex, string colKey)
        {
            OpenMarketDepthByOrderPropertiesScreen("Columns Summary", rowIndex, colKey);
        }

        /// <summary>
        /// Every row is cleared and every column hidden first, so only the columns the chosen
        /// layout shows again stay visible. The summary settings are reapplied afterwards because
        /// the grid was rebuilt.
        /// </summary>
        protected override void LoadGridView(bool isVertical)
        {
            this.CustomIGrid1.Rows.Clear();
            foreach (iGCol col in this.CustomIGrid1.Cols)
            {
                col.Visible = false;
            }

            if (!isVertical)
            {
                SetGridDefaultView();
            }
            else
            {
                SetGridVerticalView();
            }
            CustomGridContainerControl1.ColumnsSummary.Properties = _Properties.ColumnsSummaryProperties;
        }

        /// <summary>
        /// Creates one hidden column for each column the service lists for this owner, matched by
        /// name. The three volume names share a "Volume" header with full merged-cell selection,
        /// the three count names share a "Count" header, and any other name is skipped. All of them
        /// use centered text with custom-drawn back color, so GetCellColor supplies their shading.
        /// </summary>
        private void InitGrid()
        {
            AvailableColumnInfo[] columns = AvailableColumnsService.Instance.GetAllColumnsInfo(ColumnOwner.MarketDepthByOrder);
            for (int i = 0; i < columns.Length; i++)
            {
                AvailableColumnInfo column = columns[i];
                switch (column.Name)
                {
                    case "Bid Orders Volume":
                    case "Ask Orders Volume":
                    case "V":
                        var col = CustomIGrid1.AddDefaultColumn(column.Name, TcTextTranslation.ArabizingFormText("Volume", 1), 90, column.NeedNumbersFont);
                        col.ColHdrStyle.TextAlign = iGContentAlignment.MiddleCenter;
                        col.CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
                        col.CellStyle.CustomDrawFlags = iGCustomDrawFlags.BackColor;
                        col.CellStyle.CellSelectionMode = IGCellSelectionMode.FullMergedCellsSelection;
                        col.Visible = false;
                        break;

                    case "Bid Orders Count":
                    case "Ask Orders Count":
                    case "N":
                        var col2 = CustomIGrid1.AddDefaultColumn(column.Name, TcTextTranslation.ArabizingFormText("Count", 2), 90, column.NeedNumbersFont);
                        col2.ColHdrStyle.TextAlign = iGContentAlignment.MiddleCenter;
                        col2.CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
                        col2.CellStyle.CustomDrawFlags = iGCustomDrawFlags.BackColor;
                        col2.Visible = false;
                        break;

                }
            }
        }

        /// <summary>
        /// The side-by-side layout shows the four bid/ask columns under a second header row. In
        /// that row, "Bid" spans columns 0 to 1 and "Ask" spans columns 2 to 3, so the spans assume
        /// those columns sit in that order.
        /// </summary>
        private void SetGridDefaultView()
        {
            this.CustomIGrid1.Header.Rows[1].Visible = true;
            AvailableColumnInfo[] columns = AvailableColumnsService.Instance.GetAllColumnsInfo(ColumnOwner.MarketDepthByOrder);
            for (int i = 0; i < columns.Length; i++)
            {
                AvailableColumnInfo column = columns[i];
                switch (column.Name)
                {
                    case "Bid Orders Volume":
                    case "Ask Orders Volume":
                    case "Bid Orders Count":
                    case "Ask Orders Count":
                        {
                            this.CustomIGrid1.Cols[column.Name].Visible = true;
                        }
                        break;
                }
            }
            this.CustomIGrid1.Header.Cells[1, 0].Value = TcTextTranslation.ArabizingFormText("Bid", 3);
            this.CustomIGrid1.Header.Cells[1, 0].TextAlign = iGContentAlignment.MiddleCenter;
            this.CustomIGrid1.Header.Cells[1, 2].Value = TcTextTranslation.ArabizingFormText("Ask", 4);
            this.CustomIGrid1.Header.Cells[1, 2].TextAlign = iGContentAlignment.MiddleCenter;
            this.CustomIGrid1.Header.Cells[1, 0].SpanCols = 2;
            this.CustomIGrid1.Header.Cells[1, 2].SpanCols = 2;
            // There is one row per level, keyed "1" to _MaxLevelsCount, so bid and ask entries of
            // the same depth share a row. For example, with five levels the keys are "1" to "5".
            // The rows start hidden.
            this.CustomIGrid1.Rows.Count = _MaxLevelsCount;
            for (int i = 0; i < _MaxLevelsCount; i++)
            {
                this.CustomIGrid1.Rows[i].Key = ConversionUtils.ToString((i + 1));
                this.CustomIGrid1.Rows[i].Visible = false;
            }
        }

        /// <summary>
        /// The stacked layout hides the second header row and shows only the "N" and "V" columns,
        /// with asks stacked above bids in twice as many rows.
        /// </summary>
        private void SetGridVerticalView()
        {
            this.CustomIGrid1.Header.Rows[1].Visible = false;
            AvailableColumnInfo[] columns = AvailableColumnsService.Instance.GetAllColumnsInfo(ColumnOwner.MarketDepthByOrder);
            for (int i = 0; i < columns.Length; i++)
            {
                AvailableColumnInfo column = columns[i];
                switch (column.Name)
                {
                    case "N":
                    case "V":
                        {
                            this.CustomIGrid1.Cols[column.Name].Visible = true;
                        }
                        break;
                }
            }
            this.CustomIGrid1.Rows.Count = (_MaxLevelsCount * 2);
            // Ask keys count down so the best ask sits just above the bids. For example, with five
            // levels, rows 0 to 4 are keyed a5, a4, a3, a2, a1 and rows 5 to 9 are keyed b1 to b5,
            // so a1 and b1 meet in the middle.
            for (int i = 0; i < _MaxLevelsCount; i++)
            {
                this.CustomIGrid1.Rows[i].Key = "a" + ConversionUtils.ToString((_MaxLevelsCount - i));
                this.CustomIGrid1.Rows[i].Visible = false;
            }
            for (int i = _MaxLevelsCount; i < this.CustomIGrid1.Rows.Count; i++)
            {
                this.CustomIGrid1.Rows[i].Key = "b" + ConversionUtils.ToString(((i - _MaxLevelsCount) + 1));
                this.CustomIGrid1.Rows[i].Visible = false;
            }
        }

        /// <summary>
        /// Picks a back color by how many distinct values appear from the first level down to the
        /// given level, so consecutive rows that repeat a value share a shade. Depths past the end
        /// of the palette reuse its last color, and columns that are not handled get Color.Empty.
        /// </summary>
        public override System.Drawing.Color GetCellColor(string rowKey, string colKey)
        {
            switch (colKey)
            {
                case "Bid Orders Volume":
                case "Bid Orders":
                case "Bid Orders Count":
                    {
                        #region Blue Colors
                        // The row key is the level number, as in the side-by-side layout. For
                        // example, key "3" makes the loop read rows 0, 1 and 2.
                        int levelBid = ConversionUtils.ToInt(rowKey);
                        levelBid = (levelBid - 1);

                        string lastBidPriceLevel = ConversionUtils.ToString(0);
                        int currentLevelBid = 0;

                        // The counter grows each time a row's value differs from the one before
                        // it. For example, values 10.5, 10.5 and 10.4 give 1, then 1, then 2, and
                        // after the decrement below index 1 of _ColorsBid. The first comparison is
                        // against the text form of 0, so a first row equal to that text leaves the
                        // counter at 0.
                        for (int i = 0; i <= levelBid; i++)
                        {
                            string bidPriceLevel = ConversionUtils.ToString(this.CustomIGrid1.Cells[i, "Bid Orders Count"].Value);
                            if (bidPriceLevel != lastBidPriceLevel)
                            {
                                currentLevelBid = (currentLevelBid + 1);
                            }
                            lastBidPriceLevel = bidPriceLevel;
                        }
                        // Subtracting one makes the first distinct value index 0. The clamp covers
                        // the case where no row differed from the starting text, which would
                        // otherwise leave the index at -1.
                        currentLevelBid = (currentLevelBid - 1);
                        if (currentLevelBid < 0)
                        {
                            currentLevelBid = 0;
                        }

                        if (currentLevelBid >= _ColorsBid.Length)
                        {
                            return _ColorsBid[_ColorsBid.Length - 1];
                        }
                        else
                        {
                            return _ColorsBid[currentLevelBid];
                        }
                        #endregion
                    }
                case "Ask Orders Volume":
                case "Ask Orders":
                case "Ask Orders Count":
                    {
                        #region Green Colors
                        // The ask branch repeats the bid counting against the "Ask Orders Count"
                        // column and the _ColorsAsk palette.
                        int levelAsks = ConversionUtils.ToInt(rowKey);
                        levelAsks = (levelAsks - 1);

                        string lastAsksPriceLevel = ConversionUtils.ToString(0);
                        int currentLevelAsks = 0;

                        for (int i = 0; i <= levelAsks; i++)
                        {
                            string asksPriceLevel = ConversionUtils.ToString(this.CustomIGrid1.Cells[i, "Ask Orders Count"].Value);
                            if (asksPriceLevel != lastAsksPriceLevel)
                            {
                                currentLevelAsks = (currentLevelAsks + 1);
                            }
                            lastAsksPriceLevel = asksPriceLevel;
                        }
                        currentLevelAsks = (currentLevelAsks - 1);

                        if (currentLevelAsks < 0)
                        {
                            currentLevelAsks = 0;
                        }

                        if (currentLevelAsks >= _ColorsAsk.Length)
                        {
                            return _ColorsAsk[_ColorsAsk.Length - 1];
                        }
                        else
                        {
                            return _ColorsAsk[currentLevelAsks];
                        }
                        #endregion
                    }
                case "N":
                case "V":
                case "Count":
                    {
                        #region Red Colors
                        // Stacked keys carry a one-letter side prefix. Replace removes every
                        // occurrence of that letter, which leaves only the digits for keys such as
                        // "b12", giving "12".
                        string side = rowKey.Substring(0, 1);
                        rowKey = rowKey.Replace(side, "");
                        switch (side)
                        {
                            case "b":
                                int levelBid2 = ConversionUtils.ToInt(rowKey);
                                levelBid2 = (levelBid2 - 1);

                                string lastBidPriceLevel2 = ConversionUtils.ToString(0);
                                int currentLevelBid2 = 0;

                                for (int i = 0; i <= levelBid2; i++)
                                {
                                    // The stacked layout walks from level 1 through rows looked up
                                    // by key, "b1", "b2" and so on, reading the "N" column.
                                    // Because rows are addressed by key, the ask branch below
                                    // still counts outward from the best ask even though ask rows
                                    // are stored in reverse order.
                                    string bidPriceLevel = ConversionUtils.ToString(this.CustomIGrid1.Cells["b" + ConversionUtils.ToString(i + 1), "N"].Value);
                                    if (bidPriceLevel != lastBidPriceLevel2)
                                    {
                                        currentLevelBid2 = (currentLevelBid2 + 1);
                                    }
                                    lastBidPriceLevel2 = bidPriceLevel;
                                }
                                currentLevelBid2 = (currentLevelBid2 - 1);
                                if (currentLevelBid2 < 0)
                                {
                                    currentLevelBid2 = 0;
                                }

                                if (currentLevelBid2 >= _ColorsBid.Length)
                                {
                                    return _ColorsBid[_ColorsBid.Length - 1];
                                }
                                else
                                {
                                    return _ColorsBid[currentLevelBid2];
                                }

                            case "a":
                                int levelAsks2 = ConversionUtils.ToInt(rowKey);
                                levelAsks2 = (levelAsks2 - 1);

                                string lastAsksPriceLevel2 = ConversionUtils.ToString(0);
                                int currentLevelAsks2 = 0;

                                for (int i = 0; i <= levelAsks2; i++)
                                {
                                    string asksPriceLevel = ConversionUtils.ToString(this.CustomIGrid1.Cells["a" + ConversionUtils.ToString(i + 1), "N"].Value);
                                    if (asksPriceLevel != lastAsksPriceLevel2)
                                    {
                                        currentLevelAsks2 = (currentLevelAsks2 + 1);
                                    }
                                    lastAsksPriceLevel2 = asksPriceLevel;
                                }
                                currentLevelAsks2 = (currentLevelAsks2 - 1);

                                if (currentLevelAsks2 < 0)
                                {
                                    currentLevelAsks2 = 0;
                                }

                                if (currentLevelAsks2 >= _ColorsAsk.Length)
                                {
                                    return _ColorsAsk[_ColorsAsk.Length - 1];
                                }
                                else
                                {
                                    return _ColorsAsk[currentLevelAsks2];
                                }
                        }
                        #endregion
                        // A prefix other than "a" or "b" falls out of the inner switch and ends
                        // with Color.Empty.
                        break;
                    }
            }
            return Color.Empty;
        }

        /// <summary>
        /// The dialog edits a clone, so cancelling leaves _Properties untouched. When a tab name is
        /// given it becomes the opening tab, and the summary row and column are passed only for the
        /// Columns Summary tab.
        /// </summary>
        private void OpenMarketDepthByOrderPropertiesScreen(string currentTab = null, int columnsSummaryCurrentRow = 0, string columnsSummaryCurrentColumn = null)
        {
            MarketDepthPropertiesDialog DialogToOpen = new MarketDepthPropertiesDialog((clsMarketDepthByOrderProperties)clsPropertiesReadWrite.CloneProperties(_Properties), true);
            DialogToOpen.StartPosition = FormStartPosition.CenterParent;
            DialogToOpen.TitleText = TcTextTranslation.ArabizingFormText("Market By Price Properties", 16);
            if (currentTab != null)
            {
                DialogToOpen.CurrentTab = currentTab;
            }
            if (currentTab == "Columns Summary")
            {
                DialogToOpen.ColumnsSummaryCurrentColumn = columnsSummaryCurrentColumn;
                DialogToOpen.ColumnsSummaryCurrentRow = columnsSummaryCurrentRow;
            }
            // On OK, the edited properties are applied to this screen. When they are to apply to
            // all screens, a separate clone is written as the new defaults, so the stored defaults
            // do not share an instance with the live screen.
            if (DialogToOpen.ShowDialog(this) == DialogResult.OK)
            {
                clsMarketDepthProperties properties = DialogToOpen.Properties;
                LoadDefault(properties);
                if (DialogToOpen.ApplyProperties == ApplyPropertiesTo.ApplyPropertiesToAllScreens)
                {
                    clsProperties defaultProperties = clsPropertiesReadWrite.CloneProperties(properties);
                    clsPropertiesReadWrite.WriteDefaultProperties(ref defaultProperties);
                }
            }
        }

        /// <summary>
        /// Estimates the width from text measured on a throwaway 1x1 bitmap, plus the left and
        /// right padding of the parent's parent, which therefore must exist when this runs. The
        /// side-by-side layout counts two button spaces and two data columns, while the stacked
        /// layout counts one of each.
        /// </summary>
        protected override int GetPreferredScreenWidth()
        {
            double preferredScreenWidth = 0;

            Graphics graphics = Graphics.FromImage(new Bitmap(1, 1));
            try
            {
                int Level1ColWidth2 = MeasureString(graphics, "00:00:00");
                int tradingButtonSpace = MeasureString(graphics, "S");
                int Level1ColWidth3 = MeasureString(graphics, "00:00:00");
                // The wider of the two time-text measurements is used as the data column width.
                int iGridWidth = Math.Max(Level1ColWidth2, Level1ColWidth3);

                if (!_Properties.ShowInVerticalView)
                {
                    int iGridWXX4 = (tradingButtonSpace * 2) + (iGridWidth * 2);
                    int iGridWXX5 = base.Parent.Parent.Padding.Left;
                    int iGridWXX6 = iGridWXX4 + iGridWXX5;
                    int iGridWXX7 = base.Parent.Parent.Padding.Right;
                    preferredScreenWidth = iGridWXX6 + iGridWXX7;
                }
                else
                {
                    int iGridWXX8 = tradingButtonSpace + iGridWidth;
                    int iGridWXX9 = base.Parent.Parent.Padding.Left;
                    int iGridWXX10 = iGridWXX8 + iGridWXX9;
                    int iGridWXX11 = base.Parent.Parent.Padding.Right;
                    preferredScreenWidth = iGridWXX10 + iGridWXX11;
                }
                double correctNumber = 0;
                // The price ratio is the button space over the total width, and the volume ratio
                // is whatever two price shares leave. For example, a 10 px button, 50 px columns
                // and 5 px padding on each side give 20 + 100 + 10 = 130, a price ratio of about
                // 0.077 and a volume ratio of about 0.846. The division is done in double because
                // preferredScreenWidth is a double.
                this.PriceColWidthRatio = (tradingButtonSpace / preferredScreenWidth);
                correctNumber = correctNumber + (this.PriceColWidthRatio * 2);
                this.VolumeColWidthRatio = (1 - correctNumber);
            }
            finally
            {
                if (graphics != null)
                {
                    graphics.Dispose();
                }
            }
            return (int)preferredScreenWidth;
        }
        /// <summary>
        /// Turns a row and column key pair into a side-prefixed level key such as "b3" or "a3".
        /// Side-by-side columns get the prefix added to the plain row key, stacked columns get
        /// their own key rebuilt, and anything else yields null.
        /// </summary>
        private string GetLevel(string rowKey, string colKey)
        {
            switch (colKey)
            {
                case "Bid Orders Volume":
                case "OrderSide":
                case "Bid Orders Count":
                    return ("b" + rowKey);
                case "Ask Orders Volume":
                case "Ask Orders":
                case "Ask Orders Count":
                    return ("a" + rowKey);
                case "V":
                case "N":
                case "Count":
                    // The key is split into its side letter and digits and rebuilt from them, so
                    // "a4" comes back as "a4". A key without an "a" or "b" prefix falls through to
                    // null.
                    string side = rowKey.Substring(0, 1);
                    rowKey = rowKey.Replace(side, "");
                    switch (side)
                    {
                        case "b":
                            return ("b" + rowKey);

                        case "a":
                            return ("a" + rowKey);
                    }
                    break;
            }
            return null;
        }
        #endregion


        /// <summary>
        /// Flips the stored flag and shows or hides the company summary bar to match, logging the
        /// show or hide action to the server log. The screen is then reset so the layout takes the
        /// bar's new state into account.
        /// </summary>
        protected override void ContextMenuSymbol_CompanySummaryBar_Click(object sender, EventArgs e)
        {
            _Properties.ShowCompanySummaryBar = !_Properties.ShowCompanySummaryBar;
            this.CompanySummaryBar1.Visible = _Properties.ShowCompanySummaryBar;
            if (this.CompanySummaryBar1.Visible)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ShowBar, "MarketDepthByOrderScreen", "");
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.HideBar, "MarketDepthByOrderScreen", "");
            }
            this.Reset();
        }
        protected override void ContextMenuSymbol_Properties_Click(object sender, EventArgs e)
        {
            OpenMarketDepthByOrderPropertiesScreen();
        }

        public override bool ShowCloneScreenOption()
        {
            return true;
        }

        /// <summary>
        /// The MBO check shows a message when it fails, but a refusal from the docking service
        /// returns silently.
        /// </summary>
        public override void CloneScreen()
        {
            UnAuthorizedFeatureReason reason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.MBO, out reason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.MBO, this, reason);
                return;
            }

            if (!DockableScreensService.Instance.IsAllowToOpenScreen(Type))
            {
                return;
            }

            // The copy gets a clone rather than this screen's own _Properties object, since the
            // getter returns the live instance.
            clsMarketDepthByOrderProperties properties = (clsMarketDepthByOrderProperties)clsPropertiesReadWrite.CloneProperties(this.Properties);
            var screen = new MarketDepthByOrderScreen();
            // Both of these flags are set before Properties is assigned; assigning Properties runs
            // SetProperties, which copies AutoLink from the cloned properties.
            screen.AutoLink = AutoLinkColor.NoColor;
            screen.NeedToRecaculateScreenSize = true;
            screen.Properties = properties;
            // The copy opens as a floating window.
            TCDockContent.OpenDockableWindow(screen, DockState.Float);
        }

        protected override MarketDepthType GetScreenType()
        {
            return MarketDepthType.ByOrders;
        }

        /// <summary>
        /// Each changed level updates up to two cells, price and then volume, found by the level's
        /// type, id and the field's name. A field with no matching cell is skipped. Only a
        /// snapshot, not an incremental update, recalculates the screen size, since a snapshot can
        /// change how many levels are present.
        /// </summary>
        protected override void ProcessPushMarketDepthRealTime(MarketDepthMessage update)
        {
            foreach (var item in update.ChangedData)
            {
                var cell = this.GetCell(item.LevelType, item.LevelId, item.Price.Name);
                if (cell != null)
                {
                    cell.Value = item.Price.FormattedValue();
                }
                cell = this.GetCell(item.LevelType, item.LevelId, item.Volume.Name);
                if (cell != null)
                {
                    cell.Value = item.Volume.FormattedValue();
                }
            }
            if (update.IsSnapshot)
            {
                this.RecalculateScreenSize();
            }
        }
    }
}
