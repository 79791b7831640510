using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using RalreVel.TickerDrawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TechnicalDrawing.Lines;
using RalreVel.TickerDrawing.TechnicalDrawing.Tickers;
using TickerChartLib;
using TickerChartLib.DataProvider;
using TickerChartLib.TickerForm;
using Xunit;

namespace TickerChart.Tests
{
    public class DrawingTests
    {
        // A chart window laid out over twenty bars (or as many as asked), one a day from 1 January
        // 2026, each closing one higher than the last from 100.
        internal static ChartWinControl Chart(int n = 20)
        {
            UseTheLightTheme();
            FormulaBase.RegType(typeof(ChartTestPrice));
            double[] open = new double[n], high = new double[n], low = new double[n], close = new double[n], volume = new double[n], date = new double[n];
            for (int i = 0; i < n; i++)
            {
                open[i] = 99 + i;
                close[i] = 100 + i;
                high[i] = close[i] + 1;
                low[i] = open[i] - 1;
                volume[i] = 1000;
                date[i] = new DateTime(2026, 1, 1).AddDays(i).ToOADate();
            }
            CommonDataProvider provider = new CommonDataProvider();
            provider.LoadBinary(new[] { open, high, low, close, volume, date });
            ChartWinControl chart = new ChartWinControl { Size = new Size(400, 300) };
            chart.Chart.AddArea("ChartTestPrice");
            chart.DataProvider = provider;
            chart.BindData();
            chart.GetBitmap().Dispose();
            return chart;
        }

        // The drawings take their default pens and fonts from the current theme: the light one.
        static void UseTheLightTheme()
        {
            ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.LightTheme);
        }

        static double Day(int bar)
        {
            return new DateTime(2026, 1, 1).AddDays(bar).ToOADate();
        }

        // A trend line from bar 5 at 105 to bar 10 at 110.
        static BaseObject TrendLine(ChartWinControl chart)
        {
            BaseObject line = new ObjectInit("Line", typeof(LineObject), "").Invoke();
            line.Area = chart.Chart.MainArea;
            line.ControlPoints[0] = new ObjectPoint(Day(5), 105);
            line.ControlPoints[1] = new ObjectPoint(Day(10), 110);
            return line;
        }

        static PointF Screen(ChartWinControl chart, int bar, double price)
        {
            return new PointF(chart.Chart.IndexToX(bar), chart.Chart.MainArea.AxisY.CalcY(price));
        }

        [Fact]
        public void ATrendLineIsHitOnItsSegmentAndPastItsEndOnlyWhenThatEndIsOpen()
        {
            ChartWinControl chart = Chart();
            LineObject line = (LineObject)TrendLine(chart);
            PointF middle = Screen(chart, 7, 107);
            Assert.True(line.InObject(middle.X, middle.Y + 2));
            Assert.False(line.InObject(middle.X, middle.Y + 30));

            // Bar 14 at 114 lies on the line's extension past its second point.
            PointF beyond = Screen(chart, 14, 114);
            Assert.False(line.InObject(beyond.X, beyond.Y));
            line.OpenEnd = true;
            Assert.True(line.InObject(beyond.X, beyond.Y));
        }

        [Fact]
        public void DrawingsSavedAsXmlLoadBackWithTheirPointsPensAndArea()
        {
            ChartWinControl chart = Chart();
            ObjectManager manager = new ObjectManager(chart);
            BaseObject line = TrendLine(chart);
            ((LineObject)line).LinePen.Color = Color.FromArgb(255, 10, 20, 30);
            ((LineObject)line).OpenStart = true;
            manager.AddObject(line);
            BaseObject fibonacci = new ObjectInit("", typeof(FibonacciRetracementObject), "FIBONACCIRETRACEMENT").Invoke();
            fibonacci.Area = chart.Chart.MainArea;
            fibonacci.ControlPoints[0] = new ObjectPoint(Day(2), 120);
            fibonacci.ControlPoints[1] = new ObjectPoint(Day(12), 100);
            manager.AddObject(fibonacci);

            StringWriter writer = new StringWriter();
            manager.WriteXml(writer);
            ObjectManager loaded = new ObjectManager(chart);
            loaded.ReadXml(new StringReader(writer.ToString()), true);

            Assert.Equal(2, loaded.Objects.Count);
            LineObject loadedLine = Assert.IsType<LineObject>(loaded.Objects[0]);
            Assert.Equal(line.ControlPoints, loadedLine.ControlPoints);
            Assert.Equal(Color.FromArgb(255, 10, 20, 30).ToArgb(), loadedLine.LinePen.Color.ToArgb());
            Assert.True(loadedLine.OpenStart);
            Assert.Same(chart.Chart.MainArea, loadedLine.Area);
            Assert.Same(loaded, loadedLine.Manager);

            FibonacciRetracementObject loadedFibonacci = Assert.IsType<FibonacciRetracementObject>(loaded.Objects[1]);
            Assert.Equal(fibonacci.ControlPoints, loadedFibonacci.ControlPoints);
            Assert.Equal(((FibonacciRetracementObject)fibonacci).Split, loadedFibonacci.Split);
            Assert.Equal(8, loadedFibonacci.Pens.Length);
        }

        // A drawing kind's defaults, written and read back as the defaults manager does, keep a
        // pen's dash style, whose type is System.Drawing's.
        [Fact]
        public void DrawingDefaultsSavedAsXmlLoadBackWithThePensDashStyle()
        {
            var pen = new ChartControl4.TechnicalDrawings.XmlDictionary { { "Width", 2 }, { "DashStyle", System.Drawing.Drawing2D.DashStyle.Dash } };
            var defaults = new ChartControl4.TechnicalDrawings.XmlDictionary { { "LineObject", new ChartControl4.TechnicalDrawings.XmlDictionary { { "Pen", pen } } } };
            var xml = new System.Text.StringBuilder();
            using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(xml))
            {
                System.Xml.XmlWriter w = writer;
                w.WriteStartElement("CTDrawingProperties");
                defaults.ToXml(ref w);
                w.WriteEndElement();
            }
            var loaded = (ChartControl4.TechnicalDrawings.XmlDictionary)((ChartControl4.TechnicalDrawings.XmlDictionary)ChartControl4.TechnicalDrawings.XmlDictionary.FromXml(xml.ToString())["LineObject"])["Pen"];
            Assert.Equal(2, loaded["Width"]);
            Assert.Equal(System.Drawing.Drawing2D.DashStyle.Dash, loaded["DashStyle"]);
        }

        // An SVG drawing picked from the toolbar grid finds its picture by the grid cell's name
        // and takes its proportions from it.
        [Fact]
        public void SvgDrawingLoadsThePictureItsTagNames()
        {
            UseTheLightTheme();
            System.Collections.DictionaryEntry[] entries = ObtaRia.SvgManager.LoadAllNames();
            Assert.NotEmpty(entries);
            var svg = new RalreVel.TickerDrawing.TechnicalDrawing.SVG.SvgObject { ObjectTag = (string)entries[0].Key };
            svg.InitSvg();
            float aspectRatio = (float)typeof(RalreVel.TickerDrawing.TechnicalDrawing.SVG.SvgObject)
                .GetField("aspectRatio", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(svg);
            Assert.True(aspectRatio > 0);
            Assert.Null(ObtaRia.SvgManager.GetSvgByName("no such picture"));
        }

        // A note's price placeholders take the bar under its point: bar 5 opens at 104 and
        // closes at 105.
        [Fact]
        public void NoteTextFillsInTheOpenAndCloseOfItsBar()
        {
            ChartWinControl chart = Chart();
            ObjectManager manager = new ObjectManager(chart);
            var note = (RalreVel.TickerDrawing.TechnicalDrawing.Comments.TextAreaObject)new ObjectInit("", typeof(RalreVel.TickerDrawing.TechnicalDrawing.Comments.TextAreaObject), "").Invoke();
            note.Area = chart.Chart.MainArea;
            note.ControlPoints[0] = new ObjectPoint(Day(5), 105);
            manager.AddObject(note);
            note.Text = "%OPEN% %CLOSE%";

            string text = (string)typeof(TickerTextBase).GetMethod("GetEvalutedText", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(note, new object[] { note.ControlPoints[0], false });

            Assert.Equal("104 105", text);
        }

        // A selected long position draws its text boxes over the entry, target and stop.
        [Fact]
        public void ASelectedPositionDrawsItsTextBoxes()
        {
            ChartWinControl chart = Chart();
            ObjectManager manager = new ObjectManager(chart);
            BaseObject position = new ObjectInit("", typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Trades.TickerPositionObject), "InitLongPos").Invoke();
            position.Area = chart.Chart.MainArea;
            position.ControlPoints[0] = new ObjectPoint(Day(2), 103);
            position.ControlPoints[1] = new ObjectPoint(Day(12), 103);
            position.ControlPoints[2] = new ObjectPoint(Day(2), 103);
            position.ControlPoints[3] = new ObjectPoint(Day(2), 103);
            manager.AddObject(position);
            manager.SelectedObject = position;

            using (Bitmap bitmap = new Bitmap(400, 300))
            using (Graphics g = Graphics.FromImage(bitmap))
                position.Draw(g);
        }

        public enum RiskRatioKind { PERCENT, MONEY }

        // A drawing with the properties that the drawing settings' risk ratio rows read and write:
        // a risk of 5 percent of a 1000 account.
        public class RiskRatioLine : LineObject
        {
            public double AccountSize { get; set; } = 1000;
            public double RiskRatioValue { get; set; } = 5;
            public RiskRatioKind RiskRatioType { get; set; }
            public double RiskRatioTypeMoneyValue { get { return AccountSize; } }
        }

        [Fact]
        public void TheRiskRatioSettingsShowAPercentRiskInPercentAndTurnItIntoMoney()
        {
            UseTheLightTheme();
            RiskRatioLine drawing = new RiskRatioLine();
            var settings = new ChartControl4.Views.Controls.CustomControls.RiskRatioNumericsSettings.RiskRatioNumericsSettingsControl(drawing);
            settings.SetProperties();
            Func<string, object> field = name => settings.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(settings);
            var combo = (FenvoVo.CustomControls.ComboBox.CustomComboBox)field("cmboRiskRatioValueType");
            Assert.Equal("%", combo.Items[combo.SelectedIndex]);
            Assert.Equal(100, ((ChartControl4.Views.Controls.CustomControls.NumericsSettings.NumericsSettingsControl)field("numRiskRatio")).MaxValue);

            // The user picks the money unit: 5 percent of 1000 is 50.
            combo.SelectedIndex = 1;
            ChartJobsTests.Call(settings, "CmboRisk_ComboBox_SelectedIndexChanged", combo, EventArgs.Empty);
            Assert.Equal(RiskRatioKind.MONEY, drawing.RiskRatioType);
            Assert.Equal(50, drawing.RiskRatioValue);
        }

        // The Fibonacci circles' ninth ring lies at 4.236 times the distance between the two points.
        [Fact]
        public void TheFibonacciCirclesNinthRingIsAt4236()
        {
            UseTheLightTheme();
            Assert.Equal(4.236f, new RalreVel.TickerDrawing.TechnicalDrawing.Others.Circles.FibonacciCircleObject().Split[8]);
        }

        // The radius takes the sine of the angle between the two points in degrees: 45 degrees
        // over a 10 by 10 diagonal gives 5, and a vertical pair 10 apart has its center midway.
        [Fact]
        public void CircleRadiusAndCenterTakeTheAngleInDegrees()
        {
            Assert.Equal(5, GraphicsUtil.CalculateRadius(new PointF(0, 0), new PointF(10, 10)), 4);
            Assert.Equal(new PointF(0, 5), GraphicsUtil.FindCenterPointOfCircle(new PointF(0, 0), new PointF(0, 10)));
        }
    }
}
