/*
 * Holds a strategy id, a user name and an integer ValidTill as plain get/set storage with no logic
 * or checks.
 */
namespace TickerChartLive.Services.BackTesting
{
    public class cls_SecuredTradingStrategyInfo
    {
        private string _strategyId;
        private string _userName;
        /// <summary>
        /// An int that stays 0 until it is set.
        /// </summary>
        private int _validTill;

        public string StrategyId
        {
            get
            {
                return _strategyId;
            }
            set
            {
                _strategyId = value;
            }
        }

        public string UserName
        {
            get
            {
                return _userName;
            }
            set
            {
                _userName = value;
            }
        }

        public int ValidTill
        {
            get
            {
                return _validTill;
            }
            set
            {
                _validTill = value;
            }
        }
    }
}
