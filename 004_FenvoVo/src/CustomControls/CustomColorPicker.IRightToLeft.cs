using System.Windows.Forms;

namespace FenvoVo.CustomControls
{
	public partial class CustomColorPicker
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
