/*
 * One collapsible group in a help panel. Its title row shows a category icon, a bold description
 * and an arrow that reflects the expanded state. When the group is expanded, one item row per
 * shortcut appears below the title. Draw both lays out and paints, recomputing TitleRect, the item
 * rects and Rect on each call, so mouse hit tests use the geometry from the last Draw. The owner
 * routes mouse events here: HandleMouseMove updates hover flags and reports whether a repaint is
 * needed, and a click on the title raises CategoryToggelClicked. The group never expands on its
 * own; a handler calls Expand or Collabse.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using FenvoVo.CustomControls.DrawnControls;

using ObtaRia;
using ShortcutHelpViewerControl = TickerChartLive.Views.Controls.ShortcutsHelp.ShortcutsContainerControl;

namespace TickerChartLive.Views.Controls.ShortcutsHelp
{
   public class ShortcutCategoryViewerControl
   {
      /// <summary>
      /// The event passes the clicked group so one handler can serve several groups.
      /// </summary>
      public delegate void DelegateCategoryClicked(ShortcutCategoryViewerControl categoryViewerControl);

      public event DelegateCategoryClicked CategoryToggelClicked;
      private Rectangle _Rect;

      public Rectangle Rect
      {
         get { return _Rect; }
         set { _Rect = value; }
      }

      private Rectangle _TitleRect;

      public Rectangle TitleRect
      {
         get { return _TitleRect; }
         set { _TitleRect = value; }
      }

      private bool _IsMouseHover;

      public bool IsMouseHover
      {
         get { return _IsMouseHover; }
         set { _IsMouseHover = value; }
      }

      private bool _IsExpanded;

      /// <summary>
      /// IsExpanded changes only through Expand and Collabse, which also swap the arrow image.
      /// </summary>
      public bool IsExpanded
      {
         get { return _IsExpanded; }
         private set { _IsExpanded = value; }
      }

      private Image _CategoryIcon;
      private string _CategoryDescription;

      private Color _HoverBackColor;

      public Color HoverBackColor
      {
         get { return _HoverBackColor; }
         set { _HoverBackColor = value; }
      }

      private Image _ExpandedIcon;

      public Image ExpandedIcon
      {
         get { return _ExpandedIcon; }
         set { _ExpandedIcon = value; }
      }

      private Image _CollabsedIcon;

      public Image CollabsedIcon
      {
         get { return _CollabsedIcon; }
         set { _CollabsedIcon = value; }
      }

      private List<ViewShortcutInfo> _Shortcuts;
      private DrawnImageControl _CategoryIconCtrl;
      private DrawnLabelControl _CategoryDescriptionLbl;
      private DrawnImageControl _ExpandCollabseIconCtrl;
      private List<ShortcutCategoryItemViewerControl> _ShortcutViewerControls;
      private bool _NeedToAutoHoverCursor;
      
      private Image GetCurrentIcon()
      {
         if (IsExpanded)
            return ExpandedIcon;

         return CollabsedIcon;
      }

      /// <summary>
      /// The group starts collapsed. Item controls are built once, here, from the list passed in,
      /// so items added to that list later never get a row.
      /// </summary>
      public ShortcutCategoryViewerControl(Image categoryIcon, string categoryDescription, List<ViewShortcutInfo> shortcuts)
      {
         _Shortcuts = new List<ViewShortcutInfo>();
         _ShortcutViewerControls = new List<ShortcutCategoryItemViewerControl>();

         _NeedToAutoHoverCursor = true;

         ExpandedIcon = ObtaRia.Main.CurrentTheme.Arrow_Up;
         CollabsedIcon = ObtaRia.Main.CurrentTheme.Arrow_Down;
         HoverBackColor = ObtaRia.Main.CurrentTheme.ShortcutCategoryViewer_HoverBackColor;
         

         _CategoryIcon = categoryIcon;
         _CategoryDescription = categoryDescription;
         _Shortcuts = shortcuts;
         InitDesign();
         FillShortcuts();
      }

      private void InitDesign()
      {
         _CategoryIconCtrl = new DrawnImageControl();
         _CategoryIconCtrl.Image = _CategoryIcon;
         _CategoryIconCtrl.SizeMode = FenvoVo.CustomControls.DrawnControls.DrawnImageSizeMode.Normal;

         _CategoryDescriptionLbl = new DrawnLabelControl();
         _CategoryDescriptionLbl.Font = ObtaRia.Main.CurrentTheme.LargeBoldFont.NonResizableFont;
         _CategoryDescriptionLbl.Padding = new Padding(0, 2, 0, 2);
         _CategoryDescriptionLbl.IdleBackColor1 = Color.Transparent;
         _CategoryDescriptionLbl.HoverForeColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
         _CategoryDescriptionLbl.IdleForeColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
         _CategoryDescriptionLbl.Alignment = StringAlignment.Near;
         _CategoryDescriptionLbl.LineAlignment = StringAlignment.Center;
         _CategoryDescriptionLbl.MinimumDrawingSize = 15;
         _CategoryDescriptionLbl.Text = _CategoryDescription;

         _ExpandCollabseIconCtrl = new DrawnImageControl();
         // The arrow image is chosen after the state, so it starts as the collapsed arrow.
         _ExpandCollabseIconCtrl.Image = GetCurrentIcon();
         _ExpandCollabseIconCtrl.SizeMode = DrawnImageSizeMode.Normal;
      }

      private void FillShortcuts()
      {
         foreach (ViewShortcutInfo shortcut in _Shortcuts)
         {
            ShortcutCategoryItemViewerControl itemViewer = new ShortcutCategoryItemViewerControl(shortcut);
            _ShortcutViewerControls.Add(itemViewer);
         }
      }

      /// <summary>
      /// Clears hover on the title and on every item row.
      /// </summary>
      public void HandleMouseLeave()
      {
         IsMouseHover = false;

         foreach (ShortcutCategoryItemViewerControl shortcutViewer in _ShortcutViewerControls)
            shortcutViewer.IsMouseHover = false;
      }

      public void Collabse()
      {
         IsExpanded = false;
         _ExpandCollabseIconCtrl.Image = GetCurrentIcon();
      }

      public void Expand()
      {
         IsExpanded = true;
         _ExpandCollabseIconCtrl.Image = GetCurrentIcon();
      }
      
      /// <summary>
      /// needToInvalidate is set only when a hover flag flips, so moving within the same row asks
      /// for no repaint. The hand-cursor result is read from the arrow control's own IsMouseHover,
      /// which this method does not set.
      /// </summary>
      public void HandleMouseMove(Point mouseLocation, out bool needToShowHandCursor, out bool needToInvalidate)
      {
         needToInvalidate = false;
         
         if (!IsMouseHover && TitleRect.Contains(mouseLocation))
         {
            IsMouseHover = true;
            needToInvalidate = true;
         }
         else
         {
            if (IsMouseHover && !TitleRect.Contains(mouseLocation))
            {
               IsMouseHover = false;
               needToInvalidate = true;
            }
         }

         foreach (ShortcutCategoryItemViewerControl shortcutViewer in _ShortcutViewerControls)
         {
            if (!shortcutViewer.IsMouseHover && shortcutViewer.Rect.Contains(mouseLocation))
            {
               shortcutViewer.IsMouseHover = true;
               needToInvalidate = true;
            }
            else
            {
               if (shortcutViewer.IsMouseHover && !shortcutViewer.Rect.Contains(mouseLocation))
               {
                  shortcutViewer.IsMouseHover = false;
                  needToInvalidate = true;
               }
            }
         }

         needToShowHandCursor = _ExpandCollabseIconCtrl.IsMouseHover;
      }

      /// <summary>
      /// A click anywhere in the full-width title row fires the event, not only a click on the
      /// arrow.
      /// </summary>
      public void HandleMouseClick(Point mouseLocation)
      {
         if (TitleRect.Contains(mouseLocation) && CategoryToggelClicked != null)
            CategoryToggelClicked(this);
      }

      /// <summary>
      /// initLocationY is the top of the title row. The category icon sits 10 pixels from the left,
      /// and a missing icon counts as size 0. The arrow sits 10 pixels from the parent's right
      /// edge, and both are centred vertically within TitleHeight.
      /// </summary>
      public void Draw(Graphics g, Rectangle parentRect, int initLocationY)
      {
         int currLocationY = initLocationY;
         Size expandIconSize = new Size(0, 0);

         if (_CategoryIconCtrl.Image != null)
            expandIconSize = _CategoryIconCtrl.Image.Size;

         Point imageLocation = new Point(10, currLocationY + ShortcutHelpViewerControl.TitleHeight / 2 - expandIconSize.Height / 2);
         _CategoryIconCtrl.Prepare(g, parentRect, imageLocation, expandIconSize);

         Point expandedImageLocation = new Point(parentRect.Width - _ExpandCollabseIconCtrl.Image.Width - 10,
            currLocationY + ShortcutHelpViewerControl.TitleHeight / 2 - _ExpandCollabseIconCtrl.Image.Height / 2);

         Size expandIconCtrlSize = new Size(_ExpandCollabseIconCtrl.Image.Width, _ExpandCollabseIconCtrl.Image.Height);
         _ExpandCollabseIconCtrl.Prepare(g, parentRect, expandedImageLocation, expandIconCtrlSize);
         // The label starts 35 pixels right of the icon, and its width runs from the icon's X to
         // the arrow's X.
         Point labelLocation = new Point(imageLocation.X + 35, currLocationY);
         _CategoryDescriptionLbl.Prepare(g, parentRect, labelLocation, expandedImageLocation.X - imageLocation.X);

         // The label is first prepared at the row top, then moved so its measured height is
         // centred in TitleHeight.
         int y = currLocationY + ShortcutHelpViewerControl.TitleHeight / 2 - _CategoryDescriptionLbl.Rect.Height / 2;
         _CategoryDescriptionLbl.Rect = new Rectangle(_CategoryDescriptionLbl.Rect.X, y, _CategoryDescriptionLbl.Rect.Width,
            _CategoryDescriptionLbl.Rect.Height);

         TitleRect = new Rectangle(parentRect.Location.X, initLocationY, parentRect.Width, ShortcutHelpViewerControl.TitleHeight);

         // The hover background also stays while the group is expanded, to mark the open group.
         if (IsMouseHover || IsExpanded)
            DrawTitleHover(g);

         _CategoryIconCtrl.Draw(g);
         _ExpandCollabseIconCtrl.Draw(g);
         _CategoryDescriptionLbl.Draw(g);

         if (IsExpanded)
         {
            // Each item row sits ShortcutHeight below the previous one, the first one
            // ShortcutHeight below the title top. Rows start at X 25 and span the parent width
            // minus 50.
            for (int i = 0; i < _ShortcutViewerControls.Count; i++)
            {
               currLocationY += ShortcutHelpViewerControl.ShortcutHeight;
               ShortcutCategoryItemViewerControl shortcutViewer = _ShortcutViewerControls[i];
               shortcutViewer.Rect = new Rectangle(25, currLocationY, parentRect.Width - 50,
                                      ShortcutHelpViewerControl.ShortcutHeight);
               shortcutViewer.Draw(g);
            }
         }

         // The height is TitleHeight plus ShortcutHeight for each row drawn. Example: three
         // expanded items give TitleHeight + 3 × ShortcutHeight, and a collapsed group gives
         // TitleHeight alone.
         Rect = new Rectangle(parentRect.Location.X, initLocationY, parentRect.Width, ShortcutHelpViewerControl.TitleHeight +
                                ((currLocationY - initLocationY)));
      }

      /// <summary>
      /// Fills TitleRect as a rounded shape of radius 5 with HoverBackColor, then restores the
      /// caller's smoothing mode.
      /// </summary>
      private void DrawTitleHover(Graphics g)
      {
         var bkgndSmt = g.SmoothingMode;

         try
         {
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            using (var titlePath = Common.DrawingUtils.RoundedRectangle(TitleRect, 5, 0))
            {
               using (SolidBrush titleBrush = new SolidBrush(HoverBackColor))
                  g.FillPath(titleBrush, titlePath);
            }
         }
         finally
         {
            g.SmoothingMode = bkgndSmt;
         }
      }
   }
}
