/*
 * Serializable holder for one preserved Size, which the constructor sets to zero width and zero
 * height.
 */
using System;


using System.Drawing;

namespace TickerChartLive_Properties
{
    [Serializable()]
    public class AnnouncementDetailesPreservedValues
    {
        public Size Size { get; set; }

        public AnnouncementDetailesPreservedValues()
        {
            Size = new Size(0, 0);
        }
    }    
}
