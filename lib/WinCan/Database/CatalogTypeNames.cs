namespace TORLATIX.WinCan.Database
{
    /// <summary>Groups of the system database's type lists (SystemDatabase.CreateTypeSource).</summary>
    public static class DBTYPE
    {
        public const string FrmBild = "FrmBild";
        public const string Style = "Style";
    }

    /// <summary>Columns every base-data row of a catalog carries.</summary>
    public static class BaseData
    {
        public const string COLUMN_NAME_BASE_DATA_GUID = "BASE_DATA_GUID";
        public const string COLUMN_NAME_BASE_DATA_PENDING = "BASE_DATA_PENDING";
        public const string COLUMN_NAME_BASE_DATA_PENDING_BY = "BASE_DATA_PENDING_BY";
    }
}
