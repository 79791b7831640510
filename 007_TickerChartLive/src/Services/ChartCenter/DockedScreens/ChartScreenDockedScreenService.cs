/*
 * Keeps a process-wide list of docked chart-center screens and asks each of them to collect its
 * properties on demand. Screens register and unregister through the single Instance.
 * CollectChartCenterDockedScreensProperties then calls CollectProperties on each registered
 * screen, in registration order.
 */
using System.Collections.Generic;
using TickerChartLive.Services.ApplicationProperties;

namespace TickerChartLive.Services.ChartCenter.DockedScreens
{
    public class ChartScreenDockedScreenService
    {
        private static ChartScreenDockedScreenService instance;

        private List<IChartCenterDockedScreen> listOfDockedScreensListener;
        
        /// <summary>
        /// Creates the instance on first read and returns that same instance afterwards.
        /// </summary>
        public static ChartScreenDockedScreenService Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ChartScreenDockedScreenService();
                }
                return instance;
            }
        }

        private ChartScreenDockedScreenService()
        {
            this.listOfDockedScreensListener = new List<IChartCenterDockedScreen>();
        }
        
        /// <summary>
        /// Adding a screen that is already in the list does nothing, so each screen is called at
        /// most once per collection.
        /// </summary>
        public void RegisterListener(IChartCenterDockedScreen curDockedScreen)
        {
            if (!listOfDockedScreensListener.Contains(curDockedScreen))
            {
                listOfDockedScreensListener.Add(curDockedScreen);
            }
        }
        
        public void UnRegisterListener(IChartCenterDockedScreen curDockedScreen)
        {
            if (listOfDockedScreensListener.Contains(curDockedScreen))
            {
                listOfDockedScreensListener.Remove(curDockedScreen);
            }
        }
        
        public void CollectChartCenterDockedScreensProperties()
        {
            foreach (var dockedScreen in listOfDockedScreensListener)
            {
                dockedScreen.CollectProperties();
            }
        }
    }
}
