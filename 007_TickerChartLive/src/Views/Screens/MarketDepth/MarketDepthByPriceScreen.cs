/*
 * Shows one symbol's market depth by price level in a grid that has two layouts. In the
 * side-by-side layout, bid columns sit next to ask columns and rows are keyed "1", "2" and so on.
 * In the vertical layout, ask rows sit above bid rows and are keyed "s" or "b" plus the level
 * number. The constructor loads default properties, creates every column hidden, and lets the
 * chosen layout show its own set. Pushed depth updates are written into cells located by side,
 * level and field. The same row and column keys drive cell colours, export references and the buy
 * or sell ticket opened by a double-click. Settings go out and come back through a single shared
 * _Properties object, which cloning and the properties dialog also use.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using FenvoVo.CustomControls;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.AuthorizedFeatures;
using Common;
using TickerChartLive.Services;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Screens;
using TickerChartLive.Views.Dailogs.MarketDepth;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive_Properties;
using TickerChartDocking.Docking;
using TickerChartLive.Services.MarketDepth;
using Common.Market;
using Common.MarketDepth;
using Common.ServerLogger;
 
namespace TickerChartLive.Views.Screens.MarketDepth
{
    /// <summary>
    /// Depth screen that groups orders by price; the layout depends on
    /// _Properties.ShowInVerticalView, and the number of level rows depends on _MaxLevelsCount from
    /// the base class.
    /// </summary>
    public class MarketDepthByPriceScreen : MarketDepthScreen
    {
        #region Designer

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Releases the designer container only when disposing is true and it exists, then always
        /// calls the base so the inherited screen can free its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets designer sizing and font only; the size the docking system uses comes from
        /// DefaultSize (370x400), not from this 641x371 client size.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(641, 371);
            this.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Name = "MarketDepthByPriceScreen";
            this.ShowInTaskbar = false;
            this.Text = "MarketDepthByPriceScreen";
            this.ResumeLayout(false);
        }

        #endregion
        
        #region ScreenInfo Members

        /// <summary>
        /// This value is also passed to DockableScreensService when checking how many screens of
        /// this kind are open.
        /// </summary>
        public override ScreenType Type
        {
            get { return ScreenType.MarketDepthByPrice; }
        }

        public override Size DefaultSize
        {
            get { return new Size(370, 400); }
        }

        /// <summary>
        /// No watchlist id is reported; the screen follows a single symbol instead.
        /// </summary>
        public override string GetWatchlistID()
        {
            return null;
        }

        /// <summary>
        /// Both checks must pass: the by-price feature must be authorized, and the open-screen
        /// count for this type must not exceed the service's limit. Either failure returns false.
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.OpenMarketDepthByPrice)) return false;
                if (DockableScreensService.Instance.IsOpenedScreensExceedsMaximumLimit(Type)) return false;
                return true;
            }
        }

        /// <summary>
        /// A non-empty custom title is used on its own. With no custom title, the title comes from
        /// the current symbol's company info, followed by a suffix built from two translated
        /// captions.
        /// </summary>
        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            CompanyWindowTitleInfo windowTitleInfo = new CompanyWindowTitleInfo();
            windowTitleInfo.Title = new WindowTitleTextItem(CustomTitle);
            if (string.IsNullOrEmpty(windowTitleInfo.Title.Text))
            {
                windowTitleInfo.CompanyInfo = MarketsInfoService.Instance.GetCompanyInfo(CompanySymbol);
                windowTitleInfo.TitleEndExtraParams.Add(new WindowTitleTextItem(string.Format("{0} {1}",
                    TcTextTranslation.ArabizingFormText("بعد السعر", 1), TcTextTranslation.ArabizingFormText("Depth", 10))));

            }
            return windowTitleInfo;
        }

        #endregion

        #region Screen Persistance

        /// <summary>
        /// Joins the runtime type name, a dash and the window GUID, so each saved instance of this
        /// screen gets its own restore key.
        /// </summary>
        protected override string GetPersistString()
        {
            return GetType() + "-" + WindowGUID;
        }

        #endregion

        #region MarketDepthScreenBase Members

        /// <summary>
        /// Reading rebuilds the snapshot from live controls on every access. Writing requires a
        /// clsMarketDepthByPriceProperties; any other properties type makes the cast throw.
        /// </summary>
        public override clsProperties Properties
        {
            get { return GetProperties(); }
            set { SetProperties((clsMarketDepthByPriceProperties)value); }
        }

        /// <summary>
        /// Writes the current window state into the existing _Properties instance rather than a new
        /// object, so callers get the same object the screen keeps using. CloneScreen clones the
        /// result for exactly this reason.
        /// </summary>
        private clsMarketDepthByPriceProperties GetProperties()
        {
            _Properties.WindowGUID = WindowGUID;
            _Properties.Title = this.CustomTitle;
            GetTabProperties(_Properties);
            _Properties.Symbol = this.CompanySymbol;

            _Properties.AutoLink = AutoLink;
            // The grid layout is stored as the layout object's text and assigned back verbatim in
            // SetProperties.
            _Properties.IGridLayout = CustomIGrid1.LayoutObject.Text;

            _Properties.ShowColumnsSummary = CtxMenuColumnsSummary.Checked;
            CtxMenuColumnsSummary.Checked = _Properties.ShowColumnsSummary;
            _Properties.ColumnsSummaryProperties = CustomGridContainerControl1.ColumnsSummary.Properties;
            return (clsMarketDepthByPriceProperties)_Properties;
        }

        /// <summary>
        /// Order matters here: title, tabs, link, symbol and the auto-complete selection are set
        /// before PerformView, so the view is built for the restored symbol. The saved grid layout
        /// text is applied last, after PerformView has run.
        /// </summary>
        private void SetProperties(clsMarketDepthByPriceProperties properties)
        {
            _Properties = properties;
            this.CustomTitle = _Properties.Title;
            SetTabProperties(_Properties);
            AutoLink = _Properties.AutoLink;
            CompanySymbol = _Properties.Symbol;
            AutoCompleteTextBox.SetSelectedItem(_Properties.Symbol);
            PerformView();
            // The visibility call runs only when the saved flag is on; when the flag is off, the
            // summary keeps whatever state it already has.
            if (_Properties.ShowColumnsSummary) this.CustomGridContainerControl1.ChangeColumnsSummaryVisibility();
            // Empty layout text leaves the grid's current layout in place.
            if (!string.IsNullOrEmpty(_Properties.IGridLayout)) CustomIGrid1.LayoutObject.Text = _Properties.IGridLayout;
        }

        #endregion

        #region Ctor
        /// <summary>
        /// Stored defaults are read into _Properties first, so PerformView, which runs last, has
        /// settings to work with. InitMainGrid and InitGrid create the columns before the view
        /// decides which of them to show.
        /// </summary>
        public MarketDepthByPriceScreen()
        {
            InitializeComponent();

            _Properties = (clsMarketDepthProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsMarketDepthByPriceProperties));
            InitMainGrid();
            InitGrid();
            SetControlsText();
            PerformView();
        }

        #endregion

        #region SetControlsText
        private void SetControlsText()
        {
            this.Text = TcTextTranslation.ArabizingFormText("بعد السعر", 10);
        }
        #endregion

        #region IGrid events

        /// <summary>
        /// Cells that are empty, or a symbol with no company info, produce no export value.
        /// Otherwise the cell value is exported as text. For the extra-info option, a keyed cell
        /// instead exports a reference: scheme prefix, the market's depth-by-price topic, "/", the
        /// symbol, "-" and the level name from GetLevel. For symbol ABC, column col_bidVol and row
        /// "3", the reference ends "/ABC-bidValue3".
        /// </summary>
        protected override void CustomIGrid1_ExportedCellInfoRequested(iGExportCellDataEventArgs e)
        {
            if (this.CustomIGrid1.Cells[e.RowIndex, e.ColIndex] == null) return;
            CompanyRowInfo company = MarketsInfoService.Instance.GetCompanyInfo(_CompanySymbol);
            if (company == null) return;
            e.ExportedCellInfo.Value = ConversionUtils.ToString(this.CustomIGrid1.Cells[e.RowIndex, e.ColIndex].Value);
            if (e.ExportOption == GridExportingData.ExportGridDataOption.DataInExtraInfo && !string.IsNullOrEmpty(this.CustomIGrid1.Cells[e.RowIndex, e.ColIndex].RowKey))
                e.ExportedCellInfo.Value = "wss://" + company.Market.MarketDataFeed.MarketDepthByPriceTopic + "/" + _CompanySymbol + "-" + GetLevel(this.CustomIGrid1.Cells[e.RowIndex, e.ColIndex].RowKey, this.CustomIGrid1.Cells[e.RowIndex, e.ColIndex].ColKey);
        }

        /// <summary>
        /// Nothing happens without a symbol, a clicked cell and a broker connection. On every path
        /// that leads to an order screen, BrokerSupported authorization is checked first and its
        /// reason message is shown on failure.
        /// </summary>
        protected override void CustomIGrid1_CellDoubleClick(object sender, iGCellDoubleClickEventArgs e)
        {
            if (string.IsNullOrEmpty(CompanySymbol)) return;
            if (this.CustomIGrid1.Cells[e.RowIndex, e.ColIndex] == null) return;
            if (BrokersController.IsConnectedWithBroker())
            {
                iGRow row = this.CustomIGrid1.Cells[e.RowIndex, e.ColIndex].Row;
                // In the vertical layout the whole row is used: its count, price, and its position
                // among the visible rows decide the side.
                if (_Properties.ShowInVerticalView)
                {
                    string val = ConversionUtils.ToString(row.Cells["col_number"].Value);
                    // An empty count or the text "<null>" is treated as zero orders.
                    int number = !string.IsNullOrEmpty(val) && val != "<null>" ? ConversionUtils.ToInt(val) : 0;
                    string price = ConversionUtils.ToString(row.Cells["col_price"].Value);
                    int visibleRowsCount = GetVisibleRowsCount();
                    int visibleRowIndex = GetRowIndexInVisibleRows(row);
                    UnAuthorizedFeatureReason unAuthorizedFeatureReason;
                    if (!AuthorizationService.Instance.IsAuthorized(FeatureType.BrokerSupported, out unAuthorizedFeatureReason))
                    {
                        FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.BrokerSupported, this,
                            unAuthorizedFeatureReason);
                        return;
                    }
                    // Ask rows fill the top half and bid rows the bottom half, so a bid row opens
                    // a sell ticket, as clicking a bid does in the side-by-side layout. With 10
                    // visible rows, index 5 is at or past 10 / 2 and opens sell; index 4 opens
                    // buy.
                    if (visibleRowIndex >= visibleRowsCount / 2)
                    {
                        BrokersController.OpenSellScreen(this, CompanySymbol, price, number);
                    }
                    else
                    {
                        BrokersController.OpenBuyScreen(this, CompanySymbol, price, number);
                    }
                }
                else
                {
                    // Any bid column opens a sell ticket prefilled with that row's bid price and
                    // count. Any ask column opens a buy ticket with the ask price and count. Other
                    // columns are ignored.
                    switch (this.CustomIGrid1.Cells[e.RowIndex, e.ColIndex].ColKey)
                    {
                        case "col_bidNumber":
                        case "col_bidPrice":
                        case "col_bidVol":
                            {
                                UnAuthorizedFeatureReason unAuthorizedFeatureReason;
                                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.BrokerSupported, out unAuthorizedFeatureReason))
                                {
                                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.BrokerSupported, this,
                                        unAuthorizedFeatureReason);
                                    return;
                                }
                                string val = ConversionUtils.ToString(row.Cells["col_bidNumber"].Value);
                                int number = !string.IsNullOrEmpty(val) && val != "<null>" ? ConversionUtils.ToInt(val) : 0;
                                string price = ConversionUtils.ToString(row.Cells["col_bidPrice"].Value);
                                BrokersController.OpenSellScreen(this, CompanySymbol, price, number);
                            }
                            break;
                        case "col_askNumber":
                        case "col_askPrice":
                        case "col_sellVol":
                            {
                                UnAuthorizedFeatureReason unAuthorizedFeatureReason;
                                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.BrokerSupported, out unAuthorizedFeatureReason))
                                {
                                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.BrokerSupported, this,
                                        unAuthorizedFeatureReason);
                                    return;
                                }
                                string val = ConversionUtils.ToString(row.Cells["col_askNumber"].Value);
                                int number = !string.IsNullOrEmpty(val) && val != "<null>" ? ConversionUtils.ToInt(val) : 0;
                                string price = ConversionUtils.ToString(row.Cells["col_askPrice"].Value);
                                BrokersController.OpenBuyScreen(this, CompanySymbol, price, number);
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the properties dialog on its "Summary Bar" tab, focused on the summary row and
        /// column that were clicked.
        /// </summary>
        protected override void ColumnsSummaryCellSettings_Click(int rowIndex, string colKey)
                 {
                     OpenMarketDepthByPricePropertiesScreen("Summary Bar", rowIndex, colKey);
                 }

        #endregion

        #region Grid related methos

        /// <summary>
        /// Clears every row and hides every column, then lets the chosen layout show its own
        /// columns and recreate its keyed rows. The summary bar properties are reapplied last, once
        /// the layout is rebuilt.
        /// </summary>
        protected override void LoadGridView(bool isVertical)
        {
            CustomIGrid1.Rows.Clear();
            foreach (iGCol col in CustomIGrid1.Cols)
            {
                col.Visible = false;
            }
            if (isVertical)
                SetGridVerticalView();
            else
                SetGridDefaultView();
            CustomGridContainerControl1.ColumnsSummary.Properties = _Properties.ColumnsSummaryProperties;
        }

        /// <summary>
        /// Creates all nine depth columns up front and hidden, so changing layout only toggles
        /// visibility. Count and price columns use a translated caption and a width of 90; count
        /// columns also disable cell selection. Volume columns take their caption and width from
        /// the column service. Names outside these cases get no column.
        /// </summary>
        private void InitGrid()
        {
            AvailableColumnInfo[] availableColumns = AvailableColumnsService.Instance.GetAllColumnsInfo(
                ColumnOwner.MarketDepthByPrice, AvailableColumnCategory.None);
            for (int i = 0; i < availableColumns.Length; i++)
            {
                AvailableColumnInfo columnInfo = availableColumns[i];
                switch (columnInfo.Name)
                {
                    case "col_bidNumber":
                    case "col_askNumber":
                    case "col_number":
                        {
                            //intialize number column
                            iGCol iGCol = CustomIGrid1.AddDefaultColumn(columnInfo.Name,
                                TcTextTranslation.ArabizingFormText("العدد", 1), 90, columnInfo.NeedNumbersFont, true, false);
                            iGCol.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
                            iGCol.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
                            iGCol.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
                            iGCol.CellStyle.CellSelectionMode = IGCellSelectionMode.Disabled;
                            iGCol.Visible = false;
                        }
                        break;
                    case "col_price":
                    case "col_bidPrice":
                    case "col_askPrice":
                        {
                            //intialize price column
                            iGCol iGCol = CustomIGrid1.AddDefaultColumn(columnInfo.Name,
                                TcTextTranslation.ArabizingFormText("السعر", 2), 90, columnInfo.NeedNumbersFont, true, false);
                            iGCol.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
                            iGCol.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
                            iGCol.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
                            iGCol.Visible = false;
                        }
                        break;
                    case "col_bidVol":
                    case "col_sellVol":
                    case "col_vol":
                        {
                            //intialize volume column
                            iGCol iGCol = CustomIGrid1.AddDefaultColumn(columnInfo.Name,
                                columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont, true, false);
                            iGCol.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
                            iGCol.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
                            iGCol.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
                            iGCol.Visible = false;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Shows the second header row and the six bid and ask columns. It groups header positions
        /// 0–2 under the buy caption and 3–5 under the sell caption. It creates _MaxLevelsCount
        /// rows keyed "1" to "N" and hides them all here.
        /// </summary>
        private void SetGridDefaultView()
        {

            this.CustomIGrid1.Header.Rows[1].Visible = true;
            AvailableColumnInfo[] availableColumns = AvailableColumnsService.Instance.
                GetAllColumnsInfo(TickerChartLive.Services.AvailableColumns.ColumnOwner.MarketDepthByPrice, AvailableColumnCategory.None);
            for (int i = 0; i < availableColumns.Length; i++)
            {
                AvailableColumnInfo columnInfo = availableColumns[i];
                switch (columnInfo.Name)
                {
                    case "col_bidNumber":
                    case "col_bidPrice":
                    case "col_bidVol":
                    case "col_askNumber":
                    case "col_askPrice":
                    case "col_sellVol":
                        this.CustomIGrid1.Cols[columnInfo.Name].Visible = true;
                        break;
                }
            }
            this.CustomIGrid1.Header.Cells[1, 0].Value = TcTextTranslation.ArabizingFormText("الشراء", 3);
            this.CustomIGrid1.Header.Cells[1, 0].TextAlign = iGContentAlignment.MiddleLeft;
            this.CustomIGrid1.Header.Cells[1, 3].Value = TcTextTranslation.ArabizingFormText("البيع", 4);
            this.CustomIGrid1.Header.Cells[1, 3].TextAlign = iGContentAlignment.MiddleLeft;
            this.CustomIGrid1.Header.Cells[1, 0].SpanCols = 3;
            this.CustomIGrid1.Header.Cells[1, 3].SpanCols = 3;
            this.CustomIGrid1.Rows.Count = _MaxLevelsCount;
            for (int i = 0; i < _MaxLevelsCount; i++)
            {
                this.CustomIGrid1.Rows[i].Key = (i + 1).ToString();
                this.CustomIGrid1.Rows[i].Visible = false;
            }
        }

        /// <summary>
        /// Hides the group header and shows only the combined count, price and volume columns. It
        /// creates 2N rows: the first N are keyed from "s"+N down to "s1", then "b1" up to "b"+N,
        /// so level 1 of each side meets in the middle. With N = 3 the keys are s3, s2, s1, b1, b2,
        /// b3.
        /// </summary>
        private void SetGridVerticalView()
        {
            this.CustomIGrid1.Header.Rows[1].Visible = false;
            AvailableColumnInfo[] availableColumns = AvailableColumnsService.Instance.
                GetAllColumnsInfo(TickerChartLive.Services.AvailableColumns.ColumnOwner.MarketDepthByPrice, AvailableColumnCategory.None);
            for (int i = 0; i < availableColumns.Length; i++)
            {
                AvailableColumnInfo columnInfo = availableColumns[i];
                switch (columnInfo.Name)
                {
                    case "col_number":
                    case "col_price":
                    case "col_vol":
                        this.CustomIGrid1.Cols[columnInfo.Name].Visible = true;
                        break;
                }
            }
            this.CustomIGrid1.Rows.Count = _MaxLevelsCount * 2;
            for (int i = 0; i < _MaxLevelsCount; i++)
            {
                this.CustomIGrid1.Rows[i].Key = "s" + (_MaxLevelsCount - i);
                this.CustomIGrid1.Rows[i].Visible = false;
            }
            for (int i = _MaxLevelsCount; i < this.CustomIGrid1.Rows.Count; i++)
            {
                this.CustomIGrid1.Rows[i].Key = "b" + (i - _MaxLevelsCount + 1);
                this.CustomIGrid1.Rows[i].Visible = false;
            }
        }

        #endregion

        /// <summary>
        /// Null keys give Transparent. In vertical columns the side letter is removed from the row
        /// key and the remaining number, minus one, indexes that side's colour array: "b2" gives
        /// _ColorsBid[1]. An empty remainder or an unknown side gives Empty. In side-by-side
        /// columns the row key is the level number itself. Levels beyond the array reuse its last
        /// entry, and unknown columns give Empty.
        /// </summary>
        public override Color GetCellColor(string rowKey, string colKey)
        {
            if ((rowKey == null) || (colKey == null)) return Color.Transparent;
            switch (colKey)
            {
                case "col_number":
                case "col_price":
                case "col_vol":
                    string side = rowKey.Substring(0, 1);
                    rowKey = rowKey.Replace(side, "");
                    if (rowKey == "") return Color.Empty;
                    int index = ConversionUtils.ToInt(rowKey);
                    index = index - 1;
                    if (side == "b")
                    {
                        if (index >= this._ColorsBid.Length)
                            return _ColorsBid[this._ColorsBid.Length - 1];
                        else
                            return _ColorsBid[index];
                    }
                    else if (side == "s")
                    {
                        if (index >= this._ColorsBid.Length)
                            return _ColorsAsk[this._ColorsBid.Length - 1];
                        else
                            return _ColorsAsk[index];
                    }
                    else
                    {
                        return Color.Empty;
                    }
                case "col_bidNumber":
                case "col_bidVol":
                case "col_bidPrice":
                    int b = ConversionUtils.ToInt(rowKey);
                    b = b - 1;
                    if (b >= this._ColorsBid.Length)
                        return _ColorsBid[this._ColorsBid.Length - 1];
                    else
                        return _ColorsBid[b];
                case "col_askNumber":
                case "col_sellVol":
                case "col_askPrice":
                    int a = ConversionUtils.ToInt(rowKey);
                    a = a - 1;
                    if (a >= this._ColorsBid.Length)
                        return _ColorsAsk[this._ColorsBid.Length - 1];
                    else
                        return _ColorsAsk[a];

            }
            return Color.Empty;
        }

        #region Extra methods

        /// <summary>
        /// The dialog edits a clone, so cancelling leaves _Properties untouched. On OK the result
        /// goes to LoadDefault. If the user chose to apply it permanently, a second clone is
        /// written as the stored default; this goes through a ref parameter, so the applied object
        /// itself is not passed.
        /// </summary>
        private void OpenMarketDepthByPricePropertiesScreen(string currentTab = null, int columnsSummaryCurrentRow = 0, string columnsSummaryCurrentColumn = null)
        {
            MarketDepthPropertiesDialog propertiesScreen = new MarketDepthPropertiesDialog((clsMarketDepthByPriceProperties)clsPropertiesReadWrite.CloneProperties(_Properties), false);
            propertiesScreen.StartPosition = FormStartPosition.CenterParent;
            propertiesScreen.TitleText = TcTextTranslation.ArabizingFormText("خصائص مدخل السعر", 15);
            if (currentTab != null)
                propertiesScreen.CurrentTab = currentTab;
            if (currentTab == "Summary Bar")
            {
                propertiesScreen.ColumnsSummaryCurrentColumn = columnsSummaryCurrentColumn;
                propertiesScreen.ColumnsSummaryCurrentRow = columnsSummaryCurrentRow;
            }
            if (propertiesScreen.ShowDialog(this) == DialogResult.OK)
            {
                clsMarketDepthProperties properties = propertiesScreen.Properties;
                LoadDefault(properties);
                if (propertiesScreen.ApplyProperties == ApplyPropertiesTo.AllTheTimeOnScreens)
                {
                    clsProperties defaultProperties = clsPropertiesReadWrite.CloneProperties(properties);
                    clsPropertiesReadWrite.WriteDefaultProperties(ref defaultProperties);
                }
            }
        }

        /// <summary>
        /// Measures sample strings on a throwaway 1x1 bitmap. The count column width is the larger
        /// of the currency and count samples; the level column width is the larger of the level and
        /// price samples. The side-by-side layout doubles every part, and the padding of the
        /// grandparent control is added, so Parent.Parent must exist.
        /// </summary>
        protected override int GetPreferredScreenWidth()
        {
            double preferredScreenWidth = 0;
            using (var g = Graphics.FromImage(new Bitmap(1, 1)))
            {
                int currencyWidth = MeasureString(g, "\\$(auto)");
                int countLength = MeasureString(g, "00000000");
                int levelLength = MeasureString(g, "level 000");
                int valueLenth = MeasureString(g, "valuelevel");
                int priceLength = MeasureString(g, "Price");

                int col1Width = Math.Max(currencyWidth, countLength);
                int col2Width = Math.Max(levelLength, priceLength);

                if (!_Properties.ShowInVerticalView)
                    preferredScreenWidth = (valueLenth * 2 +
                        col1Width * 2 +
                        col2Width * 2) + Parent.Parent.Padding.Left + Parent.Parent.Padding.Right;
                else
                    preferredScreenWidth =
                        (valueLenth + col1Width + col2Width) + Parent.Parent.Padding.Left + Parent.Parent.Padding.Right;
                // Ratios are fractions of the total width, and the volume ratio takes whatever is
                // left. Vertical example with widths 60, 70, 80 and no padding: total 210, number
                // 60/210 ≈ 0.286, price 80/210 ≈ 0.381, volume ≈ 0.333.
                double total = 0;
                NumberColWidthRatio = col1Width / preferredScreenWidth;
                total = total + NumberColWidthRatio;
                PriceColWidthRatio = valueLenth / preferredScreenWidth;
                total = total + PriceColWidthRatio;
                VolumeColWidthRatio = 1 - total;
            }
            return (int)preferredScreenWidth;
        }

        /// <summary>
        /// Maps a column and row key to a depth field name. Side-by-side columns append the row
        /// key: col_askPrice with row "4" gives "askPrice4". Vertical columns strip the side letter
        /// first: col_vol with row "s2" gives "askValue2". A null column, an unknown column or an
        /// unknown side letter gives null.
        /// </summary>
        private string GetLevel(string rowKey, string colKey)
        {
            if (colKey != null)
            {
                switch (colKey)
                {
                    case "col_bidNumber":
                        {
                            return "bidLevel" + rowKey;
                        }
                    case "col_bidVol":
                        {
                            return "bidValue" + rowKey;
                        }
                    case "col_askNumber":
                        {
                            return "askLevel" + rowKey;
                        }
                    case "col_sellVol":
                        {
                            return "askValue" + rowKey;
                        }
                    case "col_bidPrice":
                        {
                            return "bidPrice" + rowKey;
                        }
                    case "col_askPrice":
                        {
                            return "askPrice" + rowKey;
                        }
                    case "col_number":
                        {
                            string rowKey1 = rowKey.Substring(0, 1);
                            rowKey = rowKey.Replace(rowKey1, "");
                            if (rowKey1 == "b")
                            {
                                return "bidLevel" + rowKey;
                            }
                            else if (rowKey1 == "s")
                            {
                                return "askLevel" + rowKey;
                            }
                            break;
                        }
                    case "col_vol":
                        {
                            string rowKey1 = rowKey.Substring(0, 1);
                            rowKey = rowKey.Replace(rowKey1, "");
                            if (rowKey1 == "b")
                            {
                                return "bidValue" + rowKey;
                            }
                            else if (rowKey1 == "s")
                            {
                                return "askValue" + rowKey;
                            }
                            break;
                        }
                    case "col_price":
                        {
                            string rowKey1 = rowKey.Substring(0, 1);
                            rowKey = rowKey.Replace(rowKey1, "");
                            if (rowKey1 == "b")
                            {
                                return "bidPrice" + rowKey;
                            }
                            else if (rowKey1 == "s")
                            {
                                return "askPrice" + rowKey;
                            }
                            break;
                        }
                }
            }
            return null;
        }

        #endregion

        #region Contect menu events

        /// <summary>
        /// Flips the stored flag, matches the bar's visibility to it, and logs either a viewed or a
        /// cancelled action before Reset runs.
        /// </summary>
        protected override void ContextMenuSymbol_CompanySummaryBar_Click(object sender, EventArgs e)
        {
            _Properties.ShowCompanySummaryBar = !_Properties.ShowCompanySummaryBar;
            CompanySummaryBar1.Visible = _Properties.ShowCompanySummaryBar;
            if (CompanySummaryBar1.Visible)
                ServerLogger.Instance.LogAction(ServerLogMessageType.SummaryBarViewed, "Market Depth By Price", "");
            else
                ServerLogger.Instance.LogAction(ServerLogMessageType.SummaryBarViewCancelled, "Market Depth By Price", "");
            Reset();
        }
        protected override void ContextMenuSymbol_Properties_Click(object sender, EventArgs e)
        {
            OpenMarketDepthByPricePropertiesScreen();
        }

        #endregion

        #region Screen Cloning Related Members

        public override bool ShowCloneScreenOption()
        {
            return true;
        }

        /// <summary>
        /// An unauthorized feature shows its reason message; exceeding the open-screen limit
        /// returns without a message. Properties are cloned so the new window does not share this
        /// screen's _Properties object. AutoLink and the size-recalculation flag are set before
        /// Properties is assigned, and the clone opens floating.
        /// </summary>
        public override void CloneScreen()
        {
            UnAuthorizedFeatureReason unAuthorizedFeatureReason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.OpenMarketDepthByPrice, out unAuthorizedFeatureReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.OpenMarketDepthByPrice, this,
                    unAuthorizedFeatureReason);
                return;
            }

            if (!DockableScreensService.Instance.IsAllowToOpenScreen(Type))
                return;

            clsMarketDepthByPriceProperties properties = (clsMarketDepthByPriceProperties)clsPropertiesReadWrite.CloneProperties(Properties);
            MarketDepthByPriceScreen marketDepthScreen = new MarketDepthByPriceScreen();
            marketDepthScreen.AutoLink = AutoLinkColor.NoLink;
            marketDepthScreen.NeedToRecaculateScreenSize = true;

            marketDepthScreen.Properties = properties;

            TCDockContent.OpenDockableWindow(marketDepthScreen, DockState.Float);
        }

        #endregion

        #region Push MarketDepth Methods

        /// <summary>
        /// Reports this screen's depth type as by-price for the inherited depth handling.
        /// </summary>
        protected override MarketDepthType GetScreenType()
        {
            return MarketDepthType.MarketDepthByPrice;
        }

        /// <summary>
        /// For each changed level, the count, price and volume are each written to the cell found
        /// by side, level id and field name; fields with no matching cell are skipped. Only a
        /// snapshot recalculates the screen size; incremental updates leave it unchanged.
        /// </summary>
        protected override void ProcessPushMarketDepthRealTime(MarketDepthMessage update)
        {
            foreach (BidAskFieldsInfo changedData in update.ChangedData)
            {
                iGCell cell = GetCell(changedData.LevelType, changedData.LevelId, changedData.Number.Name);
                if (cell != null) 
                    cell.Value = changedData.Number.FormattedValue();

                cell = GetCell(changedData.LevelType, changedData.LevelId, changedData.Price.Name);
                if (cell != null) 
                    cell.Value = changedData.Price.FormattedValue();

                cell = GetCell(changedData.LevelType, changedData.LevelId, changedData.Volume.Name);
                if (cell != null)
                    cell.Value = changedData.Volume.FormattedValue();
            }

            if (update.IsSnapshot)
                RecalculateScreenSize();
        }

        #endregion
    }
}
