namespace TORLATIX.Core
{
    using System;
    using System.Globalization;
    using TORLATIX.Core.Core;

    /// <summary>Conversions the program calls on plain values (database cells, settings).</summary>
    public static class CoreExtensions
    {
        /// <summary>Hidden-string helper: the text of a number is the number itself.</summary>
        public static string ToTransString(this int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>A flag as one of two texts: format "TrueText,FalseText" (e.g. "Yes,No").</summary>
        public static string ToString(this bool value, string format)
        {
            if (string.IsNullOrEmpty(format)) return value.ToString();
            string[] parts = format.Split(new[] { ',', ';' }, 2);
            if (parts.Length < 2) return value ? format : "";
            return value ? parts[0] : parts[1];
        }

        public static bool EqualsCaseLess(this string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        public static int ToInt(this object value, int defaultValue)
        {
            return CoreLib.ToInt(value, defaultValue);
        }

        public static long ToLong(this object value, long defaultValue)
        {
            return CoreLib.ToLong(value, defaultValue);
        }

        public static bool ToBool(this object value)
        {
            return CoreLib.ToBool(value);
        }

        /// <summary>The value as a number rounded to the given decimals, the default when it isn't one.</summary>
        public static decimal ToDecimal(this object value, int decimals, decimal defaultValue)
        {
            decimal d;
            if (value == null || value is DBNull) return defaultValue;
            if (value is IConvertible && !(value is string))
            {
                try
                {
                    return Math.Round(Convert.ToDecimal(value, CultureInfo.InvariantCulture), decimals);
                }
                catch (Exception)
                {
                    return defaultValue;
                }
            }
            string s = Convert.ToString(value, CultureInfo.InvariantCulture).Trim().Replace(',', '.');
            return decimal.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? Math.Round(d, decimals) : defaultValue;
        }

        public static double ToDouble(this object value, int decimals, double defaultValue)
        {
            return (double)ToDecimal(value, decimals, (decimal)defaultValue);
        }

        /// <summary>The value as a date, null when it isn't one.</summary>
        public static DateTime? ToDateTime(this object value)
        {
            return CoreLib.ToDateTime(value, null);
        }

        /// <summary>The value as a Guid, Guid.Empty when it isn't one.</summary>
        public static Guid ToGuid(this object value)
        {
            if (value is Guid) return (Guid)value;
            Guid g;
            return value != null && Guid.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), out g) ? g : Guid.Empty;
        }
    }
}
