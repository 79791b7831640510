/*
 * Base for trading screens docked in the chart center: construction registers the instance with
 * the docked-screen service, and disposal collects its properties, closes it and unregisters it.
 * Subclasses supply the three interface callbacks.
 */
using System;
using Common;
using TickerChartLive.Services.ChartCenter.DockedScreens;

namespace TickerChartLive.Views.Screens.Trading
{
    public abstract class ChartCenterBuyAndSellScreen : BrokerDockContent,IChartCenterDockedScreen
    {
        public ChartCenterBuyAndSellScreen()
        {
            ModuleInitializer.Initialize();
            ChartScreenDockedScreenService.Instance.RegisterListener(this);
            Disposed += ChartCenterBuyAndSellScreen_Disposed;
        }

        private void ChartCenterBuyAndSellScreen_Disposed(object sender, EventArgs e)
        {
            // Runs before UnRegisterListener, so the service still holds this screen while its
            // properties are collected.
            CollectProperties();
            Close();
            ChartScreenDockedScreenService.Instance.UnRegisterListener(this);
        }

        #region IChartCenterDockedScreen

        public abstract void CollectProperties();
        public abstract void CompanySelected(string symbol);
        public abstract void Reset();

        #endregion
    }
}
