namespace TORLATIX.Core.LOGIC
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// The folder layout of a project (V9): the project root with its database folder and the
    /// folders for media, reports and exchange files below it.
    /// </summary>
    public class V9FileStructure
    {
        public const string DATABASE_SUBFOLDER = "DB";
        public const string MISC_SUBFOLDER = "Misc";
        public const string REPORT_SUBFOLDER = "Report";
        public const string VIDEO_SUBFOLDER = "Video";
        public const string PICTURE_SUBFOLDER = "Picture";
        public const string SECTION_SUBFOLDER = "Sec";
        public const string NODE_SUBFOLDER = "Nod";
        public const string MODULES_SUBFOLDER = "Modules";
        public const string SCANEX_SUBFOLDER = "ScanEx";

        public V9FileStructure(string root)
        {
            Root = root ?? "";
        }

        public string Root { get; private set; }

        public string DatabasePath
        {
            get { return Path.Combine(Root, DATABASE_SUBFOLDER); }
        }

        public string MiscPath
        {
            get { return Path.Combine(Root, MISC_SUBFOLDER); }
        }

        public string MiscReportPath
        {
            get { return Path.Combine(MiscPath, REPORT_SUBFOLDER); }
        }

        public string VideoPath
        {
            get { return Path.Combine(Root, VIDEO_SUBFOLDER); }
        }

        public string PicturePath
        {
            get { return Path.Combine(Root, PICTURE_SUBFOLDER); }
        }

        /// <summary>Videos of section inspections.</summary>
        public string VideoSecPath
        {
            get { return Path.Combine(VideoPath, SECTION_SUBFOLDER); }
        }

        /// <summary>Videos of node (manhole) inspections.</summary>
        public string VideoNodPath
        {
            get { return Path.Combine(VideoPath, NODE_SUBFOLDER); }
        }

        /// <summary>Files of the scan explorer module.</summary>
        public string ModuleScanExPath
        {
            get { return Path.Combine(Root, MODULES_SUBFOLDER, SCANEX_SUBFOLDER); }
        }

        /// <summary>Creates every folder of the layout; false when one can't be made.</summary>
        public bool Create()
        {
            try
            {
                foreach (string dir in new[] { Root, DatabasePath, MiscPath, MiscReportPath, VideoPath, VideoSecPath, VideoNodPath, PicturePath, ModuleScanExPath })
                    Directory.CreateDirectory(dir);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>A name usable as folder and file name: characters not allowed in paths become '_'.</summary>
        public static string GetValidFolderAndFilename(string name)
        {
            if (string.IsNullOrEmpty(name)) return "";
            char[] invalid = Path.GetInvalidFileNameChars().Concat(new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }).ToArray();
            StringBuilder sb = new StringBuilder(name.Length);
            foreach (char c in name.Trim())
                sb.Append(invalid.Contains(c) || char.IsControl(c) ? '_' : c);
            return sb.ToString().TrimEnd('.', ' ');
        }
    }

    /// <summary>Where the program keeps its data (projects, catalogs, settings).</summary>
    public static class V9DataStructure
    {
        private static string m_rootFolder;

        /// <summary>The data root: TORLATIX_DATA from the environment, else a folder in the user's application data.</summary>
        public static string RootFolder
        {
            get
            {
                if (string.IsNullOrEmpty(m_rootFolder))
                {
                    string env = Environment.GetEnvironmentVariable("TORLATIX_DATA");
                    m_rootFolder = !string.IsNullOrEmpty(env)
                        ? env
                        : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TORLATIX", "DATA");
                }
                return m_rootFolder;
            }
            set { m_rootFolder = value; }
        }
    }
}
