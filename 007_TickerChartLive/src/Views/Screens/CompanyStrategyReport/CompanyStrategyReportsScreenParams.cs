/*
 * Holds the settings for the company strategy reports screen: the inherited company screen
 * parameters plus a technical report interval kept as a string. The parameterless constructor
 * fills in the screen type, feature type and default interval, and the symbol constructor runs it
 * first and then sets the company symbol.
 */
namespace TickerChartLive.Views.Screens.CompanyStrategyReport
{
    using Common;

    using TickerChartLive.Services.Screens;

    using Common.ServerLogger;
    using System.Windows.Forms;
    using FenvoVo.CustomControls.CustomGridControl;
    using System.Web;
    using EvteRio.Windows.iGridLib;

    using FenvoVo.CustomControls;

    using TickerChartLive_Properties;

    
    public class CompanyStrategyReportsScreenParams : CompanyDockableScreenParams
    {
        /*-----------------------------------*/
        #region Fields
        private string _TechnicalReportInterval;

        #endregion

        /*-----------------------------------*/
        #region Properties
        public string TechnicalReportInterval
        {
            get { return _TechnicalReportInterval; }
            set { _TechnicalReportInterval = value; }
        }
        #endregion

        /*-----------------------------------*/
        #region Constructors

        public CompanyStrategyReportsScreenParams()
            : base()
        {
            // Both types use the CompanyNumericalReport values rather than values of their own for
            // the strategy report.
            this.ScreenType = ScreenType.CompanyNumericalReport;
            this.FeatureType = FeatureType.CompanyNumericalReport;
            this.TechnicalReportInterval = IntervalTypeEnum.IntradayMinute.ToDescriptionString();

        }

        /// <summary>
        /// Chaining to the parameterless constructor sets the types and default interval before the
        /// symbol is assigned.
        /// </summary>
        public CompanyStrategyReportsScreenParams(string companySymbol)
            : this()
        {
            this.CompanySymbol = companySymbol;
        }

        #endregion
    }
}
