
/*
 * Holds the inputs for the indicator-builder dialog: the owning chart screen, a selected formula
 * name, a new-formula flag and a file path to import. It has no logic of its own.
 */
namespace TickerChartLive.Views.Dialogs.IndicatorBuilder
{
    public class IndicatorBuilderDetails
    {
        /// <summary>
        /// This class never assigns these fields itself, so they stay null or false until a caller
        /// sets the properties.
        /// </summary>
        private Screens.Chart.ChartScreen _ownerChart;
        private string _selectedFormulaName;
        private bool _isNewFormula;
        private string _customIndicatorFileToImport;

        public Screens.Chart.ChartScreen OwnerChart
        {
            get { return _ownerChart; }
            set { _ownerChart = value ; }
        }


        public string SelectedFormulaName
        {
            get { return _selectedFormulaName; }
            set { this._selectedFormulaName = value; }
        }

        public bool IsNewFormula
        {
            get { return _isNewFormula; }
            set { _isNewFormula = value; }
        }


        public string CustomIndicatorFileToImport
        {
            get { return _customIndicatorFileToImport; }
            set { _customIndicatorFileToImport = value; }
        }

    }
}
