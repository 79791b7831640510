/*
 * Builds the editor row for one function parameter of a chart alert condition and reports edits
 * back as updated parameter info. The constructor stores the parameter info and calls BuildUI,
 * which picks child controls by ParamterType: a label, then indicator and series combo boxes,
 * numeric editors or read-only text boxes. Combo boxes and numeric editors call
 * FireEventFunctionParameterChanged. When a subscriber is attached, GetUpdatedParamInfo reads each
 * child back by name and type into _parameterInfo, which is then passed to
 * EventFunctionParameterChanged. Combo items and read-only text boxes keep a stored value apart
 * from the text they show.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using TickerChartLive.Services.TextTranslation;
using System.ComponentModel;
using Common;
using FenvoVo.CustomControls.ComboBox;
using System.Drawing;

namespace TickerChartLive.Views.Controls.Alerts
{
	public class ChartAlertConditionFunctionParameterControl: UserControl
	{
		/// <summary>
		/// Raised with the refreshed parameter info after a combo box selection or a numeric value
		/// changes.
		/// </summary>
		public delegate void FunctionParameterChanged(TickerChartLive_Properties.cls_FunctionParameterInfo paramInfo);
		private TickerChartLive_Properties.cls_FunctionParameterInfo _parameterInfo;
		private bool _showLabel;
		private int _numberOfDecimalPlace;
		private System.ComponentModel.IContainer components;

		public event ChartAlertConditionFunctionParameterControl.FunctionParameterChanged EventFunctionParameterChanged;

		/// <summary>
		/// parameterInfo must be non-null, and its Indicators and Series lists must be set for the
		/// types that read them, because BuildUI runs here and uses them. The style flags give
		/// double-buffered, fully user-painted drawing.
		/// </summary>
		public ChartAlertConditionFunctionParameterControl(TickerChartLive_Properties.cls_FunctionParameterInfo parameterInfo, bool showLabel, int numberOfDecimalPlace)
		{
			this._showLabel = true;
			base.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			this.InitializeComponent();
			this.BackColor = Color.Transparent;
			base.Size = new System.Drawing.Size(420, 34);
			this._parameterInfo = parameterInfo;
			this._showLabel = showLabel;
			this._numberOfDecimalPlace = numberOfDecimalPlace;
			this.BuildUI();
		}
		
		private void BuildUI()
		{
			// Each branch adds a label first and then its editors. Children are found again by
			// Name, so the names cmb_Indicator, cmb_Series, num_IndValue and num_Value decide what
			// GetUpdatedParamInfo writes.
			switch (this._parameterInfo.ParamterType)
			{
				case TickerChartLive_Properties.FunctionParamterType.IndSerEnum:
					this.Controls.Add(this.AddLabel(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Indicator:", 8)));
					// With a single indicator, a read-only text box takes the place of the combo
					// box. It keeps the name cmb_Indicator and stores the indicator name in Tag,
					// so GetUpdatedParamInfo still reads it.
					if (this._parameterInfo.Indicators.Count == 1)
					{
						this.Controls.Add(this.AddReadOnlyTextBox("cmb_Indicator", this._parameterInfo.IndicatorName, this._parameterInfo.IndicatorName));
					}
					else
					{
						CustomComboBox customComboBox = this.AddComboBox("cmb_Indicator");
						this.FillComboBox(customComboBox, this._parameterInfo.Indicators, this._parameterInfo.IndicatorName);
						this.Controls.Add(customComboBox);
					}
					// A series combo box appears only for two or more series. With exactly one
					// series nothing is added, and SeriesFullName keeps its given value.
					if (this._parameterInfo.Series.Count > 0 && this._parameterInfo.Series.Count > 1)
					{
						CustomComboBox customComboBox2 = this.AddComboBox("cmb_Series");
						this.FillComboBox(customComboBox2, this._parameterInfo.Series, this._parameterInfo.SeriesFullName);
						this.Controls.Add(customComboBox2);
						return;
					}
					return;
				case TickerChartLive_Properties.FunctionParamterType.IndSerNumEnum:
				{
					ControlCollection controls = base.Controls;
					string labelText;
					// When showLabel is false a label is still added, with null text.
					if (!this._showLabel)
					{
						labelText = null;
					}
					else
					{
						labelText = this._parameterInfo.Caption;
					}
					controls.Add(this.AddLabel(labelText));
					if (this._parameterInfo.Indicators.Count == 1)
					{
						string text = this._parameterInfo.IndicatorName;
						// Only the shown text is translated. Tag keeps the raw NONE, so
						// IndicatorName reads back unchanged.
						if (text == "NONE")
						{
							text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("NONE", 119);
						}
						this.Controls.Add(this.AddReadOnlyTextBox("cmb_Indicator", text, this._parameterInfo.IndicatorName));
					}
					else
					{
						CustomComboBox customComboBox3 = this.AddComboBox("cmb_Indicator");
						this.FillComboBox(customComboBox3, this._parameterInfo.Indicators, this._parameterInfo.IndicatorName);
						this.Controls.Add(customComboBox3);
					}
					// A numeric editor is added only when the parameter has no series at all. It
					// edits IndicatorValue, and because its name is num_IndValue, a change is written
					// back to IndicatorValue.
					if (this._parameterInfo.Series.Count > 0)
					{
						if (this._parameterInfo.Series.Count > 1)
						{
							CustomComboBox customComboBox4 = this.AddComboBox("cmb_Series");
							this.FillComboBox(customComboBox4, this._parameterInfo.Series, this._parameterInfo.SeriesFullName);
							this.Controls.Add(customComboBox4);
							return;
						}
					}
					else
					{
						// ParamterType is IndSerNumEnum in this branch, so the IntEnum test is
						// false and _numberOfDecimalPlace is used.
						this.Controls.Add(this.AddNumeric("num_IndValue", this._parameterInfo.MinValue, this._parameterInfo.MaxValue, this._parameterInfo.IndicatorValue, (this._parameterInfo.ParamterType != TickerChartLive_Properties.FunctionParamterType.IntEnum) ? this._numberOfDecimalPlace : 0));
					}
					return;
				}
				case TickerChartLive_Properties.FunctionParamterType.NumEnum:
				case TickerChartLive_Properties.FunctionParamterType.IntEnum:
					this.Controls.Add(this.AddLabel(this._parameterInfo.Caption));
					// IntEnum gets 0 decimal places and NumEnum uses _numberOfDecimalPlace. The
					// editor is named num_Value, so its changes go to NumericValue.
					this.Controls.Add(this.AddNumeric("num_Value", this._parameterInfo.MinValue, this._parameterInfo.MaxValue, this._parameterInfo.NumericValue, (this._parameterInfo.ParamterType != TickerChartLive_Properties.FunctionParamterType.IntEnum) ? this._numberOfDecimalPlace : 0));
					return;
				case TickerChartLive_Properties.FunctionParamterType.StringEnum:
					this.Controls.Add(this.AddLabel(this._parameterInfo.Caption));
					// StringEnum adds read-only boxes and at most one numeric editor. With no
					// indicator name it shows NumericValue as text. The names txt_value,
					// txt_ind_name and txt_ser_name match nothing in GetUpdatedParamInfo, so these
					// boxes never write back.
					if (string.IsNullOrEmpty(this._parameterInfo.IndicatorName))
					{
						this.Controls.Add(this.AddReadOnlyTextBox("txt_value", Common.ConversionUtils.ToString((double)this._parameterInfo.NumericValue), Common.ConversionUtils.ToString((double)this._parameterInfo.NumericValue)));
						return;
					}
					this.Controls.Add(this.AddReadOnlyTextBox("txt_ind_name", this._parameterInfo.IndicatorName, this._parameterInfo.IndicatorName));
					if (!string.IsNullOrEmpty(this._parameterInfo.SeriesBaseName))
					{
						// Shows the series base name but stores SeriesFullName in Tag.
						this.Controls.Add(this.AddReadOnlyTextBox("txt_ser_name", this._parameterInfo.SeriesBaseName, this._parameterInfo.SeriesFullName));
						return;
					}
					if (this._parameterInfo.IsIndicatorValueUsed)
					{
						this.Controls.Add(this.AddNumeric("num_IndValue", this._parameterInfo.MinValue, this._parameterInfo.MaxValue, this._parameterInfo.IndicatorValue, (this._parameterInfo.ParamterType != TickerChartLive_Properties.FunctionParamterType.IntEnum) ? this._numberOfDecimalPlace : 0));
						return;
					}
					return;
				default:
					return;
			}
		}
		
		private CustomLabel AddLabel(string caption)
		{
			return new CustomLabel
			{
				Location = new System.Drawing.Point(60, 8),
				AutoSize = true,
				TabStop = false,
				Text = caption
			};
		}

		private CustomComboBox AddComboBox(string name)
		{
			// Starts with no items and no selection. FillComboBox sets the items and the index
			// afterwards.
			CustomComboBox comboBox = new CustomComboBox(null)
			{
				BackColor = Color.Transparent,
				SelectedIndex = -1,
				SelectedItem = null,
				Name = name,
				Size = new System.Drawing.Size(109, 23),
				Location = new System.Drawing.Point(60, 5),
				TabIndex = 0
			};
			comboBox.NonResizableFont = true;
			comboBox.ComboBox_SelectedIndexChanged += FireEventFunctionParameterChanged;
			return comboBox;
		}
		
		private CustomNumericUpDown AddNumeric(string name, decimal minValue, decimal maxValue, decimal value, int decimalPlaces)
		{
			CustomNumericUpDown numericUpDown = new CustomNumericUpDown
			{
				BackColor = Color.Transparent,
				MinValue = minValue,
				MaxValue = maxValue,
				DecimalPlaces = decimalPlaces,
				Name = name,
				NumValue = value,
				Size = new System.Drawing.Size(108, 21),
				Location = new System.Drawing.Point(60, 6),
				TabIndex = 1
			};
			numericUpDown.ValueChanged += FireEventFunctionParameterChanged;
			return numericUpDown;
		}

		/// <summary>
		/// Read-only boxes get no change handler. Tag holds the value returned by GetControlValue,
		/// which may differ from Text.
		/// </summary>
		private CustomTextBox AddReadOnlyTextBox(string name, string text, string value)
		{
			return new CustomTextBox
			{
				BorderStyle = BorderStyle.None,
				Name = name,
				Text = text,
				Tag = value,
				Size = new System.Drawing.Size(108, 21),
				Location = new System.Drawing.Point(60, 6),
				TabIndex = 1,
				Readonly = true
			};
		}

		private void FireEventFunctionParameterChanged(object sender, EventArgs e)
		{
			// Without a subscriber the controls are not read back, so _parameterInfo keeps its
			// earlier values.
			if (this.EventFunctionParameterChanged != null)
			{
				this._parameterInfo = this.GetUpdatedParamInfo();
				this.EventFunctionParameterChanged(this._parameterInfo);
			}
		}
		
		private void FillComboBox(CustomComboBox cmboBox, List<string> lstValues, string selectedValue)
		{
			// Each item keeps the raw string as its value and has a separate display text. NONE
			// shows its translated text, and other strings pass through
			// InforceRightToLeftDirectionForArarbicString. The selected index is the last position
			// whose value equals selectedValue, or 0 when no value matches.
			cmboBox.Items.Clear();
			int selectedIndex = 0;
			for (int i = 0; i < lstValues.Count; i++)
			{
				if (selectedValue == lstValues[i])
				{
					selectedIndex = i;
				}
				if (lstValues[i] == "NONE")
				{
					cmboBox.Items.Add(new ExtendedComboBoxItem("NONE", TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("NONE", 119)));
				}
				else
				{
					cmboBox.Items.Add(new ExtendedComboBoxItem(lstValues[i], TextUtils.InforceRightToLeftDirectionForArarbicString(GlobalFlags.IsArabic, lstValues[i])));
				}
			}
			cmboBox.SelectedIndexWithoutEvetns = selectedIndex;
		}
		
		private void FillComboBox(CustomComboBox cmboBox, List<TickerChartLive_Properties.ChartSeriesInfo> lstSerieses, string seriesFullName)
		{
			cmboBox.Items.Clear();
			int selectedIndex = 0;
			for (int i = 0; i < lstSerieses.Count; i++)
			{
				TickerChartLive_Properties.ChartSeriesInfo chartSeriesInfo = lstSerieses[i];
				if (seriesFullName == chartSeriesInfo.SeriesFullName)
				{
					selectedIndex = i;
				}
				// The item value is SeriesFullName and the item text is SeriesBaseName.
				// GetUpdatedParamInfo reads both back into the parameter.
				cmboBox.Items.Add(new ExtendedComboBoxItem(chartSeriesInfo.SeriesFullName, chartSeriesInfo.SeriesBaseName));
			}
			cmboBox.SelectedIndexWithoutEvetns = selectedIndex;
		}
		
		private TickerChartLive_Properties.cls_FunctionParameterInfo GetUpdatedParamInfo()
		{
			// Labels are skipped. cmb_Indicator may be a combo box or a read-only text box, and
			// either is read through GetControlValue. A numeric editor named num_IndValue updates
			// IndicatorValue, any other numeric editor updates NumericValue, and other text boxes
			// are ignored. Values are written into _parameterInfo itself, which is also returned.
			for (int i = 0; i < this.Controls.Count; i++)
			{
				if (!(this.Controls[i] is CustomLabel))
				{
					if (this.Controls[i].Name == "cmb_Indicator")
					{
						this._parameterInfo.IndicatorName = this.GetControlValue(this.Controls[i]);
					}
					else
					{
						if (this.Controls[i].Name == "cmb_Series")
						{
							this._parameterInfo.SeriesBaseName = this.GetControlText(this.Controls[i]);
							this._parameterInfo.SeriesFullName = this.GetControlValue(this.Controls[i]);
						}
						else
						{
							if (this.Controls[i] is CustomNumericUpDown)
							{
								if (this.Controls[i].Name == "num_IndValue")
								{
									this._parameterInfo.IndicatorValue = ((CustomNumericUpDown)this.Controls[i]).NumValue;
								}
								else
								{
									this._parameterInfo.NumericValue = ((CustomNumericUpDown)this.Controls[i]).NumValue;
								}
							}
						}
					}
				}
			}
			return this._parameterInfo;
		}
		
		private string GetControlValue(Control ctrl)
		{
			// A combo box gives its selected ExtendedComboBoxItem's ItemValue, a text box gives
			// its Tag as a string, and any other control gives null.
			if (ctrl is CustomComboBox)
			{
				return ((ExtendedComboBoxItem)((CustomComboBox)ctrl).SelectedItem).ItemValue;
			}
			if (ctrl is CustomTextBox)
			{
				return Common.ConversionUtils.ToString(ctrl.Tag);
			}
			return null;
		}

		private string GetControlText(Control ctrl)
		{
			// Same lookup as GetControlValue, but it returns the display text: ItemText for a
			// combo box and Text for a text box.
			if (ctrl is CustomComboBox)
			{
				return ((ExtendedComboBoxItem)((CustomComboBox)ctrl).SelectedItem).ItemText;
			}
			if (ctrl is CustomTextBox)
			{
				return ((CustomTextBox)ctrl).Text;
			}
			return null;
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			base.AutoScaleMode = AutoScaleMode.Font;
		}
	}
}
