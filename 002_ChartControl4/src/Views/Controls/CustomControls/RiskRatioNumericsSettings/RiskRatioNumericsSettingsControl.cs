/*
 * A user control edits a wrapped object's account size and risk value through reflection and lets
 * the user switch the risk value between a percent unit and a money unit. The constructor builds
 * two numeric editors and a unit combo box and caches property lookups. SetProperties must then be
 * called to load the values, fill the combo and attach its change handler. Edits in either editor
 * are relayed through SettingsChanged, and a unit switch converts the current value, clamps it to
 * the new unit's range and writes both type and value back to the object.
 */
namespace ChartControl4.Views.Controls.CustomControls.RiskRatioNumericsSettings
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Reflection;
  using System.Windows.Forms;

  using ChartControl4.Views.Controls.CustomControls;
  using ChartControl4.Views.Controls.CustomControls.NumericsSettings;

  using Common;
  using FenvoVo.CustomControls;
  using FenvoVo.CustomControls.ComboBox;
  using TickerChartLib;
  using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
  using ObtaRia;

  public class RiskRatioNumericsSettingsControl : UserControl
  {
    public delegate void SettingsChangedEventHandler(object sender, string propertyName);
    /// <summary>
    /// Raised with the inner editor as sender and its PropertyName, either "AccountSize" or
    /// "RiskRatioValue", so listeners can tell which value changed.
    /// </summary>
    public event SettingsChangedEventHandler SettingsChanged;

    private BaseObject localRiskRatioObject;
    /// <summary>
    /// riskTypeValuePropInfo points at "AccountSize", not at the risk type. A property the object
    /// lacks yields null here and fails only when it is later read or written.
    /// </summary>
    private PropertyInfo riskTypeValuePropInfo, riskRatioValuePropInfo, riskRatioTypePropInfo;

    private string accountPositionTitle, riskValueTitle;

    // Forms Designer controls
    private NumericsSettingsControl numAccountSize, numRiskRatio;
    private CustomComboBox cmboRiskRatioValueType;
    /// <summary>
    /// Holds the index of the unit that is not currently selected, so a selection is converted only
    /// when it moves to the other unit. Re-selecting the active unit returns early.
    /// </summary>
    private int comboLastSelectedIndex;
    private IContainer components;

    public RiskRatioNumericsSettingsControl(BaseObject baseObject)
    {
      this.accountPositionTitle = ConversionUtils.ToString("Account Position".ArabizingFormText(105));
      this.riskValueTitle = ConversionUtils.ToString("Risk Value".ArabizingFormText(106));

      InitializeComponent();
      InitDesigner();
      SetControlsDirection();
      // The object is stored after layout, so nothing in InitDesigner or SetControlsDirection may
      // touch it.
      localRiskRatioObject = baseObject;
      riskTypeValuePropInfo = localRiskRatioObject.GetType().GetProperty("AccountSize");
      riskRatioValuePropInfo = localRiskRatioObject.GetType().GetProperty("RiskRatioValue");
      riskRatioTypePropInfo = localRiskRatioObject.GetType().GetProperty("RiskRatioType");
    }

    #region Designer
    private void InitializeComponent()
    {
      this.components = new Container();
      this.AutoScaleMode = AutoScaleMode.None;
      this.Size = new Size(260, 70);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
      {
        this.components.Dispose();
      }

      base.Dispose(disposing);
    }

    private void InitDesigner()
    {
      int left = 0, top = 0;
      // With the 70-pixel height each row is 35 pixels, and every control is centred vertically in
      // its row.
      int rowHeight = this.Height / 2;

      numAccountSize = new NumericsSettingsControl();
      numAccountSize.Width = 180;
      numAccountSize.Title = this.accountPositionTitle;
      numAccountSize.BackColor = Color.Transparent;
      numAccountSize.Location = new Point(left, top + (rowHeight / 2) - (numAccountSize.Height / 2));
      numAccountSize.Font = ObtaRia.Main.CurrentTheme.NormalNumberFont.NonResizableFont;
      numAccountSize.SettingsChanged += this.NumAccountSize_SettingsChanged;

      top += rowHeight;

      numRiskRatio = new NumericsSettingsControl();
      numRiskRatio.Width = 180;
      numRiskRatio.Title = this.riskValueTitle;
      numRiskRatio.BackColor = Color.Transparent;
      numRiskRatio.Location = new Point(left, top + (rowHeight / 2) - (numRiskRatio.Height / 2));
      numRiskRatio.Font = ObtaRia.Main.CurrentTheme.NormalNumberFont.NonResizableFont;
      numRiskRatio.SettingsChanged += this.NumRiskValue_SettingsChanged;

      cmboRiskRatioValueType = new CustomComboBox(null);
      cmboRiskRatioValueType.Size = new Size(70, 25);
      // The combo sits 2 pixels right of the risk editor, at x = 182, and 1 pixel above centre.
      cmboRiskRatioValueType.Location = new Point(numRiskRatio.Right + 2, top + (rowHeight / 2) - (cmboRiskRatioValueType.Height / 2) - 1);

      this.Controls.Add(numAccountSize);
      this.Controls.Add(numRiskRatio);
      this.Controls.Add(cmboRiskRatioValueType);
    }

    private void SetControlsDirection()
    {
      if (GlobalFlags.IsArabic)
      {
        // Mirrors each left edge across the control's width for right-to-left layout. For example,
        // the account editor moves to 260 - 180 - 0 = 80 and the combo to 260 - 70 - 182 = 8. This
        // needs the positions set by InitDesigner, so it must run after it.
        this.numAccountSize.Left = this.Width - this.numAccountSize.Width - this.numAccountSize.Left;
        this.numRiskRatio.Left = this.Width - this.numRiskRatio.Width - this.numRiskRatio.Left;
        this.cmboRiskRatioValueType.Left = this.Width - this.cmboRiskRatioValueType.Width - this.cmboRiskRatioValueType.Left;
      }
    }

    private void FillAvailableRiskValueOptions(CustomComboBox cmb)
    {
      cmb.Items.Add("%");
      cmb.Items.Add("$".ArabizingFormText(111));

      // If the stored type matches neither constant, no item is selected and
      // comboLastSelectedIndex keeps its previous value.
      string riskRatioType = ObjectUtils.GetPropertyValue(localRiskRatioObject, "RiskRatioType").ToString();
      if (riskRatioType == RiskRatioTypes.PERCENT)
      {
        cmboRiskRatioValueType.SelectedIndex = 0;
        comboLastSelectedIndex = 1;
      }

      if (riskRatioType == RiskRatioTypes.MONEY)
      {
        cmboRiskRatioValueType.SelectedIndex = 1;
        comboLastSelectedIndex = 0;
      }

      // The handler is attached only after the initial selection, so loading the stored unit never
      // triggers a value conversion.
      this.cmboRiskRatioValueType.ComboBox_SelectedIndexChanged += this.CmboRisk_ComboBox_SelectedIndexChanged;
    }

    #endregion

    public void SetProperties()
    {
      this.numAccountSize.PropertyName = "AccountSize";
      this.numAccountSize.MinValue = 1;
      this.numAccountSize.MaxValue = int.MaxValue;
      // Values go through string and then decimal conversion, so any numeric property type is
      // accepted.
      this.numAccountSize.NumValue = ConversionUtils.ToDecimal(ConversionUtils.ToString(this.riskTypeValuePropInfo.GetValue(localRiskRatioObject, null)));
      
      this.numRiskRatio.PropertyName = "RiskRatioValue";
      this.numRiskRatio.MinValue = 1;
      this.numRiskRatio.MaxValue = int.MaxValue;
      this.numRiskRatio.NumValue = ConversionUtils.ToDecimal(ConversionUtils.ToString(this.riskRatioValuePropInfo.GetValue(localRiskRatioObject, null)));

      this.numRiskRatio.BackColor = Color.Transparent;
      this.FillAvailableRiskValueOptions(this.cmboRiskRatioValueType);

      // The risk cap follows the unit: 100 for percent and the account size for money.
      if (cmboRiskRatioValueType.SelectedIndex == 0)
      {
        numRiskRatio.MaxValue = 100;
      }

      if (cmboRiskRatioValueType.SelectedIndex == 1)
      {
        numRiskRatio.MaxValue = numAccountSize.NumValue;
      }

    }

    #region Events
    private void NumAccountSize_SettingsChanged(object sender, string propertyName)
    {
      // In money mode the risk cap tracks the account size. This method only moves the cap and
      // does not rewrite the current risk value.
      if (cmboRiskRatioValueType.SelectedIndex == 1)
      {
        numRiskRatio.MaxValue = numAccountSize.NumValue;
      }

      if (this.SettingsChanged != null)
      {
        this.SettingsChanged(this.numAccountSize, this.numAccountSize.PropertyName);
      }
    }

    private void NumRiskValue_SettingsChanged(object sender, string propertyName)
    {
      if (this.SettingsChanged != null)
      {
        this.SettingsChanged(this.numRiskRatio, this.numRiskRatio.PropertyName);
      }
    }

    private void CmboRisk_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      switch (this.cmboRiskRatioValueType.SelectedIndex)
      {
        case 0: // Select percent
          if (comboLastSelectedIndex != 0)
          {
            return;
          }
          // The combo index (0 for percent, 1 for money) is written as the new type before the
          // value is converted.
          this.riskRatioTypePropInfo.SetValue(localRiskRatioObject, ((CustomComboBox)sender).SelectedIndex, null);
          comboLastSelectedIndex = 1;
          // Converts money to percent as value / RiskRatioTypePercentValue * 100. For example, 250
          // against 5000 gives 5.
          double dPercentValue = ((double)numRiskRatio.NumValue / double.Parse(ObjectUtils.GetPropertyValue(localRiskRatioObject, "RiskRatioTypePercentValue").ToString()) * 100);

          numRiskRatio.MaxValue = 100;

          if (dPercentValue > 100)
          {
            dPercentValue = double.Parse(numRiskRatio.MaxValue.ToString());
          }

          if (dPercentValue < 1)
          {
            // Results below 1 are raised to MinValue, which SetProperties sets to 1.
            dPercentValue = (double)numRiskRatio.MinValue;
          }

          numRiskRatio.NumValue = (decimal)dPercentValue;
          // Convert.ChangeType coerces the decimal to the property's declared type before it is
          // written back.
          riskRatioValuePropInfo.SetValue(localRiskRatioObject, Convert.ChangeType(numRiskRatio.NumValue, riskRatioValuePropInfo.PropertyType), null);
          break;

        case 1: // Select money
          if (comboLastSelectedIndex != 1)
          {
            return;
          }
          this.riskRatioTypePropInfo.SetValue(localRiskRatioObject, ((CustomComboBox)sender).SelectedIndex, null);
          comboLastSelectedIndex = 0;
          // Converts percent to money as value * RiskRatioTypeMoneyValue / 100. For example, 5
          // against 5000 gives 250.
          double dDollarValue = ((double)numRiskRatio.NumValue * double.Parse(ObjectUtils.GetPropertyValue(localRiskRatioObject, "RiskRatioTypeMoneyValue").ToString())) / 100;

          numRiskRatio.MaxValue = numAccountSize.NumValue;

          // The money result is capped at the account size, which was just set as the new maximum.
          if (dDollarValue > (double)numRiskRatio.MaxValue)
          {
            dDollarValue = double.Parse(numRiskRatio.MaxValue.ToString());
          }

          if (dDollarValue < 1)
          {
            dDollarValue = (double)numRiskRatio.MinValue;
          }

          numRiskRatio.NumValue = (decimal)dDollarValue;
          riskRatioValuePropInfo.SetValue(localRiskRatioObject, Convert.ChangeType(numRiskRatio.NumValue, riskRatioValuePropInfo.PropertyType), null);
          break;
      }
    }
    #endregion
  }
}
