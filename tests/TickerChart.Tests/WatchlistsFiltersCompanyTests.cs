using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Common;
using Common.Market;
using TickerChartLive.Loaders.Filter;
using TickerChartLive.Loaders.WatchList;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.DisableConfuserRenaming;
using TickerChartLive.Services.Filter;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Dialogs.Filter;
using TickerChartLive.Views.Dialogs.Watchlist;
using Xunit;

namespace TickerChart.Tests
{
    // Watchlists, market watch filters and the shareholders, through the program's services,
    // loaders and dialogs, against the sign-in stand-in (UserListsHandlers.cs, CompanyHandlers.cs).
    public class WatchlistsFiltersCompanyTests
    {
        // Signs in as demo (a subscribed login) and loads the made-up market's companies.
        internal static void SignIn()
        {
            ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.LightBlueTheme);
            StandIn.SignIn();
            GlobalFlags.SetAppType(AppType.Live);
            GlobalFlags.LoginType = AppLoginType.Subscribed;
            TickerChartLive.Services.CurrentSubscriptions.CurrentSubscriptionsService.Instance.Init();
            AppConfiguration.GetInstance.Links.MarketsDataUrl = StandIn.Folder + "MarketsData";
            Assert.True(MarketsInfoService.Instance.GetMarketsDataOnThisThread(false).IsSuccess);
            Assert.True(MarketsInfoService.Instance.GetMarketsCategoriesAndCompaniesDataOnThisThread().IsSuccess);
        }

        const System.Reflection.BindingFlags Private = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;

        // Runs a service call whose answer comes back on the main form's thread, and waits for it.
        internal static T Await<T>(Action<Action<T>> call)
        {
            T result = default(T);
            bool done = false;
            call(r => { result = r; done = true; });
            for (DateTime end = DateTime.Now.AddSeconds(20); !done && DateTime.Now < end;)
                Application.DoEvents();
            Assert.True(done, "the service called back");
            return result;
        }

        [Fact]
        public void AUserWatchlistIsCreatedEditedAndDeletedLocallyAndOnTheCloud()
        {
            SignIn();
            var service = WatchlistsService.Instance;
            var list = new UserWatchlistInfo { ID = service.GetNewID(), Name = "Test Banks", Symbols = new List<string> { "1010.SMP", "1020.SMP" } };
            service.UpdateWatchlist(list);
            Assert.Contains(service.GetUserWatchlists(false), w => w.ID == list.ID);

            var saved = Await<WatchlistResponse<bool>>(back => service.UploadWatchlistToCloud(list, (args, r) => back(r)));
            Assert.True(saved.IsSuccess);
            Assert.True(service.IsCloudWatchlist(list.ID));
            list.Name = "Test Banks 2";
            Assert.True(Await<WatchlistResponse<bool>>(back => service.UploadWatchlistToCloud(list, (args, r) => back(r))).IsSuccess);
            CloudWatchlistInfo onCloud = new WatchlistsLoader().LoadCloudWatchlists().Data[list.ID];
            Assert.Equal("Test Banks 2", onCloud.Name);
            Assert.Equal(new[] { "2", "3" }, onCloud.Companies);

            Assert.True(Await<WatchlistResponse<bool>>(back => service.DeleteCloudWatchlist(list.ID, r => back(r))).IsSuccess);
            service.DeleteWatchlist(list.ID);
            Assert.DoesNotContain(service.GetUserWatchlists(false), w => w.ID == list.ID);
            Assert.True(new WatchlistsLoader().LoadCloudWatchlists().Data[list.ID].IsDeleted);
        }

        // The list that the watchlists dialog exports is imported back as the program's own file
        // (not as a text table).
        [Fact]
        public void AnExportedWatchlistFileIsImportedAsAWatchlist()
        {
            SignIn();
            string file = Path.Combine(Path.GetTempPath(), "Exported" + FilesPaths.SINGLE_LIVE_WATCHLIST_EXTENSION);
            File.WriteAllText(file, "{\"Name\":\"Cement\",\"Symbols\":[\"2020.SMP\"]}");
            using (var dialog = new ImportWatchlistFromFileDialog())
            {
                typeof(ImportWatchlistFromFileDialog).GetMethod("ImportWatchlistFile", Private).Invoke(dialog, new object[] { file });
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal(new[] { "2020.SMP" }, dialog.WatchlistInfo.Symbols);
            }
        }

        [Fact]
        public void UnfollowingAndFollowingAReadyMadeListIsSavedOnTheServer()
        {
            SignIn();
            var service = WatchlistsService.Instance;
            Assert.True(service.GetPredefinedWatchlistsOnThisThread().IsSuccess);
            try
            {
                Assert.True(service.SaveFollowedWatchlistsOnThisThread(new List<string> { "SMP" }).IsSuccess);
                Assert.Equal(new[] { "SMP" }, service.GetPredefinedWatchlists().Where(w => w.IsFollowed).Select(w => w.ID));
            }
            finally
            {
                Assert.True(service.SaveFollowedWatchlistsOnThisThread(new List<string> { "SMP", "1" }).IsSuccess);
            }
            Assert.Equal(new[] { "SMP", "1" }, service.GetPredefinedWatchlists().Where(w => w.IsFollowed).Select(w => w.ID));
        }

        [Fact]
        public void AnUploadedFilterIsListedByItsNameAndSortingColumnThenDeleted()
        {
            SignIn();
            var loader = new FilterLoader();
            string id = Guid.NewGuid().ToString();
            Assert.True(loader.UploadUserFilter(id, "Active", "Volume>0", "Volume", "Volume", "Volume").IsSuccess);
            UploadedFilterInfo uploaded = loader.GetUserUploadedFilters().Data[id];
            Assert.Equal("Active", uploaded.Name);
            Assert.Equal("Volume", uploaded.SortingColumn);

            Assert.True(loader.DeleteUserFilter(id).IsSuccess);
            Assert.False(loader.GetUserUploadedFilters().Data.ContainsKey(id));
        }

        // A filter as the filter dialog keeps it (its parts joined by '|'): the dialog's check
        // takes a formula and refuses one with a mistake; the saved filter is applied on the
        // symbols' values.
        [Fact]
        public void AFilterTypedByHandIsCheckedThenAppliedOnTheValues()
        {
            SignIn();
            // As the program's start does (MDI), before the formulas' columns are looked up.
            CustomColumnService.Instance.Init();
            TechnicalStrategyService.Instance.Init();
            TickerChartLive.Services.FinancialColumn.FinancialColumnService.Instance.Init();
            var dialog = (NewConditionDialog)FormatterServices.GetUninitializedObject(typeof(NewConditionDialog));
            System.Reflection.MethodInfo isValid = typeof(NewConditionDialog).GetMethod("IsValid", Private, null, new[] { typeof(string) }, null);
            Assert.True((bool)isValid.Invoke(dialog, new object[] { "Last|>|10|&|Volume|>|0" }));
            Assert.False((bool)isValid.Invoke(dialog, new object[] { "Last|>|(|10" }));

            var filter = new CustomFilterInfo { ID = "t", EnglishName = "Over 10", ConditionFormula = "Last|>|10|&|Volume|>|0" };
            var values = new System.Collections.Concurrent.ConcurrentDictionary<string, FieldInfo>();
            Func<string, string, CustomFilterInfo.MarketWatchFilterCalculatedValue> apply = (last, volume) =>
            {
                values["Last"] = new FieldInfo(FieldType.Double, "Last", last);
                values["Volume"] = new FieldInfo(FieldType.Double, "Volume", volume);
                return filter.CalculateFilter("1010.SMP", new Dictionary<string, FieldInfo>(values), values);
            };
            Assert.Equal(CustomFilterInfo.MarketWatchFilterCalculatedValue.Positive, apply("12.5", "300"));
            Assert.Equal(CustomFilterInfo.MarketWatchFilterCalculatedValue.Negative, apply("9.5", "300"));
        }

        // The market watch's money-flow columns (SImbalance, ASize, BSImpact) follow the sizes of
        // the last tick, C and CV: an update of CV alone works them out with the quote's C (it
        // changed nothing), and one of neither leaves them (a CP set them to their neutral values).
        [Fact]
        public void MoneyFlowColumnsFollowAnUpdateOfEitherSizeOfTheLastTick()
        {
            var service = TickerChartLive.Services.Quotes.QuotesTopicService.Instance;
            service.Start();
            TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.MainForm = new Form();
            Assert.NotEqual(IntPtr.Zero, TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.MainForm.Handle);
            ((HashSet<string>)service.GetType().GetField("_topicFields", Private).GetValue(service)).Add("MF1:SMP");
            var quote = new System.Collections.Concurrent.ConcurrentDictionary<string, FieldInfo>();
            quote["C"] = new FieldInfo(FieldType.Double, "C", "30");
            object snapshots = service.GetType().GetField("_snapshotManager", Private).GetValue(service);
            snapshots.GetType().GetMethod("Add").Invoke(snapshots, new object[] { "/MF1:SMP", quote });
            Func<string, Dictionary<string, FieldInfo>> update = field =>
            {
                var fields = new Dictionary<string, FieldInfo> { [field] = new FieldInfo(FieldType.Double, field, "10") };
                service.PushRealTimeDataRecievedFromDispatcher(new Dictionary<string, Dictionary<string, FieldInfo>> { ["Q.MF1.SMP"] = fields }, null);
                return fields;
            };
            Dictionary<string, FieldInfo> sizes = update("CV");
            Assert.Equal(new[] { 20.0, 3.0, 75.0 }, new[] { "SImbalance", "ASize", "BSImpact" }.Select(k => sizes[k].DoubleValue));
            Assert.False(update("CP").ContainsKey("SImbalance"));
            Assert.Equal(20.0, quote["SImbalance"].DoubleValue);
        }

        // The company analysis screen's load (AnalysisService, as the screen calls it with the
        // company's ID): the ideas on the company from the stand-in.
        [Fact]
        public void TheCompanyAnalysisScreenLoadsTheIdeasOnItsCompany()
        {
            SignIn();
            var ideas = new TickerChartLive.Loaders.Community.Analysis.AnalysisLoader().GetCompanyAnalysis("2", "A.creationtime", 1);
            Assert.True(ideas.IsSuccess, "the request reaches the stand-in and its answer is read");
            Assert.NotEmpty(ideas.Data);
            Assert.Contains("/CompanyAnalysis", StandIn.Lines().Last(l => l.Contains("CompanyAnalysis")));
        }

        // Shareholders are given only with a real-time market (the View menu enables them when a
        // followed market has real-time data): the test begins with its own market data, the
        // made-up market marked real-time, and runs the program's shareholders service
        // (InfoService) against the stand-in.
        [Fact]
        public void TheShareholdersOfAFollowedRealTimeMarket()
        {
            SignIn();
            MarketRowInfo delayed = MarketsInfoService.Instance.GetMarketInfoByAbrv("SMP");
            Assert.False(delayed.HasRealTimeData, "the stand-in's market is delayed");
            var market = new MarketRowInfo(delayed.MarketID, delayed.Abrv, delayed.ArabicName, delayed.EnglishName, delayed.ShortEnglishName, delayed.ShortArabicName, new MarketDataFeedInfo(MarketStreamerType.RealTime, "", ""), delayed.TradingSessions);
            Assert.True(market.HasRealTimeData);

            Type infoType = typeof(MarketsInfoService).Assembly.GetType("TickerChartLive.Services.InfoService");
            object info = Activator.CreateInstance(infoType, true);
            Func<string, object[], object> call = (name, args) => infoType.GetMethod(name).Invoke(info, args);
            call("UpdateShareHoldersAndCompaniesListFromServer", new object[0]);
            Assert.True((bool)call("HasCachedData", new object[0]));
            Assert.Equal("Sample Bank", ((Dictionary<string, clsCompnayJSONObject>)call("GetCompaniesList", new object[0]))["2"].company_name);

            var holders = (List<ShareHolderInfo>)call("GetCompanyShareHolders", new object[] { "2", new DateTime(2024, 3, 1) });
            Assert.Equal(new[] { "Sample Investment Fund:20.5:1", "Sample Pension Agency:7.25:2" }, holders.Select(h => h.ShareHolderName + ":" + h.ShareHolderPercent + ":" + h.ShareHolderId));
            var companies = (List<CompanyInfo>)call("GetShareHolderCompanies", new object[] { "3", new DateTime(2024, 12, 1) });
            Assert.Equal(new[] { "Sample Industries:12" }, companies.Select(c => c.CompanyName + ":" + c.ShareHolderPercent));
            var changes = (List<ChangesReportInfo>)call("GetMarketChangeReport", new object[] { new DateTime(2024, 5, 1), new DateTime(2024, 12, 31) });
            Assert.Equal(new[] { "Sample Bank:7.25>9", "Sample Cement Co:9>0", "Second Sample Bank:New>5.5" }, changes.Select(c => c.CompanyName + ":" + c.from + ">" + c.to).OrderBy(t => t));
        }
    }
}
