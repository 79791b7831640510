/*
 * Lets an animator read and write whole-number properties of a control, addressed by property
 * name.
 */
namespace Common.Animation
{
	public interface IAnimatedControl
	{
		bool IsHandleCreated
		{
			get;
		}

		bool IsControlSupportsTransparentBackColor();

		void SetAnimatedPropertyValue(string propertyName, int value);

		int GetAnimatedPropertyValue(string propertyName);
	}
}
