namespace TORLATIX.WinCan
{
    /// <summary>Sections, keys and texts of the main window's settings.</summary>
    public static class Parameters
    {
        public const string AUTOSELECT_WARNINGTIME = "AUTOSELECT_WARNINGTIME";
        public const string AUTOSELECT_WARNINGTIME_DEFAULT = "AUTOSELECT_WARNINGTIME_DEFAULT";
        public const string VIEWER_MODE_STARTED = "VIEWER_MODE_STARTED";
        public const string LICENSE_HEADER = "LICENSE_HEADER";
    }
}
