/*
 * Read-only drawing data for one TradeStation order marker on a chart: its price, text and
 * quantity, the rectangles for its body, move handle, text, quantity and X box, and its colors,
 * fonts and hover state.
 */
using System.Drawing;
using ChartControl4;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Controls.Trading.TradeStation.CustomControl
{
   public interface IChartOrderDrawer
   {
      TickerChartChartControl ChartControl { get; }
      PositionsAndOrdersOnChartControl Parent { get; }
      /// <summary>
      /// A plain double, so every marker here has a price, unlike the nullable paper-trading one.
      /// </summary>
      double Price { get; }
      string Text { get; }
      RectangleF MainRect { get; }
      RectangleF MoveHandleRect { get; }
      RectangleF TextRect { get; }
      RectangleF QuantityRect { get; }
      RectangleF X_Rect { get; }
      Color BackColor { get; }
      Color BorderColor { get; }
      Color TextColor { get; }
      Color QuantityBackColor { get; }
      Color QuantityTextColor { get; }
      Font TextFont { get; }
      Font NumbersFont { get; }
      int Quantity { get; }
      bool IsMouseHover { get; }
      ChartOrderType ChartOrderType { get; }
   }
}
