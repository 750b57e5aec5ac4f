namespace TORLATIX.WinCan
{
    public static partial class Common
    {
        /// <summary>The switches of the program's command line, as parsed by TORLATIX.Core.Core.CommandLine.Process.</summary>
        public static class CommandLine
        {
            /// <summary>Products folder used under a debugger instead of the executable's folder.</summary>
            public static string DebugProductsRoot => TORLATIX.Core.Core.CommandLine.DebugProductsRoot;

            /// <summary>Check the database scripts at start.</summary>
            public static bool MaintScripts => TORLATIX.Core.Core.CommandLine.MaintScripts;

            /// <summary>Open the master-data maintenance dialog at start.</summary>
            public static bool MaintMode => TORLATIX.Core.Core.CommandLine.MaintMode;
        }
    }
}
