/*
 * Draws a group box as a filled, antialiased rounded outline in place of the standard GroupBox
 * rendering, with the border color taken from the current theme. Painting goes through
 * DrawingUtils.paintMe to DoPaintMe. DoPaintMe fills with BodyBackColor, which the BackColor
 * override sets whenever BackColor is set.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;
using ObtaRia;

namespace FenvoVo.CustomControls
{
	public class CustomGroupBox : GroupBox, IPainter
	{
		#region Parameters
		private Container components = null;

		// Colors
		private Color _borderColor;
		private Color _bodyBackColor;
		private bool _showBorder;
		private bool _roundedUpSharpBottomRectangle;
		/// <summary>
		/// Corner radius passed to the path helpers; it is 3 unless changed.
		/// </summary>
		public int BorderRoundingRadius;
		#endregion

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			try
			{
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
		}
		#endregion

		#region Ctor

		public CustomGroupBox()
		{
			this.BorderRoundingRadius = 3;

			this._borderColor = ObtaRia.Main.CurrentTheme.GroupBox_BorderColor;

			InitializeComponent();
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.FlatStyle = FlatStyle.Flat;

			this.ShowBorder = true;
			this.BackColor = Color.Transparent;
		}
		#endregion

		#region Properties

		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			// Also copies the value into BodyBackColor, so the constructor's Transparent makes the
			// default fill transparent; setting BodyBackColor directly afterwards lets the two
			// differ until BackColor is set again.
			set
			{
				base.BackColor = value;
				this.BodyBackColor = value;
			}
		}

		[Browsable(false)]
		public Color BorderColor
		{
			get
			{
				return this._borderColor;
			}
			set
			{
				this._borderColor = value;
			}
		}
		
		public Color BodyBackColor
		{
			get
			{
				return this._bodyBackColor;
			}
			set
			{
				this._bodyBackColor = value;
			}
		}

		/// <summary>
		/// When false, DoPaintMe draws nothing, neither fill nor border. None of these setters
		/// invalidate, so changes show on the next repaint.
		/// </summary>
		public bool ShowBorder
		{
			get
			{
				return this._showBorder;
			}
			set
			{
				this._showBorder = value;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			DrawingUtils.paintMe(this, e);
		}

		public bool RoundedUpSharpBottomRectangle
		{
			get
            {
				return this._roundedUpSharpBottomRectangle;
			}
			set
            {
				this._roundedUpSharpBottomRectangle = value;
			}
		}
		#endregion

		/// <summary>
		/// Uses a rectangle one pixel smaller so the right and bottom strokes stay visible. It
		/// chooses between RoundSpecificRectCorners and RoundedRectangle according to
		/// RoundedUpSharpBottomRectangle, fills the path and then outlines it, and restores the
		/// caller's SmoothingMode in finally. The group box Text is not drawn here.
		/// </summary>
		public void DoPaintMe(PaintEventArgs e)
		{
			SmoothingMode _oldsmoothmode = e.Graphics.SmoothingMode;
			try
			{
				e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

				if (this.ShowBorder)
				{
					Rectangle rect = new Rectangle(this.ClientRectangle.X,
						this.ClientRectangle.Y,
						this.ClientRectangle.Width-1,
						this.ClientRectangle.Height-1);
					using (GraphicsPath path = 
						this._roundedUpSharpBottomRectangle ? 
						DrawingUtils.RoundSpecificRectCorners(rect, BorderRoundingRadius, true, true, false, false):
						DrawingUtils.RoundedRectangle(rect, BorderRoundingRadius, 0))
					{
						using (SolidBrush brush = new SolidBrush(this.BodyBackColor))
						{
							e.Graphics.FillPath(brush, path);
						}
						using (Pen threeDTopPen = new Pen(this._borderColor, 1))
						{
							e.Graphics.DrawPath(threeDTopPen, path);
						}
					}
				}

			}
			finally
			{
				e.Graphics.SmoothingMode = _oldsmoothmode;
			}
		}

	}
}
