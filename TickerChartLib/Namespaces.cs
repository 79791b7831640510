// Namespaces that the formula files import; the engine keeps nothing in them yet.
namespace TickerChartLib.Expressions { }
namespace TickerChartLib.FieldCore { }
namespace TickerChartLib.DataProvider.Local { }
