/*
 * Draws a self-painted combo box whose items live in a ComboDropDown hosted inside a
 * ToolStripDropDown popup. The box paints a rounded background, a border or underline, a down
 * arrow and the selected item's text, and picks its colors from the Enabled and MouseOver state. A
 * click calls ShowHideDropDown, which sizes the popup to the list, places it below or above the
 * control, and shows or closes it. The Closing handler and the ClickedOnDropDown flag make a click
 * on the box close an open list instead of reopening it. Choosing an item closes the popup,
 * repaints and, when enabled, raises ComboBox_SelectedIndexChanged.
 */
namespace FenvoVo.CustomControls.ComboBox
{
   using System;
   using System.ComponentModel;
   using System.Drawing;
   using System.Drawing.Drawing2D;
   using System.Windows.Forms;
   using Common.ServerLogger;

   using DrawingUtils = Common.DrawingUtils;
   using StringFormatUtil = Common.StringFormatUtil;
   using ConversionUtils = Common.ConversionUtils;
   using TextUtils = Common.TextUtils;
   using GlobalFlags = Common.GlobalFlags;

   /// <summary>
   /// Implements Common.IPainter through the public DoPaintMe; OnPaint only hands this control and
   /// the paint arguments to DrawingUtils.paintMe.
   /// </summary>
   public class CustomComboBox : Control, Common.IPainter
   {
      #region Members
      private Container components;
      public delegate void ComboBox_SelectedIndexChangedEventHandler(object sender, EventArgs e);
      /// <summary>
      /// Backing delegate for ComboBox_SelectedIndexChanged; it stays null until a handler
      /// subscribes and is invoked only from OnDropDownItemSelected.
      /// </summary>
      private ComboBox_SelectedIndexChangedEventHandler ComboBox_SelectedIndexChanged1;
      public event ComboBox_SelectedIndexChangedEventHandler ComboBox_SelectedIndexChanged
      {
         add { ComboBox_SelectedIndexChanged1 += value; }
         remove { ComboBox_SelectedIndexChanged1 -= value; }
      }

      /// <summary>
      /// Only UnderLine changes painting: DoPaintMe then strokes the bottom edge instead of the
      /// rounded outline, after still filling the rounded background.
      /// </summary>
      private CustomComboBoxStyle ComboBoxStyle1 = CustomComboBoxStyle.Normal;
      protected CustomComboBoxStyle ComboBoxStyle { get { return ComboBoxStyle1; } set { ComboBoxStyle1 = value; } }

      private Color ComboBox_BorderColor1;
      public Color ComboBox_BorderColor { get { return ComboBox_BorderColor1; } set { ComboBox_BorderColor1 = value; } }

      private Color ComboBox_DisabledBorderColor1;
      public Color ComboBox_DisabledBorderColor { get { return ComboBox_DisabledBorderColor1; } set { ComboBox_DisabledBorderColor1 = value; } }

      private Color ComboBox_FoucsBorderColor1;
      public Color ComboBox_FoucsBorderColor { get { return ComboBox_FoucsBorderColor1; } set { ComboBox_FoucsBorderColor1 = value; } }

      /// <summary>
      /// Gives the border pen color used in DoPaintMe; the Enabled check comes first, so the
      /// disabled color wins over the hover color.
      /// </summary>
      private Color DefaultBackColor()
      {
         if (!Enabled)
            return ComboBox_DisabledBorderColor;
         if (MouseOver)
            return ComboBox_FoucsBorderColor;
         return ComboBox_BorderColor;
      }

      private Color ComboBox_BackColor1;
      public Color ComboBox_BackColor { get { return ComboBox_BackColor1; } set { ComboBox_BackColor1 = value; } }

      private Color ComboBox_MouseOverBackColor1;
      public Color ComboBox_MouseOverBackColor { get { return ComboBox_MouseOverBackColor1; } set { ComboBox_MouseOverBackColor1 = value; } }

      /// <summary>
      /// Gives the background fill color; Enabled is not checked here, so only MouseOver chooses
      /// between the two colors.
      /// </summary>
      private Color DefaultColor()
      {
         if (MouseOver)
            return ComboBox_MouseOverBackColor;
         return ComboBox_BackColor;
      }

      private Color ComboBox_TextColor1;
      public Color ComboBox_TextColor { get { return ComboBox_TextColor1; } set { ComboBox_TextColor1 = value; } }

      private Color ComboBox_MouseOverTextColor1;
      public Color ComboBox_MouseOverTextColor { get { return ComboBox_MouseOverTextColor1; } set { ComboBox_MouseOverTextColor1 = value; } }

      private Color ComboBox_DisabledTextColor1;
      public Color ComboBox_DisabledTextColor { get { return ComboBox_DisabledTextColor1; } set { ComboBox_DisabledTextColor1 = value; } }

      /// <summary>
      /// Priority is disabled, then hover, then normal; the constructor sets the hover text color
      /// equal to the normal one, so hovering changes the text only after
      /// ComboBox_MouseOverTextColor is assigned.
      /// </summary>
      private Color DefaultTextColor()
      {
         if (!Enabled)
            return ComboBox_DisabledTextColor;

         if (MouseOver)
            return ComboBox_MouseOverTextColor;

         return ComboBox_TextColor;
      }

      private Color ComboBox_ArrowColor1;
      public Color ComboBox_ArrowColor { get { return ComboBox_ArrowColor1; } set { ComboBox_ArrowColor1 = value; } }

      private Color ComboBox_MouseOverArrowColor1;
      public Color ComboBox_MouseOverArrowColor { get { return ComboBox_MouseOverArrowColor1; } set { ComboBox_MouseOverArrowColor1 = value; } }

      /// <summary>
      /// The hover color needs both Enabled and MouseOver; a disabled control falls back to
      /// ComboBox_ArrowColor, and the constructor makes both colors equal until one is reassigned.
      /// </summary>
      private Color DefaultArrowColor()
      {
         if (Enabled && MouseOver)
            return ComboBox_MouseOverArrowColor;

         return ComboBox_ArrowColor;
      }

      /// <summary>
      /// Taken from the theme's SmallFont in the constructor and read by ComboTextFont when no font
      /// was passed in.
      /// </summary>
      private Common.FontMapper ComboFontMapper1;

      private Font userDefinedFont1;
      private Font userDefinedFont { get { return userDefinedFont1; } set { userDefinedFont1 = value; } }

      private bool NonResizableFont1 = false;
      /// <summary>
      /// Font used to measure and draw the selected text: the constructor's font if one was given,
      /// otherwise the mapper's NonResizableFont or Font depending on the flag.
      /// </summary>
      protected Font ComboTextFont
      { get { return userDefinedFont ?? (NonResizableFont1 ? ComboFontMapper1.NonResizableFont : ComboFontMapper1.Font); } }

      /// <summary>
      /// Also pushed to DropDown so the list and the box use the same font choice; no repaint is
      /// requested, so the box picks it up on its next paint.
      /// </summary>
      public bool NonResizableFont { set { NonResizableFont1 = value; DropDown.NonResizableFont = value; } }

      #region DROPDOWN VARIABLES

      /// <summary>
      /// Created once in the constructor and wrapped in a ToolStripControlHost so it can be shown
      /// inside the popup.
      /// </summary>
      private readonly ComboDropDown DropDown1;

      /// <summary>
      /// Gets the drop down control that displays items
      /// </summary>
      public ComboDropDown DropDown { get { return DropDown1; } }
      /// <summary>
      /// Popup that shows DropDown; its Closing event is hooked in the constructor and unhooked in
      /// Dispose.
      /// </summary>
      private ToolStripDropDown ToolStripDropDownControl1;

      /// <summary>
      /// Only Left (4) is read, as the text offset in DoPaintMe.
      /// </summary>
      private Padding XPadding;
      /// <summary>
      /// Set by OnMouseEnter and OnMouseLeave and read by the color helpers on each paint.
      /// </summary>
      private bool MouseOver;

      /// <summary>
      /// Gets whether or not the drop down is being displayed
      /// </summary>
      public bool IsDropDownShown { get { return ToolStripDropDownControl1.Visible; } }

      /// <summary>
      /// Gets the collection of items to display in the drop down menu
      /// </summary>
      public ComboDropDown.DropDownList Items { get { return DropDown.Items; } }

      /// <summary>
      /// Gets or sets the selected items
      /// </summary>
      public object SelectedItem
      {
         get { return DropDown.SelectedItem; }
         // Repaints so the new text shows; the SelectedIndex setter below does not invalidate.
         set { DropDown.SelectedItem = value; Invalidate(); }
      }

      /// <summary>
      /// Gets or sets the selected item
      /// </summary>
      public int SelectedIndex { get { return DropDown.SelectedIndex; } set { DropDown.SelectedIndex = value; } }

      /// <summary>
      /// Used to set selected index without events
      /// </summary>
      public int SelectedIndexWithoutEvetns { set { DropDown.SelectedIndexWithoutEvetns = value; } }

      /// <summary>
      /// Used to set selected item without events
      /// </summary>
      public object SelectedItemWithoutEvents { set { DropDown.SelectedItemWithoutEvents = value; Invalidate(); } }

      /// <summary>
      /// Only passes through to the base font; painting measures and draws with ComboTextFont
      /// instead.
      /// </summary>
      public new Font Font
      {
         get { return base.Font; }
         set { base.Font = value; }
      }

      /// <summary>
      /// ShowHideDropDown toggles, so setting true closes an open list but opens a closed one that
      /// has items; setting false does nothing.
      /// </summary>
      public bool ForceCloseDropDownMenu { set { if (value) ShowHideDropDown(); } }

      private bool AlwaysRenderTextLeftToRight1;
      /// <summary>
      /// In DoPaintMe, true keeps the text direction left to right under RightToLeft and drops the
      /// left padding.
      /// </summary>
      public bool AlwaysRenderTextLeftToRight { get { return AlwaysRenderTextLeftToRight1; } set { AlwaysRenderTextLeftToRight1 = value; DropDown.AlwaysRenderTextLeftToRight = value; } }

      #endregion

      #endregion

      #region Constructor / Destructor

      /// <summary>
      /// Theme colors are Color values copied here, so later theme changes do not reach an existing
      /// control until its color properties are reassigned.
      /// </summary>
      public CustomComboBox(Font userDefinedFont = null)
      {
         XPadding = new Padding(4, 0, 4, 0);
         ComboBox_BorderColor = ObtaRia.Main.CurrentTheme.ComboBoxBorderColor;
         ComboBox_DisabledBorderColor = ObtaRia.Main.CurrentTheme.ComboBoxDisabledBorderColor;
         ComboBox_BackColor = ObtaRia.Main.CurrentTheme.ComboBoxBackColor;
         ComboBox_TextColor = ObtaRia.Main.CurrentTheme.ComboBoxTextColor;
         ComboBox_MouseOverTextColor = ObtaRia.Main.CurrentTheme.ComboBoxTextColor;
         ComboBox_DisabledTextColor = ObtaRia.Main.CurrentTheme.ComboBoxDisabledTextColor;
         ComboBox_MouseOverBackColor = ObtaRia.Main.CurrentTheme.ComboBoxBackColorMouseHover;
         ComboBox_FoucsBorderColor = ObtaRia.Main.CurrentTheme.ComboBoxBorderColorOnFoucs;
         ComboBox_ArrowColor = ObtaRia.Main.CurrentTheme.ComboBoxArrowColor;
         ComboBox_MouseOverArrowColor = ComboBox_ArrowColor;
         ComboFontMapper1 = ObtaRia.Main.CurrentTheme.SmallFont;

         InitializeComponent();

         SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
         SetStyle(ControlStyles.AllPaintingInWmPaint, true);
         SetStyle(ControlStyles.UserPaint, true);
         SetStyle(ControlStyles.SupportsTransparentBackColor, true);
         BackColor = Color.Transparent;

         DropDown1 = new ComboDropDown();

         // With no font passed, userDefinedFont1 stays null and ComboTextFont falls back to the
         // theme mapper.
         if (userDefinedFont != null)
         {
            this.userDefinedFont1 = userDefinedFont;
            DropDown.Items.UserDefinedFont = userDefinedFont;
         }

         ToolStripDropDownControl1 = new ToolStripDropDown();
         ToolStripDropDownControl1.Closing += Closing;
         // AutoSize is off so the sizes ShowHideDropDown assigns are kept.
         ToolStripDropDownControl1.AutoSize = false;
         ToolStripDropDownControl1.Padding = Padding.Empty;
         ToolStripDropDownControl1.Margin = Padding.Empty;
         // Uses the control's width at construction time; OnSizeChanged and ShowHideDropDown
         // resize DropDown later.
         DropDown.Width = Width;
         ToolStripDropDownControl1.BackColor = ObtaRia.Main.CurrentTheme.ComboBoxBackColor;
         DropDown.BorderColor = ComboBox_BorderColor;

         ToolStripControlHost h = new ToolStripControlHost(DropDown);
         h.Anchor = (AnchorStyles.None);
         h.AutoSize = false;
         // The host size is copied once here; ShowHideDropDown later sizes DropDown and the popup
         // directly.
         h.Size = DropDown.Size;
         h.Margin = Padding.Empty;
         h.Padding = Padding.Empty;
         ToolStripDropDownControl1.Items.Add(h);

         AutoSize = false;

         // Drives closing the popup and raising ComboBox_SelectedIndexChanged when the user picks
         // an item.
         DropDown.ItemSelected += OnDropDownItemSelected;
      }

      /// <summary>
      /// Hooks the keyboard handlers; the BackColor set here is overwritten by the constructor.
      /// </summary>
      private void InitializeComponent()
      {
         this.SuspendLayout();

         BackColor = System.Drawing.SystemColors.ActiveCaptionText;
         KeyPress += CustomComboBox_KeyPress;
         PreviewKeyDown += CustomComboBox_PreviewKeyDown;

         this.Name = "CustomComboBox";
         this.ResumeLayout(false);
      }

      /// <summary>
      /// Unhooks Closing before disposing the popup, and the finally block makes base.Dispose run
      /// even if that throws.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         try
         {
            if (disposing && components != null)
            {
               components.Dispose();
            }

            if (disposing && ToolStripDropDownControl1 != null)
            {
               ToolStripDropDownControl1.Closing -= Closing;
               ToolStripDropDownControl1.Dispose();
            }

         }
         finally
         {
            base.Dispose(disposing);
         }
      }

      #endregion

      #region Common.IPainter

      protected override void OnPaint(PaintEventArgs e)
      {
         DrawingUtils.paintMe(this, e);
      }

      /// <summary>
      /// Paints the CustomComboBox, nicely
      /// </summary>
      public void DoPaintMe(PaintEventArgs e)
      {
         // Any exception is logged and swallowed, so a failed paint leaves whatever was drawn so
         // far.
         try
         {
            base.OnPaint(e);
            // Inset by one pixel so the 1-pixel border is not clipped; a 120x24 control gives
            // (1,1,118,22), rounded with radius 3.
            Rectangle Bounds = new Rectangle(1, 1, Width - 2, Height - 2);

            using (GraphicsPath Path = DrawingUtils.RoundedRectangle(Bounds, 3))
            {
               using (SolidBrush bBrush = new SolidBrush(DefaultColor()))
                  e.Graphics.FillPath(bBrush, Path);

               using (Pen borderPen = new Pen(DefaultBackColor(), 1))
               {
                  if (ComboBoxStyle == CustomComboBoxStyle.UnderLine)
                     e.Graphics.DrawLine(borderPen, Bounds.Left, Bounds.Bottom, Bounds.Right,
                                         Bounds.Bottom);
                  else
                     e.Graphics.DrawPath(borderPen, Path);
               }
            }

            // The arrow column is as wide as a system vertical scrollbar and sits at the left edge
            // under RightToLeft, else at the right; width 120 and a 17-pixel scrollbar put it at x
            // 103.
            int ArrowSideWidth = this.RightToLeft == RightToLeft.Yes ?
                                 0 : this.Width - SystemInformation.VerticalScrollBarWidth;
            DrawArrowDown(e.Graphics, new Rectangle(ArrowSideWidth, 0,
                                                    SystemInformation.VerticalScrollBarWidth, this.Height));

            // With no selected item only the background, border and arrow are drawn.
            if (DropDown.SelectedItem != null)
            {
               string text = ConversionUtils.ToString(DropDown.SelectedItem);

               // Every case uses NoWrap; DirectionRightToLeft is added only under RightToLeft when
               // AlwaysRenderTextLeftToRight is off.
               StringFormat Formatter = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.GenericTypographic,
                                                                         StringAlignment.Near, StringAlignment.Center,
                                                                         this.RightToLeft == RightToLeft.Yes
                                                                            ? (AlwaysRenderTextLeftToRight
                                                                                  ? StringFormatFlags.NoWrap
                                                                                  : StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft)
                                                                            : StringFormatFlags.NoWrap);
               // Measurement width excludes the arrow column so long text is measured against the
               // space left for it.
               SizeF TextSize = e.Graphics.MeasureString(text, ComboTextFont,
                                                         ClientRectangle.Width - SystemInformation.VerticalScrollBarWidth, Formatter);
               // Starts at x 0 or at the 4-pixel padding, spans the measured width rounded up and
               // the full height, then goes through DrawingUtils.rtl with the RightToLeft state.
               Rectangle r = new Rectangle(AlwaysRenderTextLeftToRight ? 0 : this.XPadding.Left, 0,
                                           (int)Math.Ceiling(TextSize.Width), Height);
               r = DrawingUtils.rtl(this.RightToLeft == RightToLeft.Yes, r, ClientRectangle);

               using (SolidBrush Brush = new SolidBrush(DefaultTextColor()))
                  TextUtils.DrawString(e.Graphics, text, ComboTextFont,
                                       Brush, r, Formatter, false);
            }
         }
         catch (Exception ex)
         {
            ServerLogger.Instance.LogError(ex);
         }
      }

      #endregion

      #region Control Implementation and Handlers

      /// <summary>
      /// DropDown follows the control's width and its own measured height; the null check covers a
      /// size change that arrives before the constructor has created it.
      /// </summary>
      protected override void OnSizeChanged(EventArgs e)
      {
         base.OnSizeChanged(e);

         if (DropDown != null)
            DropDown.Size = new Size(Width, DropDown.MeasuredHeight);

         Invalidate();
      }

      /// <summary>
      /// Draws the downward arrow triangle inside the given area.
      /// </summary>
      /// <param name="g">Graphics for drawing</param>
      /// <param name="bounds">Area of the arrow</param>
      private void DrawArrowDown(Graphics g, RectangleF bounds)
      {
         // The old smoothing mode is restored afterwards so antialiasing does not carry over to
         // the text drawn later in DoPaintMe.
         SmoothingMode Old = g.SmoothingMode;
         g.SmoothingMode = SmoothingMode.AntiAlias;

         using (SolidBrush b = new SolidBrush(DefaultArrowColor()))
         {
            // Triangle with corners at 30% and 70% of the width at 40% height and its tip at 50%
            // width, 60% height; bounds (103,0,17,24) give (108.1,9.6), (114.9,9.6) and
            // (111.5,14.4).
            g.FillPolygon(b, new[]
                        {
                            new PointF(bounds.X + bounds.Width*0.3f, bounds.Y + bounds.Height*0.4f),
                            new PointF(bounds.X + bounds.Width*0.7f, bounds.Y + bounds.Height*0.4f),
                            new PointF(bounds.X + bounds.Width*0.5f, bounds.Y + bounds.Height*0.6f)
                        });
         }

         g.SmoothingMode = Old;
      }

      /// <summary>
      /// Handles the mouse entering the area of the combobox
      /// </summary>
      /// <param name="e">Events from the mouse</param>
      protected override void OnMouseEnter(EventArgs e)
      {
         base.OnMouseEnter(e);
         MouseOver = true;
         // Repaints so the hover colors take effect at once.
         Invalidate();
      }

      /// <summary>
      /// Handles the mouse LEAVING the area of the combobox
      /// </summary>
      /// <param name="e">Events from the mouse</param>
      protected override void OnMouseLeave(EventArgs e)
      {
         base.OnMouseLeave(e);
         MouseOver = false;
         Invalidate();
      }

      protected override void OnParentRightToLeftChanged(EventArgs e)
      {
         base.OnParentRightToLeftChanged(e);
         // Keeps the list's direction matching the control; ShowHideDropDown copies it again
         // before each show.
         DropDown.RightToLeft = RightToLeft;
      }

      /// <summary>
      /// Set to true just before ShowHideDropDown closes the popup itself and reset at the start of
      /// each call, so the Closing handler does not cancel that close.
      /// </summary>
      private bool ClickedOnDropDown;
      private void Closing(object s, ToolStripDropDownClosingEventArgs e)
      {
         // PointToClient needs a window handle, so the check is skipped once the control is
         // disposed or before its handle exists.
         if (IsDisposed || !IsHandleCreated)
            return;

         // Cancel a close caused by a click while the pointer is over the combo box, so the click
         // that closes the list is handled by OnMouseClick and does not close it and then reopen it at once.
         // ClickedOnDropDown lets closes that ShowHideDropDown asks for itself go through.
         e.Cancel = e.CloseReason == ToolStripDropDownCloseReason.AppClicked &&
                    ClientRectangle.Contains(PointToClient(MousePosition)) && !ClickedOnDropDown;
      }

      /// <summary>
      /// Called when the user clicks on the control
      /// </summary>
      protected override void OnMouseClick(MouseEventArgs e)
      {
         // Focus moves to the combo box after the toggle; when the list opens, ShowHideDropDown
         // has already focused DropDown.
         ShowHideDropDown();
         Focus();
      }

      private void ShowHideDropDown()
      {
         // Cleared first so a flag left from an earlier close does not affect later closes the
         // user causes.
         ClickedOnDropDown = false;

         // With no items the popup is closed in case it is open, and nothing is shown.
         if (Items.Count == 0)
         {
            ClickedOnDropDown = true;
            ToolStripDropDownControl1.Close();
            return;
         }

         if (ToolStripDropDownControl1.Visible)
         {
            ClickedOnDropDown = true;
            ToolStripDropDownControl1.Close();
            return;
         }

         int w = Width;
         // The list is never narrower than the box but may be wider; Width 120 and ActualWidth 160
         // give 160.
         w = Math.Max(w, DropDown.ActualWidth);
         DropDown.Size = new Size(w, DropDown.MeasuredHeight);
         // The popup is sized before GetDropDownMenuPosition runs because that method reads the
         // popup's Width and Height.
         ToolStripDropDownControl1.Size = DropDown.Size;

         // Scrolls the list to the current selection before it appears, then focuses it for
         // keyboard input.
         DropDown.EnsureSelectedVisible();
         DropDown.RightToLeft = RightToLeft;
         ToolStripDropDownControl1.Show(GetDropDownMenuPosition());
         DropDown.Focus();
         DropDown.Refresh();
      }

      /// <summary>
      /// This is called when the user clicks on an item in the drop down
      /// </summary>
      private void OnDropDownItemSelected(object sender, object item)
      {
         // Close from code reports CloseCalled, not AppClicked, so the Closing handler never
         // cancels it.
         DropDown.Focus();
         ToolStripDropDownControl1.Close();
         Invalidate();

         // The popup closes and the box repaints even when disabled; only the event is held back.
         if (!Enabled)
            return;

         if (this.ComboBox_SelectedIndexChanged1 != null)
         {
            ComboBox_SelectedIndexChanged1(this, new EventArgs());
         }
      }

      #endregion

      #region Keyboard Events
      public void CustomComboBox_KeyPress(object sender, KeyPressEventArgs e)
      {

      }

      /// <summary>
      /// Up and Down change the selection through DropDown without opening the list; IsInputKey
      /// makes the key reach this control instead of being handled as dialog navigation.
      /// </summary>
      public void CustomComboBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
      {
         if (e.KeyData == Keys.Up)
         {
            DropDown.SelectPrevious();
            e.IsInputKey = true;
         }
         else if (e.KeyData == Keys.Down)
         {
            DropDown.SelectNext();
            e.IsInputKey = true;
         }
         else if (((e.KeyData == Keys.Right && RightToLeft == RightToLeft.No)) ||
             (e.KeyData == Keys.Left && RightToLeft == RightToLeft.Yes))
         {
            // Unlike ShowHideDropDown, this path keeps DropDown's current size, does not check for
            // an empty list and leaves focus on the combo box.
            ToolStripDropDownControl1.Size = DropDown.Size;
            DropDown.EnsureSelectedVisible();
            ToolStripDropDownControl1.Show(GetDropDownMenuPosition());
            Focus();
            e.IsInputKey = true;
         }
      }

      #endregion

      /// <summary>
      /// Gets the position where the drop down menu should show based
      /// on the screen / work-area size. It opens below the control unless
      /// it would go off screen below, in which case it opens above.
      /// </summary>
      /// <returns>Position where the drop down should show</returns>
      private Point GetDropDownMenuPosition()
      {
         // When GlobalFlags.IsArabic is set the popup's right edge lines up with the control's;
         // Width 120 and popup width 160 give x -40.
         int HorizontalDropDownX = GlobalFlags.IsArabic ? Width - ToolStripDropDownControl1.Width : 0;
         int Buffer = 2;
         Point dropDownPosition = new Point(HorizontalDropDownX, Height + Buffer);

         // Control top on screen at 700, Height 24 and a 150-pixel popup reach 874, which exceeds
         // a working-area height of 860, so the popup opens above at y -152.
         if (PointToScreen(new Point(0, 0)).Y + Height + ToolStripDropDownControl1.Height > Screen.FromControl(this).WorkingArea.Height)
         {
            //if drop down will go off the bottom of the screen, open it up
            dropDownPosition.Y = -ToolStripDropDownControl1.Height - Buffer;
         }

         // Show expects screen coordinates, so the control-relative point is converted last.
         return PointToScreen(dropDownPosition);
      }
   }
}
