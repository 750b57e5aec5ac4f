using System;
using System.IO;
using System.Text;

namespace TORLATIX.Core
{
    /// <summary>The program's message log: one line a message in &lt;program&gt;.log beside the error protocol.</summary>
    public static class clsLogging
    {
        private static readonly object m_lock = new object();

        public enum enmMsgTypes
        {
            Info,
            Error,
        }

        private static string FileName
        {
            get
            {
                string folder = string.IsNullOrEmpty(ErrorLogger.LoggerPath) ? Path.GetTempPath() : ErrorLogger.LoggerPath;
                return Path.Combine(folder, clsCore.RunningAppName + ".log");
            }
        }

        /// <summary>Writes a message whatever the log settings say.</summary>
        public static void WriteForcedMsg(enmMsgTypes type, clsCore.enmClassTypes classType, string source, string method, string text)
        {
            try
            {
                lock (m_lock)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(FileName));
                    File.AppendAllText(FileName, string.Join("\t", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), type, classType, source, method,
                        (text ?? "").Replace(Environment.NewLine, " | ")) + Environment.NewLine, Encoding.UTF8);
                }
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        /// <summary>A class's own log switch (section = class, key = setting) from the program's configuration; 0 when not set.</summary>
        public static int GetPrivateLogSetting(string className, string setting)
        {
            clsConfiguration config = new clsConfiguration(clsCore.RunningAppName);
            config.CreateDocument();
            return config.GetInt(className, setting, 0);
        }
    }

    /// <summary>
    /// A program's settings document: &lt;document&gt;.xml in the application-data folder of AppNameGlobal
    /// (a folder other programs share by using the same name). Set writes the file at once.
    /// </summary>
    public class clsConfiguration
    {
        private BaseConfig m_config;
        private string m_configFile;

        public clsConfiguration(string appName)
            : this(appName, null)
        {
        }

        public clsConfiguration(string appName, string documentName)
        {
            AppName = string.IsNullOrEmpty(appName) ? clsCore.RunningAppName : appName;
            AppNameGlobal = AppName;
            DocumentName = string.IsNullOrEmpty(documentName) ? AppName : documentName;
        }

        private string AppName { get; set; }

        /// <summary>Name of the folder the document lives in.</summary>
        public string AppNameGlobal { get; set; }

        private string DocumentName { get; set; }

        private string FileName
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), AppNameGlobal ?? AppName, DocumentName + ".xml"); }
        }

        /// <summary>Opens the document, or starts an empty one when the file doesn't exist yet.</summary>
        public void CreateDocument()
        {
            m_configFile = FileName;
            m_config = new BaseConfig(AppName, Path.GetFileName(m_configFile), Path.GetDirectoryName(m_configFile));
        }

        private BaseConfig Document
        {
            get
            {
                if (m_config == null || m_configFile != FileName) CreateDocument();
                return m_config;
            }
        }

        public bool GetBool(string section, string key, bool defaultValue)
        {
            return Document.GetFirstBool(section, key, defaultValue);
        }

        internal int GetInt(string section, string key, int defaultValue)
        {
            return Document.GetFirstInt(section, key, defaultValue);
        }

        public void Set(string section, string key, object value)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FileName));
            Document.Set(section, key, ConfigControl.Write, value);
        }
    }
}
