/*
 * Shows a calendar popup made of a DateViewArea grid under a header with previous and next buttons
 * and a clickable title. The grid keeps two dates: CurrentDate, the selected value, and ViewDate,
 * the period on screen. It also has a mode of days, months or years. Clicking the title cycles the
 * mode. The buttons move ViewDate by one month, one year or eight years according to the mode. The
 * title text is rebuilt from ViewDate and the mode whenever either changes. A selection in the
 * grid is re-raised as this control's DateChanged.
 */
using Common;

using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using ObtaRia;

namespace FenvoVo.CustomControls.DatePicker
{
  public class DatePickerDropDown : UserControl, IPainter
  {
    internal FenvoVo.CustomControls.CustomFlatButton.CustomFlatButton btnPerviousMonth;

    internal FenvoVo.CustomControls.CustomFlatButton.CustomFlatButton btnNextMonth;

    internal CustomLabel lblTitle;

    internal DateViewArea DateViewArea1;

    private Color _InnerColor;

    private Color _OuterBorderColor;

    private FontMapper _TitleFont;

    private Color _TitleForeColor;

    /// <summary>
    /// Backing delegate for DateChanged; it is raised only from DateViewArea1_DateChanged.
    /// </summary>
    private EventHandler DateChangedEvent;

    private FontMapper _TitleCharFont;

    public event EventHandler DateChanged
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        this.DateChangedEvent = (EventHandler)Delegate.Combine(this.DateChangedEvent, value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        this.DateChangedEvent = (EventHandler)Delegate.Remove(this.DateChangedEvent, value);
      }
    }

    public DateTime CurrentDate
    {
      get
      {
        return this.DateViewArea1.CurrentDate;
      }
      set
      {
        this.DateViewArea1.CurrentDate = value;
      }
    }

    /// <summary>
    /// Write-only; besides setting the grid's date it refreshes the title, because the shown period
    /// may change.
    /// </summary>
    public DateTime CurrentDateNoEvent
    {
      set
      {
        this.DateViewArea1.CurrentDateNoEvent = value;
        this.UpdateLabel();
      }
    }

    public DatePickerDropDown()
    {
      this._InnerColor = Main.CurrentTheme.DatePicker_BackColor;
      this._OuterBorderColor = Main.CurrentTheme.DatePicker_BorderColor;
      this._TitleFont = Main.CurrentTheme.SmallAlwaysEnglishFont;
      this._TitleForeColor = Main.CurrentTheme.DatePicker_ForeColor;
      this._TitleCharFont = Main.CurrentTheme.SmallAlwaysEnglishFont;
      this.InitDesigner();
      // Centers the title horizontally. With the designer width 308 and label width 47, X = 154 -
      // 23.5, truncated to 130.
      this.lblTitle.Location = new Point((int)(this.Width / 2.0 - this.lblTitle.Width / 2.0), this.lblTitle.Location.Y);
      this.btnNextMonth.Button_Image_Idle = Main.CurrentTheme.DatePicker_Calender_NextImage;
      this.btnPerviousMonth.Button_Image_Idle = Main.CurrentTheme.DatePicker_Calender_PrevImage;
      this.DateViewArea1.BackColor = Main.CurrentTheme.DatePicker_Calender_BackColor;
      base.BackColor = Main.CurrentTheme.ColorPicker_BackColor;
      base.ForeColor = Main.CurrentTheme.DatePicker_ForeColor;
    }

    /// <summary>
    /// Reads always return the theme's non-resizable title font. An assigned value is stored on the
    /// base control but is not what this getter returns.
    /// </summary>
    public override Font Font
    {
      get
      {
        return this._TitleCharFont.NonResizableFont;
      }
      set
      {
        base.Font = value;
      }
    }

    private void InitDesigner()
    {
      this.btnPerviousMonth = new FenvoVo.CustomControls.CustomFlatButton.CustomFlatButton();
      this.btnPerviousMonth.Click += new EventHandler(this.btnPerviousMonth_Click);
      this.btnNextMonth = new FenvoVo.CustomControls.CustomFlatButton.CustomFlatButton();
      this.btnNextMonth.Click += new EventHandler(this.btnNextMonth_Click);
      this.lblTitle = new FenvoVo.CustomControls.CustomLabel();
      this.DateViewArea1 = new FenvoVo.CustomControls.DatePicker.DateViewArea();
      this.DateViewArea1.DateChanged += new EventHandler(this.DateViewArea1_DateChanged);
      this.DateViewArea1.ViewDateChanged += new EventHandler(this.DateViewArea1_ViewDateChanged);
      this.DateViewArea1.ViewModeChanged += new EventHandler(this.DateViewArea1_ViewModeChanged);
      base.SuspendLayout();
      this.btnPerviousMonth.Location = new System.Drawing.Point(3, 2);
      this.btnPerviousMonth.Size = new System.Drawing.Size(32, 23);
      this.btnPerviousMonth.Button_BorderColor_Idle = Color.Transparent;
      this.btnPerviousMonth.Button_BorderColor_Hover = Color.Transparent;
      this.btnPerviousMonth.Button_BackColor_Hover = Color.Transparent;
      this.btnPerviousMonth.Button_Pressed_BackColor = Color.Transparent;
      this.btnNextMonth.Location = new System.Drawing.Point(273, 2);
      this.btnNextMonth.Size = new System.Drawing.Size(32, 23);
      this.btnNextMonth.Button_BorderColor_Idle = Color.Transparent;
      this.btnNextMonth.Button_BorderColor_Hover = Color.Transparent;
      this.btnNextMonth.Button_BackColor_Hover = Color.Transparent;
      this.btnNextMonth.Button_Pressed_BackColor = Color.Transparent;
      this.lblTitle.AutoSize = true;
      this.lblTitle.Font = this._TitleFont.NonResizableFont;
      this.lblTitle.NonResizableFont = true;
      this.lblTitle.LabelForeColor = this._TitleForeColor;
      this.lblTitle.Location = new System.Drawing.Point(127, 5);
      this.lblTitle.Size = new System.Drawing.Size(47, 17);
      this.lblTitle.BackColor = this._InnerColor;
      this.lblTitle.Click += new EventHandler(this.TitleLabelClicked);
      this.lblTitle.MouseEnter += new EventHandler(this.LabelMouseEnter);
      this.lblTitle.MouseLeave += new EventHandler(this.LabelMouseLeft);
      // AutoScaleMode None keeps the fixed pixel layout below from being scaled by the container's
      // font or DPI.
      this.AutoScaleMode = AutoScaleMode.None;
      this.BackColor = this._InnerColor;
      base.Controls.Add(this.DateViewArea1);
      base.Controls.Add(this.lblTitle);
      base.Controls.Add(this.btnNextMonth);
      base.Controls.Add(this.btnPerviousMonth);
      base.Size = new Size(308, 189);
      base.ResumeLayout(false);
      base.PerformLayout();
    }

    /// <summary>
    /// Undoes LabelMouseEnter by restoring regular style, building a new Font from the current
    /// family and size. It also resets the back color.
    /// </summary>
    private void LabelMouseLeft(object sender, EventArgs e)
    {
      this.lblTitle.BackColor = this._InnerColor;
      this.lblTitle.Font = new Font(this.lblTitle.Font.FontFamily, this.lblTitle.Font.Size, FontStyle.Regular);
      this.lblTitle.Invalidate();
    }

    private void LabelMouseEnter(object sender, EventArgs e)
    {
      this.lblTitle.Font = new Font(this.lblTitle.Font.FontFamily, this.lblTitle.Font.Size, FontStyle.Bold);
      this.lblTitle.Invalidate();
    }

    /// <summary>
    /// Shows the selected date's month in day view, whatever period or mode was left from the last
    /// browse.
    /// </summary>
    public void ResetViewArea()
    {
      this.DateViewArea1.ViewDate = this.DateViewArea1.CurrentDate;
      this.DateViewArea1.ViewMode = DatePickerViewMode.ViewDays;
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      DrawingUtils.paintMe(this, e);
    }

    /// <summary>
    /// Fills the client area with the theme back color and then draws the border on top, so the
    /// border stays visible.
    /// </summary>
    public void DoPaintMe(PaintEventArgs e)
    {
      using (SolidBrush solidBrush = new SolidBrush(this._InnerColor))
      {
        e.Graphics.FillRectangle(solidBrush, base.ClientRectangle);
      }
      DrawingUtils.DrawBorder(e.Graphics, base.ClientRectangle, this._OuterBorderColor, 0, 0, 0, 0, 0);
    }

    protected override void OnSizeChanged(EventArgs e)
    {
      base.OnSizeChanged(e);
      // Reserves a 28 px header for the buttons and title and leaves a 1 px border on the other
      // sides. For example, 308 x 189 gives a grid of 306 x 160 at (1, 28), and the next button at
      // X 308 - 32 - 2 = 274.
      this.DateViewArea1.Size = new Size(base.Width - 2, base.Height - 29);
      this.DateViewArea1.Location = new Point(1, 28);
      this.btnNextMonth.Location = new Point(base.Width - this.btnNextMonth.Width - 2, this.btnNextMonth.Location.Y);
      this.btnPerviousMonth.Location = new Point(2, this.btnPerviousMonth.Location.Y);
      this.UpdateLabel();
    }

    /// <summary>
    /// Steps ViewDate forward by one unit of the current mode and clamps the day to the target
    /// month. For example, in day view Jan 31 becomes Feb 28, or Feb 29 in a leap year. In month
    /// view Feb 29 becomes Feb 28 of the next year. A target year past 9999 makes DaysInMonth throw
    /// ArgumentOutOfRangeException.
    /// </summary>
    private void btnNextMonth_Click(object sender, EventArgs e)
    {
      DateTime viewDate = this.DateViewArea1.ViewDate;
      int month = viewDate.Month;
      int year = viewDate.Year;
      int day = viewDate.Day;
      int daysInMonth = 0;
      switch (this.DateViewArea1.ViewMode)
      {
        case DatePickerViewMode.ViewDays:
          month++;
          if (month > 12)
          {
            month = 1;
            year++;
          }
          daysInMonth = DateTime.DaysInMonth(year, month);
          if (day > daysInMonth)
          {
            day = daysInMonth;
          }
          else if (day < 1)
          {
            day = 1;
          }
          break;
        case DatePickerViewMode.ViewMonths:
          year++;
          daysInMonth = DateTime.DaysInMonth(year, month);
          if (day > daysInMonth)
          {
            day = daysInMonth;
          }
          else if (day < 1)
          {
            day = 1;
          }
          break;
        case DatePickerViewMode.ViewYears:
          // Eight years per step in year view, which matches the nine-year range shown by
          // UpdateLabel.
          year += 8;
          daysInMonth = DateTime.DaysInMonth(year, month);
          if (day > daysInMonth)
          {
            day = daysInMonth;
          }
          else if (day < 1)
          {
            day = 1;
          }
          break;
      }
      // The true argument here, and false in btnPerviousMonth_Click, is the only difference
      // between the two moves passed to MoveToDate.
      this.DateViewArea1.MoveToDate(new DateTime(year, month, day), true);
    }

    /// <summary>
    /// Mirror of btnNextMonth_Click that steps backward. December of the previous year follows
    /// January in day view. A target year below 1 makes DaysInMonth throw
    /// ArgumentOutOfRangeException.
    /// </summary>
    private void btnPerviousMonth_Click(object sender, EventArgs e)
    {
      DateTime viewDate = this.DateViewArea1.ViewDate;
      int month = viewDate.Month;
      int year = viewDate.Year;
      int day = viewDate.Day;
      int daysInMonth = 0;
      switch (this.DateViewArea1.ViewMode)
      {
        case DatePickerViewMode.ViewDays:
          month--;
          if (month < 1)
          {
            month = 12;
            year--;
          }
          daysInMonth = DateTime.DaysInMonth(year, month);
          if (day > daysInMonth)
          {
            day = daysInMonth;
          }
          else if (day < 1)
          {
            day = 1;
          }
          break;
        case DatePickerViewMode.ViewMonths:
          year--;
          daysInMonth = DateTime.DaysInMonth(year, month);
          if (day > daysInMonth)
          {
            day = daysInMonth;
          }
          else if (day < 1)
          {
            day = 1;
          }
          break;
        case DatePickerViewMode.ViewYears:
          year -= 8;
          daysInMonth = DateTime.DaysInMonth(year, month);
          if (day > daysInMonth)
          {
            day = daysInMonth;
          }
          else if (day < 1)
          {
            day = 1;
          }
          break;
      }
      this.DateViewArea1.MoveToDate(new DateTime(year, month, day), false);
    }

    /// <summary>
    /// Refreshes the title before notifying subscribers, so handlers see the popup already updated.
    /// </summary>
    private void DateViewArea1_DateChanged(object sender, EventArgs e)
    {
      this.UpdateLabel();
      if (this.DateChangedEvent != null)
      {
        this.DateChangedEvent(this, new EventArgs());
      }
    }

    private void DateViewArea1_ViewDateChanged(object sender, EventArgs e)
    {
      this.UpdateLabel();
    }

    private void DateViewArea1_ViewModeChanged(object sender, EventArgs e)
    {
      this.UpdateLabel();
    }

    /// <summary>
    /// Cycles days to months to years and then back to days. The title is refreshed here as well as
    /// by the mode-change handler.
    /// </summary>
    private void TitleLabelClicked(object sender, EventArgs e)
    {
      if (this.DateViewArea1.ViewMode == DatePickerViewMode.ViewDays)
      {
        this.DateViewArea1.ChangeViewMode(DatePickerViewMode.ViewMonths);
      }
      else if (this.DateViewArea1.ViewMode == DatePickerViewMode.ViewMonths)
      {
        this.DateViewArea1.ChangeViewMode(DatePickerViewMode.ViewYears);
      }
      else
      {
        this.DateViewArea1.ChangeViewMode(DatePickerViewMode.ViewDays);
      }
      this.UpdateLabel();
    }

    /// <summary>
    /// Builds the title from the mode. Day view shows the month name and the year. Month view shows
    /// the year alone. Year view shows a range of 4 years either side, for example 2016-2024 for
    /// 2020, reversed as 2024-2016 in right-to-left layout.
    /// </summary>
    public void UpdateLabel()
    {
      DrawingUtils.beginUpdate(this);
      string title = "";
      switch (this.DateViewArea1.ViewMode)
      {
        case DatePickerViewMode.ViewDays:
          title = ConversionUtils.ToString(this.DateViewArea1.ViewDate, "MMMM");
          title = title + " " + ConversionUtils.ToString(this.DateViewArea1.ViewDate.Year);
          break;
        case DatePickerViewMode.ViewMonths:
          title = ConversionUtils.ToString(this.DateViewArea1.ViewDate, "yyyy");
          break;
        case DatePickerViewMode.ViewYears:
          int year = this.DateViewArea1.ViewDate.Year;
          title = string.Format((this.RightToLeft == RightToLeft.Yes ? "{1}-{0}" : "{0}-{1}"), year - 4, year + 4);
          break;
      }
      this.lblTitle.Text = title;
      DrawingUtils.endUpdate(this);
      // The label auto-sizes to its new text, so it is re-centered after the text is set. For
      // example, with Width 308 and label width 60 it is placed at X 154 - 30 = 124.
      this.lblTitle.Location = new Point(this.Width / 2 - this.lblTitle.Width / 2, this.lblTitle.Location.Y);
    }
  }
}
