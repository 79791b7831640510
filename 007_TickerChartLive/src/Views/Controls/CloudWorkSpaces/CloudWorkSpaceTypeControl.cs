/*
 * Builds one clickable tile with an icon, a bold title and a smaller description, which paints a
 * selected or hovered highlight behind them. The constructor first reads the theme colors, then
 * sets the control size in InitializeComponent. InitDesign creates the children and sizes them
 * from that size, and for Arabic SetControlsDirection and UpdateLayout mirror the layout. Mouse
 * enter and leave on the control or any child set isHovered and repaint, and clicks on any child
 * are forwarded through Clicked. Painting goes through DrawingUtils.paintMe, and DoPaintMe draws
 * the highlight: Selected wins over hover.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartDrawingProperty;
using TickerChartLive.Services.TextTranslation;
using ObtaRia;

namespace TickerChartLive.Views.Controls.CloudWorkSpaces
{
    public class CloudWorkSpaceTypeControl : UserControl, IPainter
    {
      /// <summary>
      /// Raised by HandleClick with the clicked child control as sender, not this tile, so handlers
      /// that need the tile must capture it themselves.
      /// </summary>
      public System.EventHandler Clicked;
        /// <summary>
        /// Writing this field directly skips the Selected setter, so hover is not cleared and no
        /// repaint is requested until something else invalidates.
        /// </summary>
        public bool _Selected;
        #region Fields


        internal CustomPanel pnlContainer;
        internal PictureBox picIcon;
        internal CustomLabel lblTitle;
        internal CustomLabel lblDescription;

        /// <summary>
        /// Set by mouse enter and leave, and cleared by the Selected setter and by HandleClick;
        /// DoPaintMe checks it only when the tile is not selected.
        /// </summary>
        private bool isHovered;
        /// <summary>
        /// These six colors are read from the current theme once, in the constructor, and are then
        /// used by every DoPaintMe call.
        /// </summary>
        private Color hoverBorderColor;
        private Color hoverBackColor1;
        private Color hoverBackColor2;
        private Color selectedBorderColor;
        private Color selectedBackColor1;
        private Color selectedBackColor2;

        private IContainer components;

        #endregion


        #region Properities

        public Image Icon
        {
            get
            {
                return picIcon.Image;
            }
            set
            {
                picIcon.Image = value;
            }
        }

        public string Title
        {
            get
            {
                return lblTitle.Text;
            }
            set
            {
                lblTitle.Text = value;
            }
        }

        public string Description
        {
            get
            {
                return lblDescription.Text;
            }
            set
            {
                lblDescription.Text = value;
            }
        }

        public bool Selected
        {
            get
            {
                return _Selected;
            }
            // Clearing isHovered means a tile deselected while under the cursor paints plain until
            // the next mouse enter, and Invalidate repaints the new state.
            set
            {
                _Selected = value;
                isHovered = false;
                Invalidate();
            }
        }

        #endregion

        #region Main Methods
        /// <summary>
        /// The order matters: InitializeComponent must set Size before InitDesign copies it into
        /// the panel, and UpdateLayout mirrors positions that InitDesign computed.
        /// </summary>
        public CloudWorkSpaceTypeControl()
        {
            hoverBorderColor = ObtaRia.Main.CurrentTheme.ListBox_HoverItem_BorderColor;
            hoverBackColor1 = ObtaRia.Main.CurrentTheme.ListBox_HoverItem_BackColor1;
            hoverBackColor2 = ObtaRia.Main.CurrentTheme.ListBox_HoverItem_BackColor2;

            selectedBorderColor = ObtaRia.Main.CurrentTheme.ListBox_SelectedItem_BorderColor;
            selectedBackColor1 = ObtaRia.Main.CurrentTheme.ListBox_SelectedItem_BackColor1;
            selectedBackColor2 = ObtaRia.Main.CurrentTheme.ListBox_SelectedItem_BackColor2;

            InitializeComponent();

            InitDesign();
            SetControlsDirection();
            UpdateLayout();
        }
        #endregion

        #region GUI Members

        private void InitDesign()
        {
            pnlContainer = new CustomPanel();
            picIcon = new PictureBox();
            lblTitle = new CustomLabel();
            lblDescription = new CustomLabel();

            //
            // pnlContainer
            //

            pnlContainer.Location = new Point(0, 0);
            // Copies the 202x111 size set in InitializeComponent; no Anchor or Dock is set here,
            // so the panel does not follow later resizes of the tile.
            pnlContainer.Size = Size;
            pnlContainer.ContentContainer.BackColor = Color.Transparent;
            pnlContainer.BorderStyle = BorderStyle.None;
            pnlContainer.TabIndex = 0;
            

            //
            // picIcon
            //

            picIcon.Location = new Point(5, 11);
            picIcon.BackColor = Color.Transparent;
            picIcon.CausesValidation = false;
            picIcon.SizeMode = PictureBoxSizeMode.CenterImage;
            picIcon.ForeColor = SystemColors.ActiveCaptionText;
            picIcon.Size = new Size(30, 30);
            picIcon.Image = null;
            picIcon.TabStop = false;

            //
            // lblTitle
            //

            lblTitle.Location = new Point(picIcon.Right + 1, 10);
            // The title starts one pixel right of the icon (5 + 30 + 1 = 36), so it is 202 - 36 =
            // 166 wide and fills to the panel's right edge.
            lblTitle.Size = new Size(pnlContainer.Width - lblTitle.Left, 30);
            lblTitle.BackColor = Color.Transparent;
            lblTitle.TabStop = false;
            lblTitle.FontMapper = ObtaRia.Main.CurrentTheme.XLargeBoldFont;
            lblTitle.NonResizableFont = true;
            lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            lblTitle.BorderStyle = BorderStyle.None;

            //
            // lblDescription
            //

            lblDescription.Location = new Point(8, lblTitle.Bottom + 10);
            // Placed at y = 10 + 30 + 10 = 50 and 194 wide, so with height 60 it ends at 110,
            // inside the 111-pixel tile.
            lblDescription.Size = new Size(pnlContainer.Width - lblDescription.Left, 60);
            lblDescription.BackColor = Color.Transparent;
            lblDescription.TabStop = false;
            lblDescription.NonResizableFont = true;
            lblDescription.LabelForeColor = ObtaRia.Main.CurrentTheme.LabelsForeColor;
            lblDescription.FontMapper = ObtaRia.Main.CurrentTheme.SmallFont;
            lblDescription.BorderStyle = BorderStyle.None;

            //
            // Add Events
            //

            picIcon.Click += HandleClick;
            lblTitle.Click += HandleClick;
            lblDescription.Click += HandleClick;
            pnlContainer.ContentContainer.Click += HandleClick;
            this.MouseEnter += OnMouseEnter;
            picIcon.MouseEnter += OnMouseEnter;
            lblTitle.MouseEnter += OnMouseEnter;
            lblDescription.MouseEnter += OnMouseEnter;
            pnlContainer.ContentContainer.MouseEnter += OnMouseEnter;
            // Moving the cursor from one child to another raises leave then enter, so isHovered
            // ends up true again and the tile repaints twice.
            this.MouseLeave += OnMouseLeave;
            picIcon.MouseLeave += OnMouseLeave;
            lblTitle.MouseLeave += OnMouseLeave;
            lblDescription.MouseLeave += OnMouseLeave;
            pnlContainer.ContentContainer.MouseLeave += OnMouseLeave;

            //
            // Update content containers
            //

            pnlContainer.Controls.Add(picIcon);
            pnlContainer.Controls.Add(lblTitle);
            pnlContainer.Controls.Add(lblDescription);

            Controls.Add(pnlContainer);
        }

        /// <summary>
        /// Only the Arabic case changes anything; otherwise the left-to-right defaults from
        /// InitDesign stay.
        /// </summary>
        private void SetControlsDirection()
        {
            if(GlobalFlags.IsArabic)
            {
                RightToLeft = RightToLeft.Yes;
                picIcon.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            }
        }

        /// <summary>
        /// Mirrors each child as x' = panelWidth - width - x. For example the icon moves to 202 -
        /// 30 - 5 = 167, and the title (202 - 166 - 36) and description (202 - 194 - 8) both move
        /// to 0.
        /// </summary>
        private void UpdateLayout()
        {
            if(GlobalFlags.IsArabic)
            {
                picIcon.Location = new Point(pnlContainer.Width - picIcon.Size.Width - picIcon.Location.X, picIcon.Location.Y);
                lblTitle.Location = new Point(pnlContainer.Width - lblTitle.Size.Width - lblTitle.Location.X, lblTitle.Location.Y);
                lblDescription.Location = new Point(pnlContainer.Width - lblDescription.Size.Width - lblDescription.Location.X, lblDescription.Location.Y);
            }
        }

        #endregion

        #region GUI Events
        /// <summary>
        /// Hover is cleared without Invalidate, so the hover look stays until the next repaint,
        /// which a Selected change from the handler would trigger.
        /// </summary>
        void HandleClick(object obj,EventArgs e)
        {
            isHovered = false;
            if (Clicked!= null)
            {
                Clicked(obj, e);
            }
        }

        private void OnMouseEnter(object sender, EventArgs eventArgs)
        {
            isHovered = true;
            Invalidate();
        }

        private void OnMouseLeave(object sender, EventArgs eventArgs)
        {
            isHovered = false;
            Invalidate();
        }

        #endregion

        #region Overrided Methods

        /// <summary>
        /// Painting is handed to DrawingUtils.paintMe with this tile; the base paint call lives in
        /// DoPaintMe instead.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            DrawingUtils.paintMe(this, pevent);
        }

        #endregion

        /// <summary>
        /// The base paint runs first, then a gradient fills the panel area. Selected uses the
        /// selected colors and hover uses the hover colors, and both switch the title to
        /// LabelForeColor; the idle state draws no gradient and uses LabelsForeColor.
        /// </summary>
        public void DoPaintMe(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (Selected)
            {
                DrawingUtils.DrawGradientColoredHover(e.Graphics, pnlContainer.ClientRectangle, selectedBackColor1, selectedBackColor2, selectedBorderColor, 0, 0, 0, 0, 0);
                lblTitle.LabelForeColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
            }
            else if (isHovered)
            {
                DrawingUtils.DrawGradientColoredHover(e.Graphics, pnlContainer.ClientRectangle, hoverBackColor1, hoverBackColor2, hoverBorderColor, 0, 0, 0, 0, 0);
                lblTitle.LabelForeColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
            }
            else
            {
                lblTitle.LabelForeColor = ObtaRia.Main.CurrentTheme.LabelsForeColor;
            }
            
        }

        /// <summary>
        /// components holds only the container created in InitializeComponent; the child controls
        /// sit in Controls and are disposed by the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This size is the one InitDesign reads, so changing it here changes every child width
        /// computed from the panel.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            
            AutoScaleMode = AutoScaleMode.Font;
            Size = new Size(202, 111);        
            BackColor = Color.Transparent;
            
        }
    }
}
