/*
 * Column operation kinds: Add is 0 and Update is 1.
 */
namespace TickerChartLive.Services.GenericColumn
{
	public enum GenericColumnOperationType
	{
		Add,
		Update
	}
}
