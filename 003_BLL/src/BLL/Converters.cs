/*
 * XPO value converters that store two enums and a Color as int columns, and a Type as its name
 * string. Each conversion checks the runtime type of its input in both directions and returns null
 * instead of throwing, so a null or mismatched value is stored or read back as null.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;

namespace BLL
{
    public class GenderValueConverter : ValueConverter
    {
        public override Type StorageType
        {
            get
            {
                return typeof(int);
            }
        }

        public override object ConvertToStorageType(object value)
        {
            if (!(value is FolderContactItem.Genders))
            {
                return null;
            }

            // This unbox to int only succeeds when the enum's underlying type is int; the stored
            // value is the member's number.
            return (int)value;
        }

        public override object ConvertFromStorageType(object value)
        {
            if (!(value is int))
            {
                return null;
            }

            // Any int becomes a Genders value, including numbers that no member defines; nothing
            // checks the range.
            return (FolderContactItem.Genders)value;
        }
    }

    public class ColorValueConverter : ValueConverter
    {
        public override Type StorageType
        {
            get
            {
                return typeof(int);
            }
        }

        public override object ConvertToStorageType(object value)
        {
            if(!(value is System.Drawing.Color))
            {
                return null;
            }
            
            // ToArgb packs alpha, red, green and blue into one int, so transparency survives the
            // round trip.
            return ((System.Drawing.Color)value).ToArgb();
        }

        public override object ConvertFromStorageType(object value)
        {
            if(!(value is int))
            {
                return null;
            }

            // FromArgb rebuilds the color from the same bits, but the result is not a named color,
            // so a stored Color.Red reads back with equal ARGB values yet without its name.
            return System.Drawing.Color.FromArgb((int)value);
        }
    }

    public class FolderTypesValueConverter : ValueConverter
    {
        public override Type StorageType
        {
            get
            {
                return typeof(int);
            }
        }

        public override object ConvertToStorageType(object value)
        {
            if (!(value is FolderTypes))
            {
                return null;
            }

            return (int)value;
        }

        public override object ConvertFromStorageType(object value)
        {
            if (!(value is int))
            {
                return null;
            }

            return (FolderTypes)value;
        }
    }

    public class VariableTypeValueConverter : ValueConverter
    {
        public override Type StorageType
        {
            get
            {
                return typeof(string);
            }
        }

        public override object ConvertToStorageType(object value)
        {
            if (!(value is Type))
            {
                return null;
            }

            // Type.ToString gives the namespace-qualified name, e.g. typeof(decimal) is stored as
            // "System.Decimal".
            return value.ToString();
        }

        public override object ConvertFromStorageType(object value)
        {
            if (!(value is string))
            {
                return null;
            }
            switch((string)value)
            {
                case "System.Decimal":
                    return typeof(Decimal);
                case "System.Boolean":
                    return typeof(bool);
                case "System.DateTime":
                    return typeof(DateTime);
                // Only four names map back; any other stored name, such as "System.Int32", reads
                // back as typeof(string).
                default:
                    return typeof(string);
            }
        }
    }
}
