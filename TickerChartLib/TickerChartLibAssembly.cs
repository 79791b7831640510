namespace TickerChartLib
{
	/// <summary>
	/// The chart library as an assembly of its own. Some drawings attach it before they first
	/// paint, so that the types they load by name from it resolve.
	/// </summary>
	public static class TickerChartLibAssembly
	{
		/// <summary>
		/// The library is compiled into the program's own assembly here, so its types always
		/// resolve and there is nothing to attach.
		/// </summary>
		public static void AttachAssembly()
		{
		}
	}
}
