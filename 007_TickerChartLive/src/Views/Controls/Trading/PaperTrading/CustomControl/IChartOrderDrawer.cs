/*
 * Read-only drawing data for one paper-trading order marker on a chart: its price, text and
 * quantity, the rectangles for its body, move handle, text, quantity and X box, and its colors,
 * fonts and hover state.
 */
using System.Drawing;
using ChartControl4;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Controls.Trading.PaperTrading.CustomControl
{
   public interface IChartOrderDrawer
   {
      TickerChartChartControl ChartControl { get; }
      PositionsAndOrdersOnChartControl Parent { get; }
      /// <summary>
      /// Nullable here, so a marker may lack a price, unlike the plain double in the TradeStation
      /// version.
      /// </summary>
      double? Price { get; }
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
