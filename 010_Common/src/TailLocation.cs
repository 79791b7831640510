/*
 * Which side a tail sits on: Left, Top, Right or Bottom, numbered from zero.
 */
namespace Common
{
	public enum TailLocation
	{
		Left,
		Top,
		Right,
		Bottom
	}
}
