/*
 * Holds the main window's command keys as string constants whose values equal their own
 * identifiers. Because they are const, each value is compiled into the code that uses it, so a
 * changed value reaches other assemblies only when they are rebuilt.
 */
namespace TORLATIX.WinCan
{
    /// <summary>Keys of the main window's commands (ribbon tools, module modes).</summary>
    public static class CommandConstants
    {
        public const string CMD_CONFIG_REPORTING = "CMD_CONFIG_REPORTING";
        public const string CMD_DATABASE_WINCANMAP = "CMD_DATABASE_WINCANMAP";
        public const string CMD_DATA_ADMINSTRATOR = "CMD_DATA_ADMINSTRATOR";
        public const string CMD_DATA_PROJECTPROPERTIES = "CMD_DATA_PROJECTPROPERTIES";
        public const string CMD_MAIN_PRINT = "CMD_MAIN_PRINT";
        public const string CMD_MAIN_PRINTPREVIEW = "CMD_MAIN_PRINTPREVIEW";
        public const string CMD_MASTER_ADMINSTRATOR = "CMD_MASTER_ADMINSTRATOR";
        public const string CMD_SETTINGS = "CMD_SETTINGS";
        public const string CMD_TOOLS_EPCOPY = "CMD_TOOLS_EPCOPY";
    }
}
