namespace Common
{
    /// <summary>The full names (namespace/name, as FormulaBase.FullName gives them) of formulas the chart treats apart.</summary>
    public static class FormulaNames
    {
        /// <summary>The formula that draws the live broker orders on the chart.</summary>
        public const string LiveBrokerOrders = "FML/LiveBrokerOrders";
    }
}
