namespace Common
{
    /// <summary>
    /// The keys of the fields of a strategy-watch signal message (candle time, event time,
    /// strategy, interval, symbol, market, signal type and status, price, change, exit reason,
    /// bars count), and of the filter's initial-load flag. Each key is the name of its member.
    /// </summary>
    public static class FieldsKeys
    {
        public const string BrsCnt = "BrsCnt";
        public const string ChngPct = "ChngPct";
        public const string CndTm = "CndTm";
        public const string DsAbrv = "DsAbrv";
        public const string EvDtTm = "EvDtTm";
        public const string ExtRsn = "ExtRsn";
        public const string Intrvl = "Intrvl";
        public const string SgPrc = "SgPrc";
        public const string SmblCdAbv = "SmblCdAbv";
        public const string StrID = "StrID";
        public const string StrSgStts = "StrSgStts";
        public const string StrSgType = "StrSgType";
        public const string IS_FILTER_INITIAL_LOAD = "IS_FILTER_INITIAL_LOAD";
    }
}
