using System;
using System.Collections.Generic;
using TickerChartLib.DataProvider;

namespace TickerChartLib
{
    /// <summary>
    /// The price series of the data provider, and FML, which runs a formula given by its name.
    /// </summary>
    public partial class FormulaBase
    {
        [ThreadStatic]
        private static Dictionary<string, FormulaData> fmlSources;

        [ThreadStatic]
        private static int fmlDepth;

        #region Price series
        /// <summary>
        /// The provider's field of that name ("Close", "Volume", "DateTime" ...) as a series.
        /// </summary>
        public FormulaData ORGDATA(string Name)
        {
            FormulaData f = new FormulaData(DataProvider[Name]);
            f.Name = Name.ToUpper();
            return f;
        }

        public FormulaData OPEN { get { return ORGDATA("Open"); } }
        public FormulaData O { get { return OPEN; } }
        public FormulaData HIGH { get { return ORGDATA("High"); } }
        public FormulaData H { get { return HIGH; } }
        public FormulaData LOW { get { return ORGDATA("Low"); } }
        public FormulaData L { get { return LOW; } }
        public FormulaData CLOSE { get { return ORGDATA("Close"); } }
        public FormulaData C { get { return CLOSE; } }
        public FormulaData VOLUME { get { return ORGDATA("Volume"); } }
        public FormulaData VOL { get { return VOLUME; } }
        public FormulaData V { get { return VOLUME; } }
        public FormulaData AMOUNT { get { return ORGDATA("Amount"); } }
        public FormulaData ADJCLOSE { get { return ORGDATA("AdjClose"); } }

        /// <summary>
        /// The bar dates as OLE automation dates.
        /// </summary>
        public FormulaData DOUBLEDATE { get { return ORGDATA("DateTime"); } }
        public FormulaData DATE { get { return DOUBLEDATE; } }

        /// <summary>
        /// The last bar's date (OLE automation date).
        /// </summary>
        public double LASTDOUBLEDATE
        {
            get
            {
                double[] dates = DataProvider["DateTime"];
                for (int i = dates.Length - 1; i >= 0; i--)
                    if (!double.IsNaN(dates[i]))
                        return dates[i];
                return double.NaN;
            }
        }

        private FormulaData DatePart(Func<DateTime, double> part)
        {
            double[] dates = DataProvider["DateTime"];
            FormulaData f = new FormulaData(dates.Length);
            for (int i = 0; i < dates.Length; i++)
                f.Data[i] = double.IsNaN(dates[i]) ? double.NaN : part(DateTime.FromOADate(dates[i]));
            return f;
        }

        public FormulaData Year() { return DatePart(d => d.Year); }
        public FormulaData Month() { return DatePart(d => d.Month); }
        public FormulaData DAY { get { return DatePart(d => d.Day); } }

        /// <summary>
        /// Day of the week, Sunday 0 to Saturday 6.
        /// </summary>
        public FormulaData WEEKDAY { get { return DatePart(d => (int)d.DayOfWeek); } }

        /// <summary>
        /// The time of day as hhmmss (9:30 gives 93000).
        /// </summary>
        public FormulaData TIME { get { return DatePart(d => d.Hour * 10000 + d.Minute * 100 + d.Second); } }

        /// <summary>
        /// 1 on the bars of the last trading day, else 0.
        /// </summary>
        public FormulaData ISLASTDAY
        {
            get
            {
                double last = Math.Floor(LASTDOUBLEDATE);
                double[] dates = DataProvider["DateTime"];
                FormulaData f = new FormulaData(dates.Length);
                for (int i = 0; i < dates.Length; i++)
                    f.Data[i] = Math.Floor(dates[i]) == last ? 1 : 0;
                return f;
            }
        }

        /// <summary>
        /// 1 on the last bar, else 0.
        /// </summary>
        public FormulaData ISLASTBAR
        {
            get
            {
                FormulaData f = new FormulaData(DataProvider.Count);
                if (f.Length > 0)
                    f.Data[f.Length - 1] = 1;
                return f;
            }
        }

        /// <summary>
        /// 1 where the bar closes above its open (ISUP) or below it (ISDOWN), else 0.
        /// </summary>
        public FormulaData ISUP { get { return CLOSE > OPEN; } }
        public FormulaData ISDOWN { get { return CLOSE < OPEN; } }

        /// <summary>
        /// The market breadth of the bars: advancing and declining issues (fields "Advance" and
        /// "Decline" of an index's data); empty (NaN) where the bars have no such field.
        /// </summary>
        public FormulaData ADVANCE { get { return Breadth("Advance"); } }
        public FormulaData DECLINE { get { return Breadth("Decline"); } }

        private FormulaData Breadth(string Name)
        {
            CommonDataProvider cdp = DataProvider as CommonDataProvider;
            return cdp != null && !cdp.HasField(Name) ? EmptySeries(DataProvider.Count) : ORGDATA(Name);
        }

        /// <summary>
        /// The price bars themselves (the close, drawn as bars or candles).
        /// </summary>
        public FormulaData STOCK
        {
            get
            {
                FormulaData f = CLOSE;
                f.Name = "STOCK";
                f.FormulaType = FormulaType.Price;
                f.RenderType = FormulaRenderType.Stock;
                return f;
            }
        }

        /// <summary>
        /// The symbol of the bars, where the provider knows it.
        /// </summary>
        public string STKLABEL
        {
            get
            {
                CommonDataProvider cdp = DataProvider as CommonDataProvider;
                return cdp == null ? "" : cdp.Symbol;
            }
        }

        /// <summary>
        /// The true range: the bar's range widened to the previous close.
        /// </summary>
        public FormulaData TrueRange()
        {
            FormulaData lc = Ref(CLOSE, -1);
            FormulaData tr = MAX(MAX(HIGH - LOW, ABS(lc - HIGH)), ABS(lc - LOW));
            tr.Data[0] = HIGH[0] - LOW[0];
            return tr;
        }

        /// <summary>
        /// Average true range: Wilder's smoothing of the true range.
        /// </summary>
        public FormulaData ATR(double N)
        {
            FormulaData atr = SMMA(TrueRange(), N);
            atr.Name = "ATR";
            return atr;
        }

        public FormulaData ATR()
        {
            return ATR(14);
        }
        #endregion

        #region FML
        /// <summary>
        /// The series that a formula text names: a price field (C, CLOSE, H, HL/2 ...), or a
        /// formula "NAME(p1,...)" with its line picked by "[LINE]" (else its first line), run on
        /// this formula's bars, or on bars of another cycle when "#DAY", "#WEEK" ... follows. An
        /// argument may name one of this formula's parameters.
        /// </summary>
        public FormulaData FML(string Code)
        {
            return FML(DataProvider, Code);
        }

        public FormulaData FML(IDataProvider DP, string Code)
        {
            IDataProvider saved = DataProvider;
            DataProvider = DP;
            fmlDepth++;
            try
            {
                Code = Code.Trim();
                FormulaData source;
                if (fmlSources != null && fmlSources.TryGetValue(Code, out source))
                    return source;
                FormulaData price = PriceSource(Code);
                if (!ReferenceEquals(price, null))
                    return price;
                string name, lineName, cycle;
                string[] args;
                ParseFormulaName(Code, out name, out args, out lineName, out cycle);
                FormulaBase fb = GetFormulaByName(Code);
                if (fb == null)
                    throw new ArgumentException("Unknown formula " + Code);
                // An argument that names a parameter of this formula ("SI(Limit_Move)") stands for
                // that parameter's value.
                for (int i = 0; i < args.Length && i < fb.Params.Count; i++)
                {
                    FormulaParam own = FindParam(args[i]);
                    if (own != null)
                        fb.SetParam(fb.Params[i], own.Value);
                }
                if (cycle.Length == 0)
                    return PickLine(fb.Run(DP), lineName);
                return RunOnCycle(fb, DP, lineName, DataCycle.Parse(cycle));
            }
            finally
            {
                DataProvider = saved;
                // The sources handed over by name are dropped once the outermost FML is done.
                if (--fmlDepth == 0 && fmlSources != null)
                    fmlSources.Clear();
            }
        }

        private FormulaData PriceSource(string Code)
        {
            switch (Code.ToUpper())
            {
                case "C":
                case "CLOSE": return CLOSE;
                case "O":
                case "OPEN": return OPEN;
                case "H":
                case "HIGH": return HIGH;
                case "L":
                case "LOW": return LOW;
                case "V":
                case "VOL":
                case "VOLUME": return VOLUME;
                case "AMOUNT": return AMOUNT;
                case "HL/2":
                case "MEDIAN": return (HIGH + LOW) / 2;
                case "HLC/3":
                case "TYPICAL": return (HIGH + LOW + CLOSE) / 3;
                case "HLCC/4":
                case "WEIGHTED": return (HIGH + LOW + CLOSE * 2) / 4;
                case "OHLC/4": return (OPEN + HIGH + LOW + CLOSE) / 4;
                default: return null;
            }
        }

        private static FormulaData PickLine(FormulaPackage package, string lineName)
        {
            FormulaData f = lineName.Length == 0 ? package[0] : package[lineName];
            if (ReferenceEquals(f, null))
                throw new ArgumentException("No line " + lineName);
            return f;
        }

        /// <summary>
        /// Runs a formula on the bars grouped by another cycle and gives each bar of DP the value
        /// of the group that holds it.
        /// </summary>
        private static FormulaData RunOnCycle(FormulaBase fb, IDataProvider DP, string lineName, DataCycle cycle)
        {
            double[][] ds = { DP["Open"], DP["High"], DP["Low"], DP["Close"], DP["Volume"], DP["DateTime"], DP["AdjClose"] };
            Dictionary<string, double[]> grouped = CommonDataProvider.GroupData(ds, cycle);
            CommonDataProvider cycleDP = new CommonDataProvider();
            cycleDP.DataCycle = cycle;
            cycleDP.LoadBinary(new double[][] { grouped["Open"], grouped["High"], grouped["Low"], grouped["Close"], grouped["Volume"], grouped["DateTime"], grouped["AdjClose"] });
            FormulaData cycleData = PickLine(fb.Run(cycleDP), lineName);
            double[] cycleDates = grouped["DateTime"];
            double[] dates = DP["DateTime"];
            FormulaData result = new FormulaData(dates.Length);
            int j = 0;
            for (int i = 0; i < dates.Length; i++)
            {
                result.Data[i] = double.NaN;
                if (double.IsNaN(dates[i]))
                    continue;
                DateTime start = cycle.BarStart(DateTime.FromOADate(dates[i]));
                while (j < cycleDates.Length && cycle.BarStart(DateTime.FromOADate(cycleDates[j])) < start)
                    j++;
                if (j < cycleDates.Length && cycle.BarStart(DateTime.FromOADate(cycleDates[j])) == start)
                    result.Data[i] = cycleData[j];
            }
            result.Name = cycleData.Name;
            return result;
        }

        /// <summary>
        /// A name by which FML finds this series again, so that a series can be handed to a
        /// formula as its source parameter.
        /// </summary>
        public string ConvertFormulaDataToFMLSource(FormulaData f)
        {
            if (fmlSources == null)
                fmlSources = new Dictionary<string, FormulaData>(StringComparer.OrdinalIgnoreCase);
            string name = "__SOURCE" + fmlSources.Count;
            fmlSources[name] = f;
            return name;
        }

        /// <summary>
        /// Lays values given at other dates onto the bars: each bar gets the value of the last
        /// date at or before it. The dates come first, as the chart control hands them.
        /// </summary>
        public double[] AdjustDateTime(double[] Dates, double[] Values)
        {
            double[] dates = DataProvider["DateTime"];
            double[] result = new double[dates.Length];
            int j = -1;
            for (int i = 0; i < dates.Length; i++)
            {
                while (j + 1 < Dates.Length && Dates[j + 1] <= dates[i])
                    j++;
                result[i] = j < 0 || double.IsNaN(dates[i]) ? double.NaN : Values[j];
            }
            return result;
        }
        #endregion
    }
}
