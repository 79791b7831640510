/*
 * A panel-based button that fills a rounded, optionally rotated background and draws a centred
 * image picked by enabled and hover state, plus an optional lock icon. Mouse enter and leave set
 * the hover flag and repaint, and that flag drives both the highlight fill and the image choice.
 * Setting FeatureType registers the button with LockableControlsService, and disposing it
 * unregisters it. If UserPaint has subscribers, DoPaintMe hands all drawing to them.
 */
using Common;
using Common.LockableControls;
using TickerChartLive.Services.LockableControls;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;


namespace FenvoVo.CustomControls
{
	public class ImagedButton : Panel, IPainter, ILockableControl
	{
		
		public event PaintEventHandler UserPaint;

		/// <summary>
		/// Corner radius passed to DrawingUtils.RoundedRectangle; the constructor sets it to 4.
		/// </summary>
		public int Raduis { get; set; }

		public float Rotation { get; set; }

		/// <summary>
		/// Hides the base property: the base colour is forced to Transparent in the constructor,
		/// and this value only fills the rounded path.
		/// </summary>
		public new Color BackColor { get; set; }

		public Color HoverBorderColor { get; set; }

		public Color HoverBackColor { get; set; }

		public Image BackgroundImage_Idle { get; set; }

		public Image BackgroundImage_Disabled { get; set; }

		public Image BackgroundImage_Hover { get; set; }

		/// <summary>
		/// Precedence is disabled, then hover, then idle. For example, a disabled button with no
		/// disabled image that is hovered returns the hover image.
		/// </summary>
		public new Image BackgroundImage
		{
			get
			{
				if (!Enabled && BackgroundImage_Disabled != null)
				{
					return BackgroundImage_Disabled;
				}
				if (isMouseOver && BackgroundImage_Hover != null)
				{
					return BackgroundImage_Hover;
				}
				return BackgroundImage_Idle;
			}
		}

		public bool Checked
		{
			get
			{
				return m_checked;
			}
			set
			{
				m_checked = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Registration happens only when the value actually changes, so assigning the current
		/// value, including the initial default, does not register.
		/// </summary>
		public FeatureType FeatureType
		{
			get
			{
				return m_featureType;
			}
			set
			{
				if (m_featureType != value)
				{
					m_featureType = value;
					LockableControlsService.Instance.Register(this);
				}
			}
		}

		/// <summary>
		/// Fixed at construction from GetHashCode, so it stays the same for the button's lifetime.
		/// </summary>
		public string HashCode
		{
			get
			{
				return m_hashCode;
			}
		}

		public bool ShowLockIcon
		{
			get
			{
				return m_showLockIcon;
			}
			set
			{
				if (m_showLockIcon != value)
				{
					m_showLockIcon = value;
					Invalidate();
				}
			}
		}

		public ImagedButton()
		{
			Rotation = 0f;
			base.BackColor = Color.Transparent;
			BackgroundImageLayout = ImageLayout.None;
			Raduis = 4;
			DoubleBuffered = true;
			// The lock icon is read from the theme once, so a later theme change does not reach an
			// existing button.
			m_lock = ObtaRia.Main.CurrentTheme.LockIcon_Large;
			m_hashCode = ConversionUtils.ToString(GetHashCode());
			Disposed += ImagedButton_Disposed;
		}

		private void ImagedButton_Disposed(object sender, EventArgs e)
		{
			LockableControlsService.Instance.UnRegister(this);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			DrawingUtils.paintMe(this, e);
		}

		public void DoPaintMe(PaintEventArgs e)
		{
			// A subscriber replaces all built-in drawing, including the rotation.
			if (UserPaint != null)
			{
				PaintEventHandler handler = UserPaint;
				handler(this, e);
				return;
			}
			// Integer division happens before the float conversion, so a width of 25 gives 12. The
			// translate, rotate, translate-back sequence rotates around that centre.
			float centerX = Width / 2;
			float centerY = Height / 2;
			e.Graphics.TranslateTransform(centerX, centerY);
			e.Graphics.RotateTransform(Rotation);
			e.Graphics.TranslateTransform(-centerX, -centerY);
			Rectangle clientRectangle = ClientRectangle;
			// Shrinks the path by 2 px on each side, so 100x30 becomes (2,2,96,26).
			clientRectangle.Inflate(-2, -2);
			using (GraphicsPath graphicsPath = DrawingUtils.RoundedRectangle(clientRectangle, Raduis, 0))
			{
				e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
				using (SolidBrush backBrush = new SolidBrush(BackColor))
				{
					e.Graphics.FillPath(backBrush, graphicsPath);
				}
				// A checked button gets the same fill and border as a hovered one.
				if (isMouseOver || m_checked)
				{
					using (SolidBrush hoverBrush = new SolidBrush(HoverBackColor))
					{
						e.Graphics.FillPath(hoverBrush, graphicsPath);
					}
					using (Pen pen = new Pen(HoverBorderColor))
					{
						e.Graphics.DrawPath(pen, graphicsPath);
					}
				}
			}
			if (BackgroundImage != null)
			{
				// Centres the image, so width 40 and image 24 give x = 8. A larger image gets a
				// negative offset and is clipped.
				Rectangle destRect = new Rectangle((Width - BackgroundImage.Width) / 2, (Height - BackgroundImage.Height) / 2, BackgroundImage.Width, BackgroundImage.Height);
				Image image = BackgroundImage;
				if (ShowLockIcon)
				{
					image = DrawingUtils.SetImageOpacity(image, 0.3f);
				}
				e.Graphics.DrawImageUnscaledAndClipped(image, destRect);
				// Only the faded copy made for the lock state is disposed; the image returned by
				// the property is left alone.
				if (image != BackgroundImage)
				{
					image.Dispose();
				}
			}
			if (ShowLockIcon)
			{
				// Sits at the right edge, vertically centred, before being passed through
				// DrawingUtils.rtl with the Arabic flag.
				Rectangle rectangle = new Rectangle(Width - m_lock.Width, (Height - m_lock.Height) / 2, m_lock.Width, m_lock.Height);
				rectangle = DrawingUtils.rtl(GlobalFlags.IsArabic, rectangle, ClientRectangle);
				e.Graphics.DrawImage(m_lock, rectangle);
			}
			// Clears the rotation so it does not carry into later drawing on this Graphics.
			e.Graphics.ResetTransform();
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			isMouseOver = true;
			// The hover flag is set even when disabled, so a disabled button still shows the hover
			// fill, just without the hand cursor.
			if (Enabled)
			{
				Cursor = Cursors.Hand;
			}
			Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			isMouseOver = false;
			Cursor = Cursors.Default;
			Invalidate();
		}

		private bool isMouseOver;

		private bool m_checked;

		private FeatureType m_featureType;

		private string m_hashCode;

		private bool m_showLockIcon;

		private Image m_lock;

		

		
	}
}
