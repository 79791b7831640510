/*
 * Panel that paints its whole background in a theme color chosen by its active state and lays out
 * its child controls in one horizontal row, mirrored for right-to-left. Layout is lazy: size
 * changes and item size requests only set NeedToReCompute, and the next paint measures and
 * positions every visible child. AddMenuItem builds a themed FlatAutoHideToolbarItem and adds it
 * to Controls, where OnControlAdded hooks its RequestToComputeSize event to ReValidateState. The
 * static EnforceSizeRecalculation flag makes every toolbar lay out again on each paint.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using Common;
using ObtaRia;

namespace FenvoVo.AutoHideToolbar
{
  public class CustomAutoHideToolbar : Panel, IPainter
  {
    /// <summary>
    /// Height given to each new toolbar by the constructor; RepositionMenuItems centers children
    /// within whatever the current Height is.
    /// </summary>
    public static int TOOLBAR_DEFAULT_HEIGHT = 29;
    /// <summary>
    /// Shared by all toolbars: while true, every paint re-runs RepositionMenuItems even when no
    /// toolbar was flagged.
    /// </summary>
    public static bool EnforceSizeRecalculation = false;
    /// <summary>
    /// Height every laid-out child receives, whatever its own size was.
    /// </summary>
    public static int MenuItemHeight = 27;
    private Container components = null;
    /// <summary>
    /// The four background colors are read from the current theme once, in the constructor; the
    /// maximized color is instead read on each paint.
    /// </summary>
    private Color _NonActiveBackColor;
    private Color _SemiActiveBackColor;
    private Color _ActiveBackColor;
    private Color _ActiveBackColorForFloat;
    private CustomAutoHideToolbar.ToolBarActiveState _Active;
	 private bool _InFloatWindow;
    private float spacing;
    /// <summary>
    /// Set by size changes and item size requests, and cleared by the next paint that performs
    /// layout.
    /// </summary>
    private bool NeedToReCompute;

    protected override void Dispose(bool disposing)
    {
      try
      {
        if (!disposing || this.components == null)
          return;
        this.components.Dispose();
      }
      finally
      {
        base.Dispose(disposing);
      }
    }

    private void InitializeComponent()
    {
      this.components = new Container();
    }

    public bool IsRightToLeft
    {
      get
      {
        return this.RightToLeft == RightToLeft.Yes;
      }
    }

    /// <summary>
    /// The setter repaints only when the state actually changes; assigning the same value does
    /// nothing.
    /// </summary>
    public CustomAutoHideToolbar.ToolBarActiveState Active
    {
      get
      {
        return this._Active;
      }
      set
      {
        bool changed = this._Active != value;
        this._Active = value;
        if (!changed)
          return;
        this.Invalidate();
      }
    }

	 public bool InFloatWindow
	 {
		 get
		 {
			 return _InFloatWindow;
		 }
		 set
		 {
			 _InFloatWindow = value;
		 }
	 }

    public float SpacingBetweenItems
    {
      get
      {
        return this.spacing;
      }
      set
      {
        this.spacing = value;
      }
    }

    /// <summary>
    /// ResizeRedraw makes every resize repaint, and OnSizeChanged sets NeedToReCompute, so a resize
    /// always ends in a fresh layout.
    /// </summary>
    public CustomAutoHideToolbar()
    {
		 PaintingPatch.INITIALIZER.init();
        this.spacing = 5f;
        this.NeedToReCompute = true;
        this._NonActiveBackColor = ObtaRia.Main.CurrentTheme.AutoHideToolbar_NonActiveBackColor;
        this._SemiActiveBackColor = ObtaRia.Main.CurrentTheme.AutoHideToolbar_SemiActiveBackColor;
        this._ActiveBackColor = ObtaRia.Main.CurrentTheme.AutoHideToolbar_ActiveBackColor;
        this._ActiveBackColorForFloat = ObtaRia.Main.CurrentTheme.AutoHideToolbar_ActiveBackColorForFloatWindow;
        this.InitializeComponent();
        this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        this.SetStyle(ControlStyles.DoubleBuffer, true);
        this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        this.SetStyle(ControlStyles.ResizeRedraw, true);
        this.SetStyle(ControlStyles.UserPaint, true);
        this.TabStop = true;
        this.Height = CustomAutoHideToolbar.TOOLBAR_DEFAULT_HEIGHT;
        this.Width = 100;
        this.Padding = new Padding(5);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
		 DrawingUtils.paintMe(this, e);
    }

    /// <summary>
    /// Fills the client area with the state color, then lays out children inside the paint,
    /// measuring item text with this paint's Graphics. The flag is cleared before layout so the
    /// work runs once per request.
    /// </summary>
    public void DoPaintMe(PaintEventArgs e)
    {
		 base.OnPaint(e);
      Graphics graphics = e.Graphics;
      Color color = this._NonActiveBackColor;
      switch (this._Active)
      {
        case CustomAutoHideToolbar.ToolBarActiveState.NoneActive:
          color = this._NonActiveBackColor;
          break;
        case CustomAutoHideToolbar.ToolBarActiveState.SemiActive:
          color = this._SemiActiveBackColor;
          break;
        case CustomAutoHideToolbar.ToolBarActiveState.Active:
          // Show has the same value as Active, so it also lands here.
          color = (!this._InFloatWindow ) ? this._ActiveBackColor :  this._ActiveBackColorForFloat;
          break;
        case CustomAutoHideToolbar.ToolBarActiveState.Maximized:
		    color = (!this._InFloatWindow) ? ObtaRia.Main.CurrentTheme.DockPanel_Document_ToolStrip_Tab_Maximized_BackColor : this._ActiveBackColorForFloat;
          break;
      }
      using (SolidBrush solidBrush = new SolidBrush(color))
        graphics.FillRectangle(solidBrush, this.ClientRectangle);
      if ( !this.NeedToReCompute && !CustomAutoHideToolbar.EnforceSizeRecalculation)
        return;
      this.NeedToReCompute = false;
      this.RepositionMenuItems(graphics);
    }

    protected override void OnSizeChanged(EventArgs e)
    {
      this.ReValidateState();
      base.OnSizeChanged(e);
    }

    public void ReValidateState()
    {
      this.NeedToReCompute = true;
    }

    /// <summary>
    /// Only FlatAutoHideToolbarItem children are hooked, so only their text, feature type and lock
    /// icon changes flag the toolbar; other child types get laid out again on a resize or through
    /// EnforceSizeRecalculation.
    /// </summary>
    protected override void OnControlAdded(ControlEventArgs e)
    {
		 base.OnControlAdded(e);
      Control control = e.Control;
		if (control is FlatAutoHideToolbarItem)
      {
		  (control as FlatAutoHideToolbarItem).RequestToComputeSize += new FlatAutoHideToolbarItem.RequestToComputeSizeEventHandler(this.ReValidateState);
      }
    }

    /// <summary>
    /// Places visible children left to right starting at x 5, each MenuItemHeight tall and
    /// vertically centered, advancing by its width plus SpacingBetweenItems; hidden children take
    /// no space.
    /// </summary>
    protected void RepositionMenuItems(Graphics g)
    {
      float numLeft = 5f;
      // With Height 29 and MenuItemHeight 27 every child gets y 1.
      float locationY = (this.Height - CustomAutoHideToolbar.MenuItemHeight) / 2f;
      for (int index = 0; index < this.Controls.Count; ++index)
      {
        Control control = this.Controls[index];
        if (control.Visible)
        {
          float itemWidth = 0.0f;
          if (control is FlatAutoHideToolbarItem)
          {
            FlatAutoHideToolbarItem menuItem = (FlatAutoHideToolbarItem) control;
            if (!menuItem.Visible)
              continue;
            
            // Text whose measured width truncates below one pixel counts as no text.
            int textWidth = 0;
            if (menuItem.ItemText != "")
              textWidth = (int)TextUtils.MeasureString(g, menuItem.ItemText, menuItem.ItemFont.Font).Width;
            int imageWidth = 0;
            if (menuItem.ItemImage != null)
              imageWidth = menuItem.ItemImage.Width;
            // With spacing 5, a 16-pixel image and 40-pixel text: 5 + 16 + 2.5 + 40 + 5 = 68.5,
            // truncated to 68 in the rectangle. With neither image nor text the width stays 0,
            // apart from any lock icon.
            if (imageWidth > 0 && textWidth > 0)
              itemWidth = this.spacing + imageWidth + this.spacing / 2f + textWidth + this.spacing;
            else if (imageWidth > 0 && textWidth < 1)
              itemWidth = this.spacing + imageWidth + this.spacing;
            else if (imageWidth < 1 && textWidth > 0)
              itemWidth = this.spacing + textWidth + this.spacing;
            
            // The lock icon adds its image width plus one spacing, e.g. 16 + 5 = 21.
            if (menuItem.ShowLockIcon)
              itemWidth += ( menuItem.LockImage.Width + this.spacing );

          }
          else if (control is FlatAutoHideToolbarSeprator)
            itemWidth = ((FlatAutoHideToolbarSeprator) control).SeparatorImage.Width;
			 else if (control is FenvoVo.CustomControls.AutoCompleteTextBox.CustomAutoCompleteTextBoxControl)
			 {
				 // A stretched text box fills what remains of the toolbar width less a 5-pixel
				 // margin: Width 300 at x 78 gives 217.
				 if (((FenvoVo.CustomControls.AutoCompleteTextBox.CustomAutoCompleteTextBoxControl)control).IsStreched)
				 {
					 if (control.RightToLeft == RightToLeft.Yes)
					 {
						 itemWidth = (this.Width - numLeft) - 5f;
					 }
					 else
					 {
						 itemWidth = (this.Width - numLeft) - 5f;
					 }
				 }
				 else
					 itemWidth = control.Width;
			 }
		 
          else
            itemWidth = control.Width;
          Rectangle rect = new Rectangle((int) numLeft, (int) locationY, (int) itemWidth, CustomAutoHideToolbar.MenuItemHeight);
          // Right-to-left mirrors the rectangle: client width 300, x 5 and width 68 give x 227.
          // The running offset still grows from the start side.
          if (this.IsRightToLeft)
            rect.X = this.ClientRectangle.Width - rect.X - rect.Width;
          control.Location = rect.Location;
          control.Size = new Size(rect.Width, rect.Height);
          // The next x uses the truncated width, e.g. 5 + 68 + 5 = 78.
          numLeft += rect.Width + this.SpacingBetweenItems;
        }
      }
    }

    /// <summary>
    /// An item with no tag and no click handler, for items handled through their drop-down.
    /// </summary>
    public FlatAutoHideToolbarItem AddMenuItem(string text, string toolTipText, Image img)
    {
      return AddMenuItem(text, toolTipText, img, null, null);
    }

    /// <summary>
    /// Text font and color come from the current theme, and adding the item to Controls also hooks
    /// its size requests through OnControlAdded. Any exception is logged and null is returned, so
    /// callers must check the result.
    /// </summary>
    public FlatAutoHideToolbarItem AddMenuItem(string text, string toolTipText, Image img, object pTag, EventHandler eventH)
    {
		 try
      {
        FlatAutoHideToolbarItem toolbarItem = new FlatAutoHideToolbarItem();
        toolbarItem.ItemText = text;
        toolbarItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
        toolbarItem.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
        toolbarItem.ItemImage = img;
        toolbarItem.ItemToolTip = toolTipText;
        // Arabic mode turns on right-to-left for the item.
        if ( Common.GlobalFlags.IsArabic)
          toolbarItem.RightToLeft = RightToLeft.Yes;
        // A null tag or handler leaves the item's default untouched.
        if (pTag != null)
          toolbarItem.Tag = pTag;
        if (eventH != null)
          toolbarItem.Click += eventH;
        this.Controls.Add(toolbarItem);
        return toolbarItem;
      }
      catch ( Exception exc )
      {
        Common.ServerLogger.ServerLogger.Instance.LogError ( exc );
      }
      return null;
    }

    /// <summary>
    /// Show is an alias with the same value as Active, not a separate state.
    /// </summary>
    public enum ToolBarActiveState
    {
      NoneActive,
      SemiActive,
      Active,
      Maximized,
      Show = Active,
    }
  }
}
