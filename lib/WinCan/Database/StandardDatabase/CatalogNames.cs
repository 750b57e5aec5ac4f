namespace TORLATIX.WinCan.Database.StandardDatabase
{
    /// <summary>Type, status and memo texts of the catalog editor's protocol entries.</summary>
    public static class ProtocolLog
    {
        public const string ProtocolActForward = "ProtocolActForward";
        public const string ProtocolTypeCrystal = "ProtocolTypeCrystal";
        public const string ProtocolTypeWarning = "ProtocolTypeWarning";
        public const string LogCatalogs = "LogCatalogs";
    }

    /// <summary>Column names of the catalog table.</summary>
    public static class tableCATALOG
    {
        public static class COLUMNNAME
        {
            public const string CATALOGSTYLE = "CDIR_MaskStyle";
            public const string CLIENTPATH = "CDIR_Path";
        }
    }

    /// <summary>Column names of the catalog profile table.</summary>
    public static class tableCATALOGPROFILE
    {
        public static class COLUMNNAME
        {
            public const string OBSERVATIONDATE = "PRO_Date";
        }
    }
}
