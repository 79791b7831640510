/*
 * Rebuilds an NCalc expression tree as text with NCalc's serialization visitor, then trims it and
 * strips every single quote and opening parenthesis.
 */
using NCalc.Domain;
using System;

namespace TickerChartLive.Services.CustomIndicatorStrategy.Maps
{
    public class Utils
    {
        public static string GetExpressionsValue(LogicalExpression logicalExpression)
        {
            var serializationVisitor = new NCalc.Domain.SerializationVisitor();
            logicalExpression.Accept(serializationVisitor);

            return serializationVisitor.Result.ToString().Trim().Replace("'", "").Replace("(", "");
        }
    }
}
