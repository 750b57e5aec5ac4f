namespace TORLATIX.Core
{
    using System.Globalization;

    public static class CoreExtensions
    {
        /// <summary>Hidden-string helper: the text of a number is the number itself.</summary>
        public static string ToTransString(this int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }
    }
}
