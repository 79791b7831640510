/*
 * Builds and sends the JSON HTTP calls for the Nordevio trading features: portfolio queue setup,
 * portfolio, position, order and buying-power lists, order pre-confirmation and confirmation for
 * adds and updates, cancel, revert, order details and quantity calculation. Each public method
 * reads named values from the caller's args dictionary, converts them into a fresh parameters
 * dictionary, and serializes that to a JSON body with non-ASCII characters escaped. It then sends
 * the body to a URL formed from a constant template and NordevioService.NordevioBaseUrl. Every
 * request carries a language header from NordevioLanguage, plus a bearer token when args holds the
 * bearer key. The reply text is deserialized into a method-specific response type, or becomes null
 * when nothing came back. The class keeps no fields of its own; its only shared inputs are the
 * static base URL and GlobalFlags.IsArabic, both read again on every call.
 */
using System.Collections.Generic;
using Common;
using TickerChartLive.Loaders.Http;
using TickerChartLive.Loaders.Trading.Nordevio.Responses;
using TickerChartLive.Services.Trading.Nordevio;
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.Nordevio
{
	/// <summary>
	/// Each method builds and discards its own HttpDataRequest, so one instance can serve any
	/// number of calls. A change to the base URL or the language flag shows up on the next call
	/// without recreating the object.
	/// </summary>
	public class NordevioHttpRequests
	{
		/// <summary>
		/// Evaluated on every request rather than cached, so flipping GlobalFlags.IsArabic changes
		/// the header of the very next request. A false flag gives the English constant and a true
		/// flag gives the Arabic one.
		/// </summary>
		public string NordevioLanguage
		{
			get
			{
				if (!GlobalFlags.IsArabic)
				{
					return NordevioConstantsHolder.EnglishLanguage;
				}
				return NordevioConstantsHolder.ArabicLanguage;
			}
		}

		public NordevioPortfolioQueueResponse CreatePortfolioQueueIDHttpRequest(Dictionary<string, object> args)
		{
			// The URL constant is used as a composite format string with the base URL as argument
			// {0}. A template without {0} silently drops the base URL, and a template with a
			// higher placeholder such as {1} makes string.Format throw FormatException before any
			// request exists.
			string url = string.Format(NordevioConstantsHolder.PortfolioQueueIDUrl, NordevioService.NordevioBaseUrl);
			HttpDataRequest request = new HttpDataRequest();
			request.RequestMethod = RequestMethod.POST;
			request.ContentType = RequestContentType.JSON;
			request.BaseURL = url;
			request.IgnoreExtraFields = true;
			// A new header dictionary is created per request, so headers set for one call never
			// carry over into another.
			request.ExtraHeaders = new Dictionary<string, string>();
			request.ExtraHeaders.Add(NordevioConstantsHolder.LanguageHeader, NordevioLanguage);
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			// The dictionary indexer is used, so a missing customer ID key throws
			// KeyNotFoundException before anything is sent. Whatever type the caller stored is
			// passed through its text form and then ToInt, and the body gets that integer result.
			parameters.Add(NordevioConstantsHolder.QueueCustomerIDParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.QueueCustomerIDParameter])));
			// The resend-notification value is always sent as 0, and nothing in args can change
			// it.
			parameters.Add(NordevioConstantsHolder.ResendNotificationParameter, 0);
			Newtonsoft.Json.JsonSerializerSettings settings = new Newtonsoft.Json.JsonSerializerSettings();
			settings.StringEscapeHandling = StringEscapeHandling.EscapeNonAscii;
			request.PostData = JsonConvert.SerializeObject(parameters, settings);
			// The token is optional: without the key, no bearer value is assigned here and the
			// request still goes out.
			if (args.ContainsKey(NordevioConstantsHolder.BearerAuthorizationKey))
			{
				request.BearerAuthorization = ConversionUtils.ToString(args[NordevioConstantsHolder.BearerAuthorizationKey]);
			}
			// Send is the single network step and runs only after every property has been set.
			// This method looks only at the text it returns.
			string response = request.Send();
			// Null or empty text maps to a null result, so every caller of this class must check
			// for null. Any other text goes to the deserializer, and Json.NET throws
			// JsonReaderException on malformed JSON.
			if (string.IsNullOrEmpty(response))
			{
				return null;
			}
			// Json.NET maps reply properties onto the response type by name. A reply consisting of
			// the literal text null also deserializes to null, so a null result does not by itself
			// show that the server sent nothing.
			return JsonConvert.DeserializeObject<NordevioPortfolioQueueResponse>(response);
		}

		public NordevioLoaderPortfolioListResponse GetPortfoliosHttpRequest(Dictionary<string, object> args)
		{
			// Unlike the other methods, this one assigns no RequestMethod and builds no PostData.
			// The call carries only the URL, the language header and the optional token. args is
			// consulted only for the bearer key, so an empty dictionary is accepted without error.
			string url = string.Format(NordevioConstantsHolder.GetPortfoliosUrl, NordevioService.NordevioBaseUrl);
			HttpDataRequest request = new HttpDataRequest();
			request.ContentType = RequestContentType.JSON;
			request.BaseURL = url;
			request.IgnoreExtraFields = true;
			request.ExtraHeaders = new Dictionary<string, string>();
			request.ExtraHeaders.Add(NordevioConstantsHolder.LanguageHeader, NordevioLanguage);
			if (args.ContainsKey(NordevioConstantsHolder.BearerAuthorizationKey))
			{
				request.BearerAuthorization = ConversionUtils.ToString(args[NordevioConstantsHolder.BearerAuthorizationKey]);
			}
			string response = request.Send();
			if (string.IsNullOrEmpty(response))
			{
				return null;
			}
			return JsonConvert.DeserializeObject<NordevioLoaderPortfolioListResponse>(response);
		}

		/// <summary>
		/// Needs the customer ID, portfolio ID, NordevioParameter and cash account number keys in
		/// args. The last two are sent as strings, the IDs as integers.
		/// </summary>
		public NordevioLoaderBuyingPowerResponse GetPurchasePowerHttpRequest(Dictionary<string, object> args)
		{
			string url = string.Format(NordevioConstantsHolder.GetPurchasePowerUrl, NordevioService.NordevioBaseUrl);
			HttpDataRequest request = new HttpDataRequest();
			request.RequestMethod = RequestMethod.POST;
			request.ContentType = RequestContentType.JSON;
			request.BaseURL = url;
			request.IgnoreExtraFields = true;
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			// Keeping the cash account number as text preserves a value such as "00123" exactly,
			// where an integer conversion would yield 123. All four keys are read through the
			// indexer, so a missing one throws before the body is serialized.
			parameters.Add(NordevioConstantsHolder.CustomerIDParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.CustomerIDParameter])));
			parameters.Add(NordevioConstantsHolder.PoratfolioIDParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.PoratfolioIDParameter])));
			parameters.Add(NordevioConstantsHolder.NordevioParameter, ConversionUtils.ToString(args[NordevioConstantsHolder.NordevioParameter]));
			parameters.Add(NordevioConstantsHolder.CashAccountNumberParameter, ConversionUtils.ToString(args[NordevioConstantsHolder.CashAccountNumberParameter]));
			Newtonsoft.Json.JsonSerializerSettings settings = new Newtonsoft.Json.JsonSerializerSettings();
			settings.StringEscapeHandling = StringEscapeHandling.EscapeNonAscii;
			request.PostData = JsonConvert.SerializeObject(parameters, settings);
			// Here the headers are assigned after the body, while the queue request does it the
			// other way round. Nothing is sent until Send, so either order produces the same
			// request.
			request.ExtraHeaders = new Dictionary<string, string>();
			request.ExtraHeaders.Add(NordevioConstantsHolder.LanguageHeader, NordevioLanguage);
			if (args.ContainsKey(NordevioConstantsHolder.BearerAuthorizationKey))
			{
				request.BearerAuthorization = ConversionUtils.ToString(args[NordevioConstantsHolder.BearerAuthorizationKey]);
			}
			string response = request.Send();
			if (string.IsNullOrEmpty(response))
			{
				return null;
			}
			return JsonConvert.DeserializeObject<NordevioLoaderBuyingPowerResponse>(response);
		}

		public NordevioLoaderPositionListResponse GetPositionsHttpRequest(Dictionary<string, object> args)
		{
			string url = string.Format(NordevioConstantsHolder.GetPositionsUrl, NordevioService.NordevioBaseUrl);
			HttpDataRequest request = new HttpDataRequest();
			request.RequestMethod = RequestMethod.POST;
			request.ContentType = RequestContentType.JSON;
			request.BaseURL = url;
			request.IgnoreExtraFields = true;
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			// Only the customer ID is strictly converted; the rest of this body is a fixed flag
			// and an optional array.
			parameters.Add(NordevioConstantsHolder.CustomerIDParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.CustomerIDParameter])));
			// This tradable-products key is a string literal, not a constant, and is sent as the
			// number 1. GetOrdersHttpRequest sends the same key as JSON true.
			parameters.Add("TickerChartTradableProducts", 1);
			// The indexer still requires the portfolio IDs key to exist, and it throws if the key
			// is absent. The as-cast, however, yields null for any value that is not exactly a
			// List<int>, such as an int[] or a List<long>. In that case the IDs are simply left
			// out of the body.
			List<int> list = args[NordevioConstantsHolder.PortfoliosIDsParameter] as List<int>;
			if (list != null)
			{
				// ToArray is serialized as a JSON array: a list holding 5 and 9 becomes [5,9], and
				// an empty list becomes [].
				parameters.Add(NordevioConstantsHolder.PortfoliosIDsParameter, list.ToArray());
			}
			Newtonsoft.Json.JsonSerializerSettings settings = new Newtonsoft.Json.JsonSerializerSettings();
			settings.StringEscapeHandling = StringEscapeHandling.EscapeNonAscii;
			request.PostData = JsonConvert.SerializeObject(parameters, settings);
			request.ExtraHeaders = new Dictionary<string, string>();
			request.ExtraHeaders.Add(NordevioConstantsHolder.LanguageHeader, NordevioLanguage);
			if (args.ContainsKey(NordevioConstantsHolder.BearerAuthorizationKey))
			{
				request.BearerAuthorization = ConversionUtils.ToString(args[NordevioConstantsHolder.BearerAuthorizationKey]);
			}
			string response = request.Send();
			if (string.IsNullOrEmpty(response))
			{
				return null;
			}
			return JsonConvert.DeserializeObject<NordevioLoaderPositionListResponse>(response);
		}

		public NordevioLoaderOrderListResponse GetOrdersHttpRequest(Dictionary<string, object> args)
		{
			string url = string.Format(NordevioConstantsHolder.GetOrdersUrl, NordevioService.NordevioBaseUrl);
			HttpDataRequest request = new HttpDataRequest();
			request.RequestMethod = RequestMethod.POST;
			request.ContentType = RequestContentType.JSON;
			request.BaseURL = url;
			request.IgnoreExtraFields = true;
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add(NordevioConstantsHolder.CustomerIDParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.CustomerIDParameter])));
			// Besides the customer ID, this request reads a single required portfolio ID under
			// OrdersPortfolioIDParameter and sends it under that same key.
			parameters.Add(NordevioConstantsHolder.OrdersPortfolioIDParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.OrdersPortfolioIDParameter])));
			parameters.Add("TickerChartTradableProducts", true);
			// The list is read under PortfoliosIDsParameter but written under
			// OrdersPortfoliosIDsParameter. Callers therefore fill args with the same key as for
			// positions, while the body uses the orders name. A value that is not a List<int>
			// drops the array from the body.
			List<int> list = args[NordevioConstantsHolder.PortfoliosIDsParameter] as List<int>;
			if (list != null)
			{
				parameters.Add(NordevioConstantsHolder.OrdersPortfoliosIDsParameter, list.ToArray());
			}
			Newtonsoft.Json.JsonSerializerSettings settings = new Newtonsoft.Json.JsonSerializerSettings();
			settings.StringEscapeHandling = StringEscapeHandling.EscapeNonAscii;
			request.PostData = JsonConvert.SerializeObject(parameters, settings);
			request.ExtraHeaders = new Dictionary<string, string>();
			request.ExtraHeaders.Add(NordevioConstantsHolder.LanguageHeader, NordevioLanguage);
			if (args.ContainsKey(NordevioConstantsHolder.BearerAuthorizationKey))
			{
				request.BearerAuthorization = ConversionUtils.ToString(args[NordevioConstantsHolder.BearerAuthorizationKey]);
			}
			string response = request.Send();
			if (string.IsNullOrEmpty(response))
			{
				return null;
			}
			return JsonConvert.DeserializeObject<NordevioLoaderOrderListResponse>(response);
		}

		public NordevioLoaderOrderPreconfirmPlaceUpdateResponse PreConfirmAddOrderHttpRequest(Dictionary<string, object> args)
		{
			string url = string.Format(NordevioConstantsHolder.AddUpdateOrderUrl, NordevioService.NordevioBaseUrl);
			HttpDataRequest request = new HttpDataRequest();
			request.RequestMethod = RequestMethod.POST;
			request.ContentType = RequestContentType.JSON;
			request.BaseURL = url;
			request.IgnoreExtraFields = true;
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			// Every key read through the indexer in this body must be present: customer,
			// portfolio, symbol, side, quantity, validity, price, limit price and condition price.
			// Any missing one throws KeyNotFoundException before serialization.
			parameters.Add(NordevioConstantsHolder.CustomerIDParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.CustomerIDParameter])));
			parameters.Add(NordevioConstantsHolder.PoratfolioIDParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.PoratfolioIDParameter])));
			parameters.Add(NordevioConstantsHolder.SymbolParameter, ConversionUtils.ToString(args[NordevioConstantsHolder.SymbolParameter]));
			parameters.Add(NordevioConstantsHolder.SideParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.SideParameter])));
			parameters.Add(NordevioConstantsHolder.QuantityParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.QuantityParameter])));
			// Order type is fixed at 1 in every add, update and confirmation body, and args cannot
			// override it.
			parameters.Add(NordevioConstantsHolder.OrderTypeParameter, 1);
			parameters.Add(NordevioConstantsHolder.ValidityParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.ValidityParameter])));
			parameters.Add(NordevioConstantsHolder.PriceParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.PriceParameter])));
			parameters.Add(NordevioConstantsHolder.LimitPriceParameter, ConversionUtils.ToDouble(ConversionUtils.ToString(args[NordevioConstantsHolder.LimitPriceParameter])));
			parameters.Add(NordevioConstantsHolder.ConditionPriceParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.ConditionPriceParameter])));
			// The order ID is optional and sent as text when present, so the same method builds a
			// body with or without that reference.
			if (args.ContainsKey(NordevioConstantsHolder.OrderIDParameter))
			{
				parameters.Add(NordevioConstantsHolder.OrderIDParameter, ConversionUtils.ToString(args[NordevioConstantsHolder.OrderIDParameter]));
			}
			// The day-order value is always 0, the same in all four add and update bodies.
			parameters.Add(NordevioConstantsHolder.DayOrderParameter, 0);
			Newtonsoft.Json.JsonSerializerSettings settings = new Newtonsoft.Json.JsonSerializerSettings();
			settings.StringEscapeHandling = StringEscapeHandling.EscapeNonAscii;
			request.PostData = JsonConvert.SerializeObject(parameters, settings);
			request.ExtraHeaders = new Dictionary<string, string>();
			request.ExtraHeaders.Add(NordevioConstantsHolder.LanguageHeader, NordevioLanguage);
			if (args.ContainsKey(NordevioConstantsHolder.BearerAuthorizationKey))
			{
				request.BearerAuthorization = ConversionUtils.ToString(args[NordevioConstantsHolder.BearerAuthorizationKey]);
			}
			string response = request.Send();
			if (string.IsNullOrEmpty(response))
			{
				return null;
			}
			// Returns the same response type as the update pre-confirmation, so one code path can
			// read both replies.
			return JsonConvert.DeserializeObject<NordevioLoaderOrderPreconfirmPlaceUpdateResponse>(response);
		}

		public NordevioLoaderOrderPreconfirmPlaceUpdateResponse PreConfirmUpdateOrderHttpRequest(Dictionary<string, object> args)
		{
			// Posted to UpdateOrderUrl rather than the add URL.
			string url = string.Format(NordevioConstantsHolder.UpdateOrderUrl, NordevioService.NordevioBaseUrl);
			HttpDataRequest request = new HttpDataRequest();
			request.RequestMethod = RequestMethod.POST;
			request.ContentType = RequestContentType.JSON;
			request.BaseURL = url;
			request.IgnoreExtraFields = true;
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			// The place ID is required here and heads the body. Apart from it, the fields match
			// PreConfirmAddOrderHttpRequest one for one, including the fixed order type 1 and
			// day-order 0.
			parameters.Add(NordevioConstantsHolder.PlaceIDParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.PlaceIDParameter])));
			parameters.Add(NordevioConstantsHolder.CustomerIDParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.CustomerIDParameter])));
			parameters.Add(NordevioConstantsHolder.PoratfolioIDParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.PoratfolioIDParameter])));
			parameters.Add(NordevioConstantsHolder.SymbolParameter, ConversionUtils.ToString(args[NordevioConstantsHolder.SymbolParameter]));
			parameters.Add(NordevioConstantsHolder.SideParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.SideParameter])));
			parameters.Add(NordevioConstantsHolder.QuantityParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.QuantityParameter])));
			parameters.Add(NordevioConstantsHolder.OrderTypeParameter, 1);
			parameters.Add(NordevioConstantsHolder.ValidityParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.ValidityParameter])));
			parameters.Add(NordevioConstantsHolder.PriceParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.PriceParameter])));
			parameters.Add(NordevioConstantsHolder.LimitPriceParameter, ConversionUtils.ToDouble(ConversionUtils.ToString(args[NordevioConstantsHolder.LimitPriceParameter])));
			parameters.Add(NordevioConstantsHolder.ConditionPriceParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.ConditionPriceParameter])));
			if (args.ContainsKey(NordevioConstantsHolder.OrderIDParameter))
			{
				parameters.Add(NordevioConstantsHolder.OrderIDParameter, ConversionUtils.ToString(args[NordevioConstantsHolder.OrderIDParameter]));
			}
			parameters.Add(NordevioConstantsHolder.DayOrderParameter, 0);
			Newtonsoft.Json.JsonSerializerSettings settings = new Newtonsoft.Json.JsonSerializerSettings();
			settings.StringEscapeHandling = StringEscapeHandling.EscapeNonAscii;
			request.PostData = JsonConvert.SerializeObject(parameters, settings);
			request.ExtraHeaders = new Dictionary<string, string>();
			request.ExtraHeaders.Add(NordevioConstantsHolder.LanguageHeader, NordevioLanguage);
			if (args.ContainsKey(NordevioConstantsHolder.BearerAuthorizationKey))
			{
				request.BearerAuthorization = ConversionUtils.ToString(args[NordevioConstantsHolder.BearerAuthorizationKey]);
			}
			string response = request.Send();
			if (string.IsNullOrEmpty(response))
			{
				return null;
			}
			return JsonConvert.DeserializeObject<NordevioLoaderOrderPreconfirmPlaceUpdateResponse>(response);
		}

		public NordevioLoaderOrderPlaceResponse ConfirmAddOrderHttpRequest(Dictionary<string, object> args)
		{
			// Posts to ConfirmAddUpdateOrderUrl with exactly the field set of
			// PreConfirmAddOrderHttpRequest. The same args dictionary can therefore serve both
			// calls; only the URL and the response type differ.
			string url = string.Format(NordevioConstantsHolder.ConfirmAddUpdateOrderUrl, NordevioService.NordevioBaseUrl);
			HttpDataRequest request = new HttpDataRequest();
			request.RequestMethod = RequestMethod.POST;
			request.ContentType = RequestContentType.JSON;
			request.BaseURL = url;
			request.IgnoreExtraFields = true;
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add(NordevioConstantsHolder.CustomerIDParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.CustomerIDParameter])));
			parameters.Add(NordevioConstantsHolder.PoratfolioIDParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.PoratfolioIDParameter])));
			parameters.Add(NordevioConstantsHolder.SymbolParameter, ConversionUtils.ToString(args[NordevioConstantsHolder.SymbolParameter]));
			parameters.Add(NordevioConstantsHolder.SideParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.SideParameter])));
			parameters.Add(NordevioConstantsHolder.QuantityParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.QuantityParameter])));
			parameters.Add(NordevioConstantsHolder.OrderTypeParameter, 1);
			parameters.Add(NordevioConstantsHolder.ValidityParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.ValidityParameter])));
			parameters.Add(NordevioConstantsHolder.PriceParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.PriceParameter])));
			// The limit price is read under LimitPriceParameter, the key the loader passes it by
			// (as the pre-confirmation reads it).
			parameters.Add(NordevioConstantsHolder.LimitPriceParameter, ConversionUtils.ToDouble(ConversionUtils.ToString(args[NordevioConstantsHolder.LimitPriceParameter])));
			parameters.Add(NordevioConstantsHolder.ConditionPriceParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.ConditionPriceParameter])));
			if (args.ContainsKey(NordevioConstantsHolder.OrderIDParameter))
			{
				parameters.Add(NordevioConstantsHolder.OrderIDParameter, ConversionUtils.ToString(args[NordevioConstantsHolder.OrderIDParameter]));
			}
			parameters.Add(NordevioConstantsHolder.DayOrderParameter, 0);
			Newtonsoft.Json.JsonSerializerSettings settings = new Newtonsoft.Json.JsonSerializerSettings();
			settings.StringEscapeHandling = StringEscapeHandling.EscapeNonAscii;
			request.PostData = JsonConvert.SerializeObject(parameters, settings);
			request.ExtraHeaders = new Dictionary<string, string>();
			request.ExtraHeaders.Add(NordevioConstantsHolder.LanguageHeader, NordevioLanguage);
			if (args.ContainsKey(NordevioConstantsHolder.BearerAuthorizationKey))
			{
				request.BearerAuthorization = ConversionUtils.ToString(args[NordevioConstantsHolder.BearerAuthorizationKey]);
			}
			string response = request.Send();
			if (string.IsNullOrEmpty(response))
			{
				return null;
			}
			// The reply is read as NordevioLoaderOrderPlaceResponse, not as the pre-confirmation
			// response type.
			return JsonConvert.DeserializeObject<NordevioLoaderOrderPlaceResponse>(response);
		}

		public NordevioLoaderOrderUpdateResponse ConfirmUpdateOrderHttpRequest(Dictionary<string, object> args)
		{
			// Same fields as PreConfirmUpdateOrderHttpRequest, place ID first, but posted to
			// ConfirmUpdateOrderUrl, so one args dictionary can serve both update steps.
			string url = string.Format(NordevioConstantsHolder.ConfirmUpdateOrderUrl, NordevioService.NordevioBaseUrl);
			HttpDataRequest request = new HttpDataRequest();
			request.RequestMethod = RequestMethod.POST;
			request.ContentType = RequestContentType.JSON;
			request.BaseURL = url;
			request.IgnoreExtraFields = true;
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add(NordevioConstantsHolder.PlaceIDParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.PlaceIDParameter])));
			parameters.Add(NordevioConstantsHolder.CustomerIDParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.CustomerIDParameter])));
			parameters.Add(NordevioConstantsHolder.PoratfolioIDParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.PoratfolioIDParameter])));
			parameters.Add(NordevioConstantsHolder.SymbolParameter, ConversionUtils.ToString(args[NordevioConstantsHolder.SymbolParameter]));
			parameters.Add(NordevioConstantsHolder.SideParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.SideParameter])));
			parameters.Add(NordevioConstantsHolder.QuantityParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.QuantityParameter])));
			parameters.Add(NordevioConstantsHolder.OrderTypeParameter, 1);
			parameters.Add(NordevioConstantsHolder.ValidityParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.ValidityParameter])));
			parameters.Add(NordevioConstantsHolder.PriceParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.PriceParameter])));
			parameters.Add(NordevioConstantsHolder.LimitPriceParameter, ConversionUtils.ToDouble(ConversionUtils.ToString(args[NordevioConstantsHolder.LimitPriceParameter])));
			parameters.Add(NordevioConstantsHolder.ConditionPriceParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.ConditionPriceParameter])));
			if (args.ContainsKey(NordevioConstantsHolder.OrderIDParameter))
			{
				parameters.Add(NordevioConstantsHolder.OrderIDParameter, ConversionUtils.ToString(args[NordevioConstantsHolder.OrderIDParameter]));
			}
			parameters.Add(NordevioConstantsHolder.DayOrderParameter, 0);
			Newtonsoft.Json.JsonSerializerSettings settings = new Newtonsoft.Json.JsonSerializerSettings();
			settings.StringEscapeHandling = StringEscapeHandling.EscapeNonAscii;
			request.PostData = JsonConvert.SerializeObject(parameters, settings);
			request.ExtraHeaders = new Dictionary<string, string>();
			request.ExtraHeaders.Add(NordevioConstantsHolder.LanguageHeader, NordevioLanguage);
			if (args.ContainsKey(NordevioConstantsHolder.BearerAuthorizationKey))
			{
				request.BearerAuthorization = ConversionUtils.ToString(args[NordevioConstantsHolder.BearerAuthorizationKey]);
			}
			string response = request.Send();
			if (string.IsNullOrEmpty(response))
			{
				return null;
			}
			// The reply is read as NordevioLoaderOrderUpdateResponse, a type distinct from both
			// the pre-confirmation and the add confirmation.
			return JsonConvert.DeserializeObject<NordevioLoaderOrderUpdateResponse>(response);
		}

		public NordevioLoaderOrderCancelResponse DeleteOrderHttpRequest(Dictionary<string, object> args)
		{
			string url = string.Format(NordevioConstantsHolder.DeleteOrderUrl, NordevioService.NordevioBaseUrl);
			HttpDataRequest request = new HttpDataRequest();
			request.RequestMethod = RequestMethod.POST;
			request.ContentType = RequestContentType.JSON;
			request.BaseURL = url;
			request.IgnoreExtraFields = true;
			// Only the place, customer and portfolio IDs are sent, each required and converted to
			// an integer. Other keys in args, such as symbol or quantity, are ignored, so an order
			// dictionary can be passed unchanged.
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add(NordevioConstantsHolder.PlaceIDParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.PlaceIDParameter])));
			parameters.Add(NordevioConstantsHolder.CustomerIDParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.CustomerIDParameter])));
			parameters.Add(NordevioConstantsHolder.PoratfolioIDParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.PoratfolioIDParameter])));
			Newtonsoft.Json.JsonSerializerSettings settings = new Newtonsoft.Json.JsonSerializerSettings();
			settings.StringEscapeHandling = StringEscapeHandling.EscapeNonAscii;
			request.PostData = JsonConvert.SerializeObject(parameters, settings);
			request.ExtraHeaders = new Dictionary<string, string>();
			request.ExtraHeaders.Add(NordevioConstantsHolder.LanguageHeader, NordevioLanguage);
			if (args.ContainsKey(NordevioConstantsHolder.BearerAuthorizationKey))
			{
				request.BearerAuthorization = ConversionUtils.ToString(args[NordevioConstantsHolder.BearerAuthorizationKey]);
			}
			string response = request.Send();
			if (string.IsNullOrEmpty(response))
			{
				return null;
			}
			return JsonConvert.DeserializeObject<NordevioLoaderOrderCancelResponse>(response);
		}

		public NordevioLoaderOrderRevertResponse RevertOrderHttpRequest(Dictionary<string, object> args)
		{
			// Same three-field body as DeleteOrderHttpRequest, sent to RevertOrderUrl. A
			// dictionary prepared for a cancel works here without changes.
			string url = string.Format(NordevioConstantsHolder.RevertOrderUrl, NordevioService.NordevioBaseUrl);
			HttpDataRequest request = new HttpDataRequest();
			request.RequestMethod = RequestMethod.POST;
			request.ContentType = RequestContentType.JSON;
			request.BaseURL = url;
			request.IgnoreExtraFields = true;
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add(NordevioConstantsHolder.PlaceIDParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.PlaceIDParameter])));
			parameters.Add(NordevioConstantsHolder.CustomerIDParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.CustomerIDParameter])));
			parameters.Add(NordevioConstantsHolder.PoratfolioIDParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.PoratfolioIDParameter])));
			Newtonsoft.Json.JsonSerializerSettings settings = new Newtonsoft.Json.JsonSerializerSettings();
			settings.StringEscapeHandling = StringEscapeHandling.EscapeNonAscii;
			request.PostData = JsonConvert.SerializeObject(parameters, settings);
			request.ExtraHeaders = new Dictionary<string, string>();
			request.ExtraHeaders.Add(NordevioConstantsHolder.LanguageHeader, NordevioLanguage);
			if (args.ContainsKey(NordevioConstantsHolder.BearerAuthorizationKey))
			{
				request.BearerAuthorization = ConversionUtils.ToString(args[NordevioConstantsHolder.BearerAuthorizationKey]);
			}
			string response = request.Send();
			if (string.IsNullOrEmpty(response))
			{
				return null;
			}
			// The reply is read as NordevioLoaderOrderRevertResponse; the request body gives no
			// way to tell a revert from a cancel except the URL.
			return JsonConvert.DeserializeObject<NordevioLoaderOrderRevertResponse>(response);
		}

		public NordevioLoaderOrderDetailsResponse GetOrderDetailsHttpRequest(Dictionary<string, object> args)
		{
			// Same three-field body as the cancel and revert requests, posted to
			// GetOrderDetailsUrl; any non-empty reply is parsed as order details.
			string url = string.Format(NordevioConstantsHolder.GetOrderDetailsUrl, NordevioService.NordevioBaseUrl);
			HttpDataRequest request = new HttpDataRequest();
			request.RequestMethod = RequestMethod.POST;
			request.ContentType = RequestContentType.JSON;
			request.BaseURL = url;
			request.IgnoreExtraFields = true;
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add(NordevioConstantsHolder.PlaceIDParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.PlaceIDParameter])));
			parameters.Add(NordevioConstantsHolder.CustomerIDParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.CustomerIDParameter])));
			parameters.Add(NordevioConstantsHolder.PoratfolioIDParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.PoratfolioIDParameter])));
			Newtonsoft.Json.JsonSerializerSettings settings = new Newtonsoft.Json.JsonSerializerSettings();
			settings.StringEscapeHandling = StringEscapeHandling.EscapeNonAscii;
			request.PostData = JsonConvert.SerializeObject(parameters, settings);
			request.ExtraHeaders = new Dictionary<string, string>();
			request.ExtraHeaders.Add(NordevioConstantsHolder.LanguageHeader, NordevioLanguage);
			if (args.ContainsKey(NordevioConstantsHolder.BearerAuthorizationKey))
			{
				request.BearerAuthorization = ConversionUtils.ToString(args[NordevioConstantsHolder.BearerAuthorizationKey]);
			}
			string response = request.Send();
			if (string.IsNullOrEmpty(response))
			{
				return null;
			}
			return JsonConvert.DeserializeObject<NordevioLoaderOrderDetailsResponse>(response);
		}

		public NordevioLoaderOrderCalculateResponse GetQuantityCanBuyHttpRequest(Dictionary<string, object> args)
		{
			string url = string.Format(NordevioConstantsHolder.CalculateOrderUrl, NordevioService.NordevioBaseUrl);
			HttpDataRequest request = new HttpDataRequest();
			request.RequestMethod = RequestMethod.POST;
			request.ContentType = RequestContentType.JSON;
			request.BaseURL = url;
			request.IgnoreExtraFields = true;
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			// Seven keys, all required. The side is read and written under CalculateSideParameter
			// rather than SideParameter, so args prepared for an order needs that extra key before
			// this call.
			parameters.Add(NordevioConstantsHolder.SymbolParameter, ConversionUtils.ToString(args[NordevioConstantsHolder.SymbolParameter]));
			parameters.Add(NordevioConstantsHolder.CalculateSideParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.CalculateSideParameter])));
			// Limit price stays a double here, as in the order bodies, while quantity is an
			// integer.
			parameters.Add(NordevioConstantsHolder.LimitPriceParameter, ConversionUtils.ToDouble(ConversionUtils.ToString(args[NordevioConstantsHolder.LimitPriceParameter])));
			parameters.Add(NordevioConstantsHolder.QuantityParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.QuantityParameter])));
			parameters.Add(NordevioConstantsHolder.CustomerIDParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.CustomerIDParameter])));
			// Commission goes through ToDecimal, the only decimal in any body of this class.
			// Json.NET writes a decimal as a plain JSON number, so a rate of 0.0015 appears as
			// 0.0015.
			parameters.Add(NordevioConstantsHolder.CommissionParameter, ConversionUtils.ToDecimal(ConversionUtils.ToString(args[NordevioConstantsHolder.CommissionParameter])));
			parameters.Add(NordevioConstantsHolder.PoratfolioIDParameter, ConversionUtils.ToInt(ConversionUtils.ToString(args[NordevioConstantsHolder.PoratfolioIDParameter])));
			Newtonsoft.Json.JsonSerializerSettings settings = new Newtonsoft.Json.JsonSerializerSettings();
			settings.StringEscapeHandling = StringEscapeHandling.EscapeNonAscii;
			request.PostData = JsonConvert.SerializeObject(parameters, settings);
			request.ExtraHeaders = new Dictionary<string, string>();
			request.ExtraHeaders.Add(NordevioConstantsHolder.LanguageHeader, NordevioLanguage);
			if (args.ContainsKey(NordevioConstantsHolder.BearerAuthorizationKey))
			{
				request.BearerAuthorization = ConversionUtils.ToString(args[NordevioConstantsHolder.BearerAuthorizationKey]);
			}
			string response = request.Send();
			if (string.IsNullOrEmpty(response))
			{
				return null;
			}
			// Any non-empty reply is parsed as NordevioLoaderOrderCalculateResponse; malformed
			// text throws rather than returning null.
			return JsonConvert.DeserializeObject<NordevioLoaderOrderCalculateResponse>(response);
		}
	}
}
