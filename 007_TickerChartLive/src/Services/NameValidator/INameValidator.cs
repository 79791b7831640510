/*
 * Checks whether a name is used, given an id, and builds the matching error text.
 */
namespace TickerChartLive.Services.NameValidator
{
	public interface INameValidator
	{
		bool IsNameIsUsed(string id, string name);
		string GetNameIsUsedErrorMessage(bool includeWhereItIsUsedIn);
	}
}
