using System.Drawing;
using System.Windows.Forms;
using TickerChartInd.FormulaCreator;

namespace TickerChartLive.Views.Controls.IndicatorBuilder
{
    /// <summary>
    /// Shows the first error of the last formula parse under the equation editor; clicking the
    /// panel lets the dialog select the failing line.
    /// </summary>
    public class DisplayErrorMessageControl : UserControl
    {
        public Panel pnlDisplayErrorMessage;
        private Label lblErrorMessage;

        public DisplayErrorMessageControl()
        {
            pnlDisplayErrorMessage = new Panel();
            lblErrorMessage = new Label();

            SuspendLayout();
            lblErrorMessage.Dock = DockStyle.Fill;
            lblErrorMessage.TextAlign = ContentAlignment.MiddleLeft;
            lblErrorMessage.ForeColor = Color.Red;
            lblErrorMessage.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            // Clicks on the text count as clicks on the panel the dialog listens to.
            lblErrorMessage.Click += (sender, e) => pnlDisplayErrorMessage_OnClick();
            pnlDisplayErrorMessage.Dock = DockStyle.Fill;
            pnlDisplayErrorMessage.Cursor = Cursors.Hand;
            pnlDisplayErrorMessage.Controls.Add(lblErrorMessage);
            Controls.Add(pnlDisplayErrorMessage);
            ResumeLayout(false);

            ResetState();
        }

        /// <summary>The error shown, or null when the last parse had none.</summary>
        public ParserError CurrentError { get; private set; }

        /// <summary>The text of the failing statement, or null when there is no error.</summary>
        public string CurrentErrorLine { get; private set; }

        /// <summary>The editor line of the error as the dialog found it; -1 when not found.</summary>
        public int CurrentErrorLineIndex { get; set; }

        public void DisplayError(ParserResult result)
        {
            if (result == null || !result.HasErrors)
            {
                ResetState();
                return;
            }

            CurrentError = result.Errors[0];
            CurrentError.ErrorLineIndex = GetLineIndex(result.CodeWithoutComments, CurrentError.StartIndex);
            CurrentErrorLine = CurrentError.ErrorLine;
            CurrentErrorLineIndex = -1;
            lblErrorMessage.Text = CurrentError.ToString();
            pnlDisplayErrorMessage.Visible = true;
        }

        public void ResetState()
        {
            CurrentError = null;
            CurrentErrorLine = null;
            CurrentErrorLineIndex = -1;
            lblErrorMessage.Text = string.Empty;
            pnlDisplayErrorMessage.Visible = false;
        }

        /// <summary>Counts the line breaks before the error's start to give its line.</summary>
        private static int GetLineIndex(string code, int startIndex)
        {
            if (string.IsNullOrEmpty(code))
                return 0;

            int lineIndex = 0;
            int end = System.Math.Min(startIndex, code.Length);
            for (int i = 0; i < end; i++)
            {
                if (code[i] == '\n')
                    lineIndex++;
            }
            return lineIndex;
        }

        private void pnlDisplayErrorMessage_OnClick()
        {
            InvokeOnClick(pnlDisplayErrorMessage, System.EventArgs.Empty);
        }
    }
}
