/*
 * Listener receiving a generic column and whether it was added or updated.
 */
namespace TickerChartLive.Services.GenericColumn
{
	public interface IGenericColumnListener
	{
		void HandleGenericColumnOperationFired(GenericColumnInfo genericColumnInfo, GenericColumnOperationType operationType);
	}
}
