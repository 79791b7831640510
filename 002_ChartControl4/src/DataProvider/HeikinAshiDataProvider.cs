/*
 * Replaces each bar's open, high, low and close with Heikin-Ashi values in one forward pass. Each
 * open depends on the previous bar's result, so bars must be in time order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UIItemLocalization = ChartControl4.FormTextLocalizer;

namespace ChartControl4.DataProvider
{
	public class HeikinAshiDataProvider : ChartDataProvider
	{
		#region Properties
		#region PriceTypeCharacteristics
		public override string PriceTypeCharacteristics
		{
			get { return UIItemLocalization.ArabizingFormText("Heikin-Ashi Properties", 77); }
		}
		#endregion
		#endregion

		#region Constractors
		internal HeikinAshiDataProvider(TickerChartChartControl_Data chartControlData)
			: base(chartControlData)
		{
		}
		#endregion

		#region Methods

		/// <summary>
		/// Only the four price keys are replaced; volume, dates and any other columns stay as
		/// loaded.
		/// </summary>
		protected override void AdjustData(ref Dictionary<String, double[]> data)
		{
			double[] high = data["High"];
			double[] low = data["Low"];
			double[] open = data["Open"];
			double[] close = data["Close"];

			double[] HA_High = new double[high.Length];
			double[] HA_Low = new double[high.Length];
			double[] HA_Open = new double[high.Length];
			double[] HA_Close = new double[high.Length];

			for (int i = 0; i < close.Length; i++)
			{
				// Heikin-Ashi is used to smooth Open, High, Low, and Close values for the number of specified periods. 
				if (double.IsNaN(close[i]) || double.IsInfinity(close[i]))
				{
					HA_High[i] = double.NaN;
					HA_Low[i] = double.NaN;
					HA_Open[i] = double.NaN;
					HA_Close[i] = double.NaN;
				}
				else
				{
					// Example: open 10, high 12, low 9, close 11 gives a close of 10.5. The first
					// bar opens at its raw 10, with high max(12, 10, 10.5) = 12 and low 9. The
					// next bar opens at (10 + 10.5) / 2 = 10.25.
					double CurrClose = (open[i] + high[i] + low[i] + close[i]) / 4;
					double CurrOpen = (i > 0) ? ((HA_Open[i - 1] + HA_Close[i - 1]) / 2) : open[i];
					double CurrHigh = Math.Max(high[i], Math.Max(CurrOpen, CurrClose));
					double CurrLow = Math.Min(low[i], Math.Min(CurrOpen, CurrClose));

					HA_High[i] = CurrHigh;
					HA_Low[i] = CurrLow;
					HA_Open[i] = CurrOpen;
					HA_Close[i] = CurrClose;
				}
			}

			data["Close"] = HA_Close;
			data["Open"] = HA_Open;
			data["High"] = HA_High;
			data["Low"] = HA_Low;
		}
		#endregion
	}
}
