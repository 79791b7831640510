using System;
using System.Collections;
using System.Drawing;

namespace TickerChartLive_Properties
{
    /// <summary>
    /// Settings object stored with the application properties, so every property needs a public
    /// getter and setter and the class needs its parameterless constructor.
    /// </summary>
    [Serializable]
    public class clsApplicationProperties_ChartGlobaleSettings
    {
        public Point DrawingsToolbarDefaultLocation { get; set; }

        public bool ShowMyDrawingsAutoSaveDialog { get; set; }

        public bool ShowEditSignatureDialog { get; set; }

        /// <summary>
        /// The option value wether to show or not the chart signature (lower right corner label). in settings page, the title of this option is: Show signature, and the description is: Use this setting to show or hide the signature in the lower right corner of the chart.
        /// </summary>
        public bool ShowSignature { get; set; }

        public bool ShowPlusSign { get; set; }



        public bool ShowQuickDrawingsEditToolbar { get; set; }

        public bool ShowDrawingIconWithCursor { get; set; }
        
        
        
        /// <summary>
        /// The option value wether to show or not the chart area toolbar. in settings page, the title of this option is: Show chart toolbar, and the description is: Use this setting to show or hide the toolbar located in the upper left corner of the chart.
        /// </summary>
        public bool ShowAreaToolbar { get; set; }


        /// <summary>
        /// The option value wether to show or not My drawings button which is located in Chart Extra area. in settings page, the title of this option is: Show My Drawings buttons, and the description is: Use this setting to show or hide My Drawings buttons that appear in the chart page.
        /// </summary>
        public bool ShowMyDrawingsButton { get; set; }

        /// <summary>
        /// The option value wether to show or not My Trades button which is located in Chart Extra area. in settings page, the title of this option is: Show My Trades button, and the description is: Use this setting to show or hide My Trades button that appear in the chart page.
        /// </summary>
        public bool ShowMyTradesButton { get; set; }


        /// <summary>
        /// The option value wether to show or not Snapshot button which is located in Chart Extra area. in settings page, the title of this option is: Show Snapshot button, and the description is: Use this setting to show or hide Snapshot button that appear in the chart page.
        /// </summary>
        public bool ShowPublishChartButton { get; set; }




        public int IntervalRepeat { get; set; }


        public EnumIntervals DefaultInterval { get; set; }
        
        public EnumPeriods DefaultPeriod { get; set; }
        public string IndicatorsUsageString { get; set; }
        public string ChartFavouriteIndicatorsXML { get; set; }

        public ArrayList LastUsedTemplates { get; set; }
        public bool UseValueOfSharesInCalculatingVolume { get; set; }
        public bool PreserveZoom { get; set; }
        public int NumberOfDigitsInChart { get; set; }

        public string SignatureFormat { get; set; } 

        public ArrayList RecentPages { get; set; }

        public bool AdjustData { get; set; }
        /// <summary>
        /// Defaults used when no stored value exists. Nearly all display options start on; volume
        /// uses share counts rather than share value until changed.
        /// </summary>
        public clsApplicationProperties_ChartGlobaleSettings()
        {
            // Point.Empty marks that no toolbar position has been stored yet.
            this.DrawingsToolbarDefaultLocation = Point.Empty;
            this.ShowSignature = true;
            this.ShowQuickDrawingsEditToolbar = true;
            this.ShowDrawingIconWithCursor = true;
            this.ShowEditSignatureDialog = true;
            this.ShowMyDrawingsAutoSaveDialog = true;
            this.ShowAreaToolbar = true;
            this.ShowMyDrawingsButton = true;
            this.ShowMyTradesButton = true;
            this.ShowPublishChartButton = true;
            this.DefaultInterval = EnumIntervals.OneMinute;
            // Together with DefaultInterval this gives one repeat of a one-minute interval, so new
            // charts open on one-minute bars over one day.
            this.IntervalRepeat = 1;
            this.DefaultPeriod = EnumPeriods.OneDay;
            this.IndicatorsUsageString = string.Empty;
            this.ChartFavouriteIndicatorsXML = string.Empty;
            // Lists start empty rather than null so callers can add recent templates and pages
            // without a null check.
            this.LastUsedTemplates = new ArrayList();
            this.UseValueOfSharesInCalculatingVolume = false;
            this.PreserveZoom = true;
            this.RecentPages = new ArrayList();
            this.ShowPlusSign = true;
            // Prices on the chart show four decimal places by default.
            this.NumberOfDigitsInChart = 4; 
            // An empty format leaves the signature text to whatever default the chart applies.
            this.SignatureFormat = string.Empty;
            this.AdjustData = true;
        }
    }
}
