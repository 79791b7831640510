/*
 * Lets the user pick a technical indicator, one of its series, its numeric parameters, its source
 * formula and a candle delay, and returns the result as an IndicatorSeries. The constructor
 * shrinks the form for the chosen UI mode. LoadIndicators fills the indicator combo, then the
 * series combo, and then calls UpdateSeriesSettings. Choosing another indicator in the combo
 * resets _selectedSeries to that indicator's first series and reloads both. InitGrpParameters
 * rebuilds the parameter boxes from _selectedSeries, and SelectedSeries reads those boxes back.
 * The source formula is edited in a nested instance of this dialog, and the text is converted
 * between client and server format each way.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Services.TextTranslation;
using Common;

namespace TickerChartLive.Views.Dailogs.TechnicalStrategy
{
    public partial class AddTechnicalIndicatorDialog : AddIndicatorBaseDialog
    {
        /// <summary>
        /// IgnoreCandleDelay hides the delay row. IgnoreSourceAndCandleDelay also hides the source
        /// row and drops indicators that cannot act as sources. UI_FULL and UI_IGNORE_SOURCE_PARAM
        /// are aliases with the same values.
        /// </summary>
        public enum IndicatorUIComponent
        {
            ShowAll,
            IgnoreCandleDelay,
            IgnoreSourceAndCandleDelay,
            UI_FULL = ShowAll,
            UI_IGNORE_SOURCE_PARAM = IgnoreSourceAndCandleDelay
        }


        // The base dialog names each parameter's numeric box "txt" and the parameter name.
        private const string CONTROLS_PARAMETER_UPDOWN_PREFIX = "txt";

        /// <summary>
        /// The series whose parent indicator drives the series combo and the parameter boxes; it is
        /// replaced whenever the indicator changes.
        /// </summary>
        IndicatorSeries _selectedSeries = null;
        IndicatorUIComponent _uiComponent = IndicatorUIComponent.ShowAll;

        public IndicatorSeries SelectedSeries
        {
            get
            {
                // The series is looked up by the ItemValue of the chosen combo item, and the
                // catalog entry is passed through ObjectUtils.CloneObject before its fields are
                // set.
                string _seriesName = ((ExtendedComboBoxItem)cmboSeries.SelectedItem).ItemValue;

                //بعملة كلون لل
                //تعديل عليه
                IndicatorSeries series = (IndicatorSeries)ObjectUtils.CloneObject(AvailableTechnicalIndicators.Instance.GetSeriesInfo(_seriesName));

                // The last delay item means the custom value from cmboDelay; any other index is
                // the delay itself, so index 3 gives CandleDelay 3.
                int lastrecentIndex = cmboValue.Items.Count - 1;
                if (cmboValue.SelectedIndex == lastrecentIndex)
                {
                    series.CandleDelay = (int)cmboDelay.NumValue;
                }
                else
                {
                    series.CandleDelay = cmboValue.SelectedIndex;
                }

                foreach (IndicatorParameter parameter in series.ParentIndicator.Parameters)
                {
                    // In source-hiding mode the source parameter keeps the value it already has on
                    // the series.
                    if (_uiComponent == IndicatorUIComponent.IgnoreSourceAndCandleDelay &&
                        String.Equals(parameter.Name, TrStrongWords.Parameters.source, StringComparison.OrdinalIgnoreCase))
                    {
                        //return the original source
                        continue;
                    }

                    string parameterValue = "";
                    // DataArray parameters come from the source text box. Every other parameter is
                    // read from the numeric box named prefix plus name, so a parameter "period" is
                    // read from "txtperiod" in grpParameters.
                    if (parameter.DataType == IndicatorParameter.ParameterType.DataArray)
                    {
                        parameterValue = txtSource.Text;
                    }
                    else
                    {
                        parameterValue = ConversionUtils.ToString(((FenvoVo.CustomControls.CustomNumericUpDown)grpParameters.Controls[String.Concat(CONTROLS_PARAMETER_UPDOWN_PREFIX, parameter.Name)]).NumValue);
                    }

                    if (parameter.DataType == IndicatorParameter.ParameterType.DataArray)
                    {
                        // Source text is shown in client format but stored in server format.
                        parameterValue = AvailableTechnicalIndicators.Instance.ConvertClientToServerFormat(parameterValue);
                    }
                    parameter.Value = parameterValue;
                }

                return series;
            }
        }



        /// <summary>
        /// The form shrinks by 35 pixels when only the delay row is hidden and by 70 pixels in
        /// source-hiding mode. OK and Cancel move up by the same amount, so with 70 both buttons
        /// sit 70 pixels higher.
        /// </summary>
        public AddTechnicalIndicatorDialog(IndicatorSeries selectedSeries, IndicatorUIComponent uiComponent)
        {
            _selectedSeries = selectedSeries;
            _uiComponent = uiComponent;
            int designHeight = 0;
            if (_uiComponent == IndicatorUIComponent.IgnoreCandleDelay)
            {
                designHeight = 35;
            }
            else if (_uiComponent == IndicatorUIComponent.IgnoreSourceAndCandleDelay)
            {
                designHeight = 70;
            }

            this.Height -= designHeight;

            btnOK.Location = new System.Drawing.Point(btnOK.Location.X, btnOK.Location.Y - designHeight);
            btnCancel.Location = new System.Drawing.Point(btnCancel.Location.X, btnCancel.Location.Y - designHeight);
        }

        protected override string GetTitleText()
        {
            return TcTextTranslation.ArabizingFormText(TrStrongWords.TechnicalStrategyParameterDialog, 0);
        }

        /// <summary>
        /// True in both ignore modes.
        /// </summary>
        protected override bool IgnoreCandleDelay()
        {
            return _uiComponent == IndicatorUIComponent.IgnoreCandleDelay ||
                  _uiComponent == IndicatorUIComponent.IgnoreSourceAndCandleDelay;

        }

        /// <summary>
        /// The counter i counts only the items actually added, so selectedIndex matches the
        /// position in the combo even when some indicators are skipped. If no indicator contains
        /// the selected series, the first item is chosen.
        /// </summary>
        protected override void LoadIndicators()
        {
            int i = 0;
            int selectedIndex = 0;
            foreach (IndicatorInfo ind in AvailableTechnicalIndicators.Instance.GetAllIndicators())
            {
                if (_uiComponent == IndicatorUIComponent.IgnoreSourceAndCandleDelay &&
                    AvailableTechnicalIndicators.LstIndicatorsCantBeSources.Contains(ind.Name.ToLower()))
                {
                    continue;
                }

                FenvoVo.CustomControls.CustomListBoxItem item = new FenvoVo.ComboDropDown.CustomComboBoxItem(ind.FullName, ind);
                item.Font = new System.Drawing.Font("Arial", 12, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);

                // Items are matched by series name through ContainsSeries.
                if (_selectedSeries != null && ind.ContainsSeries(_selectedSeries.Name))
                {
                    selectedIndex = i;
                }
                cmboIndicators.Items.Add(item);
                i++;
            }

            // After the index is set with SelectedIndexWithoutEvetns, the series combo and
            // settings are loaded explicitly below.
            cmboIndicators.SelectedIndexWithoutEvetns = selectedIndex;

            if (_selectedSeries == null)
            {
                // Without an incoming series, the dialog starts from the first series of the first
                // listed indicator.
                _selectedSeries = (((FenvoVo.CustomControls.CustomListBoxItem)cmboIndicators.Items[0]).Tag as IndicatorInfo)?.Series[0];
            }

            LoadSeriesCmbo();

            UpdateSeriesSettings();

        }




        /// <summary>
        /// Read from whichever series is currently selected, so it follows indicator changes.
        /// </summary>
        protected override int GetMaxCandleDelay()
        {
            return _selectedSeries.MaxCandleDelay;
        }












        /// <summary>
        /// Lists every series of the current parent indicator and selects the one whose name
        /// matches _selectedSeries, falling back to index 0.
        /// </summary>
        void LoadSeriesCmbo()
        {
            cmboSeries.Items.Clear();


            int i = 0;
            int selectedIndex = 0;
            foreach (IndicatorSeries series in _selectedSeries.ParentIndicator.Series)
            {
                cmboSeries.Items.Add(new ExtendedComboBoxItem(series.Name, series.FullName));

                if (series.Name == _selectedSeries.Name)
                {
                    selectedIndex = i;
                }
                i++;

            }
            cmboSeries.SelectedIndex = selectedIndex;
        }





        protected override void cmboIndicators_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any earlier series choice is dropped; the new indicator always starts on its first
            // series.
            _selectedSeries = (((FenvoVo.CustomControls.CustomListBoxItem)cmboIndicators.SelectedItem).Tag as IndicatorInfo)?.Series[0];


            LoadSeriesCmbo();

            UpdateSeriesSettings();
        }






        protected override void InitGrpParameters()
        {
            //Remove all controls in group box
            System.Collections.Generic.List<Control> toBeDeleted = new System.Collections.Generic.List<Control>();
            foreach (Control ctrl in grpParameters.Controls)
            {
                toBeDeleted.Add(ctrl);
            }
            grpParameters.Controls.Clear();
            foreach (Control ctrl in toBeDeleted)
            {
                ctrl.Dispose();
            }



            // The first box goes at y 10, and each later box goes at the group's height as read
            // after the previous add.
            int y = 10;
            foreach (IndicatorParameter indic in _selectedSeries.ParentIndicator.Parameters)
            {
                if (indic.DataType == IndicatorParameter.ParameterType.DataArray)
                {
                    txtSource.Text = AvailableTechnicalIndicators.Instance.ConvertServerToClientFormat(indic.Value);
                }
                else
                {
                    AddNewParameter(y, indic.Name, indic.MaxValue, indic.MinValue, indic.Value, indic.DataType == IndicatorParameter.ParameterType.Decimal);
                    y = grpParameters.Height;
                }
            }


            // Delays below 10 select that index directly; larger delays select the last custom
            // item and put the number in cmboDelay, so 4 gives index 4 and 15 gives the last index
            // with 15. SelectedSeries reverses this mapping.
            if (_selectedSeries.CandleDelay < 10)
            {
                cmboValue.SelectedIndex = _selectedSeries.CandleDelay;
            }
            else
            {
                int lastrecentIndex = cmboValue.Items.Count - 1;

                cmboValue.SelectedIndex = lastrecentIndex;
                cmboDelay.NumValue = _selectedSeries.CandleDelay;
            }
        }

        protected override void HandleSeriesAndSourceParameters()
        {
            // With only one series there is nothing to choose, so the series row is hidden.
            if (cmboSeries.Items.Count == 1)
            {
                lblSeries.Visible = false;
                cmboSeries.Visible = false;
            }


            // The source row appears only outside source-hiding mode, and only when the indicator
            // has a parameter named source (matched case-insensitively).
            bool showSourceText = _uiComponent != IndicatorUIComponent.IgnoreSourceAndCandleDelay;



            if (showSourceText)
            {
                //Check if the selected serie have source parameter.
                showSourceText = false;
                foreach (IndicatorParameter param in _selectedSeries.ParentIndicator.Parameters)
                {
                    if (String.Equals(param.Name, TrStrongWords.Parameters.source, StringComparison.OrdinalIgnoreCase))
                    {
                        showSourceText = true;
                        break;
                    }
                }
            }

            lblSource.Visible = showSourceText;
            txtSource.Visible = showSourceText;
            btnEditSource.Visible = showSourceText;
        }

        /// <summary>
        /// The combo sits 5 pixels above the label. When the row is shown, the next row always
        /// starts at 130, whatever y was passed in.
        /// </summary>
        protected override int HandleSeriesControlsLocation(int y)
        {
            if (lblSeries.Visible)
            {
                lblSeries.Top = y;
                cmboSeries.Top = y - 5;
                y = 130;
            }

            return y;
        }

        /// <summary>
        /// The next row goes 40 pixels lower, and only when the source row is visible.
        /// </summary>
        protected override int HandleSourceControlsLocation(int y)
        {
            if (lblSource.Visible)
            {
                lblSource.Top = y;
                txtSource.Top = y - 2;
                btnEditSource.Top = y;
                y = y + 40;
            }

            return y;
        }

        protected override void btnEditSource_Click(object sender, EventArgs e)
        {
            string parameterValue = txtSource.Text;
            parameterValue = AvailableTechnicalIndicators.Instance.ConvertClientToServerFormat(parameterValue);
            // The child opens in source-hiding mode, so its own source row and edit button are
            // hidden and the editing goes only one level deep.
            AddTechnicalIndicatorDialog childDialog = new AddTechnicalIndicatorDialog(AvailableTechnicalIndicators.Instance.CreateIndicatorFromText(parameterValue), AddTechnicalIndicatorDialog.IndicatorUIComponent.IgnoreSourceAndCandleDelay);
            childDialog.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            // On Cancel the source text is left as it was.
            if (childDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string serie = childDialog.SelectedSeries.GetFormulaString(true);
                serie = AvailableTechnicalIndicators.Instance.ConvertServerToClientFormat(serie);
                txtSource.Text = serie;

            }
        }

        /// <summary>
        /// This dialog adds no controls beyond those of the base dialog.
        /// </summary>
        protected override void AddExtraControls()
        {
        }

    }
}
