namespace TORLATIX.WinCan.IO.Configuration
{
    /// <summary>Names of the configuration entries the login wizard reads and writes.</summary>
    public static class Keys
    {
        public const string CONNECTIONS_Group = "CONNECTIONS";
        public const string FIRSTLOGIN_CONNECTION = "FIRSTLOGIN_CONNECTION";
        public const string FIRSTLOGIN_USERNAME = "FIRSTLOGIN_USERNAME";
        public const string FIRSTLOGIN_PASSWORD = "FIRSTLOGIN_PASSWORD";
        public const string WINDOW_Foto = "WINDOW_Foto";
    }
}
