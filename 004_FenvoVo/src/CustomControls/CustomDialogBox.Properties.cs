namespace FenvoVo.CustomControls
{
	/// <summary>
	/// CustomDialogBox
	/// </summary>
	public partial class CustomDialogBox : CustomForm
	{
	}
}
