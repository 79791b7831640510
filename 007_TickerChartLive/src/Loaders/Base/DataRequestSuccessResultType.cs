/*
 * Names six ways a request's success can be read from its response, numbered 0 to 5.
 */
namespace TickerChartLive.Loaders.Base
{
	public enum DataRequestSuccessResultType
	{
		#region Properties
		CAPITAL_SUCCESS_TRUE_FALSE,
		SUCCESS_TRUE_FALSE,
		IS_ARRAY_RESPONSE,
		IS_DICTIONARY_RESPONSE,
		IS_VALID_TRUE_FALSE,
		STRING_RESPONSE
		#endregion
	}
}
