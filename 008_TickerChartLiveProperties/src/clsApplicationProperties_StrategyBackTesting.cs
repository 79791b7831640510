/*
 * Stores the strategy back-testing inputs and counters: initial capital and commission kept as
 * text, plus counts of user, followed and watched strategies and of user alerts. The constructor
 * only fills the two text inputs from the shared defaults.
 */
using System;
using System.Xml.Serialization;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class clsApplicationProperties_StrategyBackTesting 
    {
        /// <summary>
        /// These static defaults are shared by all instances and are strings to match the string
        /// properties; this class never parses them into numbers.
        /// </summary>
        public static readonly string DefaultInitialCapital = "20000";
        public static readonly string DefaultCommission = "0";


        private string _InitialCapital;
        public string InitialCapital
        {
            get { return _InitialCapital; }
            set { _InitialCapital = value; }
        }

        private string _Commission;
        public string Commission
        {
            get { return _Commission; }
            set { _Commission = value; }
        }

        /// <summary>
        /// The four counts get no constructor value and so start at 0, and nothing in this class
        /// ties them to any list.
        /// </summary>
        private int _UserStrategiesCount;
        public int UserStrategiesCount
        {
            get { return _UserStrategiesCount; }
            set { _UserStrategiesCount = value; }
        }

        private int _FollowedStrategiesCount;
        public int FollowedStrategiesCount
        {
            get { return _FollowedStrategiesCount; }
            set { _FollowedStrategiesCount = value; }
        }

        private int _UserAlertsCount;
        public int UserAlertsCount
        {
            get { return _UserAlertsCount; }
            set { _UserAlertsCount = value; }
        }


        private int _WatchedStrategiesCount;
        public int WatchedStrategiesCount
        {
            get { return _WatchedStrategiesCount; }
            set { _WatchedStrategiesCount = value; }
        }





        public clsApplicationProperties_StrategyBackTesting()
        {
            InitialCapital = DefaultInitialCapital;
            Commission = DefaultCommission;
        }
    }
}
