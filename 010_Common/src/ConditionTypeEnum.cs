/*
 * Comparison kinds for a condition, GreaterThan through NotEqual, plus FromTo.
 */
namespace Common
{
	public enum ConditionTypeEnum
	{
		GreaterThan,
		GreaterEqual,
		LessThan,
		LessEqual,
		Equal,
		NotEqual,
		FromTo
	}
}
