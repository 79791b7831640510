/*
 * A single icon tab that paints its selected or idle icon, centered, over a theme-colored selected
 * or hover background. Its owner sets Selected. IdleIcon and Selected repaint at once, while a new
 * SelectedIcon appears on the next repaint. Mouse moves show a tooltip above the tab, leaving
 * hides it, and a click raises TabPageClicked with the tab's Tag.
 */
using Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using FenvoVo.ToolTips;
using Common.ServerLogger;

namespace FenvoVo.CustomControls
{
	public class ImagedTabPage : UserControl
	{
		public delegate void TabPageClickEventHandler(object tabTag);

		public event TabPageClickEventHandler TabPageClicked;

		public Image IdleIcon
		{
			get
			{
				return idleIcon;
			}
			set
			{
				idleIcon = value;
				Invalidate();
			}
		}

		public Image SelectedIcon
		{
			get
			{
				return selectedIcon;
			}
			set
			{
				selectedIcon = value;
			}
		}

		public string ToolTipText
		{
			get
			{
				return toolTipText;
			}
			set
			{
				toolTipText = value;
			}
		}

		public bool Selected
		{
			get
			{
				return selected;
			}
			set
			{
				selected = value;
				Invalidate();
			}
		}

		public ImagedTabPage()
		{
			
			SetStyle(ControlStyles.SupportsTransparentBackColor, value: true);
			SetStyle(ControlStyles.DoubleBuffer, value: true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, value: true);
			SetStyle(ControlStyles.ResizeRedraw, value: true);
			SetStyle(ControlStyles.UserPaint, value: true);
			// This is only a default height, since an owning ImagedTabControl resizes each page to
			// its own height.
			Height = 30;
			InitializeComponent();
			MouseMove += _MouseMove;
			MouseLeave += _MouseLeave;
			Click += _Click;
			Paint += _Paint;
		}
		void _Paint(object sender, PaintEventArgs e)
		{
			// The caller's smoothing mode is saved and restored in finally, even when drawing
			// throws.
			SmoothingMode s = e.Graphics.SmoothingMode;
			try
			{
				e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

				Rectangle r = ClientRectangle;
				// A null icon for the current state throws at img.Width, and the exception is
				// logged with nothing drawn.
				Image img = selected ? SelectedIcon : IdleIcon;

				// Integer centering: a 60 px wide tab with a 20 px icon places the icon at x = 20.
				RectangleF imageRect = new RectangleF(r.X + r.Width / 2 - img.Width / 2, r.Y + r.Height / 2 - img.Height / 2,
					img.Width, img.Height);
				imageRect = DrawingUtils.rtl(GlobalFlags.IsArabic, imageRect, r);
				// Unselected tabs get Color.Empty, which has zero alpha, so this fill shows
				// nothing.
				using (SolidBrush b = new SolidBrush(selected ? ObtaRia.Main.CurrentTheme.
					WatchlistTagSelectedBackColor : Color.Empty))
				{
					e.Graphics.FillRectangle(b, ClientRectangle);
				}
				// Hover shading applies only to unselected tabs.
				if (isMouseOver && !selected)
				{
					using (SolidBrush b = new SolidBrush(ObtaRia.Main.CurrentTheme.MenuItem_MouseHover_BackColor1))
					{
						e.Graphics.FillRectangle(b, r);
					}
				}
				e.Graphics.DrawImage(img, imageRect);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
			finally
			{
				e.Graphics.SmoothingMode = s;
			}
		}
		void _Click(object sender, EventArgs e)
		{
			if (TabPageClicked != null)
			{
				TabPageClickEventHandler tabPageClicked = TabPageClicked;
				tabPageClicked(Tag);
			}
		}

		void _MouseMove(object sender, MouseEventArgs e)
		{
			if (!isMouseOver)
			{
				isMouseOver = true;
			}
			CustomTextToolTip.Instance.ToolTipText = ToolTipText;
			// Each move refreshes the text and position, centering the tooltip horizontally and
			// placing it directly above the tab. A 60 px tab with a 100 px tooltip gives x = -20.
			ToolTipService.Instance.Show(CustomTextToolTip.Instance,
				this, PointToScreen(new Point(ClientRectangle.X + ((ClientRectangle.Width / 2) - (CustomTextToolTip.Instance.Width / 2)),
				ClientRectangle.Top - CustomTextToolTip.Instance.Height)));
			Invalidate();
		}

		void _MouseLeave(object sender, EventArgs e)
		{
			if (isMouseOver)
			{
				isMouseOver = false;
			}
			ToolTipService.Instance.Hide(ToolTipType.CustomTextToolTip);
			Invalidate();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			AutoScaleMode = AutoScaleMode.Font;
		}

		private Image idleIcon;

		private Image selectedIcon;

		private string toolTipText;

		private bool selected;

		private bool isMouseOver;

		private IContainer components;

		
	}
}
