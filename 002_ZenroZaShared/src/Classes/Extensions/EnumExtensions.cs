/*
 * Converts enum values to and from display text. The text is the Name of a DisplayAttribute on the
 * enum field when one is present, and the member name otherwise.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace ZenroZa.Shared.Classes.Extensions
{
    public static class EnumExtensions
    {
        public static T ParseDisplayString<T>(string item) where T : struct, IConvertible
        {
            // Builds a lookup keyed by every value's display text, so two members with the same
            // display text make ToDictionary throw.
            var dictionary = Enum.GetValues(typeof(T)).Cast<T>().ToDictionary(s => ToDisplayString(s));
            // The lookup is exact and case-sensitive, and text matching no member throws
            // KeyNotFoundException.
            return dictionary[item];
        }

        public static string ToDisplayString<T>(this T item) where T : struct, IConvertible
        {
            var attr = (DisplayAttribute)typeof(T).GetField(Enum.GetName(typeof(T), item)).GetCustomAttributes(typeof(DisplayAttribute), true).FirstOrDefault();
            if (attr != null)
            {
                return attr.GetName();
            }

            return item.ToString();
        }
    }
}
