/*
 * Provides the one shared text popup for positions and orders, identified by its own ToolTipType;
 * everything else comes from CustomTextToolTip, and both showing hooks do nothing here.
 */
using FenvoVo.ToolTips;

namespace TickerChartLive.Views.ToolTips.Trading
{
    public class PositionsAndOrdersTextToolTip : CustomTextToolTip
    {
        #region instance
        private static PositionsAndOrdersTextToolTip _instance;
        #endregion

        #region properties
        public override ToolTipType ToolTipType
        {
            get { return ToolTipType.PositionsAndOrdersTextToolTip; }
        }

        /// <summary>
        /// Builds the popup on first use and again after it has been disposed.
        /// </summary>
        public static PositionsAndOrdersTextToolTip Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new PositionsAndOrdersTextToolTip();
                }
                return _instance;
            }
        }
        #endregion

        #region overridden methods
        public override void HandleToolTipOnShown()
        {
        }

        public override void HandleToolTipBeforeShown()
        {
        }
        #endregion
    }
}
