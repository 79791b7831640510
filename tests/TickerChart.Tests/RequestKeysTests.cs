using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Common;
using TickerChartLive.Loaders.Alerts;
using TickerChartLive.Loaders.CustomIndicatorStrategy;
using TickerChartLive.Loaders.Filter;
using TickerChartLive.Loaders.Free_Columns;
using TickerChartLive.Loaders.OpenLinkInBrowser;
using TickerChartLive.Loaders.SmartOrder;
using TickerChartLive.Loaders.UploadFilterEquation;
using TickerChartLive.Loaders.WatchList;
using TickerChartLive.Loaders.WorkSpace;
using TickerChartLive.Services.CustomIndicatorStrategy;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartInd.FormulaCreator;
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

        // Request i reached `start` ("METHOD /path", the query aside) with the session token.
        static void Reached(Listener server, int i, string start, string token)
        {
            Assert.Matches("^" + Regex.Escape(start) + "([?&][^|]*)?\\|" + Regex.Escape(token) + "\\|", server.Seen[i]);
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
                Reached(server, 0, "POST /api/alerts", token);
                Assert.Contains("|{\"alert_type\":\"NORMAL\"", server.Seen[0]);
                Reached(server, 1, "GET /api/v2/alerts/77/pause", token);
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
                Reached(server, 0, "GET /api/freecolumns/get", token);
            }
        }

        [Fact]
        public void UploadedFiltersAreListedAndAddedWithTheToken()
        {
            string token = Token;
            using (var server = new Listener(r => r.HttpMethod == "GET" ? "[{\"id\":\"3\",\"title\":\"Up\",\"equation\":\"[last] > 5\"}]" : "{\"success\":true}"))
            {
                AppConfiguration.GetInstance.Links.UserFiltersURL = server.Url + "filters";
                AppConfiguration.GetInstance.Links.UserFilterAddURL = server.Url + "filters/add";
                Assert.True(new FilterLoader().GetUserUploadedFilters().Data.ContainsKey("3"));
                Assert.True(new UploadFilterEquationLoader().UploadUserFilter("Up", "", "[last] > 5", "", "").IsSuccess);
                Reached(server, 0, "GET /filters", token);
                Reached(server, 1, "POST /filters/add", token);
            }
        }

        [Fact]
        public void WorkspaceIsUploadedSilentlyWithTheToken()
        {
            string token = Token, file = Path.GetTempFileName();
            File.WriteAllText(file, "workspace");
            using (var server = new Listener(r => "{\"success\":true}"))
            {
                AppConfiguration.GetInstance.Links.Link_UploadWorkSpaceSilently = server.Url + "upload";
                Assert.True(new WorkSpaceLoader().UploadWorkSpaceSilently(file, File.ReadAllBytes(file)).IsSuccess);
                Reached(server, 0, "POST /upload", token);
                Assert.Contains("workspace", server.Seen[0]);
            }
        }

        [Fact]
        public void WebsiteRedirectTokenIsAskedWithTheToken()
        {
            string token = Token;
            using (var server = new Listener(r => "{\"success\":true,\"response\":{\"redirect\":\"R1\"}}"))
            {
                AppConfiguration.GetInstance.Links.Link_RedirectTokenURL = server.Url + "redirect";
                Assert.Equal("R1", new OpenLinkInBrowserLoader().GetRedirectAuthenticationToken().Data);
                Reached(server, 0, "POST /redirect", token);
            }
        }

        [Fact]
        public void SmartOrdersAreLoadedWithTheToken()
        {
            string token = Token;
            using (var server = new Listener(r => "[]"))
            {
                AppConfiguration.GetInstance.Links.Link_SmartOrder = server.Url + "smart";
                Assert.True(new SmartOrderLoader().LoadSmartOrders().IsSuccess);
                Reached(server, 0, "GET /smart/user/alert/orders", token);
            }
        }

        [Fact]
        public void CloudWatchlistsAreLoadedAndFollowedWatchlistsSavedWithTheToken()
        {
            string token = Token;
            using (var server = new Listener(r => "{\"success\":true,\"watchlists\":{\"data\":[{\"id\":\"w1\",\"name\":\"Mine\",\"companies\":[\"1010.SMP\"]}]}}"))
            {
                AppConfiguration.GetInstance.Links.Link_CloudWatchlistsBase = server.Url + "cloud";
                AppConfiguration.GetInstance.Links.SaveFollowingWatchlists = server.Url + "follow";
                var loader = new WatchlistsLoader();
                Assert.Equal("1010.SMP", loader.LoadCloudWatchlists().Data["w1"].Companies[0]);
                Assert.True(loader.SaveFollowedWatchlistsMarkets(new List<string> { "a", "b" }).IsSuccess);
                Reached(server, 0, "GET /cloud/?req=get_all", token);
                Reached(server, 1, "POST /follow", token);
                Assert.EndsWith("|{\"watchlistIDs\":\"a,b\"}", server.Seen[1]);
            }
        }

        [Fact]
        public void CustomIndicatorsAreListedUploadedAndDeletedWithTheKeysTheirRequestsRead()
        {
            string token = Token;
            using (var server = new Listener(r => "{\"success\":true,\"result\":\"s1\",\"resultData\":[{\"tag\":\"Mine\",\"clientId\":\"MyInd\",\"serverId\":\"s1\",\"jsonRequest\":\"[]\"}]}"))
            {
                AppConfiguration.GetInstance.Links.Link_ZenraNix_ListFormulas = server.Url + "list";
                AppConfiguration.GetInstance.Links.Link_ZenraNix_ServerBaseURL = server.Url + "formulas";
                AppConfiguration.GetInstance.Links.Link_ZenraNix_JavaServerBaseURL = server.Url + "java";
                var loader = new CustomIndicatorStrategyLoader();
                Assert.Equal("MyInd", loader.GetAllCustomIndicatorsFromServer().Data["s1"].ClientUniqueID);
                var formula = new ConvertedFormulaInfo("x", "CLOSE", new List<IndicatorParameter> { new IndicatorParameter { Name = "n", Value = "3" } });
                Assert.True(loader.UploadZenraNixIndicatorToServer(new ZenraNixFormula("Mine", "", "MyInd"), formula).IsSuccess);
                Assert.True(loader.DeleteZenraNixIndicatorJava("s1").IsSuccess);
                Reached(server, 0, "GET /list", token);
                Reached(server, 1, "POST /formulas", token);
                Assert.Contains("|{\"MID\":\"MyInd\",\"Title\":\"Mine\",\"Web Formula\":\"CLOSE\",\"Parameters\":\"[{\\\"Name\\\":\\\"n\\\"", server.Seen[1]);
                Reached(server, 2, "GET /java/deleteZenranixIndicator?indicatorId=s1", token);
            }
        }
    }
}
