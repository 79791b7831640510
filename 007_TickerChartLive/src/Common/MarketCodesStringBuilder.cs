namespace Common
{
    /// <summary>
    /// The markets whose codes the program compares with a company's market.
    /// </summary>
    public enum MarketCodesEnum
    {
        FOREX
    }

    /// <summary>
    /// Gives the code (the market's abbreviation) of a market.
    /// </summary>
    public class MarketCodesStringBuilder
    {
        private static readonly MarketCodesStringBuilder instance = new MarketCodesStringBuilder();

        public static MarketCodesStringBuilder Instance
        {
            get { return instance; }
        }

        public string GetMarketCode(MarketCodesEnum market)
        {
            switch (market)
            {
                case MarketCodesEnum.FOREX:
                    return "FRX";
            }
            return null;
        }
    }
}
