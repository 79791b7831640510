/*
 * Holds an exchange's Id and Name as two plain string properties with no validation; both stay
 * null until a caller sets them.
 */
using System.Windows.Forms;

namespace TickerChartLive.Services.Trading.TradeStation
{
    public class TradeStationAvailableExchangeInfo
    {
        #region Parameters


        private string _id;
        private string _name;


        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        #endregion
    }
}
