namespace RalreVel.TickerDrawing.TechnicalDrawing
{
	/// <summary>
	/// How a drawing's brush fills. The drawings and their dialogs name the same few fills under
	/// several names: Empty, None, none, NoBrush, NoColor, NotFilled, Hollow, Transparent and
	/// Transparency leave the shape unfilled by their callers' tests; Solid, Fill, Filled and Color
	/// fill it with the colour; Gradient and Vertical shade it from top to bottom; Circle shades it
	/// from its centre; Hatch hatches it.
	/// </summary>
	public enum BrushMapperStyle
	{
		None,
		Empty,
		none,
		NoBrush,
		NoColor,
		NotFilled,
		Hollow,
		Transparent,
		Transparency,
		Solid,
		Fill,
		Filled,
		Color,
		Gradient,
		Vertical,
		Circle,
		Hatch
	}
}
