/*
 * Builds a ConnectionInfo from the keys of one configuration section, using BaseConfig's
 * first-value getters; a null config or empty section name gives back the new, unfilled object.
 */
using System;
using TORLATIX.Core;

namespace TORLATIX.Data
{
    /// <summary>A database login kept in a configuration section (the password stays as stored, encrypted).</summary>
    public static class LoginProperties
    {
        /// <summary>The connection stored in the section; an empty (not valid) connection when none is stored.</summary>
        public static ConnectionInfo LoadFromConfig(BaseConfig config, string section)
        {
            ConnectionInfo info = new ConnectionInfo();
            if (config == null || string.IsNullOrEmpty(section)) return info;

            DatabaseType type;
            // Parsing ignores case and accepts the enum's synonyms, so "mssql" gives the same
            // value as SqlServer; empty or unknown text fails TryParse and leaves the property as
            // constructed.
            if (Enum.TryParse(config.GetFirstString(section, "DatabaseType", ""), true, out type)) info.DatabaseType = type;
            AuthenticationType authentication;
            if (Enum.TryParse(config.GetFirstString(section, "Authentication", ""), true, out authentication)) info.Authentication = authentication;
            // Absent string keys come back as null, not as empty text.
            info.ServerOrPath = config.GetFirstString(section, "ServerOrPath", null);
            info.ServerDataFolder = config.GetFirstString(section, "ServerDataFolder", null);
            info.DatabaseName = config.GetFirstString(section, "DatabaseName", null);
            info.UserName = config.GetFirstString(section, "UserName", null);
            info.Password = config.GetFirstString(section, "Password", null);
            info.Service = config.GetFirstString(section, "Service", null);
            info.Options = config.GetFirstString(section, "Options", null);
            info.Encrypted = config.GetFirstBool(section, "Encrypted", false);
            return info;
        }
    }
}
