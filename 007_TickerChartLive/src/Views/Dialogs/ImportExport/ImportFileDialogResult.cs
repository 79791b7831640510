/*
 * Outcome of a file import: success, or the reason it failed.
 */
namespace TickerChartLive.Views.Dialogs.ImportExport
{
   public enum ImportFileDialogResult
   {
      Success,
      EmptyFile,
      InvalidFile,
      ServerIssue,
      HasEmptyFreeColumn
   }
}
