using System.Drawing;
using System.Windows.Forms;

namespace FenvoVo.CustomControls
{
	public partial class CustomColorPicker
	{
		#region Fields

		/// <summary>
		/// Color.White
		/// </summary>
		Color m_Color;

		/// <summary>
		/// Image to display when not moused over
		/// </summary>
		Image m_Image = null;

		/// <summary>
		/// Image to display when moused over
		/// </summary>
		Image m_MouseOverImage = null;

		/// <summary>
		/// Color palette shown in the drop down
		/// </summary>
		ColorMenuStripItem m_colorMenu;

		/// <summary>
		/// Drop down holding the color palette
		/// </summary>
		ToolStripDropDown m_ColorStripDropDown;

		#endregion		

		#region Properties

		/// <summary>
		/// Color
		/// Default: Color.White
		/// </summary>
		public Color Color
		{
			get
			{
				return this.m_Color;
			}
			set
			{
				// Every assignment, even of the same color, syncs the dialog and the palette,
				// repaints and raises ColorChanged.
				this.m_Color = value;
				// ColorDialog exists only after InitializeComponent, so this setter must not run
				// before that call.
				this.ColorDialog.Color = this.m_Color;
				// Keeps the drop-down palette's highlighted swatch in step with the swatch shown
				// here.
				this.m_colorMenu.Color = value;
				Invalidate();

				//fire event
				if (this.m_ColorChangedEvent != null)
				{
					this.m_ColorChangedEvent(this, new System.EventArgs());
				}
			}
		}

		/// <summary>
		/// Image to display when not moused over
		/// </summary>
		public Image Image
		{
			get
			{
				return this.m_Image;
			}
			set
			{
				this.m_Image = value;
			}
		}

		/// <summary>
		/// Image to display when moused over
		/// </summary>
		public Image MouseOverImage
		{
			get
			{
				return this.m_MouseOverImage;
			}
			set
			{
				this.m_MouseOverImage = value;
			}
		}		
		#endregion
	}
}
