using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common.MarketDepth;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using EvteRio.Windows.iGridLib.ScrollBar;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomFlatButton;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.ToolTips;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.ToolTips.Trading;
using ObtaRia;

namespace TickerChartLive.Views.Controls.Trading.Common.TradingCompanySummaryControl
{
    public class TradingCompanySummaryMarketDepthControl : UserControl
    {
        public delegate void MarketDepthTypeChangedEventHandler(MarketDepthType marketDepthType);

        public delegate void ExtraMarketDepthDataUpdatedEventHandler(Boolean showExtraMarketDepthData);

        public delegate void OrderQuantityChangedEventHandler(int quantity);

        private IContainer components;

        #region Events Fields

        public event MarketDepthTypeChangedEventHandler MarketDepthTypeChanged;

        public event ExtraMarketDepthDataUpdatedEventHandler ExtraMarketDepthVisiblityChanged;

        public event EventHandler<MarketDepthSelectedLevelChangedEventArgs> MarketDepthSelectedLevelChanged;

        public event OrderQuantityChangedEventHandler OrderQuantityChanged;

        #endregion

        #region Private Fields

        private WarningMessageControl _warningMessageControl;

        private CustomFlatButton BtnByPrice;

        private CustomFlatButton BtnByOrder;

        private CustomTextButton BtnHideMarketDepth;

        private CustomTextButton BtnShowMarketDepth;

        private CustomGrid GridMarketDepth;

        private Boolean _isAuthorized;

        private MarketDepthInfo _marketDepthDetails;

        private Color[] _bidMarketDepthBackColors;

        private Color[] _askMarketDepthBackColors;

        #endregion

        #region Properties

        public Boolean IsAuthorized
        {
            get { return _isAuthorized; }
            set
            {
                _isAuthorized = value;
                _warningMessageControl.Visible = !_isAuthorized;
            }
        }

        public MarketDepthInfo MarketDepthDetails
        {
            get { return _marketDepthDetails; }
            set
            {
                _marketDepthDetails = value;
                FillMarketDepthData();
            }
        }

        #endregion

        #region Protected Methods

        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Size = new System.Drawing.Size(250, 63);
            MinimumSize = Size;
        }

        #endregion

        #region Constructors

        public TradingCompanySummaryMarketDepthControl()
        {
            _bidMarketDepthBackColors = new Color[]
                {
                    ObtaRia.Main.CurrentTheme.MarketDepth_Bid_Level_1_BackColor, // 1st level background color
                    ObtaRia.Main.CurrentTheme.MarketDepth_Bid_Level_2_BackColor, // 2nd level background color
                    ObtaRia.Main.CurrentTheme.MarketDepth_Bid_Level_3_BackColor, // 3rd level background color
                    ObtaRia.Main.CurrentTheme.MarketDepth_Bid_Level_4_BackColor, // 4th level background color
                    ObtaRia.Main.CurrentTheme.MarketDepth_Bid_Level_5_BackColor // 5th level background color
                };
            _askMarketDepthBackColors = new Color[]
                {
                    ObtaRia.Main.CurrentTheme.MarketDepth_Ask_Level_1_BackColor, // 1st level background color
                    ObtaRia.Main.CurrentTheme.MarketDepth_Ask_Level_2_BackColor, // 2nd level background color
                    ObtaRia.Main.CurrentTheme.MarketDepth_Ask_Level_3_BackColor, // 3rd level background color
                    ObtaRia.Main.CurrentTheme.MarketDepth_Ask_Level_4_BackColor, // 4th level background color
                    ObtaRia.Main.CurrentTheme.MarketDepth_Ask_Level_5_BackColor // 5th level background color
                };

            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            BackColor = System.Drawing.Color.Transparent;
            Height = 91; // default height (when hide extended market depth data

            InitializeComponent();
            InitDesigner();
            UpdateLayout();

            InitMarketDepthColumns();
            InitCompanyDefaultMarketDepth();

            SizeChanged += TradingCompanySummaryMarketDepthControl_SizeChanged;
            Paint += TradingCompanySummaryMarketDepthControl_Paint;
        }

        private void InitDesigner()
        {
            _warningMessageControl = new WarningMessageControl(WarningMessageType.Normal);
            BtnByPrice = new CustomFlatButton();
            BtnByOrder = new CustomFlatButton();
            GridMarketDepth = new CustomGrid();
            BtnShowMarketDepth = new CustomTextButton();
            BtnHideMarketDepth = new CustomTextButton();

            SuspendLayout();

            _warningMessageControl.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
            _warningMessageControl.Dock = DockStyle.Fill;
            _warningMessageControl.Message = TcTextTranslation.ArabizingFormText("This tool requires a real-time plan. Subscribe now.", 24);
            _warningMessageControl.Visible = false;

            Int32 byPriceBtnWidth = Width / 2 - 1;
            BtnByPrice.Location = new System.Drawing.Point(0, 0);
            BtnByPrice.Size = new System.Drawing.Size(byPriceBtnWidth, 25);
            BtnByPrice.ButtonFont = ObtaRia.Main.CurrentTheme.SmallFont;
            BtnByPrice.NonResizableFont = true;
            BtnByPrice.Text = TcTextTranslation.ArabizingFormText("By Price", 44);
            BtnByPrice.Button_BackColor_Idle = ObtaRia.Main.CurrentTheme.OrderDetailsControls_BackColor;
            BtnByPrice.CornerRadius = 0;
            BtnByPrice.Button_BorderColor_Idle = Color.Transparent;
            BtnByPrice.Button_BorderColor_Hover = Color.Transparent;
            BtnByPrice.Button_BackColor_Hover = Color.Transparent;
            BtnByPrice.Button_Pressed_BackColor = Color.Transparent;
            BtnByPrice.UseNoWrap = true;
            BtnByPrice.Click += BtnByPrice_Click;
            BtnByPrice.Button_ForeColor_Hover = ObtaRia.Main.CurrentTheme.Chart_Properties_TabView_SelectedTab_EffectColor;

            Int32 byOrderBtnWidth = Width - 1 - byPriceBtnWidth;
            BtnByOrder.Location = new System.Drawing.Point(BtnByPrice.Right + 1, BtnByPrice.Top);
            BtnByOrder.Size = new System.Drawing.Size(byOrderBtnWidth, 25);
            BtnByOrder.ButtonFont = ObtaRia.Main.CurrentTheme.SmallFont;
            BtnByOrder.NonResizableFont = true;
            BtnByOrder.Text = TcTextTranslation.ArabizingFormText("By Order", 45);
            BtnByOrder.Button_BackColor_Idle = ObtaRia.Main.CurrentTheme.OrderDetailsControls_BackColor;
            BtnByOrder.Button_BorderColor_Idle = Color.Transparent;
            BtnByOrder.Button_BorderColor_Hover = Color.Transparent;
            BtnByOrder.Button_BackColor_Hover = Color.Transparent;
            BtnByOrder.Button_Pressed_BackColor = Color.Transparent;
            BtnByOrder.CornerRadius = 0;
            BtnByOrder.UseNoWrap = true;
            BtnByOrder.Click += BtnByOrder_Click;
            BtnByOrder.Button_ForeColor_Hover = ObtaRia.Main.CurrentTheme.Chart_Properties_TabView_SelectedTab_EffectColor;

            GridMarketDepth.Size = new System.Drawing.Size(Width, 38);
            GridMarketDepth.Location = new System.Drawing.Point(1, BtnByOrder.Bottom + 1);
            GridMarketDepth.BackColor = Color.Transparent;

            GridMarketDepth.RowHeader.Visible = false;
            GridMarketDepth.FollowGlobalSettings = false;
            GridMarketDepth.Header.AllowPress = false;
            GridMarketDepth.ShowVerticalGridlines = false;
            GridMarketDepth.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            GridMarketDepth.ShowHorizontalGridlines = false;
            GridMarketDepth.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            GridMarketDepth.ShowHLastRowLine = false;
            GridMarketDepth.ShowVLastColLine = false;
            GridMarketDepth.NonResizableFont = true;
            GridMarketDepth.Header.BackColor = Color.Transparent;
            GridMarketDepth.Header.ForeColor = ObtaRia.Main.CurrentTheme.About_Header_FontColor;
            GridMarketDepth.VScrollBar.Visibility = iGScrollBarVisibility.Never;
            GridMarketDepth.HScrollBar.Visibility = iGScrollBarVisibility.Never;

            GridMarketDepth.Resize += GridMarketDepth_Resize;
            GridMarketDepth.CustomDrawCellBackground += GridMarketDepth_CustomDrawCellBackground;
            GridMarketDepth.CellDoubleClick += GridMarketDepth_CellDoubleClick;
            GridMarketDepth.SelectionEndChange += GridMarketDepth_SelectionEndChanged;
            GridMarketDepth.MouseDown += GridMarketDepth_MouseDown;

            BtnShowMarketDepth.Size = new System.Drawing.Size(Width, 25);
            BtnShowMarketDepth.Location = new System.Drawing.Point(0, GridMarketDepth.Bottom);
            BtnShowMarketDepth.BackColor = Color.Transparent;
            BtnShowMarketDepth.ButtonImage = ObtaRia.Main.CurrentTheme.SeldaBexBuyAndSell_ShowAdvancedOptions;
            BtnShowMarketDepth.ButtonImageHover = ObtaRia.Main.CurrentTheme.SeldaBexBuyAndSell_ShowAdvancedOptions_MouseHover;
            BtnShowMarketDepth.ButtonForeColorHover = ObtaRia.Main.CurrentTheme.SeldaBexBuyAndSell_ShowAdvancedOptions_ForeColor;
            BtnShowMarketDepth.ButtonForeColor = ObtaRia.Main.CurrentTheme.SeldaBexBuyAndSell_ShowAdvancedOptions_ForeColor_MouseHover;
            BtnShowMarketDepth.NonResizableFont = true;
            BtnShowMarketDepth.ButtonFont = ObtaRia.Main.CurrentTheme.XSmallBoldFont;
            BtnShowMarketDepth.ButtonText = TcTextTranslation.ArabizingFormText("Show order book", 39);
            BtnShowMarketDepth.ShowInCenter = true;
            BtnShowMarketDepth.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.BtnShowMarketDepth.MouseClick += BtnShowMarketDepth_MouseClick;

            BtnHideMarketDepth.Size = new System.Drawing.Size(Width, 25);
            BtnHideMarketDepth.Location = new System.Drawing.Point(0, GridMarketDepth.Bottom);
            BtnHideMarketDepth.BackColor = Color.Transparent;
            BtnHideMarketDepth.ButtonImage = ObtaRia.Main.CurrentTheme.SeldaBexBuyAndSell_HideAdvancedOptions;
            BtnHideMarketDepth.ButtonImageHover = ObtaRia.Main.CurrentTheme.SeldaBexBuyAndSell_HideAdvancedOptions_MouseHover;
            BtnHideMarketDepth.ButtonForeColorHover = ObtaRia.Main.CurrentTheme.SeldaBexBuyAndSell_ShowAdvancedOptions_ForeColor;
            BtnHideMarketDepth.ButtonForeColor = ObtaRia.Main.CurrentTheme.SeldaBexBuyAndSell_ShowAdvancedOptions_ForeColor_MouseHover;
            BtnHideMarketDepth.NonResizableFont = true;
            BtnHideMarketDepth.ButtonFont = ObtaRia.Main.CurrentTheme.XSmallBoldFont;
            BtnHideMarketDepth.ShowInCenter = true;
            BtnHideMarketDepth.ButtonText = TcTextTranslation.ArabizingFormText("Hide order book", 40);
            BtnHideMarketDepth.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.BtnHideMarketDepth.MouseClick += BtnHideMarketDepth_MouseClick;
            BtnHideMarketDepth.Visible = false; //Initially be hidden

            Controls.Add(_warningMessageControl);
            Controls.Add(BtnByPrice);
            Controls.Add(BtnByOrder);
            Controls.Add(BtnShowMarketDepth);
            Controls.Add(BtnHideMarketDepth);
            Controls.Add(GridMarketDepth);

            ResumeLayout();
        }

        private void UpdateLayout()
        {
            if (global::Common.GlobalFlags.IsArabic == false)
            {
                return;
            }

            GridMarketDepth.Left = -1;
            BtnByPrice.Location = new System.Drawing.Point(Width - BtnByPrice.Size.Width - BtnByPrice.Location.X, BtnByPrice.Location.Y);
            BtnByOrder.Location = new System.Drawing.Point(Width - BtnByOrder.Size.Width - BtnByOrder.Location.X, BtnByOrder.Location.Y);
        }

        private void InitMarketDepthColumns()
        {
            var availableColumns = AvailableColumnsService.Instance.GetAllColumnsInfo(ColumnOwner.MarketDepthByOrder, AvailableColumnCategory.None);
            iGCol column = null;

            foreach (AvailableColumnInfo availableColumn in availableColumns)
            {
                switch (availableColumn.Name)
                {
                    case "Volume":
                        column = GridMarketDepth.AddDefaultColumn(availableColumn.Name, TcTextTranslation.ArabizingFormText("Volume", 1), 90, availableColumn.NeedNumbersFont, false, false);
                        break;
                    case "BidPrice":
                        column = GridMarketDepth.AddDefaultColumn(availableColumn.Name, TcTextTranslation.ArabizingFormText("Bid", 1), 90, availableColumn.NeedNumbersFont, false, false);
                        break;
                    case "AskPrice":
                        column = GridMarketDepth.AddDefaultColumn(availableColumn.Name, TcTextTranslation.ArabizingFormText("Ask", 3), 90, availableColumn.NeedNumbersFont, false, false);
                        break;
                    case "AskVolume":
                        column = GridMarketDepth.AddDefaultColumn(availableColumn.Name, TcTextTranslation.ArabizingFormText("Volume", 4), 90, availableColumn.NeedNumbersFont, false, false);
                        break;
                    default:
                        continue;
                }

                column.AllowSizing = false;
                column.AllowMoving = false;
                column.AllowGrouping = false;
                column.ColHdrStyle.Type = iGColHdrType.Normal;
                column.ColHdrStyle.TextAlign = iGContentAlignment.MiddleCenter;
                column.CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
                column.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Background;
                column.ColHdrStyle.CustomDrawFlags = (iGCustomDrawFlags)4;
                column.CellStyle.CellSelectionMode = IGCellSelectionMode.Cell;
            }
        }

        private void FillMarketDepthData()
        {
            //Clear gird data before fill it
            for (Int32 rowIndex = 0; rowIndex < GridMarketDepth.Rows.Count; rowIndex++)
            {
                GridMarketDepth.Cells[rowIndex, 0].Value = ""; // Clear bid volume fields
                GridMarketDepth.Cells[rowIndex, 1].Value = ""; // Clear bid price fields
                GridMarketDepth.Cells[rowIndex, 2].Value = ""; // Clear ask price fields
                GridMarketDepth.Cells[rowIndex, 3].Value = ""; // Clear ask volume fields
            }

            if (MarketDepthDetails == null)
            {
                return;
            }

            for (Int32 rowIndex = 0; rowIndex < GridMarketDepth.Rows.Count; rowIndex++)
            {
                String level = (rowIndex + 1).ToString();
                BidAskFieldsInfo bidBidAskFieldsInfo = _marketDepthDetails.GetLevelFields(level, MarketDepthLevelType.BID);
                BidAskFieldsInfo askBidAskFieldsInfo = _marketDepthDetails.GetLevelFields(level, MarketDepthLevelType.ASK);

                if (bidBidAskFieldsInfo != null)
                {
                    GridMarketDepth.Cells[rowIndex, 0].Value = bidBidAskFieldsInfo.Volume.FormattedValue();
                    GridMarketDepth.Cells[rowIndex, 1].Value = bidBidAskFieldsInfo.Price.FormattedValue();
                }
                if (askBidAskFieldsInfo != null)
                {
                    GridMarketDepth.Cells[rowIndex, 2].Value = askBidAskFieldsInfo.Price.FormattedValue();
                    GridMarketDepth.Cells[rowIndex, 3].Value = askBidAskFieldsInfo.Volume.FormattedValue();
                }
            }
        }

        private void InitCompanyDefaultMarketDepth()
        {
            //Init ticker default market depth

            GridMarketDepth.Rows.Count = 5;
            foreach (iGRow gridRow in GridMarketDepth.Rows)
            {
                gridRow.Visible = gridRow.Index == 0;
            }
            UpdateMarketDepthGridContentHeight();
        }

        private void HandleExtraMarketDepth()
        {
            foreach (iGRow gridRow in GridMarketDepth.Rows)
            {
                gridRow.Visible = true;
            }

            UpdateMarketDepthGridContentHeight();
        }

        private void HandleMarketDepthWithOneLevelOnly()
        {
            foreach (iGRow gridRow in GridMarketDepth.Rows)
            {
                gridRow.Visible = gridRow.Index == 0;
            }

            UpdateMarketDepthGridContentHeight();
        }

        private void UpdateMarketDepthGridContentHeight()
        {
            var visibleRowsCount = 0;
            foreach (iGRow gridRow in GridMarketDepth.Rows)
            {
                if (gridRow.Visible)
                {
                    visibleRowsCount++;
                }
            }

            GridMarketDepth.Height = (GridMarketDepth.DefaultRow.Height * visibleRowsCount) + GridMarketDepth.Header.Height;
        }

        private Color GetCellBackColor(Int32 rowIndex, String colKey)
        {
            if (String.IsNullOrEmpty(colKey))
            {
                return Color.Transparent;
            }

            if (colKey == "Volume" || colKey == "BidPrice")
            {
                return rowIndex >= _bidMarketDepthBackColors.Length ? 
                    _bidMarketDepthBackColors[_bidMarketDepthBackColors.Length - 1] : 
                    _bidMarketDepthBackColors[rowIndex];
            }
            if (colKey == "AskVolume" || colKey == "AskPrice")
            {
                return rowIndex >= _bidMarketDepthBackColors.Length ? 
                    _askMarketDepthBackColors[_bidMarketDepthBackColors.Length - 1] : 
                    _askMarketDepthBackColors[rowIndex];
            }

            return Color.Empty;
        }

        #endregion

        #region Public Methods

        public void SetSelectedMarketDepthType(MarketDepthType marketDepthType)
        {
            if (marketDepthType == MarketDepthType.PRICE)
            {
                BtnByPrice.Button_ForeColor_Idle = ObtaRia.Main.CurrentTheme.Chart_Properties_TabView_SelectedTab_EffectColor;
                BtnByPrice.Button_ForeColor_Hover = ObtaRia.Main.CurrentTheme.Chart_Properties_TabView_SelectedTab_EffectColor;
                BtnByOrder.Button_ForeColor_Idle = ObtaRia.Main.CurrentTheme.Chart_Properties_TabView_ForeColor;
                BtnByOrder.Button_ForeColor_Hover = ObtaRia.Main.CurrentTheme.Chart_Properties_TabView_ForeColor;
                BtnByPrice.Button_BorderColor_Hover = Color.Transparent;
                BtnByOrder.Button_BorderColor_Hover = Color.Transparent;
                BtnByPrice.Button_BackColor_Idle = ObtaRia.Main.CurrentTheme.OrderDetailsControls_BackColor;
                BtnByPrice.Button_BackColor_Hover = ObtaRia.Main.CurrentTheme.OrderDetailsControls_BackColor;
                BtnByOrder.Button_BackColor_Hover = ObtaRia.Main.CurrentTheme.Toolbar_Item_Mouse_Hover_BackColor;
            }
            else
            {
                BtnByOrder.Button_ForeColor_Idle = ObtaRia.Main.CurrentTheme.Chart_Properties_TabView_SelectedTab_EffectColor;
                BtnByOrder.Button_ForeColor_Hover = ObtaRia.Main.CurrentTheme.Chart_Properties_TabView_SelectedTab_EffectColor;
                BtnByPrice.Button_ForeColor_Idle = ObtaRia.Main.CurrentTheme.Chart_Properties_TabView_ForeColor;
                BtnByPrice.Button_ForeColor_Hover = ObtaRia.Main.CurrentTheme.Chart_Properties_TabView_ForeColor;
                BtnByOrder.Button_BorderColor_Hover = Color.Transparent;
                BtnByPrice.Button_BorderColor_Hover = Color.Transparent;
                BtnByOrder.Button_BackColor_Idle = ObtaRia.Main.CurrentTheme.OrderDetailsControls_BackColor;
                BtnByOrder.Button_BackColor_Hover = ObtaRia.Main.CurrentTheme.OrderDetailsControls_BackColor;
                BtnByPrice.Button_BackColor_Hover = ObtaRia.Main.CurrentTheme.Toolbar_Item_Mouse_Hover_BackColor;
            }
        }

        public void ShowDetailedMarketDepth()
        {
            HandleExtraMarketDepth();
            BtnShowMarketDepth.Visible = false;
            BtnHideMarketDepth.Visible = true;
            BtnHideMarketDepth.Top = GridMarketDepth.Bottom;
            Height = BtnHideMarketDepth.Bottom;
        }

        public void HideDetailedMarketDepth()
        {
            HandleMarketDepthWithOneLevelOnly();
            BtnHideMarketDepth.Visible = false;
            BtnShowMarketDepth.Visible = true;
            BtnShowMarketDepth.Top = GridMarketDepth.Bottom;
            Height = BtnShowMarketDepth.Bottom;
        }

        #endregion

        #region Event Handlers

        private void GridMarketDepth_Resize(Object sender, EventArgs e)
        {
            if (GridMarketDepth.Cols.Count == 0)
            {
                return;
            }

            Int32 gridContentWidth = GridMarketDepth.Width - 3;
            Int32 colWidth = gridContentWidth / GridMarketDepth.Cols.Count;
            for (Int32 colIndex = 0; colIndex < GridMarketDepth.Cols.Count; colIndex++)
            {
                var column = GridMarketDepth.Cols[colIndex];

                if (colIndex == GridMarketDepth.Cols.Count - 1)
                {
                    column.Width = colWidth + gridContentWidth - (colWidth * GridMarketDepth.Cols.Count - 1);
                }
                else
                {
                    column.Width = colWidth;
                }
            }
        }

        private void GridMarketDepth_CellDoubleClick(Object sender, iGCellDoubleClickEventArgs e)
        {
            if (GridMarketDepth.Cells[e.RowIndex, e.ColIndex] == null)
            {
                return;
            }

            if (_marketDepthDetails == null)
            {
                return;
            }

            String level = (e.RowIndex + 1).ToString();
            BidAskFieldsInfo bidAskFieldsInfo = e.ColIndex >= 2 ?
                _marketDepthDetails.GetLevelFields(level, MarketDepthLevelType.ASK) :
                _marketDepthDetails.GetLevelFields(level, MarketDepthLevelType.BID);

            if (bidAskFieldsInfo == null)
            {
                return;
            }

            Double price = !bidAskFieldsInfo.Price.HasValue ? 0 : bidAskFieldsInfo.Price.Value;
            Int32 volume = !bidAskFieldsInfo.Volume.HasValue ? 0 : bidAskFieldsInfo.Volume.Value;
            if (MarketDepthSelectedLevelChanged != null)
            {
                MarketDepthSelectedLevelChanged(this, new MarketDepthSelectedLevelChangedEventArgs((decimal)price, volume));
            }
        }

        private void GridMarketDepth_CustomDrawCellBackground(Object sender, iGCustomDrawCellEventArgs e)
        {
            iGCell cell = GridMarketDepth.Cells[e.RowIndex, e.ColIndex];
            if (cell == null)
            {
                return;
            }

            using (SolidBrush cellBrush = new SolidBrush(GetCellBackColor(e.RowIndex, cell.ColKey)))
            {
                e.Graphics.FillRectangle(cellBrush, e.Bounds);
            }
        }

        private void GridMarketDepth_MouseDown(Object sender, MouseEventArgs e)
        {
            ToolTipService.Instance.Hide(ToolTipType.DisplayedOrderTooltipOnHover);
        }

        private void GridMarketDepth_SelectionEndChanged(Object sender, iGSelectionStartEndChangeEventArgs e)
        {
            if (e.RowIndex1 == e.RowIndex2)
            {
                return;
            }

            if (e.ColIndex1 != e.ColIndex2)
            {
                return;
            }

            if (e.ColIndex1 != (Int32)MarketDepthColumns.Volume && e.ColIndex1 != (Int32)MarketDepthColumns.AskVolume)
            {
                return;
            } 
            
            OrderTotalQuantityByAskBidVolumeToolTip.Instance(GridMarketDepth).OrderQuantityChanged += TradingCompanySummaryMarketDepthControl_OrderQuantityChanged;
            ToolTipService.Instance.Show(OrderTotalQuantityByAskBidVolumeToolTip.Instance(GridMarketDepth), GridMarketDepth, GridMarketDepth.RectangleToScreen(GridMarketDepth.Rows[e.RowIndex2].Cells[e.ColIndex2].Bounds));
        }

        private void TradingCompanySummaryMarketDepthControl_OrderQuantityChanged(Int32 quantity)
        {
            if (OrderQuantityChanged != null)
            {
                OrderQuantityChanged(quantity);
                GridMarketDepth.PerformAction(iGActions.UnselectAll);
                ToolTipService.Instance.Hide(ToolTipType.DisplayedOrderTooltipOnHover);
            }
        }

        private void BtnShowMarketDepth_MouseClick(Object sender, EventArgs e)
        {
            if (ExtraMarketDepthVisiblityChanged != null)
            {
                ExtraMarketDepthVisiblityChanged(true);
            }
        }

        private void BtnHideMarketDepth_MouseClick(Object sender, EventArgs e)
        {
            if (ExtraMarketDepthVisiblityChanged != null)
            {
                ExtraMarketDepthVisiblityChanged(false);
            }
        }

        private void BtnByPrice_Click(Object sender, EventArgs e)
        {
            if (MarketDepthTypeChanged != null)
            {
                MarketDepthTypeChanged(MarketDepthType.PRICE);
            }
        }

        private void BtnByOrder_Click(Object sender, EventArgs e)
        {
            if (MarketDepthTypeChanged != null)
            {
                MarketDepthTypeChanged(MarketDepthType.ORDER);
            }
        }

        private void TradingCompanySummaryMarketDepthControl_SizeChanged(Object sender, EventArgs e)
        {
            GridMarketDepth.Width = Width;
            BtnShowMarketDepth.Width = Width;
            BtnHideMarketDepth.Width = Width;

            Int32 byPriceBtnWidth = Width / 2 - 1;
            BtnByPrice.Width = byPriceBtnWidth;
            BtnByOrder.Width = Width - 1 - byPriceBtnWidth;

            BtnByPrice.Left = 0;
            BtnByOrder.Left = BtnByPrice.Right + 1;

            UpdateLayout();
        }

        private void TradingCompanySummaryMarketDepthControl_Paint(Object sender, PaintEventArgs e)
        {
            using (Pen borderIconsBackgroundPen = new Pen(ObtaRia.Main.CurrentTheme.OrderDetailsControls_BackColor))
            {
                e.Graphics.DrawRectangle(borderIconsBackgroundPen, new Rectangle(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width - 1, GridMarketDepth.Bottom));
            }
        }

        #endregion
    }
}
