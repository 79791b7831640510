/*
 * Starts a separate sign-in server process on a free local port, points the program's login links
 * at it, and drives the session login and then the live login through the program's services. A
 * wrong password must fail as invalid credentials. The right password must leave a session token,
 * which the live login then uses. The server is killed in finally whatever the outcome.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Common;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.Login;
using Xunit;

namespace TickerChart.Tests
{
    // The login's first steps, through the program's own loaders, against the sign-in server's
    // stand-in (bin/SignInServer.exe) started on a free port of this machine.
    public class SignInTests
    {
        [Fact]
        public void SessionLoginRefusesWrongPasswordThenLiveLoginRunsOnTheSessionToken()
        {
            // Binding to port 0 and stopping again yields a port that was free a moment ago; it is
            // passed to the server on its command line.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "SignInServer.exe") + "\" " + port) { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true };
            using (Process server = Process.Start(start))
            {
                try
                {
                    // Blocks until the server prints its first line, so no request is sent before
                    // the server listens.
                    Assert.StartsWith("SignInServer listening", server.StandardOutput.ReadLine());
                    string folder = "http://localhost:" + port + "/SignInServer.dll/";
                    AppConfiguration.GetInstance.Links.Link_AuthorizationSession_Login = folder + "AuthorizationSessionLogin";
                    AppConfiguration.GetInstance.Links.Link_LiveLoaderData = folder + "LiveDataLoader";
                    // ApplicationStateService is shared across the test run, so properties are
                    // made only when no earlier test has set them.
                    if (ApplicationStateService.Instance.ApplicationProperties == null)
                        ApplicationStateService.Instance.ApplicationProperties = new TickerChartLive_Properties.clsApplicationProperties();
                    // The session login hands the broker package's reset to the main form's thread.
                    if (TcAppSharedMethods.MainForm == null)
                    {
                        TcAppSharedMethods.MainForm = new Form();
                        // Reading Handle forces the window handle to be created, which calls onto
                        // the form's thread need.
                        Assert.NotEqual(IntPtr.Zero, TcAppSharedMethods.MainForm.Handle);
                    }
                    // As the program's network watch sets it when this machine is online.
                    ApplicationStateService.Instance.IsConnectedToInternet = true;
                    var login = ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings;
                    login.UserName = "demo";

                    login.UserPassword = "wrong";
                    var refused = AuthorizationSessionService.Instance.LoginInThisThread();
                    Assert.False(refused.IsSuccess);
                    Assert.True(refused.Data, "a wrong password is told as invalid credentials");

                    login.UserPassword = "demo";
                    Assert.True(AuthorizationSessionService.Instance.LoginInThisThread().IsSuccess, "demo/demo signs in");
                    // The successful login stores the token that GetLiveLoginInfo below runs on.
                    Assert.False(string.IsNullOrEmpty(AuthorizationSessionService.Instance.AuthorizationToken));
                    var info = LoginService.Instance.GetLiveLoginInfo();
                    Assert.True(info.IsSuccess);
                    Assert.NotNull(info.Data["DATA"]["EXTERNAL_INFO"]);
                }
                finally
                {
                    // Kill followed by a bounded wait, so the server never outlives the test.
                    server.Kill();
                    server.WaitForExit(5000);
                }
            }
        }
    }
}
