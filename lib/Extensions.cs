namespace TORLATIX
{
    using System;
    using System.Collections;
    using System.Data;

    /// <summary>
    /// Extension methods on framework types that the program's TORLATIX.* code calls without an
    /// extra using (they are found from every namespace below TORLATIX).
    /// </summary>
    public static class ValueExtensions
    {
        /// <summary>The short date of a date that may be missing ("" when missing).</summary>
        public static string ToShortDateString(this DateTime? value)
        {
            return value.HasValue ? value.Value.ToShortDateString() : "";
        }

        public static bool ContainsCaseLess(this string text, string part)
        {
            if (text == null || part == null) return false;
            return text.IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>An empty table of the same structure, with the table's extended properties.</summary>
        public static DataTable CloneEx(this DataTable table)
        {
            DataTable clone = table.Clone();
            foreach (DictionaryEntry p in table.ExtendedProperties)
                clone.ExtendedProperties[p.Key] = p.Value;
            return clone;
        }
    }
}
