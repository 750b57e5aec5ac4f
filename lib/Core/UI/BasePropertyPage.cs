namespace TORLATIX.Core.UI
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;
    using TORLATIX.Core;

    /// <summary>
    /// Shows a settings file as a tree (sections, keys) and lets the values of the selected key be
    /// edited, one value a line. An edit is stored in the settings (saved with them).
    /// </summary>
    public class BasePropertyPage : UserControl
    {
        private readonly TreeView m_tree = new TreeView();
        private readonly TextBox m_values = new TextBox();
        private readonly Label m_title = new Label();
        private BaseConfig m_dataSource;
        private bool m_loading;

        public BasePropertyPage()
        {
            SplitContainer split = new SplitContainer { Dock = DockStyle.Fill, SplitterDistance = 300 };
            m_tree.Dock = DockStyle.Fill;
            m_tree.HideSelection = false;
            m_tree.AfterSelect += Tree_AfterSelect;
            m_values.Dock = DockStyle.Fill;
            m_values.Multiline = true;
            m_values.ScrollBars = ScrollBars.Both;
            m_values.TextChanged += Values_TextChanged;
            m_title.Dock = DockStyle.Top;
            m_title.Height = 24;
            split.Panel1.Controls.Add(m_tree);
            split.Panel2.Controls.Add(m_values);
            split.Panel2.Controls.Add(m_title);
            Controls.Add(split);
        }

        public event EventHandler<BasePropertyEventArgs> SectionNodeSelected;
        public event EventHandler<BasePropertyEventArgs> KeyNodeSelected;
        public event EventHandler<BasePropertyEventArgs> EditNodeSelected;
        public event EventHandler<BasePropertyEventArgs> NodeError;

        /// <summary>Handler called when the selection of the page's list changes (none by default).</summary>
        [DefaultValue(null), Browsable(false)]
        public EventHandler AdvancedList_SelectedIndexChanged { get; set; }

        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BaseConfig DataSource
        {
            get { return m_dataSource; }
            set { m_dataSource = value; }
        }

        public string PresetTitle { get; private set; }

        public void BeforePreset(string title)
        {
            PresetTitle = title ?? "";
            m_title.Text = PresetTitle;
        }

        public void Preset()
        {
            m_tree.Nodes.Clear();
            m_values.Text = "";
        }

        public void AfterPreset()
        {
        }

        /// <summary>Fills the tree from DataSource: one node a section, below it one node a key.</summary>
        public void BuildTree()
        {
            m_tree.BeginUpdate();
            try
            {
                m_tree.Nodes.Clear();
                if (m_dataSource == null) return;
                foreach (string section in m_dataSource.Sections.OrderBy(s => s, StringComparer.OrdinalIgnoreCase))
                {
                    TreeNode sn = m_tree.Nodes.Add(section, section);
                    foreach (string key in m_dataSource.Keys(section))
                        sn.Nodes.Add(key, key).Tag = section;
                }
            }
            finally
            {
                m_tree.EndUpdate();
            }
        }

        private void Tree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node == null || m_dataSource == null) return;
            m_loading = true;
            try
            {
                if (e.Node.Parent == null)
                {
                    m_values.Text = "";
                    m_values.ReadOnly = true;
                    Raise(SectionNodeSelected, new BasePropertyEventArgs(e.Node.Text, null, null));
                    return;
                }
                string section = e.Node.Parent.Text;
                object[] values = m_dataSource.GetValues(section, e.Node.Text) ?? new object[0];
                m_values.ReadOnly = false;
                m_values.Text = string.Join(Environment.NewLine, values.Select(v => Convert.ToString(v, CultureInfo.InvariantCulture)));
                Raise(KeyNodeSelected, new BasePropertyEventArgs(section, e.Node.Text, values));
            }
            finally
            {
                m_loading = false;
            }
        }

        private void Values_TextChanged(object sender, EventArgs e)
        {
            TreeNode node = m_tree.SelectedNode;
            if (m_loading || node == null || node.Parent == null || m_dataSource == null) return;
            string section = node.Parent.Text;
            try
            {
                object[] values = m_values.Lines.Cast<object>().ToArray();
                m_dataSource.Set(section, node.Text, ConfigControl.DontForceSave, values);
                Raise(EditNodeSelected, new BasePropertyEventArgs(section, node.Text, values));
            }
            catch (Exception ex)
            {
                Raise(NodeError, new BasePropertyEventArgs(section, node.Text, null) { Error = ex.Message });
            }
        }

        private void Raise(EventHandler<BasePropertyEventArgs> handler, BasePropertyEventArgs args)
        {
            if (handler != null) handler(this, args);
        }
    }
}
