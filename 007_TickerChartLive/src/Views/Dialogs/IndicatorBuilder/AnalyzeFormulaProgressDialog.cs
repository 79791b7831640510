/*
 * Shows a marquee progress bar while the formula service rebuilds its assemblies on a background
 * worker, then closes itself when that work ends.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using TickerChartLive.Services.IndicatorBuilder;

namespace TickerChartLive.Views.Dialogs.IndicatorBuilder
{
    /// <summary>
    /// Shows a running progress bar while the saved formulas are compiled again, then closes.
    /// </summary>
    public class AnalyzeFormulaProgressDialog : CustomDialogBox
    {
        private readonly BackgroundWorker _worker = new BackgroundWorker();

        public AnalyzeFormulaProgressDialog()
        {
            Text = "Analyze";
            ClientSize = new Size(360, 40);
            StartPosition = FormStartPosition.CenterParent;
            ProgressBar progressBar = new ProgressBar();
            progressBar.Style = ProgressBarStyle.Marquee;
            progressBar.SetBounds(10, 10, 340, 20);
            Controls.Add(progressBar);

            // The rebuild runs on the worker thread. Close runs in RunWorkerCompleted, which the
            // worker raises back on the UI thread that started it.
            _worker.DoWork += (s, e) => ZenraNixFormulasOperation.Instance.RefreshAssemblies();
            _worker.RunWorkerCompleted += (s, e) => Close();
            // Starting the work in Shown means the dialog is on screen before the rebuild begins.
            Shown += (s, e) => _worker.RunWorkerAsync();
        }
    }
}
