using Common;
using TickerChartLive.Services.DynamicReport;

namespace TickerChartLive.Services.TechnicalStrategyReports
{
    //مسؤول عن تخزبن الخصائص التهي يمكن ان متتلكها العموود في التقارير 

    public class clsReportColumnInfo
    {
        /// <summary>
        /// Identifies the column; Caption is the displayed header and Equation its formula text.
        /// </summary>
        public string Key;
        public string Caption;
        public string Equation;
        /// <summary>
        /// Decides how the column's cells are evaluated, coloured and sorted.
        /// </summary>
        public DynamicReportInfo DynamicReportInfo;
    }
}
