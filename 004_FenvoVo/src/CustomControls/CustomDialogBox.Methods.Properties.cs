/*
 * Builds the dialog by copying its three paint colors from the current theme before designer setup
 * runs.
 */
using ObtaRia;

namespace FenvoVo.CustomControls
{
	public partial class CustomDialogBox
	{
		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public CustomDialogBox()
		{
			m_CustomDialogBox_BodyBackColor = Main.CurrentTheme.CustomDialogBox_BodyBackColor;
			m_CustomDialogBox_FooterLineBackColor = Main.CurrentTheme.CustomDialogBox_FooterLineBackColor;
			m_CustomDialogBox_FooterBackColor = Main.CurrentTheme.CustomDialogBox_FooterBackColor;

			//Required for windows forms designer
			InitializeComponent();

			// Set after InitializeComponent, which sets Font scaling, so the dialog ends up with
			// no automatic scaling.
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		}
		#endregion
	}
}
