/*
 * Holds the default financial columns as one JSON array in a verbatim string. It is built once
 * when the type is first used.
 */
using Common;

namespace TickerChartLive.Services.FinancialColumn
{
    /// <summary>
    /// Each entry uses the keys id, equation, hidden, description and ar_description, the names
    /// DefaultFinacialColumnDataInfo maps.
    /// </summary>
    public class DefaultFinancialColumnsData
    {
        /// <summary>
        /// Inside the verbatim string, "" yields one quote character, so ""id"" becomes "id" in the
        /// JSON. Each \" stays as a backslash and quote, which is the JSON escape inside an
        /// equation string. The first three entries have fixed ids, an equation given as nested
        /// JSON text and a single space for both descriptions. Every later entry takes its id and
        /// both descriptions from one Constants value and has an empty equation object {}. Those
        /// constants are pasted in raw, so they must not contain a quote or backslash or the JSON
        /// stops parsing.
        /// </summary>
        public static readonly string DefaultFinancialColumnsDataJson = @"[
	{
		""id"": ""peRatio"",
		""equation"": ""{\""wt\"":\""V\"",\""cN\"":\""P/E\""}"",
		""hidden"": false,
		""description"": "" "",
		""ar_description"": "" ""
	},
        {
		""id"": ""pbRatio"",
		""equation"": ""{\""wt\"":\""F\"",\""cN\"":\""22\"",\""lV\"":{\""wt\"":\""er\"",\""cN\"":\""LastTrade\""},\""rV\"":{\""wt\"":\""r\"",\""cN\"":\""NumberProperty\"",\""riV\"":[{\""wt\"":\""V\"",\""cN\"":\""PropertySector\""}]}}"",
		""hidden"": false,
		""description"": "" "",
		""ar_description"": "" ""
	},
	{
		""id"": ""pcRatio"",
		""equation"": ""{\""wt\"":\""F\"",\""cN\"":\""22\"",\""lV\"":{\""wt\"":\""er\"",\""cN\"":\""LastTrade\""},\""rV\"":{\""wt\"":\""r\"",\""cN\"":\""CashFlowProperty\"",\""riV\"":[{\""wt\"":\""V\"",\""cN\"":\""PropertySector\""}]}}"",
		""hidden"": false,
		""description"": "" "",
		""ar_description"": "" ""
	},
        {
		""id"": """+Constants.FREE_NUMBER_StatefromOneOfFreeColumnOne+@""",
		""equation"": ""{}"",
		""hidden"": false,
		""description"": """ + Constants.FREE_NUMBER_StatefromOneOfFreeColumnOne + @""",
		""ar_description"": """ + Constants.FREE_NUMBER_StatefromOneOfFreeColumnOne + @"""
	},
        {
		""id"": """ + Constants.FREE_NUMBER_StatefromOneOfFreeColumnTwo + @""",
		""equation"": ""{}"",
		""hidden"": false,
		""description"": """ + Constants.FREE_NUMBER_StatefromOneOfFreeColumnTwo + @""",
		""ar_description"": """ + Constants.FREE_NUMBER_StatefromOneOfFreeColumnTwo + @"""
	},
        {
		""id"": """ + Constants.FREE_STRING_QuarterOrAnnualInStaementFinancialColumn + @""",
		""equation"": ""{}"",
		""hidden"": false,
		""description"": """ + Constants.FREE_STRING_QuarterOrAnnualInStaementFinancialColumn + @""",
		""ar_description"": """ + Constants.FREE_STRING_QuarterOrAnnualInStaementFinancialColumn + @"""
	},
        {
		""id"": """ + Constants.FREE_STRING_ValuesinStatementFinancialColumn + @""",
		""equation"": ""{}"",
		""hidden"": false,
		""description"": """ + Constants.FREE_STRING_ValuesinStatementFinancialColumn + @""",
		""ar_description"": """ + Constants.FREE_STRING_ValuesinStatementFinancialColumn + @"""
	},
        {
		""id"": """ + Constants.FREE_STRING_Statement_GeneralFinancialColumn + @""",
		""equation"": ""{}"",
		""hidden"": false,
		""description"": """ + Constants.FREE_STRING_Statement_GeneralFinancialColumn + @""",
		""ar_description"": """ + Constants.FREE_STRING_Statement_GeneralFinancialColumn + @"""
	},
        {
		""id"": """ + Constants.FREE_STRING_Statement_EPSFinancialColumn + @""",
		""equation"": ""{}"",
		""hidden"": false,
		""description"": """ + Constants.FREE_STRING_Statement_EPSFinancialColumn + @""",
		""ar_description"": """ + Constants.FREE_STRING_Statement_EPSFinancialColumn + @"""
	},
        {
		""id"": """ + Constants.FREE_STRING_Statement_RatiosFinancialColumn + @""",
		""equation"": ""{}"",
		""hidden"": false,
		""description"": """ + Constants.FREE_STRING_Statement_RatiosFinancialColumn + @""",
		""ar_description"": """ + Constants.FREE_STRING_Statement_RatiosFinancialColumn + @"""
	},
        {
		""id"": """ + Constants.FREE_STRING_Statement_CashFlowFinancialColumn + @""",
		""equation"": ""{}"",
		""hidden"": false,
		""description"": """ + Constants.FREE_STRING_Statement_CashFlowFinancialColumn + @""",
		""ar_description"": """ + Constants.FREE_STRING_Statement_CashFlowFinancialColumn + @"""
	},
        {
		""id"": """ + Constants.FREE_STRING_Statement_AnalystCommentsFinancialColumn+ @""",
		""equation"": ""{}"",
		""hidden"": false,
		""description"": """ + Constants.FREE_STRING_Statement_AnalystCommentsFinancialColumn + @""",
		""ar_description"": """ + Constants.FREE_STRING_Statement_AnalystCommentsFinancialColumn + @"""
	}
]";
    }
}
