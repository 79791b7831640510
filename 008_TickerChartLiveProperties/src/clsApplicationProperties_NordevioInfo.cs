using System;

namespace TickerChartLive_Properties
{
    /// <summary>
    /// Broker connection settings kept between sessions; the token starts unset and broker
    /// connection starts off.
    /// </summary>
    [Serializable]
    public class clsApplicationProperties_NordevioInfo
    {
        public NordevioTokenInfo TokenInfo { get; set; }
        public string SelectedPortfolioForBuy { get; set; }


        public string LastUsedPortfolio { get; set; }


        /// <summary>
        /// The option value wether to show or not the Buy Sell floating toolbar. in settings page, the title of this option is: Show Buy Sell Floating Toolbar, and the description is: Use this setting to show or hide toolbar in floating window.
        /// </summary>
        public bool ShowBuySellFloatingToolbar { get; set; }

        public bool ConnectWithBroker { get; set; }





        public bool ShowAddSmartOrderDialogAfterAddingAlert { get; set; }

        public bool RememberMe { get; set; }
        public string UserName { get; set; }
        public string TickerchartId { get; set; }
        /// <summary>
        /// Nullable so that "never chosen" can be told apart from an explicit yes or no; the
        /// constructor leaves it null.
        /// </summary>
        public bool? RemmberConnectInfo { get; set; }
        public clsApplicationProperties_NordevioInfo()
        {
            // No token is stored until a broker login succeeds.
            this.TokenInfo = null;
            this.ConnectWithBroker = false;
            this.ShowBuySellFloatingToolbar = true;
            this.ShowAddSmartOrderDialogAfterAddingAlert = true; 
            this.RememberMe = true;
        }

    }

}
