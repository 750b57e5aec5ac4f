using System;
using System.Collections.Generic;

namespace TORLATIX.WinCan.Data
{
    /// <summary>Schema families of the databases (script sets). Names of one family share a value.</summary>
    public enum WCSchemaType
    {
        ALL = 0,
        SYS = 1, WCSCHPRO = 1,
        USER = 2, User = 2,
        META = 3, WCSCHMETA = 3,
        CATALOG = 4,
        EXTBC = 5,
        CMN = 6,
        MDB = 7,
    }

    /// <summary>Facts about the schemas shipped with this library.</summary>
    public static class WinCanData
    {
        /// <summary>One shipped schema: its name, its family tag and the date of its last change.</summary>
        public class SchemaInfo
        {
            public string Name { get; set; }
            public string VER_Einordung { get; set; }
            public WCSchemaType Type { get; set; }
            public DateTime VER_Date { get; set; }
            public DateTime LastUpdate { get { return VER_Date; } }
        }

        public static class SCHEMAS
        {
            private static readonly DateTime Released = new DateTime(2026, 12, 1);

            public static readonly List<SchemaInfo> SCHEMAList = new List<SchemaInfo>
            {
                new SchemaInfo { Name = "WCSCHPRO", VER_Einordung = "WCSYS", Type = WCSchemaType.SYS, VER_Date = Released },
                new SchemaInfo { Name = "WCSCHUSR", VER_Einordung = "WCUSER", Type = WCSchemaType.USER, VER_Date = Released },
                new SchemaInfo { Name = "WCSCHMETA", VER_Einordung = "WCMETA", Type = WCSchemaType.META, VER_Date = Released },
                new SchemaInfo { Name = "WCSCHCAT", VER_Einordung = "WCCAT", Type = WCSchemaType.CATALOG, VER_Date = Released },
            };
        }
    }
}
