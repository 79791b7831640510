namespace TickerChartLib.DataProvider
{
    /// <summary>
    /// The bars a formula runs over: one double array per field ("Open", "High", "Low", "Close",
    /// "Volume", "DateTime", "AdjClose"), all of the same length.
    /// </summary>
    public interface IDataProvider
    {
        double[] this[string Name] { get; }
        int Count { get; }
        DataCycle DataCycle { get; set; }
        IDataProvider BaseDataProvider { get; set; }
    }
}
