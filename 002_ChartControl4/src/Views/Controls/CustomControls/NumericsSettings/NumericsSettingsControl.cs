namespace ChartControl4.Views.Controls.CustomControls.NumericsSettings
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;

  using ChartControl4.Views.Dialogs.TechnicalDrawings;

  using Common;
  using FenvoVo.CustomControls;
  using ObtaRia;

  /// <name>NumericsSettingsControl</name>
  /// <summary>Chart Control numerics settings control.</summary>
  public class NumericsSettingsControl : UserControl
  {
    /// <summary>Delegate.</summary>
    /// <param name="sender">The sender control.</param>
    /// <param name="propertyName">The property name.</param> 
    public delegate void SettingsChangedEventHandler(object sender, string propertyName);

    /// <summary>Setting changed event handler.</summary>
    public event SettingsChangedEventHandler SettingsChanged;

    /// <summary>
    /// Only a tag that is handed back through SettingsChanged. The control itself never uses it.
    /// </summary>
    private string propertyName;

    // Forms designer controls
    private CustomLabel lblTitle;
    private TechnicalDrawingNumericEditor numeric;
    private IContainer components;

    #region Properties
    /// <summary>Gets or sets the name of the property that is being affected by the control.</summary>
    /// <value>The name of the property that is being affected by the control.</value>
    public string PropertyName
    {
      get
      {
        return this.propertyName;
      }

      set
      {
        this.propertyName = value;
      }
    }

    /// <summary>Gets or sets the num value.</summary>
    public decimal NumValue
    {
      get
      {
        return numeric.NumValue; 
      }

      set
      {
        numeric.NumValue = value;
      }
    }

    /// <summary>Gets or sets the max value.</summary>
    public decimal MaxValue
    {
      get
      {
        return numeric.MaxValue;
      }

      set
      {
        numeric.MaxValue = value;
      }
    }

    /// <summary>Gets or sets the min value.</summary>
    public decimal MinValue
    {
      get
      {
        return numeric.MinValue;
      }

      set
      {
        this.numeric.MinValue = value;
      }
    }

    /// <summary>Gets or sets the set factor.</summary>
    public decimal SetFactor
    {
      get
      {
        return numeric.SetFactor;
      }

      set
      {
        numeric.SetFactor = value;
      }
    }

    /// <summary>Set the label text.</summary>
    /// <value>The label text.</value>
    public string Title
    {
      set
      {
        lblTitle.Text = value;
      }
    }
    #endregion

    public NumericsSettingsControl()
    {
      InitializeComponent();
      InitDesigner();
    }

    #region Designer
    private void InitializeComponent()
    {
      this.components = new Container();
      this.AutoScaleMode = AutoScaleMode.None;
      this.Size = new Size(240, 37);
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
      // lblTitle
      this.lblTitle = new CustomLabel();
      this.lblTitle.AutoSize = true;
      this.lblTitle.FontMapper = Main.CurrentTheme.NormalFont;
      this.lblTitle.NonResizableFont = true;
      this.lblTitle.SizeChanged += this.LblTitle_SizeChanged;

      // numeric
      numeric = new TechnicalDrawingNumericEditor();
      numeric.BackColor = Color.Transparent;
      numeric.Size = new Size(70, 24);
      numeric.Font = ObtaRia.Main.CurrentTheme.NormalNumberFont.NonResizableFont;
      numeric.DecimalPlaces = 0;
      numeric.ValueChanged += this.Numeric_ValueChanged;
      // The editor is placed on the right edge and centred vertically. The title label sits on the
      // left.
      numeric.Location = new Point(this.Width - numeric.Width, (this.Height / 2) - (numeric.Height / 2));

      this.Controls.Add(this.lblTitle);
      this.Controls.Add(this.numeric);
    }

    private void LblTitle_SizeChanged(object sender, EventArgs e)
    {
      // AutoSize labels change size when Title is set. The layout is redone then, so a title of
      // any length keeps the label and editor aligned and mirrored.
      lblTitle.Location = new Point(0, (this.Height / 2) - (lblTitle.Height / 2) + 3);
      this.numeric.Location = new Point(this.Width - numeric.Width, (this.Height / 2) - (this.numeric.Height / 2));

      this.SetControlsDirection();
    }

    private void SetControlsDirection()
    {
      if (GlobalFlags.IsArabic)
      {
        this.lblTitle.Left = this.Width - this.lblTitle.Width;
        // Mirrors the editor's offset across the control's width for right-to-left display. The
        // label is pushed to the right edge.
        this.numeric.Left = this.Width - this.numeric.Width - this.numeric.Left;
      }
    }
    #endregion

    /// <summary>Sets the control properties.</summary>
    /// <param name="tag">The chart tag.</param>
    /// <param name="valueWithoutFactor">The value without factor.</param>
    public void SetProperties(decimal[] tag, decimal valueWithoutFactor)
    {
      this.numeric.MinValue = tag[0];
      this.numeric.MaxValue = tag[1];

      decimal unit = 1;

      if (tag.Length > 2)
      {
        unit = tag[2];
      }

      // The shown value is the raw value multiplied by the unit. For example, a raw 0.5 with unit
      // 100 shows as 50. The same unit is stored as GetFactor.
      this.numeric.NumValue = valueWithoutFactor * unit;

      this.numeric.GetFactor = unit;

      if (tag.Length > 3)
      {
        this.numeric.SetFactor = tag[3];
      }
    }

    #region Events
    private void Numeric_ValueChanged(object sender, EventArgs e)
    {
      if (SettingsChanged != null)
      {
        this.SettingsChanged(this, this.PropertyName);
      }
    }
    #endregion
  }
}
