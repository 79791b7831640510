/*
 * Lets the user pick one technical function for a chart alert from a fixed list and edit its
 * parameters, keeping the editing state in a ChartAlertFunctionReactive object built from the
 * alert parameters. The constructor subscribes to that object's StateChanged before the first
 * BuildUI, and each StateChanged rebuilds every child control from the current function state.
 * Combo selections and parameter edits are pushed back into the reactive object through
 * UpdateFunctionName and UpdateFunctionParam. IsValidFunction checks the crossing functions, and
 * GetAlertCondition turns the state into a TechnicalAlertEquation stored on the given alert info.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Common;
using TickerChartLive.Services;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;
using DecimalPlacesService = Common.FormattingValuesUtilsForLive;

namespace TickerChartLive.Views.Controls.Alerts
{
    public class ChartAlertConditionFunctionControl : UserControl
    {
        public delegate void DelegateConditionChanged();
        /// <summary>
        /// Raised at the end of every BuildUI, so subscribers hear about each rebuild, including
        /// ones caused by a function or parameter change; the first build runs inside the
        /// constructor, before anyone can subscribe.
        /// </summary>
        public event DelegateConditionChanged FunctionParamsChangedEvent;

        //Fields
        private ChartAlertFunctionReactive _chartFunctionReactive = null;
        /// <summary>
        /// Read later for the symbol that sets decimal places, for chart, symbol and interval
        /// fields of a new equation, and by IsNewAlert through ChartIndicators.
        /// </summary>
        private TechnicalAlertParams _alertParams = null;
        private IContainer components = null;

        //Constructors
        public ChartAlertConditionFunctionControl(TechnicalAlertParams alertParams)
        {
            // Failures here are logged, not rethrown, so a caller can get back a control that was
            // only partly built.
            try
            {
                this._alertParams = alertParams;

                this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

                this._chartFunctionReactive = new ChartAlertFunctionReactive(alertParams);
                // Subscribing first means any later state change rebuilds the UI;
                // InitializeComponent must run before BuildUI because it sets up components and
                // the scale mode.
                this._chartFunctionReactive.StateChanged += this._chartFunctionReactive_StateChanged;

                this.InitializeComponent();
                this.BuildUI();
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        //Event Handlers
        private void _chartFunctionReactive_StateChanged(object sender, EventArgs e)
        {
            try
            {
                // beginUpdate and endUpdate bracket the rebuild, and the finally block makes sure
                // endUpdate runs even when BuildUI throws.
                DrawingUtils.beginUpdate(this);
                this.BuildUI();
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                DrawingUtils.endUpdate(this);
            }
        }
        
        //Builders
        private void BuildUI()
        {
            // Every rebuild starts from an empty control collection, so the combo, the parameter
            // rows and their event handlers are all created fresh from the current function state.
            this.Controls.Clear();

            CustomComboBox cmboFunction = new CustomComboBox(null);
            cmboFunction.BackColor = System.Drawing.Color.Transparent;
            cmboFunction.Location = new System.Drawing.Point(125, 38);
            cmboFunction.Name = "cmboFunctions";
            cmboFunction.SelectedIndex = -1;
            cmboFunction.SelectedItem = null;
            cmboFunction.Size = new System.Drawing.Size(265, 23);
            cmboFunction.TabIndex = 2;
            cmboFunction.Text = "customComboBox2";
            cmboFunction.NonResizableFont = true;
            this.FillAvailableFunctions(cmboFunction);
            // The selection is set with SelectedIndexWithoutEvetns before the handler below is
            // attached, so filling the combo does not call UpdateFunctionName and start another
            // rebuild.
            this.SetSelectedFunctionName(cmboFunction, this._chartFunctionReactive);
            this.Controls.Add(cmboFunction);

            cmboFunction.ComboBox_SelectedIndexChanged += (o, args) =>
            {
                // ItemValue holds the internal function name such as "FCrossUp", not the
                // translated text shown in the list.
                String funName = ((ExtendedComboBoxItem)cmboFunction.SelectedItem).ItemValue;
                this._chartFunctionReactive.UpdateFunctionName(funName);
            };

            // In edit mode the function cannot be changed; only its parameters stay editable.
            cmboFunction.Enabled = !this._chartFunctionReactive.IsInEditMode;

            // Starts at the combo's bottom and moves only with parameter rows after the first, so
            // the final value is the bottom of the last row placed.
            int parametersHeight = cmboFunction.Bottom;

            // Passed to every parameter row and true only when the function has more than two
            // parameters.
            bool hasValueParameter = this._chartFunctionReactive.FunctionState.DicParams.Count > 2;
            //add the controls by order
            String symbolName = string.Empty;
            // Decimal places come from the alert's first symbol, or from the market's general
            // index symbol when the alert has no symbols; 3 is passed as the second argument to
            // the lookup.
            if (this._alertParams.AlertInfo.Symbols.Length > 0)
            {
                symbolName = this._alertParams.AlertInfo.Symbols[0];
            }
            else
            {
                symbolName = TickerChartLive.Services.Markets.MarketsInfoService.Instance.GetMarketGeneralIndexSymbol(this._alertParams.AlertInfo.Market);
            }
            int numberOfDecimalPlace = DecimalPlacesService.Instance.NumberOfDecimalPlaceForMarket(symbolName, 3);
            for (int tmp = 0; tmp < this._chartFunctionReactive.FunctionState.DicParams.Count; tmp++)
            {
                cls_FunctionParameterInfo tmpParameterInfo = (cls_FunctionParameterInfo)this._chartFunctionReactive.FunctionState.DicParams[tmp];

                ChartAlertConditionFunctionParameterControl operandParameter;
                // Row 0 sits level with the combo: Y = 38 - 34 - 6 = -2. Later rows go at 34 *
                // (tmp + 1), so tmp 1 is at 68 and tmp 2 at 102. Each row is given a copy of its
                // parameter info, not the state's own object.
                if (tmp == 0) //add equation manualy
                {
                    operandParameter = new ChartAlertConditionFunctionParameterControl(new cls_FunctionParameterInfo(tmpParameterInfo), hasValueParameter, numberOfDecimalPlace);
                    operandParameter.Location = new Point(0, cmboFunction.Location.Y - 34 - 6);
                    this.Controls.Add(operandParameter);
                }
                else
                {
                    operandParameter = new ChartAlertConditionFunctionParameterControl(new cls_FunctionParameterInfo(tmpParameterInfo), hasValueParameter, numberOfDecimalPlace);
                    operandParameter.Location = new Point(0, (34 * (tmp + 1)));
                    this.Controls.Add(operandParameter);
                    parametersHeight = operandParameter.Bottom;
                }
                // Edits in a row come back through this handler, which sends a copy to the
                // reactive state.
                operandParameter.EventFunctionParameterChanged += operandParameter_EventFunctionParameterChanged;

            }
            
            // Runs after all rows exist, because the shared column positions depend on the widths
            // of every row's inner controls.
            this.UpdateParamsInnerControlsLocation();

            // The width is fixed at 428, and the height ends at the last parameter row.
            this.Size = new Size(428, parametersHeight);

            // In Arabic, all direct children are mirrored once the layout is done, so the
            // positions set above are flipped as a whole.
            if(GlobalFlags.IsArabic)
            {
                Control[] ctrls = new Control[Controls.Count];
                Controls.CopyTo(ctrls, 0);
                ControlMirroringUtils.MirrorControls(ctrls, false, false);
            }

            if (this.FunctionParamsChangedEvent != null)
            {
                this.FunctionParamsChangedEvent();
            }
        }
        /// <summary>
        /// Collects the parameter rows in their Controls order; the first one found is row 0,
        /// because the combo is added before any row.
        /// </summary>
        private void UpdateParamsInnerControlsLocation()//for UI desgin, all controls for each param must have the same distance from left
        {
            int valueTextLocation = 125;
            int valueControlLocation = 125 + 135;

            List<ChartAlertConditionFunctionParameterControl> conditionFunctionParamControlList = new List<ChartAlertConditionFunctionParameterControl>();
            for (int i = 0; i < this.Controls.Count; i++)
            {
                if (this.Controls[i] is ChartAlertConditionFunctionParameterControl)
                {
                    conditionFunctionParamControlList.Add(this.Controls[i] as ChartAlertConditionFunctionParameterControl);
                }
            }

            for (int i = 0; i < conditionFunctionParamControlList.Count; i++)
            {
                // Columns only grow, never shrink. Example: a label 80 wide gives max(125, 59 + 80
                // + 5) = 144; a value text 120 wide then gives max(260, 144 + 120 + 5) = 269.
                // Every row is read at Controls[0] and Controls[1] here.
                valueTextLocation = Math.Max(valueTextLocation, 59 + (conditionFunctionParamControlList[i].Controls[0]).Width + 5);
                valueControlLocation = Math.Max(valueControlLocation, valueTextLocation + (conditionFunctionParamControlList[i].Controls[1]).Width + 5);
            }
            for (int i = 0; i < conditionFunctionParamControlList.Count; i++)
            {
                // The first row keeps fixed columns 59, 125 and 260, lining its second control up
                // with the combo's left edge at 125.
                if (i == 0)
                {
                    conditionFunctionParamControlList[i].Controls[0].Location = new Point(59, conditionFunctionParamControlList[i].Controls[0].Location.Y);
                    if (conditionFunctionParamControlList[i].Controls.Count > 1)
                        conditionFunctionParamControlList[i].Controls[1].Location = new Point(125, conditionFunctionParamControlList[i].Controls[1].Location.Y);
                    if (conditionFunctionParamControlList[i].Controls.Count > 2)
                        conditionFunctionParamControlList[i].Controls[2].Location = new Point(260, conditionFunctionParamControlList[i].Controls[2].Location.Y);
                }
                else
                {
                    conditionFunctionParamControlList[i].Controls[0].Location = new Point(59, conditionFunctionParamControlList[i].Controls[0].Location.Y);
                    if (conditionFunctionParamControlList[i].Controls.Count > 1)
                        conditionFunctionParamControlList[i].Controls[1].Location = new Point(valueTextLocation, conditionFunctionParamControlList[i].Controls[1].Location.Y);
                    if (conditionFunctionParamControlList[i].Controls.Count > 2)
                    {

                        conditionFunctionParamControlList[i].Controls[2].Location = new Point(valueControlLocation, conditionFunctionParamControlList[i].Controls[2].Location.Y);

                        // 390 is the combo's right edge (125 + 265). Overflow is split between
                        // both controls: with Right = 411, diff = 21 and half = 10, so each width
                        // drops by 10 and X moves left by 11, giving Right = 411 - 10 - 11 = 390.
                        if (conditionFunctionParamControlList[i].Controls[2].Right > 390)
                        {
                            int diffFrom390 = conditionFunctionParamControlList[i].Controls[2].Right - 390;
                            int halfofDifference = diffFrom390 / 2;
                            conditionFunctionParamControlList[i].Controls[1].Width = (conditionFunctionParamControlList[i].Controls[1].Width) - halfofDifference;
                            conditionFunctionParamControlList[i].Controls[2].Width = (conditionFunctionParamControlList[i].Controls[2].Width) - halfofDifference;
                            conditionFunctionParamControlList[i].Controls[2].Location = new Point(((conditionFunctionParamControlList[i].Controls[2].Location.X) - (diffFrom390 - halfofDifference)), conditionFunctionParamControlList[i].Controls[2].Location.Y);
                        }
                    }
                }

                // Each row is also mirrored inside itself and set right-to-left, on top of the
                // mirroring of the whole control in BuildUI.
                if (GlobalFlags.IsArabic)
                {
                    conditionFunctionParamControlList[i].RightToLeft = RightToLeft.Yes;
                    Control[] ctrls = new Control[conditionFunctionParamControlList[i].Controls.Count];
                    conditionFunctionParamControlList[i].Controls.CopyTo(ctrls, 0);
                    ControlMirroringUtils.MirrorControls(ctrls, false, false);
                }
            }
        }
        //Builders
        private void FillAvailableFunctions(CustomComboBox cmboFunction)
        {
            try
            {
                cmboFunction.SuspendLayout();
                cmboFunction.Items.Clear();

                // The combo's order and contents come only from this list of seven names; each one
                // is looked up for its Arabic or English display name.
                List<string> lstSupportedFunctions = new List<string>() { "FCrossUp", "FCrossDn", "FEqual", "FGreat", "FLess", "RSI", "WR" };
                foreach (var functionName in lstSupportedFunctions)
                {
                    FunctionInfo tmpFunctionInfo = AvailableTechnicalFunctions.Instance.GetAvailableFunctionByName(functionName);
                    string itemText = GlobalFlags.IsArabic ? tmpFunctionInfo.ArName : tmpFunctionInfo.EnName;
                    cmboFunction.Items.Add(new ExtendedComboBoxItem(functionName, itemText));
                }
            }
            finally
            {
                cmboFunction.ResumeLayout();
            }
        }
        private void SetSelectedFunctionName(CustomComboBox cmboFunction, ChartAlertFunctionReactive chartFunctionReactive)
        {
            for (int tmp = 0; tmp < cmboFunction.Items.Count; tmp++)
            {
                // Matches on the internal name; when nothing matches, index 0 ("FCrossUp") is
                // selected without raising events.
                if ((((ExtendedComboBoxItem)((ArrayList)cmboFunction.Items)[tmp]).ItemValue) == chartFunctionReactive.FunctionState.FunctionName)
                {
                    cmboFunction.SelectedIndexWithoutEvetns = tmp;
                    return;
                }
            }
            cmboFunction.SelectedIndexWithoutEvetns = 0;
        }

        private void operandParameter_EventFunctionParameterChanged(cls_FunctionParameterInfo paramInfo)
        {
            try
            {
                //Update the selected chart function

                //Clone the parameter Info
                cls_FunctionParameterInfo tmpInfo = new cls_FunctionParameterInfo(paramInfo);

                // The copy keeps the reactive state from holding the same parameter object the row
                // control edits.
                this._chartFunctionReactive.UpdateFunctionParam(tmpInfo);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }



        /// <summary>
        /// Only FCrossUp and FCrossDn are checked, and they need entries at DicParams[1] and [2].
        /// When both use indicator values, the first must be strictly greater: 70 and 30 pass,
        /// while 30 and 70 or 50 and 50 fail with a translated message built from both captions.
        /// </summary>
        public bool IsValidFunction(out string errorMessage)
        {
            cls_FunctionState functionState = this._chartFunctionReactive.FunctionState;
            FunctionInfo functionInfo = AvailableTechnicalFunctions.Instance.GetAvailableFunctionByName(functionState.FunctionName);
            switch (functionInfo.Name)
            {
                case "FCrossUp":
                case "FCrossDn":
                    cls_FunctionParameterInfo param1 = (cls_FunctionParameterInfo)functionState.DicParams[1];
                    cls_FunctionParameterInfo param2 = (cls_FunctionParameterInfo)functionState.DicParams[2];
                    if (param1.IsIndicatorValueUsed && param2.IsIndicatorValueUsed)
                    {
                        if (param1.IndicatorValue <= param2.IndicatorValue)
                        {
                            errorMessage = String.Format(TcTextTranslation.ArabizingFormText("Signals Crossing Cannot have Values equal", 22), param1.Caption, param2.Caption);
                            return false;
                        }
                    }
                    break;
                default:
                    break;
            }

            errorMessage = string.Empty;
            return true;
        }
        public void SetAlertCondition(clsAlertInfo alertInfo)
        {
            // Alert info without an equation description is ignored, so the current function state
            // stays as it is.
            if (alertInfo.EquationDescriptionInfo != null)
            {
                this._chartFunctionReactive.SetAlertInfo(alertInfo);
            }
        }
        public void GetAlertCondition(clsAlertInfo alertInfo)
        {
            //Get function state
            cls_FunctionState functionState = this._chartFunctionReactive.FunctionState;
            FunctionInfo functionInfo = AvailableTechnicalFunctions.Instance.GetAvailableFunctionByName(functionState.FunctionName);
            //check if alert is new
            TechnicalAlertEquation eqInfo;
            // A new alert gets a fresh equation filled from the alert params. Otherwise the stored
            // equation object is reused and only its parameters, operands and formula are replaced
            // below, so its function name and chart fields are left unchanged.
            if (this.IsNewAlert())
            {
                eqInfo = new TechnicalAlertEquation();
                eqInfo.FunctionName = functionState.FunctionName;
                eqInfo.ChartGuid = this._alertParams.ChartGuid;
                eqInfo.Symbol = this._alertParams.Symbol;
                eqInfo.Interval = this._alertParams.Interval;
                eqInfo.IntervalRepeat = this._alertParams.IntervalRepeat;
                eqInfo.Period = this._alertParams.Period;
            }
            else
            {
                eqInfo = (TechnicalAlertEquation)this._alertParams.AlertInfo.EquationDescriptionInfo;
            }
            //filling parameters
            eqInfo.FunctionParameters = new List<cls_FunctionParameterInfo>();
            List<string> parameterValues = new List<string>();
            for (int tmp = 0; tmp < functionState.DicParams.Count; tmp++)
            {
                cls_FunctionParameterInfo tmpParameterInfo = (cls_FunctionParameterInfo)functionState.DicParams[tmp];
                eqInfo.FunctionParameters.Add(new cls_FunctionParameterInfo(tmpParameterInfo));
                // Operands keep the DicParams order and are also the arguments passed to
                // CreateFunctionFormula, so the formula's operand order follows the parameter
                // order.
                parameterValues.Add(GetParameterValue(tmpParameterInfo));
            }
            eqInfo.Operands.Clear();
            eqInfo.Operands.AddRange(parameterValues);
            eqInfo.FunctionEquation = AvailableTechnicalFunctions.Instance.CreateFunctionFormula(functionInfo, parameterValues.ToArray());

            alertInfo.EquationDescriptionInfo = eqInfo;
        }

        /// <summary>
        /// Starts from the numeric value. Once an indicator name is set, the name takes its place,
        /// and that is replaced by the indicator value when IsIndicatorValueUsed is true, or else
        /// by SeriesFullName when it is non-empty.
        /// </summary>
        private static string GetParameterValue(cls_FunctionParameterInfo tmpParameterInfo)
        {
            string paramValue = ConversionUtils.ToString(tmpParameterInfo.NumericValue);
            if (!string.IsNullOrEmpty(tmpParameterInfo.IndicatorName))
            {
                paramValue = tmpParameterInfo.IndicatorName;
                if (tmpParameterInfo.IsIndicatorValueUsed)
                {
                    paramValue = ConversionUtils.ToString(tmpParameterInfo.IndicatorValue);
                }
                else if (!string.IsNullOrEmpty(tmpParameterInfo.SeriesFullName))
                {
                    paramValue = tmpParameterInfo.SeriesFullName;
                }
            }
            return paramValue;
        }

        private bool IsNewAlert()
        {
            // Being new is decided only by ChartIndicators being non-null, not by whether the
            // alert already has an equation.
            return (this._alertParams.ChartIndicators != null);
        }

        /// <summary>
        /// Disposes the components container made in InitializeComponent before the base control's
        /// own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
