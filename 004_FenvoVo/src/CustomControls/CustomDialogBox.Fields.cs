/*
 * Holds the theme colors the dialog paints for its body, footer line and footer.
 */
using System.Drawing;

namespace FenvoVo.CustomControls
{
	public partial class CustomDialogBox
	{
		#region Variables
		private Color m_CustomDialogBox_BodyBackColor;
		private Color m_CustomDialogBox_FooterLineBackColor;
		private Color m_CustomDialogBox_FooterBackColor;
		#endregion
	}
}
