/*
 * Loads the historical big trades of one market and wraps them in a LoaderResponse. A DataRequest
 * is filled with the login user name, the app language, the market symbol and the type "hist", and
 * is given BigTradesHttpRequests' request method to run. On success the reply goes to
 * BigTradesParser. Otherwise the response reports failure and whether the session expired. Any
 * exception is logged and yields a failed response with no data.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.BigTrades;

namespace TickerChartLive.Loaders.BigTrades
{
	public class BigTradesLoader
	{
		#region Members
		
		private BigTradesHttpRequests bigTradesHttpRequest;
		private BigTradesParser bigTradesParser;
		
		#endregion
				
		#region C'tor
		
		public BigTradesLoader()
		{
			bigTradesHttpRequest = new BigTradesHttpRequests();
			bigTradesParser = new BigTradesParser();
		}

		#endregion

		#region Public Functions

		public LoaderResponse<List<BigTradeRecordInfo>> GetMarketHistoricalBigTradesData(string marketAbrv)
		{

			LoaderResponse<List<BigTradeRecordInfo>> marketVisibleBigTradesRecv;

			try
			{
				DataRequest request = new DataRequest();
				request.NeedAValidToken = false;
				// The method is passed as a delegate; the "symbol" and "type" keys added below are
				// the ones it reads from its args.
				request.MethodName = bigTradesHttpRequest.GetMarketHistoricalBigTradesDataHttpRequest;
				request.SuccessResultType = DataRequestSuccessResultType.STRING_RESPONSE;
                request.Parameters.Add("sUser", ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName);
                request.Parameters.Add("serverView", Common.GlobalFlags.ApplicationLanguageString);
                // The request asks the market's big trades by its symbol (its abbreviation).
                request.Parameters.Add("symbol", marketAbrv);
                // "hist" is the key looked up in the configured links to find the base URL.
                request.Parameters.Add("type", "hist");

				JToken response = request.Perform();
				if (request.IsSuccess == false)
				{
					marketVisibleBigTradesRecv = new LoaderResponse<List<BigTradeRecordInfo>>(false, request.IsSessionExpired, null);
					return marketVisibleBigTradesRecv;
				}


				// A success is reported as not expired, and the list is whatever the parser builds
				// from the reply.
				marketVisibleBigTradesRecv = new LoaderResponse<List<BigTradeRecordInfo>>(true, false, bigTradesParser.ParseCompanyHistoricalBigTradesData(response));
				return marketVisibleBigTradesRecv;

				
			}
			catch (Exception e)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(e);
			}

			// Reached only after a caught exception, since both paths in the try return.
			return new LoaderResponse<List<BigTradeRecordInfo>>(false, false, null);
		}

		#endregion

	}
}
