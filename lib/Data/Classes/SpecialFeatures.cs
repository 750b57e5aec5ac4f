using System;

namespace TORLATIX.Data.Classes
{
    /// <summary>Small value helpers of the data classes.</summary>
    public static class SpecialFeatures
    {
        /// <summary>The value, or fallback when the value is null or DBNull.</summary>
        public static object NoNull(object value, object fallback)
        {
            return value == null || value is DBNull ? fallback : value;
        }
    }
}
