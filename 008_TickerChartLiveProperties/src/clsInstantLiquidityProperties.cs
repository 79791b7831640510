/*
 * Holds the saved settings of one instant liquidity view: window identity, link color, title and
 * symbol, the liquidity type and interval, grid layout and column options, a company summary bar
 * flag and a columns-summary block. The constructor sets the defaults, builds the column colors
 * and columns-summary objects, and ends with SetThemeColors, which runs the base class version and
 * then the columns-summary version. ColumnsSettings is created once in the constructor and
 * SetThemeColors leaves it alone, so per-column colors are kept when theme colors are reapplied.
 * The class is marked [Serializable] and exposes every value as a public read/write property.
 */
#region IMPORTS

using System.Xml.Serialization;
using System;
using Common;


#endregion

namespace TickerChartLive_Properties
{
    /// <summary>
    /// Instant Liquidity View control Properties as specific time
    /// </summary>
    [Serializable]
    public class clsInstantLiquidityProperties : clsTabProperties, IThemeProperties
    {
        #region MEMBERS

        private string m_WindowGUID;
        private TickerChartDocking.Docking.AutoLinkColor m_AutoLink;
        private string m_Title;
        private string m_Symbol;

        private InstantLiquidity_Type m_InstantLiquidityType;
        private InstantLiquidity_Interval m_InstantLiquidityInterval;

        private string m_IGridLayout;
        private bool m_ColumnsAutoFill;

        private bool m_ShowCompanySummaryBar;

        private clsMarketWatchColumnsColors m_ColumnsSettings;


        private clsColumnsSummaryProperties m_ColumnsSummaryProperties;
        private bool m_ShowColumnsSummary;

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Overrides the base class member, so code holding this object as a clsTabProperties reads
        /// and writes this field.
        /// </summary>
        public override string WindowGUID
        {
            get { return m_WindowGUID; }
            set { m_WindowGUID = value; }
        }
        public TickerChartDocking.Docking.AutoLinkColor AutoLink
        {
            get { return m_AutoLink; }
            set { m_AutoLink = value; }
        }
        public string Title
        {
            get { return m_Title; }
            set { m_Title = value; }
        }
        public string Symbol
        {
            get { return m_Symbol; }
            set { m_Symbol = value; }
        }

        public InstantLiquidity_Type InstantLiquidityType
        {
            get { return m_InstantLiquidityType; }
            set { m_InstantLiquidityType = value; }
        }
        public InstantLiquidity_Interval InstantLiquidityInterval
        {
            get { return m_InstantLiquidityInterval; }
            set { m_InstantLiquidityInterval = value; }
        }

        public string IGridLayout
        {
            get { return m_IGridLayout; }
            set { m_IGridLayout = value; }
        }
        public bool ColumnsAutoFill
        {
            get { return m_ColumnsAutoFill; }
            set { m_ColumnsAutoFill = value; }
        }
        /// <summary>
        /// XmlSerializer looks for a public bool ShouldSerialize&lt;Property&gt; method, so
        /// ColumnsAutoFill is written only when the base GetNeedSerializeDefaultProperties returns
        /// true; when it is skipped, reading back leaves the constructor value of true.
        /// </summary>
        public bool ShouldSerializeColumnsAutoFill()
        {
            return this.GetNeedSerializeDefaultProperties();
        }

        public bool ShowCompanySummaryBar
        {
            get { return m_ShowCompanySummaryBar; }
            set { m_ShowCompanySummaryBar = value; }
        }

        public clsMarketWatchColumnsColors ColumnsSettings
        {
            get { return m_ColumnsSettings; }
            set { m_ColumnsSettings = value; }
        }

        public clsColumnsSummaryProperties ColumnsSummaryProperties
        {
            get { return m_ColumnsSummaryProperties; }
            set { m_ColumnsSummaryProperties = value; }
        }
        public bool ShowColumnsSummary
        {
            get { return m_ShowColumnsSummary; }
            set { m_ShowColumnsSummary = value; }
        }

        #endregion

        #region METHODS

        public override void SetThemeColors()
        {
            base.SetThemeColors();

            // ColumnsSummaryProperties has to be non-null here; the constructor creates it before
            // its own call, and assigning null to the property later would make this line throw.
            this.ColumnsSummaryProperties.SetThemeColors();
        }

        #endregion

        #region CTOR

        public clsInstantLiquidityProperties()
        {
            this.WindowGUID = "";
            // The literal 0 is the one integer C# converts to any enum without a cast, so this
            // sets the enum's zero value.
            this.AutoLink = 0;
            this.Title = "";
            this.Symbol = "";

            this.InstantLiquidityType = InstantLiquidity_Type.Time;
            this.InstantLiquidityInterval = InstantLiquidity_Interval.FifteenMinutes;

            this.ColumnsAutoFill = true;

            this.ShowCompanySummaryBar = false;

            // Created here only, because SetThemeColors in this class does not replace it.
            this.ColumnsSettings = new clsMarketWatchColumnsColors();

            this.ColumnsSummaryProperties = new clsColumnsSummaryProperties();
            // Unlike the market report and market trades settings, the columns summary starts
            // shown here.
            this.ShowColumnsSummary = true;
            // Runs last, so both the base and the columns-summary theme colors are applied to
            // objects that already exist.
            this.SetThemeColors();
        }

        #endregion
    }
}
