using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ObtaRia;

namespace FenvoVo.CustomControls
{
	public partial class ColorMenuStripItem : Control
	{
		#region IRightToLeft Members

		/// <summary>
		/// Returns whether or not RightToLeft property is set to Yes
		/// </summary>
		public bool IsRightToLeft
		{
			get
			{
				// True only for RightToLeft.Yes. Inherit and No both return false.
				return RightToLeft == RightToLeft.Yes;
			}
		}
		#endregion				
	}
}
