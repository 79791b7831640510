/*
 * Lists the error kinds stored in the parsing context when comment removal, tree building or
 * validation rejects a formula.
 */
namespace TickerChartInd.FormulaCreator
{
    public enum FormulaParsingError
    {
        NotClosedCommint,
        EmptyFormula,
        EnterFormulaName,
        NotValidFormulaName,
        NotClosedBrace,
        WrongIfFormat,
        WrongNoneEqualFormulaFormat,
        WrongInputFormat,
        NotValidName,
        NotClosedQoute,
        WrongParametersFormat,
        FunctionNotExist,
        WrongOperatorsFormat,
        MissingOperator,
        WrongFormulaFormat,
        /// <summary>
        /// Stored by the tree builder when a ':' appears inside an expression body.
        /// </summary>
        MissingSimeColon,
        ReservedKeyword,
        ReservedParameterName,
        ParameterTypeRequireDouble,
        ParameterAlreadyDefined
    }
}
