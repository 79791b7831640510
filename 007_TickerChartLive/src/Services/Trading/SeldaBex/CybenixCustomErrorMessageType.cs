/*
 * Server operations that a custom error message can refer to, such as fetching orders.
 */
namespace TickerChartLive.Services.Trading.SeldaBex
{
   public enum CybenixCustomErrorMessageType
   {
      VerifyRandomSecurityQuestionAnswer,
      GetPortfolioInfoFromServer,
      GetUsersPortfoliosFromServer,
      GetOrdersFromServer
   }
}
