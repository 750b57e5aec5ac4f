namespace TORLATIX.WinCan.DataExchange.DbToXml
{
    /// <summary>The city-database modules that can be switched off: their names as listed in Settings.DisabledModules.</summary>
    public static class CD_ModuleID
    {
        public const string CD_AssetManagmenet = "CD_AssetManagmenet";
        public const string CD_ReinspectionManagmenet = "CD_ReinspectionManagmenet";
    }
}
