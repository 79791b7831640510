using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Common;
using TickerChartLive.Loaders.Alerts;
using TickerChartLive.Loaders.Community.Analysis;
using TickerChartLive.Loaders.CompanyTradesSummary;
using TickerChartLive.Loaders.TechnicalSignals;
using TickerChartLive.Services.CompanyTradeSummary;
using TickerChartLive.Services.Markets;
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

            public Listener(Func<HttpListenerRequest, string> answer) : this((r, w) => answer(r)) { }

            // `answer` may also set the response's status and headers.
            public Listener(Func<HttpListenerRequest, HttpListenerResponse, string> answer)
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
                            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(answer(c.Request, c.Response));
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

        // The stand-in's markets and companies, as the program's login loads them.
        static void Companies()
        {
            StandIn.SignIn();
            // As the program's start sets a theme before the market service is made.
            if (ObtaRia.Main.CurrentTheme == null)
                ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.DarkTheme);
            if (MarketsInfoService.Instance.GetCompanyInfo("1010.SMP") == null)
            {
                AppConfiguration.GetInstance.Links.MarketsDataUrl = StandIn.Folder + "MarketsData";
                MarketsInfoService.Instance.GetMarketsDataOnThisThread(false);
                MarketsInfoService.Instance.GetMarketsCategoriesAndCompaniesDataOnThisThread();
            }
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

        [Fact]
        public void MarketAnalystsAreAskedWithTheTokenAndTheMarket()
        {
            string token = Token;
            using (var server = new Listener(r => "{\"success\":true,\"response\":{\"profiles\":[{\"name\":\"Ann\",\"nick_name\":\"ann1\"}]}}"))
            {
                AppConfiguration.GetInstance.Links.Link_Community_API_AnalystsByMarket = server.Url + "analysts/{0}";
                Assert.Equal("ann1", new AnalysisLoader().GetAnalystsByMarketId("101").Data[0].NickName);
                Reached(server, 0, "GET /analysts/101", token);
            }
        }

        [Fact]
        public void TechnicalSignalsRowsAreReadForTheMarketsCompanies()
        {
            Companies();
            using (var server = new Listener(r => "[\"DAILY,20240101100000,1010,BUY,12.5\"]"))
            {
                AppConfiguration.GetInstance.Links.Link_HistoricalNumericalAlerts = server.Url + "signals";
                var rows = new TechnicalSignalsLoader().GetMarketHistoricalTechnicalSignalsData("SMP", "DAILY").Data;
                Assert.Equal("1010.SMP", rows[0].Company.Symbol);
                Assert.Equal("BUY", rows[0].Signal);
            }
        }

        [Fact]
        public void MarketScopeRowsAreReadWithTheirText()
        {
            Companies();
            using (var server = new Listener(r => "202401011000 JSON 0 h\n202401011030 1010.SMP 12 crossed its average\n"))
            {
                AppConfiguration.GetInstance.Links.ht_Links_HistoricalMaAndBT = new Dictionary<string, string> { { "SMP", server.Url + "scope" } };
                List<TickerChartLive.Services.MarketScope.MarketScopeRecordInfo> rows = null;
                TickerChartLive.Services.MarketScope.MarketScopeService.Instance.GetAlarmRecords(new List<string> { "SMP" }, r => rows = r);
                for (int i = 0; rows == null && i < 1500; i++) { System.Windows.Forms.Application.DoEvents(); Thread.Sleep(10); }
                Assert.Equal("12", rows[0].Type);
                Assert.Equal("crossed its average", rows[0].AchievedValue);
            }
        }

        [Fact]
        public void TradesSummaryRowsAreReadFromTheirCells()
        {
            Companies();
            using (var server = new Listener(r => "<table><tr>\"Down\">4<div class=\"font_small\">x</div></td><td class=\"colPrice\">10.5</td><td class=\"colVolume\">1000</td><td class=\"colValue\">10500</td></tr></table>"))
            {
                AppConfiguration.GetInstance.Links.ht_Links_HistoricalPrices["SMP"] = server.Url + "summary";
                var request = new CompanyTradesSummaryRequsetInfo { Company = MarketsInfoService.Instance.GetCompanyInfo("1010.SMP") };
                var row = new CompanyTradesSummaryLoader().GetHistoricalCompanyTradesSummaryData(request).Data[0];
                Assert.Equal("10.500", row.Key);
                Assert.Equal(1000, row.OutVolume);
                Assert.Equal(10500, row.OutValue);
            }
        }

        [Fact]
        public void NordevioRetriesWithTheRenewedToken()
        {
            StandIn.Start();
            using (var server = new Listener((r, w) =>
            {
                if (r.Url.AbsolutePath.EndsWith("/token"))
                    return "{\"access_token\":\"new\",\"refresh_token\":\"r2\"}";
                if (r.Headers["Authorization"] == "Bearer new")
                    return "{\"isSuccess\":true,\"data\":[{\"portfolioNumber\":\"P1\"}]}";
                w.StatusCode = 401;
                w.AddHeader("WWW-Authenticate", "Bearer error=\"invalid_token\"");
                return "";
            }))
            {
                TickerChartLive.Services.Trading.Nordevio.NordevioService.NordevioBaseUrl = server.Url + "nordevio";
                TickerChartLive.Services.Trading.Nordevio.NordevioService.NordevioTokenUrl = server.Url + "token";
                var loader = new TickerChartLive.Loaders.Trading.Nordevio.NordevioDataLoader();
                loader.NordevioTokenInfo = new NordevioTokenInfo("old", "r1");
                Assert.True(loader.GetPortfolios().IsSuccess);
                Assert.Equal("GET /nordevio/portfolio/list|Bearer old|", server.Seen[0]);
                Assert.StartsWith("POST /token|", server.Seen[1]);
                Assert.Equal("GET /nordevio/portfolio/list|Bearer new|", server.Seen[2]);
            }
        }

        [Fact]
        public void CloudWorkspacesAreListedUpdatedAndDeletedWithTheTokenAndTheirName()
        {
            string token = Token;
            using (var server = new Listener(r => "{\"success\":true,\"data\":{\"items\":[]}}"))
            {
                AppConfiguration.GetInstance.Links.Link_WorkSpaceOnCloudBase = server.Url + "cloud/";
                var loader = new TickerChartLive.Loaders.CloudWorkSpace.CloudWorkSpacesLoader();
                Assert.Empty(loader.RefreshWorkSpacesListRequest().Data);
                Assert.True(loader.DeleteWorkSpaceRequest(new TickerChartLive.Services.CloudWorkSpaces.CloudWorkSpaceInfo { Name = "ws1" }).IsSuccess);
                Assert.True(loader.UpdateWorkSpaceInfoRequest(new TickerChartLive.Services.CloudWorkSpaces.CloudWorkSpaceInfo { Name = "ws1", Title = "T" }).IsSuccess);
                Reached(server, 0, "GET /cloud/workspaces?status=published", token);
                Reached(server, 1, "GET /cloud/workspaces/ws1", token);
                Reached(server, 2, "POST /cloud/workspaces/fields", token);
                Assert.Contains("\"title\":\"T\",\"description\":\"\",\"accessibility\":\"Private", server.Seen[2]);
            }
        }

        [Fact]
        public void PublisherNickNameIsCheckedWithTheToken()
        {
            string token = Token;
            using (var server = new Listener(r => "{\"success\":true,\"results\":{\"exists\":\"true\"}}"))
            {
                AppConfiguration.GetInstance.Links.Link_PublishChart_CheckIfNickNameExists = server.Url + "nick/{0}";
                Assert.True(new TickerChartLive.Loaders.Community.PublishChart.PublishChartLoader().CheckIfNickNameExists("ann1").Data);
                Reached(server, 0, "GET /nick/ann1", token);
            }
        }

        [Fact]
        public void AnIdeasCategoriesUpdateCheckInfoAndDeleteAreAskedWithTheIdeaAndTheAppId()
        {
            string token = Token;
            using (var server = new Listener(r => "{\"success\":true,\"results\":{\"canUpdate\":\"true\"}}"))
            {
                AppConfiguration.GetInstance.Links.Link_PublishChart_LoadCategories = server.Url + "categories/{0}";
                AppConfiguration.GetInstance.Links.Link_PublishChart_CanUpdateIdea = server.Url + "canupdate/{0}";
                AppConfiguration.GetInstance.Links.Link_PublishChart_GetIdeaInfo = server.Url + "idea/{0}/{1}";
                AppConfiguration.GetInstance.Links.Link_PublishChart_DeleteIdea = server.Url + "delete/{0}";
                var loader = new TickerChartLive.Loaders.Community.PublishChart.PublishChartLoader();
                loader.GetPublishChartCategories();
                Assert.True(loader.CanUpdateIdea("i1").Data);
                loader.GetIdeaInfo("i1");
                Assert.True(loader.DeleteIdea("i1").IsSuccess);
                Reached(server, 0, "GET /categories/dCVT-KSfhb_", token);
                Reached(server, 1, "GET /canupdate/i1", token);
                Reached(server, 2, "GET /idea/i1/dCVT-KSfhb_", token);
                Reached(server, 3, "POST /delete/i1", token);
            }
        }

        [Fact]
        public void LorriLixPortfoliosPositionsAndBuyingPowerAreAskedWithTheirNumbers()
        {
            StandIn.Start();
            using (var server = new Listener(r => "{}"))
            {
                AppConfiguration.GetInstance.Links.LorriLix_BaseURL = server.Url.TrimEnd('/');
                var loader = new TickerChartLive.Loaders.Trading.LorriLix.LorriLixLoader();
                loader.GetPortfolios("C1");
                loader.GetPositions("P1");
                loader.GetPortfolioPurshasePower("P1");
                Assert.StartsWith("GET /Portfolio/GetPortfolios?customerId=C1|", server.Seen[0]);
                Assert.StartsWith("GET /Portfolio/GetPositions?portfolioNumber=P1|", server.Seen[1]);
                Assert.StartsWith("GET /Portfolio/Purchasepower?portfoliono=P1&", server.Seen[2]);
            }
        }

        // SeldaBex: an order the server accepts ("NULL" error) is a success carrying its id, and
        // asking for all pending orders asks for not only the updateable ones.
        [Fact]
        public void SeldaBexsAcceptedOrderIsASuccessAndAllPendingAreNotOnlyTheUpdateable()
        {
            StandIn.Start();
            using (var server = new Listener(r => "{\"MarketOrderID\":\"55\",\"ErrorDescription\":\"NULL\"}"))
            {
                TickerChartLive.Loaders.Trading.SeldaBex.SeldaBexDataLoader.SeldaBexBaseUrl = server.Url.TrimEnd('/');
                var placed = TickerChartLive.Services.Trading.SeldaBex.SeldaBexService.Instance.AddOrder("P1", new cls_SeldaBexOrderInfo { Symbol = "1010", MarketAbrv = "SMP" });
                Assert.True(placed.IsSuccess);
                Assert.Equal("55", placed.Result);
                TickerChartLive.Loaders.Trading.SeldaBex.SeldaBexDataLoader.GetOrders("P1", SeldaBexOrderFromDate.All, SeldaBexOrderStatusType.All, true);
                Assert.Contains("show-updateable-only=false", server.Seen[1]);
            }
        }

        // SeldaBex: the orders list reads a limit order (type L) as a limit order with its price,
        // and a market order as a market order.
        [Fact]
        public void SeldaBexsOrdersListReadsLimitOrdersAsLimitOrders()
        {
            StandIn.Start();
            using (var server = new Listener(r => "<orders><orders-list oMkt_cOrderType=\"L\" oMkt_dPrice=\"12.5\" oMkt_nQty=\"10\" oMkt_nUnexecQty=\"10\" oMkt_lExpId=\"0\" oMkt_lExpDate=\"0\"/>"
                + "<orders-list oMkt_cOrderType=\"M\" oMkt_dPrice=\"0\" oMkt_nQty=\"10\" oMkt_nUnexecQty=\"10\" oMkt_lExpId=\"0\" oMkt_lExpDate=\"0\"/></orders>"))
            {
                TickerChartLive.Loaders.Trading.SeldaBex.SeldaBexDataLoader.SeldaBexBaseUrl = server.Url.TrimEnd('/');
                var orders = (System.Collections.Generic.List<cls_SeldaBexOrderInfo>)TickerChartLive.Services.Trading.SeldaBex.SeldaBexService.Instance.GetOrders("P1", SeldaBexOrderFromDate.All, SeldaBexOrderStatusType.All, true).Result;
                Assert.Equal(new[] { SeldaBexOrderExecutionType.Limit, SeldaBexOrderExecutionType.Market }, orders.ConvertAll(o => o.ExecutionType).ToArray());
                Assert.Equal(12.5, orders[0].Price);
            }
        }

        // The markets' companies (MarketsParser, as MarketsLoader reads them): a column the program
        // does not read, among those it reads, is passed over.
        [Fact]
        public void CompaniesAreReadPastAColumnTheProgramDoesNotKnow()
        {
            var reply = Newtonsoft.Json.Linq.JToken.Parse("{\"success\":true,\"Data\":{\"Categories\":[],\"CompaniesMetaData\":{\"MappingKeys\":[\"Ticker\",\"Sector\",\"MarketAbrv\",\"IsIndex\",\"CategoryId\",\"Name\",\"AName\",\"Tags\",\"ParentCompanyId\"],"
                + "\"DataFormatted\":{\"5\":[\"1010\",\"Banks\",\"SMP\",\"F\",\"11\",\"Bank\",\"Bank\",\"\",\"\"]}}}}");
            var company = Assert.Single(new TickerChartLive.Loaders.Markets.MarketsParser().ParesCategoriesAndCompaniesData(reply).Companies);
            Assert.Equal(new[] { "1010", "5", "SMP", "F", "11" }, new[] { company.TickerID, company.ID, company.MarketAbrv, company.IsIndex, company.CategoryID });
        }
    }
}
