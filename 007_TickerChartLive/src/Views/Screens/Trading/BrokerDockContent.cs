/*
 * Base for broker trading dock windows: each subclass names its trader through TraderType, and the
 * closing override exposes IsClosing so subclasses can tell a close is under way.
 */
using System.Windows.Forms;
using Common;
using TickerChartLive.Services.Screens;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Screens.Trading
{
    public abstract class BrokerDockContent : TickerChartDockContent.TCDockContent
    {
        protected BrokerDockContent()
        {
            ModuleInitializer.Initialize();
        }

        public abstract Trader TraderType { get; }

        /// <summary>
        /// True from the moment the window starts closing; a cancelled close clears it.
        /// </summary>
        protected bool IsClosing { get; private set; }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Set before base.OnFormClosing so handlers raised there already see the flag, and
            // cleared again if any of them cancels.
            IsClosing = true;
            base.OnFormClosing(e);
            if (e.Cancel)
            {
                IsClosing = false;
            }
        }
    }
}
