/*
 * Keeps one program-wide filter for the section and node lists. It holds a list of filter
 * definitions: the predefined ones from an XML resource embedded in the assembly, and user ones
 * from an XML file. It also holds the condition strings of the active filter. A filter is applied
 * by name through Apply, or through GetOptionsForFilter followed by UpdateFilter with the chosen
 * option. Both paths reach CreateFilter, which sets CurrentQuery (storing user queries) and builds
 * SectionConditions and NodeConditions with BuildConditions. Columns, options and meta lookups
 * need a data provider assigned first; without one, meta conditions match nothing.
 */
namespace TORLATIX.Core.VX.LOGIC.VXFilter
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Xml.Serialization;
    using TORLATIX.Core;
    using TORLATIX.Core.LOGIC;

    /// <summary>Which database a filter option query runs on: MW is the meta database.</summary>
    public enum VXFilterDatabaseType
    {
        USER,
        MW,
    }

    /// <summary>What the filter needs from the program: template columns, value lists and lookups.</summary>
    public interface IVXFilterDataProvider
    {
        List<VXFilterTemplateColumn> GetColumnsForTemplate(Guid template);
        Dictionary<string, string> GetColumnDataSource(string dataSourceName);
        List<string> GetAvaliableFilterOptions(string query, VXFilterDatabaseType databaseType);
        /// <summary>
        /// BuildConditions passes the meta table, the condition's column, the meta primary key, the
        /// value and the normalized operator, and quotes each key returned as a GUID literal.
        /// </summary>
        List<string> GetPKFromMeta(string tableName, string columnName, string primaryKey, string value, string @operator);
    }

    /// <summary>A column of the current template that conditions can name.</summary>
    public class VXFilterTemplateColumn
    {
        public string Caption { get; set; }
        public string Code { get; set; }
        public string DataSourceName { get; set; }
        public int Precision { get; set; }

        public override string ToString()
        {
            // Falls back to Code when Caption is null or empty.
            return string.IsNullOrEmpty(Caption) ? Code : Caption;
        }
    }

    /// <summary>The object list a condition narrows.</summary>
    public enum VXFilterTarget
    {
        Section,
        Node,
    }

    /// <summary>One condition: column, operator and value, on sections or nodes (or on a meta table).</summary>
    public class VXFilterCondition
    {
        /// <summary>
        /// A new condition compares for equality with an empty value, which Literal turns into ''.
        /// </summary>
        public VXFilterCondition()
        {
            Operator = "=";
            Value = "";
        }

        public VXFilterTarget Target { get; set; }
        public string Column { get; set; }
        public string Operator { get; set; }
        public string Value { get; set; }
        /// <summary>For a condition on the meta database: its table, primary key and the object column it points at.</summary>
        public string MetaTable { get; set; }
        public string MetaPrimaryKey { get; set; }
        public string MetaReference { get; set; }
        /// <summary>
        /// Derived from MetaTable alone, so it isn't written to the XML.
        /// </summary>
        [XmlIgnore]
        public bool IsMeta
        {
            get { return !string.IsNullOrEmpty(MetaTable); }
        }
    }

    /// <summary>A filter: its conditions, or (with OptionsQuery) a choice among the values a query hands back.</summary>
    public class VXFilterQueryDefinition
    {
        public VXFilterQueryDefinition()
        {
            // A fresh GUID text per new definition; Clone keeps the same id.
            QueryID = Guid.NewGuid().ToString();
            Name = "";
            Conditions = new List<VXFilterCondition>();
        }

        public string QueryID { get; set; }
        public string Name { get; set; }
        public bool Predefined { get; set; }
        public bool ShowInQAT { get; set; }
        public List<VXFilterCondition> Conditions { get; set; }
        /// <summary>Query whose rows are the options of this filter; the chosen option fills OptionColumn.</summary>
        public string OptionsQuery { get; set; }
        public VXFilterDatabaseType OptionsDatabase { get; set; }
        public string OptionColumn { get; set; }
        public VXFilterTarget OptionTarget { get; set; }

        public VXFilterQueryDefinition Clone()
        {
            // MemberwiseClone would share the Conditions list, so it is rebuilt with copied
            // conditions; UpdateFilter adds its option condition to the clone and leaves the
            // original's list unchanged.
            VXFilterQueryDefinition q = (VXFilterQueryDefinition)MemberwiseClone();
            q.Conditions = Conditions.Select(c => new VXFilterCondition
            {
                Target = c.Target, Column = c.Column, Operator = c.Operator, Value = c.Value,
                MetaTable = c.MetaTable, MetaPrimaryKey = c.MetaPrimaryKey, MetaReference = c.MetaReference,
            }).ToList();
            return q;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// The program-wide object filter. A created filter turns the conditions of its query into
    /// Entity SQL conditions on "it" that the section and node lists add to their queries.
    /// </summary>
    public class VXFilter
    {
        private static readonly VXFilter m_instance = new VXFilter();
        /// <summary>
        /// The only operators NormalizeOperator lets through; anything else becomes "=".
        /// </summary>
        private static readonly string[] Operators = { "=", "<>", "<", "<=", ">", ">=", "LIKE", "NOT LIKE", "IS NULL", "IS NOT NULL" };

        private IVXFilterDataProvider m_provider;
        private VXFilterQueryDefinition m_currentQuery;
        private readonly List<VXFilterQueryDefinition> m_queries = new List<VXFilterQueryDefinition>();
        /// <summary>
        /// Options from the last GetOptionsForFilter call; the option numbers UpdateFilter gets
        /// index into this list.
        /// </summary>
        private List<string> m_options = new List<string>();

        private VXFilter()
        {
            SectionConditions = "";
            SectionJoins = "";
            NodeConditions = "";
            NodeJoins = "";
        }

        public static VXFilter Instance
        {
            get { return m_instance; }
        }

        public bool HasDataProvider
        {
            get { return m_provider != null; }
        }

        public void AssignDataProvider(IVXFilterDataProvider provider)
        {
            m_provider = provider;
        }

        public IVXFilterDataProvider DataProvider
        {
            get { return m_provider; }
        }

        public Guid CurrentTemplate { get; set; }
        public Guid CurrentProject { get; set; }
        public bool MamComboPromptVisible { get; set; }

        /// <summary>The known filters: the predefined ones shipped with the library and the user filters kept in StorageFile.</summary>
        public List<VXFilterQueryDefinition> Queries
        {
            get
            {
                // Loading is lazy: the first read fills the list, and it runs again only after
                // StorageFile is set.
                LoadUserQueries();
                return m_queries;
            }
        }

        /// <summary>File that keeps the user filters between runs; null keeps them in memory only.</summary>
        public string StorageFile
        {
            get { return m_storageFile; }
            // The next read merges the new file into the list; queries already held stay.
            set { m_storageFile = value; m_loaded = false; }
        }

        /// <summary>
        /// The initializer runs when the singleton is built, so the data root is read at that
        /// moment; a later RootFolder change doesn't move this path.
        /// </summary>
        private string m_storageFile = Path.Combine(V9DataStructure.RootFolder, "CONFIG", "VXFilterQueries.xml");
        private bool m_loaded;

        private void LoadUserQueries()
        {
            if (m_loaded) return;
            // Set before loading, so a failing file isn't read again on every access.
            m_loaded = true;
            // Predefined entries go to the front only once, and only those flagged Predefined in
            // the resource are taken.
            if (!m_queries.Any(x => x.Predefined))
                using (Stream shipped = typeof(VXFilter).Assembly.GetManifestResourceStream("TORLATIX.Core.VX.LOGIC.VXFilterQueries.Predefined.xml"))
                    m_queries.InsertRange(0, ((List<VXFilterQueryDefinition>)new XmlSerializer(typeof(List<VXFilterQueryDefinition>)).Deserialize(shipped)).Where(x => x.Predefined));
            if (string.IsNullOrEmpty(m_storageFile) || !File.Exists(m_storageFile)) return;
            try
            {
                using (FileStream fs = File.OpenRead(m_storageFile))
                {
                    List<VXFilterQueryDefinition> stored = (List<VXFilterQueryDefinition>)new XmlSerializer(typeof(List<VXFilterQueryDefinition>)).Deserialize(fs);
                    // Predefined entries in the file are ignored, and a user query whose name
                    // (ignoring case) is already held is skipped, so the one in memory wins.
                    foreach (VXFilterQueryDefinition q in stored.Where(x => !x.Predefined))
                        if (!m_queries.Any(x => !x.Predefined && string.Equals(x.Name, q.Name, StringComparison.OrdinalIgnoreCase)))
                            m_queries.Add(q);
                }
            }
            catch (Exception ex)
            {
                // The error goes out as a progress notification; the predefined queries stay
                // loaded.
                ProgressNotification.ProgressException(this, ExceptionHandling.CreateException("TORLATIX.Core.VX.LOGIC.VXFilter.VXFilter", "LoadUserQueries", 0, m_storageFile, ex));
            }
        }

        private void SaveUserQueries()
        {
            if (string.IsNullOrEmpty(m_storageFile)) return;
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(m_storageFile));
                // File.Create empties the file first; only user queries are written.
                using (FileStream fs = File.Create(m_storageFile))
                    new XmlSerializer(typeof(List<VXFilterQueryDefinition>)).Serialize(fs, m_queries.Where(x => !x.Predefined).ToList());
            }
            catch (Exception ex)
            {
                ProgressNotification.ProgressException(this, ExceptionHandling.CreateException("TORLATIX.Core.VX.LOGIC.VXFilter.VXFilter", "SaveUserQueries", 0, m_storageFile, ex));
            }
        }

        /// <summary>The query being worked with; a user (not predefined) query is remembered as LastUserQuery.</summary>
        public VXFilterQueryDefinition CurrentQuery
        {
            get { return m_currentQuery; }
            set
            {
                m_currentQuery = value;
                // Predefined queries are never remembered or stored.
                if (value != null && !value.Predefined)
                {
                    LastUserQuery = value;
                    LoadUserQueries();
                    // Contains compares references, so another object with the same name replaces
                    // the held one. For example, a new "Old pipes" definition drops the earlier
                    // "Old pipes" and is appended at the end.
                    if (!m_queries.Contains(value))
                    {
                        m_queries.RemoveAll(q => !q.Predefined && string.Equals(q.Name, value.Name, StringComparison.OrdinalIgnoreCase));
                        m_queries.Add(value);
                    }
                    // Every assignment of a user query rewrites the file, even when the query was
                    // already held.
                    SaveUserQueries();
                }
            }
        }

        public VXFilterQueryDefinition LastUserQuery { get; private set; }

        public bool IsFilerActive { get; private set; }
        public string SectionConditions { get; private set; }
        /// <summary>
        /// CreateFilter and ClearFilter both set the join strings to empty.
        /// </summary>
        public string SectionJoins { get; private set; }
        public string NodeConditions { get; private set; }
        public string NodeJoins { get; private set; }

        /// <summary>The template columns the conditions can name (none without a data provider).</summary>
        public List<VXFilterTemplateColumn> GetColumns()
        {
            return m_provider == null ? new List<VXFilterTemplateColumn>() : m_provider.GetColumnsForTemplate(CurrentTemplate);
        }

        /// <summary>The options of a filter with an options query, numbered from 0.</summary>
        public Dictionary<int, string> GetOptionsForFilter(VXFilterQueryDefinition query, int databaseType)
        {
            Dictionary<int, string> result = new Dictionary<int, string>();
            m_options = new List<string>();
            // m_options is reset first, so an option number can't pick a value left over from an
            // earlier query.
            if (query == null || m_provider == null || string.IsNullOrWhiteSpace(query.OptionsQuery)) return result;
            m_options = m_provider.GetAvaliableFilterOptions(query.OptionsQuery, query.OptionsDatabase) ?? new List<string>();
            // The key is the position in the list: ["DN200", "DN300"] gives {0: "DN200", 1:
            // "DN300"}.
            for (int i = 0; i < m_options.Count; i++) result[i] = m_options[i];
            return result;
        }

        /// <summary>Applies a filter with the option chosen (-1: none) from GetOptionsForFilter.</summary>
        public void UpdateFilter(VXFilterQueryDefinition query, int option, string value)
        {
            if (query == null) return;
            VXFilterQueryDefinition applied = query.Clone();
            // A typed value wins over the option number; -1 or a number outside m_options gives no
            // option condition. With the list above, option 1 gives "DN300".
            string chosen = !string.IsNullOrEmpty(value) ? value : (option >= 0 && option < m_options.Count ? m_options[option] : null);
            // The option becomes an equality condition on OptionColumn for OptionTarget, added to
            // the clone only.
            if (chosen != null && !string.IsNullOrEmpty(query.OptionColumn))
                applied.Conditions.Add(new VXFilterCondition { Target = query.OptionTarget, Column = query.OptionColumn, Operator = "=", Value = chosen });
            CreateFilter(applied);
            // Assigning the field skips the setter, so LastUserQuery and the stored list aren't
            // touched again; CurrentQuery then reads as the definition passed in, not the clone.
            m_currentQuery = query;
        }

        /// <summary>Applies the query of that name; an unknown or empty name clears the filter.</summary>
        public void Apply(string queryName)
        {
            // The name match is exact and case-sensitive.
            VXFilterQueryDefinition query = Queries.FirstOrDefault(q => q.Name == queryName);
            if (query == null) ClearFilter();
            else CreateFilter(query);
            // The refresh message goes out whether the filter was set or cleared.
            Messaging.SpreadMessage(this, Messages.MSG_SEC_RefreshAfterVxFiltering);
        }

        public void CreateFilter(VXFilterQueryDefinition query)
        {
            if (query == null)
            {
                ClearFilter();
                return;
            }
            // Goes through the setter, so a user query is stored and the file saved before the
            // conditions are built.
            CurrentQuery = query;
            // Both targets use OBJ_PK as the key that meta conditions without a MetaReference
            // point at.
            SectionConditions = BuildConditions(query, VXFilterTarget.Section, "OBJ_PK");
            NodeConditions = BuildConditions(query, VXFilterTarget.Node, "OBJ_PK");
            SectionJoins = "";
            NodeJoins = "";
            IsFilerActive = true;
        }

        public void ClearFilter()
        {
            IsFilerActive = false;
            SectionConditions = "";
            SectionJoins = "";
            NodeConditions = "";
            NodeJoins = "";
        }

        /// <summary>The conditions of one target joined with AND, as Entity SQL on "it".</summary>
        public string BuildConditions(VXFilterQueryDefinition query, VXFilterTarget target, string primaryKey)
        {
            List<string> parts = new List<string>();
            // Conditions on the other target, or without a column, are skipped; with none left,
            // the result is an empty string.
            foreach (VXFilterCondition c in query.Conditions.Where(x => x.Target == target && !string.IsNullOrEmpty(x.Column)))
            {
                string op = NormalizeOperator(c.Operator);
                if (c.IsMeta)
                {
                    // Without a provider no keys come back, so the condition matches nothing.
                    List<string> keys = m_provider == null ? new List<string>()
                        : m_provider.GetPKFromMeta(c.MetaTable, c.Column, c.MetaPrimaryKey, c.Value, op);
                    string reference = string.IsNullOrEmpty(c.MetaReference) ? primaryKey : c.MetaReference;
                    // No keys gives "1 = 0"; keys a and b give "it.OBJ_PK IN {GUID 'a', GUID
                    // 'b'}", with single quotes in a key doubled.
                    parts.Add(keys.Count == 0 ? "1 = 0" : "it." + reference + " IN {" + string.Join(", ", keys.Select(k => "GUID '" + k.Replace("'", "''") + "'")) + "}");
                    continue;
                }
                string column = "it." + c.Column;
                // The null tests take no value.
                if (op == "IS NULL" || op == "IS NOT NULL")
                    parts.Add(column + " " + op);
                else if (op == "LIKE" || op == "NOT LIKE")
                    parts.Add(column + " " + op + " " + Literal("%" + (c.Value ?? "") + "%"));
                else
                    parts.Add(column + " " + op + " " + Literal(c.Value));
            }
            // Each part is bracketed and the parts are joined with AND, e.g. "(it.A = 1) AND (it.B
            // IS NULL)".
            return string.Join(" AND ", parts.Select(p => "(" + p + ")"));
        }

        private static string NormalizeOperator(string op)
        {
            // Null becomes "=", and the text is trimmed and upper-cased, so " like " gives "LIKE".
            string o = (op ?? "=").Trim().ToUpperInvariant();
            if (o == "!=") o = "<>";
            return Operators.Contains(o) ? o : "=";
        }

        /// <summary>A value as a literal: numbers and true/false stay bare, everything else is quoted.</summary>
        private static string Literal(string value)
        {
            if (value == null) return "NULL";
            double d;
            // Numbers are parsed and written back in invariant form: "1e3" gives 1000 and "2.50"
            // gives 2.5. "2,5" doesn't parse, so it ends up quoted.
            if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d.ToString(CultureInfo.InvariantCulture);
            // true and false stay bare, in lower case.
            if (value.Equals("true", StringComparison.OrdinalIgnoreCase) || value.Equals("false", StringComparison.OrdinalIgnoreCase)) return value.ToLowerInvariant();
            // Single quotes are doubled: O'Brien gives 'O''Brien'.
            return "'" + value.Replace("'", "''") + "'";
        }
    }
}
