/*
 * Shows one strategy template variable in a 325x25 row with a name label, an editable description
 * box and a value editor. The value editor is a numeric box bounded by the indicator parameter's
 * range, or, for the SIGNAL_OPERATION variable, a drop-down of comma-separated options. Both
 * editors sit in the same spot and only one is visible. The constructor builds the children,
 * applies Arabic direction and mirroring, and binds the given variable through
 * ApplyDataToControls; GetVariableInfo later reads back the edited description and value. Every
 * method logs exceptions instead of throwing them.
 */
#region References

using System;
using System.ComponentModel;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using TickerChartLive.Properties;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Services.TechnicalStrategyTemplate;
using TickerChartLive.Services.TextTranslation;

#endregion

namespace TickerChartLive.Views.Controls.TechnicalStrategy
{
    /// <summary>
    /// Editor for a single technical strategy template variable.
    /// </summary>
    public class TechnicalStrategyTemplateVariableControl : UserControl
    {
        #region Fields

        /// <summary>
        /// Variable currently bound. ApplyDataToControls sets it, and InitCmboVariableValues and
        /// GetVariableInfo read it, so those two fail and log until a variable has been bound.
        /// </summary>
        private cls_TechnicalStrategyTemplatesVariablesInfo _variableInfo;

        private CustomLabel lblVariableName;
        private CustomTextBox txtDescription;
        private CustomNumericUpDown numValue;
        private CustomComboBox cmbVariableValue;
        private IContainer components;

        #endregion

        #region Public Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public TechnicalStrategyTemplateVariableControl(cls_TechnicalStrategyTemplatesVariablesInfo variablesInfo)
        {
            // If variablesInfo is null, the first access to it throws, the error is logged and the
            // row stays unbound.
            try
            {
                // InitializeComponent sets Size to 325x25 before UpdateLayout mirrors positions
                // against Width.
                InitializeComponent();
                InitDesign();
                SetControlsDirection();
                UpdateLayout();
              
                _variableInfo = variablesInfo;
                lblVariableName.Text=TcTextTranslation.ArabizingFormText(ApplicationConstants.TECHNICAL_STRATEGY_TEMPLATE_VARIABLE_CONTROL_VARIABLE, 4) + TickerChartLive.Properties.Resources.spColon +
                       " " + variablesInfo.Name;
                txtDescription.Text = variablesInfo.Description;
                // Chooses and fills the value editor; this also sets the label text to the
                // variable's name.
                ApplyDataToControls(variablesInfo);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Creates the four children at fixed positions. numValue and cmbVariableValue overlap near
        /// x 260 because ApplyDataToControls shows only one of them.
        /// </summary>
        private void InitDesign()
        {
            try
            {
                lblVariableName = new CustomLabel();
                txtDescription = new CustomTextBox();
                numValue = new CustomNumericUpDown();
                cmbVariableValue = new CustomComboBox();
                SuspendLayout();
                lblVariableName.Location = new System.Drawing.Point(0, 3);
                lblVariableName.NonResizableFont = true;
                lblVariableName.Size = new System.Drawing.Size(50, 18);
                lblVariableName.TabIndex = 0;
                txtDescription.Location = new System.Drawing.Point(55, 1);
                txtDescription.Size = new System.Drawing.Size(200, 23);
                txtDescription.Name = "cmbVariableValue";
                txtDescription.NonResizableFont = true;
                txtDescription.TabIndex = 1;
                numValue.Location = new System.Drawing.Point(260, 1);
                numValue.Size = new System.Drawing.Size(65, 23);
                numValue.Name = "numValue";
                numValue.TabIndex = 2;
                // Default range of -100000 to 100000, kept until ApplyDataToControls finds an
                // indicator parameter with its own limits.
                numValue.MinValue = -100000;
                numValue.MaxValue = 100000;
                cmbVariableValue.BackColor = System.Drawing.Color.Transparent;
                cmbVariableValue.Location = new System.Drawing.Point(259, 0);
                cmbVariableValue.SelectedItem = null;

                cmbVariableValue.Size = new System.Drawing.Size(67, 25);
                cmbVariableValue.NonResizableFont = true;
                cmbVariableValue.TabIndex = 2;
                Controls.Add(lblVariableName);
                Controls.Add(cmbVariableValue);
                Controls.Add(txtDescription);
                Controls.Add(numValue);
                ResumeLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void SetControlsDirection()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    RightToLeft = RightToLeft.Yes;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// For Arabic, mirrors each child with x' = Width - width - x at Width 325. The label moves
        /// from 0 to 325 - 50 - 0 = 275, the description box from 55 to 70, the numeric box from
        /// 260 to 0 and the combo box from 259 to -1.
        /// </summary>
        private void UpdateLayout()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    lblVariableName.Location =
                        new System.Drawing.Point(Width - lblVariableName.Size.Width - lblVariableName.Location.X, lblVariableName.Location.Y);
                    txtDescription.Location =
                        new System.Drawing.Point(Width - txtDescription.Size.Width - txtDescription.Location.X, txtDescription.Location.Y);
                    numValue.Location =
                        new System.Drawing.Point(Width - numValue.Size.Width - numValue.Location.X, numValue.Location.Y);
                    cmbVariableValue.Location = new System.Drawing.Point(Width - cmbVariableValue.Size.Width - cmbVariableValue.Location.X, cmbVariableValue.Location.Y);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Binds variableInfo and sets the label to its name. A name equal to SIGNAL_OPERATION,
        /// ignoring case under the current culture, shows and fills the combo box. Any other name
        /// shows the numeric box, applies the parameter's limits when one is found and sets the
        /// default value converted to decimal.
        /// </summary>
        public void ApplyDataToControls(cls_TechnicalStrategyTemplatesVariablesInfo variableInfo)
        {
            try
            {
                _variableInfo = variableInfo;
                lblVariableName.Text = _variableInfo.Name;

                if (string.Equals(_variableInfo.Name, TechnicalStrategyTemplateVariablesName.SIGNAL_OPERATION,
                    StringComparison.CurrentCultureIgnoreCase))
                {
                    numValue.Visible = false;
                    cmbVariableValue.Visible = true;
                    InitCmboVariableValues();
                }
                else
                {
                    numValue.Visible = true;
                    cmbVariableValue.Visible = false;
                    // When no parameter is found, the range from InitDesign, or whatever an
                    // earlier binding set, stays in place.
                    IndicatorParameter paramInfo = TechnicalStrategyTemplateService.Manager.GetIndicatorParameter(_variableInfo);
                    if (paramInfo != null)
                    {
                        numValue.MaxValue = ConversionUtils.ToDecimal(paramInfo.MaxValue);
                        numValue.MinValue = ConversionUtils.ToDecimal(paramInfo.MinValue);
                    }
                    numValue.NumValue = ConversionUtils.ToDecimal(_variableInfo.DefaultValue);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Refills the combo box and selects a default. For SIGNAL_OPERATION, the options are
        /// SourceIndicator_ParameterName split on commas, and all of them are used. Otherwise they
        /// come from GetIndicatorParameters and the first entry is skipped; a false result returns
        /// with the list empty. The finally block resumes layout on every path, including the early
        /// returns.
        /// </summary>
        private void InitCmboVariableValues()
        {
            try
            {
                cmbVariableValue.Items.Clear();
                cmbVariableValue.SuspendLayout();
                string[] variableValues;
                int firstIndex = 0;
                if (string.Equals(_variableInfo.Name, TechnicalStrategyTemplateVariablesName.SIGNAL_OPERATION,
                    StringComparison.CurrentCultureIgnoreCase))
                {
                    variableValues = _variableInfo.SourceIndicator_ParameterName.Split(',');
                }
                else if (!TechnicalStrategyTemplateService.Manager.GetIndicatorParameters(_variableInfo, out variableValues))
                    return;
                else
                    firstIndex = 1;
                for (int i = firstIndex; i < variableValues.Length; i++)
                {
                    cmbVariableValue.Items.Add(new ExtendedComboBoxItem(variableValues[i], variableValues[i]));
                }
                // IndexOf searches with newly built items, so finding a match depends on how
                // ExtendedComboBoxItem compares items.
                ExtendedComboBoxItem defaultItem= new ExtendedComboBoxItem(_variableInfo.DefaultValue, _variableInfo.DefaultValue);
                // An empty default, or one not in the list, falls back to the item built from the
                // first value. For example, options "A,B" with default "B" select index 1, and
                // with an empty default select index 0.
                if (string.IsNullOrEmpty(_variableInfo.DefaultValue)||cmbVariableValue.Items.IndexOf(defaultItem)==-1)
                {
                    cmbVariableValue.SelectedIndex = cmbVariableValue.Items.IndexOf(new ExtendedComboBoxItem(variableValues[0], variableValues[0]));
                    return;
                }
                cmbVariableValue.SelectedIndex =cmbVariableValue.Items.IndexOf(defaultItem);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                cmbVariableValue.ResumeLayout();
            }
        }

        /// <summary>
        /// Reads back the edited row: the trimmed description, the value as a string and the
        /// variable's name, returning true. Any exception, such as no bound variable or no selected
        /// combo item, is logged, all three outputs become empty and the result is false.
        /// </summary>
        public bool GetVariableInfo(out string description, out string value, out string variableName)
        {
            try
            {
                description = txtDescription.Text.Trim();
                if (string.Equals(_variableInfo.Name, TechnicalStrategyTemplateVariablesName.SIGNAL_OPERATION,
                    StringComparison.CurrentCultureIgnoreCase))
                {
                    // Takes ItemValue of the selected ExtendedComboBoxItem; a null selection
                    // throws and is handled in the catch.
                    value = ((ExtendedComboBoxItem) cmbVariableValue.SelectedItem).ItemValue;
                }
                else
                    value = ConversionUtils.ToString(numValue.NumValue);

                variableName = _variableInfo.Name;
                return true;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            // Out parameters must be assigned on every path, so the failure path sets them after
            // the catch.
            variableName = value = description = string.Empty;
            return false;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Disposes the designer container; the child controls added to Controls are disposed by
        /// the base UserControl.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer Methods

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.Size = new System.Drawing.Size(325, 25);
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        #endregion
    }
}
