/*
 * Stores TradeStation preferences: whether the floating buy/sell toolbar shows, whether to connect
 * to the broker, the last account name, the account type and token info. The constructor shows the
 * toolbar, leaves the broker disconnected and selects the Live account type. The account name and
 * token start null.
 */
using System;


namespace TickerChartLive_Properties
{
    /// <summary>
    /// Runtime serialization needs every field type, including TradeStationTokenInfo and
    /// TradeStationSelectAccountType, to be serializable as well.
    /// </summary>
    [Serializable]
    public class clsApplicationProperties_TradeStationInfo
    {
        bool _ShowBuySellFloatingToolbar;
        bool _ConnectWithBroker;
        string _LastUsedAccountName;
        TradeStationSelectAccountType _SelectedAccountType;
        TradeStationTokenInfo _TokenInfo;

        #region Properties
        /// <summary>
        /// Enables/Disables the buy sell floating window that is displayed for quick buy and sell purpose
        /// </summary>
        public bool ShowBuySellFloatingToolbar
        {
            get { return _ShowBuySellFloatingToolbar; }
            set { _ShowBuySellFloatingToolbar = value; }
        }

        /// <summary>
        /// Enables/Disables the connection with the broker
        /// </summary>
        public bool ConnectWithBroker
        {
            get { return _ConnectWithBroker; }
            set { _ConnectWithBroker = value; }
        }

        public string LastUsedAccountName
        {
            get { return _LastUsedAccountName; }
            set { _LastUsedAccountName = value; }
        }

        public TradeStationSelectAccountType SelectedAccountType
        {
            get { return _SelectedAccountType; }
            set { _SelectedAccountType = value; }
        }

        public TradeStationTokenInfo TokenInfo
        {
            get { return _TokenInfo; }
            set { _TokenInfo = value; }
        }
        #endregion

        public clsApplicationProperties_TradeStationInfo()
        {
            // LastUsedAccountName and TokenInfo start null, so readers must handle null until they
            // are assigned.
            LastUsedAccountName = null;
            ConnectWithBroker = false;
            ShowBuySellFloatingToolbar = true;
            // The account type default is set independently of ConnectWithBroker, which stays
            // false.
            SelectedAccountType = TradeStationSelectAccountType.Live;
            TokenInfo = null;
        }
    }
}
