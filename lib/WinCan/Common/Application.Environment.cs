using System.IO;

namespace TORLATIX.WinCan
{
    public static partial class Common
    {
        public static partial class Application
        {
            /// <summary>
            /// Folders and open databases of the running program. Program folders (scripts, schemas,
            /// resources, modules, updates) lie under the program root; everything written at run time
            /// under the data root. Set* take a folder name below its root (or a full path).
            /// </summary>
            public static partial class Environment
            {
                private static string s_programRoot;
                private static string s_dataRoot;
                private static string s_projectRoot = "PROJECTS";
                private static string s_metaResources = "METAS", s_module = "MODULES", s_backup = "BACKUP", s_catalog = "CATALOG";
                private static string s_dataExchange = "DATA_EXCHANGE", s_meta = "META", s_master = "MASTER", s_config = "CONFIG";
                private static string s_memo = "MEMO", s_resources = "RESOURCES", s_schema = "SCHEMAS", s_script = "SCRIPTS";
                private static string s_export = "EXPORT", s_import = "IMPORT", s_update = "UPDATE", s_command = "COMMAND";
                private static string s_protocol = "PROTOCOL", s_reports = "REPORTS", s_images = "IMAGES", s_logo = "LOGOS";
                private static string s_mapping = "MAPPINGS", s_mediaDistribution = "MEDIA_DISTRIBUTIONS";

                /// <summary>Object classes of the naming rules (as NamingConvention.NamingObject gives them).</summary>
            public const string Class_Project = "PROJECT";
            public const string Class_Section = "SECTION";
            public const string Class_Node = "LATERAL";
            public const string Class_InspectionUnit = "NODE";
            public const string Class_Other = "META";

            /// <summary>Name part replaced by the file name of the object's media.</summary>
            public const string Field_Filename = "[FILENAME]";

            /// <summary>Name part replaced by the direction mark of an object recorded against the flow.</summary>
            public const string Field_Flipped = "[FLIPPED]";

            /// <summary>Filter entry of file dialogs that lists every file.</summary>
                public const string AllFilesFilterText = "All files (*.*)|*.*";

                public static string ProgramRoot => s_programRoot ?? Application.Directory;

                /// <summary>Root of all data written at run time; defaults to a folder under the user's application data. Its first use puts there what the program ships (the default validation definition).</summary>
                public static string DataRoot
                {
                    get
                    {
                        string root = s_dataRoot ?? Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), Application.Name ?? "VX");
                        if (root != s_shipped) { s_shipped = root; DataValidator.WCBased.Definition.ShipDefault(root); }
                        return root;
                    }
                }
                private static string s_shipped;

                public static void SetProgramRoot(string path) { s_programRoot = path; }
                /// <summary>
                /// Sets the data root; it gets what an installation ships there: the thematic-map tables folder and the list of
                /// products and features a licence names (KeyRights.cfs, empty: no licence is had here), and the program's CONFIG files it lacks.
                /// </summary>
                public static void SetDataRoot(string path)
                {
                    s_dataRoot = path;
                    System.IO.Directory.CreateDirectory(Path.Combine(path, "Classification", "ThematicMaps"));
                    string rights = Path.Combine(ConfigPath, "KeyRights.cfs");
                    System.IO.Directory.CreateDirectory(ConfigPath);
                    if (!File.Exists(rights)) File.WriteAllText(rights, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<KeyRights />\r\n");
                    // and what the program ships in its own CONFIG folder (the manhole presets), where it is missing or
                    // empty (as the presets reader takes an empty file)
                    string shipped = Program(s_config);
                    if (System.IO.Directory.Exists(shipped))
                        foreach (string file in System.IO.Directory.GetFiles(shipped, "*", SearchOption.AllDirectories))
                        {
                            string to = Path.Combine(ConfigPath, file.Substring(shipped.Length + 1));
                            System.IO.Directory.CreateDirectory(Path.GetDirectoryName(to));
                            if (!File.Exists(to) || new FileInfo(to).Length == 0) File.Copy(file, to, true);
                        }
                }

                public static string ProjectRoot
                {
                    get { return Data(s_projectRoot); }
                    set { s_projectRoot = value; }
                }

                public static string CatalogPath => Data(s_catalog);
                public static string MasterPath => Data(s_master);
                public static string ConfigPath => Data(s_config);
                public static string MemoPath => Data(s_memo);
                public static string ResourcesPath => Program(s_resources);
                public static string SchemaPath => Program(s_schema);
                public static string ScriptPath => Program(s_script);
                public static string ImportPath => Data(s_import);
                public static string UpdatePath => Program(s_update);
                public static string ProtocolPath => System.IO.Directory.CreateDirectory(Data(s_protocol)).FullName;

                /// <summary>Folder offered first by file dialogs that read input.</summary>
                public static string DefaultInputPath => ImportPath;

                /// <summary>Folder of property (settings) files.</summary>
                public static string PropertyPath => ConfigPath;

                public static void SetProjectRoot(string name) { s_projectRoot = name; }
                public static void SetMetaResourcesPath(string name) { s_metaResources = name; }
                public static void SetModulePath(string name) { s_module = name; }
                public static void SetBackupPath(string name) { s_backup = name; }
                public static void SetCatalogPath(string name) { s_catalog = name; }
                public static void SetDataExchangePath(string name) { s_dataExchange = name; }
                public static void SetMetaPath(string name) { s_meta = name; }
                public static void SetMasterPath(string name) { s_master = name; }
                public static void SetConfigPath(string name) { s_config = name; }
                public static void SetMemoPath(string name) { s_memo = name; }
                public static void SetResourcesPath(string name) { s_resources = name; }
                public static void SetSchemaPath(string name) { s_schema = name; }
                public static void SetScriptPath(string name) { s_script = name; }
                public static void SetExportPath(string name) { s_export = name; }
                public static void SetImportPath(string name) { s_import = name; }
                public static void SetUpdatePath(string name) { s_update = name; }
                public static void SetCommandPath(string name) { s_command = name; }
                public static void SetProtocolPath(string name) { s_protocol = name; }
                public static void SetReportsPath(string name) { s_reports = name; }
                public static void SetImagesPath(string name) { s_images = name; }
                public static void SetLogoPath(string name) { s_logo = name; }
                public static void SetMappingPath(string name) { s_mapping = name; }
                public static void SetMediaDistributionPath(string name) { s_mediaDistribution = name; }

                private static string Data(string name) => Path.Combine(DataRoot, name ?? string.Empty);
                private static string Program(string name) => Path.Combine(ProgramRoot, name ?? string.Empty);
            }
        }
    }
}
