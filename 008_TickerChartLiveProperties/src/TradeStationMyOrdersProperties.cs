using System.Xml.Serialization;
using System;
using TickerChartDocking.Docking;
using TickerChartLive_Properties;

namespace TickerChartLive_Properties
{
    /// <summary>
    /// Saved layout of the orders window. The constructor sets every default, so fields missing
    /// from an older saved file keep these values and not null.
    /// </summary>
    [Serializable]
    public class TradeStationMyOrdersProperties : clsTabProperties, IThemeProperties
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

        public string AccountName { get; set; }

        public TradeStationOrderStatusFilter OrderStatus { get; set; }

        public TradeStationOrderFromDate FromDate { get; set; }

        #endregion

        #region URemoteWindow12 Members with PublicMember
        // Feature which done after version 1.1.8 then all private settings must be public to be done in column settings window
        public bool ColumnsAutoFill { get; set; }

        /// <summary>
        /// The serializer calls ShouldSerializeColumnsAutoFill by name. The result from the base
        /// class decides whether this flag is written at all.
        /// </summary>
        public bool ShouldSerializeColumnsAutoFill()
        {
            return this.GetNeedSerializeDefaultProperties();
        }
        #endregion

        #region ColumnsSummaryProperty
        public clsColumnsSummaryProperties ColumnsSummaryProperties { get; set; }

        public bool ShowColumnsSummary { get; set; }
        #endregion

        #region .ctor
        public TradeStationMyOrdersProperties()
            : base()
        {
            this.WindowGUID = "";
            this.AutoLink = AutoLinkColor.Automatic;
            this.Title = "";

            // These are the column keys shown when no saved layout exists. Each entry must match a
            // grid column key, or that column will not show.
            this.VisibleColumns = new string[] { "BSym", "BLast", "BNetChange", "BPrcntChange", "BBid",
                                                 "BAsk", "Trade_profitLoss", "SMarkPrice", "BFullName",
                                                 "BDateTime", "BAccounts", "SOrderStatus", "BMessage", "SOrderFilled" };

            // The freeze index counts into the grid columns. At 1, the columns up to index 1 stay
            // fixed while the rest scroll.
            this.FreezeColumnIndex = 1;

            // URemote 1.1.3 , the iGridLayout is an object in the flight order and flight ticket too so it must have a default value not to be generated in column exception in the next window opening if this property is not exist
            this.IGridLayout = "";
            // An empty string, not null, means that no custom layout has been saved.
            this.CustomGridLayout = "";

            this.AccountName = "";

            this.OrderStatus = TradeStationOrderStatusFilter.All;

            this.FromDate = TradeStationOrderFromDate.Today;


            this.ColumnsAutoFill = true;
            // This must be created before SetThemeColors runs, because SetThemeColors calls into
            // it and would throw on null.
            this.ColumnsSummaryProperties = new clsColumnsSummaryProperties();
            this.ShowColumnsSummary = false;
            // This runs last, so the theme colours apply to the objects created just above.
            this.SetThemeColors();
        }
        #endregion

        public override void SetThemeColors()
        {
            base.SetThemeColors();
            // Every theme change replaces the column colours with a new default object, so any
            // column colours set before are lost.
            this.ColumnsSettings = new clsMarketWatchColumnsColors();
            this.ColumnsSummaryProperties.SetThemeColors();
        }
    }
}
