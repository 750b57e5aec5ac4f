namespace TORLATIX.WinCan.Catalogs
{
    /// <summary>Configuration sections of the catalog editor.</summary>
    public static class ProgSettings
    {
        public const string REGBASE_CATALOG_EDITOR = "REGBASE_CATALOG_EDITOR";
    }

    /// <summary>Configuration keys of the catalog editor's window.</summary>
    public static class UI_SettingKeyNames
    {
        public const string REGKEY_SAVESETTINGS = "REGKEY_SAVESETTINGS";
    }
}
