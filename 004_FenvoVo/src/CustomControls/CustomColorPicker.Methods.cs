using System;
using System.Drawing;
using System.Windows.Forms;
using ObtaRia;

namespace FenvoVo.CustomControls
{
	public partial class CustomColorPicker
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public CustomColorPicker()
		{
			//Create the drop down menu for this picker
			m_colorMenu = new ColorMenuStripItem();
			// The menu and drop-down are created first because the Color setter writes to
			// m_colorMenu.
			m_ColorStripDropDown = new ToolStripDropDown();

			//Apply the theme
			this.m_BorderColor = Main.CurrentTheme.ColorPicker_BorderColor;
			this.m_DisabledBorderColor = Main.CurrentTheme.ColorPicker_DisabledBorderColor;
			// Sets the field directly. The Color setter would touch ColorDialog, which
			// InitializeComponent has not created yet, and it would also raise ColorChanged.
			m_Color = Color.White;

			//This initalizes the .NET components.
			InitializeComponent();

			//Apply custom colors for the dialog box
			ColorDialog.CustomColors = new int[]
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


			m_colorMenu.BackColor = Color.White;
			m_colorMenu.Padding = new Padding(0);
			m_colorMenu.Margin = new Padding(0);
			m_colorMenu.ColorSelected += new ColorMenuStripItem.ColorSelectedEventHandler(ColorSelectedFromMenu);
			// The palette is a Control, so it needs a ToolStripControlHost to sit in the
			// drop-down. Zero padding and margins keep the drop-down the size of the palette.
			ToolStripControlHost host = new ToolStripControlHost(m_colorMenu);
			host.Margin = new Padding(0);

			m_ColorStripDropDown.Padding = new Padding(0);
			m_ColorStripDropDown.Items.Add(host);

			this.DoubleBuffered = true;
		}
		#endregion


		#region Event Handlers

		/// <summary>
		/// ColorPanel_Click
		/// </summary>
		public void ColorPanel_Click(object sender, EventArgs e)
		{
			//Show the more menu			
			m_ColorStripDropDown.Show(PointToScreen(new System.Drawing.Point(0, Height)));
		}

		/// <summary>
		/// ColorSelectedFromMenu
		/// </summary>
		private void ColorSelectedFromMenu(object sender,System.Drawing.Color color)
		{
			//Set up the control to display the right color "thumb" as it were
			Color = color;
			// Runs for both swatch clicks and confirmed More Colors choices, since both raise
			// ColorSelected.
			m_ColorStripDropDown.Close();
		}

		/// <summary>
		/// OnMouseEnter
		/// </summary>
		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			// Repaints on every hover change.
			Invalidate();
		}

		/// <summary>
		/// OnMouseLeave
		/// </summary>
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			Invalidate();
		}
		#endregion
	}
}
