/*
 * Carries one big-trade message as a company row, a timestamp and seven FieldInfo values: id,
 * last, last value, last volume, split, direction and trade state. All nine properties are plain
 * get/set over backing fields with no checks, so the object is filled one property at a time after
 * the parameterless constructor. BigTradeRecordInfo's second constructor reads these same nine
 * properties to build a record.
 */
using System;
using TickerChartLive.Services.DataStreaming;
using Common;
using CompanyRowInfo = Common.Market.CompanyRowInfo;

namespace TickerChartLive.Services.BigTrades
{
    public class BigTradeStreamerMessageInfo
    {
        private CompanyRowInfo company;

        private DateTime dateTime;

        private FieldInfo id;

        private FieldInfo @last;

        private FieldInfo lastValue;

        private FieldInfo lastVolume;

        private FieldInfo split;

        private FieldInfo direction;

        private FieldInfo tradeState;

        public CompanyRowInfo Company
        {
            get { return company; }
            set { company = value; }
        }

        public DateTime DateTime
        {
            get { return dateTime; }
            set { dateTime = value; }
        }

        public FieldInfo Id
        {
            get { return id; }
            set { id = value; }
        }

        public FieldInfo Last
        {
            get { return @last; }
            set { @last = value; }
        }

        public FieldInfo LastValue
        {
            get { return lastValue; }
            set { lastValue = value; }
        }

        public FieldInfo LastVolume
        {
            get { return lastVolume; }
            set { lastVolume = value; }
        }

        public FieldInfo Split
        {
            get { return split; }
            set { split = value; }
        }

        public FieldInfo Direction
        {
            get { return direction; }
            set { direction = value; }
        }

        public FieldInfo TradeState
        {
            get { return tradeState; }
            set { tradeState = value; }
        }

        /// <summary>
        /// Sets nothing, so every field keeps its default until its property is assigned.
        /// </summary>
        public BigTradeStreamerMessageInfo()
        {
        }

    }
}
