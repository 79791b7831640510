using System.Collections.Generic;
using System.Collections.Specialized;
using TickerChartLive.Services.TextTranslation;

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
		/// its own. The first commit holds no list for this base: it holds the columns that the
		/// program's screens read by a plain key, each with what its screen reads of it; a screen
		/// that also lists its columns by owner is its owner.
		/// </summary>
		protected virtual void InitAvailableColumns()
		{
			// The chart center's watchlist grid.
			_AvailableColumns.Add("Code", new AvailableColumnInfo(ColumnCategory.SymbolColumn, "Code", TcTextTranslation.ArabizingFormText("Code"), ColumnValueType.StringValue, ColumnValueFormat.StringValue, new List<ColumnOwner>(), 70));
			_AvailableColumns.Add("Description", new AvailableColumnInfo(ColumnCategory.SymbolColumn, "Description", TcTextTranslation.ArabizingFormText("Description"), ColumnValueType.StringValue, ColumnValueFormat.StringValue, new List<ColumnOwner>(), 160));
			_AvailableColumns.Add("Sector", new AvailableColumnInfo(ColumnCategory.SymbolColumn, "Sector", TcTextTranslation.ArabizingFormText("Sector"), ColumnValueType.StringValue, ColumnValueFormat.StringValue, new List<ColumnOwner>(), 160));
		}
	}
}
