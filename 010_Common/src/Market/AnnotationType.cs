namespace Common.Market
{
	public enum AnnotationType
	{
        /// <summary>
        /// Only value defined, so zero and other values have no name here.
        /// </summary>
        Delayed = 2, // Company has annotation however it's market is delayed and the user doesn't have delayed access
        Favourite = 4,
        WithDetails = 8,
        AnnotDelayed = Delayed,
        ChartDelay = Delayed,
        Simple = 16,
        Analysis = 32,
        COMPANY_ANNOUNCEMENTS = 64,
        RelatedArticles = 128,
        Logo = 256
	}
}
