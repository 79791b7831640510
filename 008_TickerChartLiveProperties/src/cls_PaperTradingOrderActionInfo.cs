/*
 * Records one serializable order action: its id, date and action type.
 */
using System;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class cls_PaperTradingOrderActionInfo
    {
        public int ActionId;
        public DateTime Date;
        public PaperTradingActionType ActionType;
    }
}
