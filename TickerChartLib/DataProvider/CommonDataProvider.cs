using System;
using System.Collections.Generic;

namespace TickerChartLib.DataProvider
{
    /// <summary>
    /// Holds the bars of a chart as one array per field. LoadBinary takes the arrays in the order
    /// Open, High, Low, Close, Volume, DateTime (OADate), AdjClose; derived providers reshape them
    /// in AdjustData (Heikin-Ashi, Renko ...).
    /// </summary>
    public class CommonDataProvider : IDataProvider
    {
        public const string Open = "Open";
        public const string High = "High";
        public const string Low = "Low";
        public const string Close = "Close";
        public const string Volume = "Volume";
        public const string Date = "DateTime";
        public const string AdjClose = "AdjClose";

        private static readonly string[] Keys = { Open, High, Low, Close, Volume, Date, AdjClose };

        // The other names the chart control reads the fields under (its data box, zoom, tool tip, harmonics).
        private static readonly Dictionary<string, string> Names = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "Dates", Date }, { "Time", Date }, { "DateTimeExtValue", Date }, { "OpenPrice", Open }, { "HighPrice", High }, { "LowPrice", Low }, { "ClosePrice", Close }
        };

        private Dictionary<string, double[]> data = new Dictionary<string, double[]>(StringComparer.OrdinalIgnoreCase);
        private DataCycle dataCycle = DataCycle.Day;

        public bool Adjusted = true;
        public string Symbol = "";
        public double BoxSize;

        public CommonDataProvider()
        {
            foreach (string key in Keys)
                data[key] = new double[0];
        }

        public static CommonDataProvider Empty
        {
            get { return new CommonDataProvider(); }
        }

        public virtual double[] this[string Name]
        {
            get
            {
                double[] values;
                if (data.TryGetValue(Name, out values) || (Names.ContainsKey(Name) && data.TryGetValue(Names[Name], out values)))
                    return values;
                if (string.Equals(Name, "DATE", StringComparison.OrdinalIgnoreCase))
                    return data[Date];
                // Amount is not kept separately: volume times close stands for it.
                if (string.Equals(Name, "AMOUNT", StringComparison.OrdinalIgnoreCase))
                {
                    double[] close = data[Close];
                    double[] volume = data[Volume];
                    values = new double[close.Length];
                    for (int i = 0; i < values.Length; i++)
                        values[i] = close[i] * volume[i];
                    return values;
                }
                throw new ArgumentException("No data field " + Name);
            }
        }

        public bool HasField(string Name)
        {
            return data.ContainsKey(Name);
        }

        public int Count
        {
            get { return data[Close].Length; }
        }

        public DataCycle DataCycle
        {
            get { return dataCycle; }
            set { dataCycle = value; }
        }

        public IDataProvider BaseDataProvider { get; set; }

        public virtual string PriceTypeCharacteristics
        {
            get { return ""; }
        }

        public void LoadBinary(double[][] ds)
        {
            Dictionary<string, double[]> loaded = new Dictionary<string, double[]>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < Keys.Length; i++)
                loaded[Keys[i]] = i < ds.Length && ds[i] != null ? (double[])ds[i].Clone() : new double[ds[3].Length];
            AdjustData(ref loaded);
            data = loaded;
        }

        /// <summary>
        /// Loads Count empty (NaN) bars, so that an empty chart still has a width to lay out.
        /// </summary>
        public void LoadNullBinary(int Count)
        {
            double[][] ds = new double[Keys.Length][];
            for (int i = 0; i < ds.Length; i++)
            {
                ds[i] = new double[Count];
                for (int j = 0; j < Count; j++)
                    ds[i][j] = double.NaN;
            }
            data = new Dictionary<string, double[]>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < Keys.Length; i++)
                data[Keys[i]] = ds[i];
        }

        /// <summary>
        /// Loads Count random daily bars ending today, a walk from a price of 100, for sample
        /// charts that have no data of their own.
        /// </summary>
        public void LoadRandomBinary(int Count)
        {
            Random random = new Random();
            double[][] ds = new double[Keys.Length][];
            for (int i = 0; i < ds.Length; i++)
                ds[i] = new double[Count];
            DateTime firstDate = DateTime.Today.AddDays(1 - Count);
            double close = 100;
            for (int j = 0; j < Count; j++)
            {
                double open = close;
                close = Math.Max(1, open + (random.NextDouble() - 0.5) * 4);
                ds[0][j] = open;
                ds[1][j] = Math.Max(open, close) + random.NextDouble() * 2;
                ds[2][j] = Math.Max(0.5, Math.Min(open, close) - random.NextDouble() * 2);
                ds[3][j] = close;
                ds[4][j] = random.Next(1000, 100000);
                ds[5][j] = firstDate.AddDays(j).ToOADate();
                ds[6][j] = close;
            }
            LoadBinary(ds);
        }

        /// <summary>
        /// Adds a real-time packet: it updates the last bar when it falls in the same bar of the
        /// data cycle, otherwise it is appended as a new bar.
        /// </summary>
        public void Merge(DataPacket dp)
        {
            Symbol = dp.Symbol;
            double[] dates = data[Date];
            int last = dates.Length - 1;
            if (last >= 0 && DataCycle.BarStart(DateTime.FromOADate(dates[last])) == DataCycle.BarStart(dp.Date))
            {
                data[High][last] = Math.Max(data[High][last], dp.High);
                data[Low][last] = Math.Min(data[Low][last], dp.Low);
                data[Close][last] = dp.Close;
                data[Volume][last] = dp.Volume;
                data[AdjClose][last] = dp.AdjClose;
                return;
            }
            double[] values = { dp.Open, dp.High, dp.Low, dp.Close, dp.Volume, dp.DoubleDate, dp.AdjClose };
            for (int i = 0; i < Keys.Length; i++)
            {
                double[] old = data[Keys[i]];
                double[] grown = new double[old.Length + 1];
                Array.Copy(old, grown, old.Length);
                grown[old.Length] = values[i];
                data[Keys[i]] = grown;
            }
        }

        protected virtual void AdjustData(ref Dictionary<string, double[]> data)
        {
        }

        /// <summary>
        /// Groups bars given as Open, High, Low, Close, Volume, DateTime, AdjClose into bars of the
        /// data cycle: first open, highest high, lowest low, last close, summed volume, and the
        /// date of the group's last bar.
        /// </summary>
        public static Dictionary<string, double[]> GroupData(double[][] data, DataCycle dataCycle)
        {
            List<double>[] grouped = new List<double>[Keys.Length];
            for (int k = 0; k < grouped.Length; k++)
                grouped[k] = new List<double>();
            double[] dates = data[5];
            DateTime currentStart = DateTime.MinValue;
            for (int i = 0; i < dates.Length; i++)
            {
                DateTime start = dataCycle.BarStart(DateTime.FromOADate(dates[i]));
                int n = grouped[0].Count;
                if (n == 0 || start != currentStart)
                {
                    for (int k = 0; k < Keys.Length; k++)
                        grouped[k].Add(k < data.Length ? data[k][i] : double.NaN);
                    currentStart = start;
                    continue;
                }
                grouped[1][n - 1] = Math.Max(grouped[1][n - 1], data[1][i]);
                grouped[2][n - 1] = Math.Min(grouped[2][n - 1], data[2][i]);
                grouped[3][n - 1] = data[3][i];
                grouped[4][n - 1] += data[4][i];
                grouped[5][n - 1] = dates[i];
                if (data.Length > 6)
                    grouped[6][n - 1] = data[6][i];
            }
            Dictionary<string, double[]> result = new Dictionary<string, double[]>(StringComparer.OrdinalIgnoreCase);
            for (int k = 0; k < Keys.Length; k++)
                result[Keys[k]] = grouped[k].ToArray();
            return result;
        }

        #region Chart services (the chart's own provider answers these from its data source)
        public virtual FormulaData GetCompanyFinancialIndicatorData(FormulaBase formula)
        {
            return new FormulaData(0);
        }

        public virtual double[] GetHistoricalLiquidityInflowValue() { return new double[] { }; }
        public virtual double[] GetHistoricalLiquidityOutflowValue() { return new double[] { }; }
        public virtual double[] GetHistoricalLiquidityNetValue() { return new double[] { }; }
        public virtual double[] GetHistoricalLiquidityInflowVolume() { return new double[] { }; }
        public virtual double[] GetHistoricalLiquidityOutflowVolume() { return new double[] { }; }
        public virtual double[] GetHistoricalLiquidityNetVolume() { return new double[] { }; }

        public virtual List<Services.VolumeProfileTypes.VolumeProfilerData> GetVolumeProfileData_FixedRange(string callerUniqueID, DateTime fromDate, DateTime toDate, int valueAreaVolume, Services.VolumeProfileTypes.VolumeProfilRowsLayout rowsLayout, int rowSize)
        {
            return new List<Services.VolumeProfileTypes.VolumeProfilerData>();
        }

        public virtual List<Services.VolumeProfileTypes.VolumeProfilerData> GetVolumeProfileData_VisibleRange(string callerUniqueID, int valueAreaVolume, Services.VolumeProfileTypes.VolumeProfilRowsLayout rowsLayout, int rowSize)
        {
            return new List<Services.VolumeProfileTypes.VolumeProfilerData>();
        }

        public virtual List<Services.VolumeProfileTypes.VolumeProfilerData> GetVolumeProfileData_IntradaySession(string callerUniqueID, int valueAreaVolume, Services.VolumeProfileTypes.VolumeProfilRowsLayout rowsLayout, int rowSize)
        {
            return new List<Services.VolumeProfileTypes.VolumeProfilerData>();
        }

        public virtual Common.Market.CompanyRowInfo GetChartCompany()
        {
            return null;
        }

        public virtual bool IsAuthorizedAlert()
        {
            return false;
        }

        public virtual double GetNextCandleOADate(double oaDate)
        {
            return double.NaN;
        }

        public virtual int GetShiftedCandleTime(DateTime candleDateTime)
        {
            return 0;
        }

        public virtual double GetTickSize(double value)
        {
            return 0.01;
        }

        public virtual double RoundAccordingToMarket(double value, int preferredDecimalPlaces)
        {
            return Math.Round(value, preferredDecimalPlaces);
        }

        public virtual double RoundAccordingToTickSize(double value)
        {
            return RoundAccordingToTickSize(GetTickSize(value), value);
        }

        public virtual double RoundAccordingToTickSize(double tickSize, double value)
        {
            return tickSize > 0 ? Math.Round(value / tickSize) * tickSize : value;
        }

        public virtual string ToStringFormattedAccordingToDecimalPlaces(double value, int decimalPlaces, int numberOfForcedDecimals)
        {
            return value.ToString("0." + new string('0', numberOfForcedDecimals) + new string('#', Math.Max(0, decimalPlaces - numberOfForcedDecimals)));
        }

        public virtual string ToStringFormattedAccordingToMarket(string key, double value)
        {
            return value.ToString("0.00");
        }
        #endregion
    }
}
