namespace TickerChartLive.Views.Controls.RangeBar
{
   /// <summary>
   /// Where a range bar label sits: at the left end, the right end or the middle.
   /// </summary>
   public enum LabelAlignment
   {
      Left,
      Right,
      Middle
   }
}
