/*
 * Shows data as a lazily loaded tree described by an array of NavigatorTreeDataSource levels. Each
 * level adds its visible fixed paragraphs and then the rows of one table, queried with its filter,
 * an optional parent-key match and its order. A node that has a next level gets one "..."
 * placeholder, and expanding it replaces the placeholder with that level's nodes. Selecting a node
 * raises ParagraphNodeSelected or DataNodeSelected, an empty expansion raises MoreNodeSelected,
 * and query failures raise NodeError. Every tree registers itself in a static list of weak
 * references, so RefreshTree can rebuild all live trees at once. NavigatorTreeToolBox supplies
 * ready-made level arrays.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core.UI;
using TORLATIX.Data;
using TORLATIX.WinCan.Database;

namespace TORLATIX.WinCan.UI
{
    /// <summary>One object of a navigator list: the primary key of the record shown.</summary>
    public class NavigatorObjects
    {
        /// <summary>
        /// Same as the two-argument form with no text, so ToString falls back to the key.
        /// </summary>
        public NavigatorObjects(Guid value) : this(value, null) { }

        public NavigatorObjects(Guid value, string text)
        {
            Value = value;
            Text = text;
        }

        public Guid Value { get; set; }
        public string Text { get; set; }

        /// <summary>
        /// Shows the text when it is set, otherwise the key written as a GUID string.
        /// </summary>
        public override string ToString() { return Text ?? Value.ToString(); }
    }

    /// <summary>A fixed entry of a navigator level; NextLevel is the level its children come from (-1: none).</summary>
    public class NavigatorParagraph
    {
        public string Name { get; set; }
        public string IconName { get; set; }
        /// <summary>
        /// An index into the navigator's Levels. Any negative value means the paragraph gets no
        /// placeholder and cannot be expanded.
        /// </summary>
        public int NextLevel { get; set; } = -1;
        public bool Visible { get; set; } = true;
        /// <summary>Extra SQL condition for the records below this paragraph.</summary>
        public string Filter { get; set; }
    }

    /// <summary>One level of a navigator tree: fixed paragraphs and/or the records of one table.</summary>
    public class NavigatorTreeDataSource
    {
        /// <summary>
        /// Paragraph nodes are added before the table rows of the same level.
        /// </summary>
        public NavigatorParagraph[] Paragraphs { get; set; } = new NavigatorParagraph[0];
        /// <summary>What the records are (a NavigatorTreeEventArgs constant).</summary>
        public string DataOrigin { get; set; }
        public string Table { get; set; }
        public string KeyField { get; set; }
        public string TextField { get; set; }
        public string Filter { get; set; }
        public string OrderBy { get; set; }
        /// <summary>Field of this level's table that holds the key of the parent record.</summary>
        public string ParentField { get; set; }
        /// <summary>True: the table lives in the system database, else in the user database.</summary>
        public bool SystemTable { get; set; }
        /// <summary>
        /// Applies to this level's record nodes. Paragraph nodes use their own NextLevel instead.
        /// </summary>
        public int NextLevel { get; set; } = -1;
    }

    /// <summary>A node of the navigator tree.</summary>
    public class NavigatorTreeNode
    {
        /// <summary>
        /// For a record node, its row key (null when the key column is null). For a paragraph node,
        /// the key of the record above it, which is passed on to the level it opens.
        /// </summary>
        public Guid? Key { get; set; }
        public string Text { get; set; }
        public string DataOrigin { get; set; }
        /// <summary>
        /// The index of the level in Levels that produced the node. Record nodes use it to find
        /// their next level.
        /// </summary>
        public int Level { get; set; }
        public NavigatorParagraph Paragraph { get; set; }
    }

    public class NavigatorTreeEventArgs : EventArgs
    {
        /// <summary>
        /// Each name constant is used as a DataOrigin value, and a _FIELD constant pairs a field
        /// name with it. MODEL_HOME_FIELD and PROJECT_FIELD hold the same field name.
        /// </summary>
        public const string MODEL_HOME = "MODEL_HOME";
        public const string MODEL_HOME_FIELD = "OBJ_Project_FK";
        public const string CLIENT = "CLIENT";
        public const string CLIENT_FIELD = "OBJ_Client_FK";
        public const string PROJECT = "PROJECT";
        public const string PROJECT_FIELD = "OBJ_Project_FK";
        public const string PROJECT_MAP = "PROJECT_MAP";
        public const string INSPECTION = "INSPECTION";
        public const string INSPECTION_FIELD = "INS_Job_FK";
        public const string NETWORK = "NETWORK";
        public const string NETWORK_FIELD = "OBJ_PK";
        public const string SECTION = "SECTION";
        public const string CREATED_BY = "CREATED_BY";
        public const string ASSIGNED_TO = "ASSIGNED_TO";
        public const string MESSAGE = "MESSAGE";
        public const string MESSAGE_FIELD = "INS_PK";
        public const string PHYSICALS = "PHYSICALS";
        public const string PHYSICALS_FIELD = "INS_Node_FK";
        public const string STATES = "STATES";
        public const string STATES_FIELD = "INS_Status";
        public const string MLTEMPLATE = "MLTEMPLATE";
        public const string JOB = "JOB";

        public NavigatorTreeEventArgs(NavigatorTreeNode node, string error = null)
        {
            Node = node;
            Error = error;
        }

        public NavigatorTreeNode Node { get; private set; }
        public string Error { get; private set; }
    }

    public class NavigatorTreeCmdArgs : EventArgs
    {
        public const string CMD_MODEL = "CMD_MODEL";
        public const string CMD_JOBS = "CMD_JOBS";
        public const string CMD_OVERVIEW = "CMD_OVERVIEW";
        public const string CMD_SEARCH = "CMD_SEARCH";
        public const string CMD_IMPORT = "CMD_IMPORT";
        public const string CMD_EXPORT = "CMD_EXPORT";
        public const string CMD_OPEN = "CMD_OPEN";

        public NavigatorTreeCmdArgs(ToolStripItem item)
        {
            Item = item;
            // ItemClickedName is null when no item is given.
            ItemClickedName = item == null ? null : item.Name;
        }

        public ToolStripItem Item { get; private set; }
        public string ItemClickedName { get; private set; }
    }

    /// <summary>
    /// Output parameters return the selected field and key, and the key may be null.
    /// </summary>
    public delegate void Document_OnGetSelected(object sender, out string selectedField, out Guid? selectedKey);

    /// <summary>Ready-made navigator levels of the model (nodes, sections), the jobs and the template catalog.</summary>
    public static class NavigatorTreeToolBox
    {
        /// <summary>
        /// Both end with an open quote, so the caller appends the value and a closing quote, as in
        /// "CDIR_PK='" + key + "'".
        /// </summary>
        public const string MODEL_TEMPLATE_USER_FILTER = "CUX_User_FK='";
        public const string MODEL_TEMPLATE_NEXT_FILTER = "CDIR_PK='";

        public static NavigatorTreeDataSource[] ModelMainNodeNavigator(DatabaseType databaseType)
        {
            // Level 0 has only two paragraphs, opening level 1 (nodes) and level 2 (sections).
            // Those two levels have no NextLevel or ParentField, so their records are leaves and
            // every non-deleted row is listed.
            return new[]
            {
                new NavigatorTreeDataSource
                {
                    Paragraphs = new[]
                    {
                        new NavigatorParagraph { Name = TORLATIX.Core.Translation.Txt("NavigatorTree", "Nodes", "Nodes"), NextLevel = 1 },
                        new NavigatorParagraph { Name = TORLATIX.Core.Translation.Txt("NavigatorTree", "Sections", "Sections"), NextLevel = 2 },
                    }
                },
                new NavigatorTreeDataSource { DataOrigin = NavigatorTreeEventArgs.NETWORK, Table = "NODE", KeyField = "OBJ_PK", TextField = "OBJ_Key", OrderBy = "OBJ_Key", Filter = "OBJ_Deleted IS NULL" },
                new NavigatorTreeDataSource { DataOrigin = NavigatorTreeEventArgs.SECTION, Table = "SECTION", KeyField = "OBJ_PK", TextField = "OBJ_Key", OrderBy = "OBJ_Key", Filter = "OBJ_Deleted IS NULL" },
            };
        }

        public static NavigatorTreeDataSource[] ModelMainJobNavigator(DatabaseType databaseType)
        {
            return new[]
            {
                new NavigatorTreeDataSource { Paragraphs = new[] { new NavigatorParagraph { Name = TORLATIX.Core.Translation.Txt("NavigatorTree", "Jobs", "Jobs"), NextLevel = 1 } } },
                new NavigatorTreeDataSource { DataOrigin = NavigatorTreeEventArgs.INSPECTION, Table = "JOB", KeyField = "JOB_PK", TextField = "JOB_Key", OrderBy = "JOB_SortOrder", Filter = "JOB_Deleted IS NULL" },
            };
        }

        /// <summary>Catalog directories (level 1) and their templates (level 2) of the system database; level 3 the favourites.</summary>
        public static NavigatorTreeDataSource[] ModelTemplateDirectory(DatabaseType databaseType, string parentFilter, string filter)
        {
            // Joins the two filters. For example, parent "A" and filter "B" give "(A) AND B", and
            // when one is empty the other is used alone.
            string dirFilter = string.IsNullOrEmpty(filter) ? parentFilter : (string.IsNullOrEmpty(parentFilter) ? filter : "(" + parentFilter + ") AND " + filter);
            return new[]
            {
                new NavigatorTreeDataSource { Paragraphs = new[] { new NavigatorParagraph { Name = TORLATIX.Core.Translation.Txt("NavigatorTree", "Templates", "Templates"), NextLevel = 1 } } },
                new NavigatorTreeDataSource { DataOrigin = NavigatorTreeEventArgs.PROJECT, Table = "CATDIR", KeyField = "CDIR_PK", TextField = "CDIR_Key", OrderBy = "CDIR_Key", Filter = dirFilter, SystemTable = true, NextLevel = 2 },
                new NavigatorTreeDataSource { DataOrigin = NavigatorTreeEventArgs.MLTEMPLATE, Table = "SYSTPL", KeyField = "TPL_PK", TextField = "TPL_Name", OrderBy = "TPL_Name", ParentField = "TPL_Catalog_REF", SystemTable = true },
                new NavigatorTreeDataSource { DataOrigin = NavigatorTreeEventArgs.MLTEMPLATE, Table = "SYSTPL", KeyField = "TPL_PK", TextField = "TPL_Name", OrderBy = "TPL_Name", SystemTable = true },
            };
        }
    }

    /// <summary>
    /// A tree that shows navigator levels: fixed paragraphs and the records of database tables below them.
    /// A tool strip above offers the model, jobs and overview commands.
    /// </summary>
    public class NavigatorTree : UserControl
    {
        private readonly ToolStrip m_toolStrip = new ToolStrip();
        private readonly TreeView m_tree = new TreeView();
        private readonly Label m_header = new Label();
        private NavigatorTreeDataSource[] m_levels;
        /// <summary>
        /// Weak references let closed trees be collected even though they are listed. The lock
        /// guards the shared list between constructors and RefreshTree.
        /// </summary>
        private static readonly List<WeakReference> s_instances = new List<WeakReference>();

        public event EventHandler<NavigatorTreeEventArgs> DataNodeSelected;
        public event EventHandler<NavigatorTreeEventArgs> ParagraphNodeSelected;
        public event EventHandler<NavigatorTreeEventArgs> MoreNodeSelected;
        public event EventHandler<NavigatorTreeEventArgs> NodeError;
        public event EventHandler<NavigatorTreeCmdArgs> ToolStripItemClicked;

        public NavigatorTree()
        {
            m_header.Dock = DockStyle.Top;
            m_header.Height = 20;
            m_header.TextAlign = ContentAlignment.MiddleLeft;
            m_header.Visible = false;
            m_tree.Dock = DockStyle.Fill;
            m_tree.HideSelection = false;
            m_tree.BeforeExpand += Tree_BeforeExpand;
            m_tree.AfterSelect += Tree_AfterSelect;
            m_toolStrip.Dock = DockStyle.Top;
            m_toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            AddButton(NavigatorTreeCmdArgs.CMD_MODEL, TORLATIX.Core.Translation.Txt("NavigatorTree", "Model", "Model"));
            AddButton(NavigatorTreeCmdArgs.CMD_JOBS, TORLATIX.Core.Translation.Txt("NavigatorTree", "Jobs", "Jobs"));
            AddButton(NavigatorTreeCmdArgs.CMD_OVERVIEW, TORLATIX.Core.Translation.Txt("NavigatorTree", "Overview", "Overview"));
            // Relays each click with the tree as sender and the item's Name, one of the CMD_
            // constants.
            m_toolStrip.ItemClicked += (s, e) => { var h = ToolStripItemClicked; if (h != null) h(this, new NavigatorTreeCmdArgs(e.ClickedItem)); };
            // Controls are docked in reverse order of adding, so the tool strip goes at the very
            // top, the header below it and the tree fills the rest.
            Controls.Add(m_tree);
            Controls.Add(m_header);
            Controls.Add(m_toolStrip);
            // Registers this tree so RefreshTree can reach it.
            lock (s_instances) s_instances.Add(new WeakReference(this));
        }

        private void AddButton(string name, string text)
        {
            m_toolStrip.Items.Add(new ToolStripButton(text) { Name = name, DisplayStyle = ToolStripItemDisplayStyle.Text });
        }

        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SystemDatabase SystemDatabase { get; set; }
        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UserDatabase UserDatabase { get; set; }
        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MetaDatabase MetaDatabase { get; set; }
        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CatalogDatabase CatalogDatabase { get; set; }
        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EventHandler AdvancedList_SelectedIndexChanged { get; set; }

        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NavigatorTreeDataSource[] Levels
        {
            get { return m_levels; }
            // Setting the levels does not rebuild the tree; BuildTree must be called afterwards.
            set { m_levels = value; }
        }

        public Orientation Orientation { get; set; } = Orientation.Horizontal;
        public bool ToolStripVisible { get { return m_toolStrip.Visible; } set { m_toolStrip.Visible = value; } }
        public Font TreeFont { get { return m_tree.Font; } set { if (value != null) m_tree.Font = value; } }
        public bool TreeFullRowSelect { get { return m_tree.FullRowSelect; } set { m_tree.FullRowSelect = value; } }
        public bool TreeUseColumns { get; set; }
        public string TreeType1Text { get; set; } = "";
        public string TreeType2Text { get; set; } = "";
        public string TreeType3Text { get; set; } = "";

        /// <summary>
        /// BeforePreset and AfterPreset pair BeginUpdate with EndUpdate, so every BeforePreset call
        /// needs a matching AfterPreset.
        /// </summary>
        public void BeforePreset()
        {
            m_tree.BeginUpdate();
        }

        public void Preset(SystemDatabase systemDatabase)
        {
            if (systemDatabase != null) SystemDatabase = systemDatabase;
            // Clears the nodes but keeps Levels, so BuildTree can run again afterwards.
            m_tree.Nodes.Clear();
        }

        /// <summary>Presets the tree; the flag and option are kept for callers that pass them.</summary>
        public void Preset(SystemDatabase systemDatabase, bool keepLevels, object option)
        {
            // Forwards to the one-argument Preset; keepLevels and option do not change what
            // happens.
            Preset(systemDatabase);
        }

        public void AfterPreset(PresetMode mode = PresetMode.None)
        {
            m_tree.EndUpdate();
            // The header is shown only when TreeType1Text is not empty.
            m_header.Text = TreeType1Text;
            m_header.Visible = !string.IsNullOrEmpty(TreeType1Text);
        }

        /// <summary>Rebuilds the tree from Levels; overview expands every paragraph of the first level.</summary>
        public void BuildTree(bool overview)
        {
            // BeginUpdate is paired with the EndUpdate in finally, so the early return below also
            // ends the update.
            m_tree.BeginUpdate();
            try
            {
                m_tree.Nodes.Clear();
                if (m_levels == null || m_levels.Length == 0) return;
                AddLevel(m_tree.Nodes, 0, null, null);
                if (overview)
                    foreach (TreeNode n in m_tree.Nodes) n.Expand();
            }
            finally
            {
                m_tree.EndUpdate();
            }
        }

        /// <summary>Rebuilds every navigator tree shown, keeping its levels.</summary>
        public static void RefreshTree()
        {
            lock (s_instances)
            {
                // Drops references to trees that have been collected before walking the list.
                s_instances.RemoveAll(w => !w.IsAlive);
                foreach (var w in s_instances)
                {
                    var t = w.Target as NavigatorTree;
                    // Trees that are disposed or have no levels are skipped. A rebuild clears the
                    // nodes, so their expanded and selected state is lost.
                    if (t != null && !t.IsDisposed && t.m_levels != null) t.BuildTree(false);
                }
            }
        }

        private void AddLevel(TreeNodeCollection nodes, int level, Guid? parentKey, string extraFilter)
        {
            // A NextLevel of -1 or any index outside Levels ends here with no nodes added.
            if (level < 0 || m_levels == null || level >= m_levels.Length) return;
            NavigatorTreeDataSource source = m_levels[level];
            if (source == null) return;
            if (source.Paragraphs != null)
                foreach (var p in source.Paragraphs.Where(p => p != null && p.Visible))
                {
                    // A paragraph node carries the parent key and the level's DataOrigin, so the
                    // level it opens can still filter by the record above it.
                    var data = new NavigatorTreeNode { Text = p.Name, Level = level, Paragraph = p, Key = parentKey, DataOrigin = source.DataOrigin };
                    var tn = nodes.Add(p.Name);
                    tn.Tag = data;
                    // A "..." child with a null Tag marks the node as not yet loaded, which
                    // Tree_BeforeExpand checks for.
                    if (p.NextLevel >= 0) tn.Nodes.Add(new TreeNode("...") { Tag = null });
                }
            // A level with no table holds only paragraphs.
            if (string.IsNullOrEmpty(source.Table)) return;
            try
            {
                // Query builds its whole list before any node is added, so on an error no record
                // node appears. Paragraphs already added stay, and the error message goes to
                // NodeError.
                foreach (var rec in Query(source, parentKey, extraFilter))
                {
                    var tn = nodes.Add(rec.Text ?? "");
                    tn.Tag = rec;
                    rec.Level = level;
                    if (source.NextLevel >= 0) tn.Nodes.Add(new TreeNode("...") { Tag = null });
                }
            }
            catch (Exception ex)
            {
                var h = NodeError;
                if (h != null) h(this, new NavigatorTreeEventArgs(new NavigatorTreeNode { Level = level, DataOrigin = source.DataOrigin }, ex.Message));
            }
        }

        private List<NavigatorTreeNode> Query(NavigatorTreeDataSource source, Guid? parentKey, string extraFilter)
        {
            var result = new List<NavigatorTreeNode>();
            // SystemTable chooses which database is queried. With no connection the result is
            // simply empty.
            TORLATIX.WinCan.Database.Database db = source.SystemTable ? (TORLATIX.WinCan.Database.Database)SystemDatabase : UserDatabase;
            IDbConnection conn = UiDb.Connection(db);
            if (conn == null) return result;
            var where = new List<string>();
            // Each condition is wrapped in parentheses, so an OR inside one filter cannot join
            // with the conditions after it.
            if (!string.IsNullOrEmpty(source.Filter)) where.Add("(" + source.Filter + ")");
            if (!string.IsNullOrEmpty(extraFilter)) where.Add("(" + extraFilter + ")");
            using (IDbCommand cmd = conn.CreateCommand())
            {
                // The parent condition is added only when the level names a ParentField and a
                // parent key exists, and the key is passed as a parameter.
                if (!string.IsNullOrEmpty(source.ParentField) && parentKey.HasValue)
                {
                    where.Add("[" + source.ParentField + "] = @parent");
                    var p = cmd.CreateParameter();
                    p.ParameterName = "@parent";
                    p.Value = parentKey.Value;
                    cmd.Parameters.Add(p);
                }
                // For the node level this gives "SELECT [OBJ_PK], [OBJ_Key] FROM [NODE] WHERE
                // (OBJ_Deleted IS NULL) ORDER BY [OBJ_Key]". OrderBy is bracketed as one column
                // name, so it cannot carry a direction.
                cmd.CommandText = "SELECT [" + source.KeyField + "], [" + source.TextField + "] FROM [" + source.Table + "]"
                    + (where.Count > 0 ? " WHERE " + string.Join(" AND ", where) : "")
                    + (string.IsNullOrEmpty(source.OrderBy) ? "" : " ORDER BY [" + source.OrderBy + "]");
                // Opens the connection only when it is not already open.
                if (conn.State != ConnectionState.Open) conn.Open();
                using (IDataReader r = cmd.ExecuteReader())
                    while (r.Read())
                    {
                        Guid? key = null;
                        if (!r.IsDBNull(0))
                        {
                            object v = r.GetValue(0);
                            // A key that is not a Guid is parsed from its text. Text that is not a
                            // GUID throws, and AddLevel reports that through NodeError.
                            key = v is Guid ? (Guid)v : Guid.Parse(Convert.ToString(v));
                        }
                        // A null text column becomes an empty string. Level is set later by
                        // AddLevel.
                        result.Add(new NavigatorTreeNode { Key = key, Text = r.IsDBNull(1) ? "" : Convert.ToString(r.GetValue(1)), DataOrigin = source.DataOrigin });
                    }
            }
            return result;
        }

        private void Tree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Only a node whose single child is the null-tagged placeholder is loaded. Once
            // loaded, the node keeps its children on later expansions.
            if (e.Node.Nodes.Count != 1 || e.Node.Nodes[0].Tag != null) return;
            e.Node.Nodes.Clear();
            var data = e.Node.Tag as NavigatorTreeNode;
            if (data == null) return;
            // A paragraph opens its own NextLevel; a record opens the NextLevel of the level it
            // came from.
            int next = data.Paragraph != null ? data.Paragraph.NextLevel : m_levels[data.Level].NextLevel;
            // The node's key becomes the parent key of the next level, and a paragraph also adds
            // its own Filter.
            AddLevel(e.Node.Nodes, next, data.Paragraph != null ? data.Key : data.Key, data.Paragraph != null ? data.Paragraph.Filter : null);
            // When the expansion added nothing, MoreNodeSelected reports the node instead of
            // leaving a silent empty branch.
            if (e.Node.Nodes.Count == 0)
            {
                var h = MoreNodeSelected;
                if (h != null) h(this, new NavigatorTreeEventArgs(data));
            }
        }

        private void Tree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            var data = e.Node == null ? null : e.Node.Tag as NavigatorTreeNode;
            if (data == null) return;
            // Paragraph nodes and record nodes raise different events. Placeholder nodes have no
            // data and raise none.
            var h = data.Paragraph != null ? ParagraphNodeSelected : DataNodeSelected;
            if (h != null) h(this, new NavigatorTreeEventArgs(data));
        }
    }
}
