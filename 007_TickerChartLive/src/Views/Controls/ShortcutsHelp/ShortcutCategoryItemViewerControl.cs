/*
 * Draws one row of the keyboard-shortcut help list: an icon at the left, a description label, and
 * a group of key buttons, all filled from a ViewShortcutInfo. The constructor builds the child
 * controls and fills them once. Draw lays them out again on every paint from Rect, so the owner
 * must set Rect first. ViewShortcutInfo carries the icon, text and button list, and
 * ViewShortcutButtonInfo carries each button's text and whether it needs the larger font.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using FenvoVo;
using FenvoVo.CustomControls.DrawnControls;
using ObtaRia;
using static ObtaRia.Main;
using System.Drawing.Drawing2D;
using Common.ServerLogger;
using Common;

namespace TickerChartLive.Views.Controls.ShortcutsHelp
{
    /// <summary>A viewer control for a shortcut item.</summary>
	public class ShortcutCategoryItemViewerControl
    {
        #region Fields

        /// <summary>
        /// Set by the owner; while true, Draw paints a rounded highlight behind the row.
        /// </summary>
        private bool isMouseHover = false;
        private Rectangle rect = Rectangle.Empty;
        private ViewShortcutInfo viewShortcutInfo = null;
        private Color hoverBackColor = Color.Empty;

        private DrawnImageControl drawnImageControl_Icon = null;
        private DrawnLabelControl drawnLabelControl_Description = null;

        private ShortcutButtonsControl shortcutButtonsControl = null;
        #endregion

        #region Properties
        /// <summary>Gets or sets IsMouseHover flag</summary>
        public bool IsMouseHover
        {
            get { return isMouseHover; }
            set { isMouseHover = value; }
        }

        /// <summary>Gets or sets the position and size of this control.</summary>
        public Rectangle Rect
        {
            get
            {
                return rect;
            }
            set
            {
                rect = value;
            }
        }

        public Color HoverBackColor
        {
            get
			{
				return hoverBackColor;
			}
            set { hoverBackColor = value; }
		}
		#endregion
        #region Constructors
        /// <summary>Constructs a ShortcutCategoryItemViewerControl</summary>
		public ShortcutCategoryItemViewerControl(ViewShortcutInfo viewShortcutInfo)
        {
            // The theme colour is read once here, so a later theme change does not update an
            // existing row.
            HoverBackColor = ObtaRia.Main.CurrentTheme.ShortcutViewer_HoverBackColor;
            this.viewShortcutInfo = viewShortcutInfo;

            // InitDesign must run before FillShortcutInfo, because filling writes into the child
            // controls it creates.
            this.InitDesign();
            this.FillShortcutInfo();
        }
        #endregion

        #region Private Methods

        private void InitDesign()
        {
            this.drawnImageControl_Icon = new DrawnImageControl();
            this.drawnImageControl_Icon.Image = CurrentTheme.OpenAnnouncementLink;
            this.drawnImageControl_Icon.SizeMode = DrawnImageSizeMode.Normal;
            this.drawnLabelControl_Description = new DrawnLabelControl();
            // A non-resizable font keeps the label size fixed regardless of any font scaling.
            this.drawnLabelControl_Description.Font = CurrentTheme.NormalFont.NonResizableFont;
            this.drawnLabelControl_Description.Padding = new Padding(0,2,0,2);
            this.drawnLabelControl_Description.IdleBackColor1 = Color.Transparent;
            this.drawnLabelControl_Description.HoverForeColor = CurrentTheme.ShortcutViewer_HoverForeColor;
            this.drawnLabelControl_Description.IdleForeColor = CurrentTheme.ShortcutViewer_IdleForeColor;
            this.drawnLabelControl_Description.Alignment = StringAlignment.Near;
            this.drawnLabelControl_Description.LineAlignment = StringAlignment.Center;
            this.drawnLabelControl_Description.MinimumDrawingSize = 15;

            this.shortcutButtonsControl = new ShortcutButtonsControl();

        }
        
        private void FillShortcutInfo()
        {
            // Replaces the theme image set in InitDesign with the info's own icon.
            this.drawnImageControl_Icon.Image =  this.viewShortcutInfo.Icon;
            this.drawnLabelControl_Description.Text =  this.viewShortcutInfo.Description;
            // Buttons must not be null; ViewShortcutInfo's constructor gives an empty list, but
            // its setter accepts null.
            foreach (ViewShortcutButtonInfo viewShortcutButtonInfo in this.viewShortcutInfo.Buttons)
            {
                ShortcutButtonViewerControl button = new ShortcutButtonViewerControl();
                button.Text = viewShortcutButtonInfo.Text;
                // Buttons flagged for the larger font get the always-English header font and 10
                // pixels of side padding; the others keep the button control's defaults.
                if (viewShortcutButtonInfo.NeedLargerFont)
                {
                    button.Font = CurrentTheme.Header1AlwaysEnglishFont.NonResizableFont;
                    button.Padding = new Padding(10, 2, 10, 2);
                }
                this.shortcutButtonsControl.AddShortCutButton(button);
            }
        }
     

        #endregion

        #region Public Methods
        /// <summary>Draws this control into the specified graphics paint area. Before calling 
        /// this method, the position and size of this control must be specified using the the 
        /// corresponding properties.</summary>
        /// <param name="g">Graphics paint area.</param>
        public void Draw( Graphics g )
        {
            try
            {
                int x = this.Rect.Location.X + 5;

                //***scalling Icon
                Size sizeIcon = new Size(16, 16);
                // The icon is a fixed 16x16, 5 pixels in from the left edge and centred vertically
                // in the row.
                drawnImageControl_Icon.Prepare(
                   this.Rect, 
                    new Point(x,(Rect.Top + (Rect.Height / 2)) - (sizeIcon.Height / 2)),
                    sizeIcon);

                 // The buttons are measured before the label, because their width is subtracted
                 // from the space left for the description.
                 this.shortcutButtonsControl.Recalcualte(g,this.Rect);

                 // The description starts 10 pixels after the icon, that is 31 pixels from the
                 // row's left edge.
                 x = x + drawnImageControl_Icon.Rect.Width + 10;

                //***scalling
                 int drawingWidth =
                    this.Rect.Width -
                    this.shortcutButtonsControl.Rect.Width -
                    drawnImageControl_Icon.Rect.Width - 10 - 20;

                //***positioning Description
                this.drawnLabelControl_Description.Prepare(g, this.Rect,
                        new Point(x, this.Rect.Top),
                        drawingWidth);



                // The label is first placed at the row's top to learn its height, then moved down
                // so it is centred vertically.
                int y =  (this.Rect.Top + (this.Rect.Height / 2) ) - (drawnLabelControl_Description.Rect.Height / 2);

                this.drawnLabelControl_Description.Rect =
                    new Rectangle(drawnLabelControl_Description.Rect.Location.X,y,
                    drawnLabelControl_Description.Rect.Width,
                    drawnLabelControl_Description.Rect.Height);




                // The highlight is painted first so the icon, text and buttons are drawn on top of
                // it.
                if (this.IsMouseHover)
                {
                    DrawTitleHover(g);
                }
                drawnImageControl_Icon.Draw(g);
                drawnLabelControl_Description.Draw(g);
                this.shortcutButtonsControl.Draw(g);




            }
            catch (Exception ex)
            {

                // A layout or drawing error is logged and the rest of the row is skipped for this
                // paint.
                ServerLogger.Instance.LogError(ex);
            }  
        }

        private void DrawTitleHover(Graphics g)
        {
            SmoothingMode prevMode = g.SmoothingMode;
            try
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                Rectangle rect = this.Rect;
                // The highlight is shrunk by 2 pixels at top and bottom, so neighbouring hovered
                // rows keep a visible gap.
                rect.Inflate(0, -2);

                using (GraphicsPath path =  DrawingUtils.RoundedRectangle(rect, 5, 0))
                {
                    using (SolidBrush sb = new SolidBrush(this.HoverBackColor))
                    {
                        g.FillPath(sb, path);
                    }
                }
            }
            finally
            {
                // Restores the caller's smoothing mode even if filling fails.
                g.SmoothingMode = prevMode;
            }
        }
        #endregion

    }

    public class ViewShortcutInfo
    {
        #region Fields
        private Image icon = null;
        private string description = null;
        private List<ViewShortcutButtonInfo> buttons = null;
        #endregion

        #region Properties

        public Image Icon
        {
            get
            {
                return icon;
            }

            set
            {
                icon = value;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }

            set
            {
                description = value;
            }
        }

        public List<ViewShortcutButtonInfo> Buttons
        {
            get
            {
                return buttons;
            }

            set
            {
                buttons = value;
            }
        }
        #endregion

        #region Constructors
        public ViewShortcutInfo()
        {
            // Starts with an empty list, so AddButton can append without a null check.
            this.Buttons = new List<ViewShortcutButtonInfo>();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Buttons are shown in the order they are added.
        /// </summary>
        public void AddButton(string text, bool needLargerFont)
        {
            this.Buttons.Add(new ViewShortcutButtonInfo(text, needLargerFont));
        }
        #endregion
    }

    public class ViewShortcutButtonInfo
    {
        #region Fields
        private string text = null;
        private bool needLargerFont = false;
        #endregion

        #region Properties
        public string Text
        {
            get
            {
                return text;
            }

            set
            {
                text = value;
            }
        }

        public bool NeedLargerFont
        {
            get
            {
                return needLargerFont;
            }

            set
            {
                needLargerFont = value;
            }
        }
        #endregion

        #region Constructors
        public ViewShortcutButtonInfo(string text,bool needLargerFont)
        {
            this.Text = text;
            this.NeedLargerFont = needLargerFont;
        }
        #endregion
        
    }
}
