/*
 * Stores paper trading preferences: the floating buy/sell toolbar, the broker connection, the last
 * account ID and the smart-order dialog prompt. The constructor spells out each default
 * explicitly.
 */
using System;
using System.Xml.Serialization;

namespace TickerChartLive_Properties
{
    /// <summary>
    /// Serializable class to hold Smart VT PRO needed info
    /// </summary>
    [Serializable]
    public class clsApplicationProperties_PaperTradingInfo
    {
        private bool _ShowBuySellFloatingToolbar;
        private bool _ConnectWithBroker;
        /// <summary>
        /// Starts as null, so callers must expect no account ID on a new instance.
        /// </summary>
        private string _LastUsedAccountID;

        private bool _ShowAddSmartOrderDialogAfterAddingAlert;

        public bool ShowBuySellFloatingToolbar
        {
            get { return _ShowBuySellFloatingToolbar; }
            set { _ShowBuySellFloatingToolbar = value; }
        }

        public bool ConnectWithBroker
        {
            get { return _ConnectWithBroker; }
            set { _ConnectWithBroker = value; }
        }
        public string LastUsedAccountID
        {
            get { return _LastUsedAccountID; }
            set { _LastUsedAccountID = value; }
        }

        public bool ShowAddSmartOrderDialogAfterAddingAlert
        {
            get { return _ShowAddSmartOrderDialogAfterAddingAlert; }
            set { _ShowAddSmartOrderDialogAfterAddingAlert = value; }
        }



        public clsApplicationProperties_PaperTradingInfo()
        {

            LastUsedAccountID = null;
            ConnectWithBroker = false;
            ShowBuySellFloatingToolbar = true;
            // On by default here, unlike the CYVIVEL and TalsaTro settings, where this flag is
            // left false or absent.
            ShowAddSmartOrderDialogAfterAddingAlert = true;
        }
    }

}
