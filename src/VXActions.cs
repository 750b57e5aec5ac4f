namespace TORLATIX.App.WinCan
{
    /// Keys of the main window's ribbon tools that MainForm handles by name.
    public static class VXActions
    {
        public const string ApplyFilter = "ApplyFilter";
        public const string ApplyFilterToMasterData = "ApplyFilterToMasterData";
        public const string AvailableUserDefindedFilters = "AvailableUserDefindedFilters";
        public const string FilterValues = "FilterValues";
        public const string NameOfUserDefinedFilter = "NameOfUserDefinedFilter";
        public const string EditUserFilter = "EditUserFilter";
        // The layout tools of the Edit Windows tab (InitializeMenuViews) and the Layout group.
        public const string FontName = "cboFontname";
        public const string FontSize = "cboFontsize";
        public const string Theme = "cboPrfl";
        public const string ButtonSaveProfile = "SaveProfile";
        public const string ButtonActivateProfile = "ResetProfile";
    }

    /// Keys of the module-bar groups whose items MainForm handles.
    public static class ExplorerBarActions
    {
        public const string Projects = "ProjectGroup";
        public const string LastProjects = "MapExplorerGroup";
        public const string GoToVX = "EXPLORER";
    }
}
