using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Standards
{
    /// <summary>How construction behaves under load (catalog and list items).</summary>
    public enum ConstructionType
    {
        NotDefined = 0,
        Rigid = 1,
        Flexible = 2,
        DIN_1986_Sanierung = 3,
        Unknown_09 = 9
    }

    /// <summary>Order in which codes of a catalog are listed.</summary>
    public enum CatalogSortOrder
    {
        BY_CODE = 0,
        Code = BY_CODE,
        BY_SORTORDER = 1
    }

    /// <summary>Names of the catalog tables' key columns and of the SQLite store.</summary>
    public static class CONST
    {
        public const string STR_SQLITE = "SQLITE";
        public const string CAT_PK_CatalogID = "CDIR_PK";
        public const string CAT_CAT_BaseType = "CAT_CAT_BaseType";
        public const string CAT_CAT_SpecType = "CAT_CAT_SpecType";
        public const string CAT_CAT_Country = "CAT_CAT_Country";
        public const string CAT_CAT_Language = "CAT_CAT_Language";
        public const string CAT_CAT_Object = "CAT_CAT_Object";
    }

    /// <summary>
    /// An observation catalog (standard) of the catalog database: its identity (base type,
    /// country, language, object type), style flags and parts. Columns the record does not
    /// carry read as empty.
    /// </summary>
    public partial class Catalog : BaseObjects
    {
        public Catalog(TORLATIX.WinCan.Database.Database db, CATALOG record)
            : base(db, record)
        {
        }

        /// <summary>An empty catalog (filled by the catalog editor).</summary>
        public Catalog()
            : base(null, new CATALOG())
        {
        }

        /// <summary>The profiles of the catalog: its start profile (the catalog's own format).</summary>
        public CatalogProfile[] Profiles() => new[] { StartProfile() };

        /// <summary>The profile a new inspection starts with.</summary>
        public CatalogProfile StartProfile() => new CatalogProfile(this, Key ?? "", Text("CTL_Format") ?? "");

        /// <summary>The code classes of the catalog, sorted as asked.</summary>
        public CodeClass[] CodeClasses(bool includeHidden, CatalogSortOrder order)
        {
            if (Database == null) return new CodeClass[0];
            List<CodeClass> list = Database.Entity.CLASS.ToList().Select(c => new CodeClass(Database, c)).ToList();
            return list.OrderBy(c => Convert.ToString(c["CLASS_Key"], CultureInfo.InvariantCulture), StringComparer.OrdinalIgnoreCase).ToArray();
        }

        /// <summary>The base code of that code (case-insensitive), null when the catalog has none.</summary>
        public BaseCode BaseCodeByCode(string code)
        {
            if (Database == null || string.IsNullOrEmpty(code)) return null;
            BASECODE bc = Database.Entity.BASECODE.ToList().FirstOrDefault(b => string.Equals(Convert.ToString(b.GetValue("BC_Code")), code.Trim(), StringComparison.OrdinalIgnoreCase));
            return bc == null ? null : new BaseCode(Database, bc);
        }

        /// <summary>The characterisation of that code (case-insensitive), null when the catalog has none.</summary>
        public CharExt CharExtByCode(string code)
        {
            if (Database == null || string.IsNullOrEmpty(code)) return null;
            CHAREXT ce = Database.Entity.CHAREXT.ToList().FirstOrDefault(c => string.Equals(Convert.ToString(c.GetValue("CE_Code")), code.Trim(), StringComparison.OrdinalIgnoreCase));
            return ce == null ? null : new CharExt(Database, ce);
        }

        /// <summary>
        /// The text of an observation: the text of its code (base code, else characterisation, else
        /// the code itself) followed by the observation's filled parameter values.
        /// </summary>
        public string GenerateObservationText(string opCode, object observation)
        {
            if (string.IsNullOrEmpty(opCode)) return "";
            string text = Convert.ToString(BaseCodeByCode(opCode)?["BC_Text"], CultureInfo.InvariantCulture);
            if (string.IsNullOrEmpty(text)) text = Convert.ToString(CharExtByCode(opCode)?["CE_Text"], CultureInfo.InvariantCulture);
            if (string.IsNullOrEmpty(text)) text = opCode;
            object record = observation is BaseObjects b ? b.Record : observation;
            if (record != null)
            {
                List<string> values = new List<string>();
                foreach (string column in new[] { "OBS_Q1_Value", "OBS_Q2_Value", "OBS_Q3_Value", "OBS_U1_Value", "OBS_U2_Value" })
                {
                    object v = record.GetType().GetProperty(column)?.GetValue(record, null);
                    if (v != null && Convert.ToString(v, CultureInfo.CurrentCulture).Length > 0) values.Add(Convert.ToString(v, CultureInfo.CurrentCulture));
                }
                if (values.Count > 0) text += ", " + string.Join(", ", values);
            }
            return text;
        }

        public CATALOG Data => (CATALOG)Record;

        public string Key => Text("CTL_Key");
        public string Name => Text("CTL_Name") ?? Key;
        public string Description => Text("CTL_Description");
        public string BaseType => Text("CTL_BaseType") ?? "";
        public string CustomType => Text("CTL_CustomType") ?? "";
        public string Country => Text("CTL_Country") ?? "";
        public string Language => Text("CTL_Language") ?? "";
        public string ObjectType => Text("CTL_ObjectType") ?? Data?.CTL_Scope ?? "";
        public string Standard => Text("CTL_Standard") ?? BaseType;

        /// <summary>Style flags of the catalog (see CatalogStyleFlags).</summary>
        public int Style => Convert.ToInt32(this["CTL_Style"] ?? 0, CultureInfo.InvariantCulture);

        private ConstructionType? m_construction;

        /// <summary>How the catalog's objects are built; set, it overrides the catalog's own value for this session.</summary>
        public ConstructionType Construction
        {
            get { return m_construction ?? (ConstructionType)Convert.ToInt32(this["CTL_Construction"] ?? 0, CultureInfo.InvariantCulture); }
            set { m_construction = value; }
        }

        private string Text(string column)
        {
            object v = Record == null ? null : this[column];
            return v == null ? null : Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        public override bool Equals(object obj)
        {
            Catalog other = obj as Catalog;
            return other != null && other.PrimaryKey == PrimaryKey;
        }

        public override int GetHashCode() => PrimaryKey.GetHashCode();
    }

    /// <summary>Version entry of a catalog: number, date and memo.</summary>
    public class CatalogVersion
    {
        public CatalogVersion(string version, DateTime? date, string memo)
        {
            Version = version;
            Date = date;
            Memo = memo;
        }

        public string Version { get; set; }
        public DateTime? Date { get; set; }
        public string Memo { get; set; }
    }

    /// <summary>A code class of a catalog as the observation entry shows it.</summary>
    public class CodeClass : Class
    {
        public CodeClass(TORLATIX.WinCan.Database.Database db, CLASS record)
            : base(db, record)
        {
        }
    }
}
