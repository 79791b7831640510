using System;

namespace TickerChartLib.Services
{
	/// <summary>
	/// Tags a non-public field with a name, so that ObjectCustomAttributesService can read it
	/// from another object of the same kind.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class FieldTagNameAttribute : Attribute
	{
		public FieldTagNameAttribute(string tagName)
		{
			TagName = tagName;
		}

		public string TagName { get; private set; }
	}
}
