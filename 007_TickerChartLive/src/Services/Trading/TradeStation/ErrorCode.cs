/*
 * TradeStation error kinds; NONE is 0, so it is the default of an unassigned ErrorCode.
 */
namespace TickerChartLive.Services.Trading.TradeStation
{
   public enum ErrorCode
   {
      NONE,
      NoInternet,
      CustomMessage,
      OrderCustomMessage,
      RefreshTokenExpired,
      ParsingCustomMessageFailed,
      ParsingDurationFailed,
   }
}
