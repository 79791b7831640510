/*
 * Wraps another equation and exposes it unchanged through the Equation property.
 */
namespace TickerChartInd.FormulaCreator {
public class PrintedZenraNixEquation:ZenraNixEquation {
    private ZenraNixEquation _innerEquation;
    
    /// <summary>
    /// The wrapped equation is stored as given, without a null check.
    /// </summary>
    public PrintedZenraNixEquation(ZenraNixEquation equation):base() {
        _innerEquation=equation;
    }
    public ZenraNixEquation Equation {
	    get { return this._innerEquation; }
    }
    
    
}
}
