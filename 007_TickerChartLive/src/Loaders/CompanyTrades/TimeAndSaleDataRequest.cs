using TickerChartLive.Loaders.Base;

namespace TickerChartLive.Loaders.CompanyTrades
{
    public class TimeAndSaleDataRequest : BaseDataRequest<string>
    {
        /// <summary>
        /// A response counts as valid only when it is non-empty and either starts with "&lt;t" or,
        /// once trimmed, ends with " /&gt;".
        /// </summary>
        public override bool CheckIsSuccess(string data)
        {
            if (string.IsNullOrEmpty(data))
                return false;

            //check xml data is empty or not ! check for AB request : end with rightbracket t)
            if (!data.StartsWith("<t") && !data.Trim().EndsWith(" />"))
                return false;
            return (!string.IsNullOrEmpty(data));
        }

        /// <summary>
        /// This feed never reports an expired session, so it never triggers a new login.
        /// </summary>
        protected override bool CheckIsSessionExpired(string data)
        {
            return false;
        }

    }
}
