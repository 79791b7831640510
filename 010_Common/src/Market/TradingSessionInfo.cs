/*
 * Describes a market's regular and extended trading hours, its trading days, and whether a shift
 * applies to candle times. Session times are read and written as HH:mm:ss through a nested
 * converter, so JSON carries only the time of day. The four-argument constructor reuses the
 * six-argument one and then marks the extended session absent. GetShiftTime returns an offset that
 * depends on daylight saving.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Common.Market
{
	public class TradingSessionInfo
	{
		/// <summary>
		/// Narrows the ISO converter to the HH:mm:ss pattern, so serialized values hold no date
		/// part.
		/// </summary>
		private class TimeOfDayConverter : IsoDateTimeConverter
		{
			public TimeOfDayConverter()
			{
				base.DateTimeFormat = "HH:mm:ss";
			}
		}

		private DateTime _regularSessionStartTime;

		private DateTime _regularSessionEndTime;

		private bool _hasShiftTime;

		private List<DayOfWeek> _marketTradingDays;

		private DateTime _extendedSessionStartTime;

		private DateTime _extendedSessionEndTime;

		private bool _hasExtendedSession;

		[JsonConverter(typeof(TimeOfDayConverter))]
		[JsonProperty("RegularSessionStartTime")]
		public DateTime RegularSessionStartTime
		{
			get
			{
				return _regularSessionStartTime;
			}
			private set
			{
				_regularSessionStartTime = value;
			}
		}

		[JsonProperty("RegularSessionEndTime")]
		[JsonConverter(typeof(TimeOfDayConverter))]
		public DateTime RegularSessionEndTime
		{
			get
			{
				return _regularSessionEndTime;
			}
			private set
			{
				_regularSessionEndTime = value;
			}
		}

		[JsonProperty("HasShiftTime")]
		public bool HasShiftTime
		{
			get
			{
				return _hasShiftTime;
			}
			private set
			{
				_hasShiftTime = value;
			}
		}

		[JsonProperty("MarketTradingDays")]
		public List<DayOfWeek> MarketTradingDays
		{
			get
			{
				return _marketTradingDays;
			}
			private set
			{
				_marketTradingDays = value;
			}
		}

		[JsonProperty("ExtendedSessionStartTime")]
		[JsonConverter(typeof(TimeOfDayConverter))]
		public DateTime ExtendedSessionStartTime
		{
			get
			{
				return _extendedSessionStartTime;
			}
			private set
			{
				_extendedSessionStartTime = value;
			}
		}

		[JsonConverter(typeof(TimeOfDayConverter))]
		[JsonProperty("ExtendedSessionEndTime")]
		public DateTime ExtendedSessionEndTime
		{
			get
			{
				return _extendedSessionEndTime;
			}
			private set
			{
				_extendedSessionEndTime = value;
			}
		}

		[JsonProperty("HasExtendedSession")]
		public bool HasExtendedSession
		{
			get
			{
				return _hasExtendedSession;
			}
			private set
			{
				_hasExtendedSession = value;
			}
		}

		public TradingSessionInfo(DateTime startTime, DateTime endTime, bool isHasShifiTime, List<DayOfWeek> marketTradingDays)
            : this(startTime, endTime, isHasShifiTime, marketTradingDays, startTime, endTime)
        {
			// Runs after the chained constructor has set this to true, overriding it. The extended
			// times here are copies of the regular ones, so they must not be read as a real
			// extended session.
			HasExtendedSession = false;
		}

		[JsonConstructor]
		public TradingSessionInfo(DateTime startTime, DateTime endTime, bool isHasShifiTime, List<DayOfWeek> marketTradingDays, DateTime extendedStartTime, DateTime extendedEndTime)
		{
			RegularSessionStartTime = startTime;
			RegularSessionEndTime = endTime;
			HasShiftTime = isHasShifiTime;
			MarketTradingDays = marketTradingDays;
			ExtendedSessionStartTime = extendedStartTime;
			ExtendedSessionEndTime = extendedEndTime;
			HasExtendedSession = true;
		}

		/// <summary>
		/// Returns 0 when HasShiftTime is false. Otherwise it returns 180 if the candle time falls
		/// in daylight saving time in the Mountain Standard Time zone, and 120 if not.
		/// FindSystemTimeZoneById throws TimeZoneNotFoundException when that zone ID is missing on
		/// the machine.
		/// </summary>
		public int GetShiftTime(DateTime candleDateTime)
		{
			if (!HasShiftTime)
			{
				return 0;
			}
			if (TimeZoneInfo.FindSystemTimeZoneById("Mountain Standard Time").IsDaylightSavingTime(candleDateTime))
			{
				return 180;
			}
			return 120;
		}
	}
}
