/*
 * Holds one serializable order-trail entry: a date string and its description.
 */
using System;


namespace TickerChartLive_Properties
{
    [Serializable]
    public class cls_SeldaBexOrderDetailsTrailInfo
    {
        public string Date;
        public string Description;
    }
}
