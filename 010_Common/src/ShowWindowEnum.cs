namespace Common
{
	/// <summary>
	/// Enumerated type for the ShowWindow Win32 function
	/// </summary>
	public enum ShowWindowEnum
	{
		/// <summary>
		/// Values are the native show command numbers, so they must not be renumbered.
		/// </summary>
		Hide = 0,
		ShowNormal = 1,
		ShowMinimized = 2,
		ShowMaximized = 3,
		/// <summary>
		/// Maximize is an alias sharing the value 3 with ShowMaximized, so converting 3 back to a
		/// name may give either.
		/// </summary>
		Maximize = 3,
		ShowNormalNoActivate = 4,
		Show = 5,
		Minimize = 6,
		ShowMinNoActivate = 7,
		ShowNoActivate = 8,
		Restore = 9,
		ShowDefault = 10,
		ForceMinimized = 11
	}
}
