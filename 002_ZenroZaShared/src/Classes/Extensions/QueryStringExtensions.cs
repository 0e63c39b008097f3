/*
 * Turns an object's public properties into a URL query string, with one name=value pair per
 * non-null property, joined by ampersands.
 */
using System;
using System.Linq;

namespace ZenroZa.Shared.Classes.Extensions
{
    public static class QueryStringExtensions
    {
        public static string GetQueryString(this object obj)
        {
            var properties = from p in obj.GetType().GetProperties()
                             where p.GetValue(obj, null) != null
                             select p.Name.Replace("_","-") + "=" + Uri.EscapeDataString(p.GetValue(obj, null).ToString());

            return String.Join("&", properties.ToArray());
        }
    }
}
