using System;
using System.Reflection;

namespace TickerChartLib.Services
{
	/// <summary>
	/// Reads fields that objects mark with custom attributes.
	/// </summary>
	public static class ObjectCustomAttributesService
	{
		/// <summary>
		/// The value of the object's non-public instance field (its own or an inherited one)
		/// whose FieldTagName is the given name, compared without regard to case; null when it
		/// has none.
		/// </summary>
		public static object GetNonPublicFieldValueUsingFieldCustomAtrribute(object obj, string tagName)
		{
			for (Type type = obj.GetType(); type != null; type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					FieldTagNameAttribute attribute = (FieldTagNameAttribute)Attribute.GetCustomAttribute(field, typeof(FieldTagNameAttribute));
					if (attribute != null && string.Equals(attribute.TagName, tagName, StringComparison.OrdinalIgnoreCase))
					{
						return field.GetValue(obj);
					}
				}
			}
			return null;
		}
	}
}
