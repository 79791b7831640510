using System.Xml.Serialization;
using System;
using TickerChartDocking.Docking;
using TickerChartLive_Properties;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class TradeStationMyPortfolioProperties : clsTabProperties, IThemeProperties
    {
        #region IThemeWindow Members with PublicMember

        public override string WindowGUID { get; set; }

        public AutoLinkColor AutoLink { get; set; }

        public string Title { get; set; }

        public clsMarketWatchColumnsColors ColumnsSettings { get; set; }

        public string[] VisibleColumns { get; set; }

        public int FreezeColumnIndex { get; set; }

        public string IGridLayout { get; set; }

        public string CustomGridLayout { get; set; }

        #endregion

        #region URemoteWindow12 Members with PublicMember
        // Feature which done after version 1.1.8 then all private settings must be public to be done in column settings window
        public bool ColumnsAutoFill { get; set; }

        public bool ShouldSerializeColumnsAutoFill()
        {
            return this.GetNeedSerializeDefaultProperties();
        }
        #endregion

        public string AccountName { get; set; }

        #region ColumnsSummaryProperty
        public clsColumnsSummaryProperties ColumnsSummaryProperties { get; set; }

        public bool ShowColumnsSummary { get; set; }
        #endregion

        #region .ctor
        public TradeStationMyPortfolioProperties()
            : base()
        {
            this.WindowGUID = "";
            this.AutoLink = AutoLinkColor.Automatic;
            this.Title = "";

            this.VisibleColumns = new string[] { "Position_Symbol", "Position_Name", "Position_LongShort", "Position_Quantity", "Position_AveragePrice",
                                                 "Position_LastPrice", "Position_BidPrice", "Position_AskPrice", "Position_MarkToMarketPrice",
                                                 "Account_MarketValue", "Account_UnrealizedPL", "Account_UnrealizedPercent" };

            // At 5, the columns up to "Position_LastPrice", the sixth key, stay fixed. Changing the list order
            // changes which columns freeze.
            this.FreezeColumnIndex = 5;

            // URemote 1.1.3 , the iGridLayout is an object in the flight order and flight ticket too so it must have a default value not to be generated in column exception in the next window opening if this property is not exist
            this.IGridLayout = "";
            this.CustomGridLayout = "";

            this.ColumnsAutoFill = true;

            this.AccountName = "";

            #region ColumnsSummaryProperties
            // FillDefaultSettingsForColumnsSummary adds to SummaryCells, so this object must exist
            // first. Calling the fill again would add a second set of cells.
            this.ColumnsSummaryProperties = new clsColumnsSummaryProperties();
            this.ShowColumnsSummary = true;

            this.FillDefaultSettingsForColumnsSummary();
            #endregion

            // This runs after the summary cells are filled, so the theme also applies to them.
            this.SetThemeColors();
        }
        #endregion

        public override void SetThemeColors()
        {
            base.SetThemeColors();
            this.ColumnsSettings = new clsMarketWatchColumnsColors();
            this.ColumnsSummaryProperties.SetThemeColors();
        }


        #region Private Methods

        /// <summary>
        /// provided that the order of the summary in the columns will have : the count summary "No. "
        /// then sums for the "Cost", "M.value" and "Profit|Loss" columns
        /// Default settings for URemote375 (version 1.1.2)
        /// </summary>
        private void FillDefaultSettingsForColumnsSummary()
        {
            // set the count of the rows
            this.ColumnsSummaryProperties.RowsCount = 1;

            // Four cells share row 0 because RowsCount is 1. A cell with a higher RowIndex would
            // need RowsCount raised to match.
            for (int i = 0; i < 4; i++)
            {
                ColumnsSummaryCellSettings cell = new ColumnsSummaryCellSettings();

                // set the row index of the cell
                cell.RowIndex = 0;

                switch (i)
                {
                    case 0:
                        // Each ColName is matched against a grid column caption. If a caption is
                        // renamed, its summary cell has no column to attach to.
                        cell.ColName = "No.";
                        cell.UsedFunction = AggregationFunctions.Count;
                        break;
                    case 1:
                        cell.ColName = "Cost";
                        cell.UsedFunction = AggregationFunctions.Sum;
                        break;
                    case 2:
                        cell.ColName = "M.value";
                        cell.UsedFunction = AggregationFunctions.Sum;
                        break;
                    case 3:
                        cell.ColName = "Profit|Loss";
                        cell.UsedFunction = AggregationFunctions.Sum;
                        // Only the profit and loss sum gets up and down formatting, so its sign
                        // decides its colour.
                        cell.CellFormatting = ColumnsSummaryCellFormatting.UpDownFormatting;
                        break;
                }

                // add the new cell settings
                this.ColumnsSummaryProperties.SummaryCells.Add(cell);
            }
        }

        #endregion
    }
}
