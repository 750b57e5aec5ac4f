using System;
using System.Globalization;
using TORLATIX.Core;
using TORLATIX.Data;

namespace TORLATIX.WinCan
{
    /// <summary>The stored database connections of the program (CONNECTIONS section of the configuration, one key per name).</summary>
    public static class WinCan
    {
        /// <summary>Login key that names the connection used at the last login.</summary>
        public const string LOGIN_CONNECTION_KEY = "LOGIN_ConnectionStr";

        /// <summary>The connection stored under the name; defaultInfo (or null) when none is stored.</summary>
        public static ConnectionInfo GetLoginConnectionInfo(string name, ConnectionInfo defaultInfo = null)
        {
            ProgramConfig config = Common.Application.Configuration;
            if (config == null || string.IsNullOrEmpty(name)) return defaultInfo;
            object[] v = config.GetValues(ProgramConfig.SECTION_CONNECTIONS, name);
            if (v == null || v.Length == 0) return defaultInfo;
            ConnectionInfo info = new ConnectionInfo();
            DatabaseType type;
            if (Enum.TryParse(Text(v, 0), true, out type)) info.DatabaseType = type;
            info.ServerOrPath = Text(v, 1);
            info.DatabaseName = Text(v, 2);
            info.UserName = Text(v, 3);
            string password = Text(v, 4);
            info.Password = string.IsNullOrEmpty(password) ? password : BaseConfig.Decode(password, true);
            info.Service = Text(v, 5);
            info.Options = Text(v, 6);
            AuthenticationType auth;
            if (Enum.TryParse(Text(v, 7), true, out auth)) info.Authentication = auth;
            info.ServerDataFolder = Text(v, 8);
            return info;
        }

        /// <summary>
        /// Stores the connection under the name (an empty name gets the first free "Connection n")
        /// and answers the name; saveAsLoginConnection makes it the connection of the next login.
        /// </summary>
        public static string SaveLoginConnectionInfo(ConnectionInfo info, string name, bool saveAsLoginConnection)
        {
            ProgramConfig config = Common.Application.Configuration;
            if (config == null || info == null) return name ?? "";
            if (string.IsNullOrEmpty(name))
            {
                int n = 1;
                while (config.Contains(ProgramConfig.SECTION_CONNECTIONS, "Connection " + n)) n++;
                name = "Connection " + n;
            }
            config.Set(ProgramConfig.SECTION_CONNECTIONS, name, ConfigControl.DontForceSave,
                info.DatabaseType.ToString(), info.ServerOrPath ?? "", info.DatabaseName ?? "", info.UserName ?? "",
                string.IsNullOrEmpty(info.Password) ? "" : BaseConfig.Encode(info.Password, true), info.Service ?? "", info.Options ?? "",
                info.Authentication.ToString(), info.ServerDataFolder ?? "");
            if (saveAsLoginConnection) config.SetLogin(LOGIN_CONNECTION_KEY, ConfigControl.DontForceSave, name);
            config.Save();
            return name;
        }

        private static string Text(object[] v, int i) => i < v.Length ? Convert.ToString(v[i], CultureInfo.InvariantCulture) ?? "" : "";
    }

    /// <summary>Rights levels of users.</summary>
    public enum URights
    {
        ADMIN = 9
    }

    /// <summary>Settings of the machine the program runs on.</summary>
    public class Settings
    {
        /// <summary>The settings in use.</summary>
        public static Settings o { get; } = new Settings();

        /// <summary>Name of the machine other programs (map, pipes) are reached on: this machine unless a setting points elsewhere.</summary>
        public string ComputerName
        {
            get
            {
                string configured = Common.Application.Configuration?.GetFirstSettingString("PeerComputerName", "");
                return string.IsNullOrEmpty(configured) ? "." : configured;
            }
        }
    }
}
