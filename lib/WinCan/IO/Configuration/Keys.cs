namespace TORLATIX.WinCan.IO.Configuration
{
    /// <summary>Names of the configuration entries the login wizard reads and writes.</summary>
    public static class Keys
    {
        public const string CONNECTIONS_Group = "CONNECTIONS";
        // The entries the wizard writes after a good login (VXWizardPanels Execute_LOGIN), read back to prefill it.
        public const string FIRSTLOGIN_CONNECTION = "LOGIN_ConnectionStr";
        public const string FIRSTLOGIN_USERNAME = "LOGIN_User";
        public const string FIRSTLOGIN_PASSWORD = "LOGIN_PwdOpen";
        public const string WINDOW_Foto = "WINDOW_Foto";
    }
}
