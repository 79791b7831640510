/*
 * Holds the pipeline shared by every company financial indicator. A subclass names a field
 * identifier, caption and range. Run hands the whole indicator object to the data provider, names
 * the returned series after the caption and flags it as a financial indicator series. It then
 * styles the series through the overridable SetFormulaDataAttributes and returns it as the only
 * series of a FormulaPackage. RecalculateData is a separate hook that Run itself does not call.
 */
using System;
using System.Linq;
using System.Text;

using TickerChartLib;
using TickerChartLib.DataProvider;
using TickerChartInd;

namespace FML
{
    public abstract class CompanyFinancialIndicator : FormulaBase
    {
        public string SymbolCategory { get; set; }
        public string FieldOtherSymbol { get; set; }
        public abstract String FieldID {get;}
        public abstract String FieldCaption { get; }
        public abstract String FieldRange { get; }

        public CompanyFinancialIndicator()
        {
            // Defaults to the main chart symbol. GetFormattedParameters compares this value as a
            // string against the enum's ToString name, so any value must match that name exactly.
            SymbolCategory = FinancialFieldSymbolType.MainChartSymbol.ToString();
        }

        public override FormulaPackage  Run(IDataProvider  DP)
        {
            DataProvider = DP;
            FormulaData curFinancialFieldData = DP.GetCompanyFinancialIndicatorData(this);
            curFinancialFieldData.Name = FieldCaption;
            curFinancialFieldData.IsFinancialIndicatorSeries = true;
            // Runs after Name and the flag are set. The default style is a step line with
            // diamonds, and subclasses override it.
            SetFormulaDataAttributes(curFinancialFieldData);
            return new FormulaPackage(new FormulaData[] { curFinancialFieldData }, "");
        }

        public virtual FormulaData RecalculateData(FormulaData source)
        {
            return source;
        }
        
        public virtual void SetFormulaDataAttributes(FormulaData curFinancialFieldData)
        {
            curFinancialFieldData.SetAttrs("UpColorBlue,DownColorBlue,Width2,STEPLINEWITHDIAMONDS,SameColor");
        }

        public override string GetFormattedParameters()
        {
            StringBuilder  sbParameters = new StringBuilder();
            sbParameters.Append(TranslateCompanyFinancialIndicatorRange(FieldRange));
            if (SymbolCategory == FinancialFieldSymbolType.OtherChartSymbol.ToString())
            {
                sbParameters.Append(",");
                sbParameters.Append(FieldOtherSymbol);
            }
            // Example: range "quarter", OtherChartSymbol and FieldOtherSymbol "ABC" give "(" +
            // translated Quarter + ",ABC)". An unrecognised range with the main symbol gives "()".
            return string.Format("({0})", sbParameters.ToString());
        }

        public override string DisplayName
        {
            get { return FieldCaption; }
        }

        protected string TranslateCompanyFinancialIndicatorRange(string fieldRange)
        {
            // Matching is case-insensitive through ToLower, so fieldRange must not be null. Any
            // value other than the three names maps to an empty string.
            switch (fieldRange.ToLower())
            {
                case "annual":
                    return cls_TextTranslation.ArabizingFormText("FinancialIndicator", "r_annual", "Annual");
                case "quarter":
                    return cls_TextTranslation.ArabizingFormText("FinancialIndicator", "r_quarter", "Quarter");
                case "lasttwelvemonths":
                    return cls_TextTranslation.ArabizingFormText("FinancialIndicator", "r_ltm", "Last Twelve Months");
                default:
                    return string.Empty;
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
