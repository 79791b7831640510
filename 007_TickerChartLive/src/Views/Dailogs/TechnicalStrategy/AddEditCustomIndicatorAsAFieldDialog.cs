/*
 * Lets the user pick one of the server's custom indicators, set its numeric parameters and a
 * candle delay, and read the result back as a configured indicator. LoadIndicators fills
 * cmboIndicators from CustomIndicatorAsStrategyService, selects the indicator passed to the
 * constructor (or the first one), and then calls UpdateSeriesSettings. InitGrpParameters builds
 * one numeric box for each parameter before the first "Series" parameter and sets the delay
 * controls. SelectedCustomIndicatorStrategyInfo reads those same controls back. The source and
 * series controls stay hidden, and the Edit button opens a management dialog, after which the list
 * is either reloaded or the dialog is cancelled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common;
using TickerChartLive.Services.CustomIndicatorStrategy;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dialogs.IndicatorBuilder;
using FenvoVo.CustomControls.CustomButton;
using System.Drawing;
using TickerChartLive.Services;
using FenvoVo.CustomControls;
using static FenvoVo.ComboDropDown;

namespace TickerChartLive.Views.Dailogs.TechnicalStrategy
{
    public class AddEditCustomIndicatorAsAFieldDialog : AddIndicatorBaseDialog
    {
        /// <summary>
        /// Builds a new result on every read: the indicator's structure comes from the server entry
        /// matching the working copy's ServerUniqueID, and the delay and parameter values come from
        /// the controls.
        /// </summary>
        public CustomIndicatorStrategyInfo SelectedCustomIndicatorStrategyInfo
        {
            get
            {

                var customIndicatorStrategyInfo = CustomIndicatorAsStrategyService.Instance.
                    GetServerCustomIndicatorStrategyInfoByServerId(this._customIndicatorStrategyInfo.ServerUniqueID).Clone();

                // The last cmboValue item means a custom delay, taken from cmboDelay; any other
                // item's index is the delay itself (index 3 gives delay 3). This mirrors the
                // mapping set in InitGrpParameters.
                int lastIndex = cmboValue.Items.Count - 1;
                if (cmboValue.SelectedIndex == lastIndex)
                    customIndicatorStrategyInfo.CandleDelay = (int)cmboDelay.NumValue;
                else
                    customIndicatorStrategyInfo.CandleDelay = cmboValue.SelectedIndex;

                for (int i = 0; i < customIndicatorStrategyInfo.LstParams.Count; i++)
                {
                    // InitGrpParameters makes no box from the first "Series" parameter on, so those
                    // keep their stored values.
                    if (string.Equals(customIndicatorStrategyInfo.LstParams[i].Name, "Series", StringComparison.CurrentCultureIgnoreCase))
                        break;
                    // Relies on AddNewParameter naming each control "txt" and the parameter's name.
                    string controlName = "txt" + customIndicatorStrategyInfo.LstParams[i].Name;
                    // Requires a CustomNumericUpDown with that name in grpParameters; the value is
                    // formatted with the pattern 0.00000, so 14 becomes "14.00000".
                    string value = ConversionUtils.ToString((double)(grpParameters.Controls[controlName] as CustomNumericUpDown).NumValue, "0.00000");
                    customIndicatorStrategyInfo.LstParams[i].Value = value;
                }

                return customIndicatorStrategyInfo;
            }
        }

        /// <summary>
        /// IgnoreCandleDelay makes the form 35 px shorter and is reported to the base dialog
        /// through IgnoreCandleDelay().
        /// </summary>
        public enum IndicatorUIComponent { ShowAll, IgnoreCandleDelay}

        private CustomIndicatorStrategyInfo _customIndicatorStrategyInfo = null;
        private IndicatorUIComponent _indicatorUIComponent;
        /// <summary>
        /// Height is reduced before the buttons are placed, so the offset counts twice: with
        /// ShowAll the buttons sit 35 px above the bottom, and with IgnoreCandleDelay they sit 70
        /// px above the new, 35 px shorter bottom.
        /// </summary>
        public AddEditCustomIndicatorAsAFieldDialog(CustomIndicatorStrategyInfo customIndicatorStrategyInfo, IndicatorUIComponent uiComponent)
        {
            ClientSize = new Size(465, 355);
            _customIndicatorStrategyInfo = customIndicatorStrategyInfo;
            _indicatorUIComponent = uiComponent;

            this.lblSource.Visible = false;
            this.txtSource.Visible = false;
            this.btnEditSource.Visible = false;
            this.lblSeries.Visible = false;
            this.cmboSeries.Visible = false;

            int customHeight = 0;
            if (_indicatorUIComponent == IndicatorUIComponent.IgnoreCandleDelay)
                customHeight = 35;
            Height = Height - customHeight;
            btnOK.Location = new Point(btnOK.Location.X, Height - 35 - customHeight);
            btnCancel.Location = new Point(btnCancel.Location.X, Height - 35 - customHeight);
        }


        protected override string GetTitleText()
        {
            return "config_customizeRSI".ArabizingFormText(0);
        }

        protected override bool IgnoreCandleDelay()
        {
            return this._indicatorUIComponent == IndicatorUIComponent.IgnoreCandleDelay;
        }


        /// <summary>
        /// newIndex stays 0 when no item matches the working copy's ServerUniqueID, so the first
        /// indicator is selected.
        /// </summary>
        protected override void LoadIndicators()
        {
            int dummyIndex = 0;
            int newIndex = 0;
            cmboIndicators.Items.Clear();
            //Update indicator list.
            foreach (var currdata in CustomIndicatorAsStrategyService.Instance.GetAllServerCustomIndicatorStrategy())
            {
                FenvoVo.CustomControls.CustomListBoxItem newItem = new CustomComboBoxItem(currdata.Caption, currdata);
                newItem.Font = new Font("Calibri", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
                if (_customIndicatorStrategyInfo != null && currdata.ServerUniqueID == _customIndicatorStrategyInfo.ServerUniqueID)
                {
                    newIndex = dummyIndex;
                }
                cmboIndicators.Items.Add(newItem);

                dummyIndex++;
            }

            this.cmboIndicators.SelectedIndexWithoutEvetns = newIndex;

            // A working copy passed to the constructor is kept as is, so editing an existing field
            // shows its saved values. Only when none was given is one built from the first list
            // item.
            if (this._customIndicatorStrategyInfo == null && cmboIndicators.Items.Count > 0)
            {
                this._customIndicatorStrategyInfo = new CustomIndicatorStrategyInfo((CustomIndicatorStrategyInfo)((CustomListBoxItem)cmboIndicators.Items[0]).Tag);
            }

            UpdateSeriesSettings();
        }

        protected override int GetMaxCandleDelay()
        {
            return CustomIndicatorAsStrategyService.MAX_CANDLE_DELAY;
        }

        /// <summary>
        /// The series controls are hidden, so they take no vertical space and y passes through
        /// unchanged.
        /// </summary>
        protected override int HandleSeriesControlsLocation(int y)
        {
            return y;
        }
        /// <summary>
        /// The source controls are hidden as well, so y again passes through unchanged.
        /// </summary>
        protected override int HandleSourceControlsLocation(int y)
        {
            return y;
        }

        /// <summary>
        /// Controls are copied to a list and the collection is cleared before disposing them;
        /// disposing during the foreach would remove them from grpParameters.Controls while it is
        /// being enumerated.
        /// </summary>
        protected override void InitGrpParameters()
        {
            List<Control> lstControlToRemove = new List<Control>();
            foreach (Control control in grpParameters.Controls)
            {
                lstControlToRemove.Add(control);
            }
            grpParameters.Controls.Clear();

            foreach (Control control in lstControlToRemove)
            {
                control.Dispose();
            }

            int y = 10;
            for (int i = 0; i < _customIndicatorStrategyInfo.LstParams.Count; i++)
            {
                if (string.Equals(_customIndicatorStrategyInfo.LstParams[i].Name, "Series", StringComparison.CurrentCultureIgnoreCase))
                    break;
                AddNewParameter(y, _customIndicatorStrategyInfo.LstParams[i].Name,
                    _customIndicatorStrategyInfo.LstParams[i].MaxValue,
                    _customIndicatorStrategyInfo.LstParams[i].MinValue,
                    _customIndicatorStrategyInfo.LstParams[i].Value,
                    _customIndicatorStrategyInfo.LstParams[i].DataType == IndicatorParameter.ParameterType.Decimal);
                // The next row starts at the group's current height, which assumes AddNewParameter
                // grows grpParameters for each row it adds.
                y = grpParameters.Height;
            }

            // A delay of 0 to 9 selects that cmboValue index directly; a delay of 10 or more, such
            // as 25, selects the last item and puts 25 into cmboDelay.
            if (this._customIndicatorStrategyInfo.CandleDelay < 10)
            {
                this.cmboValue.SelectedIndex = _customIndicatorStrategyInfo.CandleDelay;
            }
            else
            {
                int lastIndex = this.cmboValue.Items.Count - 1;
                this.cmboValue.SelectedIndex = lastIndex;
                this.cmboDelay.NumValue = _customIndicatorStrategyInfo.CandleDelay;
            }
        }

        /// <summary>
        /// Hides the same five controls as the constructor again each time the base dialog calls
        /// this.
        /// </summary>
        protected override void HandleSeriesAndSourceParameters()
        {
            this.lblSource.Visible = false;
            this.txtSource.Visible = false;
            this.btnEditSource.Visible = false;
            this.lblSeries.Visible = false;
            this.cmboSeries.Visible = false;
        }


        /// <summary>
        /// A new CustomIndicatorStrategyInfo is built from the item's Tag rather than using the Tag
        /// itself, so choosing another indicator starts from that entry's stored values.
        /// </summary>
        protected override void cmboIndicators_SelectedIndexChanged(object sender, EventArgs e)
        {
            var itemTag = (CustomIndicatorStrategyInfo)((CustomListBoxItem)(this.cmboIndicators.SelectedItem)).Tag;
            this._customIndicatorStrategyInfo = new CustomIndicatorStrategyInfo(itemTag);
            UpdateSeriesSettings();
        }

        /// <summary>
        /// Left empty because btnEditSource is never shown in this dialog.
        /// </summary>
        protected override void btnEditSource_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// The combo loses 90 px to make room for the 80 px button plus a 10 px gap, and the button
        /// sits 2 px below the combo's top.
        /// </summary>
        protected override void AddExtraControls()
        {
            cmboIndicators.Width -= 90;

            CustomButton btnEditCustomIndicator = new CustomButton();
            btnEditCustomIndicator.Size = new Size(80, 22);
            btnEditCustomIndicator.Location = new Point(cmboIndicators.Right + 10, cmboIndicators.Top + 2);
            btnEditCustomIndicator.NonResizableFont = true;
            btnEditCustomIndicator.Click += btnEditCustomIndicator_Click;
            btnEditCustomIndicator.Text = "wordEdit".ArabizingFormText(31);

            this.Controls.Add(btnEditCustomIndicator);
        }

        /// <summary>
        /// If the management dialog leaves no server indicators, this dialog closes with Cancel.
        /// Otherwise LoadIndicators reselects the indicator matching the working copy's
        /// ServerUniqueID, or the first one if that indicator is gone.
        /// </summary>
        void btnEditCustomIndicator_Click(object sender, EventArgs e)
        {
            ManageUploadedCustomIndicatorsAsStrategyDialog dialog = new ManageUploadedCustomIndicatorsAsStrategyDialog();
            dialog.ShowDialog(this);

            if (CustomIndicatorAsStrategyService.Instance.GetAllServerCustomIndicatorStrategy().Count == 0)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Close();
            }
            else
            {
                LoadIndicators();
            }
        }
    }
}
