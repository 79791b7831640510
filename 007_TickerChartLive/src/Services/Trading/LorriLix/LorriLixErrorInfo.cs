using Common;
namespace TickerChartLive.Services.Trading.LorriLix{public class LorriLixErrorInfo{private string _arabicErrorMessage;private string _englishErrorMessage;private string _errorCode;public string ArabicErrorMessage{private get{return _arabicErrorMessage;}set{_arabicErrorMessage=value;}}public string EnglishErrorMessage{private get{return _englishErrorMessage;}set{_englishErrorMessage=value;}}public string ErrorMessage{get{if(GlobalFlags.IsArabic){return ArabicErrorMessage;}else{return EnglishErrorMessage;}}}public string ErrorCode{get{return _errorCode;}set{_errorCode=value;}}}
}
