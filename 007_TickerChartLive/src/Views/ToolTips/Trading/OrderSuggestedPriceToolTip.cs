/*
 * Implements a single shared pop-up for entering an order price. A row of minus, plus and clear
 * buttons edits PriceValue in Step increments, and a three-by-four grid of drawn cells shows the
 * quote snapshot for CompanySymbol; clicking a cell's value copies it into PriceValue. Setting
 * CompanySymbol or showing the tool tip pulls the snapshot from QuotesTopicService and formats
 * each field, rounding values down to a multiple of Step when Step is non-zero. Holding plus or
 * minus starts a WinForms timer whose interval halves on each step, so the repeats speed up. Each
 * price change made through the tool tip's own buttons and cells is announced through
 * PriceChanged.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common.ServerLogger;
using Common;
using FenvoVo.CustomControls.CustomFlatButton;
using FenvoVo.CustomControls;
using FenvoVo.ToolTips;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Views.Controls.Trading.Common;
using FenvoVo.CustomControls.NumericPlusMinusControl;
using ObtaRia;
using StringUtils = Common.FormattingValuesUtilsForLive;
namespace TickerChartLive.Views.ToolTips.Trading
{
    /// <summary>
    /// Tool tip form that paints its quote cells itself in the Paint handler and only hosts the
    /// buttons, separators and caption label as real child controls.
    /// </summary>
    public class OrderSuggestedPriceToolTip : CustomToolTipBase
    {
        #region Members

        /// <summary>
        /// Backing delegate for PriceChanged, raised directly by the click, button and timer
        /// handlers with whatever EventArgs triggered them.
        /// </summary>
        private EventHandler _priceChanged;
        private string _companySymbol;
        /// <summary>
        /// Price increment used by plus/minus and as the tick size for rounding snapshot values;
        /// zero disables the rounding.
        /// </summary>
        private decimal _step;
        private decimal _priceValue;
        /// <summary>
        /// Shared instance returned by Instance; it is replaced only once the previous one has been
        /// disposed.
        /// </summary>
        private static OrderSuggestedPriceToolTip _instance;
        /// <summary>
        /// Height of the button row; it must be assigned before InitDesigner, because every button
        /// and separator size is computed from it.
        /// </summary>
        private int _clearButtonHeight;
        private Color _borderColor;
        /// <summary>
        /// Direction remembered at mouse-down so Timer_Tick knows whether to keep incrementing or
        /// decrementing while the button is held.
        /// </summary>
        private NumericValueOperations _numericValueOperations;

        #endregion
        #region Controls

        private CustomFlatButton _btnClear;
        private CustomVerticalSeparator _separatorOne;
        private CustomFlatButton _btnMinus;
        private CustomFlatButton _btnPlus;
        private CustomVerticalSeparator _separatorTwo;
        private CustomVerticalSeparator _separatorThree;
        private CustomLabel _lblSuggestedPrice;
        private TradingDrawableCellInfo _cellBestAskTitle;
        private TradingDrawableCellInfo _cellLastPriceTitle;
        private TradingDrawableCellInfo _cellMarkTitle;
        private TradingDrawableCellInfo _cellBestBidTitle;
        private TradingDrawableCellInfo _cellNetChangeTitle;
        private TradingDrawableCellInfo _cellPercentageChangeTitle;
        private TradingDrawableCellInfo _cellHighLowTitle;
        private TradingDrawableCellInfo _cellLowHighTitle;
        private TradingDrawableCellInfo _cellMarketCapTitle;
        private TradingDrawableCellInfo _cellOpenTitle;
        private TradingDrawableCellInfo _cellPreviousCloseTitle;
        private TradingDrawableCellInfo _cellTotalVolumeTitle;
        /// <summary>
        /// WinForms timer, so Tick runs on the UI thread; it is not added to components, which is
        /// why the Disposed handler releases it separately.
        /// </summary>
        private Timer _timer;
        /// <summary>
        /// Result of the last hit test in MouseMove; it is only read there to choose the cursor.
        /// </summary>
        private bool _mouseIsOverAnyText;
        #endregion
        #region Components

        private IContainer components;

        #endregion
        #region Events

        /// <summary>
        /// Explicit accessors forward to _priceChanged so the handlers can invoke the delegate
        /// directly; the sender is always this tool tip.
        /// </summary>
        public event EventHandler PriceChanged
        {
            add { _priceChanged += value; }
            remove { _priceChanged -= value; }
        }
        #endregion
        public override ToolTipType ToolTipType
        {
            get { return ToolTipType.OrderSuggestedPriceToolTip; }
        }
        /// <summary>
        /// Assigning a symbol immediately fetches and shows that symbol's snapshot, so cells
        /// reflect the new symbol even before the tool tip is shown again.
        /// </summary>
        public string CompanySymbol
        {
            get { return _companySymbol; }
            set
            {
                _companySymbol = value;
                HandleCompanySnapShot();
            }
        }
        public decimal Step
        {
            get { return _step; }
            set
            {
                _step = value;
            }
        }
        /// <summary>
        /// Setting this from outside does not raise PriceChanged; only the tool tip's own handlers
        /// raise the event after they change it.
        /// </summary>
        public decimal PriceValue
        {
            get { return _priceValue; }
            set
            {
                _priceValue = value;
            }
        }

        /// <summary>
        /// Lazily creates the shared tool tip and recreates it after disposal, so callers never get
        /// a disposed form. Because the instance is reused, cell values from the previous symbol
        /// stay until a new snapshot arrives.
        /// </summary>
        public static OrderSuggestedPriceToolTip Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                    _instance = new OrderSuggestedPriceToolTip();
                return _instance;
            }
        }

        #region Constructors
        /// <summary>
        /// Private so that instances are obtained only through Instance. The order matters:
        /// InitializeComponent sets the 305×245 size that InitDesigner and
        /// InitDrawableTradingsNeededItems divide into columns, and UpdateLayout must run after the
        /// controls exist so it can mirror them.
        /// </summary>
        private OrderSuggestedPriceToolTip()
        {
            // Double buffering with all painting in WM_PAINT avoids flicker, since MouseMove
            // invalidates the whole form on every move.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);

            // Colours are read from the theme once at construction; a later theme change does not
            // reach an existing instance.
            _borderColor = Main.CurrentTheme.BorderColor;
            BackColor = Main.CurrentTheme.OrderDetailsControls_BackColor;
            Alignment = ToolTipAlignment.BottomLeft;
            IsClosedOnlyOnMouseClick = true;


            InitializeComponent();
            // Set after InitializeComponent but before InitDesigner, which reads it for every
            // button and separator height.
            _clearButtonHeight = 33;
            InitDesigner();
            UpdateLayout();
            InitTimer();

            Paint += OrderSuggestedPriceToolTip_Paint;
            MouseClick += OrderSuggestedPriceToolTip_MouseClick;
            MouseMove += OrderSuggestedPriceToolTip_MouseMove;

            Disposed += OrderSuggestedPriceToolTip_Disposed;
        }
        #endregion

        #region Handling Buttons & UI
        /// <summary>
        /// Builds the button row left to right: minus, separator, plus, separator, clear,
        /// separator, then the caption label below. Each control's position is derived from the
        /// previous one's Right edge. With Width 305, Width / 4 is 76 by integer division, so minus
        /// spans x 0–75, the separator sits at 76, plus starts at 77, the next separator is at 153
        /// and clear starts at 154 with width 152.
        /// </summary>
        private void InitDesigner()
        {
            _btnClear = new CustomFlatButton();
            _separatorOne = new CustomVerticalSeparator();
            _btnMinus = new CustomFlatButton();
            _btnPlus = new CustomFlatButton();
            _separatorTwo = new CustomVerticalSeparator();
            _separatorThree = new CustomVerticalSeparator();
            _lblSuggestedPrice = new CustomLabel();

            // Layout is suspended while the controls are sized and added, and ResumeLayout(false)
            // skips an immediate layout pass because every position is set explicitly.
            SuspendLayout();

            #region Buttons

            _btnMinus.Size = new Size(Width / 4, _clearButtonHeight);
            _btnMinus.Location = new Point(0, 0);
            _btnMinus.Text = "-";
            _btnMinus.NonResizableFont = true;
            _btnMinus.ButtonFont = Main.CurrentTheme.Header2NumberFont;
            _btnMinus.TextAlign = ContentAlignment.MiddleCenter;
            // Plus and minus react to MouseDown/MouseUp rather than Click so that holding the
            // button can auto-repeat through the timer.
            _btnMinus.MouseDown += BtnMinus_MouseDown;
            _btnMinus.MouseUp += BtnMinus_MouseUp;
            InitButtonColoring(_btnMinus);
            _separatorTwo.Location = new Point(_btnMinus.Right, _btnMinus.Top);
            _separatorTwo.Size = new Size(1, _clearButtonHeight);
            _separatorTwo.BackColor = _borderColor;

            _btnPlus.Size = _btnMinus.Size;
            _btnPlus.Location = new Point(_separatorTwo.Right, 0);
            _btnPlus.Text = "+";
            _btnPlus.NonResizableFont = true;
            _btnPlus.ButtonFont = Main.CurrentTheme.Header2NumberFont;
            _btnPlus.TextAlign = ContentAlignment.MiddleCenter;
            _btnPlus.MouseDown += BtnPlus_MouseDown;
            _btnPlus.MouseUp += BtnPlus_MouseUp;
            InitButtonColoring(_btnPlus);
            _separatorThree.Location = new Point(_btnPlus.Right, _btnPlus.Top);
            _separatorThree.Size = new Size(1, _clearButtonHeight);
            _separatorThree.BackColor = _borderColor;

            _btnClear.Size = new Size(2 * (Width / 4), _clearButtonHeight);
            _btnClear.Location = new Point(_separatorThree.Right, _separatorThree.Top);
            _btnClear.Text = "مسح".ArabizingFormText(0);
            _btnClear.NonResizableFont = true;
            _btnClear.TextAlign = ContentAlignment.MiddleCenter;
            _btnClear.ButtonFont = Main.CurrentTheme.NormalNumberFont;
            // Clear uses Click because it is a single action with no repeat.
            _btnClear.Click += BtnClear_Click;
            InitButtonColoring(_btnClear);
            _separatorOne.Location = new Point(_btnClear.Right, _btnClear.Top);
            _separatorOne.Size = new Size(1, _clearButtonHeight);
            _separatorOne.BackColor = _borderColor;

            #endregion

            // Placed 10 pixels below the button row, between the buttons and the first row of
            // cells at y 70.
            _lblSuggestedPrice.Location = new Point(2, _btnClear.Bottom + 10);
            _lblSuggestedPrice.AutoSize = true;
            _lblSuggestedPrice.Text = "السعر الاسترشادي".ArabizingFormText(4);
            _lblSuggestedPrice.BackColor = Color.Transparent;
            _lblSuggestedPrice.LabelForeColor = Main.CurrentTheme.TradingLabelForeColor;
            _lblSuggestedPrice.NonResizableFont = true;

            // Creates the drawn cells before the controls are added; the cells are not child
            // controls and are positioned only by their bounds.
            InitDrawableTradingsNeededItems();

            Controls.Add(_btnClear);
            Controls.Add(_separatorOne);
            Controls.Add(_btnMinus);
            Controls.Add(_btnPlus);
            Controls.Add(_separatorTwo);
            Controls.Add(_separatorThree);
            Controls.Add(_lblSuggestedPrice);

            ResumeLayout(false);
        }
        /// <summary>
        /// Lays out twelve cells in three rows of four, each 50 high and (Width / 4) − 2 wide, with
        /// a 2-pixel gap between columns and 10 pixels between rows. With Width 305 each cell is 74
        /// wide; the columns start at x 2, 78, 154 and 230, and the rows start at y 70, 130 and
        /// 190, so the last row ends at 240, inside the 245-pixel height.
        /// </summary>
        private void InitDrawableTradingsNeededItems()
        {
            int cellHeight = 50;
            int cellWidth = (Width / 4) - 2;

            _cellBestAskTitle = new TradingDrawableCellInfo
            {
                Title = "أفضل عرض".ArabizingFormText(4)
            };
            // Only the first cell uses fixed coordinates; every other cell is placed relative to
            // its neighbour's Bounds, so changing this rectangle moves the whole grid.
            _cellBestAskTitle.InitBounds(new Rectangle(2, 70, cellWidth, cellHeight), new Padding(0), ClientRectangle);

            _cellLastPriceTitle = new TradingDrawableCellInfo
            {
                Title = "آخر سعر".ArabizingFormText(14)
            };
            _cellLastPriceTitle.InitBounds(new Rectangle(_cellBestAskTitle.Bounds.Right + 2, _cellBestAskTitle.Bounds.Top, cellWidth, _cellBestAskTitle.Bounds.Height), new Padding(0), ClientRectangle);

            _cellMarkTitle = new TradingDrawableCellInfo
            {
                Title = "السعر العادل".ArabizingFormText(17)
            };
            _cellMarkTitle.InitBounds(new Rectangle(_cellLastPriceTitle.Bounds.Right + 2, _cellLastPriceTitle.Bounds.Top, cellWidth, _cellLastPriceTitle.Bounds.Height), new Padding(0), ClientRectangle);

            _cellBestBidTitle = new TradingDrawableCellInfo
            {
                Title = "أفضل طلب".ArabizingFormText(18)
            };
            _cellBestBidTitle.InitBounds(new Rectangle(_cellMarkTitle.Bounds.Right + 2, _cellMarkTitle.Bounds.Top, cellWidth, _cellMarkTitle.Bounds.Height), new Padding(0), ClientRectangle);

            _cellNetChangeTitle = new TradingDrawableCellInfo
            {
                Title = "التغيير".ArabizingFormText(10)
            };
            // A new row starts under the first cell of the row above: same Left, that cell's
            // Bottom plus 10.
            _cellNetChangeTitle.InitBounds(new Rectangle(_cellBestAskTitle.Bounds.Left, _cellBestAskTitle.Bounds.Bottom + 10, cellWidth, _cellBestAskTitle.Bounds.Height), new Padding(0), ClientRectangle);

            _cellPercentageChangeTitle = new TradingDrawableCellInfo
            {
                Title = "النسبة".ArabizingFormText(1)
            };
            _cellPercentageChangeTitle.InitBounds(new Rectangle(_cellNetChangeTitle.Bounds.Right + 2, _cellNetChangeTitle.Bounds.Top, cellWidth, _cellNetChangeTitle.Bounds.Height), new Padding(0), ClientRectangle);

            _cellHighLowTitle = new TradingDrawableCellInfo
            {
                Title = "أعلى / أدنى".ArabizingFormText(5)
            };
            _cellHighLowTitle.InitBounds(new Rectangle(_cellPercentageChangeTitle.Bounds.Right + 2, _cellPercentageChangeTitle.Bounds.Top, cellWidth, _cellPercentageChangeTitle.Bounds.Height), new Padding(0), ClientRectangle);

            _cellLowHighTitle = new TradingDrawableCellInfo
            {
                Title = "أدنى / أعلى".ArabizingFormText(6)
            };
            _cellLowHighTitle.InitBounds(new Rectangle(_cellHighLowTitle.Bounds.Right + 2, _cellHighLowTitle.Bounds.Top, cellWidth, _cellHighLowTitle.Bounds.Height), new Padding(0), ClientRectangle);

            _cellPreviousCloseTitle = new TradingDrawableCellInfo
            {
                Title = "الإقفال السابق".ArabizingFormText(11)
            };
            _cellPreviousCloseTitle.InitBounds(new Rectangle(_cellNetChangeTitle.Bounds.Left, _cellNetChangeTitle.Bounds.Bottom + 10, cellWidth, _cellNetChangeTitle.Bounds.Height), new Padding(0), ClientRectangle);

            _cellMarketCapTitle = new TradingDrawableCellInfo
            {
                Title = "الشركة المدرجة".ArabizingFormText(15)
            };
            _cellMarketCapTitle.InitBounds(new Rectangle(_cellPreviousCloseTitle.Bounds.Right + 2, _cellPreviousCloseTitle.Bounds.Top, cellWidth, _cellPreviousCloseTitle.Bounds.Height), new Padding(0), ClientRectangle);

            _cellOpenTitle = new TradingDrawableCellInfo
            {
                Title = "الافتتاح".ArabizingFormText(12)
            };
            _cellOpenTitle.InitBounds(new Rectangle(_cellMarketCapTitle.Bounds.Right + 2, _cellMarketCapTitle.Bounds.Top, cellWidth, _cellMarketCapTitle.Bounds.Height), new Padding(0), ClientRectangle);

            _cellTotalVolumeTitle = new TradingDrawableCellInfo
            {
                Title = "الحجم".ArabizingFormText(16)
            };
            _cellTotalVolumeTitle.InitBounds(new Rectangle(_cellOpenTitle.Bounds.Right + 2, _cellOpenTitle.Bounds.Top, cellWidth, _cellOpenTitle.Bounds.Height), new Padding(0), ClientRectangle);

        }

        /// <summary>
        /// For Arabic, mirrors every child control horizontally with newLeft = Width − (Left +
        /// Width of the control). With Width 305, minus at left 0 and width 76 moves to 229, so the
        /// row reads right to left. Only entries in Controls are moved; the drawn cells keep their
        /// left-to-right bounds.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            foreach (Control item in Controls)
            {
                item.Location = new Point((Width - (item.Width + item.Left)), item.Top);
            }

        }

        /// <summary>
        /// Makes background and border transparent in every state, so only the text colour changes
        /// on hover.
        /// </summary>
        private void InitButtonColoring(CustomFlatButton customButton)
        {
            customButton.Button_BackColor_Hover = Color.Transparent;
            customButton.Button_BorderColor_Hover = Color.Transparent;
            customButton.Button_BorderColor_Idle = Color.Transparent;
            customButton.Button_Pressed_BackColor = Color.Transparent;

            customButton.Button_ForeColor_Hover = Main.CurrentTheme.PaperTrading_BuyAndSell_Calc_Pnl_ForeColor;
            customButton.Button_ForeColor_Idle = Main.CurrentTheme.TradingLabelForeColor;
        }

        #endregion
        #region Handling Interval Timer
        private void InitTimer()
        {
            _timer = new Timer();
            _timer.Tick += Timer_Tick;
        }

        /// <summary>
        /// Halves the repeat interval while it is above 10 ms; starting from 500 the interval goes
        /// 250, 125, 62, 31, 15, 7 and then stays at 7. The step is refused if it would take the
        /// price below zero; for example, a price of 0.5 with Step 1 stays at 0.5. The interval
        /// still speeds up in that case, and the caller still raises PriceChanged.
        /// </summary>
        private void DecrementValue()
        {
            if (_timer.Interval > 10)
                _timer.Interval = (int)(_timer.Interval / 2.0);

            if (PriceValue - Step < 0)
                return;

            PriceValue -= Step;

        }
        /// <summary>
        /// Uses the same interval halving as DecrementValue, but with no upper bound on the price.
        /// Because the mouse-down handler calls this right after setting 500 ms, the first timer
        /// tick comes after 250 ms.
        /// </summary>
        private void IncrementValue()
        {
            if (_timer.Interval > 10)
                _timer.Interval = (int)(_timer.Interval / 2.0);

            PriceValue += Step;
        }

        #endregion
        #region Hnadling Data 
        /// <summary>
        /// Refreshes the cells from the current snapshot each time the tool tip opens, since the
        /// shared instance may still show older values.
        /// </summary>
        public override void HandleToolTipOnShown()
        {
            HandleCompanySnapShot();
        }

        public override void HandleToolTipBeforeShown()
        {

        }

        /// <summary>
        /// When the service returns no snapshot, the cells keep whatever values they last showed.
        /// </summary>
        private void HandleCompanySnapShot()
        {
            var snapShot = QuotesTopicService.Instance.GetCompanySnapshot(CompanySymbol);
            if (snapShot != null)
                SnapShotRecived(snapShot);
        }

        /// <summary>
        /// Fills each cell from the snapshot field it is wired to. A missing key leaves that cell
        /// unchanged, and a field whose formatted text is "--" is shown as is. Other values pass
        /// through GetFieldValueDependingOnMarketTick and are then formatted per field and symbol.
        /// The method ends with Invalidate because the cells are painted, not controls.
        /// </summary>
        private void SnapShotRecived(ConcurrentDictionary<string, FieldInfo> snapShot)
        {
            // High and Low start as NaN, so a key missing from the snapshot never counts as a zero
            // divisor.
            double high = double.NaN;
            double low = double.NaN;

            if (snapShot.ContainsKey("Low"))
                low = snapShot["Low"].DoubleValue;
            if (snapShot.ContainsKey("High"))
                high = snapShot["High"].DoubleValue;

            if (low != 0)
            {
                // The quotient is formatted through decimal and then passed through the tick
                // rounding before it is shown with exactly two decimal places.
                double value = ConversionUtils.ToDouble(GetFieldValueDependingOnMarketTick(ConversionUtils.ToString((decimal)(high / low))));
                _cellPercentageChangeTitle.Value = StringUtils.Instance 
                    .ToStringFormattedAccordingToDecimalPlaces(value,
                                                               2,
                                                               2);
            }
            else
                _cellPercentageChangeTitle.Value = snapShot["High"].FormattedValue;


            if (snapShot.ContainsKey("Bid"))
                _cellBestAskTitle.Value = snapShot["Bid"].FormattedValue;
            if (snapShot.ContainsKey("Last"))
                _cellLastPriceTitle.Value = snapShot["Last"].FormattedValue;
            if (snapShot.ContainsKey("TradeLow"))
            {
                var tradeLow = snapShot["TradeLow"].FormattedValue;
                _cellHighLowTitle.Value = tradeLow == "--" ? tradeLow : FormattingValuesUtilsForLive.Instance.FormatField("TradeLow", GetFieldValueDependingOnMarketTick(tradeLow), CompanySymbol);
            }
            if (snapShot.ContainsKey("TradeHigh"))
            {
                var tradeHigh = snapShot["TradeHigh"].FormattedValue;
                _cellLowHighTitle.Value = tradeHigh == "--" ? tradeHigh : FormattingValuesUtilsForLive.Instance.FormatField("TradeHigh", GetFieldValueDependingOnMarketTick(tradeHigh), CompanySymbol);
            }
            if (snapShot.ContainsKey("NetChange"))
            {
                var netChange = snapShot["NetChange"].FormattedValue;
                _cellNetChangeTitle.Value = netChange == "--" ? netChange : FormattingValuesUtilsForLive.Instance.FormatField("NetChange", GetFieldValueDependingOnMarketTick(netChange), CompanySymbol);
            }
            if (snapShot.ContainsKey("Mark"))
            {
                var mark = snapShot["Mark"].FormattedValue;
                _cellMarkTitle.Value = mark == "--" ? mark : FormattingValuesUtilsForLive.Instance.FormatField("Mark", GetFieldValueDependingOnMarketTick(mark), CompanySymbol);
            }
            if (snapShot.ContainsKey("Offer"))
            {
                var offer = snapShot["Offer"].FormattedValue;
                _cellBestBidTitle.Value = offer == "--" ? offer : FormattingValuesUtilsForLive.Instance.FormatField("Offer", GetFieldValueDependingOnMarketTick(offer), CompanySymbol);
            }
            if (snapShot.ContainsKey("PreviousClose"))
            {
                var previousClose = snapShot["PreviousClose"].FormattedValue;
                _cellPreviousCloseTitle.Value = previousClose == "--" ? previousClose : FormattingValuesUtilsForLive.Instance.FormatField("PreviousClose", GetFieldValueDependingOnMarketTick(previousClose), CompanySymbol);
            }
            if (snapShot.ContainsKey("TradeOpen"))
            {
                var tradeOpen = snapShot["TradeOpen"].FormattedValue;
                _cellOpenTitle.Value = FormattingValuesUtilsForLive.Instance.FormatField("TradeOpen", GetFieldValueDependingOnMarketTick(tradeOpen), CompanySymbol);
            }
            if (snapShot.ContainsKey("MarketCap"))
            {
                var marketCap = snapShot["MarketCap"].FormattedValue;
                _cellMarketCapTitle.Value = marketCap == "--" ? marketCap : FormattingValuesUtilsForLive.Instance.FormatField("MarketCap", GetFieldValueDependingOnMarketTick(marketCap), CompanySymbol);
            }
            if (snapShot.ContainsKey("Volume"))
            {
                var volume = snapShot["Volume"].FormattedValue;
                _cellTotalVolumeTitle.Value = volume == "--" ? volume : FormattingValuesUtilsForLive.Instance.FormatField("Volume", GetFieldValueDependingOnMarketTick(volume), CompanySymbol);
            }

            Invalidate();
        }

        /// <summary>
        /// Truncates a value down to a multiple of Step using value − (value % Step). For example,
        /// 10.37 with Step 0.05 gives 10.37 % 0.05 = 0.02, so the result is 10.35. Because decimal
        /// % keeps the sign of the dividend, −1.23 becomes −1.20, which is toward zero. A Step of
        /// zero returns the text unchanged, which avoids a division by zero.
        /// </summary>
        private string GetFieldValueDependingOnMarketTick(string fieldValue)
        {
            if (Step == 0)
            {
                return fieldValue;
            }
            else
            {
                var value = (decimal)fieldValue.ToDouble_WithHandlingSpecificValues();

                return ConversionUtils.ToString(value - (value % Step));
            }
        }
        #endregion

        #region Handling Mouse
        /// <summary>
        /// Draws the outer border and the line under the button row, then each cell. Any exception
        /// is logged and the paint is abandoned rather than propagated.
        /// </summary>
        private void OrderSuggestedPriceToolTip_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Width − 1 and Height − 1 keep the right and bottom edges of the border inside
                // the client area.
                using (var pen1 = new Pen(_borderColor))
                    e.Graphics.DrawRectangle(pen1, new Rectangle(0, 0, Width - 1, Height - 1));

                using (var pen2 = new Pen(_borderColor))
                    e.Graphics.DrawLine(pen2, 0, _btnClear.Bottom, ClientRectangle.Right, _btnClear.Bottom);

                _cellBestAskTitle.Draw(e.Graphics);
                _cellLastPriceTitle.Draw(e.Graphics);
                _cellPercentageChangeTitle.Draw(e.Graphics);
                _cellHighLowTitle.Draw(e.Graphics);
                _cellNetChangeTitle.Draw(e.Graphics);
                _cellBestBidTitle.Draw(e.Graphics);
                _cellMarketCapTitle.Draw(e.Graphics);
                _cellMarkTitle.Draw(e.Graphics);

                _cellTotalVolumeTitle.Draw(e.Graphics);
                _cellPreviousCloseTitle.Draw(e.Graphics);
                _cellOpenTitle.Draw(e.Graphics);
                _cellLowHighTitle.Draw(e.Graphics);

            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }

        }
        /// <summary>
        /// Hit-tests the value areas in a fixed order, and the first cell containing the point
        /// supplies its displayed text, parsed to a number. A click outside every value area, or on
        /// a value that parses to zero, does nothing. Otherwise the price is set, PriceChanged is
        /// raised with the mouse args and the tool tip closes. A value of exactly zero therefore
        /// cannot be picked this way.
        /// </summary>
        private void OrderSuggestedPriceToolTip_MouseClick(object sender, MouseEventArgs e)
        {
            var value = 0.0;
            if (_cellBestAskTitle.ValueBounds.Contains(e.Location))
            {
                value = _cellBestAskTitle.Value.ToDouble_WithHandlingSpecificValues();
            }
            else if (_cellTotalVolumeTitle.ValueBounds.Contains(e.Location))
            {
                value = _cellTotalVolumeTitle.Value.ToDouble_WithHandlingSpecificValues();
            }
            else if (_cellMarkTitle.ValueBounds.Contains(e.Location))
            {
                value = _cellMarkTitle.Value.ToDouble_WithHandlingSpecificValues();
            }
            else if (_cellLastPriceTitle.ValueBounds.Contains(e.Location))
            {
                value = _cellLastPriceTitle.Value.ToDouble_WithHandlingSpecificValues();
            }
            else if (_cellBestBidTitle.ValueBounds.Contains(e.Location))
            {
                value = _cellBestBidTitle.Value.ToDouble_WithHandlingSpecificValues();
            }
            else if (_cellPreviousCloseTitle.ValueBounds.Contains(e.Location))
            {
                value = _cellPreviousCloseTitle.Value.ToDouble_WithHandlingSpecificValues();
            }
            else if (_cellNetChangeTitle.ValueBounds.Contains(e.Location))
            {
                value = _cellNetChangeTitle.Value.ToDouble_WithHandlingSpecificValues();
            }
            else if (_cellOpenTitle.ValueBounds.Contains(e.Location))
            {
                value = _cellOpenTitle.Value.ToDouble_WithHandlingSpecificValues();
            }
            else if (_cellMarketCapTitle.ValueBounds.Contains(e.Location))
            {
                value = _cellMarketCapTitle.Value.ToDouble_WithHandlingSpecificValues();
            }
            else if (_cellLowHighTitle.ValueBounds.Contains(e.Location))
            {
                value = _cellLowHighTitle.Value.ToDouble_WithHandlingSpecificValues();
            }
            else if (_cellHighLowTitle.ValueBounds.Contains(e.Location))
            {
                value = _cellHighLowTitle.Value.ToDouble_WithHandlingSpecificValues();
            }
            else if (_cellPercentageChangeTitle.ValueBounds.Contains(e.Location))
            {
                value = _cellPercentageChangeTitle.Value.ToDouble_WithHandlingSpecificValues();
            }

            if (value != 0)
            {
                PriceValue = (decimal)value;
                _priceChanged?.Invoke(this, e);
                Close();
            }
        }

        #endregion
        #region Handling Events
        /// <summary>
        /// Resets the price to zero and notifies subscribers, but unlike picking a cell it leaves
        /// the tool tip open.
        /// </summary>
        private void BtnClear_Click(object sender, EventArgs e)
        {
            PriceValue = 0;
            _priceChanged?.Invoke(this, e);
        }
        /// <summary>
        /// Only a left-button release stops the repeat, matching the left-only check in MouseDown.
        /// </summary>
        private void BtnPlus_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            _timer.Enabled = false;
        }

        /// <summary>
        /// Resets the interval to 500 ms on every press so each hold starts slowly, performs one
        /// step immediately and notifies subscribers. The timer then repeats the step until
        /// MouseUp.
        /// </summary>
        private void BtnPlus_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                _numericValueOperations = NumericValueOperations.Increment;
                _timer.Interval = 500;
                _timer.Enabled = true;
                IncrementValue();
                _priceChanged?.Invoke(this, e);
            }
        }

        private void BtnMinus_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            _timer.Enabled = false;
        }

        /// <summary>
        /// Mirror of BtnPlus_MouseDown, but in the decrement direction; PriceChanged is raised even
        /// when the decrement was refused at zero.
        /// </summary>
        private void BtnMinus_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                _numericValueOperations = NumericValueOperations.Decrement;
                _timer.Interval = 500;
                _timer.Enabled = true;
                DecrementValue();
                _priceChanged?.Invoke(this, e);
            }
        }

        #endregion

        #region Events Handlers
        /// <summary>
        /// Repeats the step chosen at mouse-down, and each call also shortens the interval for the
        /// next tick. PriceChanged is raised on every tick, even when DecrementValue refused the
        /// step.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            switch (_numericValueOperations)
            {
                case NumericValueOperations.Increment:
                    IncrementValue();
                    break;
                case NumericValueOperations.Decrement:
                    DecrementValue();
                    break;
            }

            _priceChanged?.Invoke(this, e);
        }
        /// <summary>
        /// Shows a hand cursor while the pointer is over any cell's value area, the same areas that
        /// MouseClick accepts. The cursor is assigned only when it differs, but the whole form is
        /// invalidated on every move.
        /// </summary>
        private void OrderSuggestedPriceToolTip_MouseMove(object sender, MouseEventArgs e)
        {
            _mouseIsOverAnyText = _cellNetChangeTitle.ValueBounds.Contains(e.Location)
                                 || _cellBestAskTitle.ValueBounds.Contains(e.Location)
                                  || _cellMarketCapTitle.ValueBounds.Contains(e.Location)
                                 || _cellOpenTitle.ValueBounds.Contains(e.Location)
                                 || _cellLastPriceTitle.ValueBounds.Contains(e.Location)
                                 || _cellLowHighTitle.ValueBounds.Contains(e.Location)
                                 || _cellMarkTitle.ValueBounds.Contains(e.Location)
                                 || _cellHighLowTitle.ValueBounds.Contains(e.Location)
                                 || _cellPreviousCloseTitle.ValueBounds.Contains(e.Location)
                                 || _cellBestBidTitle.ValueBounds.Contains(e.Location)
                                 || _cellTotalVolumeTitle.ValueBounds.Contains(e.Location)
                                 || _cellPercentageChangeTitle.ValueBounds.Contains(e.Location);

            if (_mouseIsOverAnyText)
            {
                if (Cursor != Cursors.Hand)
                    Cursor = Cursors.Hand;
            }
            else if (Cursor != Cursors.Default)
            {
                Cursor = Cursors.Default;
            }

            Invalidate();
        }

        /// <summary>
        /// The timer is not owned by components, so it is stopped and disposed here to end ticks
        /// after the form is gone.
        /// </summary>
        private void OrderSuggestedPriceToolTip_Disposed(object sender, EventArgs e)
        {
            if (_timer != null)
            {
                _timer.Enabled = false;
                _timer.Dispose();
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Releases the designer container; the timer is handled by the Disposed handler instead.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Dispose
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(305, 245);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;

        }

        #endregion Component Designer generated code


    }
}
