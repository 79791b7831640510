/*
 * Abstract base shared by both market depth screen parameter types. It adds one flag to the
 * company dockable screen parameters.
 */
using System;
using TickerChartLive.Services.Screens;

namespace TickerChartLive.Views.Screens.MarketDepth
{
    public abstract class MarketDepthScreenParams : CompanyDockableScreenParams
    {
        #region Properties

        /// <summary>
        /// Starts false; only the property setter changes it.
        /// </summary>
        private Boolean _needToRecaculateScreenSize = false;
        public Boolean NeedToRecaculateScreenSize
        {
            get { return _needToRecaculateScreenSize; }
            set { _needToRecaculateScreenSize = value; }
        }

        #endregion

        #region Protected constructors

        protected MarketDepthScreenParams() : base()
        {
        }
        
        #endregion
    }
}
