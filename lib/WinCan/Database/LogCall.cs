namespace TORLATIX.WinCan.Database
{
    /// <summary>
    /// Requests handed to Database.OnDispatcher. A request names its group first (CREATE_DATABASE, BUILD_DATABASE,
    /// APPLY_USER_TEMPLATE): the dispatcher picks the group by that prefix, then the step by the whole name.
    /// </summary>
    public static class LogCall
    {
        // the program's maintenance start asks for it as "CheckScripts" (Shared.Maintenance): write the master's schemas and scripts
        public const string CREATE_DATABASE = "CheckScripts";
        public const string CREATE_VERSION_DATABASE = CREATE_DATABASE;
        public const string CREATE_VERSION_DATABASE_INTERACTIVE = CREATE_DATABASE + ".INTERACTIVE";

        public const string BUILD_DATABASE = "BUILD_DATABASE";
        public const string BUILD_VERSION_DATABASE = BUILD_DATABASE + ".VERSION";
        public const string INITIALIZE_DATABASE = BUILD_DATABASE + ".INITIALIZE";
        public const string CREATE_VERSION_NUMBER = BUILD_DATABASE + ".VERSION_NUMBER";
        public const string CLEAN_UP_MARKED = BUILD_DATABASE + ".CLEAN_UP_MARKED";

        public const string APPLY_USER_TEMPLATE = "APPLY_USER_TEMPLATE";
    }
}
