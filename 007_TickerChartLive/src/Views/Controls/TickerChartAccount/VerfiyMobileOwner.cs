/*
 * Flow that mobile-owner verification belongs to: account creation or a forgotten password.
 */
namespace TickerChartLive.Views.Controls.TickerChartAccount
{
   public enum VerfiyMobileOwner
   {
      CreateAccount,
      ForgetPassword
   }
}
