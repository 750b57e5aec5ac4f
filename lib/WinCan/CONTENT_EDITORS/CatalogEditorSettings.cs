namespace TORLATIX.WinCan.CONTENT_EDITORS
{
    /// <summary>Configuration section of the observation catalog editor.</summary>
    public static class HydClassesLib
    {
        public const string GetObsCatalogEditorConfig = "GetObsCatalogEditorConfig";
    }

    /// <summary>Keys of the observation catalog editor's settings.</summary>
    public static class LoggingAndEditingLib
    {
        public const string DeleteImportLogging = "DeleteImportLogging";
        public const string Logging = "Logging";
        public const string ViewConfig = "ViewConfig";
        public const string PlaceholderConfig = "PlaceholderConfig";
        public const string LoadingConfig = "LoadingConfig";
    }

    /// <summary>Who a catalog parameter is used by (iUsedBy_Flag).</summary>
    public enum AddrScope
    {
        useAll_noMask = 0,
    }

    /// <summary>Advanced settings of the catalog editors, kept in the program's configuration.</summary>
    public static class AdvancedConfigEditor
    {
        private const string SECTION = "AdvancedConfigEditor";

        /// <summary>The stored text of a setting, or defaultValue when none is stored or no configuration is loaded.</summary>
        public static string GetSettings(string key, string defaultValue)
        {
            ProgramConfig config = TORLATIX.WinCan.Common.Application.Configuration;
            return config == null ? defaultValue : config.GetFirstString(SECTION, key, defaultValue);
        }
    }
}
