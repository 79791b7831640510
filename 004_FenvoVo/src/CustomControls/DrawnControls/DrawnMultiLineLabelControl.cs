/*
 * Word-wraps Text into a vertical stack of DrawnLabelControl lines, each no wider than a given
 * width, and draws them in order. Prepare rebuilds the stack, copying font, colors, alignment and
 * padding to every line, and Draw paints the lines one by one. Hover state is spread across lines:
 * reading it checks all of them, setting it updates all of them, and ContainsMouseLocation marks
 * the first line under the point.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Common;

namespace FenvoVo.CustomControls.DrawnControls
{
	public class DrawnMultiLineLabelControl
	{
		List<DrawnLabelControl> lines;

        public string Text { get; set; }
		/// <summary>
		/// Reads the final line's Rect so callers can place content after the text; it relies on
		/// Prepare having filled the list.
		/// </summary>
		public Rectangle LastLineRect
		{
			get { return this.lines[this.lines.Count - 1].Rect; }
		}

		public StringAlignment Alignment { get; set; }
		public StringAlignment LineAlignment { get; set; }

		public Color HoverForeColor { get; set; }
		public Color IdleForeColor { get; set; }
		public bool IsMouseHover
		{
			get
			{
				foreach (DrawnLabelControl line in this.lines)
				{
					if (line.IsMouseHover) return true;
				}
				return false;
			}
			set
			{
				foreach (DrawnLabelControl line in this.lines)
				{
					line.IsMouseHover = value;
				}
			}
		}
		/// <summary>
		/// Only the first line containing the point is marked hovered, and no line is cleared here;
		/// setting IsMouseHover to false resets them all.
		/// </summary>
		public bool ContainsMouseLocation(Point mouseLocation)
		{
			foreach (DrawnLabelControl line in this.lines)
			{
				if (line.Rect.Contains(mouseLocation))
				{
					line.IsMouseHover = true;
					return true;
				}
			}
			return false;
		}
		public Font Font { get; set; }
		public Padding Padding { get; set; }

		Control parentControl;

		#region constructors

		public DrawnMultiLineLabelControl(Control parentControl)
				: base()
		{
			this.lines = new List<DrawnLabelControl>();
			this.parentControl = parentControl;
		}
		#endregion
   
		public void Prepare(
            Point location, int maxWidth)
		{
			string text = this.Text;
			this.lines.Clear();

			SizeF size = default(SizeF);
			// The do-while builds at least one line, even for empty text, and stops once the
			// remaining text is empty or only spaces.
			do
			{
				string line = TextUtils.TrimTextToASpecificSizeWithoutCutTheWord(
                    this.parentControl, text, this.Font, maxWidth, out size);
				DrawnLabelControl lblControl = new DrawnLabelControl();
				lblControl.Font = this.Font;
				lblControl.HoverForeColor = this.HoverForeColor;
				lblControl.IdleForeColor = this.IdleForeColor;

				lblControl.Alignment = this.Alignment;
				lblControl.LineAlignment = this.LineAlignment;
				lblControl.Padding = this.Padding;
				lblControl.Text = line;

                lblControl.Prepare(
                    this.parentControl.ClientRectangle,
                    new Point(location.X, location.Y), maxWidth, size);
				// Each next line starts 2 pixels below the previous one, e.g. a bottom of 30 gives
				// Y 32; location is a struct copy, so the caller's point is not changed.
				location.Y = lblControl.Rect.Bottom + 2;
				this.lines.Add(lblControl);

				// The rest of the text starts after as many characters as the returned line holds.
				text = text.Substring(line.Length);
			} while (string.IsNullOrEmpty(text.Trim(new char[] { ' ' })) == false);
			
		}
	 	public void Draw(Graphics g)
		{
			foreach (DrawnLabelControl line in this.lines)
			{
				line.Draw(g);
			}
		}
	}
}
