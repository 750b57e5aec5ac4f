using System;
using System.IO;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Common
{
    /// <summary>The program's name, folders and settings, for the parts that came from the sister program.</summary>
    public static class Application
    {
        public static string Title { get; set; } = "VX";

        public static class Environment
        {
            private static string s_dataRoot = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "TORLATIX", "Data");

            /// <summary>The sister program's data folder; its themed-map folder is made on first use (the setup ships it empty).</summary>
            public static string DataRoot
            {
                get { Directory.CreateDirectory(Path.Combine(s_dataRoot, "ThemedMaps")); return s_dataRoot; }
                set { s_dataRoot = value; }
            }
        }

        public class Settings : BaseConfig
        {
            public const string SECTION = "SETTINGS";
            public Settings() : base("VX", "ValvaRia.config", Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "TORLATIX")) { }

            public string GetFirstSettingString(string key, string defaultValue) => GetFirstString(SECTION, key, defaultValue);

            public void SetSetting(string key, ConfigControl control, object[] values)
            {
                Set(SECTION, key, control, values);
                Save();
            }
        }

        private static Settings s_configuration;
        public static Settings Configuration => s_configuration ?? (s_configuration = new Settings());
    }
}
