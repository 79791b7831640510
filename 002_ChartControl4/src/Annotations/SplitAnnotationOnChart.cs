/*
 * Marks an annotation with a "P" in the theme's split annotation color; the factory returns this
 * class for every annotation type it does not match explicitly.
 */
using Common;
using System;
using System.Drawing;
using TickerChartLib.TickerForm;
using System.Windows.Forms;
using TickerChartLib;
using System.Drawing.Drawing2D;
using ObtaRia;

namespace ChartControl4.Annotations
{
    public class SplitAnnotationOnChart : AnnotationOnChart
    {
        protected override Color Color
        {
            get { return ObtaRia.Main.CurrentTheme.SplitAnnotationOnChartColor; }
        }
        protected override string Char
        {
            get { return "P"; }
        }

        public SplitAnnotationOnChart(AnnotationInfo newAnn)
            : base(newAnn)
        {
        }
    }
}
