using System;
using TickerChartInd.FormulaCreator;
using TickerChartLive.Services.IndicatorBuilder;
using Xunit;

namespace TickerChart.Tests
{
    // The user's columns and the indicator builder, through the program's services and dialogs.
    public class UserColumnsTests
    {
        // The indicator builder's check before saving: a script is compiled against the program
        // itself (its indicators and formula engine are in TickerChartLive.exe); a script calling
        // what does not exist is refused.
        [Fact]
        public void IndicatorBuilderCompilesAUserScript()
        {
            ZenraNixFormula formula = new ZenraNixFormula("Two averages", "", "UserColumnsTestScript");
            Assert.False(formula.ReadMetaCode("k := Input(\"Periods\", 1, 10, 2); Mov(C, k, E); MA(C, k);").HasErrors);
            string error;
            Assert.True(ZenraNixFormulasOperation.TestFormula(formula, out error), error);
        }
    }
}
