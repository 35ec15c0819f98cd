using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;

namespace SMSPanel.Common.Extensions
{
    /// <summary>
    /// Reads an enum member's number, name and labels from the member's attributes.
    /// </summary>
    public static class EnumExtensionMethods
    {
        /// <summary>
        /// The member's Description attribute; the member name when it has none (for a value
        /// several members share, the one declared first). A value that is no member (for example a cast number, or a flags combination) gives its ToString text,
        /// and null gives an empty string.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            if (value == null)
                return string.Empty;
            var attribute = GetMemberAttribute<DescriptionAttribute>(value);
            return attribute != null ? attribute.Description : GetMemberName(value);
        }

        /// <summary>
        /// The member's Display(Name) attribute; the member name when it has none, and the
        /// ToString text for a value that is no member. Null gives an empty string.
        /// </summary>
        public static string GetName(this Enum value)
        {
            if (value == null)
                return string.Empty;
            var attribute = GetMemberAttribute<DisplayAttribute>(value);
            if (attribute != null && attribute.Name != null)
                return attribute.Name;
            return GetMemberName(value);
        }

        /// <summary>
        /// The member's number as an int. Null (an empty nullable enum) gives 0.
        /// </summary>
        public static int GetValue(this Enum value)
        {
            if (value == null)
                return 0;
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// Name of the first declared member with the value, so a value spelled more than one way
        /// always gives the same name; ToString text when no member has it.
        /// </summary>
        private static string GetMemberName(Enum value)
        {
            var number = Convert.ToInt64(value);
            var field = value.GetType().GetFields(BindingFlags.Public | BindingFlags.Static)
                .FirstOrDefault(f => Convert.ToInt64(f.GetValue(null)) == number);
            return field != null ? field.Name : value.ToString();
        }

        /// <summary>
        /// Finds an attribute on the field of the given value. When several members share the
        /// value (spellings of one member), the first of them that carries the attribute is used.
        /// </summary>
        internal static T GetMemberAttribute<T>(Enum value) where T : Attribute
        {
            var type = value.GetType();
            var number = Convert.ToInt64(value);
            return type.GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(f => Convert.ToInt64(f.GetValue(null)) == number)
                .Select(f => f.GetCustomAttribute<T>(false))
                .FirstOrDefault(a => a != null);
        }
    }
}
