/*
 * Builds a date input from a masked text editor and a flat button that opens a DatePickerDropDown
 * calendar, hosted in a ToolStripDropDown, below the control. The date is kept in two places, the
 * editor and the calendar. Each side pushes its value into the other when it changes, and then
 * ValueChanged is raised. Focus changes in the editor are passed on as this control's own GotFocus
 * and LostFocus events. Layout is recomputed on size and RightToLeft changes. Painting goes
 * through DrawingUtils.paintMe, which is handed this control as an IPainter and can call back into
 * DoPaintMe.
 */
using Common;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using ObtaRia;

namespace FenvoVo.CustomControls.DatePicker
{
  public class CustomDatePicker : UserControl, IPainter
  {
    private bool _NonResizeableFont;

    private Color _InnerMainColor;

    private Color _OuterBorderColor;

    /// <summary>
    /// Backing delegate for ValueChanged. It is raised after a date change from either the editor
    /// or the calendar.
    /// </summary>
    private EventHandler ValueChangedEvent;

    private EventHandler GotFocusEvent;

    private EventHandler LostFocusEvent;

    /// <summary>
    /// Calendar shown in the popup. It is created in the constructor after InitDesigner, so it is
    /// still null while InitDesigner wires the editor events.
    /// </summary>
    private DatePickerDropDown DatePickerControl;

    private ToolStripControlHost ToolStripCalender;

    private ToolStripDropDown CalenderDropDown;

    internal FenvoVo.CustomControls.CustomFlatButton.CustomFlatButton btnShowDropDown;

    internal CustomDateMaskedText dateEditor;

    public event EventHandler ValueChanged
    {
      // Synchronized locks on this instance, so concurrent add and remove calls cannot lose a
      // combined handler.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        this.ValueChangedEvent = (EventHandler)Delegate.Combine(this.ValueChangedEvent, value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        this.ValueChangedEvent = (EventHandler)Delegate.Remove(this.ValueChangedEvent, value);
      }
    }

    /// <summary>
    /// Hides the inherited GotFocus, so subscribers only hear of focus reported by the inner editor
    /// through TextEditorFoucsed.
    /// </summary>
    public new event EventHandler GotFocus
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        this.GotFocusEvent = (EventHandler)Delegate.Combine(this.GotFocusEvent, value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        this.GotFocusEvent = (EventHandler)Delegate.Remove(this.GotFocusEvent, value);
      }
    }

    public new event EventHandler LostFocus
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        this.LostFocusEvent = (EventHandler)Delegate.Combine(this.LostFocusEvent, value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        this.LostFocusEvent = (EventHandler)Delegate.Remove(this.LostFocusEvent, value);
      }
    }

    public bool DateOnly
    {
      get
      {
        return this.dateEditor.DateOnly;
      }
      set
      {
        this.dateEditor.DateOnly = value;
      }
    }

    public DateTime Value
    {
      get
      {
        // The editor is the source read back; the calendar only mirrors it.
        return this.dateEditor.CurrentDate;
      }
      set
      {
        // Both children are updated through their NoEvent setters so that they agree after an
        // external assignment.
        this.dateEditor.CurrentDateNoEvents = value;
        this.DatePickerControl.CurrentDateNoEvent = value;
      }
    }

    public bool NonResizeableFont
    {
      get
      {
        return this._NonResizeableFont;
      }
      set
      {
        this._NonResizeableFont = value;
      }
    }

    public CustomDatePicker()
    {
      this.NonResizeableFont = false;

      this._InnerMainColor = Main.CurrentTheme.DatePicker_BackColor;
      this._OuterBorderColor = Main.CurrentTheme.DatePicker_BorderColor;
      // InitDesigner must run first, because the following lines configure the dateEditor and
      // btnShowDropDown it creates.
      this.InitDesigner();
      this.dateEditor.AutoSize = false;
      this.btnShowDropDown.Button_Image_Idle = Main.CurrentTheme.DatePicker_ShowDropDownImage;
      this.DatePickerControl = new DatePickerDropDown();
      this.DatePickerControl.DateChanged += new EventHandler(this.DropDownDateChanged);
      // NonResizeableFont was assigned false a few lines above, so at this point the branch sees
      // that value.
      if (this.NonResizeableFont)
      {
        this.DatePickerControl.Font = Main.CurrentTheme.XSmallFont.NonResizableFont;
      }
      this.DatePickerControl.Size = new Size(308, 189);
      this.DatePickerControl.Location = new Point(0, 0);
      this.DatePickerControl.AutoScaleMode = AutoScaleMode.None;
      this.DatePickerControl.AutoSize = false;
      // Wrapping the calendar in a ToolStripControlHost lets a ToolStripDropDown show it as a
      // popup. Zero padding and margin keep the popup the same size as the calendar.
      this.ToolStripCalender = new ToolStripControlHost(this.DatePickerControl);
      this.ToolStripCalender.Padding = new Padding(0);
      this.ToolStripCalender.Margin = new Padding(0);
      this.ToolStripCalender.AutoSize = false;
      this.CalenderDropDown = new ToolStripDropDown();
      this.CalenderDropDown.Padding = new Padding(0);
      this.CalenderDropDown.Margin = new Padding(0);
      this.CalenderDropDown.Items.Add(this.ToolStripCalender);
      this.CalenderDropDown.Closing += new ToolStripDropDownClosingEventHandler(this.DropDownClosing);
      this.CalenderDropDown.Opening += new CancelEventHandler(this.DropDownOpening);
      // Starts the editor on the calendar's current date, so both sides agree before any user
      // input.
      this.dateEditor.CurrentDateNoEvents = this.DatePickerControl.CurrentDate;
      base.BackColor = Color.Transparent;
    }

    public override bool Focused
    {
      get
      {
        // The UserControl reports focus when either child holds it.
        return this.dateEditor.Focused || this.btnShowDropDown.Focused;
      }
    }

    private void InitDesigner()
    {
      this.btnShowDropDown = new FenvoVo.CustomControls.CustomFlatButton.CustomFlatButton();
      this.btnShowDropDown.Click += new EventHandler(this.btnShowDropDown_Click);
      this.dateEditor = new FenvoVo.CustomControls.DatePicker.CustomDateMaskedText();
      this.dateEditor.TextChanged += new EventHandler(this.OnDateEditorTextChange);
      this.dateEditor.DateChanged += new EventHandler(this.TextEditorDateChanged);
      this.dateEditor.IGotFoucs += new EventHandler(this.TextEditorFoucsed);
      this.dateEditor.ILostFoucs += new EventHandler(this.TextEditorLostFoucsed);
      base.SuspendLayout();
      // Designer placements only; SetupLocations recomputes the button and editor positions
      // whenever the size or RightToLeft changes.
      this.btnShowDropDown.Location = new System.Drawing.Point(213, 1);
      this.btnShowDropDown.Name = "btnShowDropDown";
      this.btnShowDropDown.Size = new System.Drawing.Size(25, 23);
      this.btnShowDropDown.TabIndex = 0;
      this.btnShowDropDown.Text = "";
      this.btnShowDropDown.Button_BorderColor_Idle = Color.Transparent;
      this.btnShowDropDown.Button_BorderColor_Hover = Color.Transparent;
      this.btnShowDropDown.Button_BackColor_Hover = Color.Transparent;
      this.btnShowDropDown.Button_Pressed_BackColor = Color.Transparent;
      this.btnShowDropDown.Button_BorderColor_Disable = Color.Transparent;
      this.dateEditor.Location = new System.Drawing.Point(3, 1);
      this.dateEditor.Size = new System.Drawing.Size(100, 22);
      this.dateEditor.TabIndex = 1;
      this.dateEditor.Dock = System.Windows.Forms.DockStyle.None;
      base.Controls.Add(this.dateEditor);
      base.Controls.Add(this.btnShowDropDown);
      base.Size = new System.Drawing.Size(200, 24);
      base.ResumeLayout(false);
      base.PerformLayout();
    }

    /// <summary>
    /// Docks the button to one edge with a 2 px gap and gives the editor the rest. For example,
    /// with Width 200 and a 25 px button, left-to-right puts the button at X 173 and the editor at
    /// X 2 with width 171. Right-to-left puts the button at X 2 and the editor at X 29 with width
    /// 200 - 29 - 4 = 167.
    /// </summary>
    private void SetupLocations()
    {
      this.btnShowDropDown.Height = base.Height - 4;
      if (base.RightToLeft == RightToLeft.Yes)
      {
        this.btnShowDropDown.Location = new Point(2, 2);
        this.dateEditor.Location = new Point(this.btnShowDropDown.Location.X + this.btnShowDropDown.Width + 2, this.dateEditor.Location.Y);
        int width = base.Width - this.dateEditor.Location.X - 4;
        this.dateEditor.Width = width;
      }
      else
      {
        this.btnShowDropDown.Location = new Point(base.Width - this.btnShowDropDown.Width - 2, 2);
        this.dateEditor.Location = new Point(2, this.dateEditor.Location.Y);
        this.dateEditor.Width = this.btnShowDropDown.Location.X - 2;
      }
    }

    /// <summary>
    /// Resizes the editor to its measured text height and centers it vertically. For example,
    /// Height 24 and a text height of 16 give top = 12 - 8 = 4.
    /// </summary>
    private void OnDateEditorTextChange(object sender, EventArgs e)
    {
      Size size = TextRenderer.MeasureText(this.dateEditor.Text, this.dateEditor.Font);
      double top = base.Height / 2.0 - size.Height / 2.0;
      this.dateEditor.Location = new Point(this.dateEditor.Location.X, (int)top);
      this.dateEditor.Height = size.Height;
    }

    protected override void OnSizeChanged(EventArgs e)
    {
      base.OnSizeChanged(e);
      // Size changes can arrive before InitDesigner has created the button, so layout is skipped
      // until it exists.
      if (this.btnShowDropDown != null)
      {
        this.SetupLocations();
      }
    }

    protected override void OnRightToLeftChanged(EventArgs e)
    {
      base.OnRightToLeftChanged(e);
      this.SetupLocations();
    }

    /// <summary>
    /// Each time the popup opens, the calendar is returned to the selected date in day view.
    /// </summary>
    private void DropDownOpening(object sender, CancelEventArgs e)
    {
      this.DatePickerControl.ResetViewArea();
    }

    private void DropDownClosing(object sender, ToolStripDropDownClosingEventArgs e)
    {
      // When the calendar is in month or year view and the pointer is inside it, the close is
      // cancelled. A click that only changes the view therefore keeps the popup open; in day view
      // any close request proceeds.
      if (this.DatePickerControl.DateViewArea1.ViewMode != DatePickerViewMode.ViewDays && this.DatePickerControl.ClientRectangle.Contains(this.DatePickerControl.PointToClient(Control.MousePosition)))
      {
        e.Cancel = true;
      }
    }

    /// <summary>
    /// Runs when the calendar picks a date: the popup is hidden, the date is copied into the
    /// editor, and ValueChanged is raised.
    /// </summary>
    public void DropDownDateChanged(object sender, EventArgs e)
    {
      this.CalenderDropDown.Hide();
      this.dateEditor.CurrentDateNoEvents = this.DatePickerControl.CurrentDate;
      if (this.ValueChangedEvent != null)
      {
        this.ValueChangedEvent(this, new EventArgs());
      }
    }

    public void TextEditorDateChanged(object sender, EventArgs e)
    {
      // The editor can raise DateChanged during construction before the calendar exists; those
      // early changes are ignored.
      if (this.DatePickerControl == null)
      {
        return;
      }
      this.DatePickerControl.CurrentDateNoEvent = this.dateEditor.CurrentDate;
      if (this.ValueChangedEvent != null)
      {
        this.ValueChangedEvent(this, new EventArgs());
      }
    }

    private void btnShowDropDown_Click(object sender, EventArgs e)
    {
      // Both the host and the calendar are resized to 205 px wide before showing, replacing the
      // 308 px set in the constructor.
      this.ToolStripCalender.Size = new Size(205, this.DatePickerControl.Height);
      this.DatePickerControl.Size = new Size(205, this.DatePickerControl.Height);
      int x = 0;
      // In right-to-left layout the anchor point is moved right by the calendar width. The popup
      // opens 2 px below the control's bottom edge.
      if (base.RightToLeft == RightToLeft.Yes)
      {
        x = this.DatePickerControl.Width;
      }
      this.CalenderDropDown.Show(this, new Point(x, base.Height + 2));
    }

    private void TextEditorFoucsed(object sender, EventArgs e)
    {
      if (this.GotFocusEvent != null)
      {
        this.GotFocusEvent(this, new EventArgs());
      }
    }

    private void TextEditorLostFoucsed(object sender, EventArgs e)
    {
      if (this.LostFocusEvent != null)
      {
        this.LostFocusEvent(this, new EventArgs());
      }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      DrawingUtils.paintMe(this, e);
    }

    /// <summary>
    /// Calls base.OnPaint first so Paint subscribers still run, then fills and outlines a rounded
    /// rectangle inset by 1 px. The caller's SmoothingMode is restored in finally, even if drawing
    /// throws.
    /// </summary>
    public void DoPaintMe(PaintEventArgs e)
    {
      base.OnPaint(e);
      SmoothingMode smoothingMode = e.Graphics.SmoothingMode;
      try
      {
        e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
        using (GraphicsPath graphicsPath = DrawingUtils.RoundedRectangle(new Rectangle(1, 1, base.Width - 2, base.Height - 2), 3, 0))
        {
          using (SolidBrush solidBrush = new SolidBrush(this._InnerMainColor))
          {
            e.Graphics.FillPath(solidBrush, graphicsPath);
          }
          using (Pen pen = new Pen(this._OuterBorderColor))
          {
            e.Graphics.DrawPath(pen, graphicsPath);
          }
        }
      }
      finally
      {
        e.Graphics.SmoothingMode = smoothingMode;
      }
    }
  }
}
