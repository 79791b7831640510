namespace TickerChartLive.Services.Trading.CYVIVEL
{
   /// <summary>
   /// Kind of change carried by a CYVIVEL notification.
   /// </summary>
   public enum CYVIVELNotificationUpdateType
   {
      Orders,
      Positions,
      CashBalance
   }
}
