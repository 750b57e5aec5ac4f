// Hidden resource strings of the library: each property hands back its own key (no text ships).
namespace TORLATIX.WinCan.Properties
{
    /// <summary>
    /// Each property is expression-bodied and returns a string literal equal to its own name, so
    /// the value is fixed at compile time and never depends on culture, resource files or state.
    /// For example, Resources.RS_247632 yields exactly "RS_247632". Code that shows, formats or
    /// compares these values works with the key text itself, and no two properties return the same
    /// text.
    /// </summary>
    public static class Resources
    {
        public static string RS_1752 => "RS_1752";
        public static string RS_246602 => "RS_246602";
        public static string RS_246662 => "RS_246662";
        public static string RS_246702 => "RS_246702";
        public static string RS_246726 => "RS_246726";
        public static string RS_246732 => "RS_246732";
        public static string RS_246776 => "RS_246776";
        public static string RS_246892 => "RS_246892";
        public static string RS_246908 => "RS_246908";
        public static string RS_246928 => "RS_246928";
        public static string RS_246998 => "RS_246998";
        public static string RS_247022 => "RS_247022";
        public static string RS_247048 => "RS_247048";
        public static string RS_247066 => "RS_247066";
        public static string RS_247142 => "RS_247142";
        public static string RS_247230 => "RS_247230";
        public static string RS_247270 => "RS_247270";
        public static string RS_247282 => "RS_247282";
        public static string RS_247316 => "RS_247316";
        public static string RS_247360 => "RS_247360";
        public static string RS_247398 => "RS_247398";
        public static string RS_247428 => "RS_247428";
        public static string RS_247446 => "RS_247446";
        public static string RS_247458 => "RS_247458";
        public static string RS_247520 => "RS_247520";
        public static string RS_247544 => "RS_247544";
        public static string RS_247570 => "RS_247570";
        public static string RS_247632 => "RS_247632";
    }
}
