/*
 * Marks a split corporate action with an "S" in the theme's split color; the factory picks this
 * class for CorporateActionSplit, and all placement and drawing come from AnnotationOnChart.
 */
using Common;
using System;
using System.Drawing;
using TickerChartLib.TickerForm;
using TickerChartLib;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ObtaRia;

namespace ChartControl4.Annotations
{
    public class CorpoarateActionsSplitAnnotationOnChart : AnnotationOnChart
    {
        protected override string Char
        {
            get { return "S"; }
        }
        protected override Color Color
        {
            get { return ObtaRia.Main.CurrentTheme.CorporateActions_SplitColor; }
        }

        public CorpoarateActionsSplitAnnotationOnChart(AnnotationInfo newAnn):base(newAnn)
        {
        }
    }
}
