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

        // The login dialog shows the saved password as it was saved (it lowercased it, so a
        // password with a capital letter was refused and the lowered one saved back).
        [Fact]
        public void LoginDialogShowsTheSavedPasswordUnchanged()
        {
            ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.LightBlueTheme);
            var login = ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings;
            string name = login.UserName, password = login.UserPassword;
            login.UserName = "demo";
            login.UserPassword = "Demo9";
            try
            {
                using (var dialog = new TickerChartLive.Views.Dialogs.Login.LoginDialog())
                {
                    var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                    typeof(TickerChartLive.Views.Dialogs.Login.LoginDialog).GetMethod("LoginDialog_Load", flags).Invoke(dialog, new object[] { null, System.EventArgs.Empty });
                    Assert.Equal("Demo9", ((FenvoVo.CustomControls.CustomTextBox)typeof(TickerChartLive.Views.Dialogs.Login.LoginDialog).GetField("_passwordTextBox", flags).GetValue(dialog)).Text);
                }
            }
            finally
            {
                login.UserName = name;
                login.UserPassword = password;
            }
        }
    }
}
