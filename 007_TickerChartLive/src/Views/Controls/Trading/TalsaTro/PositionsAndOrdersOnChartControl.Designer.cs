using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ChartControl4;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.ToolTips;
using TickerChartLib;
using TickerChartLive.Services.Market;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Trading.TalsaTro;
using TickerChartLive.Views.Controls.Trading.Common.ContextMenu;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive_Properties;
using TickerChartLive.Services.TextTranslation;

// ReSharper disable LocalizableElement

namespace TickerChartLive.Views.Controls.Trading.TalsaTro
{
    public class PositionsAndOrdersOnChartControl : IQuotesSubscriber
    {
        private readonly Color buyPositionBackColor;
        private readonly Color buyPositionBorderColor;
        private readonly Color buyPositionTextColor;
        private readonly Color buyPositionQuantityBackColor;
        private readonly Color buyPositionQuantityTextColor;
        private readonly Color buyPositionPriceUpColor;
        private readonly Color buyPositionPriceDownColor;
        private readonly Color buyOrderBackColor;
        private readonly Color buyOrderBorderColor;
        private readonly Color buyOrderTextColor;
        private readonly Color buyOrderQuantityBackColor;
        private readonly Color buyOrderQuantityTextColor;
        private readonly Color sellOrderBackColor;
        private readonly Color sellOrderBorderColor;
        private readonly Color sellOrderTextColor;
        private readonly Color sellOrderQuantityBackColor;
        private readonly Color sellOrderQuantityTextColor;

        public delegate void OrderChangedEventHandler(ChartScreen chartScreen, object tag, ChartOrderType chartOrderType, double newPrice);

        public event OrderChangedEventHandler OrderChanged;

        public delegate void OrderClosedEventHandler(ChartScreen chartScreen, object tag);

        public event OrderClosedEventHandler OrderClosed;

        public delegate void OrderDoubleClickEventHandler(ChartScreen chartScreen, ChartOrderType chartOrderType, object tag);

        public event OrderDoubleClickEventHandler OrderDoubleClick;

        private clsApplicationProperties_PaperTrading_DrawingsInfo _orderOnChartSettings;

        public clsApplicationProperties_PaperTrading_DrawingsInfo OrderOnChartSettings
        {
            get => _orderOnChartSettings;
            set
            {
                _orderOnChartSettings = value;
                BuildOrders();
            }
        }

        private readonly ChartScreen _chartScreen;

        private readonly TickerChartChartControl _tickerChartChartControl;

        private readonly OrderContextMenu _priceContextMenuStrip;
        private readonly PositionContextMenu _positionContextMenu;

        private double _currentPrice;

        private readonly object _syncRoot;
        private readonly List<ChartOrderControl> _chartOrderList;
        private ChartOrderControl _hotChartOrderControl;
        private ChartOrderControl _ChartOrderControl_ForToolTip;
        private ChartOrderControl _ChartOrderControl_ForContextMenu;
        private RectangleF _highLightedRect;
        private Point _mouseLocationForToolTip;

        public PositionsAndOrdersOnChartControl(ChartScreen chartScreen)
        {
            buyPositionBackColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionBackColor;
            buyPositionBorderColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionBorderColor;
            buyPositionTextColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionTextColor;
            buyPositionQuantityBackColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionQuantityBackColor;
            buyPositionQuantityTextColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionQuantityTextColor;
            buyPositionPriceUpColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionPriceUpColor;
            buyPositionPriceDownColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionPriceDownColor;
            buyOrderBackColor = ObtaRia.Main.CurrentTheme.ChartOrder_BuyOrderBackColor;
            buyOrderBorderColor = ObtaRia.Main.CurrentTheme.ChartOrder_BuyOrderBorderColor;
            buyOrderTextColor = ObtaRia.Main.CurrentTheme.ChartOrder_BuyOrderTextColor;
            buyOrderQuantityBackColor = ObtaRia.Main.CurrentTheme.ChartOrder_BuyOrderQuantityBackColor;
            buyOrderQuantityTextColor = ObtaRia.Main.CurrentTheme.ChartOrder_BuyOrderQuantityTextColor;
            sellOrderBackColor = ObtaRia.Main.CurrentTheme.ChartOrder_SellOrderBackColor;
            sellOrderBorderColor = ObtaRia.Main.CurrentTheme.ChartOrder_SellOrderBorderColor;
            sellOrderTextColor = ObtaRia.Main.CurrentTheme.ChartOrder_SellOrderTextColor;
            sellOrderQuantityBackColor = ObtaRia.Main.CurrentTheme.ChartOrder_SellOrderQuantityBackColor;
            sellOrderQuantityTextColor = ObtaRia.Main.CurrentTheme.ChartOrder_SellOrderQuantityTextColor;

            _syncRoot = new object();
            _chartOrderList = new List<ChartOrderControl>();
            _mouseLocationForToolTip = Point.Empty;

            _chartScreen = chartScreen;
            _tickerChartChartControl = chartScreen.tickerChartControl;

            #region Attach To the Events


            _tickerChartChartControl.ChartWinControl1.ExtraPaint += ChartWinControl1_NativePaint;
            _tickerChartChartControl.ChartWinControl1.MouseUp += ChartWinControl1_MouseUp;
            _tickerChartChartControl.ChartWinControl1.MouseMove += ChartWinControl1_MouseMove;
            _tickerChartChartControl.ChartWinControl1.MouseDown += ChartWinControl1_MouseDown;
            _tickerChartChartControl.ChartWinControl1.MouseLeave += ChartWinControl1_MouseLeave;
            _tickerChartChartControl.ChartWinControl1.MouseDoubleClick += ChartWinControl1_MouseDoubleClick;
            _chartScreen.AfterUpdateData += ChartScreenOnAfterUpdateData;
            _chartScreen.DrawingsPropertiesChanged += ChartScreenOnDrawingsPropertiesChanged;

            #endregion

            _tickerChartChartControl.ChartWinControl1.Chart.GetHitInfoEvent += ChartOnGetHitInfoEvent;

            _priceContextMenuStrip = new OrderContextMenu(chartScreen, _tickerChartChartControl);
            _priceContextMenuStrip.OrderContextMenuOpening += OrderOrPositionContextMenuOnOpening;
            _priceContextMenuStrip.OrderEditClicked += OrderContextMenu_EditClicked;
            _priceContextMenuStrip.OrderCancelClicked += _OrderContextMenu_CancelClicked;

            _positionContextMenu = new PositionContextMenu(chartScreen, _tickerChartChartControl);
            _positionContextMenu.PositionContextMenuOpening += OrderOrPositionContextMenuOnOpening;
            _positionContextMenu.PositionSellClicked += _PositionContextMenu_SellClicked;
            TickerChartLive.Services.Quotes.QuotesTopicService.Instance.RegisterSubscriber(this);
        }

        private void ChartOnGetHitInfoEvent(object sender, GetHitInfoArgs e)
        {
            if ((_tickerChartChartControl.ChartWinControl1.Designing && _hotChartOrderControl == null) || (_tickerChartChartControl.ChartWinControl1.InReplayingMode))
                return;

            if (GetObjectAt((int)e.HitInfo.X, (int)e.HitInfo.Y) != null)
                e.HitInfo.HitType = FormulaHitType.Trade;
        }

        private void ChartScreenOnDrawingsPropertiesChanged(ChartScreen chartScreen, bool isApplyToAllChart)
        {
            if (isApplyToAllChart)
                TalsaTroService.Instance.RefreshOrdersOnAllCharts();
            else
                TalsaTroService.Instance.RefreshOrdersOnChart(chartScreen);
        }

        public void Dispose()
        {
            TickerChartLive.Services.Quotes.QuotesTopicService.Instance.UnRegisterSubscriber(this);

            _tickerChartChartControl.ChartWinControl1.ExtraPaint -= ChartWinControl1_NativePaint;
            _tickerChartChartControl.ChartWinControl1.MouseUp -= ChartWinControl1_MouseUp;
            _tickerChartChartControl.ChartWinControl1.MouseMove -= ChartWinControl1_MouseMove;
            _tickerChartChartControl.ChartWinControl1.MouseDown -= ChartWinControl1_MouseDown;
            _chartScreen.AfterUpdateData -= ChartScreenOnAfterUpdateData;
            _tickerChartChartControl.ChartWinControl1.Chart.GetHitInfoEvent -= ChartOnGetHitInfoEvent;
            _chartOrderList.Clear();
            _chartScreen.tickerChartControl.ChartWinControl1.NeedRedraw();

            if (_priceContextMenuStrip != null)
            {
                _priceContextMenuStrip.OrderContextMenuOpening -= OrderOrPositionContextMenuOnOpening;
                _priceContextMenuStrip.OrderEditClicked -= OrderContextMenu_EditClicked;
                _priceContextMenuStrip.OrderCancelClicked -= _OrderContextMenu_CancelClicked;
                _priceContextMenuStrip.Dispose();
            }

            if (_positionContextMenu != null)
            {
                _positionContextMenu.PositionContextMenuOpening -= OrderOrPositionContextMenuOnOpening;
                _positionContextMenu.PositionSellClicked -= _PositionContextMenu_SellClicked;
                _positionContextMenu.Dispose();
            }
        }

        private void ChartScreenOnAfterUpdateData(object sender, EventArgs eventArgs)
        {
            BuildOrders();
        }

        private void UpdateRealTimeData(string newSymbol)
        {
            CurrentPrice = -1;
            if (String.IsNullOrEmpty(newSymbol) == false)
            {
                TickerChartLive.Services.Quotes.QuotesTopicService.Instance.SubscribedTopicsUpdated(this);
            }
        }

        private double CurrentPrice
        {
            get => _currentPrice;
            set
            {
                _currentPrice = value;

                foreach (ChartOrderControl chartOrderControl in _chartOrderList)
                {
                    chartOrderControl.CurrentMarketPrice = _currentPrice;
                }

                _tickerChartChartControl.ChartWinControl1.NeedRedraw();
            }
        }

        private void HandleQuoteMessage(QuoteMessage update)
        {
            lock (_syncRoot)
            {
                if (update.ChangedData.ContainsKey("Price"))
                {
                    CurrentPrice = update.ChangedData["Price"].DoubleValue;
                }
            }
        }

        private void BuildOrders()
        {
            try
            {
                _chartOrderList.Clear();


                if (String.IsNullOrEmpty(_tickerChartChartControl.CompanySymbol) == false)
                {
                    // it's better to return an Empty list rather than Null
                    if (_orderOnChartSettings.ShowAllTradesOnChart)
                    {
                        List<TalsaTroPositionInfo> openStocks = new List<TalsaTroPositionInfo>();
                        if (_chartScreen.IsPositionsShown)
                            openStocks = TalsaTroService.Instance.GetSortedPositionsForSymbol(_tickerChartChartControl.CompanySymbol);

                        List<TalsaTroOrderInfo> openOrders = new List<TalsaTroOrderInfo>();
                        if (_chartScreen.IsOrdersShown)
                            openOrders = TalsaTroService.Instance.GetSortedActiveOrders(_tickerChartChartControl.CompanySymbol);


                        // BuyPosition
                        foreach (TalsaTroPositionInfo talsaTroPositionInfo in openStocks)
                        {
                            ChartOrderControl chartOrderControl = CreateChartOrder(talsaTroPositionInfo, ChartOrderType.Position,
                                talsaTroPositionInfo.AverageCostPrice, talsaTroPositionInfo.Quantity, "", true, false, true, false,
                                buyPositionBackColor, buyPositionBorderColor, buyPositionTextColor, buyPositionQuantityBackColor, buyPositionQuantityTextColor);
                            _chartOrderList.Add(chartOrderControl);
                        }

                        // Orders
                        foreach (TalsaTroOrderInfo talsaTroOrderInfo in openOrders)
                        {
                            if (talsaTroOrderInfo.PriceType != TalsaTroOrderPriceType.MARKET)
                            {
                                bool isMoevable = talsaTroOrderInfo.IsChangeAllowed;
                                bool showX = true;
                                bool isPartiallyExecuted = (talsaTroOrderInfo.Status == TalsaTroOrderStatus.PartiallyFilled);

                                if (talsaTroOrderInfo.Side == TalsaTroOrderSide.BUY)
                                {
                                    ChartOrderControl chartOrderControl = CreateChartOrder(talsaTroOrderInfo, ChartOrderType.Order,
                                        talsaTroOrderInfo.Price, talsaTroOrderInfo.Quantity, TcTextTranslation.ArabizingFormText("شراء", 3), false, isMoevable, showX, isPartiallyExecuted,
                                        buyOrderBackColor, buyOrderBorderColor, buyOrderTextColor, buyOrderQuantityBackColor, buyOrderQuantityTextColor);
                                    _chartOrderList.Add(chartOrderControl);
                                }
                                else
                                {
                                    ChartOrderControl chartOrderControl = CreateChartOrder(talsaTroOrderInfo, ChartOrderType.Order,
                                        talsaTroOrderInfo.Price, talsaTroOrderInfo.Quantity, TcTextTranslation.ArabizingFormText("بيع", 4), false, isMoevable, showX, isPartiallyExecuted,
                                        sellOrderBackColor, sellOrderBorderColor, sellOrderTextColor, sellOrderQuantityBackColor, sellOrderQuantityTextColor);
                                    _chartOrderList.Add(chartOrderControl);
                                }
                            }
                        }

                        UpdateRealTimeData(_chartScreen.CompanySymbol);
                    }
                }
            }
            finally
            {
                _tickerChartChartControl.ChartWinControl1.NeedRedraw();
            }
        }

        public void SetChartOrderInDeletingState(string orderId, ChartOrderType chartOrderType)
        {
            foreach (ChartOrderControl chartOrderControl in _chartOrderList)
            {
                if (chartOrderControl.Tag.GetType() == typeof(TalsaTroOrderInfo) &&
                    ((TalsaTroOrderInfo)chartOrderControl.Tag).OrderRefrenceNumber == orderId &&
                    chartOrderControl.ChartOrderType == chartOrderType)
                {
                    chartOrderControl.InDeletingState = true;
                }
            }
        }

        private ChartOrderControl CreateChartOrder(object tag, ChartOrderType chartOrderType, double averagePrice, int quantity, string text, bool showChangeValue,
                                                   bool isMoevable, bool showX, bool isPartiallyExecuted, Color backColor, Color borderColor, Color textColor, Color quantityBackColor, Color quantityTextColor)
        {
            ChartOrderControl chartOrderControl = new ChartOrderControl(this, _tickerChartChartControl);
            chartOrderControl.Tag = tag;
            chartOrderControl.ChartOrderType = chartOrderType;
            chartOrderControl.CurrentMarketPrice = CurrentPrice;
            chartOrderControl.OrderPrice = averagePrice;
            chartOrderControl.Quantity = quantity;
            chartOrderControl.Text = text;
            chartOrderControl.ShowChangeValue = showChangeValue;
            chartOrderControl.IsMoveable = isMoevable;
            chartOrderControl.ShowX = showX;
            chartOrderControl.IsPartiallyExecutedOrder = isPartiallyExecuted;

            chartOrderControl.BackColor = backColor;
            chartOrderControl.BorderColor = borderColor;
            chartOrderControl.TextColor = textColor;

            chartOrderControl.QuantityBackColor = quantityBackColor;
            chartOrderControl.QuantityTextColor = quantityTextColor;

            chartOrderControl.TextFont = ObtaRia.Main.CurrentTheme.XXSmallBoldFont.NonResizableFont;
            chartOrderControl.NumbersFont = ObtaRia.Main.CurrentTheme.SmallNumberFont.NonResizableFont;

            chartOrderControl.PriceUpColor = buyPositionPriceUpColor;
            chartOrderControl.PriceDownColor = buyPositionPriceDownColor;
            return chartOrderControl;
        }

        private void ChartWinControl1_MouseMove(object sender, MouseEventArgs e)
        {
            bool needToUpdate = false;

            if (_tickerChartChartControl.ChartWinControl1.Chart.MainArea.Visible == false)
                return;

            if (_tickerChartChartControl.ChartWinControl1.Designing && _hotChartOrderControl == null)
                return;

            if (_tickerChartChartControl.ChartWinControl1.IsDragging)
                return;

            if ((_hotChartOrderControl == null) &&
                _tickerChartChartControl.ChartWinControl1.Chart.GetHitInfo(e.X, e.Y).HitType != FormulaHitType.Trade)
            {
                needToUpdate = _ChartOrderControl_ForToolTip != null;
                HideToolTip();
                ResetCurrentState();
                if (needToUpdate)
                    _tickerChartChartControl.ChartWinControl1.NeedRedraw();
                return;
            }

            _mouseLocationForToolTip = e.Location;

            var oldChartOrderControl_ForToolTip = _ChartOrderControl_ForToolTip;
            RectangleF highLightedRect = _highLightedRect;

            _ChartOrderControl_ForToolTip = GetObjectAt(e.X, e.Y);
            _highLightedRect = RectangleF.Empty;

            // If Button is equal to NONE
            if (e.Button == MouseButtons.None)
            {
                ChartOrderControl chartOrderControl = GetObjectAt(e.X, e.Y);
                if (chartOrderControl != null && NeedToShowToolTip(chartOrderControl, e.Location, out _highLightedRect))
                {
                    _ChartOrderControl_ForToolTip = chartOrderControl;
                    ShowToolTip();
                }
            }

            if (_ChartOrderControl_ForToolTip == null || oldChartOrderControl_ForToolTip != _ChartOrderControl_ForToolTip ||
                _highLightedRect.IsEmpty || highLightedRect != _highLightedRect)
            {
                if ((highLightedRect != Rectangle.Empty && _highLightedRect == Rectangle.Empty))
                {
                    HideToolTip();
                    needToUpdate = true;
                }
            }

            if (_hotChartOrderControl != null)
            {
                float newY = e.Y - _hotChartOrderControl.MouseLocationToRect;
                double priceInformula = Math.Round(_tickerChartChartControl.ChartWinControl1.Chart.MainArea.AxisY.GetValueFromY(newY), 2);
                double priceInControl = Math.Round(_tickerChartChartControl.ChartWinControl1.Chart.MainArea.AxisY.GetValueFromY(_hotChartOrderControl.MainRect.Top + (_hotChartOrderControl.MainRect.Height / 2)), 2);

                double increament = MarketTickSize.Instance.GetTickSize(GetMarketAbrv(), priceInformula);

                if (Math.Abs(priceInformula - priceInControl) >= increament)
                {
                    priceInformula = (double)((decimal)priceInformula - ((decimal)priceInformula % (decimal)increament));

                    _hotChartOrderControl.OrderPrice = priceInformula;
                    _hotChartOrderControl.InDraggingMode = true;
                    _hotChartOrderControl.IsMouseHover = true;
                    needToUpdate = true;
                }
            }
            else
            {
                for (int nIndex = _chartOrderList.Count - 1; nIndex >= 0; nIndex--)
                {
                    ChartOrderControl chartOrderControl = _chartOrderList[nIndex];
                    bool newMouseOver = chartOrderControl.MainRect.Contains(e.X, e.Y);
                    if (chartOrderControl.IsMouseHover != newMouseOver)
                    {
                        chartOrderControl.IsMouseHover = newMouseOver;
                        needToUpdate = true;
                    }
                }
            }

            if (needToUpdate)
                _tickerChartChartControl.ChartWinControl1.NeedRedraw();
        }

        private bool NeedToShowToolTip(ChartOrderControl chartOrderControl, Point mouseLocation, out RectangleF highlightedRect)
        {
            if (chartOrderControl.Tag.GetType() == typeof(TalsaTroPositionInfo))
            {
                if (chartOrderControl.X_Rect.Contains(mouseLocation))
                {
                    highlightedRect = chartOrderControl.X_Rect;
                    return true;
                }

                if (chartOrderControl.Quantity_Rect.Contains(mouseLocation))
                {
                    highlightedRect = chartOrderControl.Quantity_Rect;
                    return true;
                }

                if (chartOrderControl.Text_Rect.Contains(mouseLocation))
                {
                    highlightedRect = chartOrderControl.Text_Rect;
                    return true;
                }
            }
            else
            {
                if (chartOrderControl.X_Rect.Contains(mouseLocation))
                {
                    highlightedRect = chartOrderControl.X_Rect;
                    return true;
                }

                if (chartOrderControl.Quantity_Rect.Contains(mouseLocation))
                {
                    highlightedRect = chartOrderControl.Quantity_Rect;
                    return true;
                }

                if (chartOrderControl.Text_Rect.Contains(mouseLocation))
                {
                    if (chartOrderControl.IsPartiallyExecutedOrder)
                    {
                        highlightedRect = chartOrderControl.Text_Rect;
                        return true;
                    }
                }
            }

            highlightedRect = Rectangle.Empty;
            return false;
        }

        private void ChartWinControl1_MouseUp(object sender, MouseEventArgs e)
        {
            if (_tickerChartChartControl.ChartWinControl1.Chart.MainArea.Visible == false)
                return;

            if (_tickerChartChartControl.ChartWinControl1.Designing && _hotChartOrderControl == null)
                return;

            if ((_hotChartOrderControl == null) &&

                _tickerChartChartControl.ChartWinControl1.Chart.GetHitInfo(e.X, e.Y).HitType != FormulaHitType.Trade)
                return;

            if (_hotChartOrderControl != null)
            {
                _tickerChartChartControl.ChartWinControl1.Designing = false;

                if (_hotChartOrderControl.Tag is TalsaTroOrderInfo)
                {
                    TalsaTroOrderInfo talsaTroOrderInfo = (TalsaTroOrderInfo)_hotChartOrderControl.Tag;
                    double oldOrderPrice = ((TalsaTroOrderInfo)_hotChartOrderControl.Tag).Price;

                    decimal marketMinTickSize = (decimal)MarketTickSize.Instance.GetMinimumTickSize(GetMarketAbrv());
                    decimal priceDiffence = Math.Abs((decimal)_hotChartOrderControl.OrderPrice - (decimal)oldOrderPrice);
                    if (oldOrderPrice > 0 && priceDiffence >= marketMinTickSize)
                    {
                        if (OrderChanged != null)
                        {
                            OrderChanged(_chartScreen, _hotChartOrderControl.Tag, _hotChartOrderControl.ChartOrderType, _hotChartOrderControl.OrderPrice);
                            _tickerChartChartControl.ApplyCurrentCursor(ChartCursor.Default);
                        }
                    }
                    else
                    {
                        BuildOrders();
                    }
                    
                }
            }
            else
            {
                if (_ChartOrderControl_ForToolTip == null)
                    return;

                if (e.Button == MouseButtons.Right)
                {
                    Point showPoint = _chartScreen.PointToClient(_tickerChartChartControl.PointToScreen(e.Location));
                    if (_ChartOrderControl_ForToolTip.ChartOrderType == ChartOrderType.Order)
                    {
                        TalsaTroOrderInfo talsaTroOrderInfo = (TalsaTroOrderInfo)_ChartOrderControl_ForToolTip.Tag;
                        ShowOrderContextMenu(talsaTroOrderInfo.OrderRefrenceNumber, showPoint);
                    }
                    else
                    {
                        TalsaTroPositionInfo talsaTroPositionInfo = (TalsaTroPositionInfo)_ChartOrderControl_ForToolTip.Tag;
                        ShowPositionContextMenu(talsaTroPositionInfo.PortfolioNumber, showPoint);
                    }
                }
                else
                {
                    if (_ChartOrderControl_ForToolTip.X_Rect.Contains(e.X, e.Y) &&
                        !_ChartOrderControl_ForToolTip.InDeletingState && OrderClosed != null)
                    {
                        OrderClosed(_chartScreen, _ChartOrderControl_ForToolTip.Tag);
                    }
                }
            }

            ResetCurrentState();
            ChartWinControl1_MouseMove(null, e);
        }

        private void ChartWinControl1_MouseDown(object sender, MouseEventArgs e)
        {
            if (_tickerChartChartControl.ChartWinControl1.Chart.MainArea.Visible == false)
                return;

            if (_tickerChartChartControl.ChartWinControl1.Designing && _hotChartOrderControl == null)
                return;

            if (_tickerChartChartControl.ChartWinControl1.Chart.GetHitInfo(e.X, e.Y).HitType != FormulaHitType.Trade)
                return;

            ResetCurrentState();

            if (e.Button == MouseButtons.Right)
                return;

            var ChartOrderControl = GetObjectAt(e.X, e.Y);
            if ((ChartOrderControl != null) && ChartOrderControl.IsMoveable)
            {
                if (ChartOrderControl.X_Rect.Contains(e.X, e.Y) == false)
                {
                    if (ChartOrderControl.InDeletingState == false)
                    {
                        _tickerChartChartControl.ChartWinControl1.Designing = true;
                        _hotChartOrderControl = ChartOrderControl;
                        _hotChartOrderControl.MouseLocationToRect = (e.Y - _hotChartOrderControl.MainRect.Y) - (_hotChartOrderControl.MainRect.Height / 2);
                    }
                }
            }

            ChartWinControl1_MouseMove(null, e);
        }

        private void ChartWinControl1_MouseLeave(object sender, EventArgs e)
        {
            HideToolTip();
        }

        private void ChartWinControl1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (_tickerChartChartControl.ChartWinControl1.Chart.MainArea.Visible == false)
                return;

            if (_tickerChartChartControl.ChartWinControl1.Chart.GetHitInfo(e.X, e.Y).HitType != FormulaHitType.Trade)
                return;

            ResetCurrentState();
            ChartOrderControl chartOrderControl = GetObjectAt(e.X, e.Y);
            if ((chartOrderControl != null) && chartOrderControl.InDeletingState == false)
            {
                if (chartOrderControl.X_Rect.Contains(e.Location))
                    return;

                if (chartOrderControl.Tag.GetType() == typeof(TalsaTroOrderInfo) &&
                    !((TalsaTroOrderInfo)chartOrderControl.Tag).IsChangeAllowed)
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("!خطأ", 0), "",
                        TcTextTranslation.ArabizingFormText("ليست من الممكن اجراء تغيير على هذة الصفقة", 12)), _chartScreen, false);
                }
                else if (OrderDoubleClick != null)
                {
                    OrderDoubleClick(_chartScreen, chartOrderControl.ChartOrderType, chartOrderControl.Tag);
                }
            }

            ChartWinControl1_MouseMove(null, e);
        }

        private void ChartWinControl1_NativePaint(object sender, NativePaintArgs e)
        {
            if (_tickerChartChartControl.ChartWinControl1.InReplayingMode)
                return;

            Bitmap mBmp = e.NativeBitmap;
            if (e.NewBitmap != null)
                mBmp = e.NewBitmap;

            using (Graphics g = Graphics.FromImage(mBmp))
                Render(g);
        }

        #region OnContextMenuOpening

        private void OrderOrPositionContextMenuOnOpening(object sender, CancelEventArgs cancelEventArgs)
        {
            if (_ChartOrderControl_ForToolTip == null)
            {
                cancelEventArgs.Cancel = true;
                return;
            }

            _ChartOrderControl_ForContextMenu = _ChartOrderControl_ForToolTip;
        }

        private void OrderContextMenu_EditClicked(object sender, EventArgs e)
        {
            if (_ChartOrderControl_ForContextMenu == null)
                return;

            if (OrderDoubleClick != null)
            {
                OrderDoubleClick(_chartScreen, _ChartOrderControl_ForContextMenu.ChartOrderType, _ChartOrderControl_ForContextMenu.Tag);
            }
        }

        private void _OrderContextMenu_CancelClicked(object sender, EventArgs e)
        {
            TalsaTroOrderInfo TalsaTroOrderInfo = TalsaTroService.Instance.GetOpenInfo(_priceContextMenuStrip.OrderId);
            if (TalsaTroOrderInfo == null)
                return;

            if (OrderClosed != null)
            {
                OrderClosed(_chartScreen, TalsaTroOrderInfo);
            }
        }

        private void _PositionContextMenu_SellClicked(object sender, EventArgs e)
        {
            TalsaTroPositionInfo talsaTroPositionInfo = TalsaTroService.Instance.GetPositionInfo(_positionContextMenu.PortfolioId, _chartScreen.CompanySymbol);
            if (talsaTroPositionInfo == null)
                return;

            if (OrderClosed != null)
            {
                OrderClosed(_chartScreen, talsaTroPositionInfo);
            }
        }

        private void ShowOrderContextMenu(string orderId, Point location)
        {
            _priceContextMenuStrip.ShowContextMenu(orderId, location);
        }

        private void ShowPositionContextMenu(string portfolioId, Point location)
        {
            _positionContextMenu.ShowPositionContextMenu(portfolioId, location);
        }

        #endregion

        #region Drawing

        private void Render(Graphics g)
        {
            for (int nIndex = 0; nIndex < _chartOrderList.Count; nIndex++)
            {
                if (_chartOrderList[nIndex] != _hotChartOrderControl)
                    _chartOrderList[nIndex].Draw(g);
            }

            if (_hotChartOrderControl != null)
                _hotChartOrderControl.Draw(g);
        }

        #endregion

        #region Helper methods


        private ChartOrderControl GetObjectAt(int x, int y)
        {
            for (int nIndex = _chartOrderList.Count - 1; nIndex >= 0; nIndex--)
            {
                ChartOrderControl chartOrderControl = _chartOrderList[nIndex];
                if (!chartOrderControl.MoveHandle_Rect.Contains(x, y))
                    if (!chartOrderControl.Text_Rect.Contains(x, y))
                        if (!chartOrderControl.Quantity_Rect.Contains(x, y))
                            if (!chartOrderControl.X_Rect.Contains(x, y))
                                continue;

                return chartOrderControl;
            }

            return null;
        }

        private void ResetCurrentState()
        {
            foreach (ChartOrderControl chartOrder in _chartOrderList)
            {
                chartOrder.IsMouseHover = false;
                chartOrder.InDraggingMode = false;
            }

            _hotChartOrderControl = null;
        }

        private string GetMarketAbrv()
        {
            string companySymbol = _chartScreen.CompanySymbol;
            if (!string.IsNullOrEmpty(companySymbol))
            {
                return companySymbol.Substring(companySymbol.IndexOf(".", StringComparison.Ordinal) + 1);
            }
            return ("");
        }

        #endregion

        #region ToolTip methods

        private void HideToolTip()
        {
            ToolTipService.Instance.Hide(ToolTipType.ChartPriceToolTip);
        }

        private void ShowToolTip()
        {
            CustomTextToolTip.Instance.ToolTipText = GetToolTipText();
            ToolTipService.Instance.Show(CustomTextToolTip.Instance, _tickerChartChartControl, GetToolTipLocation());
        }

        public string GetToolTipText()
        {
            if (_ChartOrderControl_ForToolTip.Tag.GetType() == typeof(TalsaTroPositionInfo))
            {
                if (_ChartOrderControl_ForToolTip.X_Rect.Contains(_mouseLocationForToolTip))
                    return TcTextTranslation.ArabizingFormText("غلق المركز", 1);
                if (_ChartOrderControl_ForToolTip.Quantity_Rect.Contains(_mouseLocationForToolTip))
                    return TcTextTranslation.ArabizingFormText("الكميه", 8);
                if (_ChartOrderControl_ForToolTip.Text_Rect.Contains(_mouseLocationForToolTip))
                    return TcTextTranslation.ArabizingFormText("السعر", 7);
            }
            else
            {
                if (_ChartOrderControl_ForToolTip.X_Rect.Contains(_mouseLocationForToolTip))
                    return TcTextTranslation.ArabizingFormText("إلغاء الأمر", 0);
                if (_ChartOrderControl_ForToolTip.Quantity_Rect.Contains(_mouseLocationForToolTip))
                    return TcTextTranslation.ArabizingFormText("الكميه", 8);
                if (_ChartOrderControl_ForToolTip.Text_Rect.Contains(_mouseLocationForToolTip) && _ChartOrderControl_ForToolTip.IsPartiallyExecutedOrder)
                    return TcTextTranslation.ArabizingFormText("تم تنفيذ بعض الكمية", 10);
            }

            return null;
        }

        private Point GetToolTipLocation()
        {
            Rectangle rectangle = Rectangle.Round(_highLightedRect);
            bool isRight = rectangle.X + rectangle.Width < CustomTextToolTip.Instance.Width;
            bool isTop = rectangle.Top - CustomTextToolTip.Instance.Height - 5 < CustomTextToolTip.Instance.Height;

            int y = rectangle.Top - CustomTextToolTip.Instance.Height - 5;
            if (isTop)
                y = rectangle.Bottom + 5;

            int x = rectangle.X + rectangle.Width - CustomTextToolTip.Instance.Width;
            if (isRight)
                x = rectangle.X;

            return _tickerChartChartControl.PointToScreen(new Point(x, y));
        }

        #endregion

        #region IQuotesSubscriber

        /// <inheritdoc />
        public HashSet<string> QuoteSymbols()
        {
            if (string.IsNullOrEmpty(_chartScreen.CompanySymbol))
                return new HashSet<string>();

            HashSet<string> symbols = new HashSet<string>();
            symbols.Add(_chartScreen.CompanySymbol);
            return symbols;
        }

        /// <inheritdoc />
        public HashSet<string> QuoteRealTimeColumns()
        {
            HashSet<string> columns = new HashSet<string>();
            columns.Add("Price");
            return columns;
        }

        /// <inheritdoc />
        public string QuoteFilterID()
        {
            return "PositionsAndOrdersOnChartControl";
        }

        public void PushQuoteUpdates(List<QuoteMessage> updates)
        {
            if (_chartScreen.IsDisposed || !_chartScreen.IsHandleCreated)
                return;
            foreach (QuoteMessage quoteMessage in updates)
            {
                if ((quoteMessage.CompanyInfo != null) && (quoteMessage.CompanyInfo.Symbol == _chartScreen.CompanySymbol))
                {
                    HandleQuoteMessage(quoteMessage);
                }
            }
        }

        #endregion
    }
}
