/*
 * Turns one field's string series, keyed by yyyyMMdd date text, into a map from OLE Automation
 * date to double for numeric use.
 */
using System.Collections.Generic;
using Common;

namespace TickerChartLive.Services.FinancialStatements
{
    /// <summary>
    /// Holds Data and maps date to OADate
    /// </summary>
    public class FinancialIndicatorDataInfo
    {
        #region Properties (1) 

        public Dictionary<double, double> Data { get; private set; }

        #endregion Properties 

        #region Constructors (1) 

        public FinancialIndicatorDataInfo(Dictionary<string, string> fieldData)
        {
            Data = new Dictionary<double, double>();
            foreach (KeyValuePair<string, string> d in fieldData)
            {
                double oaDate = ConversionUtils.ParseExactToDateTime(d.Key, "yyyyMMdd").ToOADate();
                // Null or empty text becomes NaN, so a missing period keeps its date slot instead
                // of being dropped or read as zero.
                double val = !string.IsNullOrEmpty(d.Value) ? ConversionUtils.ToDouble_WithHandlingSpecificValues(d.Value) : double.NaN;
                Data.Add(oaDate, val);
            }
        }

        #endregion Constructors 
    }
}
