using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Common;

using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dialogs.Login;

namespace TickerChartLive.Services.AuthorizedFeatures
{
    /// <summary>
    /// Builds and shows the login, upsell and "not permitted" dialogs for features that are
    /// unsupported or not authorized.
    /// </summary>
    public static class FeatureReleatedMessages
    {
        /// <summary>
        /// Blocks until the modal dialog closes. Login and CreateAccount trigger their follow-up
        /// flows here, and the user's choice is returned for callers to act on as well.
        /// </summary>
        public static LoginMessageDialogResult ShowLoginMessageDialog(IWin32Window owner, LoginMessageDialogMode loginMessageDialogMode)
        {
            LoginMessageDialog dialog = new LoginMessageDialog(loginMessageDialogMode);
            dialog.StartPosition = FormStartPosition.CenterScreen;
            dialog.ShowDialog(owner);

            switch (dialog.LoginMessageDialogResult)
            {
                case LoginMessageDialogResult.Login:
                    Services.Login.LoginService.Instance.ShowLoginDialog(Login.LoginProcess.Manual);
                    break;
                case LoginMessageDialogResult.CreateAccount:
                    //If the create was succeeded then disconnect and connectWithLogin
                    if (new Views.Dialogs.TickerChartAccount.CreateAccountDialog().ShowDialog(TcAppSharedMethods.MainForm) == DialogResult.OK)
                    {
                        // Set the login type before disconnecting, so the login dialog shown
                        // afterwards uses the retail mode.
                        Common.GlobalFlags.LoginType = Common.AppLoginType.Retail;
                        Login.LoginService.Instance.DisconnectWithShowLoginDialog(new Login.DisconnectByCreateAccount());
                    }
                    break;
            }

            return dialog.LoginMessageDialogResult;
        }

        /// <summary>
        /// Only NOT_SUPPORT_FEATURE and UN_AUTHORIZED_TIME_OUT show anything; any other reason
        /// returns silently.
        /// </summary>
        public static void ShowUnAuthorizedMessage(FeatureType feature, IWin32Window owner, UnAuthorizedFeatureReason unAuthorizedReason)
        {
            string dialogTitle = "";

            string dialogMessage = "";

            string timeOut = "";

            switch (unAuthorizedReason)
            {
                case UnAuthorizedFeatureReason.NOT_SUPPORT_FEATURE:
                    ShowLoginMessageDialog(owner, LoginMessageDialogMode.FeatureNotSupported);
                    break;

                case UnAuthorizedFeatureReason.UN_AUTHORIZED_TIME_OUT:
                    // A feature with no title in GetFeatureTitle gives an empty dialog title.
                    dialogTitle = GetFeatureTitle(feature);

                    // The third argument to the timeout dialog is the translated text "2", not a
                    // computed duration.
                    timeOut = TcTextTranslation.ArabizingFormText("2", 2);
                    switch (feature)
                    {
                        case FeatureType.ProAnalytics:
                            dialogMessage = TcTextTranslation.ArabizingFormText("Deep Analysis TimeOut", 8);
                            break;

                        case FeatureType.AVGoldenArrowWidget:

                            dialogMessage = TcTextTranslation.ArabizingFormText("Projected star rating", 69);
                            break;
                        default:
                            // Features not listed in either switch keep an empty message but still
                            // get the dialog.
                            switch (feature)
                            {
                                case FeatureType.PublicOwnedFree:
                                    dialogMessage = TcTextTranslation.ArabizingFormText("Public Shares Owned Free", 72);
                                    break;
                                case FeatureType.InsuranceFree:
                                    dialogMessage = TcTextTranslation.ArabizingFormText("Insurance Free", 71);
                                    break;
                                case FeatureType.TreasuryFree:
                                    dialogMessage = TcTextTranslation.ArabizingFormText("Treasury Bills (T-Bills) Free", 75);
                                    break;
                                case FeatureType.PublicPensionFree:
                                    dialogMessage = TcTextTranslation.ArabizingFormText("Public Pension Free", 76);
                                    break;
                                case FeatureType.CorporateBondFree:
                                    dialogMessage = TcTextTranslation.ArabizingFormText("Corporate Bond Free", 77);
                                    break;
                                case FeatureType.MutualFundNewsFree:
                                    dialogMessage = TcTextTranslation.ArabizingFormText("Mutual Fund News Video Free", 78);
                                    break;
                                case FeatureType.EconomicNewsFree:
                                    dialogMessage = TcTextTranslation.ArabizingFormText("Economic News Video Free", 79);
                                    break;
                            }
                            break;
                    }

                    Form dailog1 = new Views.Controls.Login.UnAuthorizedFeatureDialog(dialogTitle, dialogMessage, timeOut);
                    dailog1.StartPosition = FormStartPosition.CenterScreen;
                    dailog1.ShowDialog(owner);

                    break;

            }
        }

        /// <summary>
        /// Variant for market-specific refusals; it only handles NOT_SUPPORT_FEATURE and
        /// EXCHANGE_NOT_SUPPORTED.
        /// </summary>
        public static void ShowUnAuthorizedMessage(FeatureType feature, IWin32Window owner, UnAuthorizedFeatureReason unAuthorizedReason, string companyMarketAbrv)
        {
            switch (unAuthorizedReason)
            {
                case UnAuthorizedFeatureReason.NOT_SUPPORT_FEATURE:
                    ShowLoginMessageDialog(owner, LoginMessageDialogMode.FeatureNotSupported);
                    break;

                case UnAuthorizedFeatureReason.EXCHANGE_NOT_SUPPORTED:

                    var marketName = MarketsInfoService.Instance.GetMarketName(companyMarketAbrv);
                    // These two market codes are shown under the translated "Mutual Funds" label
                    // instead of the name looked up above.
                    if (companyMarketAbrv == "B&O" || companyMarketAbrv == "PSI")
                    {
                        marketName = TcTextTranslation.ArabizingFormText("Mutual Funds", 9);
                    }

                    #region GetFeatuerTitle

                    var featureTitle = GetFeatureTitle(feature);

                    #endregion

                    // {0} gets the market name and {1} the feature title. The English fallback
                    // text has only {0}, so the title appears only if the translated text contains
                    // {1}; extra format arguments are ignored.
                    var dialog1Message = string.Format(TcTextTranslation.ArabizingFormText("You are not permitted to view Real Time % Intraday Performance of " +
                                                                                             "Listed Shares in {0} feature Market", 108), marketName, featureTitle);

                    var dialog1Title = TcTextTranslation.ArabizingFormText("Not subscribed", 109);

                    // Unlike the timeout variant, the third argument here is the "Not subscribed"
                    // caption rather than a timeout.
                    Form dailog1 = new Views.Controls.Login.UnAuthorizedFeatureDialog(featureTitle, dialog1Message, dialog1Title);
                    dailog1.StartPosition = FormStartPosition.CenterScreen;
                    dailog1.ShowDialog(owner);
                    break;
            }
        }

        #region Private Helper Methods

        /// <summary>
        /// Maps a feature to its localized title, where the second argument selects the translation
        /// entry. Cases that break, and features not listed, return string.Empty, so callers must
        /// tolerate an empty title.
        /// </summary>
        private static string GetFeatureTitle(FeatureType feature)
        {
            switch (feature)
            {
                case FeatureType.RealTimeIntraDayPerformance:
                    return TcTextTranslation.ArabizingFormText("Real Time % Intraday Performance", 9);

                case FeatureType.EndOfDayPeriodSelection:
                    break;

                case FeatureType.DayLimitUpDownPercentageRange:
                    break;

                case FeatureType.TradingWithEndOfDayPeriodRestrictions:
                    break;

                case FeatureType.UsePortfolio:
                    return TcTextTranslation.ArabizingFormText("Use Portfolio", 80);

                case FeatureType.InsertNewPortfolio:
                    return TcTextTranslation.ArabizingFormText("Add Portfolio", 11);

                case FeatureType.PasteOnPortfolio:
                    break;

                case FeatureType.DeleteFromPortfolio:
                    return TcTextTranslation.ArabizingFormText("Delete Company from Portfolio", 83);

                case FeatureType.FullMarketDepth:
                    return TcTextTranslation.ArabizingFormText("Market Depth", 68);

                case FeatureType.RealTimeData:
                    return TcTextTranslation.ArabizingFormText("Intraday Data", 50);

                case FeatureType.ChangeInterval:
                    return TcTextTranslation.ArabizingFormText("Change Interval", 104);

                case FeatureType.TimeFrames:
                    return TcTextTranslation.ArabizingFormText("Time Frames", 51);

                case FeatureType.EndOfDayPeriod:
                    return TcTextTranslation.ArabizingFormText("End of Day History", 52);

                case FeatureType.EndOfDayCoputaion:
                    return TcTextTranslation.ArabizingFormText("Calculations", 54);

                case FeatureType.TickLaunching:
                    break;

                case FeatureType.HideLevel1:
                    return TcTextTranslation.ArabizingFormText("Hide Level I", 105);

                case FeatureType.EODAccess:
                    return TcTextTranslation.ArabizingFormText("German Trading Values", 55);

                case FeatureType. Level1Access:
                    return TcTextTranslation.ArabizingFormText("Level 1", 56);

                case FeatureType.TradingQueue:
                    break;

                case FeatureType.SaveWorkspace:
                    break;

                case FeatureType.CompanyFinancialEquities:
                    return TcTextTranslation.ArabizingFormText("Ownership", 57);

                case FeatureType.InterestModule:
                    return TcTextTranslation.ArabizingFormText("Treasury Bills (T-Bills)", 103);

                case FeatureType.CrossChartsDraiwings:
                    return TcTextTranslation.ArabizingFormText("Cross Chart Drawings", 58);

                case FeatureType.ExportAsExcel:
                    return TcTextTranslation.ArabizingFormText("Export as Excel", 59);

                case FeatureType.CopyPastIndicators:
                    return TcTextTranslation.ArabizingFormText("Copy & Past Indicators", 102);

                case FeatureType.BackTestingResults:
                    break;

                case FeatureType.BtestingParameters:
                    return TcTextTranslation.ArabizingFormText("Back - Test Parameters", 60);

                case FeatureType.BtestingWhatIf:
                    return TcTextTranslation.ArabizingFormText("Back - Test What If", 61);

                case FeatureType.GoldenArrow:
                    break;

                case FeatureType.BackTestingStrategy:
                    return TcTextTranslation.ArabizingFormText("Back Testing Strategy", 64);

                case FeatureType.IndicesTape:
                    break;

                case FeatureType.IndicesTapeSettings:
                    return TcTextTranslation.ArabizingFormText("Change Displayed Indices", 22);

                case FeatureType.TickerTapeSetting:
                    break;

                case FeatureType.MarketsTickerTape:
                    break;

                case FeatureType.LevelII:
                    return TcTextTranslation.ArabizingFormText("Market Depth", 18);

                case FeatureType.TradingCenter:
                    return TcTextTranslation.ArabizingFormText("Trading Center", 17);

                case FeatureType.GoogleNews:
                    return TcTextTranslation.ArabizingFormText("Company News", 19);

                case FeatureType.GoogleNewsArabic:
                    return TcTextTranslation.ArabizingFormText("قضایا ثيثرة 0000", 20);

                case FeatureType.NewsHeadlines:
                    return TcTextTranslation.ArabizingFormText("General Headlines", 65);

                case FeatureType.NewsHeadlinesArabic:
                    break;

                case FeatureType.MarketWatch:
                    return TcTextTranslation.ArabizingFormText("Currency Cross Rate", 84);

                case FeatureType.AVGoldenArrow:
                    return TcTextTranslation.ArabizingFormText("Financial Advisory Widget", 68);

                case FeatureType.CompanyProfile:
                    return TcTextTranslation.ArabizingFormText("Company Profile", 73);

                case FeatureType.FAVOther:
                    return TcTextTranslation.ArabizingFormText("Other Widgets", 63);

                case FeatureType.FAVPortfolioValuation:
                    break;

                case FeatureType.FAVTreasuryBonds:
                    return TcTextTranslation.ArabizingFormText("Government Bonds", 70);

                case FeatureType.AVGoldenArrowWidget:
                    return TcTextTranslation.ArabizingFormText("Currency Cross Rate", 40);

                case FeatureType.ProAnalytics:
                    return TcTextTranslation.ArabizingFormText("Deep Analysis", 6);

                case FeatureType.CurrencyRate:
                    break;

                case FeatureType.ChartAttachment:
                    return TcTextTranslation.ArabizingFormText("Chart Attachment", 28);

                case FeatureType.AddingMarket:
                    break;

                case FeatureType.CustomNews1:
                    return TcTextTranslation.ArabizingFormText("Markets News", 34);

                case FeatureType.SectorsComparison:
                    return TcTextTranslation.ArabizingFormText("Sectors Performance", 14);

                case FeatureType.SectorComparisonDetails:
                    return TcTextTranslation.ArabizingFormText("Sector Performance Details", 6);

                case FeatureType.PublicOwnedFree:
                    return TcTextTranslation.ArabizingFormText("Public Shares", 41);

                case FeatureType.InsuranceFree:
                    return TcTextTranslation.ArabizingFormText("Insurance Information", 42);

                case FeatureType.TreasuryFree:
                    return TcTextTranslation.ArabizingFormText("Treasury Bills ", 45);

                case FeatureType.PublicPensionFree:
                    return TcTextTranslation.ArabizingFormText("Public Pension Information", 46);

                case FeatureType.CorporateBondFree:
                    return TcTextTranslation.ArabizingFormText("Corporate Bond", 47);

                case FeatureType.MutualFundNewsFree:
                    return TcTextTranslation.ArabizingFormText("Mutual Fund News Video", 48);

                case FeatureType.EconomicNewsFree:
                    return TcTextTranslation.ArabizingFormText("Economic News Video", 49);

                case FeatureType.WatchListInterestRate:
                    return TcTextTranslation.ArabizingFormText("Watch List Interest Rate", 31);

                case FeatureType.WatchListCurrency:
                    return TcTextTranslation.ArabizingFormText("Watch List Currency", 32);

                case FeatureType.WatchListChangeSource:
                    return TcTextTranslation.ArabizingFormText("Watch List Change Source", 33);

                case FeatureType.WatchListTreasleryBonds:
                    return TcTextTranslation.ArabizingFormText("Watch List Treasury Bonds", 34);

                case FeatureType.WatchListAddPaste:
                    return TcTextTranslation.ArabizingFormText("Add Paste Interest", 35);

                case FeatureType.WatchListFilter:
                    break;

                case FeatureType.eTradingChangeAccount:
                    return TcTextTranslation.ArabizingFormText("Change Account", 42);

                case FeatureType.eTradingChangePassword:
                    return TcTextTranslation.ArabizingFormText("Change Password", 46);

                case FeatureType.eTradingMassageBoard:
                    return TcTextTranslation.ArabizingFormText("Message Board", 47);

                case FeatureType.eTradingCashTransfer:
                    return TcTextTranslation.ArabizingFormText("Cash Transfer", 48);

                case FeatureType.eTradingEmailAccountInfo:
                    return TcTextTranslation.ArabizingFormText("Email AccountInfo", 49);

                case FeatureType.eTradingUnHoldCheque:
                    return TcTextTranslation.ArabizingFormText("UnHold Cheque", 50);

                case FeatureType.eTradingChargesReceipt:
                    return TcTextTranslation.ArabizingFormText("Charges Receipt", 52);

                case FeatureType.eTradingConfirmedOrder:
                    return TcTextTranslation.ArabizingFormText("Confirmed Order", 54);

                case FeatureType.eTradingPendingOrder:
                    return TcTextTranslation.ArabizingFormText("Pending Order", 55);

                case FeatureType.eTradingSetting:
                    break;

                case FeatureType.eTradingPortfolioTrading:
                    return TcTextTranslation.ArabizingFormText("Portfolio Trading", 56);

                case FeatureType.eTradingPortfolio:
                    break;

                case FeatureType.eTradingCompanyMoreInfo:
                    return TcTextTranslation.ArabizingFormText("Company More Info", 60);

                case FeatureType.eTradingTrading:
                    break;

                case FeatureType.eTradingUnHoldedCheques:
                    return TcTextTranslation.ArabizingFormText("UnHolded Cheques", 62);

                case FeatureType.eTradingAccountSummary:
                    return TcTextTranslation.ArabizingFormText("Account Summary", 61);

                case FeatureType.eTradingAccountInfo:
                    break;

                case FeatureType.GoogleNewsReader:
                    return TcTextTranslation.ArabizingFormText("Company News Reader", 70);

                case FeatureType.ViewMarketNews:
                    return TcTextTranslation.ArabizingFormText("View Market News", 79);

                case FeatureType.ViewMarketAnnouncements:
                    break;

                case FeatureType.AnnouncementsTape:
                    break;

                case FeatureType.MarketOpenings:
                    break;

                case FeatureType.IndexInformationPanel:
                    return TcTextTranslation.ArabizingFormText("Index Information Panel", 95);

                case FeatureType.IndexInformationPanelRealTime:
                    return TcTextTranslation.ArabizingFormText("Detailed Index Real-Time", 85);

                case FeatureType.IndexInformationPanelDelayed:
                    return TcTextTranslation.ArabizingFormText("Index Information Panel Delayed", 87);

                case FeatureType.ForexTape:
                    break;

                case FeatureType.ChartTimeSpanRealTime:
                    return TcTextTranslation.ArabizingFormText("Hide Level I", 106);

                case FeatureType.ViewMarketAnnouncementsDescription:
                    return TcTextTranslation.ArabizingFormText("Full Details", 107);

                case FeatureType.ArabicIndustrialModel:
                    break;

                case FeatureType.CurrencyCrossRateWidget:
                    break;

                case FeatureType.CannotReachDataCenter:
                    // This title comes from the trading controller's menu text, not from the
                    // translation table.
                    return Trading.BrokersController.TradingContextMenuStopItemText;

                case FeatureType.MarketPerformanceReal:
                    return TcTextTranslation.ArabizingFormText("Market Performance Real", 110);

                case FeatureType.ViewAnnouncementsFullDetails:
                    return TcTextTranslation.ArabizingFormText("View Announcements Full Details", 111);

                case FeatureType.PackageFeature49:
                    return TcTextTranslation.ArabizingFormText("PackageFeature49", 112);

                case FeatureType.FeatureDisabled:
                    return TcTextTranslation.ArabizingFormText("Feature Disabled", 106);

                case FeatureType.InstrumentType:
                    return TcTextTranslation.ArabizingFormText("Instrument Type", 107);

            }
            // Reached by every case that breaks out of the switch and by any unlisted enum value.
            return string.Empty;
        }

        #endregion

    }
}
