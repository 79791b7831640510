/*
 * Turns server JSON about back-testing into lists and lookups of strategy info objects for the UI.
 * Four of the parsers read a table layout: a HeadNames object that maps each column name to its
 * index, and a Data array of rows. Each builds an index-to-name lookup from HeadNames and then
 * fills one object per row by matching each cell's position against it. The other parsers read
 * fixed keys or parallel arrays. Some derived values depend on ApplicationStateService settings
 * (the configured initial capital, the logged-in user name) and on AuthorizationSessionService's
 * server date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualBasic;
using Common;
using Newtonsoft.Json.Linq;
using TickerChartDocking.Docking;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.BackTesting;
using TickerChartLive_Properties;


namespace TickerChartLive.Loaders.BackTesting
{
	/// <summary>
	/// Holds no state; each parser method reads only its argument and shared application settings,
	/// so calls can come in any order.
	/// </summary>
	public class BackTestingParser
	{
		/// <summary>
		/// Returns one summary per Data row, in row order; an empty object gives an empty list.
		/// </summary>
		public List<cls_BackTestingValues_Info> ParseJsonDataToListOfStrategiesInfo(JToken jsonToken)
		{
			JObject jsonObject = jsonToken as JObject;
			if (jsonObject.Count == 0)
			{
				return new List<cls_BackTestingValues_Info>();
			}
			// HeadNames maps a column name to its position, so the loop inverts it into
			// position-to-name. Two names sharing one position make Dictionary.Add throw.
			JObject jsonData_Header = jsonObject[BackTestingDataKeys.HeadNames] as JObject;
			Dictionary<string, string> dicKeyValues = new Dictionary<string, string>();
			foreach (JProperty item in jsonData_Header.Properties())
			{
				string value = ConversionUtils.ToString(jsonData_Header[item.Name]);
				dicKeyValues.Add(value, item.Name);
			}
			JArray jsonData_Data = jsonObject[BackTestingDataKeys.Data] as JArray;
			List<cls_BackTestingValues_Info> listOfStrategiesSummayInfo = new List<cls_BackTestingValues_Info>();
			int i = 0;
			while (i < jsonData_Data.Count())
			{
				JArray jsonTokenInternal = jsonData_Data[i] as JArray;
				cls_BackTestingValues_Info ci = new cls_BackTestingValues_Info();
				for (int j = 0; j < jsonTokenInternal.Count(); j++)
				{
					// Cell positions are looked up as strings because the inverted map is keyed by
					// the header values' string form; cells whose position has no header are
					// ignored.
					string key = ConversionUtils.ToString(j);
					if (dicKeyValues.ContainsKey(key))
					{
						string columnName = dicKeyValues[key];
						// Column names not listed here are skipped, and their fields keep the
						// defaults of a new object.
						switch (columnName)
						{
							case "WinTransactions":
								ci.WinTransactions = ConversionUtils.ToInt(ConversionUtils.ToString(jsonTokenInternal[j]));
								break;
							case "LossTransactions":
								ci.LossTransactions = ConversionUtils.ToInt(ConversionUtils.ToString(jsonTokenInternal[j]));
								break;
							case "InitialCapital":
								ci.InitialCapital = ConversionUtils.ToDouble(ConversionUtils.ToString(jsonTokenInternal[j]));
								break;
							case "NetProfit":
								ci.NetProfit = ConversionUtils.ToDouble(ConversionUtils.ToString(jsonTokenInternal[j]));
								break;
							case "AbsolutePerformance":
								ci.AbsolutePerformance = ConversionUtils.ToDouble(ConversionUtils.ToString(jsonTokenInternal[j]));
								break;
							case "IndexPerformance":
								ci.IndexPerformance = ConversionUtils.ToDouble(ConversionUtils.ToString(jsonTokenInternal[j]));
								break;
							case "BuyAndHoldPerformance":
								ci.BuyAndHoldPerformance = ConversionUtils.ToDouble(ConversionUtils.ToString(jsonTokenInternal[j]));
								break;
							case "StrategyId":
								ci.StrategyId = ConversionUtils.ToString(jsonTokenInternal[j]);
								break;
							case "InProgress":
								ci.InProgress = ConversionUtils.ToBoolean(ConversionUtils.ToString(jsonTokenInternal[j]));
								break;
							case "Symbol":
								ci.Symbol = ConversionUtils.ToString(jsonTokenInternal[j]);
								break;
							case "AverageBarsHeld":
								ci.AverageBarsHeld = ConversionUtils.ToDouble(ConversionUtils.ToString(jsonTokenInternal[j]));
								break;
							case "CAR":
								ci.CAR = ConversionUtils.ToDouble(ConversionUtils.ToString(jsonTokenInternal[j]));
								break;
							case "Expectancy":
								ci.Expectancy = ConversionUtils.ToDouble(ConversionUtils.ToString(jsonTokenInternal[j]));
								break;
							case "PayoffRatio":
								ci.PayoffRatio = ConversionUtils.ToDouble(ConversionUtils.ToString(jsonTokenInternal[j]));
								break;
							case "ProfitFactor":
								ci.ProfitFactor = ConversionUtils.ToDouble(ConversionUtils.ToString(jsonTokenInternal[j]));
								break;
						}
						// The derived fields are recomputed after every mapped cell, so they hold
						// their final values once the row's last mapped cell is read; a row with
						// no mapped cells keeps the defaults. Example: 6 wins and 4 losses give
						// TotalTransactions 10, and AbsolutePerformance 12 with IndexPerformance 5
						// gives StrategyToMarketPerformance 7.
						ci.TotalTransactions = ci.WinTransactions + ci.LossTransactions;
						ci.StrategyToMarketPerformance = ci.AbsolutePerformance - ci.IndexPerformance;
						ci.StrategyToBuyAndHoldPerformance = ci.AbsolutePerformance - ci.BuyAndHoldPerformance;
						ci.CurrentCapital = ci.InitialCapital + ci.NetProfit;
						// Counts how many multiples of the configured per-strategy initial capital
						// this row started with, e.g. 300000 against a setting of 100000 gives 3.
						ci.StrategyCompaniesCount = ci.InitialCapital / ConversionUtils.ToDouble(ApplicationStateService.Instance.ApplicationProperties.StrategyBackTesting.InitialCapital);
					}
				}
				listOfStrategiesSummayInfo.Add(ci);
				checked
				{
					i++;
				}
			}
			return listOfStrategiesSummayInfo;
		}

		/// <summary>
		/// Each property of the object is keyed by a "yyyy-MM-dd" start date and holds one period's
		/// figures; the result has one entry per property.
		/// </summary>
		public List<cls_BackTestingValues_Info_Result> ParseJsonDataStrategyPerformance(JToken jsonToken)
		{
			JObject jsonObject = jsonToken as JObject;
			List<cls_BackTestingValues_Info_Result> backTestingValuesInfos = new List<cls_BackTestingValues_Info_Result>();
			if (jsonObject.Count < 1)
			{
				return backTestingValuesInfos;
			}
			foreach (JProperty item in jsonObject.Properties())
			{
				cls_BackTestingValues_Info_Result value = new cls_BackTestingValues_Info_Result();
				DateTime now = ConversionUtils.ParseExactToDateTime(item.Name, "yyyy-MM-dd");
				// The period is picked from calendar years only, ignoring month and day: a key
				// dated three years before the current year gives Years3. Differences other than
				// 1, 2, 3, 5 or 10 match no case and leave ResultPeriod at its default.
				switch (checked(DateAndTime.Now.Year - now.Year))
				{
					case 1:
						{
							value.ResultPeriod = EnumPeriods.Years1;
							break;
						}
					case 2:
						{
							value.ResultPeriod = EnumPeriods.Years2;
							break;
						}
					case 3:
						{
							value.ResultPeriod = EnumPeriods.Years3;
							break;
						}
					case 5:
						{
							value.ResultPeriod = EnumPeriods.Years5;
							break;
						}
					case 10:
						{
							value.ResultPeriod = EnumPeriods.Years10;
							break;
						}
				}
				JObject jObject = jsonObject[item.Name] as JObject;
				value.IndexPerformance = ConversionUtils.ToDouble(ConversionUtils.ToString(jObject["IndexPerformance"]));
				value.LossTransactions = ConversionUtils.ToInt(ConversionUtils.ToString(jObject["LossTransactions"]));
				value.WinTransactions = ConversionUtils.ToInt(ConversionUtils.ToString(jObject["WinTransactions"]));
				value.AbsolutePerformance = ConversionUtils.ToDouble(ConversionUtils.ToString(jObject["AbsolutePerformance"]));
				// Only wins, losses and the two performance figures are read here; the totals are
				// derived the same way as in the summary parser.
				value.TotalTransactions = value.WinTransactions + value.LossTransactions;
				value.StrategyToMarketPerformance = value.AbsolutePerformance - value.IndexPerformance;
				backTestingValuesInfos.Add(value);
			}
			// Ordered through each item's CompareTo, which is given the other item's ResultPeriod.
			backTestingValuesInfos.Sort((cls_BackTestingValues_Info_Result p1, cls_BackTestingValues_Info_Result p2) => p1.CompareTo(p2.ResultPeriod));
			return backTestingValuesInfos;
		}

		/// <summary>
		/// Builds one point per entry of the Date array, reading the ChangePercent and
		/// PercentPerformance arrays at the same index, so all three arrays are expected to be at
		/// least as long as Date.
		/// </summary>
		public List<cls_StrategyHistoricalData_Info> ParseStrategyHistoricalData(JToken jsonToken)
		{
			JObject jObject = jsonToken as JObject;
			List<cls_StrategyHistoricalData_Info> historicalDataInfos = new List<cls_StrategyHistoricalData_Info>();
			if (jObject == null || jObject.Count < 1)
			{
				return historicalDataInfos;
			}
			// Both the market and strategy series start from the configured initial capital and
			// compound each point's percent change onto the running value.
			double capital = ConversionUtils.ToDouble(ApplicationStateService.Instance.ApplicationProperties.StrategyBackTesting.InitialCapital);
			double strategyCapital = capital;
			int i = 0;
			while (i < jObject[BackTestingDataKeys.Date].Count())
			{
				cls_StrategyHistoricalData_Info historicalData = new cls_StrategyHistoricalData_Info
				{
					MarketCapitalChangePct = ConversionUtils.ToDouble(ConversionUtils.ToString(jObject[BackTestingDataKeys.ChangePercent][i])),
					StrategyCapitalChangePct = ConversionUtils.ToDouble(ConversionUtils.ToString(jObject[BackTestingDataKeys.PercentPerformance][i]))
				};
				// Example: from 100000, a 5% change gives 105000, and a following -10% gives
				// 105000 - 10500 = 94500. A running value that reaches zero or below is held at 0,
				// after which this branch is skipped and later points keep the default
				// MarketCapital.
				if (capital > 0.0)
				{
					historicalData.MarketCapital = capital + Math.Abs(capital) * (historicalData.MarketCapitalChangePct / 100.0);
					capital = ((!(historicalData.MarketCapital > 0.0)) ? 0.0 : historicalData.MarketCapital);
				}
				if (strategyCapital > 0.0)
				{
					historicalData.StrategyCapital = strategyCapital + Math.Abs(strategyCapital) * (historicalData.StrategyCapitalChangePct / 100.0);
					strategyCapital = ((!(historicalData.StrategyCapital > 0.0)) ? 0.0 : historicalData.StrategyCapital);
				}
				// Relative performance is the plain difference of the two per-point percent
				// changes, not of the compounded capitals.
				historicalData.RelativePerformance = historicalData.StrategyCapitalChangePct - historicalData.MarketCapitalChangePct;
				// Dates here carry a time part, unlike the "yyyyMMdd HHmmss" format used for trade
				// times.
				historicalData.Date = ConversionUtils.ParseExactToDateTime(ConversionUtils.ToString(jObject[BackTestingDataKeys.Date][i]), "yyyy-MM-dd HH:mm:ss");
				historicalDataInfos.Add(historicalData);
				checked
				{
					i++;
				}
			}
			return historicalDataInfos;
		}

		/// <summary>
		/// Parses trade actions with the same header-to-position table layout as the summary parser
		/// and returns one action per Data row, in row order.
		/// </summary>
		public List<cls_StrategyAction_Info> ParseJsonDataToListOfActionsInfo(JToken jsonToken)
		{
			JObject jsonObject = jsonToken as JObject;
			List<cls_StrategyAction_Info> listOfStrategyActionInfos = new List<cls_StrategyAction_Info>();
			if (jsonObject.Count < 1)
			{
				return listOfStrategyActionInfos;
			}
			JObject jsonData_Header = jsonObject[BackTestingDataKeys.HeadNames] as JObject;
			Dictionary<string, string> dicHeaderValues = new Dictionary<string, string>();
			foreach (JProperty item in jsonData_Header.Properties())
			{
				string value = ConversionUtils.ToString(jsonData_Header[item.Name]);
				dicHeaderValues.Add(value, item.Name);
			}
			JArray jsonData_Data = jsonObject[BackTestingDataKeys.Data] as JArray;
			int rowIndex = 0;
			while (rowIndex < jsonData_Data.Count())
			{
				JArray jsonTokenInternal = jsonData_Data[rowIndex] as JArray;
				cls_StrategyAction_Info sai = new cls_StrategyAction_Info();
				for (int i = 0; i < jsonTokenInternal.Count(); i++)
				{
					string key = ConversionUtils.ToString(i);
					if (dicHeaderValues.ContainsKey(key))
					{
						string columnName = dicHeaderValues[key];
						switch (columnName)
						{
							case "StrategyId":
								sai.StrategyId = ConversionUtils.ToString(jsonTokenInternal[i]);
								break;
							case "Interval":
								sai.Interval = ConversionUtils.ToString(jsonTokenInternal[i]);
								break;
							case "Symbol":
								sai.Symbol = ConversionUtils.ToString(jsonTokenInternal[i]);
								break;
							case "InProgress":
								sai.InProgress = ConversionUtils.ToBoolean(ConversionUtils.ToString(jsonTokenInternal[i]));
								break;
							case "StartingCapital":
								sai.StartingCapital = ConversionUtils.ToDouble(ConversionUtils.ToString(jsonTokenInternal[i]));
								break;
							case "EndingCapital":
								sai.EndingCapital = ConversionUtils.ToDouble(ConversionUtils.ToString(jsonTokenInternal[i]));
								break;
							// Entry and exit times use the compact "yyyyMMdd HHmmss" format.
							case "Entry-Time":
								sai.EntryTime = ConversionUtils.ParseExactToDateTime(ConversionUtils.ToString(jsonTokenInternal[i]), "yyyyMMdd HHmmss");
								break;
							case "Entry-Price":
								sai.EntryPrice = ConversionUtils.ToDouble(ConversionUtils.ToString(jsonTokenInternal[i]));
								break;
							case "Entry-Volume":
								sai.EntryVolume = ConversionUtils.ToDouble(ConversionUtils.ToString(jsonTokenInternal[i]));
								break;
							case "EntryAmount":
								sai.EntryAmount = ConversionUtils.ToDouble(ConversionUtils.ToString(jsonTokenInternal[i]));
								break;
							case "EntryCommission":
								sai.EntryCommission = ConversionUtils.ToDouble(ConversionUtils.ToString(jsonTokenInternal[i]));
								break;
							case "Entry-Cash":
								sai.EntryCash = ConversionUtils.ToDouble(ConversionUtils.ToString(jsonTokenInternal[i]));
								break;
							case "Exit-Time":
								sai.ExitTime = ConversionUtils.ParseExactToDateTime(ConversionUtils.ToString(jsonTokenInternal[i]), "yyyyMMdd HHmmss");
								break;
							case "Exit-Price":
								sai.ExitPrice = ConversionUtils.ToDouble(ConversionUtils.ToString(jsonTokenInternal[i]));
								break;
							case "Exit-Volume":
								sai.ExitVolume = ConversionUtils.ToDouble(ConversionUtils.ToString(jsonTokenInternal[i]));
								break;
							case "Exit-Amount":
								sai.ExitAmount = ConversionUtils.ToDouble(ConversionUtils.ToString(jsonTokenInternal[i]));
								break;
							case "ExitCommission":
								sai.ExitCommission = ConversionUtils.ToDouble(ConversionUtils.ToString(jsonTokenInternal[i]));
								break;
							case "Exit-Cash":
								sai.ExitCash = ConversionUtils.ToDouble(ConversionUtils.ToString(jsonTokenInternal[i]));
								break;
							case "Exit-Stop":
								sai.ExitStop = ConversionUtils.ToString(jsonTokenInternal[i]);
								break;
							case "Profit":
								sai.Profit = ConversionUtils.ToDouble(ConversionUtils.ToString(jsonTokenInternal[i]));
								break;
							case "Market":
								sai.Market = ConversionUtils.ToString(jsonTokenInternal[i]);
								break;
						}
					}
				}
				// Percentages are computed once per row after all cells are read. Example: entry
				// price 20 and exit price 22 give ChangePct 10.
				sai.ChangePct = (sai.ExitPrice - sai.EntryPrice) / sai.EntryPrice * 100.0;
				sai.ProfitPct = 0.0;
				// ProfitPct stays 0 when StartingCapital is zero; otherwise profit 500 on 10000
				// gives 5.
				if (sai.StartingCapital != 0.0)
				{
					sai.ProfitPct = sai.Profit / sai.StartingCapital * 100.0;
				}
				listOfStrategyActionInfos.Add(sai);
				rowIndex = checked(rowIndex + 1);
			}
			return listOfStrategyActionInfos;
		}

		/// <summary>
		/// Builds the strategy lookup from a JSON array and, alongside it, the identifiers to
		/// follow and unfollow. The tracking dictionary is keyed by strategy identifier and decides
		/// whether a secured strategy may stay.
		/// </summary>
		public GetAllStrategiesResponseInfo ParseAllStrategiesResponse(JToken jsonToken, Dictionary<string, cls_SecuredTradingStrategyInfo> dicSecuredTradingStrategiesTracking)
		{
			JArray jsonData = jsonToken as JArray;
			GetAllStrategiesResponseInfo result = new GetAllStrategiesResponseInfo();
			if (!jsonData.Any())
			{
				return result;
			}
			for (int i = 0; i <= checked(jsonData.Count - 1); i = checked(i + 1))
			{
				// Only the exact string "server" marks a strategy as followed from the server; any
				// other value, including a missing one, means Saved.
				StrategyType strategyType = ((ConversionUtils.ToString(jsonData[i]["strategytype"]) == "server") ? StrategyType.FollowedFromServer : StrategyType.Saved);
				cls_BackTesting_Info backTesting_Info = new cls_BackTesting_Info
				{
					StrategyType = strategyType,
					Identifier = ConversionUtils.ToString(jsonData[i]["sId"])
				};
				// Whether a strategy is followed comes from a case-insensitive "FromServer" prefix
				// on its identifier, separate from the strategytype value.
				backTesting_Info.IsFollowedStrategy = backTesting_Info.Identifier.StartsWith("FromServer", StringComparison.InvariantCultureIgnoreCase);
				backTesting_Info.IsSecured = ConversionUtils.ToString(jsonData[i]["issecured"]) == "true";
				// A secured strategy is dropped when any of the three checks below fails; it is
				// then added to LstStrategiesToUnFollow and left out of DicStrategies and
				// LstStrategiesToFollow.
				if (backTesting_Info.IsSecured)
				{
					if (!dicSecuredTradingStrategiesTracking.ContainsKey(backTesting_Info.Identifier))
					{
						result.LstStrategiesToUnFollow.Add(backTesting_Info.Identifier);
						continue;
					}
					// A tracked UserName of "*" admits any user; otherwise it must equal the
					// logged-in user name, ignoring case.
					if (dicSecuredTradingStrategiesTracking[backTesting_Info.Identifier].UserName != "*" && !string.Equals(dicSecuredTradingStrategiesTracking[backTesting_Info.Identifier].UserName, ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName, StringComparison.InvariantCultureIgnoreCase))
					{
						result.LstStrategiesToUnFollow.Add(backTesting_Info.Identifier);
						continue;
					}
					// A ValidTill of -1 means no expiry; otherwise the OLE Automation date must
					// not be before the server's current date.
					if (dicSecuredTradingStrategiesTracking[backTesting_Info.Identifier].ValidTill != -1 && ConversionUtils.ParseOADate(dicSecuredTradingStrategiesTracking[backTesting_Info.Identifier].ValidTill) < AuthorizationSessionService.Instance.CurrentServerDate.Date)
					{
						result.LstStrategiesToUnFollow.Add(backTesting_Info.Identifier);
						continue;
					}
				}
				if (backTesting_Info.IsFollowedStrategy)
				{
					result.LstStrategiesToFollow.Add(backTesting_Info.Identifier);
				}
				backTesting_Info.Active = ConversionUtils.ToString(jsonData[i]["active"]);
				string title = ConversionUtils.ToString(jsonData[i]["title"]);
				// Both titles, and each equation and its description below, are passed through
				// clsBackTestingCryptographyUtils.Decrypt before use; the equations then go
				// through RemoveIntervalFromEquation.
				backTesting_Info.Title = clsBackTestingCryptographyUtils.Decrypt(title);
				string arabicTitle = ConversionUtils.ToString(jsonData[i]["arabictitle"]);
				backTesting_Info.ArabicTitle = clsBackTestingCryptographyUtils.Decrypt(arabicTitle);
				backTesting_Info.DataInterval = ConversionUtils.ToString(jsonData[i]["data_interval"]);
				backTesting_Info.GroupId = ConversionUtils.ToString(jsonData[i]["grpId"]);
				string inEquation = clsBackTestingCryptographyUtils.Decrypt(ConversionUtils.ToString(jsonData[i]["in_equation"]));
				backTesting_Info.InEquation = cls_StrategyBackTesting_Operation.RemoveIntervalFromEquation(inEquation);
				string inEquationDescription = clsBackTestingCryptographyUtils.Decrypt(ConversionUtils.ToString(jsonData[i]["in_equation_desc"]));
				backTesting_Info.InEquationDescription = cls_StrategyBackTesting_Operation.RemoveIntervalFromEquation(inEquationDescription);
				string outEquation = clsBackTestingCryptographyUtils.Decrypt(ConversionUtils.ToString(jsonData[i]["out_equation"]));
				backTesting_Info.OutEquation = cls_StrategyBackTesting_Operation.RemoveIntervalFromEquation(outEquation);
				string outEquationDescription = clsBackTestingCryptographyUtils.Decrypt(ConversionUtils.ToString(jsonData[i]["out_equation_desc"]));
				backTesting_Info.OutEquationDescription = cls_StrategyBackTesting_Operation.RemoveIntervalFromEquation(outEquationDescription);
				backTesting_Info.RunOnOpen = ConversionUtils.ToString(jsonData[i]["run_on_open"]);
				backTesting_Info.UserId = ConversionUtils.ToString(jsonData[i]["user_id"]);
				backTesting_Info.Stops = new List<cls_StrategyBackTesting_Stop>();
				// Stops are read only when "stops" is a non-empty array; otherwise the strategy
				// keeps an empty Stops list.
				if (jsonData[i]["stops"] is JArray && jsonData[i]["stops"].Count() > 0)
				{
					for (int j = 0; j <= checked(jsonData[i]["stops"].Count() - 1); j = checked(j + 1))
					{
						cls_StrategyBackTesting_Stop stop = new cls_StrategyBackTesting_Stop();
						JObject jsonInternal = jsonData[i]["stops"][j] as JObject;
						stop.stop_type = cls_StrategyBackTesting_Operation.StringExitSettingToEnum(ConversionUtils.ToString(jsonInternal["stop_type"]));
						stop.stop_value = ConversionUtils.ToString(jsonInternal["stop_value"]);
						backTesting_Info.Stops.Add(stop);
					}
				}
				backTesting_Info.CreatedAt = ConversionUtils.ParseExactToDateTime(ConversionUtils.ToString(jsonData[i]["createdat"]), "yyyyMMdd HHmmss");
				backTesting_Info.UpdatedAt = ConversionUtils.ParseExactToDateTime(ConversionUtils.ToString(jsonData[i]["updatedat"]), "yyyyMMdd HHmmss");
				// Assigning through the indexer means a repeated identifier replaces the earlier
				// entry, so the last occurrence in the array wins.
				result.DicStrategies[backTesting_Info.Identifier] = backTesting_Info;
			}
			return result;
		}

		/// <summary>
		/// Unlike the other table parsers, returns null rather than an empty list when the token is
		/// not a JObject.
		/// </summary>
		public List<clsStrategyWatchRecordInfo> ParseGetAllStrategiesWatchEventsResponse(JToken jsonToken)
		{
			if (!(jsonToken is JObject jsonObject))
			{
				return null;
			}
			JObject jsonData_Header = jsonObject[BackTestingDataKeys.HeadNames] as JObject;
			Dictionary<string, string> dicHeaderValues = new Dictionary<string, string>();
			foreach (JProperty item in jsonData_Header.Properties())
			{
				string value = ConversionUtils.ToString(jsonData_Header[item.Name]);
				dicHeaderValues.Add(value, item.Name);
			}
			JArray jsonData_Data = jsonObject[BackTestingDataKeys.Data] as JArray;
			List<clsStrategyWatchRecordInfo> listOfStrategyWatchRecordInfos = new List<clsStrategyWatchRecordInfo>();
			// Rows are read from last to first, so the returned list is in the reverse of the
			// server's row order.
			for (int rowIndex = checked(jsonData_Data.Count() - 1); rowIndex >= 0; rowIndex = checked(rowIndex + -1))
			{
				JArray jsonDataInternal = jsonData_Data[rowIndex] as JArray;
				clsStrategyWatchRecordInfo sai = new clsStrategyWatchRecordInfo();
				for (int i = 0; i < jsonDataInternal.Count(); i++)
				{
					string key = ConversionUtils.ToString(i);
					if (dicHeaderValues.ContainsKey(key))
					{
						string columnName = dicHeaderValues[key];
						switch (columnName)
						{
							case "Interval":
								sai.Interval = ConversionUtils.ToString(jsonDataInternal[i]);
								break;
							case "Symbol":
								sai.CompanySymbol = ConversionUtils.ToString(jsonDataInternal[i]);
								break;
							case "Market":
								sai.MarketAbrv = ConversionUtils.ToString(jsonDataInternal[i]);
								break;
							case "StrategyID":
								sai.StrategyID = ConversionUtils.ToString(jsonDataInternal[i]);
								break;
							case "CandleDateTime":
								sai.CandleDateTime = ConversionUtils.ToString(jsonDataInternal[i]);
								break;
							case "EventDateTime":
								sai.EventDateTime = ConversionUtils.ToString(jsonDataInternal[i]);
								break;
							case "BackTestingSignalType":
								// Enum.Parse throws when the text is not a member name or number
								// of the enum.
								sai.BackTestingSignalType = (enumBackTestingSignalType)Enum.Parse(typeof(enumBackTestingSignalType), ConversionUtils.ToString(jsonDataInternal[i]));
								break;
							case "BackTestingSignalStatus":
								sai.BackTestingSignalStatus = (enumBackTestingSignalStatus)Enum.Parse(typeof(enumBackTestingSignalStatus), ConversionUtils.ToString(jsonDataInternal[i]));
								break;
							case "Price":
								sai.Price = ConversionUtils.ToDouble_WithHandlingSpecificValues(ConversionUtils.ToString(jsonDataInternal[i]));
								break;
							case "ExitReason":
								sai.ExitReason = ConversionUtils.ToString(jsonDataInternal[i]);
								break;
							case "ChangePct":
								sai.ChangePct = ConversionUtils.ToDouble_WithHandlingSpecificValues(ConversionUtils.ToString(jsonDataInternal[i]));
								break;
							case "BarsCount":
								// The cast to int drops any fractional part toward zero, e.g. 3.9
								// becomes 3.
								sai.BarsCount = (int)ConversionUtils.ToDouble_WithHandlingSpecificValues(ConversionUtils.ToString(jsonDataInternal[i]));
								break;
						}
					}
				}
				listOfStrategyWatchRecordInfos.Add(sai);
			}
			return listOfStrategyWatchRecordInfos;
		}
	}
}
