/*
 * Embeds a buy/sell screen as a borderless child form that fills this chart-center window, with
 * its toolbar, auto-link button and linking turned off. Settings live in a wrapper properties
 * object whose BuySellProperties part is kept in step with the inner screen: reads pull the inner
 * screen's current properties into the wrapper, and writes push them down. Symbol selection and
 * reset are passed straight to the inner screen. The constructor must create the inner screen
 * before Properties is used, because both accessors dereference it.
 */
using System.Drawing;
using System.Windows.Forms;
using TickerChartDocking.Docking;
using TickerChartLive.Services.Screens;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive_Properties;

using cls_SeldaBexBuySellProperties = TickerChartLive_Properties.clsSeldaBexBuySellProperties;
using clsPropertiesReadWrite = TickerChartLive_Properties.clsPropertiesReadWrite;

namespace TickerChartLive.Views.Screens.Trading.SeldaBex
{
   public class ChartCenterSeldaBexBuyAndSellScreen : ChartCenterBuyAndSellScreen
   {
      /// <summary>
      /// Wrapper settings for this window; its BuySellProperties part is overwritten from the inner
      /// screen on every read through GetProperties.
      /// </summary>
      private ChartCenterSeldaBexBuySellProperties chartCenterProperties;
      private SeldaBexBuyAndSellScreen seldaBexBuyAndSellScreen;

      public override ScreenType Type
      {
         get { return ScreenType.ChartCenterSeldaBexBuyAndSell; }
      }

      public override Size DefaultSize
      {
         get { return new Size(1020, 750); }
      }

      public override string GetWatchlistID()
      {
         return null;
      }

      public override Trader TraderType
      {
         get { return Trader.Cybenix; }
      }

      protected override bool IsScreenSpecificFeaturesAreAuthorized
      {
         get
         {
            // Both the account balance and the portfolio features must be authorized; if either
            // one is missing, this returns false.
            if (!Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.TradingAccountBalanceScreen))
            {
               return false;
            }
            if (!Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.TradingMyPortfolioScreen))
            {
               return false;
            }

            return true;
         }
      }

      public override IWindowTitleInfo GetWindowTitleInfo()
      {
         return new WindowTitleInfo();
      }

      /// <summary>
      /// Hides the base Properties; the setter casts, so assigning any other clsProperties type
      /// throws InvalidCastException.
      /// </summary>
      public new clsProperties Properties
      {
         get { return GetProperties(); }
         set { SetProperties((ChartCenterSeldaBexBuySellProperties)value); }
      }

      private ChartCenterSeldaBexBuySellProperties GetProperties()
      {
         // Refreshed first so the returned wrapper reflects edits made inside the inner screen
         // since the last read.
         chartCenterProperties.BuySellProperties = (cls_SeldaBexBuySellProperties)seldaBexBuyAndSellScreen.Properties;
         return chartCenterProperties;
      }

      private void SetProperties(ChartCenterSeldaBexBuySellProperties properties)
      {
         // The wrapper is stored before the inner screen gets its part, so a later GetProperties
         // refills this same object.
         chartCenterProperties = properties;
         seldaBexBuyAndSellScreen.Properties = chartCenterProperties.BuySellProperties;
      }

      public ChartCenterSeldaBexBuyAndSellScreen()
      {
         // Defaults are loaded before the inner screen exists, because the inner screen takes its
         // starting properties from them.
         chartCenterProperties = (ChartCenterSeldaBexBuySellProperties)clsPropertiesReadWrite
             .ReadDefaultProperties(typeof(ChartCenterSeldaBexBuySellProperties));
         seldaBexBuyAndSellScreen = new SeldaBexBuyAndSellScreen();
         seldaBexBuyAndSellScreen.Properties = chartCenterProperties.BuySellProperties;
         // A form must be non-top-level before Controls.Add accepts it; otherwise WinForms throws
         // an ArgumentException.
         seldaBexBuyAndSellScreen.TopLevel = false;
         seldaBexBuyAndSellScreen.AutoLink = AutoLinkColor.LinkingDisabled;
         seldaBexBuyAndSellScreen.AutoLinkButtonVisible = false;
         seldaBexBuyAndSellScreen.FormBorderStyle = FormBorderStyle.None;
         seldaBexBuyAndSellScreen.Dock = DockStyle.Fill;
         seldaBexBuyAndSellScreen.Toolbar.Visible = false;
         seldaBexBuyAndSellScreen.Visible = true;
         Controls.Add(seldaBexBuyAndSellScreen);

         ControlBox = false;
         FormBorderStyle = FormBorderStyle.None;
         ShowIcon = false;
         ShowInTaskbar = false;
         OptionsButtonVisible = false;
         CloseButtonVisible = false;
         AutoLinkButtonVisible = false;
      }

      public override void CompanySelected(string symbol)
      {
         // The symbol reaches the inner screen through this call, since the inner screen's own
         // auto-linking is disabled.
         seldaBexBuyAndSellScreen.UpdateAutoLinkScreen(symbol);
      }

      public override void Reset()
      {
         seldaBexBuyAndSellScreen.Reset();
      }
      public override void CollectProperties()
      {
         clsProperties properties = GetProperties();
         // Saves the current settings as the new defaults, then marks them as needing
         // serialization.
         clsPropertiesReadWrite.WriteDefaultProperties(ref properties);
         chartCenterProperties.SetNeedSerializeDefaultProperties(true);
      }
   }
}
