using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.Core;

namespace TORLATIX.WinCan
{
    /// <summary>
    /// Settings of the program, kept in an XML file under the user's application data folder.
    /// Sections: the program section (its name), SETTING (per user once a user logged in), LOGIN,
    /// COLOR, CONNECTIONS, and any section the callers name.
    /// </summary>
    public class ProgramConfig : BaseConfig
    {
        public const string SECTION_SETTING = "SETTING";
        public const string SECTION_LOGIN = "LOGIN";
        public const string SECTION_COLOR = "COLOR";
        public const string SECTION_CONNECTIONS = "CONNECTIONS";

        private readonly string m_programSection;

        public ProgramConfig(Guid programId, string name)
            : base(programId.ToString(), (name ?? "CONFIG") + ".xml", UserFolder())
        {
            m_programSection = name ?? "CONFIG";
        }

        /// <summary>The logged-in user: settings are kept per user once set.</summary>
        public Guid UserID { get; set; }

        private static string UserFolder()
        {
            string root = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            if (string.IsNullOrEmpty(root)) root = Path.GetTempPath();
            string app = Common.Application.Name;
            foreach (char c in Path.GetInvalidFileNameChars()) app = app.Replace(c, '_');
            string dir = Path.Combine(root, string.IsNullOrEmpty(app) ? "VX" : app);
            Directory.CreateDirectory(dir);
            return dir;
        }

        private string SettingSection => UserID == Guid.Empty ? SECTION_SETTING : SECTION_SETTING + "\\" + UserID.ToString("D");

        /// <summary>Values of a key of the program section.</summary>
        public object GetProgram(string key) => GetValues(m_programSection, key) ?? new object[0];

        public object GetSetting(string key) => GetValues(SettingSection, key) ?? new object[0];

        /// <summary>Stores the values only when the key is not there yet (defaults).</summary>
        public void SetOnce(string section, string key, ConfigControl control, params object[] values)
        {
            if (!Contains(section, key)) Set(section, key, control, values);
        }

        public void SetSetting(string key, ConfigControl control, params object[] values) => Set(SettingSection, key, control, values);

        public void SetLogin(string key, ConfigControl control, params object[] values) => Set(SECTION_LOGIN, key, control, values);

        public void SetCommon(string key, ConfigControl control, params object[] values) => Set(COMMON_SECTION, key, control, values);

        public void SetColor(string key, ConfigControl control, int color) => Set(SECTION_COLOR, key, control, color);

        public string GetFirstSettingString(string key, string defaultValue) => GetFirstString(SettingSection, key, defaultValue);

        public bool GetFirstSettingBool(string key, bool defaultValue) => GetFirstBool(SettingSection, key, defaultValue);

        public string GetFirstLoginString(string key, string defaultValue) => GetFirstString(SECTION_LOGIN, key, defaultValue);

        public bool GetFirstLoginBool(string key, bool defaultValue) => GetFirstBool(SECTION_LOGIN, key, defaultValue);

        /// <summary>Removes every key of the section that starts with keyMask; a section ending in '\' removes all its sub-sections.</summary>
        public void DeleteAllKeys(string section, string keyMask)
        {
            keyMask = keyMask ?? string.Empty;
            IEnumerable<string> sections = section != null && section.EndsWith("\\")
                ? Sections.Where(s => s.StartsWith(section, StringComparison.OrdinalIgnoreCase) || string.Equals(s, section.TrimEnd('\\'), StringComparison.OrdinalIgnoreCase)).ToArray()
                : new[] { section };
            foreach (string s in sections)
                foreach (string k in Keys(s))
                    if (k.StartsWith(keyMask, StringComparison.OrdinalIgnoreCase)) Remove(s, k);
        }

        /// <summary>Reads the file again; values not saved are dropped.</summary>
        public void Load()
        {
            string dir = Path.GetDirectoryName(ConfigFileName);
            using (BaseConfig stored = new BaseConfig(ProgramId, Path.GetFileName(ConfigFileName), dir))
            {
                foreach (string section in Sections)
                    foreach (string key in Keys(section)) Remove(section, key);
                foreach (string section in stored.Sections)
                    foreach (string key in stored.Keys(section)) Store(section, key, stored.GetValues(section, key));
            }
        }

        /// <summary>The stored connections: name and the stored connection text.</summary>
        public IEnumerable<KeyValuePair<string, object>> GetAllConnectionKeys(bool sorted)
        {
            IEnumerable<string> keys = Keys(SECTION_CONNECTIONS);
            if (sorted) keys = keys.OrderBy(k => k, StringComparer.OrdinalIgnoreCase);
            return keys.Select(k =>
            {
                object[] v = GetValues(SECTION_CONNECTIONS, k);
                return new KeyValuePair<string, object>(k, v != null && v.Length > 0 ? v[0] : null);
            }).ToList();
        }
    }
}
