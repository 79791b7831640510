/*
 * Runs TestFormula on each formula of the given collection on a background worker. The label shows
 * the current formula's class name and the bar shows how many steps are done, and each failure is
 * logged locally with its error. The work starts once the dialog is shown, and the dialog closes
 * when the loop ends.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using TickerChartInd.FormulaCreator;
using TickerChartLive.Services.IndicatorBuilder;

namespace TickerChartLive.Views.Dialogs.IndicatorBuilder
{
    /// <summary>
    /// Tests every given formula in turn, showing the progress, logs the ones that fail and closes.
    /// </summary>
    public class TestAllFormulasProgressDialog : CustomDialogBox
    {
        private readonly ZenraNixFormulaCollection _formulas;
        private readonly ProgressBar _progressBar = new ProgressBar();
        private readonly Label _lblStatus = new Label();
        private readonly BackgroundWorker _worker = new BackgroundWorker();

        public TestAllFormulasProgressDialog(ZenraNixFormulaCollection formulas)
        {
            _formulas = formulas;
            Text = "Test";
            ClientSize = new Size(360, 70);
            StartPosition = FormStartPosition.CenterParent;
            _lblStatus.SetBounds(10, 10, 340, 20);
            _progressBar.SetBounds(10, 38, 340, 20);
            // Math.Max keeps Maximum at 1 or more. With an empty collection, the worker only
            // reports the final step 0, which stays within range.
            _progressBar.Maximum = Math.Max(1, formulas.Count);
            Controls.Add(_lblStatus);
            Controls.Add(_progressBar);

            _worker.WorkerReportsProgress = true;
            _worker.DoWork += Worker_DoWork;
            _worker.ProgressChanged += (s, e) =>
            {
                // ProgressPercentage carries the formula index, not a percent. With 4 formulas it
                // goes 0, 1, 2, 3 and then 4, which fills the bar.
                _progressBar.Value = e.ProgressPercentage;
                _lblStatus.Text = (string)e.UserState;
            };
            _worker.RunWorkerCompleted += (s, e) => Close();
            Shown += (s, e) => _worker.RunWorkerAsync();
        }

        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            for (int i = 0; i < _formulas.Count; i++)
            {
                ZenraNixFormula formula = _formulas[i];
                _worker.ReportProgress(i, formula.ClassName);
                string error;
                // A failing formula is only logged, and the loop goes on to the next one.
                if (!ZenraNixFormulasOperation.TestFormula(formula, out error))
                {
                    ServerLogger.Instance.LogInfoLocally(formula.ClassName + ": " + error);
                }
            }
            _worker.ReportProgress(_formulas.Count, "");
        }
    }
}
