namespace TickerChartLive.Services.Community.Analysis
{
    /// <summary>
    /// Text numbers of the analysis texts, read from the translation table with the text's name.
    /// </summary>
    public enum AppControlsID
    {
        AnalysisAccessTypePrivateName,
        AnalysisAccessTypePublicName,
        AnalysisNotificationTypeNameIDeaComment,
        AnalysisNotificationTypeNameIDeaFollow,
        AnalysisNotificationTypeNameIDeaLike,
        AnalysisNotificationTypeNameUserFollow,
        AnalysisResultIDeaTypeName,
        AnalysisResultIDeaUpdatesTypeName,
        AttentionMessageBoxDoNotShowAgain,
        AttentionMessageBoxNo,
        AttentionMessageBoxYes,
        AttentionTittle,
        UserTypeAnalyst,
        UserTypeUser
    }
}
