/*
 * A panel that flips its children horizontally, so that x becomes parentWidth - width - x, and
 * toggles Mirrored on each call. The formula undoes itself: in a 200 px parent, a 50 px wide child
 * at 10 moves to 140, and mirroring again returns it to 10.
 */
using System.Drawing;
using System.Windows.Forms;

namespace FenvoVo.CustomControls
{
	/// <summary>
	/// An extended <see cref="Panel"/> supporting mirror
	/// </summary>
	public class MirroredPanel : Panel
	{
		bool m_Mirrored = false;

		/// <summary>
		/// Gets whether the <see cref="MirroredPanel"/> is mirrored
		/// </summary>
		public bool Mirrored
		{
			get { return m_Mirrored; }
		}

		public Point MirrorItem(Control cnt, Control parent)
		{
			return new Point(parent.Width - cnt.Width - cnt.Location.X, cnt.Location.Y);
		}

		public Point MirrorPoint(Point pt, int ownerWidth)
		{
			return new Point(Width - ownerWidth - pt.X, pt.Y);
		}

		public void Mirror(bool mirrorChildes = false)
		{
			m_Mirrored = !m_Mirrored;

			// With true, every descendant is flipped within its own parent.
			if (mirrorChildes)
				MirrorAll();
			else
				MirrorMe();
		}

		void MirrorMe()
		{
			foreach (Control cnt in Controls)
			{
				Point p = MirrorItem(cnt, this);
				cnt.Location = p;
			}
		}

		void MirrorControl(Control parent)
		{
			foreach (Control cnt in parent.Controls)
			{
				Point p = MirrorItem(cnt, parent);
				cnt.Location = p;
				MirrorControl(cnt);
			}
		}

		void MirrorAll()
		{
			MirrorControl(this);
		}
	}
}
