/*
 * Builds a borderless main window that paints its own frame, title band and title text from the
 * current theme, and supplies its own caption buttons. A subclass calls InitControlBox to create
 * the buttons, auto-hide menu and their container, and the Load handler then lays them out in a
 * row at the top corner. Pressing the form surface starts a system move or, on double-click,
 * toggles maximize. WndProc answers hit-test requests along a 5-pixel edge so the frameless window
 * can still be resized. State changes go through SetWindowState, which sends system commands
 * through user32 and falls back to WindowState when user32 entry points are missing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Permissions;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;

using Common;
using Common.ServerLogger;

using ObtaRia;
using FenvoVo.Menu.ContextMenu;

namespace FenvoVo.CustomControls
{
    /// <summary>
    /// Subclasses must call InitControlBox before the form loads, because the Load handler, the
    /// title drawing and the size handler rely on the buttons and title font it creates; the empty
    /// virtual handlers below are the hooks a subclass overrides.
    /// </summary>
    public class CustomMainForm : Form, IPainter
    {
        #region private variables

        private System.ComponentModel.Container components = null;

        private FontMapper _TitleFont;
        private Color _TitleColor;

        private string titleText = null;

        #endregion

        #region Control box members

        /// <summary>
        /// Feeds only the left, right and bottom Padding set in the constructor; WndProc's resize
        /// zones use a fixed 5 pixels of their own.
        /// </summary>
        public int BorderThickness;

        /// <summary>
        /// Each button stays null until InitControlBox runs; btnRecord also stays null on Mac, and
        /// the layout and size handlers check for that.
        /// </summary>
        public InnerButton btnClose;
        public InnerButton btnMax;
        public InnerButton btnRestore;
        public InnerButton btnMin;
        public InnerButton btnRecord;
        public InnerButton btnAutoHide_Expand;
        public InnerButton btnEnterExpertMode;

        /// <summary>
        /// Opened under the auto-hide button; its three items raise the virtual Expand, AutoHide
        /// and Collapse handlers.
        /// </summary>
        public FlatContextMenu autoHideContext;
        public FlatContextMenuSubItem expandMenuSubitem;
        public FlatContextMenuSubItem autohideMenuSubitem;
        public FlatContextMenuSubItem collapseMenuSubitem;

        public ControlBoxContainer ControlBoxMainContainer;

        #endregion

        #region imports

        /// <summary>
        /// SC_MOVE plus HTCAPTION gives the 0xF012 sent by ControlBoxMouseDown to start a
        /// caption-style drag.
        /// </summary>
        public const int WM_SYSCOMMAND  = 0x112;
        public const int SC_MOVE        = 0xF010;
        public const int HTCAPTION      = 0x0002;
        public const int SC_MINIMIZE    = 0xF020;
        public const int SC_MAXIMIZE    = 0xF030;
        public const int SC_RESTORE     = 0xF120;
        public const int SC_SIZE        = 0xF000;

        // Special key support for SendMessage() Api
        public const int LEFT           = 1;
        public const int RIGHT          = 2;
        public const int UP             = 3;
        public const int LEFTUP         = 4;
        public const int RIGHTUP        = 5;
        public const int BOTTOM         = 6;
        public const int LEFTBOTTOM     = 7;
        public const int RIGHTBOTTOM    = 8;

        /// <summary>
        /// Called before each system command so the form gives up the mouse capture a button press
        /// gives it, letting the system's own move loop take the mouse.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        public static extern bool ReleaseCapture();

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        #endregion

        #region disposing

        /// <summary>
        /// The finally block makes sure the base form is disposed even if disposing the component
        /// container throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && this.components != null)
                {
                    this.components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #endregion

        #region InitializeComponent

        /// <summary>
        /// code generated for designer
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TickerChartMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(562, 463);
            this.Name = "";
            this.Text = "";
            this.ResumeLayout(false);

        }

        #endregion

        #region CreateParams

        /// <summary>
        /// The minimize-box style and double-click class style are added even though the form draws
        /// no standard caption; without the double-click style the form never gets double-click
        /// messages, and ControlBoxMouseDown would never see Clicks == 2.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // WS_MINIMIZEBOX
                cp.Style = cp.Style | 0x20000;
                // CS_DBLCLKS
                cp.ClassStyle = cp.ClassStyle | 0x8;
                return cp;
            }
        }

        #endregion

        #region public virtual properties

        /// <summary>
        /// Virtual, so a subclass can change the title band; the constructor reads it for
        /// Padding.Top, and the override runs before the subclass constructor body.
        /// </summary>
        public virtual int TitleHeight
        {
            get
            {
                return 45;
            }
        }

        /// <summary>
        /// DrawTitle reads this at every paint; setting it does not invalidate, so new text shows
        /// at the next repaint.
        /// </summary>
        public string TitleText
        {
            get
            {
                return titleText;
            }
            set
            {
                titleText = value;
            }
        }

        #endregion

        #region ctor

        /// <summary>
        /// BorderThickness is set before the Padding line that reads it.
        /// </summary>
        public CustomMainForm()
        {
            BorderThickness = 5;

            InitializeComponent();

            // Double buffering with all painting in WM_PAINT and user paint lets OnPaint cover the
            // whole surface without flicker.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // With no border on Windows, moving, resizing and maximizing come from
            // ControlBoxMouseDown, WndProc and SetWindowState; on Mac the system border does it
            // instead.
            this.FormBorderStyle = GlobalFlags.IsMac ? FormBorderStyle.Sizable : FormBorderStyle.None;
            this.StartPosition = FormStartPosition.Manual;
            this.MinimumSize = new Size(200, 200);
            // Padding keeps docked children out of the title band and the edges. With TitleHeight
            // 45 and thickness 5, the client area for children starts at (5, 45).
            this.Padding = new Padding(this.BorderThickness, this.TitleHeight, this.BorderThickness, this.BorderThickness);
            // Layout waits for Load because it needs the buttons from InitControlBox and the
            // form's final size and RightToLeft.
            this.Load += new EventHandler(CustomMainForm_Load);
            this.MouseDown += new MouseEventHandler(ControlBoxMouseDown);
            this.SizeChanged += new EventHandler(CustomMainForm_SizeChanged);
        }
        #endregion

        /// <summary>
        /// Painting goes through DrawingUtils.paintMe with the form as its IPainter; DoPaintMe
        /// below holds the form's own drawing.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            DrawingUtils.paintMe(this, e);
        }


        #region IPainter paintMe
        /// <summary>
        /// Draws the 1-pixel themed border over the whole client rectangle first, then the
        /// background, which starts one pixel in so that border line stays visible.
        /// </summary>
        public void DoPaintMe(PaintEventArgs e)
        {
            base.OnPaint(e);

            ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, ObtaRia.Main.CurrentTheme.MainForm_BorderColor, 1,
                ButtonBorderStyle.Solid, ObtaRia.Main.CurrentTheme.MainForm_BorderColor, 1, ButtonBorderStyle.Solid,
                ObtaRia.Main.CurrentTheme.MainForm_BorderColor, 1, ButtonBorderStyle.Solid, ObtaRia.Main.CurrentTheme.MainForm_BorderColor, 1, ButtonBorderStyle.Solid);

            DrawBackground(e.Graphics);
        }

        #endregion

        #region DrawBackground

        /// <summary>
        /// Paints the background of the Form
        /// </summary>
        /// <param name="g">Graphics object</param>
        private void DrawBackground(Graphics g)
        {
            // background

            using (SolidBrush backBrush = new SolidBrush(ObtaRia.Main.CurrentTheme.MainForm_BackColor))
            {
                // The 1-pixel inset leaves the border drawn in DoPaintMe showing on every side.
                g.FillRectangle(backBrush, new Rectangle(1, 1, this.Width - 2, this.Height - 2));
            }

            // frame & title background

            Rectangle rtTitle = new Rectangle(this.ClientRectangle.X + 1, this.ClientRectangle.Y + 1, this.Width - 2, this.Padding.Top - 1);

            using (SolidBrush titlebarBrush = new SolidBrush(ObtaRia.Main.CurrentTheme.MainForm_Title_BackColor))
            {
                g.FillRectangle(titlebarBrush, rtTitle);
            }

            // 2/1 vertical gradianted titlebar

            Rectangle r = new Rectangle(rtTitle.X, rtTitle.Y, rtTitle.Width, (int)((rtTitle.Height / (double)(2.0))));

            using (Brush b = new LinearGradientBrush(r,
                ObtaRia.Main.CurrentTheme.MainForm_Title_TopHalf_BackColor1,
                ObtaRia.Main.CurrentTheme.MainForm_Title_TopHalf_BackColor2, LinearGradientMode.Vertical))
            {
                g.FillRectangle(b, r);
            }

            // Title text is drawn last so it sits on top of both title fills.
            DrawTitle(g);
        }

        #endregion

        #region DrawText

        /// <summary>
        /// Draws TitleText.
        /// </summary>
        /// <param name="g">The graphics object</param>
        private void DrawTitle(Graphics g)
        {
            // _TitleColor and _TitleFont are set in InitControlBox, so painting before that call
            // has no font to draw with.
            using (SolidBrush titleTextBrush = new SolidBrush(this._TitleColor))
            {
                StringFormat fmt = null;
                if (this.RightToLeft == RightToLeft.Yes)
                {
                    fmt = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Term,
                                                      StringAlignment.Near, StringAlignment.Center, StringFormatFlags.DirectionRightToLeft);
                }
                else
                {
                    fmt = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Term,
                       StringAlignment.Near, StringAlignment.Center);
                }
                // Right-to-left titles start 30 pixels in, left-to-right ones 10; both boxes are
                // Width - 40 wide and 29 tall from y = 1, inside the 45-pixel band.
                if (this.RightToLeft == RightToLeft.Yes)
                {
                    Rectangle rt;
                    rt = new Rectangle(30, 1, this.Width - 40, 29);
                    TextUtils.DrawString(g, this.TitleText, this._TitleFont.Font, titleTextBrush, rt, fmt, false);

                }
                else
                {
                    Rectangle rt;
                    rt = new Rectangle(10, 1, this.Width - 40, 29);
                    TextUtils.DrawString(g, this.TitleText, this._TitleFont.Font, titleTextBrush, rt, fmt, false);

                }
            }
        }
        #endregion



        /// <summary>
        /// Public so subclasses can re-run the layout after changing button visibility.
        /// </summary>
        public void CustomMainForm_Load(Object sender, EventArgs e)
        {
            LocatControlBoxItems();
        }
        #region Control Box construction

        /// <summary>
        /// Loads the title font and color from the current theme, creates each caption button with
        /// its three theme images, and builds the auto-hide menu. Everything is added to one
        /// container that LocatControlBoxItems later sizes and places.
        /// </summary>
        protected void InitControlBox()
        {
            this._TitleFont = ObtaRia.Main.CurrentTheme.LargeFont;
            this._TitleColor = ObtaRia.Main.CurrentTheme.ChildForm_TitleForeColor;

            // close button

            btnClose = new InnerButton();
            btnClose.Size = ObtaRia.Main.CurrentTheme.MainForm_InactiveClose.Size;
            btnClose.InactiveImage = ObtaRia.Main.CurrentTheme.MainForm_InactiveClose;
            // The close, maximize, restore and minimize buttons use their inactive image as the
            // active image too, so only hovering changes their look.
            btnClose.ActiveImage = ObtaRia.Main.CurrentTheme.MainForm_InactiveClose;
            btnClose.HighlightedImage = ObtaRia.Main.CurrentTheme.MainForm_ActiveClose;
            btnClose.Click += new EventHandler(btnClose_Click);

            // maximize button

            btnMax = new InnerButton();
            btnMax.Size = ObtaRia.Main.CurrentTheme.MainForm_InactiveMax.Size;
            btnMax.InactiveImage = ObtaRia.Main.CurrentTheme.MainForm_InactiveMax;
            btnMax.ActiveImage = ObtaRia.Main.CurrentTheme.MainForm_InactiveMax;
            btnMax.HighlightedImage = ObtaRia.Main.CurrentTheme.MainForm_ActiveMax;
            btnMax.Click += new EventHandler(btnMax_Click);

            // restore button

            btnRestore = new InnerButton();
            btnRestore.Size = ObtaRia.Main.CurrentTheme.MainForm_InactiveRestore.Size;
            btnRestore.InactiveImage = ObtaRia.Main.CurrentTheme.MainForm_InactiveRestore;
            btnRestore.ActiveImage = ObtaRia.Main.CurrentTheme.MainForm_InactiveRestore;
            btnRestore.HighlightedImage = ObtaRia.Main.CurrentTheme.MainForm_ActiveRestore;
            btnRestore.Click += new EventHandler(btnRestore_Click);

            // minimize

            btnMin = new InnerButton();
            btnMin.Size = ObtaRia.Main.CurrentTheme.MainForm_InactiveMin.Size;
            btnMin.InactiveImage = ObtaRia.Main.CurrentTheme.MainForm_InactiveMin;
            btnMin.ActiveImage = ObtaRia.Main.CurrentTheme.MainForm_InactiveMin;
            btnMin.HighlightedImage = ObtaRia.Main.CurrentTheme.MainForm_ActiveMin;
            btnMin.Click += new EventHandler(btnMin_Click);

            // No record button is made on Mac, so btnRecord stays null there.
            if (!GlobalFlags.IsMac)
            {
                //record
                btnRecord = new InnerButton();
                // The record button takes its size from the minimize image; the expert-mode button
                // below takes its size from the auto-hide image.
                btnRecord.Size = ObtaRia.Main.CurrentTheme.MainForm_InactiveMin.Size;
                btnRecord.InactiveImage = ObtaRia.Main.CurrentTheme.MainForm_InactiveRecord;
                btnRecord.ActiveImage = ObtaRia.Main.CurrentTheme.MainForm_ActiveRecord;
                btnRecord.HighlightedImage = ObtaRia.Main.CurrentTheme.MainForm_ActiveRecord;
                btnRecord.Click += new EventHandler(OnExtaClicked);
            }

            // auto hide / expand button

            btnAutoHide_Expand = new InnerButton();
            btnAutoHide_Expand.Size = ObtaRia.Main.CurrentTheme.MainForm_InactiveAutoHideExpand.Size;
            btnAutoHide_Expand.InactiveImage = ObtaRia.Main.CurrentTheme.MainForm_InactiveAutoHideCollapse;
            btnAutoHide_Expand.ActiveImage = ObtaRia.Main.CurrentTheme.MainForm_ActiveAutoHideCollapse;
            btnAutoHide_Expand.HighlightedImage = ObtaRia.Main.CurrentTheme.MainForm_ActiveAutoHideCollapse;
            btnAutoHide_Expand.Click += new EventHandler(btnAutoHide_Expand_Click);

            // expert mode
            btnEnterExpertMode = new InnerButton();
            btnEnterExpertMode.Size = ObtaRia.Main.CurrentTheme.MainForm_InactiveAutoHideExpand.Size;
            btnEnterExpertMode.InactiveImage = ObtaRia.Main.CurrentTheme.MainForm_InactiveEnterExpertMode;
            btnEnterExpertMode.ActiveImage = ObtaRia.Main.CurrentTheme.MainForm_ActiveEnterExperMode;
            btnEnterExpertMode.HighlightedImage = ObtaRia.Main.CurrentTheme.MainForm_ActiveEnterExperMode;
            btnEnterExpertMode.Click += new EventHandler(OnExpertModeToggled);

            // Items are added in this order (expand, auto-hide, collapse), so the menu lists them
            // that way.
            autoHideContext = new FlatContextMenu();
            autoHideContext.Opening += new CancelEventHandler(AutoHideContextOpening);

            expandMenuSubitem = new FlatContextMenuSubItem();
            expandMenuSubitem.Click += new EventHandler(ExpandScreenBarRequested);
            expandMenuSubitem.CustomPurposeImage = new CustomPurposeImage();
            expandMenuSubitem.CustomPurposeImage.InactiveImage = ObtaRia.Main.CurrentTheme.Help_Media_Icon;
            expandMenuSubitem.CustomPurposeImage.HighlightedImage = ObtaRia.Main.CurrentTheme.Help_Highlighted_Media_Icon;
            // The expand item's extra image starts the expert-mode tutorial video, apart from the
            // item's own Click.
            expandMenuSubitem.OnCustomPurposeImageClickEvent += OnHelpImageClickEvent;

            autohideMenuSubitem = new FlatContextMenuSubItem();
            autohideMenuSubitem.Click += new EventHandler(AutoHideScreenBarRequested);

            collapseMenuSubitem = new FlatContextMenuSubItem();
            collapseMenuSubitem.Click += new EventHandler(CollapsScreenBarRequested);

            autoHideContext.Items.Add(expandMenuSubitem);
            autoHideContext.Items.Add(autohideMenuSubitem);
            autoHideContext.Items.Add(collapseMenuSubitem);

            // A transparent background lets the painted title band show around the buttons.
            ControlBoxMainContainer = new ControlBoxContainer();
            ControlBoxMainContainer.BackColor = Color.Transparent;

            // The container joins the form before the buttons join it; the record button is added
            // last, and only off Mac.
            this.Controls.Add(ControlBoxMainContainer);
            ControlBoxMainContainer.Controls.Add(btnClose);
            ControlBoxMainContainer.Controls.Add(btnMax);
            ControlBoxMainContainer.Controls.Add(btnRestore);
            ControlBoxMainContainer.Controls.Add(btnMin);
            ControlBoxMainContainer.Controls.Add(btnAutoHide_Expand);
            ControlBoxMainContainer.Controls.Add(btnEnterExpertMode);

            if (!GlobalFlags.IsMac)
            {
                ControlBoxMainContainer.Controls.Add(btnRecord);
            }
        }

        private void OnHelpImageClickEvent(object sender,EventArgs eventArgs)
        {
            MediaLibrary.GetInstance.StartTutorialVideo(VideoTutorialID.ExpertMode, true);
        }
        #endregion

        #region Control box locator

        /// <summary>
        /// this will locate control box in the form in correct position.
        /// </summary>
        public void LocatControlBoxItems()
        {
            // Each inner array is one slot in the row. Restore and maximize share a slot because
            // the size handler keeps only one of them visible, and null entries (btnRecord on Mac)
            // are skipped.
            Control[][] controls = new Control[6][] { 
                new Control[] {this.btnClose }, 
                new Control[] {this.btnRestore, this.btnMax }, 
                new Control[] {this.btnMin},
                new Control[] {this.btnAutoHide_Expand},
                new Control[] {this.btnEnterExpertMode},
                new Control[] {this.btnRecord}};

            

            // Throws if InitControlBox has not run, since btnClose and the container are still
            // null.
            ControlBoxMainContainer.Height = this.btnClose.Bottom;

            int width = 0;
            int visibleCount = 0;

            Point current = new Point(0, 0);
            foreach (Control[] zone in controls)
            {
                // The first visible control in a slot sets the step to the next slot; every
                // non-null control in the slot, visible or not, is moved to the slot's position.
                Control rep = null;
                foreach (Control item in zone)
                {
                    if (item != null)
                    {
                        if (rep == null && item.Visible)
                        {
                            rep = item;
                        }
                        item.Location = current;
                    }
                }

                if (rep != null && rep.Visible)
                {
                    // Each next slot starts one pixel before the end of the current one, so
                    // neighbouring buttons overlap by one pixel. Three visible 20-pixel buttons
                    // land at x = 0, 19 and 38.
                    current = new Point(rep.Location.X + rep.Width - 1, 0);
                    width += rep.Width;
                    visibleCount++;
                }
            }
			
		
			
            // Adds one pixel per visible button to the width sum: three 20-pixel buttons give a
            // 63-pixel container.
            ControlBoxMainContainer.Width = width + visibleCount;
            if (this.RightToLeft == RightToLeft.Yes)
            {
                // In right-to-left layout the row keeps its left-to-right order and sits at the
                // left padding, anchored top-left.
                ControlBoxMainContainer.Location = new Point(this.Padding.Left, 1);
                ControlBoxMainContainer.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
            }
            else
            {
                foreach (Control[] zone in controls)
                {
                    foreach (Control item in zone)
                    {
                        if (item != null)
                        {
                            // Otherwise each button's rectangle goes through DrawingUtils.rtl with
                            // the container's bounds, and the button takes the resulting location.
                            item.Location = DrawingUtils.rtl(true, new Rectangle(item.Location, item.Size),
                                new Rectangle(0, 0, ControlBoxMainContainer.Width, ControlBoxMainContainer.Height)).Location;
                        }
                    }
                }

                // Sits against the right padding one pixel from the top and is anchored top-right,
                // so it follows the right edge when the form is resized.
                ControlBoxMainContainer.Location = new Point(this.Right - ControlBoxMainContainer.Width - this.Padding.Right, 1);
                ControlBoxMainContainer.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            }
        }

        #endregion

        #region form buttons
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnMax_Click(object sender, EventArgs e)
        {          
            // Each state button logs its action to the server before changing the window state.
            ServerLogger.Instance.LogAction(ServerLogMessageType.MaximizeScreen, "", "");

            SetWindowState(FormWindowState.Maximized);
        }

        private void btnRestore_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.RestoreScreen, "", "");

            SetWindowState(FormWindowState.Normal);
        }

        private void btnMin_Click(object sender, EventArgs e)
        {           
            ServerLogger.Instance.LogAction(ServerLogMessageType.MinimizeScreen, "", "");
            SetWindowState(FormWindowState.Minimized);
        }

        /// <summary>
        /// Empty here; the record button invokes this, and subclasses override it.
        /// </summary>
        protected virtual void OnExtaClicked(object sender, EventArgs e)
        {
            //recorder
        }

        protected virtual void OnExpertModeToggled(object sender, EventArgs e)
        {
          
        }

        /// <summary>
        /// The menu opens right under the button, offset down by the button's height.
        /// </summary>
        protected void btnAutoHide_Expand_Click(object sender, EventArgs e)
        {
            autoHideContext.Show(btnAutoHide_Expand, new Point(0, btnAutoHide_Expand.Height));
        }

        protected virtual void ExpandScreenBarRequested(object sender, EventArgs e)
        {

        }

        protected virtual void CollapsScreenBarRequested(object sender, EventArgs e)
        {
       
        }

        protected virtual void AutoHideScreenBarRequested(object sender, EventArgs e)
        {

        }

        protected virtual void AutoHideContextOpening(object sender, CancelEventArgs e)
        {
         
        }
        #endregion

     

        /// <summary>
        /// Hooked to the form's own MouseDown, so it handles presses on the form surface not
        /// covered by a child control, with any mouse button.
        /// </summary>
        public void ControlBoxMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Clicks <= 1)
            {
                ReleaseCapture();
                // Sending the move command with the caption hit code in its low bits makes the
                // system drag the window as if its caption had been grabbed.
                SendMessage(this.Handle, WM_SYSCOMMAND, 0xF012, 0);
            }
            else if (e.Clicks == 2)
            {
                // A double-click while minimized matches neither branch and does nothing.
                if (this.WindowState == FormWindowState.Maximized)
                {
                    SetWindowState(FormWindowState.Normal);
                }
                else if (this.WindowState == FormWindowState.Normal)
                {
                    SetWindowState(FormWindowState.Maximized);
                }
            }
        }

        /// <summary>
        /// Swaps the maximize and restore buttons that share a slot; the btnClose check skips size
        /// changes that happen before InitControlBox has run.
        /// </summary>
        private void CustomMainForm_SizeChanged(Object sender, EventArgs e)
        {
            if (btnClose != null)
            {
                if (this.WindowState == FormWindowState.Maximized)
                {
                    if (btnMax.Visible)
                    {
                        btnMax.Visible = false;
                    }
                    if (!btnRestore.Visible)
                    {
                        btnRestore.Visible = true;
                    }
                }
                else
                {
                    if (!btnMax.Visible)
                    {
                        btnMax.Visible = true;
                    }
                    if (btnRestore.Visible)
                    {
                        btnRestore.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Sets MaximizedBounds before every change so a maximize fills only the working area of
        /// the form's current screen.
        /// </summary>
        public void SetWindowState(FormWindowState newState)
        {
            this.MaximizedBounds = Screen.FromControl(this).WorkingArea;
            // Keeps the working area's size but moves its origin to (0, 0): a 1920 × 1040 area at
            // (0, 0) stays (0, 0, 1920, 1040).
            this.MaximizedBounds = new System.Drawing.Rectangle(0, 0, this.MaximizedBounds.Width, this.MaximizedBounds.Height);

            // Any other state value matches no branch, and only MaximizedBounds changes.
            try
            {
                if (newState == FormWindowState.Maximized)
                {
                    ReleaseCapture();
                    SendMessage(this.Handle, WM_SYSCOMMAND, SC_MAXIMIZE, 0);
                }
                else if (newState == FormWindowState.Normal)
                {
                    ReleaseCapture();
                    SendMessage(this.Handle, WM_SYSCOMMAND, SC_RESTORE, 0);
                }
                else if (newState == FormWindowState.Minimized)
                {
                    ReleaseCapture();
                    SendMessage(this.Handle, WM_SYSCOMMAND, SC_MINIMIZE, 0);
                }
            }
            // Where there is no user32 (Mono), the form's own WindowState does it.
            catch (EntryPointNotFoundException)
            {
                this.WindowState = newState;
                // Mono asks the window manager to maximize, and with none (a bare X display)
                // nothing does: the form takes MaximizedBounds itself, as Windows gives it.
                if (newState == FormWindowState.Maximized)
                {
                    this.Bounds = this.MaximizedBounds;
                }
            }
        }

        /// <summary>
        /// The link demand requires unmanaged-code permission from callers of this override.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        protected override void WndProc(ref Message m)
        {
            bool isHandled = false;
            //check windows re-size
            if ((m.Msg == 0x84 || m.Msg == 0x200) )
            {
                if (this.WindowState != FormWindowState.Maximized)
                {
                    //get formsize
                    Size currSize = this.Size;
                    //get mouse position
                    Point mouseLP = new Point(unchecked((int)m.LParam.ToInt64()));
                    //convert screen to client
                    Point mouseCP = this.PointToClient(mouseLP);

                    // Eight 5-pixel zones: four corner squares and four edge strips between them,
                    // each keyed by the code returned for it. The zones do not overlap, so the
                    // dictionary's order does not change the result.
                    Dictionary<uint, Rectangle> RectDictionary = new Dictionary<uint, Rectangle>();

                    RectDictionary.Add(16, new Rectangle(0, currSize.Height - 5, 5, 5));
                    RectDictionary.Add(15, new Rectangle(5 /*left*/, currSize.Height - 5 /*top*/, currSize.Width - 10 /*width*/, 5 /*height*/));
                    RectDictionary.Add(17, new Rectangle(currSize.Width - 5, currSize.Height - 5, 5, 5));
                    RectDictionary.Add(11, new Rectangle(currSize.Width - 5, 5, 5, currSize.Height - 10));
                    RectDictionary.Add(14, new Rectangle(currSize.Width - 5, 0, 5, 5));
                    RectDictionary.Add(12, new Rectangle(5 /*left*/, 0 /*top*/, currSize.Width - 10 /*width*/, 5 /*height*/));
                    RectDictionary.Add(13, new Rectangle(0, 0, 5, 5));
                    RectDictionary.Add(10, new Rectangle(0, 5, 5, currSize.Height - 10));

                    // On a 600 × 400 form, the point (300, 397) falls in the bottom strip (5, 395,
                    // 590, 5), so 15 becomes the result.
                    foreach (KeyValuePair<uint, Rectangle> item in RectDictionary)
                    {
                        if (item.Value.Contains(mouseCP))
                        {
                            // The zone's key becomes the message result, and base handling is
                            // skipped for that message.
                            m.Result = (IntPtr)item.Key;
                            isHandled = true;
                            break;
                        }
                    }
                }
            }

            if (isHandled)
            {
                return;
            }
            // Points outside every zone, other messages and the maximized state all fall through
            // to the default handling.
            base.WndProc(ref m);
        }

        /// <summary>
        /// A double-buffered panel that redraws on resize, holding the caption buttons placed by
        /// LocatControlBoxItems.
        /// </summary>
        public class ControlBoxContainer : Panel
        {
            public ControlBoxContainer()
            {
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.ResizeRedraw, true);
            }
        }
    }
}
