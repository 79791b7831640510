using System;
using Common;

namespace TickerChartLive_Properties
{
    /// <summary>
    /// Settings for updating ZenraNix history files; every update option starts off.
    /// </summary>
    [Serializable]
    public class clsApplicationProperties_ZenraNixSettings
    {
        /// <summary>
        /// If this Property is true, The Ticker Chart Will Update the zenranix history data.
        /// </summary>
        public bool UpdateZenraNixData { get; set; }

        
        /// <summary>
        ///  If this Property is true, there will be a telerik radiobutton to enable/disable UpdateZenraNixData. This property To Use While Debugging.
        /// </summary>
        public bool EnableOnDemandUpdateZenraNix { get; set; }

        
        /// <summary>
        /// Path-Folder contains all zenranix files.
        /// </summary>
        public string ZenraNixFilesPath { get; set; }


        /// <summary>
        /// To Update zenranix Every 30 minutes.
        /// </summary>
        public bool UpdateZenraNixData_30Minutes { get; set; }
        public clsApplicationProperties_ZenraNixSettings()
        {
            // Files go in the default live ZenraNix path until the user chooses another.
            this.ZenraNixFilesPath = FilesPaths.PATH_ZENRANIX_LIVE_FILE;
            this.UpdateZenraNixData  = false;
            this.EnableOnDemandUpdateZenraNix = false;
            this.UpdateZenraNixData_30Minutes = false;  
        }
    }
}
