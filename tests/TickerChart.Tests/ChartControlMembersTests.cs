using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using RalreVel.TickerDrawing.TechnicalDrawing;
using TickerChartLib;
using TickerChartLib.DataProvider;
using TickerChartLib.Services.VolumeProfileTypes;
using TickerChartLib.TickerForm;
using Xunit;

namespace TickerChart.Tests
{
    // The chart library's members that the chart control reads: the capture with the extras,
    // the last value's label, the hit test over a volume profile, and the arrow end of a pen.
    public class ChartControlMembersTests
    {
        // Ten rising bars: closes 105 to 114.
        static ChartWinControl Chart()
        {
            int n = 10;
            double[] open = new double[n], high = new double[n], low = new double[n], close = new double[n], volume = new double[n], date = new double[n];
            for (int i = 0; i < n; i++)
            {
                low[i] = 100 + i;
                high[i] = low[i] + 20;
                open[i] = low[i];
                close[i] = low[i] + 5;
                volume[i] = 1000;
                date[i] = new DateTime(2026, 1, 1).AddDays(i).ToOADate();
            }
            CommonDataProvider provider = new CommonDataProvider();
            provider.LoadBinary(new[] { open, high, low, close, volume, date });
            FormulaBase.RegType(typeof(ChartTestPrice));
            ChartWinControl chart = new ChartWinControl { Size = new Size(400, 300) };
            chart.Chart.AddArea("ChartTestPrice");
            chart.DataProvider = provider;
            chart.BindData();
            return chart;
        }

        [Fact]
        public void TheCaptureWithExtrasHoldsWhatTheNativeAndExtraPaintDraw()
        {
            ChartWinControl chart = Chart();
            chart.NativePaint += (sender, args) => args.Graphics.FillRectangle(Brushes.Magenta, 0, 0, 10, 10);
            // As the alerts' and the brokers' orders overlays draw: into the bitmap they are handed.
            chart.ExtraPaint += (sender, args) => { using (Graphics g = Graphics.FromImage(args.NativeBitmap)) g.FillRectangle(Brushes.Cyan, 10, 0, 10, 10); };
            using (Bitmap plain = chart.GetBitmap())
            using (Bitmap withExtras = chart.GetBitmap(true))
            {
                Assert.NotEqual(Color.Magenta.ToArgb(), plain.GetPixel(5, 5).ToArgb());
                Assert.Equal(Color.Magenta.ToArgb(), withExtras.GetPixel(5, 5).ToArgb());
                Assert.Equal(Color.Cyan.ToArgb(), withExtras.GetPixel(15, 5).ToArgb());
            }
            Assert.False(chart.Chart.NeedRedraw);
        }

        [Fact]
        public void TheFirstAxisLabelIsTheLastCloseInTheRisingColour()
        {
            ChartWinControl chart = Chart();
            chart.GetBitmap().Dispose();
            AxisLabelSettings label = chart.Chart.MainArea.AxisY.LabelValues[0];
            Assert.Equal(114, label.LabelValue);
            Assert.Equal(chart.Chart.MainArea.UpBarSettings.BrushColor.ToArgb(), label.LabelColor.ToArgb());
        }

        [Fact]
        public void AHitOnAVolumeProfileRectangleGivesItsSessionAndBar()
        {
            ChartWinControl chart = Chart();
            chart.GetBitmap().Dispose();
            FormulaData data = chart.Chart.MainArea.FormulaDataArray[0];
            data.VolumeProfilerRectangles = new List<VolumeProfilerRectangle>
            {
                new VolumeProfilerRectangle { Rectangle = new RectangleF(50, 50, 20, 10), SessionIndex = 0, BarInSessionIndex = 3 },
                new VolumeProfilerRectangle { Rectangle = new RectangleF(50, 70, 20, 10), SessionIndex = 1, BarInSessionIndex = 2 }
            };
            FormulaHitInfo hit = chart.Chart.GetHitInfo(60, 75);
            Assert.Equal(1, hit.VolumeProfilerRectangleIndex);
            Assert.Equal(1, hit.SessionIndex);
            Assert.Equal(2, hit.BarInSessionIndex);
            Assert.Same(data, hit.Data);

            FormulaHitInfo miss = chart.Chart.GetHitInfo(60, 90);
            Assert.Equal(-1, miss.SessionIndex);
        }

        [Fact]
        public void ACustomEndCapGivesThePenAnArrowOfItsSize()
        {
            PenMapper mapper = new PenMapper();
            mapper.EndCap = LineCap.Custom;
            mapper.EndCap.Width = 6;
            using (Pen pen = mapper.GetPen())
            {
                AdjustableArrowCap arrow = Assert.IsType<AdjustableArrowCap>(pen.CustomEndCap);
                Assert.Equal(6f, arrow.Width);
            }
        }
    }
}
