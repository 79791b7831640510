namespace FenvoVo.CustomControls.DatePicker
{
    /// <summary>
    /// The largest and smallest value that one field of the date text accepts.
    /// </summary>
    internal class RangeLimit
    {
        private readonly int maximum;
        private readonly int minimum;

        public RangeLimit(int maximum, int minimum)
        {
            this.maximum = maximum;
            this.minimum = minimum;
        }

        public int GetMaximum()
        {
            return maximum;
        }

        public int GetMinimum()
        {
            return minimum;
        }
    }
}
