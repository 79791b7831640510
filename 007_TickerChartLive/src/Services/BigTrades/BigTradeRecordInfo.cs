/*
 * Holds one big-trade record: a company row, a timestamp and seven FieldInfo values (id, last,
 * last value, last volume, split, direction and trade state). Each property is a plain get/set
 * over its backing field. A record is either filled one property at a time or built in one step
 * from a BigTradeStreamerMessageInfo, whose nine properties it copies one to one.
 */
using System;
using TickerChartLive.Services.DataStreaming;
using Common;
using CompanyRowInfo = Common.Market.CompanyRowInfo;

namespace TickerChartLive.Services.BigTrades
{
	public class BigTradeRecordInfo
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
		/// Sets nothing, so every field keeps its default until callers assign the properties.
		/// </summary>
		public BigTradeRecordInfo()
		{
		}

        /// <summary>
        /// The ": base()" chains to object, not to the parameterless constructor above. Each of the
        /// nine properties is read from messageInfo and passed through its setter, so a null
        /// messageInfo throws NullReferenceException on the first read.
        /// </summary>
        public BigTradeRecordInfo(BigTradeStreamerMessageInfo messageInfo) : base()
        {
            Company = messageInfo.Company;
            DateTime = messageInfo.DateTime;
            Id = messageInfo.Id;
            Last = messageInfo.Last;
            LastValue = messageInfo.LastValue;
            LastVolume = messageInfo.LastVolume;
            Split = messageInfo.Split;
            Direction = messageInfo.Direction;
            TradeState = messageInfo.TradeState;
        }
	}
}
