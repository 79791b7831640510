/*
 * Sets up the palette control: a double-buffered 232x186 control, a full-open color dialog, theme
 * colors and a fixed 5x8 table of preset colors. FillColors turns that table into ColorBox objects
 * on a 28-pixel grid and places the More Colors button rectangle below them. FillColors must run
 * after m_ColorArray is filled, and it is what enables button painting and mouse handling.
 * CreateColorTrasition builds a stepped run of colors between two colors.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ObtaRia;

namespace FenvoVo.CustomControls
{
	public partial class ColorMenuStripItem
	{
		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public ColorMenuStripItem()
		{
			//Flicker
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

			m_Colors = new ColorDialog();
			m_Colors.AnyColor = true;
			m_Colors.FullOpen = true;
			m_Colors.SolidColorOnly = false;
			// The dialog gets its own custom color swatches, passed as ARGB integers.
			m_Colors.CustomColors = new int[]
				{
					Color.FromArgb(0,245,40,40).ToArgb(),
					Color.FromArgb(0,149,204,40).ToArgb(),
					Color.FromArgb(0,40,204,40).ToArgb(),
					Color.FromArgb(0,40,204,149).ToArgb(),
					Color.FromArgb(0,40,40,204).ToArgb(),
					Color.FromArgb(0,204,40,40).ToArgb(),
					Color.FromArgb(0,149,40,204).ToArgb(),
					Color.FromArgb(0,204,40,149).ToArgb(),
					Color.FromArgb(0,64,131,142).ToArgb(),
					Color.FromArgb(0,125,27,139).ToArgb(),
					Color.FromArgb(0,40,149,204).ToArgb(),
					Color.FromArgb(0,204,149,40).ToArgb(),
					Color.FromArgb(0,142,131,64).ToArgb()
				};

			AutoSize = false;

			Size = new Size(232, 186);

			//Set colors
			m_BackColor = Main.CurrentTheme.ColorPicker_BackColor;
			m_MoreBorderColor = Main.CurrentTheme.ColorPicker_MoreColors_BorderColor;
			m_MoreFill1 = Main.CurrentTheme.ColorPicker_MoreColors_BackColor1;
			m_MoreFill2 = Main.CurrentTheme.ColorPicker_MoreColors_BackColor2;
			m_MoreColor = Main.CurrentTheme.ColorPicker_MoreColors_ForeColor;
			m_NormalFont = Main.CurrentTheme.NormalFont;

			//Default colors
			m_ColorArray = new Color[5][];
			m_ColorArray[0] = new Color[]
				{
					Color.FromArgb(255,153,204),Color.FromArgb(255,204,153),Color.FromArgb(255,255,153),
					Color.FromArgb(204,255,204),Color.FromArgb(204,255,255),Color.FromArgb(153,204,255),
					Color.FromArgb(204,153,255),Color.FromArgb(255,255,255)
				};
			m_ColorArray[1] = new Color[]
				{
					Color.FromArgb(255,0,255),Color.FromArgb(255,204,0),Color.FromArgb(255,255,0),
					Color.FromArgb(0,255,0),Color.FromArgb(0,255,255),Color.FromArgb(0,204,255),
					Color.FromArgb(153,51,102),Color.FromArgb(192,192,192)
				};
			m_ColorArray[2] = new Color[]
				{
					Color.FromArgb(255,0,0),Color.FromArgb(255,153,0),Color.FromArgb(153,204,0),
					Color.FromArgb(51,153,102),Color.FromArgb(51,204,204),Color.FromArgb(51,102,255),
					Color.FromArgb(128,0,128),Color.FromArgb(153,153,153)
				};
			m_ColorArray[3] = new Color[]
				{
					Color.FromArgb(128,0,0),Color.FromArgb(255,102,0),Color.FromArgb(128,128,0),
					Color.FromArgb(0,128,0),Color.FromArgb(0,128,128),Color.FromArgb(0,0,255),
					Color.FromArgb(102,102,153),Color.FromArgb(128,128,128)
				};
			m_ColorArray[4] = new Color[]
				{
					Color.FromArgb(0,0,0),Color.FromArgb(153,51,0),Color.FromArgb(51,51,0),
					Color.FromArgb(0,51,0),Color.FromArgb(0,51,102),Color.FromArgb(0,0,128),
					Color.FromArgb(51,51,153),Color.FromArgb(51,51,51)
				};

			//Fill
			FillColors();
		}
		#endregion

		#region Drawing Initialization

		/// <summary>
		/// FillColors
		/// </summary>
		private void FillColors()
		{
			// Each row of m_ColorArray is turned into eight 20x20 boxes spaced 28 pixels apart,
			// starting from an 8-pixel margin.
			int x = 8;
			int y = 8;
			for (int k = 0; k <= m_ColorArray.Length - 1; k++)
			{
				// Only the last row, the dark one, gets the thin theme border.
				bool border = k == m_ColorArray.Length - 1;
				for (int i = 0; i <= m_ColorArray[k].Length - 1; i++)
				{
					Color c = m_ColorArray[k][i];
					// The local y is passed as the box's X, so each inner array forms a horizontal
					// row: row k sits at Y = 8 + 28k and its i-th box at X = 8 + 28i.
					m_ColorBoxes.Add(new ColorBox(c, y, x, 20, 20, border));
					y += 28;
				}
				y = 8;
				x += 28;
			}

			Rectangle r = m_ColorBoxes[m_ColorBoxes.Count - 1].Rect;

			// The last box is at (204,120), so the button is (48, 153, 136, 26): 13 pixels below
			// the grid, with its right edge at 184.
			m_MoreRect = new Rectangle(48, r.Y + r.Height + 8 + 5, r.X + r.Width - 8 - 80, 26);
			m_DoneLoading = false;
		}
		#endregion

		#region Rectangle Methods

		/// <summary>
		/// CreateColorTrasition
		/// </summary>
		private Color[] CreateColorTrasition(Color fromColor, Color toColor, int steps)
		{
			try
			{
				Color[] allColors = new Color[steps];

				int r, g, b;

				// Each channel's per-step change is truncated toward zero, so from (0,0,0) to
				// (10,20,30) in 3 steps gives increments of 3, 6 and 10 and the colors (3,6,10),
				// (6,12,20), (9,18,30); the last color can fall short of toColor.
				r = (int)Math.Truncate((double)(toColor.R - fromColor.R) / steps);
				g = (int)Math.Truncate((double)(toColor.G - fromColor.G) / steps);
				b = (int)Math.Truncate((double)(toColor.B - fromColor.B) / steps);

				Color lastColor = Color.Empty;
				for (int i = 0; i <= allColors.Length - 1; i++)
				{
					if (i > 0)
					{
						lastColor = allColors[i - 1];
					}
					else
					{
						lastColor = fromColor;
					}

					// Each color builds on the one before it; the first builds on fromColor.
					allColors[i] = Color.FromArgb(lastColor.R + r, lastColor.G + g, lastColor.B + b);
				}
				return allColors;
			}
			catch
			{
			}

			// A negative steps value makes the array allocation throw, and the empty catch turns
			// that into a null return.
			return null;
		}
		#endregion
	}
}
