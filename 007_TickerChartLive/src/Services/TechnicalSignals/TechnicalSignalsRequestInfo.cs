/*
 * Bundles the markets, interval and screen filter for one historical request. The properties are
 * set only here, and the list is stored by reference, so changes to the caller's list show through
 * Markets.
 */
using EvteRio.Windows.iGridLib;
using TickerChartLive.Views.Screens.TechnicalSignals;
using System.Collections.Generic;

namespace TickerChartLive.Services.TechnicalSignals
{
    public class TechnicalSignalsRequestInfo
    {
        #region Properties

        public List<string> Markets { get; private set; }

        public string Interval { get; private set; }

        public TechnicalSignalsScreenFilter Filter { get; private set; }

        #endregion

        #region Constructors

        public TechnicalSignalsRequestInfo(List<string> markets, string interval, TechnicalSignalsScreenFilter filter)
        {
            this.Markets = markets;
            this.Interval = interval;
            this.Filter = filter;
        }
        #endregion
    }
}
