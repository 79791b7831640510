namespace TickerChartLive.Services.TextTranslation
{
    public partial class TcTextTranslation
    {
        // The keys of the market scope filter's choices, stored in the filter's text (its
        // conditions joined by "@") while the captions are translated.
        public const string FilterActionTypeCondition1Key = "FilterActionTypeCondition1";
        public const string FilterActionTypeCondition2Key = "FilterActionTypeCondition2";
        public const string FilterValueType1Key = "FilterValueType1";
        public const string FilterValueType2Key = "FilterValueType2";
        public const string FilterValueType3Key = "FilterValueType3";
        public const string FilterValueType4Key = "FilterValueType4";
        public const string FilterValueType5Key = "FilterValueType5";
        public const string FilterValueType6Key = "FilterValueType6";
    }
}
