using System;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using TickerChartInd.FormulaCreator;
using TickerChartLib;
using TickerChartLib.DataProvider;
using Xunit;

namespace TickerChart.Tests
{
    // Runs the indicators of part 012 (namespace FML) through the formula engine of TickerChartLib
    // on short series of bars made for each test, against values worked out by hand.
    public class FormulaTests
    {
        static FormulaTests()
        {
            TickerChartInd.Main.LoadFormulas();
        }

        // Daily bars with the given closes; open = close - 0.5, high = close + 1, low = close - 1.
        static CommonDataProvider Bars(params double[] close)
        {
            return Bars(new DateTime(2026, 1, 5), TimeSpan.FromDays(1), close);
        }

        static CommonDataProvider Bars(DateTime first, TimeSpan step, double[] close)
        {
            int n = close.Length;
            double[] open = new double[n], high = new double[n], low = new double[n], volume = new double[n], date = new double[n];
            for (int i = 0; i < n; i++)
            {
                open[i] = close[i] - 0.5;
                high[i] = close[i] + 1;
                low[i] = close[i] - 1;
                volume[i] = 100 * (i + 1);
                date[i] = (first + TimeSpan.FromTicks(step.Ticks * i)).ToOADate();
            }
            CommonDataProvider dp = new CommonDataProvider();
            dp.LoadBinary(new[] { open, high, low, close, volume, date, close });
            return dp;
        }

        static FormulaPackage Run(string formula, IDataProvider dp)
        {
            return FormulaBase.GetFormulaByName(formula).Run(dp);
        }

        static void Equal(double[] expected, FormulaData actual)
        {
            Assert.Equal(expected.Length, actual.Length);
            for (int i = 0; i < expected.Length; i++)
            {
                if (double.IsNaN(expected[i]))
                    Assert.True(double.IsNaN(actual[i]), "bar " + i + ": " + actual[i]);
                else
                    Assert.Equal(expected[i], actual[i], 4);
            }
        }

        const double NaN = double.NaN;

        // Averages: MA is the plain mean of the last 3 closes; EMA weighs the new close 2/(3+1).
        [Fact]
        public void MovingAverages()
        {
            CommonDataProvider dp = Bars(10, 12, 11, 13);
            Equal(new[] { NaN, NaN, 11, 12 }, Run("MA(CLOSE,3)", dp)[0]);
            Equal(new double[] { 10, 11, 11, 12 }, Run("EMA(CLOSE,3)", dp)[0]);
        }

        // Bollinger: MID is the 3 bar mean, the bands 2 population standard deviations off it.
        // Closes 10 12 11: mean 11, deviation sqrt(2/3) = 0.8165, so 11 +- 1.6330.
        [Fact]
        public void BollingerBands()
        {
            FormulaPackage bb = Run("BB(CLOSE,3,MA,2)", Bars(10, 12, 11, 13, 15));
            Equal(new[] { NaN, NaN, 11, 12, 13 }, bb["MID"]);
            Equal(new[] { NaN, NaN, 12.6330, 13.6330, 16.2660 }, bb["UPPER"]);
            Equal(new[] { NaN, NaN, 9.3670, 10.3670, 9.7340 }, bb["LOWER"]);
        }

        // Historical volatility (3 bars, no scaling) is the population deviation of the last 3 log
        // returns about their own mean: closes 100 110 121 110 ... give returns a a -a a -a a
        // (a = ln 1.1), each window's deviation a * sqrt(8/9) = 0.0899; a steady rise gives 0.
        [Fact]
        public void HistoricalVolatility()
        {
            Equal(new[] { NaN, NaN, NaN, 0.0899, 0.0899, 0.0899, 0.0899 }, Run("HV(CLOSE,3,1,1)", Bars(100, 110, 121, 110, 121, 110, 121))[0]);
            Equal(new double[] { NaN, NaN, NaN, 0, 0, 0 }, Run("HV(CLOSE,3,1,1)", Bars(100, 110, 121, 133.1, 146.41, 161.051))[0]);
        }

        // References and highest values: REFC is the close N bars back, the highest high the
        // largest high of the last N bars.
        [Fact]
        public void ReferenceAndHighestHigh()
        {
            CommonDataProvider dp = Bars(10, 12, 11, 13);
            Equal(new[] { NaN, NaN, 10, 12 }, Run("REFC(2)", dp)[0]);
            Equal(new[] { NaN, 13, 13, 14 }, Run("HighestHighValue(2)", dp)[0]);
        }

        // Conditions and sums: SRMI divides a fall by the older close and a rise by the newer one;
        // SOBV adds the volume of up bars (close above open) and takes off that of down bars.
        [Fact]
        public void ConditionsAndRunningSum()
        {
            Equal(new[] { NaN, 25.0 / 125, -25.0 / 125, 0 }, Run("SRMI(1)", Bars(100, 125, 100, 100))[0]);

            CommonDataProvider dp = Bars(10, 12, 11);
            dp["Open"][1] = 13;
            Equal(new double[] { 100, 100 - 200, 100 - 200 + 300 }, Run("SOBV", dp)[0]);
        }

        // FML runs another formula by name: a line picked by [LINE], and bars of another cycle by
        // #DAY (PriorClose: each hourly bar gets the previous day's last close).
        [Fact]
        public void FormulaByNameLineAndCycle()
        {
            FormulaBase fb = new FormulaBase();
            fb.DataProvider = Bars(10, 12, 11, 13, 15);
            Equal(new[] { NaN, NaN, 12.6330, 13.6330, 16.2660 }, fb.FML("BB(CLOSE,3,MA,2)[UPPER]"));

            CommonDataProvider hourly = Bars(new DateTime(2026, 1, 5, 21, 0, 0), TimeSpan.FromHours(1), new double[] { 10, 11, 12, 13, 14, 15 });
            Equal(new[] { NaN, NaN, NaN, 12, 12, 12 }, Run("PriorClose", hourly)[0]);
        }

        // Regression over the last 3 bars of closes rising by 2 a bar: slope 2, R squared 1.
        [Fact]
        public void Regression()
        {
            CommonDataProvider dp = Bars(10, 12, 14, 16);
            Equal(new[] { NaN, NaN, 2, 2 }, Run("REGRESSION(CLOSE,3,Slope)", dp)[0]);
            Equal(new[] { NaN, NaN, 1, 1 }, Run("REGRESSION(CLOSE,3,RSquared)", dp)[0]);
        }

        // Zig-zag: with 6 percent turns, closes 10 12 11 13 15 14 16 peak at bars 1 and 4 (12 to
        // 11 is 8.3 percent down, 15 to 14 is 6.7 percent); ZigIcon puts its icon at those highs.
        [Fact]
        public void ZigZagPeaks()
        {
            FormulaData icons = Run("ZigIcon(6)", Bars(10, 12, 11, 13, 15, 14, 16))[0];
            Equal(new[] { NaN, 13, NaN, NaN, 16, NaN, NaN }, icons);
            Assert.Equal("dn.gif", icons.Text);
        }

        // The script functions of ZenraNixFormulaBase. Alert holds a true condition for PERIODS
        // bars and then lets it go. Chaikin's volatility is the percent change of the smoothed
        // range: a range of 2 that widens to 3 is +50, and back to 2 is -33.33.
        [Fact]
        public void ScriptAlertAndChaikinVolatility()
        {
            TickerChartInd.ZenraNixFormulaBase fb = new TickerChartInd.ZenraNixFormulaBase();
            Equal(new[] { NaN, 1, 1, 0, 0 }, fb.Alert(new double[] { 0, 1, 0, 0, 0 }, 2));

            CommonDataProvider dp = Bars(10, 10, 10);
            dp["High"][1] = 12;
            fb.DataProvider = dp;
            Equal(new[] { NaN, 50, -100.0 / 3 }, fb.Vol(1, 1));
        }

        // Standard error bands: the 3 bar regression line plus or minus 2 standard errors of its
        // fit. Closes 10 12 11 fit 10.5 11 11.5 (slope 0.5), which carried to the next bar is 12;
        // the residuals -0.5 1 -0.5 give sqrt(1.5 / (3 - 2)) = 1.2247. A straight line has no
        // error, so its bands are the line itself.
        [Fact]
        public void ScriptStandardErrorBands()
        {
            TickerChartInd.ZenraNixFormulaBase fb = new TickerChartInd.ZenraNixFormulaBase();
            fb.DataProvider = Bars(10, 12, 11, 13);
            Equal(new[] { NaN, NaN, 14.4495, 15.4495 }, fb.STEBandTop(fb.CLOSE, 3, 2));
            Equal(new[] { NaN, NaN, 9.5505, 10.5505 }, fb.STEBandBot(fb.CLOSE, 3, 2));

            fb.DataProvider = Bars(10.2, 10.4, 10.6);
            Equal(new[] { NaN, NaN, 10.8 }, fb.STEBandTop(fb.CLOSE, 3, 2));
        }

        // Parameters: the values in brackets land in the fields, and CreateName gives them back.
        [Fact]
        public void ParametersFromName()
        {
            FML.BB bb = (FML.BB)FormulaBase.GetFormulaByName("BB(HIGH,5,EMA,3)");
            Assert.Equal("HIGH", bb.SOURCE);
            Assert.Equal(5, bb.PERIOD);
            Assert.Equal(3, bb.STANDARD_DEV);
            Assert.Equal(STD_MA_Method.EXPONENTIAL, FormulaBase.ParseSTDMA(bb.MA_TYPE));
            Assert.Equal("BB(HIGH,5,EMA,3)", bb.CreateName);
        }

        // Empty bars after the last real one (NaN prices) stay empty: a running product is
        // blanked there by FILLNAN in PVI, and a division by a zero close gives NaN, not infinity.
        [Fact]
        public void EmptyBarsAndZeroDivisorGiveNaN()
        {
            CommonDataProvider dp = Bars(100, 110, 121, NaN);
            dp["Volume"][3] = NaN;
            Equal(new[] { NaN, 1.1, 1.21, NaN }, Run("PVI(CLOSE)", dp)[0]);
            CommonDataProvider noVolume = Bars(10, 11);
            noVolume["Volume"][0] = 0;
            Equal(new[] { NaN, 2.0 / 200 }, Run("MarketFacilitationIndex", noVolume)[0]);
        }

        // Company financials: Inventories asks for the inventories field (it asked for inventory
        // turnover, a ratio), and the reported market value is captioned as such, not as the
        // Enterprise Value that takes it off.
        [Fact]
        public void CompanyFinancialFieldsAndCaptions()
        {
            Assert.Equal("ff_inven", new FML.InventoriesCompanyFinancial().FieldID);
            Assert.Equal("Market Value", new FML.MarketCapFactSetFixedCompanyFinancial().FieldCaption);
            Assert.NotEqual(new FML.EnterpriseValueCompanyFinancial().FieldCaption, new FML.MarketCapFactSetFixedCompanyFinancial().FieldCaption);
        }

        // The formula builder: a user's script with an input is parsed, turned into a formula
        // class, compiled, and run; Input gives a parameter "k" (default 2) that MA reads.
        [Fact]
        public void UserScriptThroughFormulaBuilder()
        {
            ZenraNixFormula formula = new ZenraNixFormula("Test", "", "UserScriptTest");
            ParserResult parsed = formula.ReadMetaCode("k := Input(\"Periods\", 1, 10, 2); Mov(C, k, E); MA(C, k);");
            Assert.False(parsed.HasErrors);
            Assert.Equal("2", parsed.Parameters["k"].DefaultValue);

            string source = "using System.Drawing; using System.Drawing.Drawing2D; using TickerChartLib; using TickerChartLib.DataProvider; using TickerChartInd;\n" + formula.ToCode();
            CompilerParameters options = new CompilerParameters(new[] { "System.dll", "System.Drawing.dll", typeof(FormulaBase).Assembly.Location }) { GenerateInMemory = true };
            CompilerResults compiled = new CSharpCodeProvider().CompileAssemblyFromSource(options, source);
            Assert.False(compiled.Errors.HasErrors, source);

            FormulaBase user = (FormulaBase)Activator.CreateInstance(compiled.CompiledAssembly.GetType("UserScriptTest"));
            FormulaPackage lines = user.Run(Bars(10, 12, 11, 13));
            Equal(new double[] { 10, 34.0 / 3, 11.1111, 12.3704 }, lines[0]);
            Equal(new[] { NaN, 11, 11.5, 12 }, lines[1]);
        }
    }
}
