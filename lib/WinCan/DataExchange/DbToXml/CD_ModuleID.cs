namespace TORLATIX.WinCan.DataExchange.DbToXml
{
    /// <summary>The city-database modules that can be switched off (Settings.DisabledModules).</summary>
    public enum CD_ModuleID { CD_AssetManagmenet, CD_ReinspectionManagmenet }
}
