/*
 * Declares two plain enums: the possible outcomes of a login message dialog, and the situations it
 * can be shown for.
 */
namespace TickerChartLive.Views.Dialogs.Login
{
   public enum LoginMessageDialogResult
   {
      Login,
      CreateAccount,
      CloseClicked,
      Cancelled
   }

   public enum LoginMessageDialogMode
   {
      ClosingTheApplication,
      FeatureNotSupported,
      LoginClicked,
      LoginOptional,
      LoginRequiredForNotifications,
      LoginRequiredForPreferencesSettings,
   }
}
