// Stand-in for DevExpress.Utils.Serializing.Helpers.ObjectConverter, as the scheduler's resource
// ids use it: text back to a value of a given type.
using System;
using System.ComponentModel;
using System.Globalization;

namespace DevExpress.Utils.Serializing.Helpers
{
    public static class ObjectConverter
    {
        public static object StringToObject(string value, Type type)
        {
            if (type == null || type == typeof(string))
                return value;
            if (type == typeof(Guid))
                return new Guid(value);
            TypeConverter converter = TypeDescriptor.GetConverter(type);
            return converter.ConvertFromString(null, CultureInfo.InvariantCulture, value);
        }

        public static string ObjectToString(object value)
        {
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
