/*
 * Draws a borderless, themed child window with its own title bar, borders and control-box buttons,
 * and gives it dragging, double-click maximise and edge resizing. The constructor reads colours,
 * font and button images from the current theme and adds four InnerButton children. On Load,
 * InitControlBox gives the buttons their images and click handlers, then LocateControlBoxButtons
 * lays them out, either right-aligned or mirrored for right-to-left. WndProc keeps the max and
 * restore buttons in step with WindowState on every message and answers edge hit-tests itself. The
 * Show*Button setters re-run the layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Security.Permissions;
using System.Windows.Forms;
using Common;
using ObtaRia;

namespace FenvoVo.CustomControls
{
	public class CustomForm : Form, IPainter
	{
		#region Parameters
		/// <summary>
		/// Owned container released in Dispose; InitializeComponent replaces it with a new
		/// Container.
		/// </summary>
		private Container components = null;
		Image _btnClose_Inactive = null;
		Image _btnClose_Hlted = null;
		Image _btn_Max_Inactive = null;
		Image _btn_Max_Hlted = null;
		Image _btn_Restore_Inactive = null;
		Image _btn_Restore_Hlted = null;
		Image _btn_Min_Inactive = null;
		Image _btn_Min_Hlted = null;

		/// <summary>
		/// Theme colours and font are captured once in the constructor, so a later theme change
		/// does not reach an existing form unless a subclass resets these fields.
		/// </summary>
		protected Color _bkcolor;
		protected Color _BorderColor;
		protected Color _contentBorderColor;
		protected Color _titleBackColor1;
		protected Color _titleBackColor2;
		protected Color _titleBackColor3;
		protected Color _titleBackColor4;
		protected FontMapper _TitleFont;
		protected Color _titleFontColor;	
		protected Color _BodyForeColor;

		private string _titleText;
		private bool _isResizable = true;
		private bool _showMaxButton = true;
		private bool _showMinButton = true;
		protected bool _showCloseButton = true;

		// Control Box
		private InnerButton _closeButton;
		private InnerButton _maxButton;
		private InnerButton _restoreButton;
		private InnerButton _minButton;
		/// <summary>
		/// Stays false until InitControlBox has assigned images, and LocateControlBoxButtons does
		/// nothing while it is false.
		/// </summary>
		private bool _ControlBoxCreated = false;

		/// <summary>
		/// Drag state: the cursor's offset from the form's top-left corner, recorded on left mouse
		/// down and reused by every MouseMove until MouseUp.
		/// </summary>
		bool _IsMouseDown = false;
		int _Mouse_X = 0;
		int _Mouse_Y = 0;

		#endregion

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			try
			{
				// Only managed cleanup happens here; base.Dispose runs in the finally block even
				// if releasing the container throws.
				if (disposing)
				{
					if (components != null)
					{
						components.Dispose();
					}
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		#endregion

		#region Designer generated code

		private void InitializeComponent()
		{		
			components = new System.ComponentModel.Container();
			this.Load += new EventHandler(CustomForm_Load);

            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.MainMenu_MouseDoubleClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainMenu_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.frm_Main_MouseUp);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.frm_Main_MouseMove);

			this.AutoScaleMode = AutoScaleMode.Font;
			this.Text = "";
		}

		#endregion

		public bool IsRightToLeft
		{
			get
            {
				return this.RightToLeft == RightToLeft.Yes;
			}
		}		

		/// <summary>
		/// Changes only the fill colour used by DoPaintMe; nothing is invalidated, so the new
		/// colour appears on the next repaint.
		/// </summary>
		protected void SetFormBackColor(Color color)
		{
			this._bkcolor = color;
		}

		#region Properties

		public string TitleText
		{
			get
			{
				return _titleText;
			}
			set
			{
				_titleText = value;
				// Invalidate forces a repaint, because the title is painted by DrawTitle rather
				// than held in a child control.
				this.Invalidate();
			}
		}

		public Boolean IsResizable
		{
			get
			{
				return _isResizable;
			}
			set
			{
				_isResizable = value;
			}
		}

		public Boolean ShowMaxButton
		{
			get
			{
				return _showMaxButton;
			}
			set
			{
				_showMaxButton = value;
				// Only hiding changes Controls; the layout is then rebuilt, and ControlBoxItems
				// leaves the hidden slot out so the remaining buttons close the gap.
				if (value==false)
				{
					this.Controls.Remove(_maxButton);
					this.Controls.Remove(_restoreButton);
				}	
				LocateControlBoxButtons();
			}
		}

		public Boolean ShowMinButton
		{
			get
			{
				return _showMinButton;
			}
			set
			{
				_showMinButton = value;
				if (value==false)
				{
					this.Controls.Remove(_minButton);
				}	
				LocateControlBoxButtons();
			}
		}

		public Boolean ShowCloseButton
		{
			get
			{
				return _showCloseButton;
			}
			set
			{
				_showCloseButton = value;
				if (value==false)
				{
					this.Controls.Remove(_closeButton);
				}	
				LocateControlBoxButtons();
			}
		}

		/// <summary>
		/// Client area less Padding; with the default padding (5,33,5,5) and a 400x300 client this
		/// yields (5,33,390,262), the area below the painted title bar.
		/// </summary>
		public Rectangle ClientRect
        {
            get
            {
				return new Rectangle(
					this.ClientRectangle.X + this.Padding.Left,
					this.ClientRectangle.Y + this.Padding.Top,
					this.ClientRectangle.Width - this.Padding.Left - this.Padding.Right,
					this.ClientRectangle.Height - this.Padding.Top - this.Padding.Bottom);
            }
        }
		#endregion

		#region Ctor

		public CustomForm()
		{
			_isResizable = true;
			_showMaxButton = true;
			_showMinButton = true;
			_showCloseButton = true;

			_btnClose_Inactive = ObtaRia.Main.CurrentTheme.ChildForm_CloseButton_InactiveImage;
			_btnClose_Hlted = ObtaRia.Main.CurrentTheme.ChildForm_CloseButton_ActiveImage;
			_btn_Max_Inactive = ObtaRia.Main.CurrentTheme.ChildForm_MaxButton_InactiveImage;
			_btn_Max_Hlted = ObtaRia.Main.CurrentTheme.ChildForm_MaxButton_ActiveImage;
			_btn_Restore_Inactive = ObtaRia.Main.CurrentTheme.ChildForm_RestoreButton_InactiveImage;
			_btn_Restore_Hlted = ObtaRia.Main.CurrentTheme.ChildForm_RestoreButton_ActiveImage;
			_btn_Min_Inactive = ObtaRia.Main.CurrentTheme.ChildForm_MinButton_InactiveImage;
			_btn_Min_Hlted = ObtaRia.Main.CurrentTheme.ChildForm_MinButton_ActiveImage;

			this._bkcolor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
			this._BorderColor = ObtaRia.Main.CurrentTheme.ChildForm_BorderColor;
			this._contentBorderColor = ObtaRia.Main.CurrentTheme.ChildForm_ContentBorderColor;
			this._titleBackColor1 = ObtaRia.Main.CurrentTheme.ChildForm_TitleBackColor1;
			this._titleBackColor2 = ObtaRia.Main.CurrentTheme.ChildForm_TitleBackColor2;
			this._titleBackColor3 = ObtaRia.Main.CurrentTheme.ChildForm_TitleBackColor3;
			this._titleBackColor4 = ObtaRia.Main.CurrentTheme.ChildForm_TitleBackColor4;
			this._TitleFont = ObtaRia.Main.CurrentTheme.LargeFont;
			this._titleFontColor = ObtaRia.Main.CurrentTheme.ChildForm_TitleForeColor;
			this._BodyForeColor = ObtaRia.Main.CurrentTheme.ChildForm_BodyForeColor;
		
			// InitializeComponent sets AutoScaleMode to Font just after this line, so Font is the
			// value left in effect.
			this.AutoScaleMode = AutoScaleMode.None;
			InitializeComponent();

			// Double buffering and user painting let OnPaint draw the whole frame at once without
			// a separate background erase.
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			// Form
			this.AutoSize = false;
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;	
			this.StartPosition = FormStartPosition.CenterScreen;	
			this.MinimumSize = new Size(40,40);
			// The 33-pixel top padding reserves the title strip drawn by DoPaintMe, whose divider
			// sits at y 30 and whose content border starts at y 32.
			this.Padding = new Padding(5,33,5,5);
			
			_closeButton = new InnerButton();
			_maxButton = new InnerButton();
			_restoreButton = new InnerButton();
			_minButton = new InnerButton();
		
			// The buttons are added now but have no size or images until InitControlBox runs on
			// Load.
			this.Controls.Add(_closeButton);
			this.Controls.Add(_maxButton);
			this.Controls.Add(_restoreButton);
			this.Controls.Add(_minButton);		
		}

		public void CustomForm_Load(object sender, EventArgs e)
		{
			InitControlBox();
		}

		private void InitControlBox()
		{
			// If the theme supplies no close image, the method returns with the flag still false,
			// so the buttons keep no images and are never positioned.
			_ControlBoxCreated = false;

			if (_btnClose_Inactive==null)
				return;

			_closeButton.Size =  _btnClose_Inactive.Size;
			_closeButton.InactiveImage = _btnClose_Inactive;
			// The active image is set to the inactive one, so only HighlightedImage looks
			// different.
			_closeButton.ActiveImage = _btnClose_Inactive;
			_closeButton.HighlightedImage = _btnClose_Hlted;
			_closeButton.Click += new EventHandler(btnClose_Click);
			
			_maxButton.Size =  _btn_Max_Inactive.Size;
			_maxButton.InactiveImage = _btn_Max_Inactive;
			_maxButton.ActiveImage = _btn_Max_Inactive;
			_maxButton.HighlightedImage = _btn_Max_Hlted;
			_maxButton.Click += new EventHandler(btnMax_Click);

			_restoreButton.Size =  _btn_Restore_Inactive.Size;
			_restoreButton.InactiveImage = _btn_Restore_Inactive;
			_restoreButton.ActiveImage = _btn_Restore_Inactive;
			_restoreButton.HighlightedImage = _btn_Restore_Hlted;
			_restoreButton.Click += new EventHandler(btnRestore_Click);
			
			_minButton.Size =  _btn_Min_Inactive.Size;
			_minButton.InactiveImage = _btn_Min_Inactive;
			_minButton.ActiveImage = _btn_Min_Inactive;
			_minButton.HighlightedImage = _btn_Min_Hlted;
			_minButton.Click += new EventHandler(OnMinimizeButtonClicked);			
			
			_ControlBoxCreated = true;
			
			LocateControlBoxButtons();
		}

		/// <summary>
		/// Buttons in layout order, close, max, then min, with null for hidden ones. The restore
		/// button is absent because it is laid out in the max button's slot.
		/// </summary>
		protected InnerButton[] ControlBoxItems
		{
            get
            {
				return new InnerButton[]{
											this._showCloseButton ? this._closeButton : null,
											this._showMaxButton ? this._maxButton : null,
											this._showMinButton ? this._minButton : null };
            }
		}

		protected void LocateControlBoxButtons()
		{
			if (!this._ControlBoxCreated)
				return;
			int xpos;
			InnerButton[] cb_items = this.ControlBoxItems;
			if (IsRightToLeft)
			{
				// Right-to-left: buttons run rightwards from the left padding, each step adding
				// the image width minus one. With padding 5 and 20-pixel images, close sits at x
				// 5, max at 24 and min at 43.
				xpos = this.Padding.Left;
				foreach (InnerButton item in cb_items)
				{
					if (item != null && item.InactiveImage != null)
					{
						item.Location = new Point(xpos, 1);
						xpos = item.Location.X + item.InactiveImage.Width - 1;
					}
				}
				// Restore shares the max slot; WndProc shows exactly one of the two.
				_restoreButton.Location = _maxButton.Location;

				this._closeButton.Anchor = AnchorStyles.Left | AnchorStyles.Top ;
				this._maxButton.Anchor = AnchorStyles.Left | AnchorStyles.Top ;
				this._restoreButton.Anchor = AnchorStyles.Left | AnchorStyles.Top;
				this._minButton.Anchor = AnchorStyles.Left | AnchorStyles.Top ;
			}
			else
			{
				// -1 marks that no button has been placed yet, so the first visible button is
				// right-aligned against the right padding.
				xpos = -1;
				foreach (InnerButton item in cb_items)
				{
					if (item != null && item.InactiveImage != null)
					{
						if (xpos == -1)
						{
							xpos = this.ClientRectangle.Width - item.InactiveImage.Width - this.Padding.Right;
						}							
						item.Location =  new Point(xpos, 1);
						// Each next button moves left by the image width plus one. With client
						// width 400, padding 5 and 20-pixel images: close at 375, max at 354, min
						// at 333.
						xpos = item.Location.X - item.InactiveImage.Width - 1;
					}
				}
				_restoreButton.Location = _maxButton.Location;

				// Right anchoring keeps the buttons against the right edge when the form resizes,
				// without running the layout again.
				this._closeButton.Anchor = AnchorStyles.Right | AnchorStyles.Top ;
				this._maxButton.Anchor = AnchorStyles.Right | AnchorStyles.Top ;
				this._restoreButton.Anchor = AnchorStyles.Right | AnchorStyles.Top;
				this._minButton.Anchor = AnchorStyles.Right | AnchorStyles.Top;
			}
		}
			
		protected virtual void btnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void btnMax_Click(object sender, System.EventArgs e)
		{
			this.WindowState = FormWindowState.Maximized;	
		}

		private void btnRestore_Click(object sender, System.EventArgs e)
		{
			this.WindowState = FormWindowState.Normal;	
		}

		protected virtual void OnMinimizeButtonClicked(object sender, EventArgs e)
		{
			this.WindowState = FormWindowState.Minimized;	
		}

		/// <summary>
		/// Double-clicking the form surface toggles between maximised and normal, but only when
		/// IsResizable is true.
		/// </summary>
		public virtual void MainMenu_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (!this._isResizable)
				return;

			if (this.WindowState == FormWindowState.Maximized)
				this.WindowState = FormWindowState.Normal;
			else
				this.WindowState = FormWindowState.Maximized;			
		}

		public void MainMenu_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				_IsMouseDown = true;
				// Stores the cursor's offset inside the form in screen coordinates. For example,
				// Left 100 with the cursor at x 130 gives an offset of 30; moving the cursor to
				// 200 then sets Left to 170.
				_Mouse_X = System.Windows.Forms.Cursor.Position.X - this.Left;
				_Mouse_Y = System.Windows.Forms.Cursor.Position.Y - this.Top;
			}
		}

		public void frm_Main_MouseUp(object sender, MouseEventArgs e)
		{
			_IsMouseDown = false;
		}

		public void frm_Main_MouseMove(object sender, MouseEventArgs e)
		{
			if (_IsMouseDown)
			{
				this.Top = System.Windows.Forms.Cursor.Position.Y - _Mouse_Y;
				this.Left = System.Windows.Forms.Cursor.Position.X - _Mouse_X;
			}
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.UnmanagedCode)]
		protected override void WndProc(ref Message m)
		{
			
			// Skipped until the constructor has created the buttons. After that, every message
			// re-syncs max/restore visibility with WindowState, and the Visible checks avoid
			// needless property sets.
			if (_closeButton !=null)
			{
				if (this.WindowState == FormWindowState.Maximized)
				{
					if (_maxButton.Visible)
						_maxButton.Visible = false;
					
					if (!_restoreButton.Visible)
						_restoreButton.Visible = true;				
				}
				else
				{
					if (!_maxButton.Visible)
						_maxButton.Visible = true;
					
					if (_restoreButton.Visible)
						_restoreButton.Visible = false;				
				}
			}

			bool handled = false;

			#region Resize
			// Edge resizing applies only when the form is resizable and not maximised. Any message
			// that is not answered here falls through to the base handler.
			if (m.Msg == 0x0084 || m.Msg == 0x0200)
			{
				if (this.WindowState != FormWindowState.Maximized)
				{
					if (this._isResizable)
					{
						Size formSize = this.Size;
						// LParam carries the screen point as two 16-bit halves, and Point(int)
						// splits the low word into X and the high word into Y. The unchecked cast
						// keeps the low 32 bits.
						Point screenPoint = new Point(unchecked((int)m.LParam.ToInt64()));
						Point clientPoint = this.PointToClient(screenPoint);

						// A 5-pixel frame split into four corner squares and four edges; each key
						// is the value returned for its box. The edges stop 5 pixels short of each
						// end, so no boxes overlap and the loop order cannot change the result.
						Dictionary<uint, Rectangle> boxes = new Dictionary<uint, Rectangle>();
						// bottom left 
						boxes.Add(0x10,
							new Rectangle(
							0,
							formSize.Height - 5,
							5,
							5)
							);
						// Bottom 
						boxes.Add(0x0F,
							new Rectangle(
							5,
							formSize.Height - 5,
							formSize.Width - 10,
							5)
							);
						// bottom right
						boxes.Add(0x11,
							new Rectangle(
							formSize.Width - 5,
							formSize.Height - 5,
							5,
							5)
							);
						// just right
						boxes.Add(0x0b,
							new Rectangle(
							formSize.Width - 5,
							5,
							5,
							formSize.Height - 10)
							);
						// top right
						boxes.Add(0x0e,
							new Rectangle(
							formSize.Width - 5,
							0,
							5,
							5)
							);
						// top
						boxes.Add(0x0c,
							new Rectangle(
							5,
							0,
							formSize.Width - 10,
							5)
							);
						// top left
						boxes.Add(0x0d,
							new Rectangle(
							0,
							0,
							5,
							5)
							);
						// just left
						boxes.Add(0x0a,
							new Rectangle(
							0,
							5,
							5,
							formSize.Height - 10)
							);
						foreach (KeyValuePair<uint, Rectangle> pair in boxes)
						{
							if (pair.Value.Contains(clientPoint)) 
							{
								// Returning a box's code answers the message directly; handled
								// stops it from reaching base.WndProc, which would otherwise
								// overwrite the result.
								m.Result = (IntPtr)pair.Key;
								handled = true;
								break;
							}
						}
						// we're relying on the base implementation to 
						// handle borders if the click is NOT in a sizing point
						// because that's a neutral area
					}
				}
			}
			#endregion

			if (!handled)
				base.WndProc (ref m);			
		}

		private void DoMaximize()
		{
			Screen screen = Screen.FromPoint(PointToScreen(Location));
			this.MaximumSize = new System.Drawing.Size(screen.WorkingArea.Width, screen.WorkingArea.Height);
		}
		#endregion		

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// Invalidates on every resize because the border, divider and title width all depend
			// on the current size.
			this.Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Painting goes through DrawingUtils.paintMe with this form as the IPainter. DoPaintMe
			// holds the actual drawing and ends by calling base.OnPaint.
			DrawingUtils.paintMe(this, e);
		}

		public virtual void DoPaintMe(PaintEventArgs e)
		{	
			Graphics g = e.Graphics;
	
			using (SolidBrush brush = new SolidBrush(_bkcolor))
			{
				g.FillRectangle(brush, this.ClientRectangle);
			}
			// The width and height are reduced by one because DrawRectangle draws its right and
			// bottom edges one pixel past the rectangle size.
			Rectangle rect = new Rectangle(
				this.ClientRectangle.X,
				this.ClientRectangle.Y,
				this.ClientRectangle.Width - 1,
				this.ClientRectangle.Height - 1);
			using (Pen pen = new Pen(this._BorderColor))
			{	
				g.DrawRectangle(pen, rect);
				// Title divider at y 30, spanning the inside of the outer border.
				g.DrawLine(pen, new Point(rect.X + 1, rect.Y + 1 + 29), new Point(rect.X + rect.Width - 1, rect.Y + 1 + 29));
			}
			// Inner content border from (4,32), drawn just inside the area that Padding (5,33,5,5)
			// leaves for child controls.
			Rectangle rectContent = new Rectangle(
				this.ClientRectangle.X + 4,
				this.ClientRectangle.Y + 32,
				this.ClientRectangle.Width - 9,
				this.ClientRectangle.Height - 37);
			using (Pen pen = new Pen(this._contentBorderColor))
			{
                g.DrawRectangle(pen, rectContent);
			}
			DrawTitle(g);
			base.OnPaint(e);
		}

		private void DrawTitle(Graphics g)
		{	
			// The title bar is two stacked 15-pixel vertical gradients: colours 1 to 2 from y 1
			// and colours 3 to 4 from y 16. The bands do not overlap, so their drawing order does
			// not matter.
			Rectangle titleRect = new Rectangle(
				this.ClientRectangle.X+1,
				this.ClientRectangle.Y+1+14,
				this.ClientRectangle.Width-2,
				15);
			using (LinearGradientBrush brush = new LinearGradientBrush(titleRect, _titleBackColor3, _titleBackColor4, LinearGradientMode.Vertical))
			{
				g.FillRectangle(brush, titleRect);
			}
			Rectangle titleRect1 = new Rectangle(
				this.ClientRectangle.X+1,
				this.ClientRectangle.Y+1,
				this.ClientRectangle.Width-2,
				15);
			using (LinearGradientBrush brush = new LinearGradientBrush(titleRect1, _titleBackColor1, _titleBackColor2, LinearGradientMode.Vertical))
			{
				g.FillRectangle(brush, titleRect1);
			}
			using (SolidBrush brush = new SolidBrush(_titleFontColor))
			{
				Rectangle recto;
				if (IsRightToLeft)
                {
					// Text box is 29 pixels tall from y 1, matching the band above the divider,
					// and Width - 40 wide. In right-to-left it starts at x 30 instead of 10, and
					// the DirectionRightToLeft flag lays the text out right-to-left.
					recto = new Rectangle(30, 1, this.Width - 40, 29);
				}
				else
                {
					recto = new Rectangle(10, 1, this.Width - 40, 29);
				}					
				StringFormat format = null;
				if (IsRightToLeft)
				{
					format = StringFormatUtil.GetStringFormat(
						StringFormatUtil.StringFormatType.GenericTypographic,
						StringAlignment.Near,
						StringAlignment.Center,
						StringFormatFlags.DirectionRightToLeft);
				}
				else
				{
					format = StringFormatUtil.GetStringFormat(
						StringFormatUtil.StringFormatType.GenericTypographic,
						StringAlignment.Near,
						StringAlignment.Center);
				}
				TextUtils.DrawString(
					g,
					this._titleText, 
					this._TitleFont.Font, 
					brush, 
					recto,
					format,false);
			}
		}
	}
}
