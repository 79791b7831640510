/*
 * Declares thirteen company-financial indicators that differ only in their data. Each one
 * overrides FieldID with a field key, FieldCaption with a caption read from the
 * "FinancialIndicator" translation table at a fixed index, and FieldRange with a private string
 * that starts empty. Every constructor registers one radio-button range parameter that defaults to
 * "Annual". Run hands the data provider straight to CompanyFinancialIndicator, and RecalculateData
 * returns its input unchanged. The shown classes therefore do no computing of their own; fetching
 * and any transformation rest with the base class.
 */
namespace FML
{

    //Quick Ratio
    public class QuickRatioCompanyFinancial : CompanyFinancialIndicator
    {
        /// <summary>
        /// Apart from the caption index, this key is the only value that sets this class apart from
        /// its siblings, so it must stay distinct from every other FieldID string in this
        /// namespace.
        /// </summary>
        public override string FieldID { get { return "ff_quick_ratio"; } }
        /// <summary>
        /// The caption is looked up on each read and never stored. Index 12 selects this
        /// indicator's entry, and the indices across these classes follow no order, so each one has
        /// to be checked against the table on its own.
        /// </summary>
        public override string FieldCaption { get { return TickerChartInd.cls_TextTranslation.ArabizingFormText("FinancialIndicator", 12); } }
        public override string FieldRange { get { return FINANCIAL_RANGE; } }
        /// <summary>
        /// Backs FieldRange and starts as an empty string; no statement in this class writes to it.
        /// </summary>
        private string FINANCIAL_RANGE = "";

        public QuickRatioCompanyFinancial()
        {
            // Registers the range choice as a radio-button list with default "Annual" and empty
            // min, max and description strings. This class spells the name "FINANCIAL_RANGE",
            // while every other class here uses "Financial_Range".
            base.AddParam("FINANCIAL_RANGE", "Annual", "", "", "", TickerChartLib.FormulaParamType.RadioButtonList);
        }


        /// <summary>
        /// Adds nothing to the base run: the provider is passed through unchanged, and the returned
        /// package comes entirely from CompanyFinancialIndicator.
        /// </summary>
        public override TickerChartLib.FormulaPackage Run(TickerChartLib.DataProvider.IDataProvider DP)
        {
            return base.Run(DP);
        }
        /// <summary>
        /// Returns the same FormulaData object it was given, so no scaling or conversion is applied
        /// after the base fetch.
        /// </summary>
        public override TickerChartLib.FormulaData RecalculateData(TickerChartLib.FormulaData source)
        {
            return source;
        }
    }

    //Return on Average Assets
    public class ReturnOnAverageAssetsCompanyFinancial : CompanyFinancialIndicator
    {
        public override string FieldID { get { return "ff_roa"; } }
        /// <summary>
        /// Index 7 in the "FinancialIndicator" table; the return-on-equity class below uses 8.
        /// </summary>
        public override string FieldCaption { get { return TickerChartInd.cls_TextTranslation.ArabizingFormText("FinancialIndicator", 7); } }
        public override string FieldRange { get { return FINANCIAL_RANGE; } }
        private string FINANCIAL_RANGE = "";

        public ReturnOnAverageAssetsCompanyFinancial()
        {
            // Same range parameter as its siblings, default "Annual", under the mixed-case name
            // "Financial_Range".
            base.AddParam("Financial_Range", "Annual", "", "", "", TickerChartLib.FormulaParamType.RadioButtonList);
        }


        public override TickerChartLib.FormulaPackage Run(TickerChartLib.DataProvider.IDataProvider DP)
        {
            return base.Run(DP);
        }
        /// <summary>
        /// Returns the input series untouched, like every RecalculateData in this file.
        /// </summary>
        public override TickerChartLib.FormulaData RecalculateData(TickerChartLib.FormulaData source)
        {
            return source;
        }
    }

    //Return on Average Equity
    public class ReturnOnAverageEquityCompanyFinancial : CompanyFinancialIndicator
    {
        /// <summary>
        /// Key "ff_roe" pairs with "ff_roa" above; the two classes differ only in this key and the
        /// caption index.
        /// </summary>
        public override string FieldID { get { return "ff_roe"; } }
        public override string FieldCaption { get { return TickerChartInd.cls_TextTranslation.ArabizingFormText("FinancialIndicator", 8); } }
        public override string FieldRange { get { return FINANCIAL_RANGE; } }
        private string FINANCIAL_RANGE = "";

        public ReturnOnAverageEquityCompanyFinancial()
        {
            base.AddParam("Financial_Range", "Annual", "", "", "", TickerChartLib.FormulaParamType.RadioButtonList);
        }

        /// <summary>
        /// Delegates wholly to the base Run and holds no logic of its own.
        /// </summary>
        public override TickerChartLib.FormulaPackage Run(TickerChartLib.DataProvider.IDataProvider DP)
        {
            return base.Run(DP);
        }
        public override TickerChartLib.FormulaData RecalculateData(TickerChartLib.FormulaData source)
        {
            return source;
        }
    }

    //ReturnOnTotalCapitalCompanyFinancial
    public class ReturnOnTotalCapitalCompanyFinancial : CompanyFinancialIndicator
    {
        public override string FieldID { get { return "ff_rotc"; } }
        /// <summary>
        /// Caption index 48 is the highest index used in this file.
        /// </summary>
        public override string FieldCaption { get { return TickerChartInd.cls_TextTranslation.ArabizingFormText("FinancialIndicator", 48); } }
        public override string FieldRange { get { return FINANCIAL_RANGE; } }
        private string FINANCIAL_RANGE = "";

        public ReturnOnTotalCapitalCompanyFinancial()
        {
            base.AddParam("Financial_Range", "Annual", "", "", "", TickerChartLib.FormulaParamType.RadioButtonList);
        }

        public override TickerChartLib.FormulaPackage Run(TickerChartLib.DataProvider.IDataProvider DP)
        {
            return base.Run(DP);
        }
        /// <summary>
        /// No recalculation takes place, so the value charted is the value the base produced.
        /// </summary>
        public override TickerChartLib.FormulaData RecalculateData(TickerChartLib.FormulaData source)
        {
            return source;
        }
    }

    //Sales
    public class SalesCompanyFinancial : CompanyFinancialIndicator
    {
        public override string FieldID { get { return "ff_sales"; } }
        /// <summary>
        /// Index 22 in the translation table; the per-share sales class uses 14, so the two
        /// captions are separate entries.
        /// </summary>
        public override string FieldCaption { get { return TickerChartInd.cls_TextTranslation.ArabizingFormText("FinancialIndicator", 22); } }
        public override string FieldRange { get { return FINANCIAL_RANGE; } }
        private string FINANCIAL_RANGE = "";
        /// <summary>
        /// Runs once per instance and gives the range parameter its "Annual" default before any
        /// Run.
        /// </summary>
        public SalesCompanyFinancial()
        {
            base.AddParam("Financial_Range", "Annual", "", "", "", TickerChartLib.FormulaParamType.RadioButtonList);
        }

        public override TickerChartLib.FormulaPackage Run(TickerChartLib.DataProvider.IDataProvider DP)
        {
            return base.Run(DP);
        }
        public override TickerChartLib.FormulaData RecalculateData(TickerChartLib.FormulaData source)
        {
            return source;
        }
    }

    //SalesPerShareCompanyFinancial
    public class SalesPerShareCompanyFinancial : CompanyFinancialIndicator
    {
        /// <summary>
        /// Per-share counterpart of "ff_sales". It is a separate field key, not a division done
        /// here, because RecalculateData leaves the fetched data as is.
        /// </summary>
        public override string FieldID { get { return "ff_sales_ps"; } }
        public override string FieldCaption { get { return TickerChartInd.cls_TextTranslation.ArabizingFormText("FinancialIndicator", 14); } }
        public override string FieldRange { get { return FINANCIAL_RANGE; } }
        private string FINANCIAL_RANGE = "";

        public SalesPerShareCompanyFinancial()
        {
            base.AddParam("Financial_Range", "Annual", "", "", "", TickerChartLib.FormulaParamType.RadioButtonList);
        }

        public override TickerChartLib.FormulaPackage Run(TickerChartLib.DataProvider.IDataProvider DP)
        {
            return base.Run(DP);
        }
        public override TickerChartLib.FormulaData RecalculateData(TickerChartLib.FormulaData source)
        {
            return source;
        }
    }

    //SharesOutstandingCompanyFinancial
    public class SharesOutstandingCompanyFinancial : CompanyFinancialIndicator
    {
        public override string FieldID { get { return "ff_com_shs_out"; } }
        /// <summary>
        /// Index 1, the lowest caption index in this file.
        /// </summary>
        public override string FieldCaption { get { return TickerChartInd.cls_TextTranslation.ArabizingFormText("FinancialIndicator", 1); } }
        public override string FieldRange { get { return FINANCIAL_RANGE; } }
        private string FINANCIAL_RANGE = "";

        public SharesOutstandingCompanyFinancial()
        {
            base.AddParam("Financial_Range", "Annual", "", "", "", TickerChartLib.FormulaParamType.RadioButtonList);
        }

        /// <summary>
        /// Passes through to CompanyFinancialIndicator.Run with the same provider.
        /// </summary>
        public override TickerChartLib.FormulaPackage Run(TickerChartLib.DataProvider.IDataProvider DP)
        {
            return base.Run(DP);
        }
        public override TickerChartLib.FormulaData RecalculateData(TickerChartLib.FormulaData source)
        {
            return source;
        }
    }

    //TangibleBookValueCompanyFinancial
    public class TangibleBookValueCompanyFinancial : CompanyFinancialIndicator
    {
        /// <summary>
        /// Key "ff_bps_tang" is the value requested. This class computes no per-share or tangible
        /// adjustment itself.
        /// </summary>
        public override string FieldID { get { return "ff_bps_tang"; } }
        public override string FieldCaption { get { return TickerChartInd.cls_TextTranslation.ArabizingFormText("FinancialIndicator", 13); } }
        public override string FieldRange { get { return FINANCIAL_RANGE; } }
        private string FINANCIAL_RANGE = "";

        public TangibleBookValueCompanyFinancial()
        {
            base.AddParam("Financial_Range", "Annual", "", "", "", TickerChartLib.FormulaParamType.RadioButtonList);
        }

        public override TickerChartLib.FormulaPackage Run(TickerChartLib.DataProvider.IDataProvider DP)
        {
            return base.Run(DP);
        }
        /// <summary>
        /// Returns source as is.
        /// </summary>
        public override TickerChartLib.FormulaData RecalculateData(TickerChartLib.FormulaData source)
        {
            return source;
        }
    }

    //TotalAssestsCompanyFinancial
    public class TotalAssestsCompanyFinancial : CompanyFinancialIndicator
    {
        public override string FieldID { get { return "ff_assets"; } }
        /// <summary>
        /// Caption entry 46 of the "FinancialIndicator" table.
        /// </summary>
        public override string FieldCaption { get { return TickerChartInd.cls_TextTranslation.ArabizingFormText("FinancialIndicator", 46); } }
        public override string FieldRange { get { return FINANCIAL_RANGE; } }
        private string FINANCIAL_RANGE = "";

        public TotalAssestsCompanyFinancial()
        {
            // Empty min, max and description arguments, as for every range parameter in this file.
            base.AddParam("Financial_Range", "Annual", "", "", "", TickerChartLib.FormulaParamType.RadioButtonList);
        }

        public override TickerChartLib.FormulaPackage Run(TickerChartLib.DataProvider.IDataProvider DP)
        {
            return base.Run(DP);
        }
        public override TickerChartLib.FormulaData RecalculateData(TickerChartLib.FormulaData source)
        {
            return source;
        }
    }

    //TotalDebtToAssetsPercentageCompanyFinancial
    public class TotalDebtToAssetsPercentageCompanyFinancial : CompanyFinancialIndicator
    {
        /// <summary>
        /// Key "ff_debt_assets". Each of the three debt-ratio classes requests its ratio as one
        /// field rather than combining debt and asset series here.
        /// </summary>
        public override string FieldID { get { return "ff_debt_assets"; } }
        public override string FieldCaption { get { return TickerChartInd.cls_TextTranslation.ArabizingFormText("FinancialIndicator", 25); } }
        public override string FieldRange { get { return FINANCIAL_RANGE; } }
        private string FINANCIAL_RANGE = "";

        public TotalDebtToAssetsPercentageCompanyFinancial()
        {
            base.AddParam("Financial_Range", "Annual", "", "", "", TickerChartLib.FormulaParamType.RadioButtonList);
        }
        /// <summary>
        /// Delegates to the base with the provider unchanged.
        /// </summary>
        public override TickerChartLib.FormulaPackage Run(TickerChartLib.DataProvider.IDataProvider DP)
        {
            return base.Run(DP);
        }
        public override TickerChartLib.FormulaData RecalculateData(TickerChartLib.FormulaData source)
        {
            return source;
        }
    }

    //TotalDebtToTotalCapitalCompanyFinancial
    public class TotalDebtToTotalCapitalCompanyFinancial : CompanyFinancialIndicator
    {
        public override string FieldID { get { return "ff_tot_debt_tcap_std"; } }
        /// <summary>
        /// Index 28 lies between the debt-to-equity entry (26) and the liabilities entry (32).
        /// </summary>
        public override string FieldCaption { get { return TickerChartInd.cls_TextTranslation.ArabizingFormText("FinancialIndicator", 28); } }
        public override string FieldRange { get { return FINANCIAL_RANGE; } }
        private string FINANCIAL_RANGE = "";

        public TotalDebtToTotalCapitalCompanyFinancial()
        {
            base.AddParam("Financial_Range", "Annual", "", "", "", TickerChartLib.FormulaParamType.RadioButtonList);
        }

        public override TickerChartLib.FormulaPackage Run(TickerChartLib.DataProvider.IDataProvider DP)
        {
            return base.Run(DP);
        }
        /// <summary>
        /// Returns source unchanged.
        /// </summary>
        public override TickerChartLib.FormulaData RecalculateData(TickerChartLib.FormulaData source)
        {
            return source;
        }
    }

    //TotalDebtToTotalEquityPercentageCompanyFinancial
    public class TotalDebtToTotalEquityPercentageCompanyFinancial : CompanyFinancialIndicator
    {
        public override string FieldID { get { return "ff_debt_eq"; } }
        /// <summary>
        /// Caption index 26, two below the debt-to-capital entry.
        /// </summary>
        public override string FieldCaption { get { return TickerChartInd.cls_TextTranslation.ArabizingFormText("FinancialIndicator", 26); } }
        public override string FieldRange { get { return FINANCIAL_RANGE; } }
        private string FINANCIAL_RANGE = "";

        public TotalDebtToTotalEquityPercentageCompanyFinancial()
        {
            // Same "Annual" radio-button range parameter as the classes above.
            base.AddParam("Financial_Range", "Annual", "", "", "", TickerChartLib.FormulaParamType.RadioButtonList);
        }

        public override TickerChartLib.FormulaPackage Run(TickerChartLib.DataProvider.IDataProvider DP)
        {
            return base.Run(DP);
        }
        public override TickerChartLib.FormulaData RecalculateData(TickerChartLib.FormulaData source)
        {
            return source;
        }
    }

    //TotalLiabilitiesCompanyFinancial
    public class TotalLiabilitiesCompanyFinancial : CompanyFinancialIndicator
    {
        public override string FieldID { get { return "ff_liabs"; } }
        /// <summary>
        /// Index 32 in the translation table.
        /// </summary>
        public override string FieldCaption { get { return TickerChartInd.cls_TextTranslation.ArabizingFormText("FinancialIndicator", 32); } }
        public override string FieldRange { get { return FINANCIAL_RANGE; } }
        private string FINANCIAL_RANGE = "";

        public TotalLiabilitiesCompanyFinancial()
        {
            base.AddParam("Financial_Range", "Annual", "", "", "", TickerChartLib.FormulaParamType.RadioButtonList);
        }

        public override TickerChartLib.FormulaPackage Run(TickerChartLib.DataProvider.IDataProvider DP)
        {
            return base.Run(DP);
        }
        /// <summary>
        /// Returns source unchanged, the same pass-through as in the first class of the file.
        /// </summary>
        public override TickerChartLib.FormulaData RecalculateData(TickerChartLib.FormulaData source)
        {
            return source;
        }
    }
}
