/*
 * Marks a dividend corporate action with a "$" in the theme's dividend color; the factory picks
 * this class for CorporateActionDividend, and placement, ring and selection drawing all come from
 * AnnotationOnChart.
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
    public class CorpoarateActionsDividendAnnotationOnChart : AnnotationOnChart
    {
        protected override string Char
        {
            get { return "$"; }
        }
        protected override Color Color
        {
            get { return ObtaRia.Main.CurrentTheme.CorporateActions_DividendColor; }
        }

        public CorpoarateActionsDividendAnnotationOnChart(AnnotationInfo newAnn):base(newAnn)
        {
        }
    }
}
