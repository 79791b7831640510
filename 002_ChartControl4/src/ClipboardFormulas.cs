using System;
using System.Windows.Forms;
using TickerChartLib;

namespace ChartControl4
{
    /// <summary>
    /// Copies the indicator selected on the chart to the clipboard, by its name with its
    /// parameters, and pastes such an indicator back onto the chart (on the main area or a new
    /// one, as the indicator prefers).
    /// </summary>
    public class ClipboardFormulas
    {
        private const string FormulaPrefix = "TickerChartFormula:";
        private readonly TickerChartChartControl _TickerChartChartControl;

        public ClipboardFormulas(TickerChartChartControl tickerChartChartControl)
        {
            _TickerChartChartControl = tickerChartChartControl;
        }

        public void Copy()
        {
            FormulaArea area = _TickerChartChartControl.ChartWinControl1.Chart.SelectedArea;
            if (area == null || area.SelectedFormula == null)
                return;
            Clipboard.SetText(FormulaPrefix + area.SelectedFormula.CreateName);
        }

        public void Paste()
        {
            if (!Clipboard.ContainsText())
                return;
            string text = Clipboard.GetText();
            if (!text.StartsWith(FormulaPrefix, StringComparison.Ordinal))
                return;
            _TickerChartChartControl.TickerChartControl_Indicators.AddIndicatorDetectArea(text.Substring(FormulaPrefix.Length));
            _TickerChartChartControl.ChartWinControl1.NeedRedraw();
        }
    }
}
