/*
 * Redeclares Font as private with new, hiding the inherited public property from callers; it still
 * reads and writes base.Font.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ObtaRia;

namespace FenvoVo.CustomControls
{
	public partial class ColorMenuStripItem
	{
		/// <summary>
		/// Font
		/// </summary>
		new private System.Drawing.Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
			}
		}
	}
}
