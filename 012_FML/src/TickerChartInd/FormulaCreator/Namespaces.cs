// Namespaces that SyntaxTreeConverter imports; nothing of the formula builder stands in them yet.
namespace TickerChartInd.FormulaCreator.Financial { }
namespace TickerChartInd.FormulaCreator.Simple { }
namespace TickerChartInd.FormulaCreator.Statical { }
