/*
 * Turns one streamed market-summary message, given as a field-name-to-text dictionary, into
 * updates on a MarketSummaryStreamerMessageInfo object, and reports whether the market status
 * changed. The public method reads each field through GetValue and maps the status text through
 * GetMarketSummaryStatus. When the market moves into Open from an earlier known status, it updates
 * the market's last trading date and has ResetOpenedScreensOnMarketOpen reset every docked screen
 * on the UI thread. The info object carries state between calls, because its previous Status is
 * what the change check compares against.
 */
using Common;
using Common.Market;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Screens;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using Common.ServerLogger;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TickerChartLive.Services.MarketSummary
{
    #region MarketSummaryMessagesParser (Service)

    public class MarketSummaryMessagesParser
    {
        #region Public Methods

        /// <summary>
        /// Updates marketSummaryInfo in place. Any exception inside is logged and swallowed, so the
        /// returned flag reflects only the steps that finished, and the fields after the failing
        /// step keep their old values.
        /// </summary>
        public Boolean GetMarketSummaryParsedMessage(Dictionary<String, String> data, MarketSummaryStreamerMessageInfo marketSummaryInfo)
        {
            Boolean isMarketStatusChanged = false;

            try
            {

                String status = GetValue(data, "Status");
                String closeValue = GetValue(data, "Close Value");
                String change = GetValue(data, "Change");
                String volume = GetValue(data, "Volume");
                String value = GetValue(data, "Value");
                String trades = GetValue(data, "Trades");
                String advances = GetValue(data, "Advances");
                String declined = GetValue(data, "Declined");
                String noChange = GetValue(data, "NoChange");
                String changePercent = GetValue(data, "Change %");
                String date = GetValue(data, "Date");
                String time = GetValue(data, "Time");
                String liquidityStr = GetValue(data, "Liquidity");

                // Only these nine fields are asserted. Change percent, date, time and liquidity
                // may be missing and come back as null.
                ValidatorUtils.TcAssert(status != null);
                ValidatorUtils.TcAssert(closeValue != null);
                ValidatorUtils.TcAssert(change != null);
                ValidatorUtils.TcAssert(volume != null);
                ValidatorUtils.TcAssert(value != null);
                ValidatorUtils.TcAssert(trades != null);
                ValidatorUtils.TcAssert(advances != null);
                ValidatorUtils.TcAssert(declined != null);
                ValidatorUtils.TcAssert(noChange != null);

                marketSummaryInfo.Time = time;
                marketSummaryInfo.Date = date;

                // An 8-character yyyyMMdd date and a 6-character HHmmss time, joined by a space,
                // give 15 characters and are accepted. A dash-separated date, or a missing date or
                // time (formatted as empty), fails the check, and DateTime keeps its previous
                // value.
                String dateTime = String.Format("{0} {1}", date, time);
                if (!dateTime.Contains("-") && dateTime.Length == "yyyyMMdd HHmmss".Length)
                {
                    marketSummaryInfo.DateTime = new FieldInfo(FieldType.DateTime, "DateTime", dateTime);
                }

                // The old status is read before it is overwritten, so the transition can be
                // detected.
                MarketSummaryStatus prevStatus = marketSummaryInfo.Status;

                marketSummaryInfo.Status = GetMarketSummaryStatus(status);
                isMarketStatusChanged = marketSummaryInfo.Status != prevStatus;

                // A move out of None does not trigger the date update or the screen reset. Only a
                // change from another status into Open does.
                if (isMarketStatusChanged && marketSummaryInfo.Status == MarketSummaryStatus.Open &&
                    prevStatus != MarketSummaryStatus.None)
                {
                    // This path expects a six-character yyMMdd date, unlike the eight-character
                    // date accepted by the DateTime check above.
                    if (marketSummaryInfo.Date != null && marketSummaryInfo.Date.Trim().Length == "yyMMdd".Length)
                    {
                        DateTime lastTradingDate = default(DateTime);
                        try
                        {
                            lastTradingDate = Common.ConversionUtils.ParseExactToDateTime(marketSummaryInfo.Date, "yyMMdd");

                        }
                        catch (Exception ex)
                        {
                            // On a parse failure, lastTradingDate stays default(DateTime), and the
                            // update below still runs with that value.
                            ServerLogger.Instance.LogError(ex, new object[] { marketSummaryInfo.Date });
                        }

                        // ToOADate gives days since the OLE Automation epoch as a double.
                        // Math.Floor drops the time-of-day fraction, so 45000.5 becomes day 45000.
                        MarketsInfoService.Instance.UpdateMarketLastTradingDate(new MarketLastTradingDateUpdateObject(marketSummaryInfo.MarketAbrv, (int)Math.Floor(lastTradingDate.ToOADate())));
                    }

                    ResetOpenedScreensOnMarketOpen(marketSummaryInfo.MarketAbrv);
                }

                // The market's general index symbol is attached to each FieldInfo built below.
                String presetSymbol = MarketsInfoService.Instance.GetMarketGeneralIndexSymbol(marketSummaryInfo.MarketAbrv);

                marketSummaryInfo.ChanagePercent = new FieldInfo(FieldType.Double, "Change %", changePercent, presetSymbol);
                marketSummaryInfo.CloseValue = new FieldInfo(FieldType.Double, "Close Value", closeValue, presetSymbol);
                marketSummaryInfo.Change = new FieldInfo(FieldType.Double, "Change", change, presetSymbol);
                marketSummaryInfo.Volume = new FieldInfo(FieldType.Double, "Volume", volume, presetSymbol);
                marketSummaryInfo.Value = new FieldInfo(FieldType.Double, "Value", value, presetSymbol);
                marketSummaryInfo.Trades = new FieldInfo(FieldType.Double, "Trades", trades, presetSymbol);
                marketSummaryInfo.Advances = new FieldInfo(FieldType.Double, "Advances", advances, presetSymbol);
                marketSummaryInfo.Declined = new FieldInfo(FieldType.Double, "Declined", declined, presetSymbol);
                marketSummaryInfo.NoChange = new FieldInfo(FieldType.Double, "NoChange", noChange, presetSymbol);


                // A missing or empty liquidity field leaves the previous Liquidity value
                // unchanged.
                if (!string.IsNullOrEmpty(liquidityStr))
                {
                    // Math.Abs stores liquidity as a non-negative number even if the feed sends a
                    // negative one.
                    marketSummaryInfo.Liquidity = Math.Abs(Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(liquidityStr));
                }


            }
            catch (Exception e)
            {
                ServerLogger.Instance.LogError(e);
            }

            return isMarketStatusChanged;
        }


        #endregion

        #region Private Methods

        private MarketSummaryStatus GetMarketSummaryStatus(String marketStatus)
        {
            // Unrecognized text, including a null status, falls to default and reads as Closed.
            switch (marketStatus)
            {
                case "Close":
                    return MarketSummaryStatus.Closed;
                case "Open":
                    return MarketSummaryStatus.Open;
                case "PreOpen":
                    return MarketSummaryStatus.PreOpen;
                case "PreClose":
                    return MarketSummaryStatus.PreClose;
                case "Suspend":
                    return MarketSummaryStatus.Suspended;
                case "ClosingAuction":
                    return MarketSummaryStatus.ClosingAuction;
                case "PreOpenOnly":
                    return MarketSummaryStatus.TradeAtLast;
                default:
                    return MarketSummaryStatus.Closed;
            }
        }

        private void ResetOpenedScreensOnMarketOpen(String marketAbrv)
        {
            try
            {
                // BeginInvoke queues the loop on the main form's thread and returns at once. The
                // catch below therefore sees only errors from queuing, not errors from the
                // screens' own resets.
                TcAppSharedMethods.MainForm.BeginInvoke((MethodInvoker)delegate
                {
                    // Each docked content is cast to TCDockContent and then to IScreen, so any
                    // content of another type throws inside the queued delegate.
                    foreach (var screen in TickerChartLive.Views.Screens.TickerChartMDI.MDI.Instance.dockPanel.Contents)
                    {
                        ((IScreen)(TCDockContent)screen).OnMarketOpenReset(marketAbrv);
                    }
                });
            }
            catch (Exception e)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(e);
            }
        }

        /// <summary>
        /// Returns null for an absent key instead of throwing. The dictionary itself must not be
        /// null.
        /// </summary>
        private String GetValue(Dictionary<String, String> fields, String fieldKey)
        {
            if (!fields.ContainsKey(fieldKey))
            {
                return null;
            }

            return fields[fieldKey];
        }



        #endregion

    }

    #endregion
}
