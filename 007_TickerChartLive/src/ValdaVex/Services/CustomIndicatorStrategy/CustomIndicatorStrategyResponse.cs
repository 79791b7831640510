/*
 * Carries the result of checking, converting or uploading a custom indicator formula. It holds a
 * valid or invalid type, a reason code, optional conversion-failure details, extra messages and a
 * slow-formula flag. Every constructor runs the parameterless one first, which starts an empty
 * extra-message list. GetErrorMessage turns the code into one translated text through
 * TcTextTranslation.ArabizingFormText; for conversion failures it reads the nested reasons inside
 * the failure details, and it falls back to "Unknown error". GetErrorMessageWithExtraErrorMessages
 * wraps that text in a multi-line report with numbered conversion errors and numbered extra
 * messages.
 */
using System.Collections.Generic;
using System.Text;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Services.CustomIndicatorStrategy
{
    /// <summary>
    /// Type and Code have private setters, so the constructor that is called fixes them. The
    /// failure details, extra messages and slow flag stay settable afterwards.
    /// </summary>
    public class CustomIndicatorStrategyResponse
    {
        private Types _type;
        public Types Type { get => _type; private set => _type = value; }




        /// <summary>
        /// With the parameterless constructor this stays at NONE, the first enum member (value 0).
        /// NONE has no case in GetErrorMessage, so such a response reports "Unknown error".
        /// </summary>
        private InvalidCodes _code;
        public InvalidCodes Code { get => _code; private set => _code = value; }



        /// <summary>
        /// The message methods read this only when Code is CONVERSION_FAILED. Its
        /// ConversionFailReason decides which subclass GetErrorMessage casts it to, so the object
        /// must really be that subclass.
        /// </summary>
        private FailedFormulaConversionDetails _failedConversionDetails;
        public FailedFormulaConversionDetails FailedConversionDetails { get => _failedConversionDetails; set => _failedConversionDetails = value; }



        // extra info message if exists
        private List<string> _extraMessages;
        public List<string> ExtraMessages { get => _extraMessages; set => _extraMessages = value; }



        /// <summary>
        /// This is read only for INCORRECT_SERVER_FORMAT, where true picks the longer of the two
        /// texts for that code.
        /// </summary>
        private bool _isSlowFormula;
        public bool IsSlowFormula { get => _isSlowFormula; set => _isSlowFormula = value; }





        #region constructor
        /// <summary>
        /// Chaining sets Type to INVALID and Code to CONVERSION_FAILED, so the details are always
        /// stored with the code that makes the message methods read them.
        /// </summary>
        public CustomIndicatorStrategyResponse(FailedFormulaConversionDetails failedConversionDetails)
            : this(CustomIndicatorStrategyResponse.Types.INVALID, CustomIndicatorStrategyResponse.InvalidCodes.CONVERSION_FAILED)
        {
            FailedConversionDetails = failedConversionDetails;
        }


        /// <summary>
        /// The list starts empty so GetErrorMessageWithExtraErrorMessages can loop over it even
        /// when no extra messages were given.
        /// </summary>
        public CustomIndicatorStrategyResponse()
        {
            ExtraMessages = new List<string>();
        }

        public CustomIndicatorStrategyResponse(Types type, InvalidCodes code)
            : this()
        {
            Type = type;
            Code = code;
        }

        /// <summary>
        /// The chained call first creates an empty list, then this constructor replaces it with the
        /// caller's list. That is the same reference, so later changes to the caller's list show up
        /// here.
        /// </summary>
        public CustomIndicatorStrategyResponse(Types type, InvalidCodes code, List<string> extraMessages)
           : this(type, code)
        {
            ExtraMessages = extraMessages;
        }

        /// <summary>
        /// This runs the full chain (parameterless, then type and code, then messages) and then
        /// records whether the server treated the formula as slow.
        /// </summary>
        public CustomIndicatorStrategyResponse(Types type, InvalidCodes code, List<string> extraMessages, bool isSlowFormula)
           : this(type, code, extraMessages)
        {
            IsSlowFormula = isSlowFormula;
        }
        #endregion























        

        #region enums type
        /// <summary>
        /// SUCCESS is an alias with the same underlying value as VALID (0), so comparing Type with
        /// either one gives the same result.
        /// </summary>
        public enum Types
        {
            VALID,
            INVALID,
            SUCCESS = VALID
        }

        /// <summary>
        /// Values are implicit and sequential: NONE = 0, INTERNET_CONNECTION = 1, and so on. Adding
        /// a member anywhere but the end renumbers every member after it.
        /// </summary>
        public enum InvalidCodes
        {
            NONE,
            INTERNET_CONNECTION,
            EMPTY_CAPTION,
            CAPTION_CONTAINS_UNSUPPORTED_CHARS,
            CAPTION_IS_A_KEYWORD,
            CAPTION_IS_A_TECHNICAL_INDICATOR,
            CAPTION_IS_A_TECHNICAL_FUNCTION,
            CAPTION_IS_ALEADY_USED,
            EMPTY_CLIENT_FORMULA_ID,
            EMPTY_CLIENT_FORMULA,
            CONVERSION_FAILED,
            INCORRECT_SERVER_FORMAT,
            NO_SERVER_VERSION_OF_THIS_FORMULA,
            UPDATE_FAILED,
            UPDATE_JAVA_SERVER_FAILED,
            FAILED_UPLOAD,
            SESSION_EXPIRED
        }
        #endregion




        #region access functions
        /// <summary>
        /// Utility method that takes invalidation type and return invalidation message.
        /// </summary>
        /// <returns>The error message.</returns>
        public string GetErrorMessageWithExtraErrorMessages()
        {
            var stringBuilder = new StringBuilder();
            // The main message is always the first line, even for codes GetErrorMessage does not
            // map, which then give "Unknown error".
            stringBuilder.AppendLine("Main Error message: " + GetErrorMessage());
            // Conversion errors are listed only when all three conditions hold. For example, a
            // CONVERSION_FAILED response with two errors adds the header and then "1: …" and "2:
            // …".
            if (Code == InvalidCodes.CONVERSION_FAILED && FailedConversionDetails != null && FailedConversionDetails.Errors.Count > 0)
            {
                stringBuilder.AppendLine("Errors while converting Zenranix formula to server formula:");
                for (int i = 0; i < FailedConversionDetails.Errors.Count; i++)
                {
                    // Numbering is 1-based for display, so index 0 prints as "1".
                    int no = i + 1;
                    stringBuilder.AppendLine(no + ": " + FailedConversionDetails.Errors[i]);
                }
            }

            // This header is written even when ExtraMessages is empty, so the report always has at
            // least two lines.
            stringBuilder.AppendLine("Extra error messages:");
            for (int i = 0; i < ExtraMessages.Count; i++)
            {
                int no = i + 1;
                stringBuilder.AppendLine(no + ": " + ExtraMessages[i]);
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Utility method that takes invalidation type and return invalidation message.
        /// </summary>
        /// <returns>The error message.</returns>
        public string GetErrorMessage()
        {
            // Codes with no case here, such as NONE and SESSION_EXPIRED, fall through to the final
            // return.
            switch (Code)
            {
                case InvalidCodes.INTERNET_CONNECTION:
                    // Each case passes a text and a number to ArabizingFormText and returns its
                    // result as it is.
                    return TcTextTranslation.ArabizingFormText("لا يتوفر اتصال بالانترنت", 100);
                case InvalidCodes.EMPTY_CAPTION:
                    return TcTextTranslation.ArabizingFormText("الاسم مطلوب", 77);
                case InvalidCodes.CAPTION_CONTAINS_UNSUPPORTED_CHARS:
                    return TcTextTranslation.ArabizingFormText("الاسم يحتوي على أحرف غير مدعومة", 84);
                case InvalidCodes.CAPTION_IS_A_KEYWORD:
                // These three caption codes share one message.
                case InvalidCodes.CAPTION_IS_A_TECHNICAL_INDICATOR:
                case InvalidCodes.CAPTION_IS_A_TECHNICAL_FUNCTION:
                    return TcTextTranslation.ArabizingFormText("الاسم لايمكن أن يكون اسما لمؤشر فني أو كلمة برمجية أو دالة برمجية", 112);
                case InvalidCodes.CAPTION_IS_ALEADY_USED:
                    return TcTextTranslation.ArabizingFormText("هذا الاسم مستخدم من قبل", 113);
                case InvalidCodes.EMPTY_CLIENT_FORMULA_ID:
                    return TcTextTranslation.ArabizingFormText("الرقم التعريفي مطلوب", 78);
                case InvalidCodes.EMPTY_CLIENT_FORMULA:
                    return TcTextTranslation.ArabizingFormText("صيغة المؤشر الحالي مطلوبة", 79);
                case InvalidCodes.CONVERSION_FAILED:
                    // A second switch picks the text from the reason stored in the failure
                    // details.
                    switch (FailedConversionDetails.ConversionFailReason)
                    {
                        case ConversionFailReasonType.IdentifierFailed:
                            // This cast throws InvalidCastException if the details object is not
                            // the identifier subclass, so IdentifierFailed must only be set on
                            // that type.
                            var identifierError = (FailedFormulaConversionDetails_Identifier)FailedConversionDetails;
                            // The {0} placeholder is filled after translation, so the translated
                            // text must keep it for the identifier name to appear.
                            return string.Format(TcTextTranslation.ArabizingFormText("لايمكن تحويل الصيغة لوجود مسمى \"{0}\" غير مدعوم", 102), identifierError.UnSupportedIdentifierName);
                        case ConversionFailReasonType.FunctionFailed:
                            var functionError = (FailedFormulaConversionDetails_Function)FailedConversionDetails;
                            // A third switch works on the function-level reason. Most branches
                            // fill {0} with a fixed literal; only the last two named cases use the
                            // function name stored in the details.
                            switch (functionError.ConvertFunctionFailReason)
                            {
                                case ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.ParametersCountNotFit:
                                    return string.Format(TcTextTranslation.ArabizingFormText("لايمكن تحويل الصيغة لوجود دالة \"{0}\" معطاة بعدد غير صحيح من المدخلات", 89), "SMA");
                                case ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.First_parameter_should_be_a_numeric_type:
                                    return string.Format(TcTextTranslation.ArabizingFormText("لايمكن تحويل الصيغة لوجود دالة \"{0}\" معطاة بمدخل اول غير صحيح", 89), "SMA");
                                case ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.Second_parameter_should_be_a_numeric_type:
                                    return string.Format(TcTextTranslation.ArabizingFormText("لايمكن تحويل الصيغة لوجود دالة \"{0}\" معطاة بمدخل ثاني غير صحيح", 89), "SMA");
                                case ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.Second_parameter_should_contain_period_numbers:
                                    return string.Format(TcTextTranslation.ArabizingFormText("لايمكن تحويل الصيغة لوجود دالة \"{0}\" معطاة بمدخل ثاني غير صحيح", 89), "SMA");
                                case ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.third_parameter_should_be_Numeric_Longs:
                                    return string.Format(TcTextTranslation.ArabizingFormText("لايمكن تحويل الصيغة لوجود دالة \"{0}\" معطاة بمدخل ثالث غير صحيح", 90), "SMA2");
                                case ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.third_parameter_should_not_be_negative:
                                    // Some branches have no placeholder and return the translated
                                    // text without formatting.
                                    return TcTextTranslation.ArabizingFormText("لايمكن تحويل الصيغة لوجود دالة \"تقاطع زمني\" معطاة بمدخل ثالث غير صحيح", 91);
                                case ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.third_parameter_cannot_be_zero:
                                    return string.Format(TcTextTranslation.ArabizingFormText("لايمكن تحويل الصيغة لوجود دالة \"{0}\" معطاة بمدخل ثالث يجب الا يكون صفر", 90), "REF");
                                case ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.third_parameter_should_be_evenNumber:
                                    return string.Format(TcTextTranslation.ArabizingFormText("لايمكن تحويل الصيغة لوجود دالة \"{0}\" معطاة بمدخل ثالث يجب أن يكون عددا زوجيا", 90), "MACD");
                                case ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.third_parameter_should_be_a_number_between_0_and_100:
                                    return string.Format(TcTextTranslation.ArabizingFormText("لايمكن تحويل الصيغة لوجود دالة \"{0}\" معطاة بمدخل ثالث غير صحيح", 90), "SAR");
                                case ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.fourth_parameter_should_be_an_odd_Number:
                                    return string.Format(TcTextTranslation.ArabizingFormText("لايمكن تحويل الصيغة لوجود دالة \"{0}\" معطاة بمدخل رابع غير صحيح", 90), "StochasticK");
                                case ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.fourth_parameter_should_be_a_number_between_0_and_100__exp__0_20_:
                                    return TcTextTranslation.ArabizingFormText("لايمكن تحويل الصيغة لوجود دالة \"تقاطع زمني\" معطاة بمدخل رابع غير صحيح (يتوقع ان يكون بين 0 و 20)", 92);
                                case ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.fourth_parameter_should_be_a_number_between_0_and_100__exp__0_033:
                                    return TcTextTranslation.ArabizingFormText("لايمكن تحويل الصيغة لوجود دالة \"تقاطع زمني\" معطاة بمدخل رابع غير صحيح (يتوقع ان يكون بين 0 و 0.033)", 93);
                                case ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.fourth_parameter_should_be_a_number_between_0_and_100__exp__0_100:
                                    return TcTextTranslation.ArabizingFormText("لايمكن تحويل الصيغة لوجود دالة \"تقاطع زمني\" معطاة بمدخل رابع غير صحيح (يتوقع ان يكون بين 0 و 100)", 92);
                                case ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.fourth_parameter_should_be_a_number_between_0_and_100__exp__0_033__0_035_:
                                    return TcTextTranslation.ArabizingFormText("لايمكن تحويل الصيغة لوجود دالة \"تقاطع زمني\" معطاة بمدخل رابع غير صحيح (يتوقع ان يكون بين 0.033- و 0.035)", 93);
                                case ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.fourth_parameter_should_be_a_number_between_0_and_100__exp__0_035:
                                    return string.Format(TcTextTranslation.ArabizingFormText("لايمكن تحويل الصيغة لوجود دالة \"{0}\" معطاة بمدخل رابع غير صحيح (يتوقع ان يكون بين 0 و 0.035)", 95), "RSI");
                                case ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.fourth_parameter_should_be_a_number_between_0_and_100__exp__0_033_:
                                    return string.Format(TcTextTranslation.ArabizingFormText("لايمكن تحويل الصيغة لوجود دالة \"{0}\" معطاة بمدخل رابع غير صحيح (يتوقع ان يكون بين 0 و 0.033)", 96), "StochasticSlow");
                                case ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.fourth_parameter_should_be_a_number_between_0_and_100__exp__10_20_:
                                    return TcTextTranslation.ArabizingFormText("لايمكن تحويل الصيغة لوجود دالة \"تقاطع زمني\" معطاة بمدخل رابع غير صحيح (يتوقع ان يكون بين 0 و 20)", 94);
                                case ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.fourth_parameter_should_be_an_odd_Number__exp__3_5_:
                                    return string.Format(TcTextTranslation.ArabizingFormText("لايمكن تحويل الصيغة لوجود دالة \"{0}\" معطاة بمدخل رابع غير صحيح (يتوقع ان يكون بين 0 و 100)", 93), "RSX");
                                case ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.fourth_parameter_should_be_an_odd_number__exp_3_5___not_supported__7_20_:
                                    return string.Format(TcTextTranslation.ArabizingFormText("لايمكن تحويل الصيغة لوجود دالة \"{0}\" معطاة بمدخل رابع غير صحيح (يتوقع ان يكون بين 0 و 100)", 93), "RSXX");
                                case ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.fourth_parameter_should_be_a_number_between_0_and_100__exp__3_10_:
                                    return string.Format(TcTextTranslation.ArabizingFormText("لايمكن تحويل الصيغة لوجود دالة \"{0}\" معطاة بمدخل رابع غير صحيح (يتوقع ان يكون بين 0 و 20)", 97), "RSIEX");
                                case ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.fourth_parameter_should_be_a_number_between_0_and_100__exp__0_22__0_23_:
                                    return string.Format(TcTextTranslation.ArabizingFormText("لايمكن تحويل الصيغة لوجود دالة \"{0}\" معطاة بمدخل رابع غير صحيح (يتوقع ان يكون بين 0.22- و 0.23)", 96), "Stochastic Slow D");
                                case ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.not_supported_by_ncalc_language:
                                    return TcTextTranslation.ArabizingFormText("لايمكن تحويل الصيغة لوجود دالة \"Highest\" معطاة بمدخل او اكثر غير معتبر", 104);
                                case ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.at_least_one_of_parameters_has_wrong_type:
                                    // The name comes from the details here, so a null name would
                                    // print an empty quoted name.
                                    return string.Format(TcTextTranslation.ArabizingFormText("لايمكن تحويل الصيغة لوجود دالة \"{0}\" معطاة بمدخل نوعه غير معتبر او معطاة بعدد غير صحيح من المدخلات", 101), functionError.UnSupportedIndicatorOrFunctionName);
                                case ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType.not_supported_function:
                                    return string.Format(TcTextTranslation.ArabizingFormText("لايمكن تحويل الصيغة لوجود دالة \"{0}\" غير مدعومة", 101), functionError.UnSupportedIndicatorOrFunctionName);
                                // Any function reason not listed above gets this generic text.
                                default:
                                    return TcTextTranslation.ArabizingFormText("لايمكن تحويل الصيغة لوجود دالة غير معتبرة او معطاة بعدد غير صحيح من المدخلات", 80);
                            }
                        case ConversionFailReasonType.NoMainFormulaFound:
                            return TcTextTranslation.ArabizingFormText("لايمكن تحويل الصيغة لعدم وجود مخرج", 85);
                        case ConversionFailReasonType.MoreThanOneMainFormulaFound:
                            return TcTextTranslation.ArabizingFormText("لايمكن تحويل الصيغة لوجود أكثر من مخرج", 86);
                        case ConversionFailReasonType.StaticValueFormula:
                            return TcTextTranslation.ArabizingFormText("لايمكن تحويل هذي الصيغة وذلك لان المخرج هو عدد ثابت", 87);
                        case ConversionFailReasonType.TheOutputIsStaticData:
                            return TcTextTranslation.ArabizingFormText("لايمكن تحويل هذي الصيغة وذلك لان المخرج هو بيانات ثابتة", 87);
                        case ConversionFailReasonType.NCalcParsingFailed:
                            return TcTextTranslation.ArabizingFormText("لايمكن تحويل الصيغة", 35);
                    }
                    // This is reached only when ConversionFailReason matches none of the inner
                    // cases. It leaves the outer switch and returns "Unknown error".
                    break;
                case InvalidCodes.INCORRECT_SERVER_FORMAT:
                    // For INCORRECT_SERVER_FORMAT, IsSlowFormula picks the longer text; otherwise
                    // the short one is returned.
                    if (IsSlowFormula)
                        return TcTextTranslation.ArabizingFormText("الصيغة لايمكن تحديثها الآن حيث أنها تستغرق وقت طويل جدا في المعالجة على السيرفر, حاول لاحقا ", 103);
                    return TcTextTranslation.ArabizingFormText("الصيغة لايمكن تحديثها الآن", 81);
                case InvalidCodes.NO_SERVER_VERSION_OF_THIS_FORMULA:
                    return TcTextTranslation.ArabizingFormText("لايوجد صيغة مسجلة على السيرفر", 82);
                case InvalidCodes.UPDATE_FAILED:
                // These two update codes share one message.
                case InvalidCodes.UPDATE_JAVA_SERVER_FAILED:
                    return TcTextTranslation.ArabizingFormText("لايمكن تحديث الصيغة حالياً (يرجى إعادة المحالة)", 69);
                case InvalidCodes.FAILED_UPLOAD:
                    return TcTextTranslation.ArabizingFormText("لايمكن تحديث الصيغة، الجلسة منتهية", 83);
            }
            // This is returned for unmapped codes and for conversion reasons the inner switch does
            // not handle.
            return "Unknown error";
        }
        #endregion
    }
}
