/*
 * Represents one color square in the palette: a rectangle, its fill color, and hover and selection
 * flags that the owner sets before each draw. Setting Color rebuilds a 2-pixel gray highlight pen
 * whose shade contrasts with the fill. Draw paints the fill, then an optional thin theme-colored
 * border, then that highlight when the box is selected or hovered. Equality and hashing use only
 * position, size and color, so the owner can match its current and hovered boxes by value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ObtaRia;

namespace FenvoVo.CustomControls
{
	public class ColorBox
	{
		private Color borderColor;
		
		//Fields
		private bool hasBorder;

		//Fields
		private Pen outerPen = null;

		//Fields
		private int x;
		private int y;
		private int width;
		private int height;        
		private Color color;
		private bool isSelected;
		private bool isOver;

		/// <summary>
		/// Constructor
		/// </summary>
		public ColorBox(Color c, int x, int y, int w, int h, bool hasBorder)
		{
			// The border color is read from the theme once, so a later theme change does not reach
			// boxes that already exist.
			this.borderColor = Main.CurrentTheme.ColorPicker_ColorBox_BorderColor;

			this.X = x;
			this.Y = y;
			this.Width = w;
			this.Height = h;
			this.hasBorder = hasBorder;
			// Assigned through the property so that outerPen gets built; Draw needs that pen for
			// the highlight.
			this.Color = c;
		}

		/// <summary>
		/// X
		/// </summary>
		public int X
		{
			get
			{
				return this.x;
			}
			set
			{
				this.x = value;
			}
		}

		/// <summary>
		/// Y
		/// </summary>
		public int Y
		{
			get
			{
				return this.y;
			}
			set
			{
				this.y = value;
			}
		}

		/// <summary>
		/// Width
		/// </summary>
		public int Width
		{
			get
			{
				return this.width;
			}
			set
			{
				this.width = value;
			}
		}

		/// <summary>
		/// Height
		/// </summary>
		public int Height
		{
			get
			{
				return this.height;
			}
			set
			{
				this.height = value;
			}
		}

		/// <summary>
		/// Rect
		/// </summary>
		public Rectangle Rect
		{
			get
			{
				return new Rectangle(this.X, this.Y, this.Width, this.Height);
			}
		}

		/// <summary>
		/// Color
		/// </summary>
		public Color Color { 
			get {
				return color;
			}
			set {
				color = value;
				ComputeBorderColor(color);
			} 
		}

		/// <summary>
		/// IsSelected
		/// </summary>
		public bool IsSelected{
			get {
				return isSelected;
			}
			set {
				isSelected = value;
			} 
		}

		/// <summary>
		/// IsOver
		/// </summary>
		public bool IsOver{
			get {
				return isOver;
			}
			set {
				isOver = value;
			} 
		}

		/// <summary>
		/// HasPoint
		/// </summary>
		public bool HasPoint(Point loc)
		{
			return HasPoint(loc.X, loc.Y);
		}

		/// <summary>
		/// HasPoint
		/// </summary>
		public bool HasPoint(int x, int y)
		{
			// Rectangle.Contains leaves out the right and bottom edges, so a box at X=8 with
			// Width=20 accepts x from 8 to 27.
			return Rect.Contains(x, y);
		}

		/// <summary>
		/// Equals
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			if (!(obj is ColorBox))
			{
				return false;
			}

			ColorBox cb = (ColorBox)obj;
			// IsSelected and IsOver are left out, so a box still equals its copy whatever its
			// hover or selection state.
			if (this.X == cb.X && this.Y == cb.Y && this.Width == cb.Width && this.Height == cb.Height)
			{
				return this.Color.Equals(cb.Color);
			}
			return false;
		}

		/// <summary>
		/// GetHashCode
		/// </summary>
		public override int GetHashCode()
		{
			// Hashes the same five members that Equals compares, which keeps the two consistent;
			// unchecked lets the multiply-add chain wrap on overflow instead of throwing.
			return unchecked(((((17 * 31 + EqualityComparer<int>.Default.GetHashCode(X)) * 31 + EqualityComparer<int>.Default.GetHashCode(Y)) * 31 + EqualityComparer<int>.Default.GetHashCode(Width)) * 31 + EqualityComparer<int>.Default.GetHashCode(Height)) * 31 + EqualityComparer<Color>.Default.GetHashCode(Color));
		}

		/// <summary>
		/// ComputeBorderColor
		/// </summary>
		private void ComputeBorderColor(Color c)
		{
			int brightness = c.R + c.B + c.G;
			// Inverts the average channel value, so a lighter fill gets a darker pen: for
			// (128,128,128) the sum is 384, the average is 128 and diff is 127.
			int diff = (int)(255 - Math.Floor((double)brightness / 3));
			if (diff < 100)
			{
				diff = 100;
			}
			// The floor of 100 stops light fills from getting a near-black pen: white gives 0,
			// which is raised to 100, so the pen is gray (100,100,100).
			outerPen = new Pen(Color.FromArgb(diff, diff, diff), 2);
		}

		/// <summary>
		/// Draw
		/// </summary>
		public void Draw(Graphics g)
		{
			using (SolidBrush br = new SolidBrush(Color))
			{
				g.FillRectangle(br, Rect);
			}
			if (this.hasBorder)
			{
				using (Pen p = new Pen(this.borderColor))
				{
					g.DrawRectangle(p, Rect);
				}
			}
			if (IsSelected)
			{
				// Selected and hovered boxes use the same pen, so the two states look the same.
				g.DrawRectangle(outerPen, Rect);
			}
			if (IsOver)
			{
				g.DrawRectangle(outerPen, Rect);
			}
		}
	}
}
