using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Database;

namespace TORLATIX.WinCan
{
    /// <summary>
    /// Data of the system database kept in memory: the table directory with its fields and
    /// references, and the standards (catalogs and templates of a country) offered for new projects.
    /// </summary>
    public class SystemCache : TableCache
    {
        private static readonly Dictionary<SystemDatabase, SystemCache> s_all = new Dictionary<SystemDatabase, SystemCache>();

        private Dictionary<string, TableFields> m_tableFields;
        private List<ReferencedTable> m_references;
        private List<Standard> m_standards;
        private List<CatalogTemplateRelation> m_relations;

        public SystemCache(SystemDatabase systemDatabase)
        {
            SystemDatabase = systemDatabase;
        }

        public SystemDatabase SystemDatabase { get; }

        protected override DbConnection Connection => SystemDatabase?.Connector?.Connection;

        /// <summary>The cache of each system database (made on first use).</summary>
        public static Registry All { get; } = new Registry();

        public class Registry
        {
            public SystemCache this[SystemDatabase db]
            {
                get
                {
                    if (db == null) return null;
                    SystemCache cache;
                    lock (s_all) if (s_all.TryGetValue(db, out cache)) return cache;
                    cache = new SystemCache(db);
                    cache.Fill();
                    return cache;
                }
            }
        }

        /// <summary>The cache of the system database in use.</summary>
        public static SystemCache Current => All[Common.Application.Environment.SystemDatabase];

        /// <summary>Makes this the cache of its system database and drops what was derived before.</summary>
        public void Fill()
        {
            m_tableFields = null;
            m_references = null;
            m_standards = null;
            m_relations = null;
            if (SystemDatabase != null) lock (s_all) s_all[SystemDatabase] = this;
        }

        /// <summary>Key of a table in the table directory; empty when it is not listed.</summary>
        public Guid GetTablePk(TableDef table)
        {
            TableFields t;
            return AllTableFields.TryGetValue(table.ToString(), out t) ? t.TablePk : Guid.Empty;
        }

        /// <summary>Every table of the table directory by its key.</summary>
        public Dictionary<string, TableFields> AllTableFields
        {
            get
            {
                if (m_tableFields == null)
                {
                    Dictionary<string, TableFields> all = new Dictionary<string, TableFields>(StringComparer.OrdinalIgnoreCase);
                    if (SystemDatabase != null)
                    {
                        List<VXCOLUMN> columns = SystemDatabase.Entity.VXCOLUMN.ToList();
                        foreach (TABLEDIR t in SystemDatabase.Entity.TABLEDIR.ToList())
                            if (!string.IsNullOrEmpty(t.TDIR_Key) && !all.ContainsKey(t.TDIR_Key))
                                all[t.TDIR_Key] = new TableFields(t.TDIR_PK, t.TDIR_Key, columns.Where(c => c.VX_Table_FK == t.TDIR_PK).Select(c => c.VX_Column).ToList());
                    }
                    m_tableFields = all;
                }
                return m_tableFields;
            }
        }

        /// <summary>Foreign key columns (…_FK, …_REF) and the tables they refer to (named in the column: INS_Section_FK → SECTION).</summary>
        public List<ReferencedTable> ReferencedTables
        {
            get
            {
                if (m_references == null)
                {
                    List<ReferencedTable> refs = new List<ReferencedTable>();
                    foreach (TableFields table in AllTableFields.Values)
                        foreach (string column in table.Fields)
                        {
                            string[] parts = column.Split('_');
                            if (parts.Length < 3 || (parts[parts.Length - 1] != "FK" && parts[parts.Length - 1] != "REF")) continue;
                            TableFields parent;
                            if (AllTableFields.TryGetValue(parts[parts.Length - 2], out parent)) refs.Add(new ReferencedTable(table.TablePk, column, parent));
                        }
                    m_references = refs;
                }
                return m_references;
            }
        }

        /// <summary>The standards: catalogs of the catalog directory grouped by base type, country and custom type.</summary>
        public List<Standard> Standards
        {
            get
            {
                if (m_standards == null) Derive();
                return m_standards;
            }
        }

        /// <summary>Which template belongs to which catalog, with the catalog's country and language.</summary>
        public List<CatalogTemplateRelation> CatalogTemplateRelations
        {
            get
            {
                if (m_relations == null) Derive();
                return m_relations;
            }
        }

        private void Derive()
        {
            List<Standard> standards = new List<Standard>();
            List<CatalogTemplateRelation> relations = new List<CatalogTemplateRelation>();
            DataTable catalogs = GetDataTable("CATDIR");
            List<SYSTPL> templates = SystemDatabase == null ? new List<SYSTPL>() : SystemDatabase.Entity.SYSTPL.ToList();
            foreach (DataRow row in catalogs.Rows)
            {
                Guid pk = Field<Guid>(row, "CDIR_PK");
                string baseType = Field<string>(row, "CDIR_BaseType") ?? "";
                string country = Field<string>(row, "CDIR_Country") ?? "";
                string custom = Field<string>(row, "CDIR_CustomType") ?? "";
                string language = Field<string>(row, "CDIR_Language") ?? "";
                string objectType = (Field<string>(row, "CDIR_ObjectType") ?? "").ToUpperInvariant();
                string key = string.Join("_", new[] { baseType, country, custom }.Where(s => s.Length > 0));
                if (key.Length == 0) key = Field<string>(row, "CDIR_Key") ?? pk.ToString();

                Standard std = standards.FirstOrDefault(s => s.Key == key);
                if (std == null)
                {
                    std = new Standard { Pk = CommonKey(key), Key = key, BaseType = baseType, Country = country, CustomType = custom };
                    standards.Add(std);
                }
                List<Guid> tpls = templates.Where(t => t.TPL_Catalog_REF == pk).Select(t => t.TPL_PK).ToList();
                if (objectType.StartsWith("LAT")) { std.LateralCatalogPk = pk; std.LateralTemplates.AddRange(tpls); }
                else if (objectType.StartsWith("NOD") || objectType.StartsWith("MAN")) { std.ManholeCatalogPk = pk; std.ManholeTemplates.AddRange(tpls); }
                else
                {
                    std.SectionCatalogPk = pk;
                    if (std.TemplatePk == Guid.Empty && tpls.Count > 0) std.TemplatePk = tpls[0];
                }
                foreach (Guid tpl in tpls)
                    relations.Add(new CatalogTemplateRelation { CatalogPk = pk, TemplatePk = tpl, Country = country, LANGUAGE = language, Standard = std });
            }
            m_standards = standards;
            m_relations = relations;
        }

        private static Guid CommonKey(string key) => TORLATIX.WinCan.Common.NameGuid("STANDARD:" + key);

        /// <summary>A table of the table directory and its fields.</summary>
        public class TableFields
        {
            public TableFields(Guid tablePk, string name, List<string> fields)
            {
                TablePk = tablePk;
                Name = name;
                Fields = fields;
            }

            public Guid TablePk { get; }
            public string Name { get; }
            public List<string> Fields { get; }
        }

        /// <summary>A foreign key column and the table it refers to.</summary>
        public class ReferencedTable
        {
            public ReferencedTable(Guid? refTablePk, string refField, TableFields parentTable)
            {
                RefTablePk = refTablePk;
                RefField = refField;
                ParentTable = parentTable;
            }

            public Guid? RefTablePk { get; }
            public string RefField { get; }
            public TableFields ParentTable { get; }
        }

        /// <summary>A standard: the section, lateral and manhole catalogs of a country and their templates.</summary>
        public class Standard
        {
            public Guid Pk { get; set; }
            public string Key { get; set; }
            public string BaseType { get; set; }
            public string Country { get; set; }
            public string CustomType { get; set; }
            public Guid SectionCatalogPk { get; set; }
            public Guid LateralCatalogPk { get; set; }
            public Guid ManholeCatalogPk { get; set; }
            /// <summary>The standard's section template (the first template of its section catalog).</summary>
            public Guid TemplatePk { get; set; }
            public List<Guid> LateralTemplates { get; } = new List<Guid>();
            public List<Guid> ManholeTemplates { get; } = new List<Guid>();

            public override string ToString() => Key;
        }

        /// <summary>A template made for a catalog.</summary>
        public class CatalogTemplateRelation
        {
            public Guid CatalogPk { get; set; }
            public Guid TemplatePk { get; set; }
            public string Country { get; set; }
            public string COUNTRY => Country;
            public string LANGUAGE { get; set; }
            /// <summary>The standard the catalog belongs to.</summary>
            public Standard Standard { get; set; }
        }

        /// <summary>Where the project wizard finds the project it presets.</summary>
        public class SystemCacheProvider
        {
            public static SystemCacheProvider Default { get; } = new SystemCacheProvider();

            public WCProject wcProject => WCProject.CurrentProject;
        }
    }
}
