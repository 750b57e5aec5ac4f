namespace TORLATIX.WinCan.DataExchange
{
    /// <summary>Configuration names: sw* a section, sk* a key in it.</summary>
    public static class C
    {
        public const string swSoftware = "Software";
        public const string skLastDockProfile = "LastDockProfile";
    }
}
