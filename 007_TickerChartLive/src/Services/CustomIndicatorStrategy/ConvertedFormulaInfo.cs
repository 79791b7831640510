/*
 * Holds the data passed between a formula-conversion visitor and its event handlers, and the final
 * outcome of converting one formula. FunctionEventArgs and IdentifierEventArgs are created once
 * per visited function call or identifier. A handler fills in HasChanged, HasErrors, Errors and
 * the unsupported name, and the visitor reads those flags once the handler returns.
 * ConvertedFormulaInfo wraps either a converted formula with its parameters or a
 * FailedFormulaConversionDetails, and its HasErrors tells the two apart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;

namespace TickerChartLive.Services.CustomIndicatorStrategy
{
    /// <summary>
    /// All members are plain read-write properties, so the handler and the visitor work on the same
    /// instance. Nothing checks that HasErrors, Errors and the fail reason agree with each other.
    /// </summary>
    public class FunctionEventArgs : EventArgs
    {
        private string _functionName;

        private List<NCalc.Domain.LogicalExpression> _arguments;

        private bool _isIndicator;

        private bool _hasChanged;

        private bool _hasErrors;

        private List<string> _errors;

        /// <summary>
        /// Stays None unless a handler sets a reason; the visitor copies it into the failure
        /// details only when HasErrors is true.
        /// </summary>
        private ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType _convertFunctionFailReason;

        private string _unSupportedIndicatorOrFunctionName;

        public string FunctionName
        {
            get
            {
                return _functionName;
            }
            set
            {
                _functionName = value;
            }
        }

        public List<NCalc.Domain.LogicalExpression> Arguments
        {
            get
            {
                return _arguments;
            }
            set
            {
                _arguments = value;
            }
        }

        public bool IsIndicator
        {
            get
            {
                return _isIndicator;
            }
            set
            {
                _isIndicator = value;
            }
        }

        public bool HasChanged
        {
            get
            {
                return _hasChanged;
            }
            set
            {
                _hasChanged = value;
            }
        }

        public bool HasErrors
        {
            get
            {
                return _hasErrors;
            }
            set
            {
                _hasErrors = value;
            }
        }

        public List<string> Errors
        {
            get
            {
                return _errors;
            }
            set
            {
                _errors = value;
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

        public FunctionEventArgs(string functionName, NCalc.Domain.LogicalExpression[] args)
        {
            FunctionName = functionName;
            // Copies the array into a new list, so a handler that adds or removes arguments does
            // not alter the array it was built from; the argument expression objects themselves
            // are shared, not cloned.
            Arguments = new List<NCalc.Domain.LogicalExpression>(args);
            // Starts empty rather than null so handlers can append messages without creating the
            // list first.
            Errors = new List<string>();
            // None is the starting value, so a handler that sets HasErrors without a reason
            // reports None as the cause.
            ConvertFunctionFailReason = ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.None;
        }
    }
    /// <summary>
    /// Identifier counterpart of FunctionEventArgs; it carries no fail-reason code, only the
    /// unsupported name and messages, and UnSupportedIdentifierName stays null unless a handler
    /// sets it.
    /// </summary>
    public class IdentifierEventArgs : EventArgs
    {
        #region fields

        private string _identifierName;

        private bool _hasChanged;

        private bool _hasErrors;

        private string _unSupportedIdentifierName;

        private List<string> _errors;

        #endregion

        #region properties fields

        public string IdentifierName
        {
            get
            {
                return _identifierName;
            }
            set
            {
                _identifierName = value;
            }
        }

        public bool HasChanged
        {
            get
            {
                return _hasChanged;
            }
            set
            {
                _hasChanged = value;
            }
        }

        public bool HasErrors
        {
            get
            {
                return _hasErrors;
            }
            set
            {
                _hasErrors = value;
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

        public List<string> Errors
        {
            get
            {
                return _errors;
            }
            set
            {
                _errors = value;
            }
        }
        #endregion

        #region constructor

        public IdentifierEventArgs(string identifierName)
        {
            IdentifierName = identifierName;
            Errors = new List<string>();
        }
        #endregion
    }

    /// <summary>
    /// Outcome of converting one formula: the success constructor sets Formula and FormulaParams,
    /// and the failure constructor sets FailedConversionDetails and leaves Formula null.
    /// </summary>
    public class ConvertedFormulaInfo
    {
        #region Fields

        private string _originalFormula;

        private string _formula;

        private List<IndicatorParameter> _formulaParams;

        private FailedFormulaConversionDetails _failedConversionDetails;
        #endregion

        #region Properties

        public string OriginalFormula
        {
            get
            {
                return _originalFormula;
            }
        }

        public string Formula
        {
            get
            {
                return _formula;
            }
        }

        /// <summary>
        /// Returns the held list itself, so a caller that changes it changes this object's
        /// parameters.
        /// </summary>
        public List<TickerChartLive.Services.TechnicalStrategy_CustomColumn.IndicatorParameter> FormulaParams
        {
            get
            {
                return _formulaParams;
            }
        }

        /// <summary>
        /// Joins each parameter's Value with single spaces in list order; for values 14 and 3 it
        /// yields "14 3", and for the failure constructor's empty list it yields an empty string.
        /// </summary>
        public string StringParams
        {
            get
            {
                List<string> strParams = new List<string>();
                foreach (var param in _formulaParams)
                {
                    strParams.Add(param.Value);
                }

                return string.Join(" ", strParams.ToArray());
            }
        }

        /// <summary>
        /// Derived only from FailedConversionDetails, whose setter is public, so assigning details
        /// later turns a successful result into a failed one, and assigning null does the reverse.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                return FailedConversionDetails != null;
            }
        }

        public FailedFormulaConversionDetails FailedConversionDetails
        {
            get { return _failedConversionDetails; }
            set { _failedConversionDetails = value; }
        }
         #endregion

        #region Constructor

        public ConvertedFormulaInfo(string originalFormula, string convertedFormula, List<IndicatorParameter> formulaParams)
        {
            _originalFormula = originalFormula;
            // Success leaves the failure details null so HasErrors reads false.
            FailedConversionDetails = null;
            _formula = convertedFormula;
            _formulaParams = formulaParams;
        }

        public ConvertedFormulaInfo(string originalFormula, FailedFormulaConversionDetails failedConversionDetails)
        {
            _originalFormula = originalFormula;
            FailedConversionDetails = failedConversionDetails;
            _formula = null;
            // An empty list instead of null lets StringParams and FormulaParams callers handle
            // failed results the same way as successful ones.
            _formulaParams = new List<IndicatorParameter>();
        }
        #endregion
    }
}
