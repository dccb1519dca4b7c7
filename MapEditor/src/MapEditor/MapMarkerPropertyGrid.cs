/*
 * Type converters that control how map marker properties appear and are edited as text in a
 * property grid. Each converter says it can convert to and from string. KeepRankTypeConverter,
 * FireRateTypeConverter and TrebuchetWeaponTypeConverter turn a stored int into display text and
 * parse that text back into the same int. MapMarkerTypeConverter and OilSmelterTypeConverter only
 * declare string support and leave the conversions to the base TypeConverter. Every converter
 * marks its standard values as exclusive.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace MapEditor
{
    /// <summary>
    /// Claims string conversion in both directions, but any actual conversion goes to the base
    /// TypeConverter implementation.
    /// </summary>
    public class MapMarkerTypeConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext pContext, Type pDestinationType)
        {
            if (pDestinationType == typeof(string))
            {
                return true;
            }
            return base.CanConvertTo(pContext, pDestinationType);
        }
        public override bool CanConvertFrom(ITypeDescriptorContext pContext, Type pSourceType)
        {
            if (pSourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(pContext, pSourceType);
        }
        /// <summary>
        /// True means that, where the grid offers a list of standard values, only those values are
        /// accepted.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext pContext)
        {
            return true;
        }
    }
    /// <summary>
    /// Shows an int rank as "Keep N" and reads it back. ConvertTo and ConvertFrom must keep the
    /// same five-character prefix, or values will not round-trip.
    /// </summary>
    public class KeepRankTypeConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext pContext, Type pDestinationType)
        {
            if (pDestinationType == typeof(string))
            {
                return true;
            }
            return base.CanConvertTo(pContext, pDestinationType);
        }
        public override object ConvertTo(ITypeDescriptorContext pContext, System.Globalization.CultureInfo pCulture, object pValue, Type pDestinationType)
        {
            // Matches only a boxed int exactly. Any other value type falls to the base converter,
            // and a null value throws at GetType.
            if (pDestinationType == typeof(string) && pValue.GetType() == typeof(int))
            {
                // For example, 3 becomes "Keep 3".
                return "Keep " + (int)pValue;
            }
            return base.ConvertTo(pContext, pCulture, pValue, pDestinationType);
        }
        public override bool CanConvertFrom(ITypeDescriptorContext pContext, Type pSourceType)
        {
            if (pSourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(pContext, pSourceType);
        }
        public override object ConvertFrom(ITypeDescriptorContext pContext, System.Globalization.CultureInfo pCulture, object pValue)
        {
            if (pValue.GetType() == typeof(string))
            {
                // Drops the first five characters, the length of "Keep ", whatever they are, so
                // "Keep 12" gives 12. Text shorter than five characters throws
                // ArgumentOutOfRangeException, and a non-numeric remainder throws FormatException.
                return Int32.Parse(((String)pValue).Substring(5));
            }
            return base.ConvertFrom(pContext, pCulture, pValue);
        }
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext pContext)
        {
            return true;
        }
    }
    /// <summary>
    /// Shows an int rate followed by " per minute" and parses the leading number back.
    /// </summary>
    public class FireRateTypeConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext pContext, Type pDestinationType)
        {
            if (pDestinationType == typeof(string))
            {
                return true;
            }
            return base.CanConvertTo(pContext, pDestinationType);
        }
        public override object ConvertTo(ITypeDescriptorContext pContext, System.Globalization.CultureInfo pCulture, object pValue, Type pDestinationType)
        {
            if (pDestinationType == typeof(string) && pValue.GetType() == typeof(int))
            {
                // For example, 30 becomes "30 per minute".
                return (int)pValue + " per minute";
            }
            return base.ConvertTo(pContext, pCulture, pValue, pDestinationType);
        }
        public override bool CanConvertFrom(ITypeDescriptorContext pContext, Type pSourceType)
        {
            if (pSourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(pContext, pSourceType);
        }
        public override object ConvertFrom(ITypeDescriptorContext pContext, System.Globalization.CultureInfo pCulture, object pValue)
        {
            if (pValue.GetType() == typeof(string))
            {
                // Reads the number before the first space of the " per minute" text. "12 per minute"
                // gives 12, "5 per minute" gives 5 and "120 per minute" gives 120. A non-numeric
                // leading part throws FormatException.
                return Int32.Parse(((String)pValue).Split(' ')[0]);
            }
            return base.ConvertFrom(pContext, pCulture, pValue);
        }
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext pContext)
        {
            return true;
        }
    }
    /// <summary>
    /// Maps an int weapon code to a name for display, and maps a name back to its code through
    /// ETrebuchetWeaponType.
    /// </summary>
    public class TrebuchetWeaponTypeConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext pContext, Type pDestinationType)
        {
            if (pDestinationType == typeof(string))
            {
                return true;
            }
            return base.CanConvertTo(pContext, pDestinationType);
        }
        public override object ConvertTo(ITypeDescriptorContext pContext, System.Globalization.CultureInfo pCulture, object pValue, Type pDestinationType)
        {
            if (pDestinationType == typeof(string) && pValue.GetType() == typeof(int))
            {
                // Only codes 0 to 4 have names. Any other int leaves the switch and is handled by
                // the base conversion.
                switch ((int)pValue)
                {
                    case 0:
                        return "Rock";
                    case 1:
                        return "Cow";
                    case 2:
                        return "Badger";
                    case 3:
                        return "Pig";
                    case 4:
                        return "Sheep";
                }
            }
            return base.ConvertTo(pContext, pCulture, pValue, pDestinationType);
        }
        public override bool CanConvertFrom(ITypeDescriptorContext pContext, Type pSourceType)
        {
            if (pSourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(pContext, pSourceType);
        }
        public override object ConvertFrom(ITypeDescriptorContext pContext, System.Globalization.CultureInfo pCulture, object pValue)
        {
            if (pValue.GetType() == typeof(string))
            {
                String strWeaponName = (String)pValue;
                // Enum.Parse ignores case, so "cow" and "COW" both parse. A name that is not an
                // ETrebuchetWeaponType member throws ArgumentException. The result is the enum
                // member's numeric value, so "Cow" maps back to 1 only if that enum gives Cow the
                // value 1.
                return (int)(ETrebuchetWeaponType)Enum.Parse(typeof(ETrebuchetWeaponType), strWeaponName, true);
            }
            return base.ConvertFrom(pContext, pCulture, pValue);
        }
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext pContext)
        {
            return true;
        }
    }
    /// <summary>
    /// Like MapMarkerTypeConverter, but also tells the grid that standard values are supported.
    /// </summary>
    public class OilSmelterTypeConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext pContext, Type pDestinationType)
        {
            if (pDestinationType == typeof(string))
            {
                return true;
            }
            return base.CanConvertTo(pContext, pDestinationType);
        }
        public override bool CanConvertFrom(ITypeDescriptorContext pContext, Type pSourceType)
        {
            if (pSourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(pContext, pSourceType);
        }
        /// <summary>
        /// With this set to true, the grid offers a drop-down list whose entries come from
        /// GetStandardValues, which this class inherits from TypeConverter.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext pContext)
        {
            return true;
        }
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext pContext)
        {
            return true;
        }
    }
}
