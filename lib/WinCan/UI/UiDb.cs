using System.Data;

namespace TORLATIX.WinCan.UI
{
    /// <summary>Reaches the ADO.NET connection behind a database object of TORLATIX.WinCan.Database.</summary>
    internal static class UiDb
    {
        public static IDbConnection Connection(TORLATIX.WinCan.Database.Database db)
        {
            if (db == null || db.Connector == null) return null;
            return db.Connector.Connection;
        }
    }
}
