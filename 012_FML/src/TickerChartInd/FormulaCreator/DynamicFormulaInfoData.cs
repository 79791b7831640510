namespace TickerChartInd.FormulaCreator
{
    /// <summary>
    /// A user formula as listed for loading: its name and the class generated for it.
    /// </summary>
    public class DynamicFormulaInfoData
    {
        public string Name { get; set; }
        public string ClassName { get; set; }

        public DynamicFormulaInfoData(string name, string className)
        {
            Name = name;
            ClassName = className;
        }
    }
}
