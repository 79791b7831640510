using System;
using System.Collections.Generic;
using TickerChartLib;
using TickerChartLib.Services.VolumeProfileTypes;
using TickerChartInd;
using TickerChartInd.FormulaCreator;

namespace ChartControl4
{
    /// <summary>
    /// Contract the chart uses to pull market data and to round and format values; the host
    /// application supplies the implementation.
    /// </summary>
    public interface IChartDataSource
    {
        double[][] GetCompanySectorData(string symbol);
        double[][] GetCompanyGeneralIndexData(string symbol);
        double[][] GetCompanyData(string symbol);
        /// <summary>
        /// Each liquidity getter takes the chart's reference dates, so the result is meant to line
        /// up with those dates one value per date.
        /// </summary>
        double[] GetHistoricalLiquidityInflowValue(double[] arrRefDate);
        double[] GetHistoricalLiquidityOutflowValue(double[] arrRefDate);
        double[] GetHistoricalLiquidityNetValue(double[] arrRefDate);
        double[] GetHistoricalLiquidityInflowVolume(double[] arrRefDate);
        double[] GetHistoricalLiquidityOutflowVolume(double[] arrRefDate);
        double[] GetHistoricalLiquidityNetVolume(double[] arrRefDate);
        /// <summary>
        /// Whether the client is authorized to use alerts
        /// </summary>
        /// <returns></returns>
        bool IsAuthorizedAlert();
        string ToStringFormattedAccordingToMarket(string key, double value);
        /// <summary>
        /// Convert the passed value to string 
        /// </summary>
        /// <param name="value"></param>
        /// <param name="decimalPlaces"></param>
        /// <param name="numberOfForcedDecimals"></param>
        /// <returns></returns>
        string ToStringFormattedAccordingToDecimalPlaces(double value, int decimalPlaces, int numberOfForcedDecimals);
        /// <summary>
        /// Rounding here depends on the market as well as on preferredDecimalPlaces.
        /// </summary>
        double RoundAccordingToMarket(double value,int preferredDecimalPlaces);
        double RoundAccordingToTickSize(double value);
        /// <summary>
        /// This overload takes the tick size directly instead of deriving it from the value.
        /// </summary>
        double RoundAccordingToTickSize(double tickSize, double value);
        double GetTickSize(double value);
        double GetMarketLastTradingDate(string symbol);

        /// <summary>
        /// Retrieve the Sector data for ADLine indicator ...
        /// </summary>
        /// <param name="arrRefDate"></param>
        void GetActualSectorDataForADLineIndicator(double[] arrRefDate, FormulaArea formulaArea);

        /// <summary>
        /// Retrieve the General Index data for ADLine indicator ...
        /// </summary>
        /// <param name="arrRefDate"></param>
        void GetActualGeneralDataForADLineIndicator(double[] arrRefDate, FormulaArea formulaArea);
		
		/// <summary>
        /// Retrieve the company financial indicator data for chart indicators ...
        /// </summary>
        /// <param name="formula"></param>
        /// <returns></returns>
        FormulaData GetCompanyFinancialIndicatorData(FormulaBase formula);
        /// <summary>
        /// Retrieve the volume profile data for a fixed date range
        /// </summary>
        List<VolumeProfilerData> GetVolumeProfileData_FixedRange(string callerUniqueID, DateTime fromDate, DateTime toDate
														        , int valueAreaVolume, VolumeProfilRowsLayout rowsLayout, int rowSize);
        /// <summary>
        /// Retrieve the volume profile data for the visible range
        /// </summary>
        List<VolumeProfilerData> GetVolumeProfileData_VisibleRange(string callerUniqueID, int valueAreaVolume, VolumeProfilRowsLayout rowsLayout, int rowSize);
        /// <summary>
        /// Retrieve the volume profile data for the intraday session
        /// </summary>
        List<VolumeProfilerData> GetVolumeProfileData_IntradaySession(string callerUniqueID, int valueAreaVolume, VolumeProfilRowsLayout rowsLayout, int rowSize);

        /// <summary>
        /// Check this before showing a ZenraNix formula's contents.
        /// </summary>
        bool IsSecuredZenraNixFormula(string formulaName);
        ZenraNixFormula GetZenraNixFormula(string formulaName);

        Common.Interfaces.IMarketInfoPublisher MarketsInfo { get; }
    }

}
