/*
 * Marks a market depth annotation level as the bid or the ask side.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using TickerChartLib;
using ObtaRia;
using ChartControl4;

namespace TickerChartLive.Services.MarketDepthAnnotation
{
    public enum MarketDepthAnnotationLevelType { Bid, Ask };
}
