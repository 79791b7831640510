namespace RalreVel.TickerDrawing.TechnicalDrawing
{
	/// <summary>
	/// Font families a drawing's text can be set in by name.
	/// </summary>
	public enum FontFamilyName
	{
		Arial
	}
}
