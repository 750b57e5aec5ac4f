using System;

namespace TORLATIX.WinCan
{
    public static partial class Common
    {
        /// <summary>The running program: its name, ids, configuration, folders and the logged-in user.</summary>
        public static partial class Application
        {
            private static string s_name;
            private static string s_title;
            private static string s_version;
            private static string s_directory;

            /// <summary>Text stored as login password after a logout, so the next start does not log in again.</summary>
            public const string LOGOUT_PSEUDO_PASSWORD = "<LOGGED_OUT>";

            public static string Copyright { get; set; }

            public static string Name
            {
                get { return s_name ?? System.Windows.Forms.Application.ProductName; }
                set { s_name = value; }
            }

            /// <summary>Window and message box caption; the program name unless set.</summary>
            public static string Title
            {
                get { return s_title ?? Name; }
                set { s_title = value; }
            }

            public static string Version
            {
                get { return s_version ?? System.Windows.Forms.Application.ProductVersion; }
                set { s_version = value; }
            }

            /// <summary>Folder of the executable.</summary>
            public static string Directory
            {
                get { return s_directory ?? System.Windows.Forms.Application.StartupPath; }
                set { s_directory = value; }
            }

            public static string WorkstationName { get; set; } = System.Environment.MachineName;

            public static Guid ProgramID { get; set; }

            public static Guid WorkstationID { get; set; }

            public static string CountryType { get; set; }

            public static string LanguageType { get; set; }

            /// <summary>The document window the user works in.</summary>
            public static IDocument CurrentDocument { get; set; }

            /// <summary>Where settings shared by all workstations live (the system database once logged in).</summary>
            public static object GlobalConfig { get; set; }

            /// <summary>Stops rule machines registered on the application; this program registers none.</summary>
            public static void UnregisterAllRuleMachines()
            {
            }
        }
    }
}
