using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Common;
using TickerChartLive.Loaders.Alerts;
using TickerChartLive.Loaders.Free_Columns;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive_Properties;
using Xunit;

namespace TickerChart.Tests
{
    // Loaders whose request keys did not meet their request builders' (or the session token's
    // "token" key, without which a request is never sent): each runs as the program calls it,
    // after the stand-in's sign-in, against a local listener that records what reaches it.
    public class RequestKeysTests
    {
        // Answers every request with the text `answer` gives for it; Seen holds
        // "METHOD /path?query|Authorization|body" a request (path below Url). Url names a ".dll"
        // folder, as the program's servers do (its request signing looks for one).
        sealed class Listener : IDisposable
        {
            readonly HttpListener http = new HttpListener();
            public readonly List<string> Seen = new List<string>();
            public readonly string Url;

            public Listener(Func<HttpListenerRequest, string> answer)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                string root = "http://localhost:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
                probe.Stop();
                Url = root + "Keys.dll/";
                http.Prefixes.Add(root);
                http.Start();
                new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            var c = http.GetContext();
                            string body = new StreamReader(c.Request.InputStream).ReadToEnd();
                            lock (Seen) Seen.Add(c.Request.HttpMethod + " " + c.Request.Url.PathAndQuery.Replace("/Keys.dll", "") + "|" + c.Request.Headers["Authorization"] + "|" + body);
                            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(answer(c.Request));
                            c.Response.OutputStream.Write(bytes, 0, bytes.Length);
                            c.Response.Close();
                        }
                    }
                    catch (Exception) { }
                }) { IsBackground = true }.Start();
            }

            public void Dispose() { http.Stop(); }
        }

        static string Token
        {
            get { StandIn.SignIn(); return AuthorizationSessionService.Instance.AuthorizationToken; }
        }

        [Fact]
        public void AlertsAreSavedAndPausedWithTheTokenTheirIdAndTheirBody()
        {
            string token = Token;
            using (var server = new Listener(r => "{\"success\":true,\"alert_id\":\"77\"}"))
            {
                AppConfiguration.GetInstance.Links.Link_AlertsBase = server.Url;
                var info = new clsAlertInfo { AlertType = AlertType.NORMAL, Interval = "DAILY", Symbols = new[] { "1010.SMP" }, Market = "SMP", AlertMethods = new clsAlertMethods() };
                info.EquationDescriptionInfo = new NormalAlertEquation { Operation = ">", Operands = new List<string> { "1010.SMP", "10" } };
                var loader = new AlertsLoader();
                Assert.Equal("77", loader.SaveAlert(info).Data);
                Assert.True(loader.PauseAlert("77").IsSuccess);
                Assert.Matches("^POST /api/alerts\\?[^|]*\\|" + token + "\\|{\"alert_type\":\"NORMAL\"", server.Seen[0]);
                Assert.Matches("^GET /api/v2/alerts/77/pause\\?[^|]*\\|" + token + "\\|", server.Seen[1]);
            }
        }

        [Fact]
        public void FreeColumnsAreReadWithTheToken()
        {
            string token = Token;
            using (var server = new Listener(r => "{\"success\":true,\"data\":[{\"Id\":\"5\",\"Caption\":\"Mine\",\"IsNumeric\":\"True\",\"Fields\":[{\"CompanyID\":\"1010.SMP\",\"Value\":\"3\"}]}]}"))
            {
                AppConfiguration.GetInstance.Links.Link_FreeColumnsBase = server.Url;
                var columns = new FreeColumnsLoader().GetFreeColumns();
                Assert.Equal("Mine", columns.Data[0].Caption);
                Assert.Matches("^GET /api/freecolumns/get\\?[^|]*\\|" + token + "\\|", server.Seen[0]);
            }
        }
    }
}
