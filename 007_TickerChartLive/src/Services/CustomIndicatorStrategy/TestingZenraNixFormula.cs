/*
 * Wraps another formula's code for a trial conversion: only MetaCode is copied, and the time-based
 * name and fresh GUID class name satisfy Prepare's non-empty checks, while this type lets Prepare
 * allow several plotted lines.
 */
using TickerChartInd.FormulaCreator;


using System;

namespace TickerChartLive.Services.CustomIndicatorStrategy
{
	public class TestingZenraNixFormula : ZenraNixFormula
    {
        public TestingZenraNixFormula(ZenraNixFormula zenraNixFormula) : base("", "", "")
        {
            Name        = string.Format("{0}", DateTime.Now);
            Description = string.Format("{0}", DateTime.Now);
            ClassName   = string.Format("{0}", Guid.NewGuid()); 
            MetaCode    = zenraNixFormula.MetaCode;
        }
    }
}
