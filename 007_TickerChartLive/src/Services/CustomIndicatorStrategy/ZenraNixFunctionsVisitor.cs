/*
 * Turns an NCalc-parsed formula back into text, writing identifiers as dataSeries('name') calls
 * and letting subscribers rewrite or reject each identifier and function call through two events.
 * The constructor compiles the formula and creates identifier and indicator maps with this
 * visitor. ToString then walks the tree, appending into the base class's Result buffer. A
 * rejection is stored in ConversionResult as one of three FailedFormulaConversionDetails
 * subclasses (whole formula, identifier, function), and HasErrors is true whenever one is stored.
 * A rejected node is skipped, so the returned text is incomplete and callers must check HasErrors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NCalc;
using NCalc.Domain;
using TickerChartLive.Services.CustomIndicatorStrategy.Maps;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;

namespace TickerChartLive.Services.CustomIndicatorStrategy
{
    /// <summary>
    /// Failure of the formula as a whole; unlike the other two subclasses, its category is stored
    /// and settable, and the visitor creates it with NCalcParsingFailed when compilation throws.
    /// </summary>
    public class FailedFormulaConversionDetails_Formula : FailedFormulaConversionDetails
    {
        private ConversionFailReasonType _conversionFailReason;

        public override ConversionFailReasonType ConversionFailReason
        {
            get
            {
                return _conversionFailReason;
            }
            set
            {
                _conversionFailReason = value;
            }
        }

        public FailedFormulaConversionDetails_Formula(ConversionFailReasonType conversionFailReason, List<string> errors)
            : base(errors)
        {
            ConversionFailReason = conversionFailReason;
        }
    }

    public class FailedFormulaConversionDetails_Identifier : FailedFormulaConversionDetails
    {
        private string _unSupportedIdentifierName;

        /// <summary>
        /// Always reports IdentifierFailed; the setter discards any value, so the settable base
        /// property cannot change the category.
        /// </summary>
        public override ConversionFailReasonType ConversionFailReason
        {
            get
            {
                //this property is readonly 
                return ConversionFailReasonType.IdentifierFailed;
            }
            set
            {
                //do nothing
            }
        }

        public string UnSupportedIdentifierName
        {
            get
            {
                return _unSupportedIdentifierName;
            }
            set
            {
                _unSupportedIdentifierName = value;
            }
        }

        /// <summary>
        /// Takes the name a handler reported as unsupported, which is null if the handler set none.
        /// </summary>
        public FailedFormulaConversionDetails_Identifier(string unSupportedIdentifierName, List<string> errors)
            : base(errors)
        {
            UnSupportedIdentifierName = unSupportedIdentifierName;
        }
    }

    public class FailedFormulaConversionDetails_Function : FailedFormulaConversionDetails
    {
        private ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType _convertFunctionFailReason;

        private string _unSupportedIndicatorOrFunctionName;

        /// <summary>
        /// Fixed at FunctionFailed like the identifier case; the detailed cause lives in
        /// ConvertFunctionFailReason instead.
        /// </summary>
        public override ConversionFailReasonType ConversionFailReason
        {
            get
            {
                //this property is readonly 
                return ConversionFailReasonType.FunctionFailed;
            }
            set
            {
                //do nothing
            }
        }

        public ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType ConvertFunctionFailReason
        {
            get
            {
                return _convertFunctionFailReason;
            }
            set
            {
                _convertFunctionFailReason = value;
            }
        }

        public string UnSupportedIndicatorOrFunctionName
        {
            get
            {
                return _unSupportedIndicatorOrFunctionName;
            }
            set
            {
                _unSupportedIndicatorOrFunctionName = value;
            }
        }

        /// <summary>
        /// Takes the reason, name and messages straight from a handler's FunctionEventArgs; the
        /// errors list is kept by reference, not copied.
        /// </summary>
        public FailedFormulaConversionDetails_Function(ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType convertFunctionFailReason, string unSupportedIndicatorOrFunctionName, List<string> errors)
            : base(errors)
        {
            ConvertFunctionFailReason = convertFunctionFailReason;
            UnSupportedIndicatorOrFunctionName = unSupportedIndicatorOrFunctionName;
        }
    }

    /// <summary>
    /// Common shape of a failure: a message list plus a category, with each subclass deciding
    /// whether the category is stored or fixed.
    /// </summary>
    public abstract class FailedFormulaConversionDetails
    {
        public List<string> Errors { get; set; }

        public abstract ConversionFailReasonType ConversionFailReason { get; set; }

        protected FailedFormulaConversionDetails(List<string> errors)
        {
            Errors = errors;
        }
    }

    /// <summary>
    /// Convert Zenranix functions and identifiers of a formula
    /// </summary>
    public class ZenraNixFunctionsVisitor : SerializationVisitor
    {
        #region inner types

        /// <summary>
        /// Detailed causes a function handler can report; None is the starting value set by
        /// FunctionEventArgs, and any other value reaches FailedFormulaConversionDetails_Function
        /// only when the handler also sets HasErrors.
        /// </summary>
        public enum ConvertFunctionFailReasonType
        {
            None,
            NotSupportedFunction_HIGHEST,
            NotSupportedFunction_LOWEST,
            NotSupportedFunction_HHVBARS,
            NotSupportedFunction_LLVBARS,
            NotSupportedFunction_STD_MovingAverageType,
            FutureBarsAreNotSupported,
            NotSupportedFunction_MOV_MovingAverageType,
            NotSupportedFunction_BBANDBOT_MovingAverageType,
            NotSupportedFunction_BBANDTOP_MovingAverageType,
            NotSupportedFunction_EMV_MovingAverageType,
            NotSupportedFunction_OSCP_MovingAverageType,
            NotSupportedFunction_OSCP_DiffType,
            NotSupportedFunction_ROC_Source,
            NotSupportedFunction_ROC_DiffType,
            NotSupportedFunction_TRIX_Source,
            NotSupportedFunction_TRIX_Periods,
            NotSupportedFunction_TRIX_InvalidParameters,
            NotSupportedFunction_ZIG_Source_DiffMethod,
            NotSupportedFunction_LINREGSLOPE_Source,
            NotSupportedFunction_REGRESSION_Source,
            NotSupportedFunction_REGRESSION_RegressionType,
            NotSupportedFunction_VALUEWHEN_InvalidParameters,
            NotSupportedFunction_ROUND_InvalidParameters,
            NotSupportedFunction_FinancialIndicator,
            NotSupportedIndicatorOrFunction,
            ParametersCountNotFit,
            First_parameter_should_be_a_numeric_type,
            Second_parameter_should_be_a_numeric_type,
            Second_parameter_should_contain_period_numbers,
            third_parameter_should_be_Numeric_Longs,
            third_parameter_should_not_be_negative,
            third_parameter_cannot_be_zero,
            third_parameter_should_be_evenNumber,
            third_parameter_should_be_a_number_between_0_and_100,
            fourth_parameter_should_be_an_odd_Number,
            fourth_parameter_should_be_a_number_between_0_and_100__exp__0_20_,
            fourth_parameter_should_be_a_number_between_0_and_100__exp__0_033,
            fourth_parameter_should_be_a_number_between_0_and_100__exp__0_100,
            fourth_parameter_should_be_a_number_between_0_and_100__exp__0_033__0_035_,
            fourth_parameter_should_be_a_number_between_0_and_100__exp__0_035,
            fourth_parameter_should_be_a_number_between_0_and_100__exp__0_033_,
            fourth_parameter_should_be_a_number_between_0_and_100__exp__10_20_,
            fourth_parameter_should_be_an_odd_Number__exp__3_5_,
            fourth_parameter_should_be_an_odd_number__exp_3_5___not_supported__7_20_,
            fourth_parameter_should_be_a_number_between_0_and_100__exp__3_10_,
            fourth_parameter_should_be_a_number_between_0_and_100__exp__0_22__0_23_,
            not_supported_by_ncalc_language,
            at_least_one_of_parameters_has_wrong_type,
            not_supported_function
        }

        #endregion

        #region fields

        /// <summary>
        /// Null means no failure so far; each failure overwrites it, so after a walk with several
        /// rejected nodes only the last rejection is kept.
        /// </summary>
        private FailedFormulaConversionDetails _conversionResult;

        public event EventHandler<FunctionEventArgs> FunctionEvent;

        public event EventHandler<IdentifierEventArgs> IdentifierEvent;

        /// <summary>
        /// Left null when compilation throws.
        /// </summary>
        private LogicalExpression _expression;

        #endregion

        #region properties

        /// <summary>
        /// Becomes true from a parse failure in the constructor or from any rejected node during a
        /// walk.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                return ConversionResult != null;
            }
        }

        public FailedFormulaConversionDetails ConversionResult
        {
            get
            {
                return _conversionResult;
            }
            set
            {
                _conversionResult = value;
            }
        }
        #endregion

        #region constructor

        /// <summary>
        /// Compilation errors do not escape the constructor; they are recorded as a formula
        /// failure, and the maps are still created afterwards.
        /// </summary>
        public ZenraNixFunctionsVisitor(string serverFormatFormula)
        {
            //reset
            ConversionResult = null;

            try
            {
                // Parses the text into an NCalc expression tree that ToString walks later.
                _expression = Expression.Compile(serverFormatFormula, true);
            }
            catch (Exception ex)
            {
                var errors = new List<string>();
                errors.Add(ex.Message);
                // The exception message becomes the only entry in the error list.
                ConversionResult = new FailedFormulaConversionDetails_Formula(ConversionFailReasonType.NCalcParsingFailed, errors);
            }

            //initialize supported identifiers
            new IdentifiersMap(this);

            //initialize supported functions
            new IndicatorsMap(this);
        }
        #endregion

        /// <summary>
        /// Visits the compiled tree with this visitor so every overridden Visit writes into Result,
        /// then returns the buffer's text.
        /// </summary>
        public override string ToString()
        {
            _expression.Accept(this);

            return Result.ToString();
        }

        public override void Visit(Identifier parameter)
        {
            // With no subscriber, the name is written unchanged.
            if (IdentifierEvent != null)
            {
                //subscriber will get the call back to allow them modify identifier and any output
                IdentifierEventArgs args = new IdentifierEventArgs(parameter.Name);
                // Handlers run synchronously here, so their flags can be read as soon as the call
                // returns.
                IdentifierEvent(this, args);

                //quit the logic if the identifier fails
                if (args.HasErrors)
                {
                    // Returning before the append leaves this identifier out of the output text.
                    ConversionResult = new FailedFormulaConversionDetails_Identifier(args.UnSupportedIdentifierName, args.Errors);
                    return;
                }

                //apply identifier changed by subscriber
                if (args.HasChanged)
                {
                    // Renames the node in place, so the tree itself keeps the new name after the
                    // walk.
                    parameter.Name = args.IdentifierName;
                }
            }

            // For example, an identifier C that no handler changes is written as dataSeries('C').
            Result.Append("dataSeries('").Append(parameter.Name).Append("')");
        }

        public override void Visit(UnaryExpression expression)
        {
            // Unary types not listed here write no operator, only the operand.
            switch (expression.Type)
            {
                case UnaryExpressionType.Not:
                    Result.Append("!");
                    break;
                case UnaryExpressionType.Negate:
                    Result.Append("-");
                    break;
                case UnaryExpressionType.BitwiseNot:
                    Result.Append("~");
                    break;
            }

            // The base class helper writes the operand and wraps it in parentheses unless it is a
            // plain value.
            EncapsulateNoValue(expression.Expression);
        }

        public override void Visit(Function function)
        {
            // Without a subscriber, the call is written as parsed.
            if (FunctionEvent != null)
            {
                //subscriber will get the call back to allow him modify function and arguments and any output
                FunctionEventArgs args = new FunctionEventArgs(function.Identifier.Name, function.Expressions);
                // Handlers get a copy of the argument list; edits to it or to FunctionName take
                // effect only if they also set HasChanged.
                FunctionEvent(this, args);

                //quit the logic if the function fails
                if (args.HasErrors)
                {
                    // HasErrors is checked before HasChanged, so a call marked both failed and
                    // changed is treated as failed and is not written.
                    ConversionResult = new FailedFormulaConversionDetails_Function(args.ConvertFunctionFailReason, args.UnSupportedIndicatorOrFunctionName, args.Errors);
                    return;
                }
                else if (args.HasChanged)
                {
                    //create a new modified function
                    function = new Function(new Identifier(args.FunctionName), args.Arguments.ToArray());
                }
            }

            //call the base implementation
            base.Visit(function);
        }
    }
}
