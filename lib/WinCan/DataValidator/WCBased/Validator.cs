/*
 * Runs SQL validation rules read from an XML definition against a database and gathers the results
 * in a typed DataSet. Definition loads the rules. DataFromDbConnection keeps the rules whose table
 * matches, queries the rows of that table that break each condition, and fills DatasetResult's
 * Rules, MainObjects and Failures tables. DatasetResult sets up the tables, keys, relations and
 * computed columns that the result display binds to.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Xml.Linq;

namespace TORLATIX.WinCan.DataValidator.WCBased
{
    /// <summary>The result of a validation: the rules, the objects checked, and which object failed which rule.</summary>
    public class DatasetResult : DataSet
    {
        public class RulesRow : DataRow
        {
            internal RulesRow(DataRowBuilder b) : base(b) { }
            public int Id { get { return (int)this["Id"]; } set { this["Id"] = value; } }
            public string FailureText { get { return this["FailureText"] as string; } set { this["FailureText"] = value; } }
        }

        public class MainObjectsRow : DataRow
        {
            internal MainObjectsRow(DataRowBuilder b) : base(b) { }
            public Guid Id { get { return (Guid)this["Id"]; } set { this["Id"] = value; } }
            public string Text { get { return this["Text"] as string; } set { this["Text"] = value; } }
        }

        public class SubObjectsRow : DataRow
        {
            internal SubObjectsRow(DataRowBuilder b) : base(b) { }
            public Guid Id { get { return (Guid)this["Id"]; } set { this["Id"] = value; } }
            public Guid MainObjectId { get { return (Guid)this["MainObjectId"]; } set { this["MainObjectId"] = value; } }
            public string Text { get { return this["Text"] as string; } set { this["Text"] = value; } }
        }

        public class FailuresRow : DataRow
        {
            internal FailuresRow(DataRowBuilder b) : base(b) { }
            public int RuleId { get { return (int)this["RuleId"]; } set { this["RuleId"] = value; } }
            public Guid MainObjectId { get { return (Guid)this["MainObjectId"]; } set { this["MainObjectId"] = value; } }
            /// <summary>
            /// A failure with no sub-object holds DBNull here, which this getter turns into
            /// Guid.Empty.
            /// </summary>
            public Guid SubObjectId { get { return this["SubObjectId"] is Guid ? (Guid)this["SubObjectId"] : Guid.Empty; } set { this["SubObjectId"] = value; } }
        }

        /// <summary>
        /// Overriding GetRowType and NewRowFromBuilder makes Rows.Add and NewRow build the typed
        /// row classes. CreateInstance makes Clone and Copy return the same typed table rather than
        /// a plain DataTable.
        /// </summary>
        private class Table<T> : DataTable where T : DataRow
        {
            private readonly Func<DataRowBuilder, T> m_make;
            public Table(string name, Func<DataRowBuilder, T> make) : base(name) { m_make = make; }
            protected override Type GetRowType() => typeof(T);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => m_make(builder);
            protected override DataTable CreateInstance() => new Table<T>(TableName, m_make);
        }

        public DatasetResult()
        {
            DataSetName = "DatasetResult";
            // Plain columns come first, then primary keys, then relations, and computed columns
            // last. Their expressions name relations through Child(...), so they cannot be added
            // before those relations exist.
            var rules = new Table<RulesRow>("Rules", b => new RulesRow(b));
            rules.Columns.Add("Id", typeof(int)); rules.Columns.Add("FailureText", typeof(string));
            var main = new Table<MainObjectsRow>("MainObjects", b => new MainObjectsRow(b));
            main.Columns.Add("Id", typeof(Guid)); main.Columns.Add("Text", typeof(string));
            var sub = new Table<SubObjectsRow>("SubObjects", b => new SubObjectsRow(b));
            sub.Columns.Add("Id", typeof(Guid)); sub.Columns.Add("MainObjectId", typeof(Guid)); sub.Columns.Add("Text", typeof(string));
            var fail = new Table<FailuresRow>("Failures", b => new FailuresRow(b));
            fail.Columns.Add("RuleId", typeof(int)); fail.Columns.Add("MainObjectId", typeof(Guid)); fail.Columns.Add("SubObjectId", typeof(Guid));
            Tables.Add(rules); Tables.Add(main); Tables.Add(sub); Tables.Add(fail);
            // The keys make a repeated Id throw on Rows.Add and let Rows.Find look rows up.
            // Failures has no key and may hold any number of rows.
            rules.PrimaryKey = new[] { rules.Columns["Id"] };
            main.PrimaryKey = new[] { main.Columns["Id"] };
            sub.PrimaryKey = new[] { sub.Columns["Id"] };
            // The result panel's bands: the failures under each rule, object and sub-object, with the columns it shows.
            Relations.Add("Rules_Failures", rules.Columns["Id"], fail.Columns["RuleId"]);
            // Each relation also creates a foreign-key constraint, so a failure row can be added
            // only after its rule row and main object row exist. A null SubObjectId is allowed
            // through.
            Relations.Add("MainObjects_SubObjects", main.Columns["Id"], sub.Columns["MainObjectId"]);
            Relations.Add("MainObjects_Failures", main.Columns["Id"], fail.Columns["MainObjectId"]);
            Relations.Add("SubObjects_Failures", sub.Columns["Id"], fail.Columns["SubObjectId"]);
            rules.Columns.Add("Description", typeof(string)); rules.Columns.Add("LkpFailureText", typeof(string), "FailureText");
            // Despite its name, FailureText is an int here: the count of this object's failure
            // rows over the relation. For example, an object that breaks rules 1 and 3 shows 2.
            main.Columns.Add("Type", typeof(string)); main.Columns.Add("FailureText", typeof(int), "Count(Child(MainObjects_Failures).RuleId)"); main.Columns.Add("LkpFailureText", typeof(string), "Text");
            sub.Columns.Add("TextPos", typeof(string)); sub.Columns.Add("FailureText", typeof(int), "Count(Child(SubObjects_Failures).RuleId)"); sub.Columns.Add("LkpFailureText", typeof(string), "Text");
            fail.Columns.Add("TextPos", typeof(Guid), "MainObjectId");
        }

        public DataTable Rules => Tables["Rules"];
        public DataTable MainObjects => Tables["MainObjects"];
        public DataTable SubObjects => Tables["SubObjects"];
        public DataTable Failures => Tables["Failures"];
    }

    /// <summary>
    /// A set of validation rules read from an XML file:
    /// &lt;Definition&gt;&lt;Rule Id="1" Text="..." Table="SECTION|NODE" Condition="SQL that must hold"/&gt;...&lt;/Definition&gt;.
    /// Every object of the rule's table (not deleted) for which the condition does not hold is a failure.
    /// </summary>
    public class Definition
    {
        /// <summary>Extension of definition files (without the dot).</summary>
        public const string DefaultExtension = "vdef";

        private readonly XElement m_root;

        /// <summary>Puts the shipped default definition (.vdef) into the data root's definition folder, unless one is there.</summary>
        public static void ShipDefault(string dataRoot)
        {
            // The target file's name is only the dot and the extension, inside
            // dataRoot\DataExchange\Definitions. An existing file there is never overwritten.
            string file = System.IO.Path.Combine(dataRoot, "DataExchange", "Definitions", "." + DefaultExtension);
            if (System.IO.File.Exists(file)) return;
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(file));
            // The embedded resource is found by its full manifest name, which has to match the
            // resource exactly for the stream to be found.
            using (var s = typeof(Definition).Assembly.GetManifestResourceStream("TORLATIX.WinCan.DataValidator.WCBased.Default.vdef"))
            using (var f = System.IO.File.Create(file)) s.CopyTo(f);
        }

        public Definition(string definitionFile)
        {
            // Loads the whole XML file. A missing or malformed file throws here, and the root
            // element's name is not checked.
            m_root = XElement.Load(definitionFile);
        }

        /// <param name="split">check sections and laterals</param>
        /// <param name="mainOnly">check laterals (sections that are laterals)</param>
        /// <param name="lateralOnly">check nodes</param>
        public DatasetResult DataFromDbConnection(DbConnection connection, bool split, bool mainOnly, bool lateralOnly)
        {
            var ds = new DatasetResult();
            // Only lateralOnly picks the table: NODE when true, SECTION otherwise. Rules written
            // for the other table are skipped and do not appear in Rules.
            string table = lateralOnly ? "NODE" : "SECTION";
            bool opened = false;
            try
            {
                // The connection is opened here only if it is not already open, and the finally
                // block closes it only in that case, so a caller's open connection stays open.
                if (connection.State != ConnectionState.Open) { connection.Open(); opened = true; }
                foreach (var rule in m_root.Elements("Rule"))
                {
                    // A rule without a Table attribute counts as SECTION, and the match ignores
                    // case.
                    var ruleTable = (string)rule.Attribute("Table") ?? "SECTION";
                    if (!string.Equals(ruleTable, table, StringComparison.OrdinalIgnoreCase)) continue;
                    // A rule without an Id gets the number of rules added so far plus one; for
                    // example, the third kept rule gets 3. An Id that repeats one already added
                    // throws, because Id is the key of Rules.
                    int id = (int?)rule.Attribute("Id") ?? ds.Tables["Rules"].Rows.Count + 1;
                    ds.Tables["Rules"].Rows.Add(id, (string)rule.Attribute("Text") ?? "Rule " + id);
                    var cond = (string)rule.Attribute("Condition");
                    // A rule without a condition is still listed in Rules but yields no failures.
                    if (string.IsNullOrWhiteSpace(cond)) continue;
                    using (var cmd = connection.CreateCommand())
                    {
                        // Rows not marked deleted for which the condition is false become
                        // failures. Where the condition evaluates to NULL, NOT leaves it NULL, so
                        // those rows are not reported.
                        cmd.CommandText = "SELECT OBJ_PK, OBJ_Key FROM " + table + " WHERE OBJ_Deleted IS NULL AND NOT (" + cond + ")";
                        using (var r = cmd.ExecuteReader())
                            while (r.Read())
                            {
                                // The key may arrive as a Guid or as text, depending on the
                                // provider. Text is parsed, and a string that is not a Guid throws
                                // FormatException.
                                var pk = r.GetValue(0) is Guid ? (Guid)r.GetValue(0) : Guid.Parse(Convert.ToString(r.GetValue(0)));
                                // Rows.Find on the key keeps one MainObjects row per object, even
                                // when that object breaks several rules.
                                if (ds.Tables["MainObjects"].Rows.Find(pk) == null)
                                    ds.Tables["MainObjects"].Rows.Add(pk, Convert.ToString(r.GetValue(1)));
                                ds.Tables["Failures"].Rows.Add(id, pk, DBNull.Value);
                            }
                    }
                }
            }
            finally { if (opened) connection.Close(); }
            return ds;
        }
    }
}
