/*
 * Turns a time-based OHLCV series into Kagi segments by replacing the arrays in the data
 * dictionary. A segment grows while closes move with its trend. It ends when a close moves against
 * the trend by at least the reversal distance. Each output bar then runs from the segment's
 * previous turning point (Open) to its extreme (Close), with the volume summed over the segment's
 * rows. Rows with a NaN close add their date to FutureDates and take no part in segments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UIItemLocalization = ChartControl4.FormTextLocalizer;

namespace ChartControl4.DataProvider
{
	public class KagiDataProvider : ChartDataProvider
	{
		#region Private Vars
		/// <summary>
		/// Chooses how the reversal distance is derived. Only the ATR and Percentage values are
		/// tested in this class.
		/// </summary>
		private TickerChartLib.KagiSourceType _KagiMethod;
		private int _KagiATRInterval;
		private double _KagiReversalAmount;
		#endregion

		#region Properties
		#region KagiMethod
		public TickerChartLib.KagiSourceType KagiMethod
		{
			get { return _KagiMethod; }
			set { _KagiMethod = value; }
		}
		#endregion
		#region KagiATRInterval
		public int KagiATRInterval
		{
			get { return _KagiATRInterval; }
			set { _KagiATRInterval = value; }
		}
		#endregion
		#region KagiReversalAmount
		public double KagiReversalAmount
		{
			get { return _KagiReversalAmount; }
			set { _KagiReversalAmount = value; }
		}
		#endregion

		#region PriceTypeCharacteristics
		/// <summary>
		/// Caption text. For example, the defaults give the localized title followed by " -
		/// Percentage @ 4%"; only ATR mode adds the interval in days.
		/// </summary>
		public override string PriceTypeCharacteristics
		{
			get 
			{
				if (this.KagiMethod == TickerChartLib.KagiSourceType.ATR)
					return UIItemLocalization.ArabizingFormText("Kagi Properties", 75) +
						" - " + this.KagiMethod.ToString() +
						" @ " + this.KagiATRInterval.ToString() +
						" days = " + this.KagiReversalAmount.ToString() + "%";
				else return UIItemLocalization.ArabizingFormText("Kagi Properties", 75) +
						" - " + this.KagiMethod.ToString() +
						" @ " + this.KagiReversalAmount.ToString() + "%";
			}
		}
		#endregion
		#endregion

		#region Constractors
		/// <summary>
		/// Defaults are Percentage mode with a 4% reversal. The 10-day ATR interval is read only in
		/// ATR mode.
		/// </summary>
		internal KagiDataProvider(TickerChartChartControl_Data chartControlData)
			: base(chartControlData)
		{
			KagiMethod = TickerChartLib.KagiSourceType.Percentage;
			KagiATRInterval = 10;
			KagiReversalAmount = 4;
		}
		#endregion

		#region Methods

		/// <summary>
		/// Requires the keys Open, Close, Low, High, Volume and DateTime, with arrays of equal
		/// length. Any other keys are left untouched.
		/// </summary>
		protected override void AdjustData(ref Dictionary<String, double[]> data)
		{
			// In ATR mode, the reversal is a price distance taken from the latest ATR. In Percentage
			// mode, KagiReversalAmount is a percentage of the current extreme; otherwise it is used
			// as it stands, in price units.
			double reversalAmount = this.KagiMethod == TickerChartLib.KagiSourceType.ATR ?
				GetATRPriceChange(KagiATRInterval, data) : KagiReversalAmount;

			double[] open = data["Open"];
			double[] close = data["Close"];
			double[] low = data["Low"];
			double[] high = data["High"];
			double[] volume = data["Volume"];
			double[] dates = data["DateTime"];

			// Empty input leaves every array unchanged and adds nothing to FutureDates.
			if (dates.Length == 0)
				return;

			List<double> kOpen = new List<double>();
			List<double> kHigh = new List<double>();
			List<double> kLow = new List<double>();
			List<double> kClose = new List<double>();
			List<double> kVolume = new List<double>();
			List<double> kDates = new List<double>();

			// currentMax is the running extreme of the open segment: the highest close in an
			// uptrend, the lowest in a downtrend. currentMin is the last turning point, which
			// becomes the bar's Open. The trend starts upward when the first close is at least the
			// first open.
			double currentMax = close[0];
			double currentMin = open[0];
			bool currentTrend = currentMax >= currentMin;
			// chartFromDate is the date the open segment began, and barValue totals its volume.
			double chartFromDate = dates[0];
			double barValue = 0;

			for (int i = 0; i < dates.Length; i++)
			{
				if (double.IsNaN(close[i]))
				{
					FutureDates.Add(dates[i]);
					continue;
				}
				else if (i < reversalAmount - 1)
				{
					barValue += volume[i];
					continue;
				}
				else if (i == reversalAmount - 1)
				{
					currentMax = close[i];
					currentTrend = currentMax >= open[0];
				}

				double currClose = close[i];

				// A move against the trend flags a possible reversal. For example, in an uptrend
				// with currentMax 100 and a close of 95, priceDiff is -5 and changeTrend is true.
				// A priceDiff of exactly 0 counts as upward.
				double priceDiff = currClose - currentMax;
				bool changeTrend = currentTrend != (priceDiff >= 0);
				double absPriceDiff = Math.Abs(priceDiff);

				// In Percentage mode with currentMax 100 and an amount of 4, the distance is 4, so
				// a 5-point counter move reverses. In other modes the distance is fixed.
				double reversalDistance = this.KagiMethod == TickerChartLib.KagiSourceType.Percentage ?
					Math.Abs(currentMax) * reversalAmount / 100 : reversalAmount;
				if (changeTrend && absPriceDiff >= reversalDistance)//trend change
				{
					// Emits the finished segment. The new segment then starts at this close, with
					// this row's volume and date.
					kDates.Add(chartFromDate);
					kVolume.Add(barValue);
					kOpen.Add(currentMin);
					kHigh.Add(Math.Max(currentMin, currentMax));
					kLow.Add(Math.Min(currentMin, currentMax));
					kClose.Add(currentMax);
					currentMin = currentMax;
					currentMax = currClose;
					currentTrend = !currentTrend;
					barValue = volume[i];
					chartFromDate = dates[i];
				}
				else
				{
					// A counter move smaller than the distance leaves the extreme unchanged. A
					// move with the trend extends it.
					currentMax = currentTrend ? Math.Max(currentMax, currClose) : Math.Min(currentMax, currClose);
					barValue += volume[i];
				}
			}

			// Flushes the open segment. With no reversals, it is the only segment.
			if (!double.IsNaN(currentMax) && (kDates.Count == 0 || kDates[kDates.Count - 1] < chartFromDate))
			{
				// The date check stops a segment from being emitted twice for the same start date.
				kDates.Add(chartFromDate);
				kVolume.Add(barValue);
				kOpen.Add(currentMin);
				kHigh.Add(Math.Max(currentMin, currentMax));
				kLow.Add(Math.Min(currentMin, currentMax));
				kClose.Add(currentMax);
			}

			// After this, every array holds one entry per segment, usually far fewer than the
			// input rows.
			data["DateTime"] = kDates.ToArray();
			data["Volume"] = kVolume.ToArray();
			data["High"] = kHigh.ToArray();
			data["Low"] = kLow.ToArray();
			data["Open"] = kOpen.ToArray();
			data["Close"] = kClose.ToArray();
		}
		#endregion
	}
}
