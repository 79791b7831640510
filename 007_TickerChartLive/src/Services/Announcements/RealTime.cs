namespace TickerChartLive.Services.Announcements
{
    /// <summary>
    /// Field names of an announcement's update on the stream, and the values of those fields that
    /// AnnouncementsService tells apart.
    /// </summary>
    public static class RealTime
    {
        public const string FIELD_COHIRT = "cohirt";
        public const string FIELD_SRCID = "srcid";
        public const string FIELD_MKTID = "mktid";
        public const string FIELD_COLOCTD = "coloctd";
        public const string FIELD_SDATE = "sdate";
        public const string FIELD_STIME = "stime";
        public const string FIELD_CONTID = "contid";
        public const string FIELD_CONTENTSURL = "contentsurl";
        public const string FIELD_SUBCAT = "subcat";
        public const string FIELD_STATE = "state";

        public const string COHIRT_EARABIC = "EArabic";
        public const string FIELDVALUE_SUBCAT_ANNOUNCEMENTS = "announcements";
        public const string FIELDVALUE_SUBCAT_NEWS = "news";
        public const string FIELDVALUE_STATE_DEACTIVATED = "deactivated";
    }
}
