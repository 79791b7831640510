namespace TickerChartLive.Services.Trading.LorriLix{public class LorriLixCancelOrderResultData{private string _clordId;private bool _isSuccess;private LorriLixErrorInfo _errorInfo;public string ClordId{get{return _clordId;}set{_clordId=value;}}public bool IsSuccess{get{return _isSuccess;}set{_isSuccess=value;}}public LorriLixErrorInfo ErrorInfo{get{return _errorInfo;}set{_errorInfo=value;}}}
}
