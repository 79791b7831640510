/*
 * Translates each function call in a parsed formula into the form this engine evaluates, one call
 * at a time. The constructor subscribes a single handler to the visitor's FunctionEvent, and from
 * then on each call the visitor reports passes through a switch on its name. Depending on the
 * case, the handler renames the call, drops or rewrites arguments, replaces the whole call with a
 * newly compiled NCalc expression under an empty name, flags it as an indicator, or fills in the
 * error fields. Names with no case fall to the error branch. The class keeps no fields of its own,
 * so every result travels back to the visitor on the event arguments.
 */
using System;
using System.Collections.Generic;
using NCalc;
using NCalc.Domain;

namespace TickerChartLive.Services.CustomIndicatorStrategy.Maps
{
   /// <summary>
   /// Maps formula function calls onto this engine's names and expressions. It works by editing the
   /// FunctionEventArgs that ZenraNixFunctionsVisitor raises for each call. Each case either
   /// rewrites the call, flags it with IsIndicator, or records an error. An error always sets
   /// HasErrors, UnSupportedIndicatorOrFunctionName, an Errors entry and a
   /// ConvertFunctionFailReason together.
   /// </summary>
   public class IndicatorsMap
   {
      /// <summary>
      /// The instance is only useful through this subscription; nothing unsubscribes it, so it
      /// keeps handling calls for as long as the visitor holds the delegate.
      /// </summary>
      public IndicatorsMap(ZenraNixFunctionsVisitor visitor)
      {
         visitor.FunctionEvent += visitor_IndicatorsEvent;
      }

      /// <summary>
      /// Works only by mutating e. HasChanged tells the visitor that the name or arguments were
      /// replaced. IsIndicator marks the call as an indicator. Setting FunctionName to "" with a
      /// single compiled argument means the call is replaced by that expression. Several cases
      /// index into e.Arguments without first checking the count, so they rely on the formula
      /// supplying at least that many arguments.
      /// </summary>
      void visitor_IndicatorsEvent(object sender, FunctionEventArgs e)
      {
         var functionName = e.FunctionName;
         // Matching is on the exact name string, so a name spelled in another case reaches the
         // default error branch unless the visitor has already normalised it.
         switch (functionName)
         {
            case "AROON":
               // AROON is accepted unchanged when it has exactly one argument. It is not renamed
               // and not flagged as an indicator.
               if (e.Arguments.Count != 1)
               {
                  e.HasErrors = true;
                  e.UnSupportedIndicatorOrFunctionName = e.FunctionName;
                  e.Errors.Add(String.Format("AROON errors - Less or more than 1 parameter", e.FunctionName));
                  e.ConvertFunctionFailReason = ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.NotSupportedFunction_ROUND_InvalidParameters;
               }

               break;
            case "INCREASING":
               // Cases that only set IsIndicator, such as INCREASING, TOPRANGE, STOCHD, STOCHK,
               // STDEVP and VARIANCEP, keep their name and arguments as written.
               e.IsIndicator = true;
               break;
            case "PARABOLICSAR":
               // Plain renames like this one, RSI and WMA set HasChanged but not IsIndicator,
               // unlike the later rename cases such as BBANDBOT or FIRST.
               e.FunctionName = "PSAR";
               e.HasChanged = true;
               break;
            case "RSI":
               e.FunctionName = "RELATIVE";
               e.HasChanged = true;
               break;
            case "WMA":
               e.FunctionName = "AVERAGEWEIGHTED";
               e.HasChanged = true;
               break;
            case "BARSCOUNT":
               // BARSCOUNT keeps its own name and only has its argument list rebuilt. The text
               // "COUNT(x, DATETIME)" is compiled so that NCalc parses the arguments, and the
               // Function node's Expressions become the new list. For example, BARSCOUNT(C) ends
               // up with the arguments C and DATETIME. With any count other than 1 or 2, the call
               // passes through untouched and without an error.
               if (e.Arguments.Count == 1)
               {
                  var compiled = Expression.Compile(String.Format("COUNT({0}, DATETIME)", Utils.GetExpressionsValue(e.Arguments[0])), true);
                  e.Arguments.Clear();
                  // The cast to Function holds because the compiled text is a single COUNT(...)
                  // call at the top level.
                  e.Arguments.AddRange(((Function)compiled).Expressions);
                  
                  e.HasChanged = true;
               }
               else if (e.Arguments.Count == 2)
               {
                  // With two arguments, the caller's second argument takes the place of DATETIME,
                  // so BARSCOUNT(C, X) gets the arguments C and X.
                  var compiled = Expression.Compile(String.Format("COUNT({0}, {1})", Utils.GetExpressionsValue(e.Arguments[0]), Utils.GetExpressionsValue(e.Arguments[1])), true);
                  e.Arguments.Clear();
                  e.Arguments.AddRange(((Function)compiled).Expressions);
                  e.HasChanged = true;
               }

               break;
            // HHV, LLV, MAX and MIN become a call named after the first argument, with the call
            // name cleared: HHV(C, 10) compiles as C(MOVINGMAX, 10). NCalc cannot parse the infix
            // form "C MOVINGMAX 10".
            case "HHV":
            case "MAX":
            case "MIN":
            case "LLV":
               // Only the four case labels above can reach this block, so mappedFunction ends up
               // as MOVINGMAX, MOVINGMIN, MAXLIST or MINLIST.
               string mappedFunction = "";
               if (e.FunctionName == "HHV")
               {
                  mappedFunction = "MOVINGMAX";
               }
               else if (e.FunctionName == "LLV")
               {
                  mappedFunction = "MOVINGMIN";
               }
               else if (e.FunctionName == "REF")
               {
                  mappedFunction = "FOLLOW";
               }
               else if (e.FunctionName == "MAX")
               {
                  mappedFunction = "MAXLIST";
               }
               else if (e.FunctionName == "MIN")
               {
                  mappedFunction = "MINLIST";
               }

               if (e.FunctionName == "SUM" && e.Arguments.Count == 1)
               {
               }
               else
               {
                  // Only the first two arguments are read, so arguments past the second are
                  // dropped, and a call with fewer than two has nothing at index 1 to read. For
                  // example, LLV(L, 20) compiles to L(MOVINGMIN, 20), and MAX(A, B) to A(MAXLIST,
                  // B).
                  var compiled = Expression.Compile(String.Format("{0}({1}, {2})", Utils.GetExpressionsValue(e.Arguments[0]), mappedFunction, Utils.GetExpressionsValue(e.Arguments[1])), true);
                  e.Arguments.Clear();
                  // With the name emptied and the compiled call as the only argument, the visitor
                  // is told to substitute that expression for the original call.
                  e.FunctionName = ""; 
                  e.Arguments.Add(compiled);
                  e.HasChanged = true;
               }
               break;
            case "HIGHEST":
               // HIGHEST and LOWEST are rejected whatever their arguments, each with its own fail
               // reason.
               e.HasErrors = true;
               e.UnSupportedIndicatorOrFunctionName = e.FunctionName;
               e.Errors.Add(String.Format("{0} errors - HIGHEST - HIGH Value Not supported", e.FunctionName));
               e.ConvertFunctionFailReason = ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.NotSupportedFunction_HIGHEST;
               break;
            case "LOWEST":
               e.HasErrors = true;
               e.UnSupportedIndicatorOrFunctionName = e.FunctionName;
               e.Errors.Add(String.Format("{0} errors - LOWEST - LOW Value Not supported", e.FunctionName));
               e.ConvertFunctionFailReason = ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.NotSupportedFunction_LOWEST;
               break;
            case "HHVBARS":
               // HHVBARS and LLVBARS pass through unchanged when they have exactly two arguments.
               // Otherwise they are only marked as errors.
               if (e.Arguments.Count != 2)
               {
                  e.HasErrors = true;
                  e.UnSupportedIndicatorOrFunctionName = e.FunctionName;
                  e.Errors.Add(String.Format("{0} errors - Less or more than 2 parameter", e.FunctionName));
                  e.ConvertFunctionFailReason = ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.NotSupportedFunction_HHVBARS;
               }

               break;
            case "LLVBARS":
               if (e.Arguments.Count != 2)
               {
                  e.HasErrors = true;
                  e.UnSupportedIndicatorOrFunctionName = e.FunctionName;
                  e.Errors.Add(String.Format("{0} errors - Less or more than 2 parameter", e.FunctionName));
                  e.ConvertFunctionFailReason = ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.NotSupportedFunction_LLVBARS;
               }

               break;
            case "ROUND":

               // ROUND(x, n) is expanded into ROUNDDOWN plus a correction. INT(2*10^n*SIGN(x)*(x -
               // ROUNDDOWN(x,n))) contributes one step of 1/10^n, less 1e-10, when the
               // dropped remainder reaches the halfway point. The step carries the sign of x.
               if (e.Arguments.Count == 2)
               {
                  // Worked example: for x = 2.46 and n = 1, ROUNDDOWN gives 2.4. Then INT(2*10 *
                  // 0.06) = INT(1.2) = 1. The result is 2.4 + 0.1 - 1e-10, which is about 2.5.
                  var compiled = Expression.Compile(String.Format("ROUNDDOWN({0},{1}) + SIGN({0})*INT(2*10^{1}*SIGN({0})*({0} - ROUNDDOWN({0},{1})))*(1/10^{1} - 0.0000000001)", Utils.GetExpressionsValue(e.Arguments[0]), Utils.GetExpressionsValue(e.Arguments[1])), true);
                  // The remainder x - ROUNDDOWN(x,n) stays below one step of 1/10^n, so 2*10^n
                  // times it is below 2 and INT yields only 0 or 1. The correction therefore adds
                  // at most one step. For x = 2.44 and n = 1, INT(2*10*0.04) = INT(0.8) = 0, and
                  // the result stays 2.4. Calls with a count other than 2 or 4 fall through
                  // unchanged.
                  e.Arguments.Clear();
                  e.FunctionName = "";
                  
                  e.Arguments.Add(compiled);
                  e.HasChanged = true;
               }
              else if (e.Arguments.Count == 4)
               {
                  
                  // In the four-argument form, only the fourth argument is inspected, and the
                  // third is ignored. The same expression as the two-argument form is built only
                  // for a type written as 0 or ROUNDTYPE.ROUNDHALFUPTOEVEN in any letter case,
                  // since the text is upper-cased first.
                  var type = Utils.GetExpressionsValue(e.Arguments[3]).ToUpper();
                  if (type == "0" || type == "ROUNDTYPE.ROUNDHALFUPTOEVEN")
                  {
                  var compiled = Expression.Compile(String.Format("ROUNDDOWN({0},{1}) + SIGN({0})*INT(2*10^{1}*SIGN({0})*({0} - ROUNDDOWN({0},{1})))*(1/10^{1} - 0.0000000001)", Utils.GetExpressionsValue(e.Arguments[0]), Utils.GetExpressionsValue(e.Arguments[1])), true);
                  e.Arguments.Clear();
                  e.FunctionName = "";

                  e.Arguments.Add(compiled);
                  e.HasChanged = true;
               }
                  else
                  {
                     e.HasErrors = true;
                     e.UnSupportedIndicatorOrFunctionName = e.FunctionName + " - Round Type not supported" + type;
                     e.Errors.Add(String.Format("{0} errors - Round Type not supported {1}", e.FunctionName,type));
                     e.ConvertFunctionFailReason = ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.NotSupportedFunction_STD_MovingAverageType;
                  }
                  
               }

               break;
            case "BARSLAST":
               // BARSLAST keeps its name. Its single argument becomes the compiled difference
               // COUNT(x, BLOCK)-1. That compiled node is a subtraction, not a Function, so it is
               // added whole rather than unpacked as BARSCOUNT does. For any other argument count,
               // the call is left as it is.
               if (e.Arguments.Count == 1)
               {
                  var compiled = Expression.Compile(String.Format("COUNT({0}, BLOCK)-1", Utils.GetExpressionsValue(e.Arguments[0])), true);
                  e.Arguments.Clear();
                  e.Arguments.Add(compiled);
                  e.HasChanged = true;
               }

               break;
            case "BARSLASTCOUNT":
               if (e.Arguments.Count == 1)
               {
                  // Unlike BARSLAST, the top node here is the COUNT call itself, so its two
                  // expressions, x and BLOCK, replace the argument list under the unchanged name.
                  var compiled = Expression.Compile(String.Format("COUNT({0}, BLOCK)",Utils.GetExpressionsValue(e.Arguments[0])), true);
                  e.Arguments.Clear();
                  e.Arguments.AddRange(((Function)compiled).Expressions);
                  e.HasChanged = true;
               }

               break;
                case "TOPRANGE":
                e.IsIndicator = true;
                    break;
            case "REFX":
               // REFX needs at least two arguments, since the second one is read at once. Its text
               // decides the branch: a plain number, a negation, or anything else, which is an
               // error.
               var @params = e.Arguments[1].ToString();
               if (Common.ConversionUtils.IsNumeric(@params))
               {
                  var numberOfBars = Common.ConversionUtils.ToInt(@params);

                  // Positive bar counts look ahead and are rejected. Negative counts are flipped
                  // to their magnitude, so REFX(C, -5) becomes REFX(C, 5) flagged as an indicator.
                  // A count of 0 replaces the whole call with its first argument.
                  if (numberOfBars > 0)
                  {
                     e.HasErrors = true;
                     e.UnSupportedIndicatorOrFunctionName = e.FunctionName;
                     e.Errors.Add("REFX errors - not support future bars +ve");
                     e.ConvertFunctionFailReason = ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.FutureBarsAreNotSupported;
                  }
                  else if (numberOfBars < 0)
                  {
                     e.Arguments[1] = new ValueExpression(Math.Abs(Common.ConversionUtils.ToInt(@params)));
                     e.HasChanged = true;
                     e.IsIndicator = true;
                  }
                  else if (numberOfBars == 0)
                  {
                     // The first argument is recompiled from its own text and becomes the
                     // replacement expression, so REFX(C, 0) evaluates as plain C.
                     var fsii = NCalc.Expression.Compile(String.Format("{0}", Utils.GetExpressionsValue(e.Arguments[0])), true);

                     e.FunctionName = "";
                     e.Arguments.Clear();
                     e.Arguments.Add(fsii);
                     e.HasChanged = true;
                     e.IsIndicator = true;
                  }
               }
               else if (e.Arguments[1] is UnaryExpression)
               {
                  // A negated expression such as -(N) is not numeric text. Its first character is
                  // dropped, and the rest is compiled and stored as the new offset. Any other
                  // unary operator is rejected with the same future-bars reason.
                  if (((UnaryExpression) e.Arguments[1]).Type == UnaryExpressionType.Negate)
                  {
                     var value = @params.Substring(1);
                     var value1 = NCalc.Expression.Compile(value, true);
                     e.Arguments[1] = value1;
                     e.HasChanged = true;
                     e.IsIndicator = true;
                  }
                  else
                  {
                     e.HasErrors = true;
                     e.UnSupportedIndicatorOrFunctionName = e.FunctionName;
                     e.Errors.Add("REFV errors - unkonw type");
                     e.ConvertFunctionFailReason = ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.FutureBarsAreNotSupported;
                  }
               }
               else
               {
                  e.HasErrors = true;
                  e.UnSupportedIndicatorOrFunctionName = e.FunctionName;
                  e.Errors.Add("REFX errors -( expression type");
                  e.ConvertFunctionFailReason = ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.FutureBarsAreNotSupported;
               }
               break;
            case "EVERY":
               // EVERY needs three arguments. The third names an averaging type, and the
               // substrings MOVINGTYPES and ERRORVALUE are removed from its text before it is
               // compared. Each accepted group of spellings picks a target name, removes the type
               // argument at index 2 so that the first two arguments remain, and flags the call as
               // an indicator.
               var type2 = e.Arguments[2].ToString();
               type2 = type2.Replace("MOVINGTYPES", "");
               type2 = type2.Replace("ERRORVALUE", "");
               switch (type2)
               {
                  case "E":
                  case "SMA":
                  case "A":
                     e.FunctionName = "MA";

                     e.Arguments.RemoveAt(2);

                     e.HasChanged = true;
                     e.IsIndicator = true;

                     break;
                  case "EXPONENTIAL":
                  case "EMA":
                  case "P":
                     e.FunctionName = "EXPMA";

                     e.Arguments.RemoveAt(2);

                     e.HasChanged = true;
                     e.IsIndicator = true;
                     break;
                  case "WEIGHTED":
                  case "WMA":
                  case "D":
                     e.FunctionName = "AVERAGEWEIGHTED";

                     e.Arguments.RemoveAt(2);

                     e.HasChanged = true;
                     e.IsIndicator = true;
                     break;
                  case "WIDERS":
                  case "RMA":
                  case "MOVINGAVERAGETYPES.SUMMATION":
                  case "C":
                     e.FunctionName = "AVERAGE";

                     e.Arguments.RemoveAt(2);

                     e.HasChanged = true;
                     e.IsIndicator = true;
                     break;
                  // An unrecognised type records the stripped type text, not the function name, as
                  // the unsupported name.
                  default:

                     e.HasErrors = true;
                     e.UnSupportedIndicatorOrFunctionName = type2;
                     e.Errors.Add("MOV errors - MOV =UnKnown Moving Average type: " + type2);
                     e.ConvertFunctionFailReason = ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.NotSupportedFunction_MOV_MovingAverageType;
                     break;
               }
               break;
            case "BBANDBOT":
               e.FunctionName = "BBANDSBOTTOM";
               e.HasChanged = true;
               e.IsIndicator = true;
               break;
            case "BBANDTOP":
               e.FunctionName = "BBANDSTOP";
               e.HasChanged = true;
               e.IsIndicator = true;
               break;
            case "BBANDSBOT":
               // The five-argument form is accepted only when the fifth argument is 4 or
               // MOVINGTYPES.WILDER. That argument is then removed, leaving four. With any other
               // argument count, nothing is changed and no error is set.
               if (e.Arguments.Count == 5)
               {
                  var type5 = Utils.GetExpressionsValue(e.Arguments[4]).ToUpper();

                  if (type5 == "4" || type5 == "MOVINGTYPES.WILDER")
                  {
                     e.FunctionName = "BBANDSBOTTOM";
                     e.Arguments.RemoveAt(4);
                     e.HasChanged = true;
                     e.IsIndicator = true;

                  }
                  else
                  {
                     e.HasErrors = true;
                     e.UnSupportedIndicatorOrFunctionName = e.FunctionName + " - Moving Type not supported " + type5;
                     e.Errors.Add(String.Format("{0} errors - BBANDSBOT - Moving Type not supported {1}", e.FunctionName, type5));
                     e.ConvertFunctionFailReason = ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.NotSupportedFunction_BBANDBOT_MovingAverageType;
                  }

               }
               break;
            case "BBANDSBOTTOM":
               // Already the target name. HasChanged and IsIndicator are still set so that the
               // call is treated like the other Bollinger band cases.
               e.FunctionName = "BBANDSBOTTOM";
               e.HasChanged = true;
               e.IsIndicator = true;
               break;

            case "BBANDSTOP":
               // This mirrors BBANDSBOT, but the accepted fifth argument is 3 or
               // MOVINGTYPES.TIMESERIES.
               if (e.Arguments.Count == 5)
               {
                  var type6 = Utils.GetExpressionsValue(e.Arguments[4]).ToUpper();

                  if (type6 == "3" || type6 == "MOVINGTYPES.TIMESERIES")
                  {
                     e.FunctionName = "BBANDSTOP";
                     e.Arguments.RemoveAt(4);
                     e.HasChanged = true;
                     e.IsIndicator = true;

                  }
                  else
                  {
                     e.HasErrors = true;
                     e.UnSupportedIndicatorOrFunctionName = e.FunctionName + " - Moving Type not supported " + type6;
                     e.Errors.Add(String.Format("{0} errors - BBANDSTOP - Moving Type not supported {1}", e.FunctionName, type6));
                     e.ConvertFunctionFailReason = ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.NotSupportedFunction_BBANDTOP_MovingAverageType;
                  }

               }
               break;
            case "PERCENTABOVE":
               // Three arguments are expected. The call becomes a boolean test on the fraction of
               // bars where the first argument exceeds the second. For example, a third argument
               // of 60 means more than 0.6 of BARSTOTAL bars must pass.
               var exp = NCalc.Expression.Compile(String.Format("COUNT({0} > {1}, BLOCK) / BARSTOTAL > ({2} / 100)", Utils.GetExpressionsValue(e.Arguments[0]), Utils.GetExpressionsValue(e.Arguments[1]), Utils.GetExpressionsValue(e.Arguments[2])), true);
               e.FunctionName = "";
               e.Arguments.Clear();
               e.Arguments.Add(exp);
               e.HasChanged = true;
               e.IsIndicator = true;
               break;
            case "PERCENTBELOW":
               // Same shape as PERCENTABOVE with the comparison reversed to less-than.
               var exp1 = NCalc.Expression.Compile(String.Format("COUNT({0} < {1}, BLOCK) / BARSTOTAL > ({2} / 100)", Utils.GetExpressionsValue(e.Arguments[0]), Utils.GetExpressionsValue(e.Arguments[1]), Utils.GetExpressionsValue(e.Arguments[2])), true);
               e.FunctionName = "";
               e.Arguments.Clear();
               e.Arguments.Add(exp1);
               e.HasChanged = true;
               e.IsIndicator = true;
               break;
            case "EMV":

               // EMV with two arguments, or with four and a type of 0 or EMVTYPES.EMV, is replaced
               // by the plain quotient of its first two arguments. The third argument of the
               // four-argument form is discarded. Any other count falls through unchanged.
               if (e.Arguments.Count == 2)
               {
                  var expExpression = NCalc.Expression.Compile(String.Format("{0} / {1}", Utils.GetExpressionsValue(e.Arguments[0]), Utils.GetExpressionsValue(e.Arguments[1])), true);
                  e.Arguments.Clear();
                  e.FunctionName = "";
                  e.Arguments.Add(expExpression);
                  e.HasChanged = true;
               }
               else if (e.Arguments.Count == 4)
               {
                  var type4 = Utils.GetExpressionsValue(e.Arguments[3]).ToUpper();

                  if (type4 == "0" || type4 == "EMVTYPES.EMV")
                  {
                     var exps = NCalc.Expression.Compile(String.Format("{0} / {1}", Utils.GetExpressionsValue(e.Arguments[0]), Utils.GetExpressionsValue(e.Arguments[1])), true);
                     e.Arguments.Clear();
                     e.FunctionName = "";
                     e.Arguments.Add(exps);
                     e.HasChanged = true;
                  }
                  else
                  {
                     e.HasErrors = true;
                     e.UnSupportedIndicatorOrFunctionName = e.FunctionName;
                     e.Errors.Add(String.Format("{0} errors - {1} - Not support EMV Type  ", e.FunctionName, type4));
                     e.ConvertFunctionFailReason = ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.NotSupportedFunction_EMV_MovingAverageType;
                  }
               }
               break;
            case "FIRST":
               // FIRST, REFV, PARABOLIC, PREVIOUS and the Chaikin and standard-error band aliases
               // below are pure renames that keep their arguments and are flagged as indicators.
               e.FunctionName = "FIRSTTIMETRUE";
               e.HasChanged = true;
               e.IsIndicator = true;
               break;
            case "REFV":
               e.FunctionName = "FOLLOW";
               e.HasChanged = true;
               e.IsIndicator = true;
               break;
            case "ROC":
               // ROC needs at least three arguments: the source at index 0 and the difference type
               // at index 2.
               var type7 = Utils.GetExpressionsValue(e.Arguments[0]).ToUpper();
               var type8 = Utils.GetExpressionsValue(e.Arguments[2]).ToUpper();

               if (type7 == "0" || type7 == "INDICATORINPUTTYPE.CLOSE")
               {
                  if (type8 == "0" || type8 == "DIFFTYPES.PERCENT")
                  {
                     // After RemoveAt(0), the original index 2 has shifted to index 1, so these
                     // two removals drop the source and the difference type. For example,
                     // ROC(CLOSE, 14, PERCENT) becomes ROC(14).
                     e.Arguments.RemoveAt(0);
                     e.Arguments.RemoveAt(1);
                     e.HasChanged = true;
                     e.IsIndicator = true;
                  }
                  else
                  {
                     e.HasErrors = true;
                     e.UnSupportedIndicatorOrFunctionName = e.FunctionName + " - Diff type not supported" + type8;
                     e.Errors.Add(String.Format("{0} errors - Diff type not supported :{1}", e.FunctionName, type8));
                     e.ConvertFunctionFailReason = ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.NotSupportedFunction_ROC_DiffType;
                  }

               }
               else
               {
                  //Source other than Close
                  e.HasErrors = true;
                  e.UnSupportedIndicatorOrFunctionName = e.FunctionName + " - Source not supported" + type7;
                  e.Errors.Add(String.Format("{0} errors - Source not supported: {1}", e.FunctionName, type7));
                  e.ConvertFunctionFailReason = ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.NotSupportedFunction_ROC_Source;
               }
               break;
            case "TRIX":
               // TRIX with a source and a period is accepted only for a close source, and the
               // source is removed. A single numeric argument is kept as the period. Any other
               // argument count is rejected.
               if (e.Arguments.Count == 2)
               {
                  var type11 = Utils.GetExpressionsValue(e.Arguments[0]).ToUpper();

                  if (type11 == "0" || type11 == "INDICATORINPUTTYPES.CLOSE")
                  {
                     e.Arguments.RemoveAt(0);
                     e.HasChanged = true;
                     e.IsIndicator = true;
                  }
                  else
                  {
                     //not support other than close
                     e.HasErrors = true;
                     e.UnSupportedIndicatorOrFunctionName = e.FunctionName + " - Source Type not supported" + type11;
                     e.Errors.Add(String.Format("{0} errors - Source Type not supported {1} ", e.FunctionName, type11));
                     e.ConvertFunctionFailReason = ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.NotSupportedFunction_TRIX_Source;
                  }
               }
               else if (e.Arguments.Count == 1)
               {
                  var type12 = Utils.GetExpressionsValue(e.Arguments[0]).ToUpper();
                  if (Common.ConversionUtils.IsNumeric(type12))
                  {
                     e.IsIndicator = true;
                  }
                  else
                  {
                     e.HasErrors = true;
                     e.UnSupportedIndicatorOrFunctionName = e.FunctionName + " - Unknow type" + type12;
                     e.Errors.Add(String.Format("{0} errors - unknow type {1} ", e.FunctionName, type12));
                     e.ConvertFunctionFailReason = ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.NotSupportedFunction_TRIX_Periods;
                  }
               }
               else
               {
                  e.HasErrors = true;
                  e.UnSupportedIndicatorOrFunctionName = e.FunctionName;
                  e.Errors.Add(String.Format("{0} errors - Not supported parameters", e.FunctionName));
                  e.ConvertFunctionFailReason = ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.NotSupportedFunction_TRIX_InvalidParameters;
               }
               break;
            case "PARABOLIC":
               e.FunctionName = "PARABOLICSAR";
               e.HasChanged = true;
               e.IsIndicator = true;
               break;
            case "PREVIOUS":
               e.FunctionName = "PREV";
               e.HasChanged = true;
               e.IsIndicator = true;
               break;
            case "SCHAIKIND":
               e.FunctionName = "STDCHAIKINVOLATILITY";
               e.HasChanged = true;
               e.IsIndicator = true;
               break;
            case "STDCHAIKIND":
               e.FunctionName = "STDCHAIKINVOLATILITY";
               e.HasChanged = true;
               e.IsIndicator = true;
               break;
            case "STDERRBANDBOT":
               e.FunctionName = "STDERRBANDSBOTTOM";
               e.HasChanged = true;
               e.IsIndicator = true;
               break;
            case "STDERRBANDBOTTOM":
               e.FunctionName = "STDERRBANDSBOTTOM";
               e.HasChanged = true;
               e.IsIndicator = true;
               break;
            case "STDERRBANDTOP":
               e.FunctionName = "STDERRBANDSTOP";
               e.HasChanged = true;
               e.IsIndicator = true;
               break;
            case "OSCP":
               // OSCP needs at least four arguments. It is accepted only with a Wilder moving type
               // at index 2 and a percent difference type at index 3.
               var type13 = Utils.GetExpressionsValue(e.Arguments[2]).ToUpper();
               var type14 = Utils.GetExpressionsValue(e.Arguments[3]).ToUpper();

               if (type13 == "4" || type13 == "MOVINGTYPES.WILDER")
               {
                  if (type14 == "0" || type14 == "DIFFTYPES.PERCENT")
                  {
                     e.FunctionName = "PERCENTAGEOFCHANGE";
                     // Both removals use index 2 because the list shifts after the first one.
                     // Original arguments 2 and 3 go, leaving the first two.
                     e.Arguments.RemoveAt(2);
                     e.Arguments.RemoveAt(2);
                     e.HasChanged = true;
                     e.IsIndicator = true;
                  }
                  else
                  {
                     e.HasErrors = true;
                     e.UnSupportedIndicatorOrFunctionName = e.FunctionName;
                     e.Errors.Add(String.Format("{0} errors - Diff Type not supported {1}", e.FunctionName, type14));
                     e.ConvertFunctionFailReason = ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.NotSupportedFunction_OSCP_DiffType;
                  }
               }
               else
               {
                  e.HasErrors = true;
                  e.UnSupportedIndicatorOrFunctionName = e.FunctionName + " - Moving Type not supported" + type13;
                  e.Errors.Add(String.Format("{0} errors - Moving Type not supported {1}", e.FunctionName, type13));
                  e.ConvertFunctionFailReason = ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.NotSupportedFunction_OSCP_MovingAverageType;
               }

               break;
            case "OSC":
               // OSC reads the source at index 0 and the difference type at index 2, so at least
               // three arguments must be present.
               var type16 = Utils.GetExpressionsValue(e.Arguments[0]).ToUpper();
               var type17 = Utils.GetExpressionsValue(e.Arguments[2]).ToUpper();

               if (type16 == "0" || type16 == "INDICATORINPUTTYPES.CLOSE")
               {
                  if (type17 == "0" || type17 == "DIFFTYPES.PERCENT")
                  {
                     e.FunctionName = "PERCENTAGEOFCHANGE";
                     // As in ROC, the index shift means original arguments 0 and 2 are removed.
                     // With four arguments, OSC(CLOSE, 5, PERCENT, 10) becomes
                     // PERCENTAGEOFCHANGE(5, 10).
                     e.Arguments.RemoveAt(0);
                     e.Arguments.RemoveAt(1);
                     e.HasChanged = true;
                     e.IsIndicator = true;
                  }
                  else
                  {
                     e.HasErrors = true;
                     e.UnSupportedIndicatorOrFunctionName = e.FunctionName + " - Diff Type not supported" + type17;
                     e.Errors.Add(String.Format("{0} errors - Diff Type not supported {1}", e.FunctionName, type17));
                     e.ConvertFunctionFailReason = ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.NotSupportedFunction_ROC_DiffType;
                  }
               }
               else
               {
                  e.HasErrors = true;
                  e.UnSupportedIndicatorOrFunctionName = e.FunctionName + " - Source not supported";
                  e.Errors.Add(String.Format("{0} errors - Source not supported {1}", e.FunctionName, type16));
                  e.ConvertFunctionFailReason = ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.NotSupportedFunction_ROC_Source;
               }
               break;
            case "LSF":
               e.FunctionName = "LINEARREGREPINTERCEPT";
               // The first argument is removed without being inspected, so LSF needs at least one
               // argument and accepts any value there.
               e.Arguments.RemoveAt(0);
               e.HasChanged = true;
               e.IsIndicator = true;
               break;
            case "LINREGSLOPE":
               var type19 = Utils.GetExpressionsValue(e.Arguments[0]).ToUpper();
               if (type19 != "0" && type19 != "INDICATORINPUTTYPES.CLOSE")
               {
                  e.HasErrors = true;
                  e.UnSupportedIndicatorOrFunctionName = e.FunctionName + " - Source not supported";
                  e.Errors.Add(String.Format("{0} errors - Source not supported {1}", e.FunctionName, type19));
                  e.ConvertFunctionFailReason = ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.NotSupportedFunction_LINREGSLOPE_Source;
               }

               e.FunctionName = "LINEARREGSLOPE";
               e.Arguments.RemoveAt(0);
               e.HasChanged = true;
               e.IsIndicator = true;
               break;
            case "REGRESSION":
               // REGRESSION is accepted only for a close source at index 0 and a slope type at
               // index 1. Both are then removed, and the remaining arguments go to LINEARREGSLOPE.
               var type20 = Utils.GetExpressionsValue(e.Arguments[0]).ToUpper();
               var type21 = Utils.GetExpressionsValue(e.Arguments[1]).ToUpper();

               if (type20 == "0" || type20 == "INDICATORINPUTTYPES.CLOSE")
               {
                  if (type21 == "0" || type21 == "REGRESSIONTYPES.SLOPE")
                  {
                     e.FunctionName = "LINEARREGSLOPE";
                     e.Arguments.RemoveAt(0);
                     e.Arguments.RemoveAt(0);
                     e.HasChanged = true;
                     e.IsIndicator = true;
                  }
                  else
                  {
                     e.HasErrors = true;
                     e.UnSupportedIndicatorOrFunctionName = e.FunctionName + " - Regression type not supported" + type21;
                     e.Errors.Add(String.Format("{0} errors - Regression type not supported {1}", e.FunctionName, type21));
                     e.ConvertFunctionFailReason = ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.NotSupportedFunction_REGRESSION_RegressionType;
                  }
               }
               else
               {
                  e.HasErrors = true;
                  e.UnSupportedIndicatorOrFunctionName = e.FunctionName + " Source not supported" + type20;
                  e.Errors.Add(String.Format("{0} errors - Source not supported {1}", e.FunctionName, type20));
                  e.ConvertFunctionFailReason = ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.NotSupportedFunction_REGRESSION_Source;
               }
               break;
            case "STOCHD":
               e.IsIndicator = true;
               break;
            case "STOCHK":
               e.IsIndicator = true;
               break;
            case "STDEVP":
               e.IsIndicator = true;
               break;
            case "VALUEWHEN":
               // VALUEWHEN must have exactly three arguments. It is then kept as written and
               // flagged as an indicator.
               if (e.Arguments.Count != 3)
               {
                  e.HasErrors = true;
                  e.UnSupportedIndicatorOrFunctionName = e.FunctionName + " - Less or more than 3 parameter";
                  e.Errors.Add(String.Format("{0} errors - Less or more than 3 parameter", e.FunctionName));
                  e.ConvertFunctionFailReason = ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.NotSupportedFunction_VALUEWHEN_InvalidParameters;
               }
               else
               {
                  e.IsIndicator = true;
               }
               break;
            case "VARIANCEP":
               e.IsIndicator = true;
               break;
            case "STD":
               // STD reads its deviation type at index 1 and accepts only 0 or
               // DEVIATIONTYPES.POPULATION. That argument is removed before the rename to STDDEV.
               var type9 = Utils.GetExpressionsValue(e.Arguments[1]).ToUpper();

               if (type9 == "0" || type9 == "DEVIATIONTYPES.POPULATION")
               {
                  e.FunctionName = "STDDEV";
                  e.Arguments.RemoveAt(1);
                  e.HasChanged = true;
                  e.IsIndicator = true;
               }
               else
               {
                  e.HasErrors = true;
                  e.UnSupportedIndicatorOrFunctionName = e.FunctionName + "- deviation type not supported " + type9;
                  e.Errors.Add(String.Format("{0} errors - deviation type not supported {1}", e.FunctionName, type9));
                  e.ConvertFunctionFailReason = ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.NotSupportedFunction_STD_MovingAverageType;
               }
               break;
            case "ACCUM":
               // ACCUM is replaced by a SUM of its first argument over BARSTOTAL bars, and any
               // further arguments are discarded.
               var exp2 = NCalc.Expression.Compile(String.Format("SUM({0},BARSTOTAL)", Utils.GetExpressionsValue(e.Arguments[0])), true);
               e.Arguments.Clear();
               e.FunctionName = "";
               e.Arguments.Add(exp2);
               e.HasChanged = true;
               e.IsIndicator = true;
               break;
            case "LASTVALUE":
               // LASTVALUE is replaced by SUM(x, 0), built the same way as ACCUM, with the second
               // argument fixed at 0.
               var exp3 = NCalc.Expression.Compile(String.Format("SUM({0},0)", Utils.GetExpressionsValue(e.Arguments[0])), true);
               e.Arguments.Clear();
               e.FunctionName = "";
               e.Arguments.Add(exp3);
               e.HasChanged = true;
               e.IsIndicator = true;
               break;

            default:
               // Any name without a case ends here, so supporting a new function needs its own
               // case label above.
               e.HasErrors = true;
               e.UnSupportedIndicatorOrFunctionName = e.FunctionName;
               e.Errors.Add(String.Format("{0} not supported", e.FunctionName));
               e.ConvertFunctionFailReason = ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.NotSupportedIndicatorOrFunction;
               break;
         }

         


      }
   }
}
