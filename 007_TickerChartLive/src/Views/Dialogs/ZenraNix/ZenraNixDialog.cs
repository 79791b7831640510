/*
 * Bridges the application's market data to an external charting client reached through
 * MsClientSDK. The client calls back for historical bars and for real-time start and stop, and
 * this form answers from the application's services. StartOnDemandZenraNix must run first: it
 * creates or initializes the client, writes a symbol file per authorized market into a folder read
 * from the registry, then writes resource files and registry and INI settings. A successful
 * historical request adds the symbol to _zenraNixSymbolsMap and returns scaled, rounded,
 * time-shifted bars. The symbol's entry then buffers updates pushed by
 * CurrentMinuteDayTopicService until a real-time request flushes the buffer and switches the entry
 * to sending directly. The map is the shared state: its keys decide which topics the form reports,
 * and each change to it is followed by SubscribedTopicsUpdated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Common;
using Common.ServerLogger;
using Global = global::TickerChartLive_Properties;
using My;

using TickerChartLive.Services.Server;
using TickerChartLive.Services.CurrentMinuteDay;
using TickerChartLive.Services.DataStreaming;

namespace TickerChartLive.Views.Dialogs.ZenraNix
{
    
    /// <summary>
    /// Hidden form that owns the client link and the per-symbol state. As an
    /// ICurrentMinuteDaySubscriber it receives pushed updates; it registers with the service on
    /// construction and unregisters when disposed.
    /// </summary>
    public class ZenraNixDialog : System.Windows.Forms.Form, ICurrentMinuteDaySubscriber
    {
        #region Vars

        /// <summary>
        /// Designer container, released with the form when it is not null.
        /// </summary>
        private System.ComponentModel.Container components;

        /// <summary>
        /// Caller's form, passed by reference to MsClientSDK.create when the client is built.
        /// </summary>
        private Form _sParentFrm;

        /// <summary>
        /// Client used to send real-time records; set only in StartOnDemandZenraNix, when
        /// MsClientSDK.GetInstance() returns null.
        /// </summary>
        private MsClientSDK _msClient;

        /// <summary>
        /// Per-symbol state keyed by symbol. An entry exists from its first successful subscription
        /// until OnRealTimeStop removes it, and the keys drive CurrentMinuteDayDetails.
        /// </summary>
        private Dictionary<string, cls_ZenraNixSymbol> _zenraNixSymbolsMap;

        /// <summary>
        /// Lets the history-request action be logged once per dialog instance, on the first
        /// OnHistoricalDataRequest call.
        /// </summary>
        private bool _historyRequestLogged = false;
        
        // Timezone difference between Server and Client system
        private int _timeZoneDiff =0;
        
        /// <summary>
        /// Releases the designer container when disposing, then lets the base form dispose; the
        /// Disposed event raised there is what unregisters this subscriber.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a fully transparent, minimized form with no icon and no taskbar button, so it
        /// stays out of sight while it serves the client callbacks.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Name = "ZenraNixDialog";
            this.Opacity = 0D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "ZenraNixDialog";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.ResumeLayout(false);
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Initializes the form, keeps the caller form, creates the empty symbol map, computes the
        /// time zone offset and registers with CurrentMinuteDayTopicService. Any exception is
        /// logged and leaves the dialog partly set up.
        /// </summary>
        public ZenraNixDialog(Form callerForm)
        {
            try
            {
                this.InitializeComponent();
                this._sParentFrm = callerForm;

                this._zenraNixSymbolsMap = new Dictionary<string, TickerChartLive.Views.Dialogs.ZenraNix.ZenraNixDialog.cls_ZenraNixSymbol>();

                // Server and Client system timezone difference
                var srvtime = DateTime.Now;
                var mycurTime = srvtime;
                // Both values hold the same local time, so this is the local UTC offset cut to
                // whole hours by TimeSpan.Hours; for example an offset of +3:00 gives 3 and +5:30
                // gives 5.
                _timeZoneDiff = srvtime.Subtract(mycurTime.ToUniversalTime()).Hours;
                // Registers this form as a subscriber of the service; the Disposed handler below
                // undoes it.
                CurrentMinuteDayTopicService.Instance.RegisterSubscriber(this);

                // unregister on dispose
                this.Disposed += ZenraNixDialog_Disposed;
                
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion
        #region Public Method(s)

        /// <summary>
        /// Entry point that must run before the client callbacks are useful. It builds the client
        /// with the three callbacks when no SDK instance exists, initializes it, then writes the
        /// symbol files and the support files. An error is logged and stops the remaining steps.
        /// </summary>
        public void StartOnDemandZenraNix()
        {
            try
            {
                if (MsClientSDK.GetInstance() == null)
                {
                    // The delegates bind this instance's handlers, so the SDK calls
                    // OnRealTimeStop, OnRealTimeRequest and OnHistoricalDataRequest on this form.
                    MsClientSDK.RTStopDelegate RTStopCallbackNoID = OnRealTimeStop;
                    MsClientSDK.RTRequestDelegate RTRequestCallbackNoID = OnRealTimeRequest;
                    MsClientSDK.HistoricalDataDelegate HistoricalDataCallbackNoID = OnHistoricalDataRequest;
                    this._msClient = MsClientSDK.create(ref _sParentFrm, RTRequestCallbackNoID, RTStopCallbackNoID, HistoricalDataCallbackNoID);
                }
                this._msClient.Initialize();
                BuildSymbolTable();
                CopyNecessaryFiles();
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }
        #endregion
        #region Private Method(s)

        /// <summary>
        /// Writes one symbol list file per authorized market into a folder derived from the
        /// registry value DOWNLOAD. It returns quietly when the value is missing or empty or when
        /// the folder does not exist.
        /// </summary>
        private void BuildSymbolTable()
        {
            try
            {
                string subpath = string.Format(@"WinRos{0}", System.IO.Path.DirectorySeparatorChar);

                var computerObject = new Microsoft.VisualBasic.Devices.Computer();
                // Reads DOWNLOAD through the Visual Basic registry helper, with an empty string as
                // the default.
                var regValue = computerObject.Registry.GetValue(subpath, "DOWNLOAD", "");
                if (regValue == null)
                {
                    return;
                }

                var txt = ConversionUtils.ToString(regValue);
                if (string.IsNullOrEmpty(txt))
                {
                    return;
                }

                // Derives the folder: "\WinRos\" becomes a single separator, a trailing separator
                // is added and any "//" becomes a separator; for example "X\WinRos\Y" becomes
                // "X\Y\".
                var strWinrosDirPath = txt.Replace(@"\WinRos\", @"" + System.IO.Path.DirectorySeparatorChar + @"");
                strWinrosDirPath = strWinrosDirPath + Convert.ToString(System.IO.Path.DirectorySeparatorChar);
                strWinrosDirPath = strWinrosDirPath.Replace("//", Convert.ToString(System.IO.Path.DirectorySeparatorChar));
                if (System.IO.Directory.Exists(strWinrosDirPath) == false)
                {
                    return;
                }

                // The list files are written in code page 1256.
                var enc = System.Text.Encoding.GetEncoding(1256);

                foreach (var market in TickerChartLive.Services.Watchlist.WatchlistsService.Instance.GetAllMarkets())
                {
                    // Markets the user is not authorized for under OnDemandZenraNix get no file.
                    if (AuthorizationService.Instance.IsAuthorized(FeatureType.OnDemandZenraNix, market.Abrv) == false)
                    {
                        continue;
                    }

                    var MarketAbr = market.Abrv;
                    var MarketFileName = market.Name;

                    // Companies are filtered through IgnoreUSAUnSupportedCompanies before they are
                    // listed.
                    var companies = TickerChartLive.Services.Watchlist.WatchlistsCompaniesExtensions.IgnoreUSAUnSupportedCompanies(TickerChartLive.Services.Markets.MarketsInfoService.Instance.GetMarketCompaniesList(MarketAbr));
                    var strTxt = "";
                    foreach (var comp in companies)
                    {
                        // Each line is Name:Symbol:MarketAbbreviation: followed by CRLF, with an
                        // empty fourth field.
                        strTxt = strTxt + comp.Name + ":" + comp.Symbol + ":" + MarketAbr + ":" + "" + "\r\n";
                    }

                    // Round-trips the text through code page 1256 bytes, so characters the code
                    // page cannot hold are replaced by its fallback before writing.
                    strTxt = enc.GetString(System.Text.Encoding.Convert(System.Text.Encoding.UTF8, enc, System.Text.Encoding.UTF8.GetBytes(strTxt)));
                    // The file name is the market name plus .WCH; an existing file is overwritten.
                    System.IO.File.WriteAllText(strWinrosDirPath + MarketFileName + ".WCH", strTxt, enc);

                }
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        /// <summary>
        /// Writes three embedded resource strings as files under FilesPaths.PATH_WINDOWS, then
        /// updates the registry path and the INI settings through RegistryUtils. A failure is
        /// logged locally with its message only, and the later steps are skipped.
        /// </summary>
        private void CopyNecessaryFiles()
        {
            try
            {
                // Copy the essential files into the Windows folder.
                string osPath = FilesPaths.PATH_WINDOWS;
                // WriteAllText stores each resource as UTF-8 text and replaces any existing file.
                System.IO.File.WriteAllText(osPath + System.IO.Path.DirectorySeparatorChar + "READER.EXE", global::My.Resources.Resources.reader);
                System.IO.File.WriteAllText(osPath + System.IO.Path.DirectorySeparatorChar + "WINROS.DLL", global::My.Resources.Resources.winros);

                System.IO.File.WriteAllText(osPath + System.IO.Path.DirectorySeparatorChar + "WinSig.dll", global::My.Resources.Resources.WinSig);

                RegistryUtils.Instance.UpdateWinrowsPath();
                RegistryUtils.Instance.UpdateWinrosINIFile();
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogInfoLocally(exc.Message);
            }
        }

        /// <summary>
        /// Client callback for bars. It returns bars for the symbol at the requested resolution, or
        /// an empty array when the symbol is unknown, not authorized, quotes-only, already tracked,
        /// or has no history. A successful call also registers the symbol, so later pushed updates
        /// are buffered for it.
        /// </summary>
        public MsClientSDK.SBarData[] OnHistoricalDataRequest(string symbol, double dDateFrom, double dDateTo, MsClientSDK.ResolutionType dataType, int interval)
        {
            if (_historyRequestLogged == false)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ZenraNixHistoryRequest, "", "");
            }
            // The flag is set on every call, so only the first call logs the action.
            _historyRequestLogged = true;
            try
            {
                // Clears cached culture data and switches the current and UI culture to en-US,
                // then sets the short and full date patterns of the current culture; these
                // settings stay on the calling thread after the method returns.
                new Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase().Culture.ClearCachedData();
                new Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase().ChangeCulture("en-US");
                new Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase().ChangeUICulture("en-US");
                var cult = new System.Globalization.CultureInfo(System.Globalization.CultureInfo.CurrentCulture.Name, true);
                System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern = "dd/MM/yyyy";
                System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.FullDateTimePattern = "dd/MM/yyyy HH:mm:ss";
                
                // These three guards match those in OnRealTimeRequest; any one that fails yields
                // an empty array.
                var companyInfo = TickerChartLive.Services.Markets.MarketsInfoService.Instance.GetCompanyInfo(symbol);
                if (companyInfo == null)
                {
                    return new MsClientSDK.SBarData[0];
                }
                if (AuthorizationService.Instance.IsAuthorized(FeatureType.OnDemandZenraNix, companyInfo.Market.Abrv) == false)
                {
                    return new MsClientSDK.SBarData[0];
                }
                if (TickerChartLive.Services.Markets.MarketsInfoService.Instance.IsCompanySupportQuotesOnly(symbol))
                {
                    return new MsClientSDK.SBarData[0];
                }

                string Topic="";
                // Day and month resolutions use the TADATA topic prefix; every other resolution
                // uses TAMIN.
                if ((dataType == MsClientSDK.ResolutionType.RESOLUTIONID_DAY) || (dataType == MsClientSDK.ResolutionType.RESOLUTIONID_MONTH))
                {
                    Topic = "TADATA" + symbol;
                }
                else
                {
                    Topic = "TAMIN" + symbol;
                }

                Global.EnumIntervals EnumIntervals = Global.EnumIntervals.Minute;
                // Maps the resolution value minus 2: 0 gives Minute, 2 Daily and 4 Monthly, while
                // 1, 3 and any other value keep the Minute default.
                switch (((int)dataType) - 2)
                {
                    case 0:
                        EnumIntervals = Global.EnumIntervals.Minute;
                        break;

                    case 1:
                    case 3:
                        break;

                    case 2:
                        EnumIntervals = Global.EnumIntervals.Daily;
                        break;

                    case 4:
                        EnumIntervals = Global.EnumIntervals.Monthly;
                        break;
                }

                // Returns true only when a new map entry is created, so a symbol already in the
                // map yields an empty array, even when this call changes its interval.
                if (RealTimeSubscriptionRequest(symbol, Topic, EnumIntervals) == false)
                {
                    return new MsClientSDK.SBarData[0];
                }
                // Get History
                var chartHistoricalData = TickerChartLive.Services.Database.HistoricalDataService.Instance.GetHistoricalData(this, symbol, EnumIntervals, 1, new TickerChartLive.Services.ChartPeriods.PeriodInfo(Global.EnumPeriods.All), true, Common.SessionTradingHours.MarketTradingSessionType.Normal);
                if (chartHistoricalData == null)
                {
                    return new MsClientSDK.SBarData[0];
                }
                var isIndex = TickerChartLive.Services.Markets.MarketsInfoService.Instance.IsIndex(symbol);

                var isMonthly = Global.EnumIntervals.Monthly == EnumIntervals;

                if (isMonthly)
                {
                    // Monthly bars are built by merging consecutive rows of the same month.
                    chartHistoricalData = PrepareMonthlyData(chartHistoricalData);
                }

                // Index and monthly volumes are divided by 1000 before the cast to uint; other
                // volumes are sent unchanged.
                var volFactor = (isIndex || isMonthly) ? 1000 : 1;
                var dataLength = chartHistoricalData.Dates.Length;
                int fromIndex = 0;
                // u can't get more than 6000 data
                if (EnumIntervals != Global.EnumIntervals.Minute && dataLength > 6000)
                {
                    // Keeps only the newest 6000 bars of non-minute data; for example 7500 bars
                    // give fromIndex 1500. Minute data is not capped.
                    fromIndex = dataLength - 6000;
                }
                MsClientSDK.SBarData[] histData = new MsClientSDK.SBarData[dataLength - fromIndex];
                // Rounding precision passed to RoundAccordingToMarket: 3, or 2 for indices.
                var priceRNDF = 3;
                if (isIndex)
                {
                    priceRNDF = 2;
                }
               // readCount fills histData from index 0; a row that throws is logged and skipped,
               // so the last entries of the array stay default.
               int readCount = 0;
                for (int i = fromIndex; i < dataLength; i++)
                {
                    try
                    {
                        MsClientSDK.SBarData sh = default(MsClientSDK.SBarData);
                        sh.close = (float)FormattingValuesUtilsForLive.Instance.RoundAccordingToMarket(symbol, chartHistoricalData.Closes[i], priceRNDF);
                        sh.high = (float)FormattingValuesUtilsForLive.Instance.RoundAccordingToMarket(symbol, chartHistoricalData.Highs[i], priceRNDF);
                        sh.open = (float)FormattingValuesUtilsForLive.Instance.RoundAccordingToMarket(symbol, chartHistoricalData.Opens[i], priceRNDF);
                        sh.low = (float)FormattingValuesUtilsForLive.Instance.RoundAccordingToMarket(symbol, chartHistoricalData.Lows[i], priceRNDF);
                        sh.volume = (uint)(chartHistoricalData.Volumes[i] / volFactor);
                        if (EnumIntervals == Global.EnumIntervals.Minute)
                        {
                            // Minute bar times move back by the time zone offset plus one minute,
                            // in OLE Automation days; with _timeZoneDiff 3 that is 181 minutes, or
                            // 181/1440 ≈ 0.1257 days.
                            var minutesToAdd = (_timeZoneDiff * 60) + 1;
                            sh.time = chartHistoricalData.Dates[i] - (minutesToAdd / 1440.0);
                        }
                        else
                        {
                            sh.time = chartHistoricalData.Dates[i];
                        }
                        histData[readCount] = sh;
                        readCount++;
                    }
                    catch (Exception exc)
                    {
                        ServerLogger.Instance.LogError(exc);
                    }
                }

                // The entry exists here because the subscription request above has just added it.
                var ZenraNixSymbol = _zenraNixSymbolsMap[symbol];
                if (ZenraNixSymbol != null && dataLength > 0)
                {
                    // Caches the raw values of the newest bar, unrounded and unscaled; SendTrade
                    // and OnRealTimeRequest compare later updates against this time and volume.
                    var last = dataLength - 1;
                    ZenraNixSymbol.LastHistoricalOpen = chartHistoricalData.Opens[last];
                    ZenraNixSymbol.LastHistoricalHigh = chartHistoricalData.Highs[last];
                    ZenraNixSymbol.LastHistoricalLow = chartHistoricalData.Lows[last];
                    ZenraNixSymbol.LastHistoricalClose = chartHistoricalData.Closes[last];
                    ZenraNixSymbol.LastHistoricalVolume = chartHistoricalData.Volumes[last];
                    if (EnumIntervals == Global.EnumIntervals.Minute)
                    {
                        var minutesToAdd = (_timeZoneDiff * 60) + 1;
                        // Applies the same shift as the bars, so the cached time equals the time
                        // of the last bar sent.
                        ZenraNixSymbol.LastHistoricalDateTime = chartHistoricalData.Dates[last] - (minutesToAdd / 1440.0);
                    }
                    else
                    {
                        ZenraNixSymbol.LastHistoricalDateTime = chartHistoricalData.Dates[last];
                    }
                }
                return histData;
            }
            catch (InvalidOperationException)
            {
                // Ignore
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
            // Reached after any caught exception.
            return new MsClientSDK.SBarData[0];
        }

        /// <summary>
        /// Client callback that starts live data for a symbol. After the same guards as the history
        /// callback, it subscribes at minute interval if the symbol is not yet tracked. It then
        /// switches the entry to direct sending, adjusts and sends any buffered records, and clears
        /// the buffer.
        /// </summary>
        public void OnRealTimeRequest(string symbol)
        {
            try
            {
                var companyInfo = TickerChartLive.Services.Markets.MarketsInfoService.Instance.GetCompanyInfo(symbol);
                if (companyInfo == null)
                {
                    return;
                }
                if (AuthorizationService.Instance.IsAuthorized(FeatureType.OnDemandZenraNix, companyInfo.Market.Abrv) == false)
                {
                    return;
                }
                if (TickerChartLive.Services.Markets.MarketsInfoService.Instance.IsCompanySupportQuotesOnly(symbol))
                {
                    return;
                }
                cls_ZenraNixSymbol ZenraNixSymbol = null;

                if (this._zenraNixSymbolsMap.ContainsKey(symbol))
                {
                    ZenraNixSymbol = this._zenraNixSymbolsMap[symbol];
                }
                if (ZenraNixSymbol == null)
                {
                    var Topic = "TAMIN" + symbol;

                    if (RealTimeSubscriptionRequest(symbol, Topic, Global.EnumIntervals.Minute) == false)
                    {
                        return;
                    }
                }
                // Reads the entry again, since the subscription above may have just created it.
                ZenraNixSymbol = this._zenraNixSymbolsMap[symbol];
                if (ZenraNixSymbol == null)
                {
                    return;
                }
                // From here on, SendTrade sends new records straight to the client instead of
                // buffering them.
                ZenraNixSymbol.DirectDataToZenraNix = true;
                var sData = ZenraNixSymbol.RealTimeData;
                if (sData != null)
                {
                    MsClientSDK.SRealTimeData[] record = null;
                    double incomingVolume = 0;

                    foreach (MsClientSDK.SRealTimeData[] r in sData)
                    {
                        record = r;
                        if (record.Length == 2 && ConversionUtils.ToDouble(ConversionUtils.ToString(record[1].date)) == (ConversionUtils.ToDouble(ConversionUtils.ToString(ZenraNixSymbol.LastHistoricalDateTime))))
                        {
                            incomingVolume += record[1].dwValue;
                        }
                    }

                    // For buffered records stamped with the cached last bar time, deducts the
                    // volume that bar already holds. When the cached volume is larger, a record
                    // above 1 is cut to 1 and the cached volume drops by the difference. Otherwise
                    // the record loses the whole cached volume and the cache becomes 0. Example:
                    // cached 500 and records 120 then 400 give 1 (cache 381), then 19 (cache 0).
                    foreach (MsClientSDK.SRealTimeData[] r in sData)
                    {
                        record = r;
                        if (record.Length == 2 && ConversionUtils.ToDouble(ConversionUtils.ToString(record[1].date)) == (ConversionUtils.ToDouble(ConversionUtils.ToString(ZenraNixSymbol.LastHistoricalDateTime))) && ZenraNixSymbol.LastHistoricalVolume > 0)
                        {
                            if (ZenraNixSymbol.LastHistoricalVolume > record[1].dwValue)
                            {
                                if (record[1].dwValue > 1)
                                {
                                    ZenraNixSymbol.LastHistoricalVolume -= record[1].dwValue;
                                    record[1].dwValue = 1;
                                    ZenraNixSymbol.LastHistoricalVolume += 1;
                                }

                            }
                            else
                            {
                                // The cast drops any fraction of the cached volume.
                                record[1].dwValue -= (uint)ZenraNixSymbol.LastHistoricalVolume;
                                ZenraNixSymbol.LastHistoricalVolume = 0;
                            }
                        }
                    }

                    // Send real time data
                    foreach (MsClientSDK.SRealTimeData[] r in sData)
                    {
                        // Records go out in the order they were buffered.
                        this._msClient.SendRealTimeUpdate(symbol, r);
                    }
                    // clear data
                    this._zenraNixSymbolsMap[symbol].ClearRealTimeData();
                }
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        // Stop request: Data from central, client request to stop it
        public void OnRealTimeStop(string symbol)
        {
            try
            {
                // Removing the entry stops buffering and forwarding for the symbol, and the
                // service is told that the subscribed topics changed; an unknown symbol does
                // nothing.
                if (this._zenraNixSymbolsMap.ContainsKey(symbol))
                {
                    this._zenraNixSymbolsMap.Remove(symbol);
                    CurrentMinuteDayTopicService.Instance.SubscribedTopicsUpdated(this);
                }
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        /// <summary>
        /// Receives pushed updates. Each changed item for a tracked symbol whose Completed flag is
        /// missing or false goes to that symbol's SendTrade, with the client and the time zone
        /// offset. Nothing happens once the form is disposed.
        /// </summary>
        public void PushCurrentMinuteDayUpdates(CurrentMinuteDayMessage message)
        {
            try
            {
                if (this.IsDisposed) return;

                foreach (CurrentMinuteDayStreamerMessageInfo updateInfo in message.ChangedData)
                {
                    string symbol = message.Company.Symbol;
                    if (this._zenraNixSymbolsMap.ContainsKey(symbol) == false)
                    {
                        continue;
                    }
                    if (updateInfo.Completed == null || updateInfo.Completed.OriginalValue == null || !updateInfo.Completed.BooleanValue)
                    {
                        var ZenraNixSymbol = this._zenraNixSymbolsMap[symbol];
                        if (ZenraNixSymbol != null)
                        {
                            // A DateTime-typed time field resets both the cached historical bar
                            // and the running values before the trade is handled, so SendTrade
                            // then counts volume from zero.
                            if (updateInfo.DateTime != null && updateInfo.DateTime.Type == FieldType.DateTime)
                            {
                                ZenraNixSymbol.ResetRecord();
                            }
                            ZenraNixSymbol.SendTrade(this._msClient, updateInfo, message.Company, message.ModeType, _timeZoneDiff);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        /// <summary>
        /// Reports one entry per tracked symbol: Minute mode for entries at minute interval and Day
        /// mode for every other interval.
        /// </summary>
        public List<CurrentMinuteDayDetails> CurrentMinuteDayDetails()
        {
            var requiredData = new List<CurrentMinuteDayDetails>();
            foreach (var zenraNixEntry in this._zenraNixSymbolsMap)
            {
                var key = zenraNixEntry.Key;
                var value = zenraNixEntry.Value;
                if (value.Interval == Global.EnumIntervals.Minute)
                {
                    requiredData.Add(new Services.CurrentMinuteDay.CurrentMinuteDayDetails(key, CurrentMinuteDayMode.Minute));
                }
                else
                {
                    requiredData.Add(new Services.CurrentMinuteDay.CurrentMinuteDayDetails(key, CurrentMinuteDayMode.Day));
                }
            }

            return requiredData;
        }

        /// <summary>
        /// Adds or updates the map entry for a symbol and notifies the service. It returns true
        /// only when a new entry is added. An entry at the same interval is left as it is. An entry
        /// at another interval takes the new interval, has its buffer and running values cleared
        /// and goes back to buffering. Both of these cases return false. The topic is stored only
        /// for new entries.
        /// </summary>
        private Boolean RealTimeSubscriptionRequest(string lSymbol, string lTopic, Global.EnumIntervals lInterval)
        {
            try
            {
                if (this._zenraNixSymbolsMap.ContainsKey(lSymbol))
                {
                    if (this._zenraNixSymbolsMap[lSymbol].Interval == lInterval)
                    {
                        return false;
                    }
                    this._zenraNixSymbolsMap[lSymbol].Interval = lInterval;

                    this._zenraNixSymbolsMap[lSymbol].ClearRealTimeData();
                    this._zenraNixSymbolsMap[lSymbol].ResetRecord();
                    this._zenraNixSymbolsMap[lSymbol].DirectDataToZenraNix = false; // must retrieve current minute and volume
                    CurrentMinuteDayTopicService.Instance.SubscribedTopicsUpdated(this);
                }
                else
                {
                    this._zenraNixSymbolsMap.Add(lSymbol, new cls_ZenraNixSymbol());
                    this._zenraNixSymbolsMap[lSymbol].DirectDataToZenraNix = false;
                    this._zenraNixSymbolsMap[lSymbol].Topic = lTopic;
                    this._zenraNixSymbolsMap[lSymbol].Interval = lInterval;
                    CurrentMinuteDayTopicService.Instance.SubscribedTopicsUpdated(this);
                    return true;
                }
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
            return false;
        }

        
        /// <summary>
        /// Merges consecutive rows in the same calendar month into one bar: the first row's open,
        /// the highest high, the lowest low, the last close, summed volumes and values, and the
        /// first day of the month as the date. It rewrites the arrays of the passed object and
        /// returns that same object.
        /// </summary>
        private TickerChartLive.Services.Database.ChartHistoricalData PrepareMonthlyData(TickerChartLive.Services.Database.ChartHistoricalData historicalData)
        {
            var dataLength = historicalData.Dates.Length;
            var opens = new double[dataLength];
            var highs = new double[dataLength];
            var lows = new double[dataLength];
            var closes = new double[dataLength];
            var volumes = new double[dataLength];
            var values = new double[dataLength];
            var dates = new double[dataLength];
            var arrayLastIndex = -1;
            var lastYearMonth = Int32.MinValue;
            var currYearMonth = Int32.MinValue;

            for (var i = 0; i < dataLength; i++)
            {
                var dtOA = ConversionUtils.ParseOADate(historicalData.Dates[i]);
                // The month key is year*100+month, so months 7 and 8 of one year differ by 1; rows
                // of one month that are split by another month open separate bars.
                currYearMonth = (dtOA.Year * 100) + dtOA.Month;

                // Also rewrites the input date to the first of its month, which the bar then
                // copies.
                historicalData.Dates[i] = new DateTime(dtOA.Year, dtOA.Month, 1).ToOADate();

                if (lastYearMonth != currYearMonth)
                {
                    lastYearMonth = currYearMonth;
                    arrayLastIndex++;
                    opens[arrayLastIndex] = historicalData.Opens[i];
                    highs[arrayLastIndex] = historicalData.Highs[i];
                    lows[arrayLastIndex] = historicalData.Lows[i];
                    closes[arrayLastIndex] = historicalData.Closes[i];
                    volumes[arrayLastIndex] = historicalData.Volumes[i];
                    values[arrayLastIndex] = historicalData.Values[i];
                    dates[arrayLastIndex] = historicalData.Dates[i];
                }
                else
                {
                    highs[arrayLastIndex] = Math.Max(highs[arrayLastIndex], historicalData.Highs[i]);
                    lows[arrayLastIndex] = Math.Min(lows[arrayLastIndex], historicalData.Lows[i]);
                    closes[arrayLastIndex] = historicalData.Closes[i];
                    volumes[arrayLastIndex] += historicalData.Volumes[i];
                    values[arrayLastIndex] += historicalData.Values[i];
                    dates[arrayLastIndex] = historicalData.Dates[i];
                }
            }

            // Trims to the number of months found; an empty input gives length 0, since
            // arrayLastIndex stays at -1.
            Array.Resize(ref opens, arrayLastIndex + 1);
            Array.Resize(ref highs, arrayLastIndex + 1);
            Array.Resize(ref lows, arrayLastIndex + 1);
            Array.Resize(ref closes, arrayLastIndex + 1);
            Array.Resize(ref volumes, arrayLastIndex + 1);
            Array.Resize(ref values, arrayLastIndex + 1);
            Array.Resize(ref dates, arrayLastIndex + 1);

            historicalData.Opens = opens;
            historicalData.Highs = highs;
            historicalData.Lows = lows;
            historicalData.Closes = closes;
            historicalData.Volumes = volumes;
            historicalData.Values = values;
            historicalData.Dates = dates;

            return historicalData;
        }
        #endregion
        #region Event Handler(s)

        /// <summary>
        /// Unregisters this form from CurrentMinuteDayTopicService once the form is disposed.
        /// </summary>
        private void ZenraNixDialog_Disposed(System.Object sender, System.EventArgs e)
        {
            CurrentMinuteDayTopicService.Instance.UnRegisterSubscriber(this);
        }

        #endregion
        #region Nested Types

        /// <summary>
        /// Per-symbol state: the cached newest historical bar, running values for the current
        /// minute or day, the topic and interval, a flag that chooses direct sending or buffering,
        /// and the buffer of records awaiting OnRealTimeRequest.
        /// </summary>
        public class cls_ZenraNixSymbol
        {
            #region "Vars"

            /// <summary>
            /// Cached newest historical bar, filled by OnHistoricalDataRequest and zeroed by
            /// ResetRecord.
            /// </summary>
            private double _lastHistoricalDateTime;
            private double _lastHistoricalOpen;
            private double _lastHistoricalHigh;
            private double _lastHistoricalLow;
            private double _lastHistoricalClose;
            private double _lastHistoricalVolume;
            /// <summary>
            /// False means SendTrade buffers records in _realTimeData; true means it sends them at
            /// once.
            /// </summary>
            private bool _directDataToZenraNix;

            /// <summary>
            /// Set once, when the entry is created.
            /// </summary>
            private string _topic;
            private Global.EnumIntervals _interval;
           
            /// <summary>
            /// Buffer of two-element records, each a price element followed by a volume element.
            /// </summary>
            private List<MsClientSDK.SRealTimeData[]> _realTimeData;

            /// <summary>
            /// Running values of the current period: _currentVolume holds the last cumulative
            /// volume seen, and a _currentDateTime of 0 means no time has arrived yet.
            /// </summary>
            private double _currentDateTime;
            private double _currentOpen;
            private double _currentHigh;
            private double _currentLow;
            private double _currentClose;
            private double _currentVolume;
            #endregion
            #region "Properties"

            public double LastHistoricalDateTime
            {
                get { return _lastHistoricalDateTime; }
                set { this._lastHistoricalDateTime = value; }
            }

            public double LastHistoricalOpen
            {
                get { return _lastHistoricalOpen; }
                set { this._lastHistoricalOpen = value; }
            }

            public double LastHistoricalHigh
            {
                get { return _lastHistoricalHigh; }
                set { this._lastHistoricalHigh = value; }
            }

            public double LastHistoricalLow
            {
                get { return _lastHistoricalLow; }
                set { this._lastHistoricalLow = value; }
            }

            public double LastHistoricalClose
            {
                get { return _lastHistoricalClose; }
                set { this._lastHistoricalClose = value; }
            }

            /// <summary>
            /// OnRealTimeRequest lowers this as it deducts volume from buffered records.
            /// </summary>
            public double LastHistoricalVolume
            {
                get { return _lastHistoricalVolume; }
                set { this._lastHistoricalVolume = value; }
            }

            public bool DirectDataToZenraNix
            {
                get { return _directDataToZenraNix; }
                set { this._directDataToZenraNix= value; }
            }

            public string Topic
            {
                get { return _topic; }
                set { this._topic= value; }
            }

            public Global.EnumIntervals Interval
            {
                get { return _interval; }
                set { this._interval = value; }
            }

            /// <summary>
            /// Returns the live buffer list itself; callers iterate it and ClearRealTimeData
            /// empties it.
            /// </summary>
            public List<MsClientSDK.SRealTimeData[]> RealTimeData
            {
                get { return _realTimeData; }
            }

            #endregion
            #region Public Methods

            /// <summary>
            /// Turns one pushed update into price and volume records. It works out the volume added
            /// since the last update, emits distinct open, high and low prices as one-unit ticks,
            /// then emits the close with the remaining volume. Each record is buffered or sent
            /// according to DirectDataToZenraNix. Exceptions are swallowed without logging.
            /// </summary>
            public void SendTrade(MsClientSDK MsClient, CurrentMinuteDayStreamerMessageInfo updateInfo, Common.Market.CompanyRowInfo companyInfo, CurrentMinuteDayMode mode,int timeZoneDifference)
            {

                try
                {
                    var symbol = companyInfo.Symbol;
                    // IsIndex arrives as a string, and only "1" marks an index.
                    bool isIndex = companyInfo.IsIndex == "1";

                    DateTime? cmdTime = default(DateTime?);

                    if (updateInfo.DateTime != null)
                    {
                        switch (updateInfo.DateTime.Type)
                        {
                            case FieldType.Date:
                                cmdTime = updateInfo.DateTime.DateValue;
                                break;
                            case FieldType.DateTime:
                                cmdTime = updateInfo.DateTime.DateTimeValue;
                                break;
                        }
                    }

                    // Minute times move back by the offset in hours plus one minute, matching the
                    // shift applied to historical minute bars.
                    if (cmdTime.HasValue && mode == CurrentMinuteDayMode.Minute)
                    {
                        var currentTime = cmdTime.Value;
                        currentTime = currentTime.AddHours(-timeZoneDifference);
                        cmdTime = currentTime.AddMinutes(-1);
                    }

                    var incomingVol = 0.0;
                    if (updateInfo.Volume != null && updateInfo.Volume.Type == FieldType.Double)
                    {
                        incomingVol = updateInfo.Volume.DoubleValue;
                    }

                    // For indices the volume is replaced by the traded value when
                    // UseValueOfSharesInCalculatingVolume is set, then divided by 1000, matching
                    // the historical index scaling.
                    if (isIndex)
                    {
                        if (TickerChartLive_Properties.clsChartGlobaleProperties.UseValueOfSharesInCalculatingVolume)
                        {
                            incomingVol = updateInfo.Value.DoubleValue;
                        }
                        incomingVol = incomingVol / 1000.0;
                    }

                    // An update with no volume produces nothing and leaves the running prices
                    // unchanged.
                    if (incomingVol == 0.0) return;

                    if (updateInfo.Open != null) this._currentOpen = updateInfo.Open.DoubleValue;
                    if (updateInfo.High != null) this._currentHigh = updateInfo.High.DoubleValue;
                    if (updateInfo.Low != null) this._currentLow = updateInfo.Low.DoubleValue;
                    if (updateInfo.Close != null) this._currentClose = updateInfo.Close.DoubleValue;

                    double lclVol = 0.0;

                    var cmdOA = cmdTime == null ? 0.0 : cmdTime.Value.ToOADate();
                    // With a time, the incoming volume is treated as cumulative for that period.
                    // The cached historical volume (divided by 1000 for indices) is subtracted
                    // while the time equals the cached bar time, and at a new time the whole
                    // volume counts. Example: cached 5000 and incoming 5300 at the same time give
                    // 300.
                    if (cmdTime != null && cmdOA > 0)
                    {
                        _currentDateTime = cmdOA;
                        _currentVolume = 0.0;
                        if (updateInfo.Volume != null)
                        {
                            _currentVolume = incomingVol;
                        }
                        int volFct = isIndex ? 1000 : 1;
                        lclVol = _currentVolume - ((_lastHistoricalVolume) / volFct);
                        if (_currentDateTime != _lastHistoricalDateTime)
                        {
                            lclVol = _currentVolume;
                        }
                    }
                    else
                    {
                        // Without a time, only growth over the running cumulative volume counts;
                        // for example running 1200 and incoming 1500 give 300 and a new total of
                        // 1500, while a smaller incoming value gives 0.
                        var vol = 0.0;
                        if (updateInfo.Volume != null)
                        {
                            vol = incomingVol;
                        }
                        double ttl = Math.Max(_currentVolume, vol);
                        lclVol = ttl - _currentVolume;
                        _currentVolume = ttl;
                    }

                    if (lclVol == 0.0) return;
                    // A period time must have been seen (an OA value of at least 1) before
                    // anything is emitted.
                    if (_currentDateTime < 1) return;

                    #region Case where fraction of data exists

                    double openValue = updateInfo.Open == null ? 0.0 : updateInfo.Open.DoubleValue;
                    double highValue = updateInfo.High == null ? 0.0 : updateInfo.High.DoubleValue;
                    double lowValue = updateInfo.Low == null ? 0.0 : updateInfo.Low.DoubleValue;
                    double closeValue = updateInfo.Close == null ? 0.0 : updateInfo.Close.DoubleValue;

                    // Open, high and low are dropped when they equal a price that comes later in
                    // the order open, high, low, close, so each distinct price becomes one tick.
                    if (openValue > 0 && ((openValue == highValue) | (openValue == lowValue) | (openValue == closeValue)))
                    {
                        openValue = 0;
                    }
                    if (highValue > 0 && (highValue == lowValue) | (highValue == closeValue))
                    {
                        highValue = 0;
                    }
                    if (lowValue > 0 && lowValue == closeValue)
                    {
                        lowValue = 0;
                    }

                    // A missing close falls back to the last close seen; with neither, the update
                    // is dropped.
                    if (closeValue <= 0)
                    {
                        closeValue = _currentClose;
                    }

                    if (closeValue <= 0) return;

                    if (openValue > 0)
                    {
                        // Each record pairs a price element and a volume element at the current
                        // period time; the extra price ticks carry volume 1 and reduce the
                        // remaining volume.
                        var record = new MsClientSDK.SRealTimeData[] {
                                    new MsClientSDK.SRealTimeData() { date = _currentDateTime, dataType = 4, dbValue = openValue, id = 0 },
                                    new MsClientSDK.SRealTimeData() { date = _currentDateTime, dataType = 7, dwValue = 1, id = 10 }
                                    };
                        if (this._directDataToZenraNix == false)
                        {
                            AddRealTimeData(record);
                        }
                        else
                        {
                            MsClient.SendRealTimeUpdate(symbol, record);
                        }

                        lclVol -= 1;
                    }

                    if (highValue > 0)
                    {
                        var record = new MsClientSDK.SRealTimeData[] {
                                    new MsClientSDK.SRealTimeData() { date = _currentDateTime, dataType = 4, dbValue = highValue, id = 0 },
                                    new MsClientSDK.SRealTimeData() { date = _currentDateTime, dataType = 7, dwValue = 1, id = 10 }
                                    };
                        if (this._directDataToZenraNix == false)
                        {
                            AddRealTimeData(record);
                        }
                        else
                        {
                            MsClient.SendRealTimeUpdate(symbol, record);
                        }

                        lclVol -= 1;
                    }

                    if (lowValue > 0)
                    {
                        var record = new MsClientSDK.SRealTimeData[] {
                                    new MsClientSDK.SRealTimeData() { date = _currentDateTime, dataType = 4, dbValue = lowValue, id = 0 },
                                    new MsClientSDK.SRealTimeData() { date = _currentDateTime, dataType = 7, dwValue = 1, id = 10 }
                                    };

                        if (this._directDataToZenraNix == false)
                        {
                            AddRealTimeData(record);
                        }
                        else
                        {
                            MsClient.SendRealTimeUpdate(symbol, record);
                        }

                        lclVol -= 1;
                    }

                    // The close tick carries what is left, at least 1; for example volume 10 with
                    // open, high and low ticks leaves 7, while volume 2 leaves -1, which is raised
                    // to 1. The uint cast drops fractions.
                    if (lclVol < 1) lclVol = 1;

                    var record1 = new MsClientSDK.SRealTimeData[] {
                                    new MsClientSDK.SRealTimeData() { date = _currentDateTime, dataType = 4, dbValue = closeValue, id = 0 },
                                    new MsClientSDK.SRealTimeData() { date = _currentDateTime, dataType = 7, dwValue = (uint)lclVol, id = 10 }
                                    };

                    if (this._directDataToZenraNix == false)
                    {
                        AddRealTimeData(record1);
                    }
                    else
                    {
                        MsClient.SendRealTimeUpdate(symbol, record1);
                    }
                    #endregion
                }
                catch (Exception)
                {
                }
            }

            /// <summary>
            /// A new entry starts in buffering mode, with an empty buffer and zeroed values.
            /// </summary>
            public cls_ZenraNixSymbol()
            {
                try
                {
                    this._directDataToZenraNix = false;
                    this._realTimeData = new List<MsClientSDK.SRealTimeData[]>();
                    ResetRecord();
                }
                catch (Exception exc)
                {
                    ServerLogger.Instance.LogError(exc);
                }
            }
            /// <summary>
            /// Zeroes the cached historical bar and the running values; the buffer, topic, interval
            /// and flag are left untouched.
            /// </summary>
            public void ResetRecord()
            {
                try
                {
                    this._lastHistoricalDateTime = 0.0;
                    this._lastHistoricalOpen = 0.0;
                    this._lastHistoricalHigh = 0.0;
                    this._lastHistoricalLow = 0.0;
                    this._lastHistoricalClose = 0.0;
                    this._lastHistoricalVolume = 0.0;
                    this._currentDateTime = 0.0;
                    this._currentOpen = 0.0;
                    this._currentHigh = 0.0;
                    this._currentLow = 0.0;
                    this._currentClose = 0.0;
                    this._currentVolume = 0.0;
                }
                catch (Exception exc)
                {
                    ServerLogger.Instance.LogError(exc);
                }
            }

            public void AddRealTimeData(MsClientSDK.SRealTimeData[] records)
            {
                try
                {
                    this._realTimeData.Add(records);
                }
                catch (Exception exc)
                {
                    ServerLogger.Instance.LogError(exc);
                }
            }

            /// <summary>
            /// Buffer size, or 0 when reading it fails.
            /// </summary>
            public int RealTimeDataCount()
            {
                try
                {
                    return this._realTimeData.Count;
                }
                catch (Exception exc)
                {
                    ServerLogger.Instance.LogError(exc);
                }
                return 0;
            }

            public void ClearRealTimeData()
            {
                try
                {
                    this._realTimeData.Clear();
                }
                catch (Exception exc)
                {
                    ServerLogger.Instance.LogError(exc);
                }
            }
            #endregion
        }
        #endregion
    }
}
