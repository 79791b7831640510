namespace TickerChartLib
{
    /// <summary>
    /// Helpers on series that are not tied to one formula.
    /// </summary>
    public static class Statics
    {
        /// <summary>
        /// f laid over the bars of Stock so that their last bars meet: a shorter f is moved right
        /// (NaN before it), a longer one loses its first values.
        /// </summary>
        public static FormulaData ShiftAndExtendFormula(FormulaData f, FormulaData Stock)
        {
            FormulaData result = new FormulaData(Stock.Length);
            int shift = Stock.Length - f.Length;
            for (int i = 0; i < result.Length; i++)
                result.Data[i] = f[i - shift];
            result.Name = f.Name;
            return result;
        }
    
        /// <summary>
        /// f without the NaN bars at its end (the empty bars added after the last real one).
        /// </summary>
        public static FormulaData TrimFormula(FormulaData f)
        {
            int n = f.Length;
            while (n > 0 && double.IsNaN(f.Data[n - 1]))
                n--;
            double[] data = new double[n];
            System.Array.Copy(f.Data, data, n);
            FormulaData result = new FormulaData(data);
            result.Name = f.Name;
            return result;
        }

        /// <summary>The number of NaN values at the start of values (the bars before a formula has any).</summary>
        public static int GetFormulaNullValuesCount(double[] values)
        {
            int count = 0;
            while (count < values.Length && double.IsNaN(values[count]))
                count++;
            return count;
        }

        /// <summary>A series of values whose first nullCount values are NaN.</summary>
        public static FormulaData FillFormulaWithNans(double[] values, int nullCount)
        {
            FormulaData result = new FormulaData((double[])values.Clone());
            for (int i = 0; i < nullCount && i < values.Length; i++)
                result.Data[i] = double.NaN;
            return result;
        }
    }
}
