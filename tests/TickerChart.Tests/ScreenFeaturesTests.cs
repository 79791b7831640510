/*
 * Checks authorization answers for window and chart features against the login type and app type
 * held in GlobalFlags, with every market reported as lacking real-time data. Each test creates the
 * service anew and sets the flags it relies on, because both are process-wide.
 */
using Common;
using Common.Authorizations;
using Xunit;

namespace TickerChart.Tests
{
    // The features a docked screen's own checks ask for are the ones the authorization rules list.
    public class ScreenFeaturesTests
    {
        /// <summary>
        /// Reports every market as lacking real-time data.
        /// </summary>
        class NoRealTimeMarkets : IMarketsSubscriptionInfo
        {
            public bool HasRealTimeData(string marketAbrv)
            {
                return false;
            }
        }

        [Fact]
        public void ClosingAndDetachingAWindowFollowTheCloseAndDetachScreenRules()
        {
            // Under the Live app type, a subscribed login may close and detach windows, and a
            // visitor may do neither.
            AuthorizationService.CreateInstance(new NoRealTimeMarkets());
            GlobalFlags.SetAppType(AppType.Live);

            GlobalFlags.LoginType = AppLoginType.Subscribed;
            Assert.True(AuthorizationService.Instance.IsAuthorized(FeatureType.ClosingWindow));
            Assert.True(AuthorizationService.Instance.IsAuthorized(FeatureType.DeattachingDockableWindow));

            GlobalFlags.LoginType = AppLoginType.Visitor;
            Assert.False(AuthorizationService.Instance.IsAuthorized(FeatureType.ClosingWindow));
            Assert.False(AuthorizationService.Instance.IsAuthorized(FeatureType.DeattachingDockableWindow));
        }

        [Fact]
        public void AChartScreenFollowsTheChartRule()
        {
            AuthorizationService.CreateInstance(new NoRealTimeMarkets());
            GlobalFlags.LoginType = AppLoginType.Visitor;

            // A visitor on Live still gets the chart, but the same visitor on Quant loses the
            // chart screen.
            GlobalFlags.SetAppType(AppType.Live);
            Assert.True(AuthorizationService.Instance.IsAuthorized(FeatureType.ChartingEngine));
            Assert.True(AuthorizationService.Instance.IsAuthorized(FeatureType.ChartScreen));

            GlobalFlags.SetAppType(AppType.Quant);
            Assert.False(AuthorizationService.Instance.IsAuthorized(FeatureType.ChartScreen));
        }
    }
}
