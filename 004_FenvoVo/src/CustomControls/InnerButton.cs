/*
 * A small image button, 16x16 by default, that draws one of three images depending on hover and
 * focus state. A private hover setter repaints only on a real change, and it is fed by enter,
 * leave and per-move hit tests. When Tooltip is non-empty, entering shows the shared
 * CustomTextToolTip below the button through ToolTipService, and leaving or clicking hides it.
 */
using Common;
using Common.ServerLogger;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.ToolTips;

namespace FenvoVo.CustomControls
{
	public class InnerButton : UserControl, IPainter
	{
		public string Tooltip { get; set; }

		public InnerButton()
		{
			
			InitializeComponent();
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			BackColor = Color.Transparent;
			Size = new Size(16, 16);
		}

		/// <summary>
		/// The setter does not invalidate, so callers must repaint for a change to show.
		/// </summary>
		public virtual bool IsFocus
		{
			get
			{
				return _IsFocus;
			}
			set
			{
				_IsFocus = value;
			}
		}

		public Image InactiveImage
		{
			get
			{
				return inactiveImage;
			}
			set
			{
				inactiveImage = value;
			}
		}

		public Image ActiveImage
		{
			get
			{
				return activeImage;
			}
			set
			{
				activeImage = value;
			}
		}

		public Image HighlightedImage
		{
			get
			{
				return highlightedImage;
			}
			set
			{
				highlightedImage = value;
			}
		}

		public bool IsMouseOver
		{
			get { return _isMouseOver; }
			private set
			{
				bool oldValue = _isMouseOver;
				if (_isMouseOver == value)
					return;

				_isMouseOver = value;
				if (oldValue != _isMouseOver)
				{
					oldValue = _isMouseOver;
					this.Invalidate();
				}
			}
		}

		#region Methods
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			// Recomputed from the pointer position on every move, keeping the hover flag in step
			// with the client rectangle.
			bool isMouseOver = ClientRectangle.Contains(e.X, e.Y);

			if (IsMouseOver != isMouseOver)
			{
				IsMouseOver = isMouseOver;
			}
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			// Clicking hides the tooltip even while the pointer stays over the button.
			ToolTipService.Instance.Hide(ToolTipType.CustomTextToolTip);
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			IsMouseOver = true;
			Cursor = Cursors.Hand;
			if (!string.IsNullOrEmpty(Tooltip))
				ShowToolTip();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			IsMouseOver = false;
			Cursor = Cursors.Default;

			ToolTipService.Instance.Hide(ToolTipType.CustomTextToolTip);
		}
		#endregion

		protected override void OnPaint(PaintEventArgs e)
		{
			DrawingUtils.paintMe(this, e);
		}

		/// <summary>
		/// Hover wins over focus, and focus over inactive. A null InactiveImage suppresses drawing
		/// entirely, even if the other images are set.
		/// </summary>
		public virtual void DoPaintMe(PaintEventArgs e)
		{
			// Raises Paint first, so subscriber drawing sits beneath the image.
			base.OnPaint(e);
			if (InactiveImage == null)
			{
				return;
			}

			Image image = InactiveImage;
			if (_isMouseOver)
			{
				image = HighlightedImage;
			}
			else if (IsFocus)
			{
				image = ActiveImage;
			}

			// Each half is integer-divided separately: width 16 and image 11 give 8 - 5 = 3.
			e.Graphics.DrawImageUnscaledAndClipped(image, new Rectangle(Width / 2 - image.Width / 2, Height / 2 - image.Height / 2, image.Width, image.Height)); ;
		}
		#region ToolTipports
		private void ShowToolTip()
		{
			// The tooltip is a shared instance, so its text must be set before each show.
			CustomTextToolTip.Instance.ToolTipText = Tooltip;
			ToolTipService.Instance.Show(CustomTextToolTip.Instance, this, GetToolTipLocation());
		}

		private Point GetToolTipLocation()
		{
			Rectangle rect = ClientRectangle;
			// Y is the client top plus Height plus 5. For Arabic, X shifts left by the amount the
			// tooltip is wider than the button.
			Point newLoc = new Point(0, rect.Y + Height + 5);
			// With a 16 px button and a 100 px tooltip, X becomes -84, aligning the right edges.
			if (GlobalFlags.IsArabic)
				newLoc = new Point(rect.X - (CustomTextToolTip.Instance.Width - Width), newLoc.Y);

			// Converted to screen coordinates for ToolTipService.
			return PointToScreen(newLoc);
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		private void InitializeComponent()
		{
			components = new Container();
			AutoScaleMode = AutoScaleMode.Font;
		}

		private Container components;

		protected bool _IsFocus;

		private Image inactiveImage;

		private Image activeImage;

		private Image highlightedImage;

		/// <summary>
		/// Protected, so subclasses writing it directly skip the invalidation done by IsMouseOver.
		/// </summary>
		protected bool _isMouseOver;

		
	}
}
