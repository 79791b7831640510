/*
 * Lets the user set a buy order's quantity in a popup above its host's left side that closes only
 * on a mouse click, with two tabs: one computes a quantity and the other takes a typed one. Both
 * tab controls report changes through QuantityUpdated, which stores the value, writes it back to
 * the entry control and passes it to QuantityChanged subscribers. Calculation requests from the
 * calculate tab go outward through CalculateQuantityRequested with a callback. MaxValue and
 * ShowMaxQuantityOption go straight into the calculate control, while UseMaximumBuyPowerOnly
 * reaches it when that tab becomes active or the popup is shown with it active.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls.CustomTabControl;
using FenvoVo.ToolTips;
using TickerChartLive.Views.ToolTips.Trading.Common;
using static ObtaRia.Main;
using Common;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.ToolTips.Trading
{
    public class BuyQuantityToolTip : CustomToolTipBase
    {
        #region private fields

        /// <summary>
        /// Backing delegate for QuantityChanged, kept as a field so QuantityUpdated can drop every
        /// subscriber at once.
        /// </summary>
        private EventHandler<int> _saveQuantityRequested;
        /// <summary>
        /// Backing delegate for CalculateQuantityRequested; HandleCalculateQuantity invokes it.
        /// </summary>
        private DelegateCalculateQuantity _calculateQuantityRequested;

        private bool _showMaxQuantityOption;
        private decimal _maxValue;
        private int _quantity;
        private string _accountID;
        private decimal _price;
        private bool _useMaximumBuyPowerOnly;
        private static BuyQuantityToolTip _instance;

        private IContainer _components;

        private CustomTabControl _mainTabControl;
        private CustomTabPage _calculateQuantityTab;
        private BuyQuantityToolTipCalculateQuantityControl _calculateQuantityControl;
        private CustomTabPage _enterQuantityTab;
        private BuyQuantityToolTipEnterQuantityControl _enterQuantityControl;
#endregion

        #region overridden properties

        public override ToolTipType ToolTipType
        {
            get { return ToolTipType.BuyOrderQuantityCalculatorToolTip; }
        }

        #endregion
        #region public Evenets
        public event EventHandler<int> QuantityChanged
        {
            add { _saveQuantityRequested += value; }
            remove { _saveQuantityRequested -= value; }
        }

        public event DelegateCalculateQuantity CalculateQuantityRequested
        {
            add { _calculateQuantityRequested += value; }
            remove { _calculateQuantityRequested -= value; }
        }
        #endregion

        #region public properties

        /// <summary>
        /// Write-only; passed at once to the calculate control, which exists from the end of the
        /// constructor onward.
        /// </summary>
        public bool ShowMaxQuantityOption
        {
            set
            {
                _showMaxQuantityOption = value;
                _calculateQuantityControl.ShowMaxQuantityOption = _showMaxQuantityOption;
            }
        }

        public decimal MaxValue
        {
            get { return _maxValue; }
            set
            {
                _maxValue = value;
                _calculateQuantityControl.MaxValue = value;
            }
        }

        /// <summary>
        /// Setting this also updates the entry control, so a quantity worked out on the calculate
        /// tab appears in the entry tab.
        /// </summary>
        public int Quantity
        {
            get { return _quantity; }
            set
            {
                _quantity = value;
                _enterQuantityControl.Quantity = value;
            }
        }

        public string AccountID
        {
            get { return _accountID; }
            set { _accountID = value; }
        }

        public decimal Price
        {
            get { return _price; }
            set { _price = value; }
        }

        /// <summary>
        /// Only stored here; the calculate control receives it when its tab becomes active or the
        /// popup is shown, so a change made while that tab is already showing applies at the next
        /// of those.
        /// </summary>
        public bool UseMaximumBuyPowerOnly
        {
            get { return _useMaximumBuyPowerOnly; }
            set { _useMaximumBuyPowerOnly = value; }
        }

        public static BuyQuantityToolTip Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new BuyQuantityToolTip();
                }
                return _instance;
            }
        }
        #endregion

        #region constructor

        /// <summary>
        /// InitializeComponent runs first to size the borderless form to 350×153 and create the
        /// components container; InitDesigner then builds the tabs and child controls that the
        /// property setters write to.
        /// </summary>
        private BuyQuantityToolTip()
        {
            _showMaxQuantityOption = true;
            BackColor = CurrentTheme.OrderDetailsControls_BackColor;
            Alignment = ToolTipAlignment.AboveHostLeft;
            IsClosedOnlyOnMouseClick = true;
            InitializeComponent();
            InitDesigner();
        }
        #endregion

        #region private methods

        private void InitDesigner()
        {
            _mainTabControl = new CustomTabControl();
            _mainTabControl.ActiveTapChanged += TabControl_ActiveTapChanged;

            _calculateQuantityTab = new CustomTabPage();
            _enterQuantityTab = new CustomTabPage();

            _mainTabControl.Dock = DockStyle.Fill;
            _mainTabControl.Name = "TabControl";
            _mainTabControl.Font = CurrentTheme.NormalFont.Font;
            _mainTabControl.BackColor = CurrentTheme.OrderDetailsControls_BackColor;
            _mainTabControl.Mirrored = GlobalFlags.IsArabic;
            _mainTabControl.ShowTitleBorder = true;
            Controls.Add(_mainTabControl);

            _calculateQuantityTab.Dock = DockStyle.Fill;
            _calculateQuantityTab.TitleText = TcTextTranslation.ArabizingFormText("Order_Quantity_Calculate", 92);
            _calculateQuantityTab.Font = CurrentTheme.NormalFont.NonResizableFont;
            _calculateQuantityTab.BackColor = CurrentTheme.OrderDetailsControls_BackColor;
            _mainTabControl.AddTabPage(_calculateQuantityTab);

            _calculateQuantityControl = new BuyQuantityToolTipCalculateQuantityControl();
            _calculateQuantityControl.BackColor = Color.Transparent;
            _calculateQuantityControl.Dock = DockStyle.Fill;
            _calculateQuantityControl.QuantityChanged += QuantityUpdated;
            _calculateQuantityControl.CalculateQuantity += HandleCalculateQuantity;

            _calculateQuantityTab.Controls.Add(_calculateQuantityControl);

            _enterQuantityTab.Dock = DockStyle.Fill;
            _enterQuantityTab.TitleText = TcTextTranslation.ArabizingFormText("Order_Quantity_Enter", 91);
            _enterQuantityTab.Font = CurrentTheme.NormalFont.NonResizableFont;
            _enterQuantityTab.BackColor = CurrentTheme.OrderDetailsControls_BackColor;
            _mainTabControl.AddTabPage(_enterQuantityTab);

            _enterQuantityControl = new BuyQuantityToolTipEnterQuantityControl();
            _enterQuantityControl.BackColor = Color.Transparent;
            _enterQuantityControl.Dock = DockStyle.Fill;
            _enterQuantityControl.QuantityChanged += QuantityUpdated;

            _enterQuantityTab.Controls.Add(_enterQuantityControl);
        }
        #endregion

        #region event handlers
        /// <summary>
        /// Passes the stored flag only when the calculate tab becomes active; switching to the
        /// entry tab changes nothing.
        /// </summary>
        private void TabControl_ActiveTapChanged(object sender, EventArgs e)
        {
            if (_mainTabControl.ActiveTabPage == _calculateQuantityTab)
            {
                _calculateQuantityControl.UseMaximumBuyPowerOnly = _useMaximumBuyPowerOnly;
            }
        }
        /// <summary>
        /// Handles both tabs. Example: a value of 100 with NeedToCloseToolTip true sets Quantity to
        /// 100, calls subscribers with the child control as sender and 100, then drops every
        /// subscriber and hides the popup through ToolTipService, so callers must subscribe again
        /// before the next showing to be told of changes.
        /// </summary>
        private void QuantityUpdated(object sender, QuantityChangedEventArgs e)
        {
            Quantity = e.Quantity;

            if (_saveQuantityRequested != null)
                _saveQuantityRequested(sender, Quantity);

            if (e.NeedToCloseToolTip)
            {
                _saveQuantityRequested = null;
                FenvoVo.ToolTips.ToolTipService.Instance.Hide(ToolTipType.BuyOrderQuantityCalculatorToolTip);
            }
        }

        /// <summary>
        /// Passes the request on to outer subscribers with the same callback; with none attached,
        /// the callback goes nowhere and no quantity comes back.
        /// </summary>
        private void HandleCalculateQuantity(decimal price, DelegateQuantityCallBack callBack)
        {
            if (_calculateQuantityRequested != null)
                _calculateQuantityRequested(price, callBack);
        }
        #endregion
        #region overridden methods
        public override void HandleToolTipBeforeShown()
        {
        }

        public override void HandleToolTipOnShown()
        {
            if (_mainTabControl.ActiveTabPage == _calculateQuantityTab)
            {
                _calculateQuantityControl.UseMaximumBuyPowerOnly = _useMaximumBuyPowerOnly;
            }
        }
        #endregion
        #region IDisposable Support
        /// <summary>
        /// Disposes the container created in InitializeComponent, then lets the base form finish
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (_components != null))
            {
                _components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        private void InitializeComponent()
        {
            this._components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(350, 153);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "BuyQuantityToolTip";
        }
    }
}
