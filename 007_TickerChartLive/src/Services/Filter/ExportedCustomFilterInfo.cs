/*
 * Carries a filter in exportable form: its ID, both names, the user-format condition formula and
 * the three exclusion flags, tagged with the Filter file type. The copying constructor also works
 * out which other exportable items the formula depends on. It parses the filter's math formula
 * afresh and passes the column keys found to the inherited GetDependentVariables. The
 * parameterless constructor leaves every property at its default.
 */
using System.Collections.Generic;
using TickerChartLive.Services.ConditionalFormatting;
using TickerChartLive.Services.FinancialColumn;
using TickerChartLive.Services.Filter;
using TickerChartLive.Services.FreeColumns;
using TickerChartLive.Services.ImportExport;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using Common;

namespace TickerChartLive.Services.Filter
{
    public class ExportedCustomFilterInfo : ExportedFileInfo
    {
        public override ExportedFileType FileType
        {
            // Fixed to ExportedFileType.Filter for every instance of this type.
            get { return ExportedFileType.Filter; }
        }

        private string englishName;
        public string EnglishName
        {
            get { return englishName; }
            set { englishName = value; }
        }

        private string arabicName;
        public string ArabicName
        {
            get { return arabicName; }
            set { arabicName = value; }
        }

        private string conditionFormula;
        /// <summary>
        /// Holds the user-format formula as the filter stores it, not MathConditionFormula.
        /// </summary>
        public string ConditionFormula
        {
            get { return conditionFormula; }
            set { conditionFormula = value; }
        }

        private bool excludeIndexes;
        public bool ExcludeIndexes
        {
            get { return excludeIndexes; }
            set { excludeIndexes = value; }
        }

        private bool excludeETF;
        public bool ExcludeETF
        {
            get { return excludeETF; }
            set { excludeETF = value; }
        }

        private bool excludeParallelMarket;
        public bool ExcludeParallelMarket
        {
            get { return excludeParallelMarket; }
            set { excludeParallelMarket = value; }
        }

        /// <summary>
        /// Filled from the formula's variables by GetDependentVariables in the copying constructor.
        /// </summary>
        private List<ExportedFileInfo> dependentVariables;
        public List<ExportedFileInfo> DependentVariables
        {
            get { return dependentVariables; }
            set { dependentVariables = value; }
        }

        public ExportedCustomFilterInfo()
        {
            //for further initializations
        }
        public ExportedCustomFilterInfo(CustomFilterInfo curCustomFilter)
        {
            ID = curCustomFilter.ID;
            EnglishName = curCustomFilter.EnglishName;
            ArabicName = curCustomFilter.ArabicName;
            ConditionFormula = curCustomFilter.ConditionFormula;
            ExcludeIndexes = curCustomFilter.ExcludeIndexes;
            ExcludeETF = curCustomFilter.ExcludeETF;
            ExcludeParallelMarket = curCustomFilter.ExcludeParallelMarket;
            //info about dependent variables
            ConditionalFunctionEvaluator ife = new ConditionalFunctionEvaluator(curCustomFilter.MathConditionFormula);
            HashSet<string> variables = ife.CheckFormulaVariables();
            DependentVariables = GetDependentVariables(variables);
        }
    }
}
