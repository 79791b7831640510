/*
 * Extends the string-carrying loader response with one extra flag, so a failed publish or update
 * can report whether the server rejected it with the specific related-idea-URL error code.
 */
using TickerChartLive.Loaders.Base;

namespace TickerChartLive.Loaders.Community.PublishChart
{
    public class LoaderResponse_PublishChart : LoaderResponse<string>
    {
        #region IsInvalidRelatedIdeaUrl

        private bool _isInvalidRelatedIdeaUrl;
        public bool IsInvalidRelatedIdeaUrl
        {
            get { return _isInvalidRelatedIdeaUrl; }
            set { _isInvalidRelatedIdeaUrl = value; }
        }

        #endregion

        /// <summary>
        /// Forwards the success flag, session-expired flag and data to the base response, then
        /// stores the extra flag; the loader sets it true only on a failed, non-expired request.
        /// </summary>
        public LoaderResponse_PublishChart(bool isSuccess, bool isSessionExpired, string data, bool isInvalidRelatedIdeaUrl)
            : base(isSuccess, isSessionExpired, data)
        {
            IsInvalidRelatedIdeaUrl = isInvalidRelatedIdeaUrl;
        }
    }
}
