/*
 * Shows one split level as a row holding a value text box, a line style preview and a remove
 * button. It raises events for value edits, for line style changes and for removal, and does not
 * update the level itself. The host sets the value through SplitValue, using the formatting
 * delegate given at construction. The host also sets line styles through SetProperties or the
 * pass-through properties, and reads them back the same way when the events fire.
 */
using RalreVel.TickerDrawing.TechnicalDrawing;
namespace ChartControl4.Views.Controls.CustomControls.SplitSettings
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  using ChartControl4.Views.Controls.CustomControls.CustomPreviewLineSettingsControl;
  using Common;
  using TickerChartLib;
  using FenvoVo.CustomControls.CustomFlatButton;

  public class RemoveSplitSettingsControl : UserControl
  {
    private float localSplitValueInPercent;
    private float originalSplitValueInPercent;
    /// <summary>
    /// Used by the SplitValue setter to turn the value into text, so it must be non-null.
    /// </summary>
    private DelegateFormatDoubleValue localDelegateFormat;

    // Forms Designer controls
    public FenvoVo.CustomControls.CustomTextBox txtValue;
    private PreviewLineSettingsControl LineSettings;
    private CustomFlatButton RemoveSplitButton;
    private IContainer components;

    // Events
    public event SplitSettingsUpdatedEventHandler SplitSettingsColorsUpdated;
    public event SplitSettingsUpdatedEventHandler SplitSettingsUpdated;
    public event SplitSettingsUpdatedEventHandler SplitSettingsRemoved;

    public delegate string DelegateFormatDoubleValue(double value);

    public delegate void SplitSettingsUpdatedEventHandler(object sender);

    /// <summary>
    /// Along with the next three properties, reads and writes straight through to the line settings
    /// control.
    /// </summary>
    public int LineAlpha
    {
      get
      {
        return LineSettings.ColorOpacity;
      }

      set
      {
        LineSettings.ColorOpacity = value;
      }
    }

    public Color LineColor
    {
      get
      {
        return LineSettings.Color;
      }

      set
      {
        LineSettings.Color = value;
      }
    }

    public int LineSize
    {
      get
      {
        return LineSettings.LineSize;
      }

      set
      {
        LineSettings.LineSize = value;
      }
    }

    public int LinePattern
    {
      get
      {
        return LineSettings.LinePattern;
      }

      set
      {
        LineSettings.LinePattern = value;
      }
    }

    public float SplitValue
    {
      get
      {
        // When the stored float's text fails the numeric check, the box is cleared and NaN is
        // returned instead.
        if (!ConversionUtils.IsNumeric(localSplitValueInPercent.ToString()))
        {
          txtValue.Text = string.Empty;
          return float.NaN;
        }

        return localSplitValueInPercent;
      }

      set
      {
        // Setting a value shows the line settings and rewrites the box text through the delegate.
        // No event is raised.
        localSplitValueInPercent = value;
        LineSettings.Visible = true;
        txtValue.Text = localDelegateFormat(value);
      }
    }

    public float OriginalSplitValue
    {
      get
      {
        return originalSplitValueInPercent;
      }

      set
      {
        originalSplitValueInPercent = value;
      }
    }

    public RemoveSplitSettingsControl(DelegateFormatDoubleValue delegateFormatDoubleValue)
    {
      // The delegate is stored first, before any setup code could use it.
      localDelegateFormat = delegateFormatDoubleValue;

      InitializeComponent(); // Forms Designer
      InitDesigner(); // Manually
      // Text is set after InitDesigner has created the button, and direction is applied last so it
      // mirrors the final positions.
      SetControlsText(); // Translate design
      SetControlsDirection();
    }

    #region Designer
    private void InitializeComponent()
    {
      components = new Container();
      AutoScaleMode = AutoScaleMode.None;
      Size = new Size(277, 40);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    private void InitDesigner()
    {
      BackColor = Color.Transparent;

      // txt value
      txtValue = new FenvoVo.CustomControls.CustomTextBox();
      txtValue.BackColor = Color.Transparent;
      txtValue.HideSelection = true;
      // With a height of 40, the box is centred vertically and then shifted down 2 pixels. The
      // line preview starts 20 pixels right of its 85-pixel width, at x = 105.
      txtValue.Location = new Point(0, (Height / 2) - (txtValue.Height / 2) + 2);
      txtValue.SelectedText = "";
      txtValue.SelectionLength = 0;
      txtValue.SelectionStart = 0;
      txtValue.Size = new Size(85, 22);
      txtValue.NonResizableFont = true;
      txtValue.Leave += this.TxtValue_Leave;
      txtValue.InnerTextBox.KeyUp += this.InnerTextBox_KeyUp;

      // Line preview + settings
      LineSettings = new PreviewLineSettingsControl();
      LineSettings.Location = new Point(txtValue.Right + 20, (Height / 2) - (LineSettings.Height / 2) + 1);
      LineSettings.ShowTransparency = false;
      LineSettings.PreviewLineSettingsChanged += new PreviewLineSettingsControl.PreviewLineSettingsEventHandler(this.PreviewLineSettingsControl_PreviewLineSettingsChanged);

      // Remove Button
      RemoveSplitButton = new CustomFlatButton();
      RemoveSplitButton.Location = new Point(LineSettings.Right + 20, (Height / 2) - (RemoveSplitButton.Height / 2) + 1);
      RemoveSplitButton.Size = new Size(70, 22);
      RemoveSplitButton.NonResizableFont = true;
      RemoveSplitButton.Button_BorderColor_Hover = Color.Transparent;
      RemoveSplitButton.Button_BorderColor_Idle = Color.Transparent;
      RemoveSplitButton.Button_Image_Idle = ObtaRia.Main.CurrentTheme.Chart_DrawingProperties_Remove_Level_Image;
      RemoveSplitButton.Click += new EventHandler(this.RemoveSplitButton_Click);

      this.Controls.Add(txtValue);
      this.Controls.Add(LineSettings);
      this.Controls.Add(RemoveSplitButton);
    }
    #region Controls
    private void SetControlsText()
    {
      RemoveSplitButton.Text = "Remove".ArabizingFormText(49);
    }

    private void SetControlsDirection()
    {
      if (GlobalFlags.IsArabic)
      {
        txtValue.Left = Width - txtValue.Width;
        // Mirrors positions as Width - width - left. The text box is instead placed flush right.
        LineSettings.Left = Width - LineSettings.Width - LineSettings.Left;
        RemoveSplitButton.Left = Width - RemoveSplitButton.Width - RemoveSplitButton.Left;
      }
    }
    #endregion
    #endregion

    #region Methods

    public void SetProperties(PenMapper propertyLinePen)
    {
      int lineType = 0;
      // Maps the dash style to a pattern index from 0 to 4. Any other style, such as Custom, keeps
      // index 0, the same as Solid.
      switch (propertyLinePen.DashStyle)
      {
        case System.Drawing.Drawing2D.DashStyle.Solid:
          lineType = 0;
          break;
        case System.Drawing.Drawing2D.DashStyle.Dash:
          lineType = 1;
          break;
        case System.Drawing.Drawing2D.DashStyle.Dot:
          lineType = 2;
          break;
        case System.Drawing.Drawing2D.DashStyle.DashDot:
          lineType = 3;
          break;
        case System.Drawing.Drawing2D.DashStyle.DashDotDot:
          lineType = 4;
          break;
      }

      LineSettings.Color = propertyLinePen.Color;
      LineSettings.LineSize = propertyLinePen.Width;
      LineSettings.LinePattern = lineType;
    }
    #endregion

    #region Events
    private void TxtValue_Leave(object sender, EventArgs e)
    {
      try
      {
        // Empty or non-numeric text is ignored and left in the box as typed.
        if (string.IsNullOrEmpty(txtValue.Text) ||
            !ConversionUtils.IsNumeric(txtValue.Text))
        {
          return;
        }

        // The event fires only when the number differs from the stored value. The stored value is
        // not changed here, and the new text stays in the public txtValue for the handler to read.
        if (ConversionUtils.ToFloat(txtValue.Text) != localSplitValueInPercent)
        {
          if (SplitSettingsUpdated != null)
          {
            SplitSettingsUpdated(this);
          }
        }
      }
      catch (Exception)
      {
        // If any step throws, the box is restored to the stored value.
        txtValue.Text = ConversionUtils.ToString(localSplitValueInPercent);
      }
    }

    private void InnerTextBox_KeyUp(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Enter)
      {
        try
        {
          // Enter commits the trimmed text and moves the caret to its end. If the conversion
          // throws, the text is restored through SplitValue, which clears it when the stored value
          // is not numeric.
          float newSplitValue = ConversionUtils.ToFloat(txtValue.Text.Trim());
          txtValue.Text = txtValue.Text.Trim();
          txtValue.SelectionStart = txtValue.Text.Length;

          if (newSplitValue != localSplitValueInPercent)
          {
            if (SplitSettingsUpdated != null)
            {
              SplitSettingsUpdated(this);
            }
          }
        }
        catch (Exception)
        {
          txtValue.Text = ConversionUtils.ToString(SplitValue);
        }
      }
    }

    private void PreviewLineSettingsControl_PreviewLineSettingsChanged()
    {
      if (SplitSettingsColorsUpdated != null)
      {
        SplitSettingsColorsUpdated(this);
      }
    }

    private void RemoveSplitButton_Click(object sender, EventArgs e)
    {
      if (SplitSettingsRemoved != null)
      {
        this.SplitSettingsRemoved(this);
      }
    }
    #endregion
  }
}
