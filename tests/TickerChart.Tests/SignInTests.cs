using Common;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.Login;
using Xunit;

namespace TickerChart.Tests
{
    // The login's first steps, through the program's own loaders, against the sign-in server's
    // stand-in (StandIn).
    public class SignInTests
    {
        [Fact]
        public void SessionLoginRefusesWrongPasswordThenLiveLoginRunsOnTheSessionToken()
        {
            StandIn.Start();
            var login = ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings;
            login.UserName = "demo";

            login.UserPassword = "wrong";
            var refused = AuthorizationSessionService.Instance.LoginInThisThread();
            Assert.False(refused.IsSuccess);
            Assert.True(refused.Data, "a wrong password is told as invalid credentials");

            login.UserPassword = "demo";
            Assert.True(AuthorizationSessionService.Instance.LoginInThisThread().IsSuccess, "demo/demo signs in");
            Assert.False(string.IsNullOrEmpty(AuthorizationSessionService.Instance.AuthorizationToken));
            var info = LoginService.Instance.GetLiveLoginInfo();
            Assert.True(info.IsSuccess);
            LiveSubscribedLoadEesstionalDataService.Instance.LoadData(info.Data);
            Assert.Equal(StandIn.Folder + "CompaniesAndCategoriesData", AppConfiguration.GetInstance.Links.CompaniesAndCategoriesDataUrl);
        }
    }
}
