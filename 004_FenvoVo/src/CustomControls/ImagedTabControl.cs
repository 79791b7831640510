/*
 * Lays out ImagedTabPage children as an equal-width horizontal strip, mirrored when the Arabic
 * flag is set, with selection keyed by Tag. InitImagedTabPage adds a page and re-lays out the
 * strip, as does a resize. A page click or SetSelectedItem clears every selection, selects the
 * pages whose Tag matches, then raises SelectedTabChanged with the tag.
 */
using Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FenvoVo.CustomControls
{
	public class ImagedTabControl : UserControl
	{
		public delegate void SelectedTabChangedEventHandler(object selectedItemTag);

		public event SelectedTabChangedEventHandler SelectedTabChanged;

		public ImagedTabControl()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, value: true);
			SetStyle(ControlStyles.DoubleBuffer, value: true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, value: true);
			SetStyle(ControlStyles.ResizeRedraw, value: true);
			SetStyle(ControlStyles.UserPaint, value: true);
			InitializeComponent();
			base.SizeChanged += ImagedTabControl_SizeChanged;
		}

		public ImagedTabPage InitImagedTabPage(object tag, Image idleImage, Image selectedImage, string toolTipText)
		{
			ImagedTabPage imagedTabPage = new ImagedTabPage();
			imagedTabPage.Tag = tag;
			imagedTabPage.IdleIcon = idleImage;
			imagedTabPage.SelectedIcon = selectedImage;
			imagedTabPage.ToolTipText = toolTipText;
			imagedTabPage.TabPageClicked += ImagedTabPage_TabPageClicked;
			Controls.Add(imagedTabPage);
			UpdateImagedTabsBounds();
			return imagedTabPage;
		}

		private void ImagedTabControl_SizeChanged(object sender, EventArgs e)
		{
			UpdateImagedTabsBounds();
		}

		/// <summary>
		/// tabTag must be non-null because Equals is called on it. The event fires even when no
		/// page matches.
		/// </summary>
		private void ImagedTabPage_TabPageClicked(object tabTag)
		{
			Reset();
			foreach (Control control in Controls)
			{
				// The cast requires every child control to be an ImagedTabPage.
				ImagedTabPage imagedTabPage = (ImagedTabPage)control;
				if (tabTag.Equals(imagedTabPage.Tag))
				{
					imagedTabPage.Selected = true;
				}
			}
			if (SelectedTabChanged != null)
			{
				SelectedTabChangedEventHandler selectedTabChanged = SelectedTabChanged;
				selectedTabChanged(tabTag);
			}
		}

		private void UpdateImagedTabsBounds()
		{
			if (Controls.Count == 0)
			{
				return;
			}
			int left = 0;
			// Width is divided with integer division: 100 px across 3 tabs gives 33 each, ending
			// at 99. Each tab starts at the previous tab's Right.
			int width = Width / Controls.Count;
			foreach (Control control in Controls)
			{
				control.Size = new Size(width, Height);
				control.Location = new Point(left, 0);
				left = control.Right;
			}
			UpdateLayout();
		}

		private void UpdateLayout()
		{
			if (!GlobalFlags.IsArabic)
			{
				return;
			}
			// RightToLeft is only ever set to Yes here, never reset.
			RightToLeft = RightToLeft.Yes;
			foreach (Control control in Controls)
			{
				// Mirrors X: with width 100, a 33-wide tab at 0 moves to 67 and one at 33 moves to
				// 34.
				control.Location = new Point(Width - control.Width - control.Location.X, control.Top);
			}
		}
		private void Reset()
		{
			foreach (Control control in Controls)
			{
				((ImagedTabPage)control).Selected = false;
			}
		}

		/// <summary>
		/// Takes the same path as a click, so SelectedTabChanged is raised.
		/// </summary>
		public void SetSelectedItem(object itemTag)
		{
			ImagedTabPage_TabPageClicked(itemTag);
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

		private IContainer components;

		
	}
}
