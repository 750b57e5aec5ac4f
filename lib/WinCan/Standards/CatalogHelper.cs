using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Standards
{
    /// <summary>
    /// A catalog loaded for entering observations: the catalog and its op codes (the codes an
    /// observation can take), kept once per catalog key.
    /// </summary>
    public class CatalogHelper
    {
        /// <summary>The loaded catalogs by catalog key.</summary>
        public static Dictionary<Guid, CatalogHelper> LoadedCatalogs { get; } = new Dictionary<Guid, CatalogHelper>();

        private readonly List<OpCode> m_opCodes = new List<OpCode>();

        public CatalogHelper(Catalog catalog)
            : this(catalog, false)
        {
        }

        /// <summary>Loads the catalog's op codes (on a worker thread when backgroundLoad; IsReady tells when done) and registers the helper.</summary>
        public CatalogHelper(Catalog catalog, bool backgroundLoad)
        {
            Catalog = catalog;
            if (catalog != null && catalog.PrimaryKey != Guid.Empty)
                lock (LoadedCatalogs) LoadedCatalogs[catalog.PrimaryKey] = this;
            if (backgroundLoad)
            {
                System.Threading.ThreadPool.QueueUserWorkItem(_ => { try { LoadOpCodes(); } finally { IsReady = true; } });
            }
            else
            {
                LoadOpCodes();
                IsReady = true;
            }
        }

        /// <summary>The catalog of that key (text of a Guid) from the open catalog database; the folders are where catalog files and memos lie.</summary>
        public CatalogHelper(string catalogId, string catalogPath, string schemaPath, string memoPath, bool backgroundLoad)
            : this(FindCatalog(catalogId), backgroundLoad)
        {
            CatalogPath = catalogPath;
            SchemaPath = schemaPath;
            MemoPath = memoPath;
        }

        public string CatalogPath { get; }
        public string SchemaPath { get; }
        public string MemoPath { get; }

        private static Catalog FindCatalog(string catalogId)
        {
            Guid pk;
            TORLATIX.WinCan.Database.CatalogDatabase db = Common.Application.Environment.CatalogDatabase;
            if (db == null || !Guid.TryParse(catalogId, out pk)) return null;
            CATALOG record = db.Entity.CATALOG.Where(c => c.CTL_PK == pk).FirstOrDefault();
            return record == null ? null : new Catalog(db, record);
        }

        public Catalog Catalog { get; }

        /// <summary>The catalog record (null when the catalog was not found).</summary>
        public CATALOG Data => Catalog?.Data;

        /// <summary>True once the op codes are loaded.</summary>
        private volatile bool m_ready;

        public bool IsReady { get { return m_ready; } private set { m_ready = value; } }

        public List<OpCode> OpCodes => m_opCodes;

        /// <summary>
        /// The helper of a catalog, loaded from the catalog database on first use; null when no
        /// catalog database is open or it has no such catalog.
        /// </summary>
        public static CatalogHelper GetCatalogHelper(Guid catalogPk)
        {
            CatalogHelper helper;
            lock (LoadedCatalogs)
            {
                if (LoadedCatalogs.TryGetValue(catalogPk, out helper)) return helper;
            }
            TORLATIX.WinCan.Database.CatalogDatabase db = Common.Application.Environment.CatalogDatabase;
            CATALOG record = db?.Entity.CATALOG.Where(c => c.CTL_PK == catalogPk).FirstOrDefault();
            if (record == null) return null;
            return new CatalogHelper(new Catalog(db, record));
        }

        public List<OpCode> OpCodes_FindAll(Predicate<OpCode> match) => m_opCodes.FindAll(match);

        /// <summary>The op code of that code (case-insensitive), null when the catalog has none.</summary>
        public OpCode GetOpCode(string code)
        {
            if (string.IsNullOrEmpty(code)) return null;
            return m_opCodes.FirstOrDefault(o => string.Equals(o.Code, code.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Columns an external measuring program fills, by its names; none unless the catalog defines them.</summary>
        public List<MiraculIXMapping> GetMiraculIXMappingAll() => new List<MiraculIXMapping>();

        /// <summary>The op codes: every base code of the catalog database with its text.</summary>
        private void LoadOpCodes()
        {
            if (Catalog?.Database == null) return;
            foreach (BASECODE bc in Catalog.Database.Entity.BASECODE.ToList())
            {
                string code = Convert.ToString(bc.GetValue("BC_Code"), CultureInfo.InvariantCulture);
                if (string.IsNullOrEmpty(code)) continue;
                m_opCodes.Add(new OpCode(bc.BC_PK, code, Convert.ToString(bc.GetValue("BC_Text"), CultureInfo.InvariantCulture) ?? "", 2));
            }
            m_opCodes.Sort((a, b) => string.Compare(a.Code, b.Code, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>A code an observation can take.</summary>
        public class OpCode
        {
            public OpCode(Guid pk, string code, string text, int level = 0)
            {
                Pk = pk;
                Code = code;
                Text = text;
                Level = level;
            }

            /// <summary>Depth of the code in the catalog (class 1, base code 2, characterisations 3 and below).</summary>
            public int Level { get; }

            public Guid Pk { get; }
            public string Code { get; }
            public string Text { get; }

            /// <summary>The columns of the code search list: the code's key, the code and its text.</summary>
            public Guid IdOpCode => Pk;
            public string Element => Code;
            public string Description => Text;

            /// <summary>Parameters of the code.</summary>
            public List<Param> Parameters { get; } = new List<Param>();

            public override string ToString() => Code + " " + Text;
        }

        /// <summary>A column filled by an external measuring program.</summary>
        public class MiraculIXMapping
        {
            public string ColumnId { get; set; }
            public Guid ColPK { get; set; }
            public string Name { get; set; }
            public string Scope { get; set; }
        }
    }
}
