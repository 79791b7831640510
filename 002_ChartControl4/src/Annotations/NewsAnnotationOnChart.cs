/*
 * Marks a news annotation with an "E" in the theme's news color; the factory picks this class for
 * News, and all placement and drawing come from AnnotationOnChart.
 */
using Common;
using System;
using System.Drawing;
using TickerChartLib.TickerForm;
using TickerChartLib;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using ObtaRia;

namespace ChartControl4.Annotations
{
    public class NewsAnnotationOnChart : AnnotationOnChart
    {
        protected override string Char
        {
            get { return "E"; }
        }
        protected override Color Color
        {
            get { return ObtaRia.Main.CurrentTheme.NewsAnnotationOnChartColor; }
        }

        public NewsAnnotationOnChart(AnnotationInfo newAnn):base(newAnn)
        {

        }
    }
}
