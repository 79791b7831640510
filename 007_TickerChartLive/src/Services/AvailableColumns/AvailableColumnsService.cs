using System.Collections.Specialized;

namespace TickerChartLive.Services.AvailableColumns
{
	public partial class AvailableColumnsService
	{
		private static AvailableColumnsService instance;

		protected OrderedDictionary _AvailableColumns;

		public static AvailableColumnsService Instance
		{
			get
			{
				// Built on first access; every later call returns that same instance.
				if (instance == null)
				{
					AvailableColumnsService.instance = new AvailableColumnsService();
				}
				return AvailableColumnsService.instance;
			}
		}
		protected AvailableColumnsService()
		{
			bw.ajz.adtl();
			// Created before InitAvailableColumns runs, because that call fills it; insertion
			// order is kept as the column order.
			this._AvailableColumns = new OrderedDictionary();
			this.InitAvailableColumns();
		}

		/// <summary>
		/// Fills _AvailableColumns with the built-in columns. Each broker's service overrides it with
		/// its own; the first commit holds no list for this base, so it adds none.
		/// </summary>
		protected virtual void InitAvailableColumns()
		{
		}
	}
}
