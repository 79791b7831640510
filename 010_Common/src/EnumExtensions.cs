using System;
using System.ComponentModel;

namespace Common
{
    public static class EnumExtensions
    {
        /// <summary>
        /// The text of the member's Description attribute; a member without one gives its name.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            var members = value.GetType().GetMember(value.ToString());
            if (members.Length > 0)
            {
                var attributes = members[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (attributes.Length > 0)
                    return ((DescriptionAttribute)attributes[0]).Description;
            }
            return value.ToString();
        }
    }
}
