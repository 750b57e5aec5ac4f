using System;

namespace TORLATIX.Data
{
    /// <summary>Kind of database server behind a connection. Synonyms name the same engine and share a value.</summary>
    public enum DatabaseType
    {
        Unknown = 0,
        SqlServer = 1, SQLServer = 1, MsSql = 1, SqlServer2005 = 1,
        SqlServerCe4 = 2, SQLCE = 2, SqlCompact = 2, SqlServerCompact40 = 2, SqlServerCE40 = 2, SQLServerCE4 = 2,
        MicrosoftSqlServerCompact = 2, MicrosoftSqlServerCompactEdition35 = 2, StandAloneWinCan = 2,
        AccessDb = 3, Access = 3, MsAccess2007 = 3,
        MySqlServer = 4, MySql = 4,
        Oracle = 5,
        SQLite = 6,
        DataServices = 7,
        File = 8,
    }

    /// <summary>How a connection logs in to its server.</summary>
    public enum AuthenticationType
    {
        Integrated = 0, Windows = 0,
        Server = 1,
    }

    /// <summary>Outcome of DataConnector.TryConnect. Every name of success is one value.</summary>
    public enum CheckStateType
    {
        Success = 0, SUCCESSFUL = 0, ServerFound = 0, Positive = 0, AccessOK = 0, Ready = 0, IS_DATA_SOURCE_AVAILABLE = 0,
        NotFound = 1,
        Failed = 2,
    }

    /// <summary>What TryConnect does when the database file is missing.</summary>
    public enum CreateOnMissing
    {
        Never = 0,
        Always = 1,
    }

    /// <summary>Provider names of connection strings to other database formats.</summary>
    public static class DataConversion
    {
        public const string CN_ACCESS_2002_DESIGNATOR = "Microsoft.Jet.OLEDB.4.0";
        public const string CN_ACCESS_ACE140_DESIGNATOR = "Microsoft.ACE.OLEDB.14.0";
    }

    /// <summary>One entry listed by DataConnector.BrowseVersion (a version row: its text and its MD5 key).</summary>
    public class BrowserItem
    {
        public BrowserItem(string itemName, Guid? itemGuid)
        {
            ItemName = itemName;
            ItemGuid = itemGuid;
        }

        public string ItemName { get; set; }
        public Guid? ItemGuid { get; set; }

        public override string ToString() { return ItemName; }
    }
}
