using Newtonsoft.Json;

namespace Common.SessionTradingHours
{
    /// <summary>
    /// Kinds of trading session a market can be in; None means no session applies.
    /// </summary>
    public enum MarketTradingSessionType
    {
        Regular,
        Extended,
        None,
        Normal,
        REGULAR,
        PRE_OPEN_MARKET_CLOSE,
        Sod = Regular,
        RegularSession = Regular,
        /// <summary>
        /// The extended session is traded but its bars carry no volume, so charts keep to the
        /// regular session's hours.
        /// </summary>
        ExtSessionNoVolumeData = 6,
        ExtSessionWithVolumeData = Extended,
        RegularAndExtendedTradingSessions = Extended,
        // The session of a market that trades only within the day; tick charts are refused on it.
        IntraDay = ExtSessionNoVolumeData + 1,
        // The common session that historical requests use by default.
        NameCommon = Regular,
        MainSession = Regular,
        ExtendedHours = Extended
    }
}
