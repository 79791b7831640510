/*
 * Defines the columns that the SeldaBex holdings grid and orders grid can show. The definitions
 * are kept in one lazily created shared instance. InitAvailableColumns fills the inherited
 * _AvailableColumns collection, keyed by column name. Each entry records its category, an
 * identifier string, a translated header, its value type and format, the grid that owns it, a
 * numeric size, and, for some entries, a color, a double-click window and a font.
 */
using System;
using System.Collections.Generic;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Services.Trading.SeldaBex
{
    /// <summary>
    /// Column catalogue for the SeldaBex trading grids, built on top of the shared
    /// AvailableColumnsService base.
    /// </summary>
    public class SeldaBexAvailableColumns : AvailableColumnsService
    {
        /// <summary>
        /// Holds the shared instance; it stays null until Instance is first read.
        /// </summary>
        private static SeldaBexAvailableColumns instance;

        /// <summary>
        /// Returns the one shared catalogue, creating it on first access so later calls reuse the
        /// same object.
        /// </summary>
        public static SeldaBexAvailableColumns Instance
        {
            get
            {
                // The object is only built when no instance exists yet, so every later read
                // returns the first one created.
                if (instance == null)
                {
                    instance = new SeldaBexAvailableColumns();
                }

                return instance;
            }
        }

        /// <summary>
        /// Adds eleven holdings columns, then twelve orders columns, each under a distinct string
        /// key.
        /// </summary>
        protected override void InitAvailableColumns()
        {

            // Arguments in order: category, identifier string, header text from ArabizingFormText
            // with a key and a number, value type, value format, owner list, then a numeric value
            // that is 80 here and 180 or 95 on a few entries.
            this._AvailableColumns.Add("AVAILABLE", new AvailableColumnInfo(ColumnCategory.Others, "GAGAvailableAvailable", TcTextTranslation.ArabizingFormText("AVAILABLE", 309), ColumnValueType.Number, ColumnValueFormat.String, new List<ColumnOwner>() { ColumnOwner.SeldaBexMyPortfolio }, 80));
            // This uses the longer overload, which also passes a color, a double-click target and
            // ColumnFont.AlwaysNumberFont; EXECUTEDQUANTITY below is the only other entry that
            // uses it.
            this._AvailableColumns.Add("AVGPRICE", new AvailableColumnInfo(ColumnCategory.Others, "GUGAvailableAvgPrice", TcTextTranslation.ArabizingFormText("AVGPRICE", 3), ColumnValueType.Number, ColumnValueFormat.String, new List<ColumnOwner>() { ColumnOwner.SeldaBexMyPortfolio }, 80, ColumnColor.DefaultColor, TickerChartLive_Properties.ColumnDoubleClickWindow.Instrument, ColumnFont.AlwaysNumberFont));
            // The header reuses the "MARKETVALUE" translation key with the number 14, while the
            // MARKETVALUE column uses 5, so the two headers come from different entries under the
            // same key.
            this._AvailableColumns.Add("EQUITYWITHLOANVALUE", new AvailableColumnInfo(ColumnCategory.Others, "GDRGavailableEQUITYWITHLOANVALUE", TcTextTranslation.ArabizingFormText("MARKETVALUE", 14), ColumnValueType.Number, ColumnValueFormat.String, new List<ColumnOwner>() { ColumnOwner.SeldaBexMyPortfolio }, 180));
            this._AvailableColumns.Add("MARKETPRICE", new AvailableColumnInfo(ColumnCategory.Others, "GDRGavailableMARKETPRICE", TcTextTranslation.ArabizingFormText("MARKETPRICE", 4), ColumnValueType.Number, ColumnValueFormat.String, new List<ColumnOwner>() { ColumnOwner.SeldaBexMyPortfolio }, 80));
            this._AvailableColumns.Add("MARKETVALUE", new AvailableColumnInfo(ColumnCategory.Others, "GDRGavailableMARKETVALUE", TcTextTranslation.ArabizingFormText("MARKETVALUE", 5), ColumnValueType.Number, ColumnValueFormat.String, new List<ColumnOwner>() { ColumnOwner.SeldaBexMyPortfolio }, 80));
            // MARGINVALUE and PNL are the holdings columns passed ColumnColor.PriceColor.
            // PORTFOLIOPERCENT is passed DefaultColor explicitly.
            this._AvailableColumns.Add("MARGINVALUE", new AvailableColumnInfo(ColumnCategory.Others, "GDRGavailableMARGINVALUE", TcTextTranslation.ArabizingFormText("MARGINVALUE", 6), ColumnValueType.Number, ColumnValueFormat.String, new List<ColumnOwner>() { ColumnOwner.SeldaBexMyPortfolio }, 80, ColumnColor.PriceColor));
            this._AvailableColumns.Add("PORTFOLIOPERCENT", new AvailableColumnInfo(ColumnCategory.Others, "GDRGavailablePORTFOLIOPERCENT", TcTextTranslation.ArabizingFormText("PORTFOLIOPERCENT", 8), ColumnValueType.Number, ColumnValueFormat.String, new List<ColumnOwner>() { ColumnOwner.SeldaBexMyPortfolio }, 80, ColumnColor.DefaultColor));
            this._AvailableColumns.Add("PNL", new AvailableColumnInfo(ColumnCategory.Others, "GDRGavailablePNL", TcTextTranslation.ArabizingFormText("PNL", 7), ColumnValueType.Number, ColumnValueFormat.String, new List<ColumnOwner>() { ColumnOwner.SeldaBexMyPortfolio }, 80, ColumnColor.PriceColor));
            this._AvailableColumns.Add("RAWPRICE", new AvailableColumnInfo(ColumnCategory.Others, "GUAvailableRawPrice", TcTextTranslation.ArabizingFormText("RAWPRICE", 9), ColumnValueType.Number, ColumnValueFormat.String, new List<ColumnOwner>() { ColumnOwner.SeldaBexMyPortfolio }, 80));
            this._AvailableColumns.Add("ROE", new AvailableColumnInfo(ColumnCategory.Others, "GUAvailableROE", TcTextTranslation.ArabizingFormText("ROE", 10), ColumnValueType.Number, ColumnValueFormat.String, new List<ColumnOwner>() { ColumnOwner.SeldaBexMyPortfolio }, 80));
            // This is the only holdings column typed String with Text format, and its 95 differs
            // from the 80 used by its neighbours.
            this._AvailableColumns.Add("InstrumentCodeOrder", new AvailableColumnInfo(ColumnCategory.Others, "GAG2AvailableSYMBOL", TcTextTranslation.ArabizingFormText("InstrumentCode", 15), ColumnValueType.String, ColumnValueFormat.Text, new List<ColumnOwner>() { ColumnOwner.SeldaBexMyPortfolio }, 95));

            // From here on every column belongs only to the orders grid (SeldaBexMyOrders); the
            // entries above belong only to the holdings grid (SeldaBexMyPortfolio).
            this._AvailableColumns.Add("ORDERSTATUS", new AvailableColumnInfo(ColumnCategory.Others, "GAG2AvailableStatus", TcTextTranslation.ArabizingFormText("STATUS", 2), ColumnValueType.String, ColumnValueFormat.Integer, new List<ColumnOwner>() { ColumnOwner.SeldaBexMyOrders }, 80));
            this._AvailableColumns.Add("SIDE", new AvailableColumnInfo(ColumnCategory.Others, "GAG2AvailableSide", TcTextTranslation.ArabizingFormText("SIDE", 8), ColumnValueType.Number, ColumnValueFormat.String, new List<ColumnOwner>() { ColumnOwner.SeldaBexMyOrders }, 80));
            this._AvailableColumns.Add("ORDERQTY", new AvailableColumnInfo(ColumnCategory.Others, "GAG2AvailableQTY", TcTextTranslation.ArabizingFormText("ORDERQTY", 1), ColumnValueType.Number, ColumnValueFormat.String, new List<ColumnOwner>() { ColumnOwner.SeldaBexMyOrders }, 80));
            // The header is looked up under the "ORDERTYPE" key. INTEXTSTATUS and LASTPRICE also
            // use that key, with the numbers 14 and 7 instead of 3.
            this._AvailableColumns.Add("LIMITPRICE", new AvailableColumnInfo(ColumnCategory.Others, "GAG2AvailableLIMITPRICE", TcTextTranslation.ArabizingFormText("ORDERTYPE", 3), ColumnValueType.Number, ColumnValueFormat.String, new List<ColumnOwner>() { ColumnOwner.SeldaBexMyOrders }, 80, ColumnColor.PriceColor));
            this._AvailableColumns.Add("REMAINQUANTITY", new AvailableColumnInfo(ColumnCategory.Others, "GAG2AvailableREMAIN", TcTextTranslation.ArabizingFormText("REMAIN", 38), ColumnValueType.Number, ColumnValueFormat.String, new List<ColumnOwner>() { ColumnOwner.SeldaBexMyOrders }, 80));
            this._AvailableColumns.Add("EXECUTEDQUANTITY", new AvailableColumnInfo(ColumnCategory.Others, "GAG2AvailableCUMEXQTY", TcTextTranslation.ArabizingFormText("CUMEXQTY", 4), ColumnValueType.Number, ColumnValueFormat.String, new List<ColumnOwner>() { ColumnOwner.SeldaBexMyOrders }, 80, ColumnColor.DefaultColor, TickerChartLive_Properties.ColumnDoubleClickWindow.Instrument, ColumnFont.AlwaysNumberFont));
            // This is the only entry placed in ColumnCategory.General, and it is given 180 rather
            // than 80.
            this._AvailableColumns.Add("INTEXTSTATUS", new AvailableColumnInfo(ColumnCategory.General, "GAG2AvailableINTEXTStatus", TcTextTranslation.ArabizingFormText("ORDERTYPE", 14), ColumnValueType.Number, ColumnValueFormat.String, new List<ColumnOwner>() { ColumnOwner.SeldaBexMyOrders }, 180));
            this._AvailableColumns.Add("BROKERORDERID", new AvailableColumnInfo(ColumnCategory.Others, "GAG2AvailableBROKERORDERID", TcTextTranslation.ArabizingFormText("BROKERORDERID", 5), ColumnValueType.String, ColumnValueFormat.Integer, new List<ColumnOwner>() { ColumnOwner.SeldaBexMyOrders }, 80));
            this._AvailableColumns.Add("CLORDID", new AvailableColumnInfo(ColumnCategory.Others, "GAG2AvailableCLORDID", TcTextTranslation.ArabizingFormText("CLORDID", 6), ColumnValueType.String, ColumnValueFormat.Integer, new List<ColumnOwner>() { ColumnOwner.SeldaBexMyOrders }, 80));
            // LASTPRICE is the only column formatted as ColumnValueFormat.Price, and it is colored
            // with PriceColor like LIMITPRICE.
            this._AvailableColumns.Add("LASTPRICE", new AvailableColumnInfo(ColumnCategory.Others, "GAG2AvailableLASTPRICE", TcTextTranslation.ArabizingFormText("ORDERTYPE", 7), ColumnValueType.String, ColumnValueFormat.Price, new List<ColumnOwner>() { ColumnOwner.SeldaBexMyOrders }, 80, ColumnColor.PriceColor));
            this._AvailableColumns.Add("ORDERID", new AvailableColumnInfo(ColumnCategory.Others, "GAG2AvailableORDERID", TcTextTranslation.ArabizingFormText("ORDERID", 67), ColumnValueType.Number, ColumnValueFormat.String, new List<ColumnOwner>() { ColumnOwner.SeldaBexMyOrders }, 80));
            // This is the last orders column, and it is given 80 like most of the others.
            this._AvailableColumns.Add("FILLQTY", new AvailableColumnInfo(ColumnCategory.Others, "GAG2AvailableFILLQTY", TcTextTranslation.ArabizingFormText("FILLQTY", 68), ColumnValueType.Number, ColumnValueFormat.String, new List<ColumnOwner>() { ColumnOwner.SeldaBexMyOrders }, 80));

        }
    }
}
