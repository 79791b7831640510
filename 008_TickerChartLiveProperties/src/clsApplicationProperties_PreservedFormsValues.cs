/*
 * Collects the values that individual forms keep between uses, with one nested object per form,
 * under a single serializable container.
 */
using System;
using System.Xml.Serialization;

namespace TickerChartLive_Properties
{
    /// <summary>
    /// Its container for fields that hold forms preserved values
    /// </summary>
    [Serializable]
    public class clsApplicationProperties_PreservedFormsValues 
    {
        private AnnouncementDetailesPreservedValues _AnnouncementDetailes;
        private NordevioFloatingBuySellPreservedValues _FloatingBuySell;

        public AnnouncementDetailesPreservedValues AnnouncementDetailes
        {
            get { return _AnnouncementDetailes; }
            set { _AnnouncementDetailes = value; }
        }
        public NordevioFloatingBuySellPreservedValues FloatingBuySell
        {
            get { return _FloatingBuySell; }
            set { _FloatingBuySell = value; }
        }


     
        /// <summary>
        /// Creates both nested holders at construction, so a new instance can read
        /// AnnouncementDetailes and FloatingBuySell without a null check.
        /// </summary>
        public clsApplicationProperties_PreservedFormsValues()
        {
            AnnouncementDetailes = new AnnouncementDetailesPreservedValues();
            FloatingBuySell = new NordevioFloatingBuySellPreservedValues();
        }
    }

}
