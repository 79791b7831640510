/*
 * Holds the text keys of the dialog for moving cash between accounts: field labels, the confirm
 * and cancel buttons, the confirmation prompt, the no-accounts notice, and the success and error
 * texts. Each value is its name split into words at capitals and underscores; for example,
 * LblAmount gives Lbl Amount.
 */
namespace TickerChartLive.Views.Dialogs.Trading.LorriLix
{
    /// <summary>
    /// The English texts of the dialog, by name.
    /// </summary>
    public static class CyneRaCapitalPool
    {
        public const string AmountMustBeGreatherThanZero = "Amount Must Be Greather Than Zero";
        public const string Cancel = "Cancel";
        public const string Confirm = "Confirm";
        public const string ConfirmCashTransferMessage = "Confirm Cash Transfer Message";
        public const string Error = "Error";
        public const string FromAccount = "From Account";
        public const string KernelChannel = "Kernel Channel";
        public const string LblAmount = "Lbl Amount";
        public const string NoTransferedAccounts = "No Transfered Accounts";
        public const string PleaseConfirm = "Please Confirm";
        public const string Success = "Success";
        public const string ToAccount = "To Account";
        public const string TransferCashBetweenAccountsDialogTitle = "Transfer Cash Between Accounts Dialog Title";
        public const string TransferCashSuccessMsg = "Transfer Cash Success Msg";
    }
}
