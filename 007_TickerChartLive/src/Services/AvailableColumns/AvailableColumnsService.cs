/*
 * Holds one catalogue of grid column definitions, keyed by the string each screen gives its
 * columns, and builds it the first time Instance is read. The protected constructor creates an
 * empty OrderedDictionary and then calls the virtual InitAvailableColumns, which adds every entry
 * in a fixed order that the dictionary keeps. Keys compare case-sensitively, so "Symbol" and
 * "symbol", or "Last", "last" and "LAST", are separate entries for separate screens. Each entry
 * carries a category, its key, a caption (from TcTextTranslation.ArabizingFormText, or empty for
 * icon columns), a value type and format, the owners that list it and a width, and some also carry
 * a colour, a double-click window and a font. Almost every entry goes in with Add, which throws on
 * a key already present, so blocks that share keys depend on their order: the trade summary's loop
 * skips keys that already stand, and "Time" is assigned through the indexer so that it replaces an
 * earlier entry.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Services.AvailableColumns
{
	public partial class AvailableColumnsService
	{
		/// <summary>
		/// Cached instance; it stays null until the first read of Instance, and every later read
		/// returns this same object.
		/// </summary>
		private static AvailableColumnsService instance;

		/// <summary>
		/// Maps each column key (a string) to its AvailableColumnInfo in insertion order. It is
		/// protected so that a derived service's override of InitAvailableColumns can fill it.
		/// </summary>
		protected OrderedDictionary _AvailableColumns;

		/// <summary>
		/// Lazily built accessor. It always constructs AvailableColumnsService itself, not a
		/// derived type, so an override of InitAvailableColumns only takes effect for objects built
		/// through a derived class's own constructor.
		/// </summary>
		public static AvailableColumnsService Instance
		{
			get
			{
				// First read only: build the service, which also fills the catalogue; the result
				// is kept in the static field for all later reads.
				if (instance == null)
				{
					AvailableColumnsService.instance = new AvailableColumnsService();
				}
				return AvailableColumnsService.instance;
			}
		}
		/// <summary>
		/// Protected, so outside code goes through Instance while derived services can chain to it.
		/// Because InitAvailableColumns is virtual and called from here, an override runs before
		/// the derived class's constructor body, so it cannot rely on fields that body sets.
		/// </summary>
		protected AvailableColumnsService()
		{
			bw.ajz.adtl();
			// The dictionary has to exist before the next call, whose first statement adds to it;
			// reversing these two lines would fail on that first Add.
			this._AvailableColumns = new OrderedDictionary();
			// Filling comes last, so the service is never handed out with an empty catalogue once
			// construction returns.
			this.InitAvailableColumns();
		}

		/// <summary>
		/// Fills _AvailableColumns with the built-in columns. Each broker's service overrides it with
		/// its own. The first commit holds no list for this base; these are the columns that the
		/// program's screens read from it by a plain key, each with what its screen reads of it (a
		/// screen that also lists its columns by owner is their owner).
		/// </summary>
		protected virtual void InitAvailableColumns()
		{
			// The chart center's watchlist grid.
			_AvailableColumns.Add("Code", new AvailableColumnInfo(ColumnCategory.SymbolColumn, "Code", TcTextTranslation.ArabizingFormText("Code"), ColumnValueType.StringValue, ColumnValueFormat.StringValue, new List<ColumnOwner>(), 70));
			// Like "Code", this entry has an empty owner list, so it is reached by its key alone;
			// width 160 against the 70 of "Code".
			_AvailableColumns.Add("Description", new AvailableColumnInfo(ColumnCategory.SymbolColumn, "Description", TcTextTranslation.ArabizingFormText("Description"), ColumnValueType.StringValue, ColumnValueFormat.StringValue, new List<ColumnOwner>(), 160));
			// Its caption text "Sector" is also given to "CategoryName" and "SectorName" below, so
			// three keys show the same caption and differ only in the key each screen looks up.
			_AvailableColumns.Add("Sector", new AvailableColumnInfo(ColumnCategory.SymbolColumn, "Sector", TcTextTranslation.ArabizingFormText("Sector"), ColumnValueType.StringValue, ColumnValueFormat.StringValue, new List<ColumnOwner>(), 160));
			// The company grids of the watchlist editors (WatchlistContainerControl, EditWatchlistCompaniesDialog),
			// also read for the name column of the market trades and technical signals screens.
			_AvailableColumns.Add("Name", new AvailableColumnInfo(ColumnCategory.SymbolColumn, "Name", TcTextTranslation.ArabizingFormText("Company Name"), ColumnValueType.StringValue, ColumnValueFormat.StringValue, new List<ColumnOwner>(), 160));
			// Kept as its own key, not an alias of "Sector", because the editor grids look it up
			// under this exact string; Add would throw if either key were repeated.
			_AvailableColumns.Add("CategoryName", new AvailableColumnInfo(ColumnCategory.SymbolColumn, "CategoryName", TcTextTranslation.ArabizingFormText("Sector"), ColumnValueType.StringValue, ColumnValueFormat.StringValue, new List<ColumnOwner>(), 160));
			// A third key with the "Sector" caption and the same shape (symbol category, string
			// value, width 160).
			_AvailableColumns.Add("SectorName", new AvailableColumnInfo(ColumnCategory.SymbolColumn, "SectorName", TcTextTranslation.ArabizingFormText("Sector"), ColumnValueType.StringValue, ColumnValueFormat.StringValue, new List<ColumnOwner>(), 160));
			// The market financial report's indicator grids: the company and its value (QuoteRealTimeColumnKeys).
			_AvailableColumns.Add("Navigation_CompanyName", new AvailableColumnInfo(ColumnCategory.SymbolColumn, "Navigation_CompanyName", TcTextTranslation.ArabizingFormText("Company"), ColumnValueType.StringValue, ColumnValueFormat.StringValue, new List<ColumnOwner>(), 160));
			// The one numeric entry of this report's pair: a LastValueColumn with a number value
			// in DoubleValue format and width 80, where the company column before it is a symbol
			// column of strings.
			_AvailableColumns.Add("FinancialReport_Value", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "FinancialReport_Value", TcTextTranslation.ArabizingFormText("Value"), ColumnValueType.NumberValue, ColumnValueFormat.DoubleValue, new List<ColumnOwner>(), 80));
			// Its grouped indicators' grid (MarketFinancialDataAllFinancialIndicatorsControl.InitGridColumns):
			// the symbol, then the group's indicators under their keys (GetColumns), captioned by them.
			_AvailableColumns.Add("SymbolAndAbbr", new AvailableColumnInfo(ColumnCategory.SymbolColumn, "SymbolAndAbbr", TcTextTranslation.ArabizingFormText("Symbol"), ColumnValueType.StringValue, ColumnValueFormat.StringValue, new List<ColumnOwner>(), 80));
			// Each key is both the dictionary key and the text passed to ArabizingFormText, so its
			// caption is whatever that lookup returns for the raw key. Every one becomes a
			// LastValueColumn with a double number, width 100 and no owner. A key repeated in this
			// array, or already added above, would make Add throw.
			foreach (string key in new[] { "PeriodInterim_Cmn_PEBT_PP", "PeriodInterim_Cmn_SALES_NONE_PP", "PeriodInterim_Cmn_PBV_BVS", "PeriodInterim_Cmn_CCRT_CRAT", "PeriodInterim_Cmn_QKRT_CRAT", "PeriodInterim_Cmn_CASH_CRAT",
				"AnnOper_MAR_PTM", "AnnTot_ASS_TUR", "AnnTot_ASS_FFA", "AnnOper_DR_INVT", "AnnOper_VAT_INVT", "AnnTot_ASS_ACRP_SK_RTT", "AnnTot_ASS_ROA", "AnnEq_EY_REV", "AnnTot_ASS_CA_TRAT",
				"PeriodInterim_Cmn_ASS_REVN", "PeriodInterim_Cmn_CA_REVN", "PeriodInterim_Cmn_FA_REVN", "PeriodInterim_Cmn_DPR_TTM", "PeriodInterim_Cmn_DYT_TTM", "PeriodInterim_Cmn_NET_MARGIN_DIL_PTM", "PeriodInterim_Cmn_DPS_POAT_POAT",
				"PeriodInterim_Cmn_BASIC_PTM", "PeriodInterim_Cmn_DIL_PTM", "PeriodInterim_Cmn_BV_SALES", "AnnOper_DPS_D_COM_POAT", "AnnOper_RETAINED_RATE", "AnnOper_EPS_GROWTH_PERCENT" })
				_AvailableColumns.Add(key, new AvailableColumnInfo(ColumnCategory.LastValueColumn, key, TcTextTranslation.ArabizingFormText(key), ColumnValueType.NumberValue, ColumnValueFormat.DoubleValue, new List<ColumnOwner>(), 100));
			// The chart's company summary bar: the quote fields it shows (FieldNames), read by their keys
			// for their captions (its percent change is the market watch's PercentChange below).
			_AvailableColumns.Add("LastTradePrice", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "LastTradePrice", TcTextTranslation.ArabizingFormText("Last"), ColumnValueType.NumberValue, ColumnValueFormat.PriceValue, new List<ColumnOwner>(), 70));
			// The only entry of this block with an owner (MarketPreOpen). The pre-open block below
			// relies on this entry and does not add "Change" again, which Add would reject.
			_AvailableColumns.Add("Change", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "Change", TcTextTranslation.ArabizingFormText("Change"), ColumnValueType.NumberValue, ColumnValueFormat.PriceValue, new List<ColumnOwner>() { ColumnOwner.MarketPreOpen }, 70));
			// Captioned "Volume" like the market watch's "Volume" key below, but a separate key
			// with no owner; IntegerValue format, width 90.
			_AvailableColumns.Add("VolumeWithCurrency", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "VolumeWithCurrency", TcTextTranslation.ArabizingFormText("Volume"), ColumnValueType.NumberValue, ColumnValueFormat.IntegerValue, new List<ColumnOwner>(), 90));
			// The key is spelled as it stands and is distinct from "PreClosePrice" further down,
			// though both get the caption "Previous Close"; a screen looking up one spelling will
			// not find the other.
			_AvailableColumns.Add("PreviousClosPrice", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "PreviousClosPrice", TcTextTranslation.ArabizingFormText("Previous Close"), ColumnValueType.NumberValue, ColumnValueFormat.PriceValue, new List<ColumnOwner>(), 70));
			// Separate from the market watch's "High": this one has no owner and uses the short
			// constructor, so no colour, double-click window or font is passed.
			_AvailableColumns.Add("HighPrice", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "HighPrice", TcTextTranslation.ArabizingFormText("High"), ColumnValueType.NumberValue, ColumnValueFormat.PriceValue, new List<ColumnOwner>(), 70));
			// Counterpart of "HighPrice", with the same shape: price format, width 70, no owner.
			_AvailableColumns.Add("LowPrice", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "LowPrice", TcTextTranslation.ArabizingFormText("Low"), ColumnValueType.NumberValue, ColumnValueFormat.PriceValue, new List<ColumnOwner>(), 70));
			// A count, so IntegerValue format and the wider 90 used for volumes.
			_AvailableColumns.Add("AvgVolume", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "AvgVolume", TcTextTranslation.ArabizingFormText("Avg. Volume"), ColumnValueType.NumberValue, ColumnValueFormat.IntegerValue, new List<ColumnOwner>(), 90));
			// Separate from the market watch's "Open" below, with no owner and no colour argument.
			_AvailableColumns.Add("OpenPrice", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "OpenPrice", TcTextTranslation.ArabizingFormText("Open"), ColumnValueType.NumberValue, ColumnValueFormat.PriceValue, new List<ColumnOwner>(), 70));
			// IntegerValue format like the volumes, width 90.
			_AvailableColumns.Add("MarketCap", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "MarketCap", TcTextTranslation.ArabizingFormText("Market Cap"), ColumnValueType.NumberValue, ColumnValueFormat.IntegerValue, new List<ColumnOwner>(), 90));
			// The market watch: the columns of its default layout (clsMarketWatchProperties, with the
			// legacy names that its default keeps) and the four icon columns it adds by their keys. Its
			// symbol and name columns stand under the keys its static values are written to
			// (CompanyStaticValuesColumnID); the other screens read the captions of Symbol and CompanyName.
			var marketWatch = new List<ColumnOwner>() { ColumnOwner.MarketWatch };
			// Its quote values are also the fields that the user's formulas read by their keys (the
			// custom column editor and its field list, the filter's conditions).
			var quoteFields = new List<ColumnOwner>() { ColumnOwner.MarketWatch, ColumnOwner.CustomColumnDialog };
			// Essential column with no owner, read for its caption by screens that use the
			// capitalised key. It takes the long constructor: default colour, DetailedQuote on
			// double-click and AlwaysNumberFont. Keys compare case-sensitively, so it does not
			// collide with "symbol" on the next line.
			_AvailableColumns.Add("Symbol", new AvailableColumnInfo(ColumnCategory.EssentialColumn, "Symbol", TcTextTranslation.ArabizingFormText("Symbol"), ColumnValueType.StringValue, ColumnValueFormat.StringValue, new List<ColumnOwner>(), 70, ColumnColor.DefaultColor, TickerChartLive_Properties.ColumnDoubleClickWindow.DetailedQuote, ColumnFont.AlwaysNumberFont));
			// The market watch's own symbol entry: identical to "Symbol" except for the key and
			// the MarketWatch owner.
			_AvailableColumns.Add("symbol", new AvailableColumnInfo(ColumnCategory.EssentialColumn, "symbol", TcTextTranslation.ArabizingFormText("Symbol"), ColumnValueType.StringValue, ColumnValueFormat.StringValue, marketWatch, 70, ColumnColor.DefaultColor, TickerChartLive_Properties.ColumnDoubleClickWindow.DetailedQuote, ColumnFont.AlwaysNumberFont));
			// Narrowest of the block (40) and a number in IntegerValue format; a double-click
			// opens the chart, not the detailed quote.
			_AvailableColumns.Add("Trend", new AvailableColumnInfo(ColumnCategory.EssentialColumn, "Trend", TcTextTranslation.ArabizingFormText("Trend"), ColumnValueType.NumberValue, ColumnValueFormat.IntegerValue, marketWatch, 40, ColumnColor.DefaultColor, TickerChartLive_Properties.ColumnDoubleClickWindow.Chart, ColumnFont.Default));
			// Caption source for other screens; no owner, unlike "name" below.
			_AvailableColumns.Add("CompanyName", new AvailableColumnInfo(ColumnCategory.EssentialColumn, "CompanyName", TcTextTranslation.ArabizingFormText("Company Name"), ColumnValueType.StringValue, ColumnValueFormat.StringValue, new List<ColumnOwner>(), 160, ColumnColor.DefaultColor, TickerChartLive_Properties.ColumnDoubleClickWindow.DetailedQuote, ColumnFont.AlwaysNumberFont));
			// Owned by both the market watch and the human resources grid, which is why that
			// grid's block further down adds only its remaining columns.
			_AvailableColumns.Add("name", new AvailableColumnInfo(ColumnCategory.EssentialColumn, "name", TcTextTranslation.ArabizingFormText("Company Name"), ColumnValueType.StringValue, ColumnValueFormat.StringValue, new List<ColumnOwner>() { ColumnOwner.MarketWatch, ColumnOwner.CompanyHumanResourcesContentControl }, 160, ColumnColor.DefaultColor, TickerChartLive_Properties.ColumnDoubleClickWindow.DetailedQuote, ColumnFont.AlwaysNumberFont));
			// Owned by quoteFields, so it is listed by both the market watch and the custom column
			// editor, and coloured by price. The trade summary's loop later finds this key already
			// present and leaves this entry unchanged.
			_AvailableColumns.Add("Last", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "Last", TcTextTranslation.ArabizingFormText("Last"), ColumnValueType.NumberValue, ColumnValueFormat.PriceValue, quoteFields, 70, ColumnColor.PriceColor, TickerChartLive_Properties.ColumnDoubleClickWindow.Chart, ColumnFont.Default));
			// Captioned "Change", the same caption as the "Change" and "ChangePoint" keys, each
			// read by a different screen.
			_AvailableColumns.Add("NetChange", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "NetChange", TcTextTranslation.ArabizingFormText("Change"), ColumnValueType.NumberValue, ColumnValueFormat.PriceValue, quoteFields, 70, ColumnColor.PriceColor, TickerChartLive_Properties.ColumnDoubleClickWindow.Chart, ColumnFont.Default));
			// A double in DoubleValue format, not PriceValue, though it is coloured by price like
			// the prices around it.
			_AvailableColumns.Add("PercentChange", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "PercentChange", TcTextTranslation.ArabizingFormText("% Change"), ColumnValueType.NumberValue, ColumnValueFormat.DoubleValue, quoteFields, 70, ColumnColor.PriceColor, TickerChartLive_Properties.ColumnDoubleClickWindow.Chart, ColumnFont.Default));
			// Takes its own owner list rather than quoteFields, so the depth-by-order and pre-open
			// screens also list it. It opens company trades on double-click and is not
			// price-coloured.
			_AvailableColumns.Add("Volume", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "Volume", TcTextTranslation.ArabizingFormText("Volume"), ColumnValueType.NumberValue, ColumnValueFormat.IntegerValue, new List<ColumnOwner>() { ColumnOwner.MarketWatch, ColumnOwner.MarketDepthByOrder, ColumnOwner.MarketPreOpen, ColumnOwner.CustomColumnDialog }, 90, ColumnColor.DefaultColor, TickerChartLive_Properties.ColumnDoubleClickWindow.CompanyTrades, ColumnFont.Default));
			// Same shape as "Last": quoteFields owners, price format and colour, width 70, chart
			// on double-click.
			_AvailableColumns.Add("High", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "High", TcTextTranslation.ArabizingFormText("High"), ColumnValueType.NumberValue, ColumnValueFormat.PriceValue, quoteFields, 70, ColumnColor.PriceColor, TickerChartLive_Properties.ColumnDoubleClickWindow.Chart, ColumnFont.Default));
			// Same shape as "High".
			_AvailableColumns.Add("Low", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "Low", TcTextTranslation.ArabizingFormText("Low"), ColumnValueType.NumberValue, ColumnValueFormat.PriceValue, quoteFields, 70, ColumnColor.PriceColor, TickerChartLive_Properties.ColumnDoubleClickWindow.Chart, ColumnFont.Default));
			// Same shape as "High"; distinct from "OpenPrice" above.
			_AvailableColumns.Add("Open", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "Open", TcTextTranslation.ArabizingFormText("Open"), ColumnValueType.NumberValue, ColumnValueFormat.PriceValue, quoteFields, 70, ColumnColor.PriceColor, TickerChartLive_Properties.ColumnDoubleClickWindow.Chart, ColumnFont.Default));
			// Unlike its neighbours it uses DefaultColor, so it is not coloured by price; distinct
			// from "PreviousClosPrice" above.
			_AvailableColumns.Add("PreClosePrice", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "PreClosePrice", TcTextTranslation.ArabizingFormText("Previous Close"), ColumnValueType.NumberValue, ColumnValueFormat.PriceValue, quoteFields, 70, ColumnColor.DefaultColor, TickerChartLive_Properties.ColumnDoubleClickWindow.Chart, ColumnFont.Default));
			// Category AskColumn rather than LastValueColumn, and a double-click opens market
			// depth by price.
			_AvailableColumns.Add("Ask", new AvailableColumnInfo(ColumnCategory.AskColumn, "Ask", TcTextTranslation.ArabizingFormText("Ask"), ColumnValueType.NumberValue, ColumnValueFormat.PriceValue, quoteFields, 70, ColumnColor.PriceColor, TickerChartLive_Properties.ColumnDoubleClickWindow.MarketDepthByPrice, ColumnFont.Default));
			// Category BidColumn, otherwise the mirror of "Ask".
			_AvailableColumns.Add("Bid", new AvailableColumnInfo(ColumnCategory.BidColumn, "Bid", TcTextTranslation.ArabizingFormText("Bid"), ColumnValueType.NumberValue, ColumnValueFormat.PriceValue, quoteFields, 70, ColumnColor.PriceColor, TickerChartLive_Properties.ColumnDoubleClickWindow.MarketDepthByPrice, ColumnFont.Default));
			// Bid category with an integer volume, width 80, default colour.
			_AvailableColumns.Add("BidVol", new AvailableColumnInfo(ColumnCategory.BidColumn, "BidVol", TcTextTranslation.ArabizingFormText("Bid Volume"), ColumnValueType.NumberValue, ColumnValueFormat.IntegerValue, quoteFields, 80, ColumnColor.DefaultColor, TickerChartLive_Properties.ColumnDoubleClickWindow.MarketDepthByPrice, ColumnFont.Default));
			// Ask-side mirror of "BidVol".
			_AvailableColumns.Add("AskVol", new AvailableColumnInfo(ColumnCategory.AskColumn, "AskVol", TcTextTranslation.ArabizingFormText("Ask Volume"), ColumnValueType.NumberValue, ColumnValueFormat.IntegerValue, quoteFields, 80, ColumnColor.DefaultColor, TickerChartLive_Properties.ColumnDoubleClickWindow.MarketDepthByPrice, ColumnFont.Default));
			// Its own category, HistoricalHighAndLowColumn, shared only with "YearLow"; width 80.
			_AvailableColumns.Add("YearHigh", new AvailableColumnInfo(ColumnCategory.HistoricalHighAndLowColumn, "YearHigh", TcTextTranslation.ArabizingFormText("52 Week High"), ColumnValueType.NumberValue, ColumnValueFormat.PriceValue, quoteFields, 80, ColumnColor.DefaultColor, TickerChartLive_Properties.ColumnDoubleClickWindow.Chart, ColumnFont.Default));
			// Pair of "YearHigh", same category and shape.
			_AvailableColumns.Add("YearLow", new AvailableColumnInfo(ColumnCategory.HistoricalHighAndLowColumn, "YearLow", TcTextTranslation.ArabizingFormText("52 Week Low"), ColumnValueType.NumberValue, ColumnValueFormat.PriceValue, quoteFields, 80, ColumnColor.DefaultColor, TickerChartLive_Properties.ColumnDoubleClickWindow.Chart, ColumnFont.Default));
			// A count in IntegerValue format; double-click opens company trades like "Volume".
			_AvailableColumns.Add("TradesNo", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "TradesNo", TcTextTranslation.ArabizingFormText("Trades"), ColumnValueType.NumberValue, ColumnValueFormat.IntegerValue, quoteFields, 70, ColumnColor.DefaultColor, TickerChartLive_Properties.ColumnDoubleClickWindow.CompanyTrades, ColumnFont.Default));
			// Also IntegerValue, not DoubleValue, with width 90; its caption "Value" is shared
			// with several other keys.
			_AvailableColumns.Add("Value", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "Value", TcTextTranslation.ArabizingFormText("Value"), ColumnValueType.NumberValue, ColumnValueFormat.IntegerValue, quoteFields, 90, ColumnColor.DefaultColor, TickerChartLive_Properties.ColumnDoubleClickWindow.CompanyTrades, ColumnFont.Default));
			// String essential column of width 120, owned by the market watch alone; a
			// double-click opens the settings window.
			_AvailableColumns.Add("Notes", new AvailableColumnInfo(ColumnCategory.EssentialColumn, "Notes", TcTextTranslation.ArabizingFormText("Notes"), ColumnValueType.StringValue, ColumnValueFormat.StringValue, marketWatch, 120, ColumnColor.DefaultColor, TickerChartLive_Properties.ColumnDoubleClickWindow.settings, ColumnFont.AlwaysNumberFont));
			// Same shape as "Notes", but a double-click opens the alerts window.
			_AvailableColumns.Add("Alerts", new AvailableColumnInfo(ColumnCategory.EssentialColumn, "Alerts", TcTextTranslation.ArabizingFormText("Alerts"), ColumnValueType.StringValue, ColumnValueFormat.StringValue, marketWatch, 120, ColumnColor.DefaultColor, TickerChartLive_Properties.ColumnDoubleClickWindow.Alerts, ColumnFont.AlwaysNumberFont));
			// Empty caption and width 22: an icon column. It opens the same window as "Notes" on
			// double-click.
			_AvailableColumns.Add("colNotesValue", new AvailableColumnInfo(ColumnCategory.EssentialColumn, "colNotesValue", string.Empty, ColumnValueType.StringValue, ColumnValueFormat.StringValue, marketWatch, 22, ColumnColor.DefaultColor, TickerChartLive_Properties.ColumnDoubleClickWindow.settings, ColumnFont.AlwaysNumberFont));
			// Icon column matching "Alerts", with the same double-click window.
			_AvailableColumns.Add("colAlertsValue", new AvailableColumnInfo(ColumnCategory.EssentialColumn, "colAlertsValue", string.Empty, ColumnValueType.StringValue, ColumnValueFormat.StringValue, marketWatch, 22, ColumnColor.DefaultColor, TickerChartLive_Properties.ColumnDoubleClickWindow.Alerts, ColumnFont.AlwaysNumberFont));
			// The only NewsColumn entry; a double-click opens announcements.
			_AvailableColumns.Add("colNewsValue", new AvailableColumnInfo(ColumnCategory.NewsColumn, "colNewsValue", string.Empty, ColumnValueType.StringValue, ColumnValueFormat.StringValue, marketWatch, 22, ColumnColor.DefaultColor, TickerChartLive_Properties.ColumnDoubleClickWindow.Announcements, ColumnFont.AlwaysNumberFont));
			// The only FinancialInformationColumn entry; an icon column like the three above it.
			_AvailableColumns.Add("colColumnsWithAccumulatedLossesValue", new AvailableColumnInfo(ColumnCategory.FinancialInformationColumn, "colColumnsWithAccumulatedLossesValue", string.Empty, ColumnValueType.StringValue, ColumnValueFormat.StringValue, marketWatch, 22, ColumnColor.DefaultColor, TickerChartLive_Properties.ColumnDoubleClickWindow.settings, ColumnFont.AlwaysNumberFont));
			// The index analysis lists its columns by owner: the company (with its icon), the impact
			// on the index (its bar), the last price and the year-to-date progress, whose cells it
			// reads and fills by these keys (its second header row spans the four).
			var indexAnalysis = new List<ColumnOwner>() { ColumnOwner.IndexAnalysis };
			// Two owners, so both the index analysis and the pre-open list it; the pre-open block
			// relies on this entry instead of adding "Company" again.
			_AvailableColumns.Add("Company", new AvailableColumnInfo(ColumnCategory.EssentialColumn, "Company", TcTextTranslation.ArabizingFormText("Company"), ColumnValueType.StringValue, ColumnValueFormat.StringValue, new List<ColumnOwner>() { ColumnOwner.IndexAnalysis, ColumnOwner.MarketPreOpen }, 160, ColumnColor.DefaultColor, TickerChartLive_Properties.ColumnDoubleClickWindow.DetailedQuote, ColumnFont.AlwaysNumberFont));
			// Widest of the index analysis columns (140), a double with price colouring, so its
			// cells are coloured by their values like the prices.
			_AvailableColumns.Add("indexchange", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "indexchange", TcTextTranslation.ArabizingFormText("Index Impact"), ColumnValueType.NumberValue, ColumnValueFormat.DoubleValue, indexAnalysis, 140, ColumnColor.PriceColor, TickerChartLive_Properties.ColumnDoubleClickWindow.Chart, ColumnFont.Default));
			// A separate key from "Last" with the same caption, owned only by the index analysis.
			_AvailableColumns.Add("LastTrading", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "LastTrading", TcTextTranslation.ArabizingFormText("Last"), ColumnValueType.NumberValue, ColumnValueFormat.PriceValue, indexAnalysis, 70, ColumnColor.PriceColor, TickerChartLive_Properties.ColumnDoubleClickWindow.Chart, ColumnFont.Default));
			// A double in DoubleValue format, width 80, price-coloured.
			_AvailableColumns.Add("ProgressYTDPrcnt", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "ProgressYTDPrcnt", TcTextTranslation.ArabizingFormText("YTD %"), ColumnValueType.NumberValue, ColumnValueFormat.DoubleValue, indexAnalysis, 80, ColumnColor.PriceColor, TickerChartLive_Properties.ColumnDoubleClickWindow.Chart, ColumnFont.Default));
			// The historical liquidity grid creates its columns by key (InstantLiquidityVisibleColumns)
			// and reads their font and theme colour.
			foreach (string key in TickerChartLive.Services.InstantLiquidity.InstantLiquidityVisibleColumns.Instance.GetVisibleColumns(TickerChartLive_Properties.InstantLiquidity_Type.HistoricalLiquidity))
				_AvailableColumns.Add(key, new AvailableColumnInfo(ColumnCategory.LastValueColumn, key, TcTextTranslation.ArabizingFormText(key.Replace('_', ' ')), key == AvailableColumnsKeys.Time ? ColumnValueType.StringValue : ColumnValueType.NumberValue, key == AvailableColumnsKeys.Time ? ColumnValueFormat.StringValue : ColumnValueFormat.IntegerValue, new List<ColumnOwner>(), 80));
			// The detailed quote's market depth (TradingCompanySummaryMarketDepthControl) lists the
			// market-depth-by-order columns and shows the bid volume ("Volume" above), bid price, ask
			// price and ask volume, in that order.
			foreach (string key in new[] { "BidPrice", "AskPrice", "AskVolume" })
				_AvailableColumns.Add(key, new AvailableColumnInfo(ColumnCategory.LastValueColumn, key, TcTextTranslation.ArabizingFormText(key), ColumnValueType.NumberValue, key == "AskVolume" ? ColumnValueFormat.IntegerValue : ColumnValueFormat.PriceValue, new List<ColumnOwner>() { ColumnOwner.MarketDepthByOrder }, 90));
			// The financial statements' human resources grid lists its columns by owner: the name
			// ("name" above), the instant-quote icon ("metaData", drawn by the grid), position and
			// age, which its rows fill by key.
			var humanResources = new List<ColumnOwner>() { ColumnOwner.CompanyHumanResourcesContentControl };
			// Empty caption and width 22, built with the short constructor, so no colour, window
			// or font is passed. The humanResources list is handed to this entry and to "position"
			// and "age".
			_AvailableColumns.Add("metaData", new AvailableColumnInfo(ColumnCategory.EssentialColumn, "metaData", string.Empty, ColumnValueType.StringValue, ColumnValueFormat.StringValue, humanResources, 22));
			// Their captions come from the lowercase key text itself; "age" is stored as a string
			// value like "position". Both keys must be new at this point or Add throws.
			foreach (string key in new[] { "position", "age" })
				_AvailableColumns.Add(key, new AvailableColumnInfo(ColumnCategory.EssentialColumn, key, TcTextTranslation.ArabizingFormText(key), ColumnValueType.StringValue, ColumnValueFormat.StringValue, humanResources, 120));
			// The trades summary creates its columns by key (CompanyTradeSummaryVisibleColumns, which
			// gives their captions) and reads their caption, width and font; "Last" stands above.
			foreach (string key in TickerChartLive.Services.CompanyTradeSummary.CompanyTradeSummaryVisibleColumns.GetAllColumns())
				if (!_AvailableColumns.Contains(key))
					_AvailableColumns.Add(key, new AvailableColumnInfo(ColumnCategory.LastValueColumn, key, TickerChartLive.Services.CompanyTradeSummary.CompanyTradeSummaryVisibleColumns.GetColumnCaption(key), ColumnValueType.NumberValue, ColumnValueFormat.IntegerValue, new List<ColumnOwner>(), 90));
			// The instant liquidity creates its columns by key (InstantLiquidityVisibleColumns); the
			// in and out ones stand above.
			foreach (string key in new[] { "Date", "Diff", "LiquidityBar" })
				_AvailableColumns.Add(key, new AvailableColumnInfo(ColumnCategory.LastValueColumn, key, TcTextTranslation.ArabizingFormText(key), key == "Date" ? ColumnValueType.StringValue : ColumnValueType.NumberValue, key == "Date" ? ColumnValueFormat.StringValue : ColumnValueFormat.IntegerValue, new List<ColumnOwner>(), 90));
			// The market scope's grid (MarketScopeScreen.InitGrid, widths in twelfths as its DoResize
			// gives them): the alarm's mark, its time, the symbol, the company and the alarm.
			var marketScope = new List<ColumnOwner>() { ColumnOwner.MarketScope };
			// Captions here follow the screen's column order (mark, time, symbol, company, alarm)
			// rather than the keys: this key holds the mark, so its caption is empty and its width
			// is 60.
			_AvailableColumns.Add("MarketAlarm_DateTime", new AvailableColumnInfo(ColumnCategory.EssentialColumn, "MarketAlarm_DateTime", string.Empty, ColumnValueType.StringValue, ColumnValueFormat.StringValue, marketScope, 60, ColumnColor.DefaultColor, TickerChartLive_Properties.ColumnDoubleClickWindow.settings, ColumnFont.AlwaysNumberFont));
			// Holds the time column, captioned "Time" though its key says symbol; the key stays
			// spelled as it stands because the screen looks its cells up by this exact string.
			_AvailableColumns.Add("MarketAlarm_LongTrunRawSymbol", new AvailableColumnInfo(ColumnCategory.EssentialColumn, "MarketAlarm_LongTrunRawSymbol", TcTextTranslation.ArabizingFormText("Time"), ColumnValueType.StringValue, ColumnValueFormat.StringValue, marketScope, 120));
			// Captioned "Symbol"; a double-click opens the chart.
			_AvailableColumns.Add("MarketAlarm_LongTurnSymbol", new AvailableColumnInfo(ColumnCategory.EssentialColumn, "MarketAlarm_LongTurnSymbol", TcTextTranslation.ArabizingFormText("Symbol"), ColumnValueType.StringValue, ColumnValueFormat.StringValue, marketScope, 120, ColumnColor.DefaultColor, TickerChartLive_Properties.ColumnDoubleClickWindow.Chart, ColumnFont.AlwaysNumberFont));
			// A double-click opens the detailed quote, as for the other company name columns.
			_AvailableColumns.Add("MarketAlarm_Company", new AvailableColumnInfo(ColumnCategory.EssentialColumn, "MarketAlarm_Company", TcTextTranslation.ArabizingFormText("Company Name"), ColumnValueType.StringValue, ColumnValueFormat.StringValue, marketScope, 120, ColumnColor.DefaultColor, TickerChartLive_Properties.ColumnDoubleClickWindow.DetailedQuote, ColumnFont.AlwaysNumberFont));
			// Width 310, the widest of the block; together the five widths come to 60 + 120 + 120
			// + 120 + 310 = 730.
			_AvailableColumns.Add("MarketAlarm_Action", new AvailableColumnInfo(ColumnCategory.EssentialColumn, "MarketAlarm_Action", TcTextTranslation.ArabizingFormText("Alarm"), ColumnValueType.StringValue, ColumnValueFormat.StringValue, marketScope, 310, ColumnColor.DefaultColor, TickerChartLive_Properties.ColumnDoubleClickWindow.settings, ColumnFont.AlwaysNumberFont));
			// The big trades' grid (BigTradesScreen.InitGrid, its keys in KeysAQ; its Symbol and Name
			// stand with the market watch's and the watchlists').
			var bigTrades = new List<ColumnOwner>() { ColumnOwner.BigTrades };
			// Lowercase "time" is a separate key from "Time" and "TIME", so the big trades,
			// technical signals and time and sales each get their own entry.
			_AvailableColumns.Add("time", new AvailableColumnInfo(ColumnCategory.EssentialColumn, "time", TcTextTranslation.ArabizingFormText("Time"), ColumnValueType.StringValue, ColumnValueFormat.StringValue, bigTrades, 70));
			// Integer volume, width 90, owned only by the big trades.
			_AvailableColumns.Add("LastVolume", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "LastVolume", TcTextTranslation.ArabizingFormText("Volume"), ColumnValueType.NumberValue, ColumnValueFormat.IntegerValue, bigTrades, 90));
			// Lowercase key, distinct from "Last" and "LAST"; this constructor passes a colour
			// (PriceColor) but no double-click window or font.
			_AvailableColumns.Add("last", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "last", TcTextTranslation.ArabizingFormText("Last"), ColumnValueType.NumberValue, ColumnValueFormat.PriceValue, bigTrades, 70, ColumnColor.PriceColor));
			// Integer value in IntegerValue format, width 90.
			_AvailableColumns.Add("LastValue", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "LastValue", TcTextTranslation.ArabizingFormText("Value"), ColumnValueType.NumberValue, ColumnValueFormat.IntegerValue, bigTrades, 90));
			// Shared by the big trades and the time and sales, so the time and sales block does
			// not add "SPLIT" again.
			_AvailableColumns.Add("SPLIT", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "SPLIT", TcTextTranslation.ArabizingFormText("Split"), ColumnValueType.NumberValue, ColumnValueFormat.DoubleValue, new List<ColumnOwner>() { ColumnOwner.BigTrades, ColumnOwner.CompanyTrades }, 60));
			// The market trades' split column (MarketTradesScreen.InitGrid keys it "Sect").
			_AvailableColumns.Add("Sect", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "Sect", TcTextTranslation.ArabizingFormText("Split"), ColumnValueType.NumberValue, ColumnValueFormat.DoubleValue, new List<ColumnOwner>() { ColumnOwner.MarketTrades }, 50));
			// Empty caption, width 30: an arrow mark stored as a string, whereas the time and
			// sales' "DOWN_UP" is a number.
			_AvailableColumns.Add("UpDownSymbol", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "UpDownSymbol", string.Empty, ColumnValueType.StringValue, ColumnValueFormat.StringValue, bigTrades, 30));
			// String column of width 60.
			_AvailableColumns.Add("state", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "state", TcTextTranslation.ArabizingFormText("State"), ColumnValueType.StringValue, ColumnValueFormat.StringValue, bigTrades, 60));
			// The pre-open's grid (MarketPreOpenScreen.InitGrid lists its owner's columns; its keys in
			// GridColumnKey; Change, Volume and Company stand above with their other owners).
			var preOpen = new List<ColumnOwner>() { ColumnOwner.MarketPreOpen };
			// Symbol column for the pre-open; a double-click opens the chart, unlike the market
			// watch's symbol, which opens the detailed quote.
			_AvailableColumns.Add("CompanySymbol", new AvailableColumnInfo(ColumnCategory.EssentialColumn, "CompanySymbol", TcTextTranslation.ArabizingFormText("Symbol"), ColumnValueType.StringValue, ColumnValueFormat.StringValue, preOpen, 80, ColumnColor.DefaultColor, TickerChartLive_Properties.ColumnDoubleClickWindow.Chart, ColumnFont.AlwaysNumberFont));
			// Captioned "Expected Price"; price format and colour.
			_AvailableColumns.Add("Price", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "Price", TcTextTranslation.ArabizingFormText("Expected Price"), ColumnValueType.NumberValue, ColumnValueFormat.PriceValue, preOpen, 80, ColumnColor.PriceColor));
			// Price-coloured close, width 70.
			_AvailableColumns.Add("Close", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "Close", TcTextTranslation.ArabizingFormText("Close"), ColumnValueType.NumberValue, ColumnValueFormat.PriceValue, preOpen, 70, ColumnColor.PriceColor));
			// Captioned "Last" like the market watch's "Last" but a separate key.
			_AvailableColumns.Add("LastPrice", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "LastPrice", TcTextTranslation.ArabizingFormText("Last"), ColumnValueType.NumberValue, ColumnValueFormat.PriceValue, preOpen, 70, ColumnColor.PriceColor));
			// A double in DoubleValue format, width 80.
			_AvailableColumns.Add("ChangePercent", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "ChangePercent", TcTextTranslation.ArabizingFormText("% Change"), ColumnValueType.NumberValue, ColumnValueFormat.DoubleValue, preOpen, 80, ColumnColor.PriceColor));
			// A double, width 90, price-coloured.
			_AvailableColumns.Add("ChangeSinceTheOpen", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "ChangeSinceTheOpen", TcTextTranslation.ArabizingFormText("Change since the open"), ColumnValueType.NumberValue, ColumnValueFormat.DoubleValue, preOpen, 90, ColumnColor.PriceColor));
			// Integer value, width 90, no colour argument.
			_AvailableColumns.Add("TotalBuyTradesValue", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "TotalBuyTradesValue", TcTextTranslation.ArabizingFormText("Buy Value"), ColumnValueType.NumberValue, ColumnValueFormat.IntegerValue, preOpen, 90));
			// Sell-side counterpart of "TotalBuyTradesValue".
			_AvailableColumns.Add("TotalSaleTradesValue", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "TotalSaleTradesValue", TcTextTranslation.ArabizingFormText("Sell Value"), ColumnValueType.NumberValue, ColumnValueFormat.IntegerValue, preOpen, 90));
			// The market movers' grid (MarketReports_VisibleColumns.GetAllColumns, its keys in
			// MarketReportColumns; its Symbol, Name, LastPrice, ChangePercent, Volume and Value stand
			// above).
			var movers = new List<ColumnOwner>();
			// movers is an empty list, so "ChangePoint" and "Trades" carry no owner, as if each
			// had been given a new List; both entries receive that one list object.
			_AvailableColumns.Add("ChangePoint", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "ChangePoint", TcTextTranslation.ArabizingFormText("Change"), ColumnValueType.NumberValue, ColumnValueFormat.PriceValue, movers, 70, ColumnColor.PriceColor));
			// Distinct from the market watch's "TradesNo"; the same caption, "Trades", under
			// another key.
			_AvailableColumns.Add("Trades", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "Trades", TcTextTranslation.ArabizingFormText("Trades"), ColumnValueType.NumberValue, ColumnValueFormat.IntegerValue, movers, 70));
			// The technical signals' grid (TechnicalSignalsScreen.InitGrid; its Symbol and Name stand
			// above): the signal's mark, time (the historical liquidity's Time, above, takes this
			// one's owner), signal and chart.
			var technicalSignals = new List<ColumnOwner>() { ColumnOwner.TechnicalSignals };
			// Empty caption and width 30 for the signal's mark.
			_AvailableColumns.Add("Actions", new AvailableColumnInfo(ColumnCategory.EssentialColumn, "Actions", string.Empty, ColumnValueType.StringValue, ColumnValueFormat.StringValue, technicalSignals, 30));
			// Assigned through the indexer instead of Add: if an entry under "Time" already stands
			// (the historical liquidity loop adds one when its key is AvailableColumnsKeys.Time),
			// OrderedDictionary replaces its value and keeps its earlier position; if not, the
			// entry is appended. Add would throw in the first case.
			_AvailableColumns["Time"] = (new AvailableColumnInfo(ColumnCategory.EssentialColumn, "Time", TcTextTranslation.ArabizingFormText("Time"), ColumnValueType.StringValue, ColumnValueFormat.StringValue, technicalSignals, 110));
			// Width 250, the widest of this grid; a double-click opens settings.
			_AvailableColumns.Add("Signal", new AvailableColumnInfo(ColumnCategory.EssentialColumn, "Signal", TcTextTranslation.ArabizingFormText("Signal"), ColumnValueType.StringValue, ColumnValueFormat.StringValue, technicalSignals, 250, ColumnColor.DefaultColor, TickerChartLive_Properties.ColumnDoubleClickWindow.settings, ColumnFont.AlwaysNumberFont));
			// This constructor passes a colour and a double-click window (the chart) but no font.
			_AvailableColumns.Add("Chart", new AvailableColumnInfo(ColumnCategory.EssentialColumn, "Chart", TcTextTranslation.ArabizingFormText("Chart"), ColumnValueType.StringValue, ColumnValueFormat.StringValue, technicalSignals, 60, ColumnColor.DefaultColor, TickerChartLive_Properties.ColumnDoubleClickWindow.Chart));
			// The time and sales' grid (CompanyTradesScreen.InitGrid; its SPLIT stands with the big
			// trades').
			var companyTrades = new List<ColumnOwner>() { ColumnOwner.CompanyTrades };
			// Uppercase key, separate from "Time" and "time".
			_AvailableColumns.Add("TIME", new AvailableColumnInfo(ColumnCategory.EssentialColumn, "TIME", TcTextTranslation.ArabizingFormText("Time"), ColumnValueType.StringValue, ColumnValueFormat.StringValue, companyTrades, 80));
			// Separate from the big trades' "LastVolume", with the same caption and width.
			_AvailableColumns.Add("LASTVOLUME", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "LASTVOLUME", TcTextTranslation.ArabizingFormText("Volume"), ColumnValueType.NumberValue, ColumnValueFormat.IntegerValue, companyTrades, 90));
			// Separate from "Last" and "last"; price-coloured through the constructor that takes
			// only a colour.
			_AvailableColumns.Add("LAST", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "LAST", TcTextTranslation.ArabizingFormText("Last"), ColumnValueType.NumberValue, ColumnValueFormat.PriceValue, companyTrades, 70, ColumnColor.PriceColor));
			// Integer value, width 90.
			_AvailableColumns.Add("LASTVALUE", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "LASTVALUE", TcTextTranslation.ArabizingFormText("Value"), ColumnValueType.NumberValue, ColumnValueFormat.IntegerValue, companyTrades, 90));
			// Empty caption and width 30; a number in IntegerValue format, where the big trades'
			// mark is a string.
			_AvailableColumns.Add("DOWN_UP", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "DOWN_UP", string.Empty, ColumnValueType.NumberValue, ColumnValueFormat.IntegerValue, companyTrades, 30));
			// Captioned "State" under another key, a string of width 80.
			_AvailableColumns.Add("ODDLOT", new AvailableColumnInfo(ColumnCategory.LastValueColumn, "ODDLOT", TcTextTranslation.ArabizingFormText("State"), ColumnValueType.StringValue, ColumnValueFormat.StringValue, companyTrades, 80));
			// The market depth by order's grid (MarketDepthByOrderScreen.InitGrid lists its owner's
			// columns; side by side the bid's two and the ask's two in this order, vertically N and V).
			var depthByOrder = new List<ColumnOwner>() { ColumnOwner.MarketDepthByOrder };
			// Captions come from the key: "Bid Orders Count" ends with "Count" and "N" is matched
			// by name, so both get "Count"; "Bid Orders Volume", "Ask Orders Volume" and "V" fall
			// to "Volume". Every one is an integer, width 90, owned by depth by order.
			foreach (string key in new[] { "Bid Orders Count", "Bid Orders Volume", "Ask Orders Volume", "Ask Orders Count", "N", "V" })
				_AvailableColumns.Add(key, new AvailableColumnInfo(ColumnCategory.LastValueColumn, key, TcTextTranslation.ArabizingFormText(key.EndsWith("Count") || key == "N" ? "Count" : "Volume"), ColumnValueType.NumberValue, ColumnValueFormat.IntegerValue, depthByOrder, 90));
			// The back-testing strategies screen (StrategyBackTestingStrategyScreen.PublishBulkRealTimeData
			// writes its cells by these keys; its symbol stands above): the alerts mark, the strategy and
			// its results.
			var strategies = new List<ColumnOwner>() { ColumnOwner.StrategyBackTestingStrategy };
			// Empty caption and width 22 for the alerts mark.
			_AvailableColumns.Add("column_alerts", new AvailableColumnInfo(ColumnCategory.EssentialColumn, "column_alerts", string.Empty, ColumnValueType.StringValue, ColumnValueFormat.StringValue, strategies, 22));
			// Captioned "Strategy", width 200.
			_AvailableColumns.Add("title", new AvailableColumnInfo(ColumnCategory.EssentialColumn, "title", TcTextTranslation.ArabizingFormText("Strategy"), ColumnValueType.StringValue, ColumnValueFormat.StringValue, strategies, 200));
			// Distinct from "CompanyName" by case and underscore, so it does not collide with the
			// market watch's caption entry.
			_AvailableColumns.Add("Company_name", new AvailableColumnInfo(ColumnCategory.EssentialColumn, "Company_name", TcTextTranslation.ArabizingFormText("Company Name"), ColumnValueType.StringValue, ColumnValueFormat.StringValue, strategies, 160));
			// Each caption is the key with underscores turned into spaces, then translated:
			// "Net_Profit" becomes "Net Profit", while "CAR" passes through unchanged. Every
			// result is a double, width 90, owned by the strategies screen.
			foreach (string key in new[] { "Total_Transactions", "Win_Transactions", "Loss_Transactions", "Initial_Capital", "Current_Capital", "Net_Profit", "Absolute_Performance", "Index_Performance", "BuyAndHold_Performance", "Strategy_Market_Performance", "Strategy_BuyAntHold_Performance", "Avg_Bars_Held", "Expectancy", "Payoff_Ratio", "Profit_Factor", "CAR", "Strategy_Companies_Count" })
				_AvailableColumns.Add(key, new AvailableColumnInfo(ColumnCategory.LastValueColumn, key, TcTextTranslation.ArabizingFormText(key.Replace('_', ' ')), ColumnValueType.NumberValue, ColumnValueFormat.DoubleValue, strategies, 90));
			// The market depth by price's grid (MarketDepthByPriceScreen.InitGrid: side by side the bid's
			// number, volume and price, then the ask's price, volume and number; vertically three).
			var depthByPrice = new List<ColumnOwner>() { ColumnOwner.MarketDepthByPrice };
			// The caption and format are chosen from the key. "col_bidPrice" and "col_askPrice"
			// end with "Price" and get "Price" and PriceValue. "col_price" is matched by name,
			// because the case-sensitive EndsWith("Price") misses its lowercase ending.
			// "col_bidVol", "col_sellVol" and "col_vol" get "Volume". "col_bidNumber",
			// "col_askNumber" and "col_number" fall through to "Count". Everything but the three
			// price keys is an integer.
			foreach (string key in new[] { "col_bidNumber", "col_bidVol", "col_bidPrice", "col_askPrice", "col_sellVol", "col_askNumber", "col_number", "col_price", "col_vol" })
				_AvailableColumns.Add(key, new AvailableColumnInfo(ColumnCategory.LastValueColumn, key, TcTextTranslation.ArabizingFormText(key.EndsWith("Price") || key == "col_price" ? "Price" : key.EndsWith("Vol") || key == "col_vol" ? "Volume" : "Count"), ColumnValueType.NumberValue, key.EndsWith("Price") || key == "col_price" ? ColumnValueFormat.PriceValue : ColumnValueFormat.IntegerValue, depthByPrice, 90));
			// The free column editor's grid of values (NewFreeColumnControl.InitFreeColumnsGrid reads these
			// keys' captions and widths): the company's symbol and name and its text or numeric value.
			_AvailableColumns.Add("SymbolCol", new AvailableColumnInfo(ColumnCategory.SymbolColumn, "SymbolCol", TcTextTranslation.ArabizingFormText("Symbol"), ColumnValueType.StringValue, ColumnValueFormat.StringValue, new List<ColumnOwner>(), 180));
			// Width 180 here and 286 for "CompanyCol", wider than the other symbol columns.
			_AvailableColumns.Add("CompanyCol", new AvailableColumnInfo(ColumnCategory.SymbolColumn, "CompanyCol", TcTextTranslation.ArabizingFormText("Company Name"), ColumnValueType.StringValue, ColumnValueFormat.StringValue, new List<ColumnOwner>(), 286));
			// Category FreeColumn, holding the text value as a string.
			_AvailableColumns.Add("FreeColumnTextCol", new AvailableColumnInfo(ColumnCategory.FreeColumn, "FreeColumnTextCol", TcTextTranslation.ArabizingFormText("Value"), ColumnValueType.StringValue, ColumnValueFormat.StringValue, new List<ColumnOwner>(), 120));
			// Same key shape and caption as the text column, but a number in DoubleValue format,
			// so the editor can hold numeric values in it.
			_AvailableColumns.Add("FreeColumnPercentCol", new AvailableColumnInfo(ColumnCategory.FreeColumn, "FreeColumnPercentCol", TcTextTranslation.ArabizingFormText("Value"), ColumnValueType.NumberValue, ColumnValueFormat.DoubleValue, new List<ColumnOwner>(), 120));
		}
	}
}
