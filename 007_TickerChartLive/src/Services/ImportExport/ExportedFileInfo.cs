/*
 * Collects the items an export must carry along with a column. Given column ids, it asks each
 * column service in turn which kind an id is, and wraps the matching stored definition in an
 * exported-info object. It can likewise wrap a conditional format looked up by id. Derived
 * exported types report their kind through FileType and share the ID property. The export is
 * refused with ExportFileException when an id belongs to a graphic custom indicator.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using TickerChartLive.Services.ConditionalFormatting;
using TickerChartLive.Services.CustomIndicatorStrategy;
using TickerChartLive.Services.FinancialColumn;
using TickerChartLive.Services.FreeColumns;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;

namespace TickerChartLive.Services.ImportExport
{
    public abstract class ExportedFileInfo
    {
        /// <summary>
        /// returns the dependent files of the given column ids
        /// </summary>
        protected List<ExportedFileInfo> GetDependentVariables(IEnumerable<string> variables)
        {
            List<ExportedFileInfo> dependentFiles = new List<ExportedFileInfo>();

            // Ids are checked against the services in a fixed order: custom column, technical
            // strategy, free column, then financial column. The first match wins through continue,
            // so an id known to two services is exported only as the earlier kind.
            foreach (string item in variables)
            {
                if (CustomColumnService.Instance.IsCustomColumn(item))
                {
                    ExportedCustomColumnInfo ecc = new ExportedCustomColumnInfo(TechnicalStrategy_CustomColumn.CustomColumnService.Instance.GetCustomColumnInfo(item));
                    if (ecc != null)
                    {
                        dependentFiles.Add(ecc);
                    }
                    continue;
                }
                if (TechnicalStrategyService.Instance.IsTechnicalStrategyColumn(item))
                {
                    ExportedTechnicalStrategyInfo ets = new ExportedTechnicalStrategyInfo(TechnicalStrategyService.Instance.GetTechnicalStrategy(item));
                    if (ets != null)
                    {
                        dependentFiles.Add(ets);
                    }
                    continue;
                }
                if (FreeColumnsService.Instance.IsFreeColumn(item))
                {
                    ExportedFreeColumnInfo fc = new ExportedFreeColumnInfo(FreeColumnsService.Instance.GetFreeColumnInfo(item));
                    if (fc != null)
                    {
                        dependentFiles.Add(fc);
                    }
                    continue;
                }
                if (FinancialColumnService.Instance.IsFinancialColumn(item))
                {
                    ExportedFinancialColumnInfo ef = new ExportedFinancialColumnInfo(FinancialColumnService.Instance.GetFinancialColumn(item));
                    if (ef != null)
                    {
                        dependentFiles.Add(ef);
                    }
                    continue;
                }
                // An id that matches none of the four services is skipped silently, unless it is a
                // custom indicator. In that case the whole export stops with an exception instead
                // of returning a partial list.
                if (CustomIndicatorAsStrategyService.Instance.IsCustomIndicator(item))
                    throw new ExportFileException("הקובץ מכיל אינדיקטור מותאם גרפי, לא ניתן לייצא");
            }
            // Duplicate ids in the input yield duplicate entries, since nothing here filters
            // repeats.
            return dependentFiles;
        }

        /// <summary>
        /// StringEnumConverter makes Json.NET write the enum member name instead of its numeric
        /// value.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public abstract ExportedFileType FileType { get; }
        string _id;
        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }

        protected ExportedConditionalFormattingInfo GetConditionalFormatDependency(string conditionalFormatId)
        {
            // A null or empty id and an id unknown to ConditionalFormattingService both return
            // null, so callers get no dependency rather than an error.
            if (String.IsNullOrEmpty(conditionalFormatId))
                return null;
            ConditionalFormattingInfo cf = ConditionalFormattingService.Instance.GetConditionalFormatFromID(conditionalFormatId);
            if (cf == null)
                return null;
            return new ExportedConditionalFormattingInfo(cf);
        }
    }

    public class ExportFileException : Exception
    {
        public ExportFileException(string message) : base(message)
        {
        }
    }
}
