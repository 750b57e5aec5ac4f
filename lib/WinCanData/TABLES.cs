/*
 * Builds, once and on first use, the list of entity types of the EF model, each with a GUID
 * derived from an MD5 hash of its upper-cased name. The list is then cached in a static field and
 * returned on every later call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Data.Objects.DataClasses;

namespace TORLATIX.WinCanData
{
    /// <summary>The tables of the entity model, each with its fixed identifier.</summary>
    public static class TABLES
    {
        public class TableInfo
        {
            public string TableName { get; set; }
            public Guid VX_GUID { get; set; }
        }

        private static List<TableInfo> s_list;

        public static List<TableInfo> TABLEDIRList
        {
            get
            {
                if (s_list == null)
                {
                    // The types are those in the namespace of EntityContext's assembly that carry
                    // EdmEntityTypeAttribute, sorted by name.
                    s_list = typeof(TORLATIX.WinCan.Data.EF.EntityContext).Assembly.GetTypes()
                        .Where(t => t.Namespace == "TORLATIX.WinCan.Data.EF" && t.IsDefined(typeof(EdmEntityTypeAttribute), false))
                        .OrderBy(t => t.Name)
                        .Select(t => new TableInfo { TableName = t.Name, VX_GUID = NameGuid(t.Name) })
                        .ToList();
                }
                return s_list;
            }
        }

        /// <summary>The identifier of a table: derived from its name, so the same in every database.</summary>
        public static Guid NameGuid(string tableName)
        {
            // Upper-casing first gives names that differ only in case the same GUID. MD5 yields
            // exactly the 16 bytes that the Guid constructor needs.
            using (MD5 md5 = MD5.Create())
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(tableName.ToUpperInvariant())));
        }
    }
}
