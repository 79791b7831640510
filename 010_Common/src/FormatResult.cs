namespace Common
{
	/// <summary>
	/// Neither covers values that are zero or have no sign to judge.
	/// </summary>
	public enum FormatResult
	{
		Positive,
		Negative,
		Neither
	}
}
