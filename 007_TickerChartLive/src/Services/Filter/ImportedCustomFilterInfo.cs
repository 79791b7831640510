/*
 * Turns an exported filter back into a new local filter and collects the dependent items that came
 * with it. The constructor first builds a CustomFilterInfo with a fresh ID and names made unique
 * against that ID. It copies the formula and flags, then hands the exported entry to the inherited
 * HandleFileComponents. HandleFileDependency sorts each dependency by its file type into one of
 * five typed lists, importing it through the matching inherited method.
 */
using System.Collections.Generic;
using TickerChartLive.Services.ConditionalFormatting;
using TickerChartLive.Services.FinancialColumn;
using TickerChartLive.Services.Filter;
using TickerChartLive.Services.FreeColumns;
using TickerChartLive.Services.ImportExport;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;

namespace TickerChartLive.Services.Filter
{
    public class ImportedCustomFilterInfo : ImportedFileInfo
    {
        private List<ConditionalFormattingInfo> conditionalFormats;
        public List<ConditionalFormattingInfo> ConditionalFormats
        {
            get { return conditionalFormats; }
            set { conditionalFormats = value; }
        }

        private List<FreeColumnInfo> freeColumns;
        public List<FreeColumnInfo> FreeColumns
        {
            get { return freeColumns; }
            set { freeColumns = value; }
        }

        private List<TechnicalStrategyInfo> technicalStrategies;
        public List<TechnicalStrategyInfo> TechnicalStrategies
        {
            get { return technicalStrategies; }
            set { technicalStrategies = value; }
        }

        private List<FinancialColumnInfo> financialColumns;
        public List<FinancialColumnInfo> FinancialColumns
        {
            get { return financialColumns; }
            set { financialColumns = value; }
        }

        private List<CustomColumnInfo> customColumns;
        public List<CustomColumnInfo> CustomColumns
        {
            get { return customColumns; }
            set { customColumns = value; }
        }

        private CustomFilterInfo customFilterInfo;
        public CustomFilterInfo CustomFilterInfo
        {
            get { return customFilterInfo; }
            set { customFilterInfo = value; }
        }

        public ImportedCustomFilterInfo(ExportedCustomFilterInfo curExportedFilter)
        {
            // The lists are created before HandleFileComponents runs, since HandleFileDependency
            // adds to them without null checks.
            ConditionalFormats = new List<ConditionalFormattingInfo>();
            FreeColumns = new List<FreeColumnInfo>();
            TechnicalStrategies = new List<TechnicalStrategyInfo>();
            FinancialColumns = new List<FinancialColumnInfo>();
            CustomColumns = new List<CustomColumnInfo>();
            CustomFilterInfo = new CustomFilterInfo();

            //inserting the imported filter from file
            CustomFilterInfo.ID = MarketWatchFilterService.Instance.GetNewID();
            // The new ID is assigned first because InsureUniqueName takes it as an argument. Each
            // language's name is made unique on its own.
            CustomFilterInfo.ArabicName = MarketWatchFilterService.Instance.InsureUniqueName(
                curExportedFilter.ArabicName,
                CustomFilterInfo.ID);
            CustomFilterInfo.EnglishName = MarketWatchFilterService.Instance.InsureUniqueName(
                curExportedFilter.EnglishName,
                CustomFilterInfo.ID);
            // Assigning through the property rebuilds the math formula and evaluator from the
            // imported formula.
            CustomFilterInfo.ConditionFormula = curExportedFilter.ConditionFormula;
            CustomFilterInfo.ExcludeIndexes = curExportedFilter.ExcludeIndexes;
            CustomFilterInfo.ExcludeETF = curExportedFilter.ExcludeETF;
            CustomFilterInfo.ExcludeParallelMarket = curExportedFilter.ExcludeParallelMarket; 
            
            //inserting the dependent variables
            System.Collections.Generic.HashSet<string> usedColumn = new System.Collections.Generic.HashSet<string>();
            // Starts with an empty set of used columns for this import.
            HandleFileComponents(usedColumn, curExportedFilter);
        }

        protected override void HandleFileDependency(ExportedFileInfo curFile)
        {
            // The cast in each case assumes the entry's runtime type matches its FileType. A
            // mismatch throws InvalidCastException.
            switch (curFile.FileType)
            {
                case ExportedFileType.ConditionalFormat:
                    ConditionalFormats.Add(ImportConditionalFormattingInfo(
                        (ExportedConditionalFormattingInfo)curFile));
                    break;
                case ExportedFileType.FreeColumn:
                    FreeColumns.Add(ImportFreeColumn((ExportedFreeColumnInfo)curFile));
                    break;
                case ExportedFileType.FinancialColumn:
                    FinancialColumns.Add(ImportFinancialColumn((ExportedFinancialColumnInfo)curFile));
                    break;
                case ExportedFileType.TechnicalStrategy:
                    TechnicalStrategies.Add(ImportTechnicalStrategyInfo(
                        (ExportedTechnicalStrategyInfo)curFile));
                    break;
                // Any file type not listed here, Filter included, is ignored.
                case ExportedFileType.CustomColumn:
                    CustomColumns.Add(ImportCustomColumn((ExportedCustomColumnInfo)curFile));
                    break;
            }
        }
    }
}
