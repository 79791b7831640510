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
using TickerChartLive.Services.Database;
using TickerChartLive.Services.Login;
using Xunit;

namespace TickerChart.Tests
{
    // The sign-in stand-in (bin/SignInServer.exe), started once for the test run on a free port of
    // this machine and stopped when the run ends; SignIn runs the program's own login chain on it.
    public static class StandIn
    {
        static Process server;

        /// <summary>The stand-in's address folder ("http://localhost:port/SignInServer.dll/").</summary>
        public static string Folder { get; private set; }

        /// <summary>The requests the stand-in has answered, a line each.</summary>
        public static readonly System.Collections.Generic.List<string> Log = new System.Collections.Generic.List<string>();

        /// <summary>
        /// The stand-in's log up to now. It is read on another thread, so a request of the test's own
        /// marks its end and is waited for.
        /// </summary>
        public static string[] Lines()
        {
            string mark = "logmark-" + Guid.NewGuid().ToString("N");
            try { new WebClient { Proxy = null }.DownloadString(Folder + mark); }
            catch (WebException) { }
            for (int i = 0; i < 1000; i++, System.Threading.Thread.Sleep(10))
                lock (Log)
                    if (Log.Exists(line => line.Contains(mark)))
                        return Log.ToArray();
            throw new TimeoutException("the stand-in's log");
        }

        public static string Start()
        {
            if (server != null)
                return Folder;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "SignInServer.exe") + "\" " + port) { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true };
            server = Process.Start(start);
            EventHandler stop = (s, e) => { try { server.Kill(); } catch (InvalidOperationException) { } };
            AppDomain.CurrentDomain.ProcessExit += stop;
            AppDomain.CurrentDomain.DomainUnload += stop;
            Assert.StartsWith("SignInServer listening", server.StandardOutput.ReadLine());
            // The rest of its log ("METHOD path -> status" a request) is kept, and read on so the
            // server never blocks on a full pipe.
            new System.Threading.Thread(() => { string line; while ((line = server.StandardOutput.ReadLine()) != null) lock (Log) Log.Add(line); }) { IsBackground = true }.Start();
            Folder = "http://localhost:" + port + "/SignInServer.dll/";
            AppConfiguration.GetInstance.Links.Link_AuthorizationSession_Login = Folder + "AuthorizationSessionLogin";
            AppConfiguration.GetInstance.Links.Link_LiveLoaderData = Folder + "LiveDataLoader";
            if (ApplicationStateService.Instance.ApplicationProperties == null)
                ApplicationStateService.Instance.ApplicationProperties = new TickerChartLive_Properties.clsApplicationProperties();
            // The session login hands the broker package's reset to the main form's thread.
            if (TcAppSharedMethods.MainForm == null)
            {
                TcAppSharedMethods.MainForm = new Form();
                Assert.NotEqual(IntPtr.Zero, TcAppSharedMethods.MainForm.Handle);
            }
            // As the program's start makes it, before the login's answer tells it the server's state.
            try { HistoricalDataService.Instance.ToString(); }
            catch (Exception) { HistoricalDataService.CreateNewInstance(); }
            // As the program's network watch sets it when this machine is online.
            ApplicationStateService.Instance.IsConnectedToInternet = true;
            return Folder;
        }

        /// <summary>
        /// Signs in as demo/demo: the session login, then the live login, whose answer the program's
        /// own LiveSubscribedLoadEesstionalDataService applies (the addresses of EXTERNAL_INFO).
        /// </summary>
        public static void SignIn()
        {
            Start();
            var login = ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings;
            login.UserName = "demo";
            login.UserPassword = "demo";
            Assert.True(AuthorizationSessionService.Instance.LoginInThisThread().IsSuccess, "demo/demo signs in");
            var info = LoginService.Instance.GetLiveLoginInfo();
            Assert.True(info.IsSuccess);
            LiveSubscribedLoadEesstionalDataService.Instance.LoadData(info.Data);
        }
    }
}
