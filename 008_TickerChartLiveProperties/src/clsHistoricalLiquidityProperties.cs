/*
 * Holds the saved settings of a historical liquidity view. It extends the instant liquidity
 * settings with an interval, a period, a chart series source and a start date. The constructor
 * sets those defaults and marks the inherited InstantLiquidityType as Historical. It then fills
 * the inherited ColumnsSummaryProperties with a default two-row summary layout.
 * FillDefaultSettingsForColumnsSummary dereferences ColumnsSummaryProperties, so that object must
 * already exist when this constructor body runs, which is after the base constructor.
 */
using System;
using System.Xml.Serialization;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class clsHistoricalLiquidityProperties : clsInstantLiquidityProperties
    {
        private HistoricalLiquidity_Interval mHistoricalLiquidityInterval;
        public HistoricalLiquidity_Interval HistoricalLiquidityInterval
        {
            get { return mHistoricalLiquidityInterval; }
            set { mHistoricalLiquidityInterval = value; }
        }

        private HistoricalLiquidity_Period mHistoricalLiquidityPeriod;
        /// <summary>
        /// XmlSerializer writes and reads this property under the element name LiquidityPeriod
        /// rather than the property name. Renaming the property leaves stored XML matching, but
        /// changing this tag makes previously written LiquidityPeriod elements no longer bind to
        /// it.
        /// </summary>
        [XmlElement("LiquidityPeriod")]
        public HistoricalLiquidity_Period HistoricalLiquidityPeriod
        {
            get { return mHistoricalLiquidityPeriod; }
            set { mHistoricalLiquidityPeriod = value; }
        }

        private HistoricalLiquidity_ChartSeriesSource mHistoricalLiquidityChartSeriesSource;
        public HistoricalLiquidity_ChartSeriesSource HistoricalLiquidityChartSeriesSource
        {
            get { return mHistoricalLiquidityChartSeriesSource; }
            set { mHistoricalLiquidityChartSeriesSource = value; }
        }

        private DateTime mHistoricalLiquidity_FromDate; // زيافة من تاريخ
        public DateTime HistoricalLiquidity_FromDate
        {
            get { return mHistoricalLiquidity_FromDate; }
            set { mHistoricalLiquidity_FromDate = value; }
        }

        public clsHistoricalLiquidityProperties()
        {
            HistoricalLiquidityInterval = HistoricalLiquidity_Interval.Daily;
            HistoricalLiquidityPeriod = HistoricalLiquidity_Period.OneMonth;

            HistoricalLiquidityChartSeriesSource = HistoricalLiquidity_ChartSeriesSource.NetValue;

            // Computed from the local clock at construction, so a new object starts one month back
            // at the same time of day. AddMonths clamps the day, so a 31st in a month that follows
            // a 30-day month becomes the 30th. A deserialized value then replaces this default.
            HistoricalLiquidity_FromDate = DateTime.Now.AddMonths(-1);
            InstantLiquidityType = InstantLiquidity_Type.Historical;

            FillDefaultSettingsForColumnsSummary();
        }


        /// <summary>
        /// Appends 20 cells (2 rows × 10 columns) to SummaryCells. The switch gives each index a
        /// column name and, for indexes 7–9, a formatting. The if chain that follows picks the
        /// aggregation by comparing ColName strings, so a column renamed in the switch must be
        /// renamed there too.
        /// </summary>
        private void FillDefaultSettingsForColumnsSummary()
        {
            const int RowsCount = 2;
            ColumnsSummaryProperties.RowsCount = RowsCount;
            // Must equal the number of cases in the switch; a larger value would add cells that
            // get no column name from it.
            int SummaryCellsCount = 10;
            for (int row = 0; row < RowsCount; row++)
            {
                for (int i = 0; i < SummaryCellsCount; i++)
                {
                    ColumnsSummaryCellSettings summarySettings = new ColumnsSummaryCellSettings();
                    summarySettings.RowIndex = row;

                    switch (i)
                    {
                        case 0:
                            summarySettings.ColName = "CaptionA";
                            break;
                        case 1:
                            summarySettings.ColName = "Last";
                            break;
                        case 2:
                            summarySettings.ColName = "Change";
                            break;
                        case 3:
                            summarySettings.ColName = "ChangePcnt";
                            break;
                        case 4:
                            summarySettings.ColName = "StrongBuyVol";
                            break;
                        case 5:
                            summarySettings.ColName = "BuyVol";
                            break;
                        case 6:
                            summarySettings.ColName = "SecuritiesTrading";
                            break;
                        case 7:
                            summarySettings.ColName = "SellVol";
                            summarySettings.CellFormatting = ColumnsSummaryCellFormatting.UpDownFormatting;
                            break;
                        case 8:
                            summarySettings.ColName = "StrongSellVol";
                            summarySettings.CellFormatting = ColumnsSummaryCellFormatting.UpDownFormatting;
                            break;
                        case 9:
                            summarySettings.ColName = "StrongBuyVolPcnt";
                            summarySettings.CellFormatting = ColumnsSummaryCellFormatting.PercentageFormatting;
                            break;
                    }

                    // Row 0 counts CaptionA, leaves StrongBuyVolPcnt unaggregated and sums every
                    // other column. Row 1 averages everything except CaptionA, so StrongBuyVolPcnt
                    // gets None at row 0 but Average at row 1.
                    if (row == 0)
                    {
                        if (summarySettings.ColName == "StrongBuyVolPcnt")
                        {
                            summarySettings.UsedFunction = AggregationFunctions.None;
                        }
                        else if (summarySettings.ColName == "CaptionA")
                        {
                            summarySettings.UsedFunction = AggregationFunctions.Count;
                        }
                        else
                        {
                            summarySettings.UsedFunction = AggregationFunctions.Sum;
                        }
                    }
                    else
                    {
                        if (summarySettings.ColName == "CaptionA")
                        {
                            summarySettings.UsedFunction = AggregationFunctions.None;
                        }
                        else
                        {
                            summarySettings.UsedFunction = AggregationFunctions.Average;
                        }
                    }

                    // Cells are added in row-major order, row 0 indexes 0–9 and then row 1. Among
                    // the cells this method adds, the eleventh is therefore row 1's CaptionA.
                    ColumnsSummaryProperties.SummaryCells.Add(summarySettings);
                }
            }
        }
    }
}
