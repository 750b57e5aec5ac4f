// Replaces Infragistics' controls: explorer bar, tree, status bar, tool tips, data source and the calc manager/list view types, on standard WinForms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public enum ToolTipImage { Default }
}

namespace Infragistics.Win.UltraWinToolTip
{
    public class UltraToolTipInfo
    {
        internal UltraToolTipInfo() { }
        public UltraToolTipInfo(string text, ToolTipImage image, string title, DefaultableBoolean enabled) { ToolTipText = text; ToolTipImage = image; ToolTipTitle = title; Enabled = enabled; }
        internal string ToolTipText { get; set; }
        internal string ToolTipTitle { get; set; }
        internal ToolTipImage ToolTipImage { get; set; }
        internal DefaultableBoolean Enabled { get; set; }
    }

    /// <summary>Tool tips with a title, shown through a standard ToolTip.</summary>
    public class UltraToolTipManager : Component
    {
        private readonly ToolTip m_Tip = new ToolTip { ShowAlways = true };
        private readonly Dictionary<Control, UltraToolTipInfo> m_Infos = new Dictionary<Control, UltraToolTipInfo>();
        public UltraToolTipManager() { m_Tip.Popup += (s, e) => { m_Tip.ToolTipTitle = e.AssociatedControl != null && m_Infos.TryGetValue(e.AssociatedControl, out var i) ? i.ToolTipTitle ?? "" : ""; }; }
        internal UltraToolTipManager(IContainer container) : this() { container?.Add(this); }
        public void SetUltraToolTip(Control control, UltraToolTipInfo info)
        {
            m_Infos[control] = info;
            // The info's ToolTipImage is never shown, since only the text and the title reach the
            // standard ToolTip. An info whose Enabled is False removes the tip.
            m_Tip.SetToolTip(control, info != null && info.Enabled != DefaultableBoolean.False ? info.ToolTipText : null);
        }
        protected override void Dispose(bool disposing) { if (disposing) m_Tip.Dispose(); base.Dispose(disposing); }
    }
}

namespace Infragistics.Win.UltraWinExplorerBar
{
    public enum NavigationPaneExpandedState { Expanded, Collapsed }
    public enum UltraExplorerBarStyle { Listbar, OutlookNavigationPane }

    public class BetweenTextAndImageUIElement { }

    public class CancelableGroupEventArgs : CancelEventArgs
    {
        internal CancelableGroupEventArgs(UltraExplorerBarGroup group) { Group = group; }
        public UltraExplorerBarGroup Group { get; }
    }
    public delegate void ActiveGroupChangingEventHandler(object sender, CancelableGroupEventArgs e);

    public class ItemEventArgs : EventArgs
    {
        internal ItemEventArgs(UltraExplorerBarItem item) { Item = item; }
        public UltraExplorerBarItem Item { get; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemEventArgs e);

    public class GroupAppearances
    {
        public Appearance HeaderAppearance { get; set; } = new Appearance();
        internal Appearance Appearance { get; set; } = new Appearance();
    }

    public class UltraExplorerBarGroupSettings
    {
        public GroupAppearances AppearancesLarge { get; } = new GroupAppearances();
        public GroupAppearances AppearancesSmall { get; } = new GroupAppearances();
        public string NavigationPaneCollapsedGroupAreaText { get; set; }
    }

    public class UltraExplorerBarItem : Infragistics.Shared.SubObjectBase
    {
        internal UltraExplorerBarItem(string key, string text) { Key = key; Text = text; }
        public string Key { get; }
        internal string Text { get; set; }
        public UltraExplorerBarGroup Group { get; internal set; }
        public override string ToString() { return Text ?? Key; }
        internal bool Visible { get; set; } = true;
        internal GroupAppearances Settings { get; } = new GroupAppearances();
    }

    public class UltraExplorerBarItemsCollection : IEnumerable<UltraExplorerBarItem>
    {
        private readonly List<UltraExplorerBarItem> m_Items = new List<UltraExplorerBarItem>();
        private readonly UltraExplorerBarGroup m_Group;
        internal UltraExplorerBarItemsCollection(UltraExplorerBarGroup group) { m_Group = group; }
        public int Count { get { return m_Items.Count; } }
        public UltraExplorerBarItem this[int index] { get { return m_Items[index]; } }
        public UltraExplorerBarItem this[string key] { get { var i = m_Items.FirstOrDefault(x => x.Key == key); if (i == null) throw new KeyNotFoundException(key); return i; } }
        public bool Exists(string key) { return m_Items.Any(x => x.Key == key); }
        public UltraExplorerBarItem Add(string key, string text) { var i = new UltraExplorerBarItem(key, text) { Group = m_Group }; m_Items.Add(i); m_Group.Changed(); return i; }
        public UltraExplorerBarItem Add(string key) { return Add(key, key); }
        public void Clear() { m_Items.Clear(); m_Group.Changed(); }
        public void Remove(UltraExplorerBarItem item) { m_Items.Remove(item); m_Group.Changed(); }
        public IEnumerator<UltraExplorerBarItem> GetEnumerator() { return m_Items.ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class UltraExplorerBarGroup : Infragistics.Shared.SubObjectBase
    {
        public UltraExplorerBarGroup() { Items = new UltraExplorerBarItemsCollection(this); }
        public UltraExplorerBarGroup(string key) : this() { Key = key; }
        public UltraExplorerBarGroup(string key, string text) : this(key) { m_Text = text; }
        internal UltraExplorerBar Bar { get; set; }
        public string Key { get; set; }
        private string m_Text;
        public string Text { get { return m_Text ?? Key; } set { m_Text = value; Changed(); } }
        private bool m_Enabled = true;
        public bool Enabled { get { return m_Enabled; } set { m_Enabled = value; Changed(); } }
        private bool m_Visible = true;
        public bool Visible { get { return m_Visible; } set { m_Visible = value; Changed(); } }
        public bool Active { get { return Bar != null && Bar.ActiveGroup == this; } set { if (value && Bar != null) Bar.ActiveGroup = this; } }
        internal bool Selected { get { return Bar != null && Bar.SelectedGroup == this; } set { if (value && Bar != null) Bar.SelectedGroup = this; } }
        internal int Index { get { return Bar == null ? -1 : Bar.Groups.IndexOf(this); } }
        public UltraExplorerBarItemsCollection Items { get; }
        public UltraExplorerBarGroupSettings Settings { get; } = new UltraExplorerBarGroupSettings();
        internal void Changed() { Bar?.Rebuild(); }
    }

    public class UltraExplorerBarGroupsCollection : IEnumerable<UltraExplorerBarGroup>
    {
        private readonly List<UltraExplorerBarGroup> m_Groups = new List<UltraExplorerBarGroup>();
        private readonly UltraExplorerBar m_Bar;
        internal UltraExplorerBarGroupsCollection(UltraExplorerBar bar) { m_Bar = bar; }
        public int Count { get { return m_Groups.Count; } }
        public UltraExplorerBarGroup this[int index] { get { return m_Groups[index]; } }
        public UltraExplorerBarGroup this[string key] { get { var g = m_Groups.FirstOrDefault(x => x.Key == key); if (g == null) throw new KeyNotFoundException("Group not found: " + key); return g; } }
        public bool Exists(string key) { return m_Groups.Any(x => x.Key == key); }
        public int IndexOf(UltraExplorerBarGroup g) { return m_Groups.IndexOf(g); }
        public UltraExplorerBarGroup Add(string key, string text) { var g = new UltraExplorerBarGroup(key, text); Add(g); return g; }
        public UltraExplorerBarGroup Add(string key) { return Add(key, key); }
        public int Add(UltraExplorerBarGroup g) { g.Bar = m_Bar; m_Groups.Add(g); m_Bar.Rebuild(); return m_Groups.Count - 1; }
        public void AddRange(UltraExplorerBarGroup[] groups) { foreach (var g in groups) Add(g); }
        public void Remove(UltraExplorerBarGroup g) { m_Groups.Remove(g); m_Bar.Rebuild(); }
        public IEnumerator<UltraExplorerBarGroup> GetEnumerator() { return m_Groups.ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>Navigation pane: the active group's items as a list above a stack of group buttons.</summary>
    public class UltraExplorerBar : Panel
    {
        private readonly ListBox m_Items = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        private readonly FlowLayoutPanel m_Buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoSize = true };
        private readonly Label m_Header = new Label { Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleLeft, Font = new Font(Control.DefaultFont, FontStyle.Bold), BackColor = SystemColors.ActiveCaption, ForeColor = SystemColors.ActiveCaptionText };
        private UltraExplorerBarGroup m_Active;
        private int m_ExpandedWidth;

        public UltraExplorerBar()
        {
            Groups = new UltraExplorerBarGroupsCollection(this);
            Controls.Add(m_Items); Controls.Add(m_Buttons); Controls.Add(m_Header);
            m_Items.Click += (s, e) => { if (m_Items.SelectedItem is UltraExplorerBarItem i) ItemClick?.Invoke(this, new ItemEventArgs(i)); };
            // the pane's header button collapses and expands the pane
            m_Header.Click += (s, e) => NavigationPaneExpandedState = m_State == NavigationPaneExpandedState.Collapsed ? NavigationPaneExpandedState.Expanded : NavigationPaneExpandedState.Collapsed;
        }

        public UltraExplorerBarGroupsCollection Groups { get; }
        /// <summary>
        /// The bar's GroupSettings are never read when drawing; only each group's small header
        /// image is used.
        /// </summary>
        public UltraExplorerBarGroupSettings GroupSettings { get; } = new UltraExplorerBarGroupSettings();
        /// <summary>
        /// Style is only stored. The bar is always drawn as an item list above group buttons, for
        /// Listbar as well as for OutlookNavigationPane.
        /// </summary>
        public UltraExplorerBarStyle Style { get; set; }
        public event ItemClickEventHandler ItemClick;
        public event ActiveGroupChangingEventHandler ActiveGroupChanging;

        public UltraExplorerBarGroup ActiveGroup
        {
            get { return m_Active; }
            set
            {
                if (value == m_Active) return;
                var args = new CancelableGroupEventArgs(value);
                ActiveGroupChanging?.Invoke(this, args);
                if (args.Cancel) return;
                m_Active = value;
                Rebuild();
            }
        }

        public UltraExplorerBarGroup SelectedGroup { get { return ActiveGroup; } set { ActiveGroup = value; } }

        private NavigationPaneExpandedState m_State;
        public NavigationPaneExpandedState NavigationPaneExpandedState
        {
            get { return m_State; }
            set
            {
                if (m_State == value) return;
                m_State = value;
                if (value == NavigationPaneExpandedState.Collapsed) { m_ExpandedWidth = Width; Width = 36; }
                else if (m_ExpandedWidth > 0) Width = m_ExpandedWidth;
                Rebuild();
            }
        }

        internal void Rebuild()
        {
            bool collapsed = m_State == NavigationPaneExpandedState.Collapsed;
            m_Header.Text = collapsed ? "\u00BB" : m_Active?.Text ?? "";
            m_Items.Visible = !collapsed;
            m_Items.BeginUpdate();
            m_Items.Items.Clear();
            if (m_Active != null) foreach (var i in m_Active.Items) if (i.Visible) m_Items.Items.Add(i);
            m_Items.EndUpdate();
            m_Buttons.SuspendLayout();
            foreach (Control c in m_Buttons.Controls.Cast<Control>().ToList()) c.Dispose();
            foreach (var g in Groups)
            {
                if (!g.Visible) continue;
                var grp = g;
                var img = g.Settings.AppearancesSmall.HeaderAppearance.Image as Image;
                var b = new Button
                {
                    Text = collapsed ? "" : g.Text, Image = img, ImageAlign = ContentAlignment.MiddleLeft, TextAlign = ContentAlignment.MiddleLeft,
                    TextImageRelation = TextImageRelation.ImageBeforeText, Enabled = g.Enabled, Width = Math.Max(30, Width - 4), Height = 28,
                    FlatStyle = FlatStyle.Flat, Font = g == m_Active ? new Font(Font, FontStyle.Bold) : Font, Tag = g, Margin = new Padding(1),
                };
                b.Click += (s, e) => ActiveGroup = grp;
                m_Buttons.Controls.Add(b);
            }
            m_Buttons.ResumeLayout();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            foreach (Control c in m_Buttons.Controls) c.Width = Math.Max(30, Width - 4);
        }
    }
}

namespace Infragistics.Win.UltraWinTree
{
    public enum ViewStyle { Default, OutlookExpress, Grid }
    public enum NodeConnectorStyle { Default, None }
    public enum NodeLayoutLabelPosition { Default, None }
    public enum ColumnAutoSizeMode { Default, AllNodes }
    public enum UltraTreeDisplayStyle { Default, WindowsVista }

    public class AfterCellEnterEditModeEventArgs : EventArgs { }

    public class Override
    {
        public Appearance ActiveNodeAppearance { get; set; } = new Appearance();
    }

    public class UltraTreeColumnSettings
    {
        public ColumnAutoSizeMode ColumnAutoSizeMode { get; set; }
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public NodeLayoutLabelPosition LabelPosition { get; set; }
    }

    /// <summary>A tree over TreeView: the settings map onto lines and selection.</summary>
    public class UltraTree : TreeView, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        public UltraTree() { HideSelection = false; }
        private Override m_Override = new Override();
        public Override Override { get { return m_Override; } set { m_Override = value ?? new Override(); } }
        public UltraTreeColumnSettings ColumnSettings { get; } = new UltraTreeColumnSettings();
        private NodeConnectorStyle m_Connector;
        public NodeConnectorStyle NodeConnectorStyle { get { return m_Connector; } set { m_Connector = value; ShowLines = value != NodeConnectorStyle.None; } }
        /// <summary>
        /// ViewStyle, DisplayStyle, ColumnSettings and the Override's ActiveNodeAppearance are only
        /// stored. The only setting that changes how the TreeView draws is NodeConnectorStyle.None,
        /// which hides the lines.
        /// </summary>
        public ViewStyle ViewStyle { get; set; }
        public UltraTreeDisplayStyle DisplayStyle { get; set; }
    }
}

namespace Infragistics.Win.UltraWinStatusBar
{
    public enum PanelStyle { Text, Progress }
    public enum PanelSizing { Fixed, Automatic, Spring }

    public class CancelablePanelEventArgs : CancelEventArgs
    {
        internal CancelablePanelEventArgs(UltraStatusPanel panel) { Panel = panel; }
        public UltraStatusPanel Panel { get; }
    }

    public class PanelClickEventArgs : EventArgs
    {
        internal PanelClickEventArgs(UltraStatusPanel panel, MouseButtons button) { Panel = panel; Button = button; }
        public UltraStatusPanel Panel { get; }
        public MouseButtons Button { get; }
    }
    public delegate void PanelClickEventHandler(object sender, PanelClickEventArgs e);

    public class ProgressBarInfo
    {
        private readonly UltraStatusPanel m_Panel;
        internal ProgressBarInfo(UltraStatusPanel panel) { m_Panel = panel; }
        private int m_Min, m_Max = 100, m_Value;
        public int Minimum { get { return m_Min; } set { m_Min = value; m_Panel.Sync(); } }
        public int Maximum { get { return m_Max; } set { m_Max = value; m_Panel.Sync(); } }
        public int Value { get { return m_Value; } set { m_Value = value; m_Panel.Sync(); } }
        /// <summary>
        /// Label is never drawn. A progress panel shows only the bar, without the text Infragistics
        /// can draw over it.
        /// </summary>
        internal string Label { get; set; }
    }

    /// <summary>One panel of the status bar, shown as a label, or as a progress bar for PanelStyle.Progress.</summary>
    public class UltraStatusPanel : Infragistics.Shared.SubObjectBase
    {
        private readonly ToolStripStatusLabel m_Label = new ToolStripStatusLabel();
        private readonly ToolStripProgressBar m_Progress = new ToolStripProgressBar();
        private readonly ToolStripControlHost m_Host;
        internal UltraStatusPanel() : this(null) { }
        internal UltraStatusPanel(string key)
        {
            Key = key;
            ProgressBarInfo = new ProgressBarInfo(this);
            m_Label.Tag = this; m_Progress.Tag = this;
            // Only the label raises PanelClick, so clicks on a progress panel raise nothing here.
            // A click that carries no mouse data counts as the left button.
            m_Label.Click += (s, e) => UltraStatusBar?.RaisePanelClick(this, (e as MouseEventArgs)?.Button ?? MouseButtons.Left);
        }
        public string Key { get; set; }
        public UltraStatusBar UltraStatusBar { get; internal set; }
        private PanelStyle m_Style;
        internal PanelStyle Style { get { return m_Style; } set { m_Style = value; UltraStatusBar?.Rebuild(); } }
        public string Text { get { return m_Label.Text; } set { m_Label.Text = value; } }
        public string ToolTipText { get { return m_Label.ToolTipText; } set { m_Label.ToolTipText = value; m_Progress.ToolTipText = value; } }
        private bool m_Visible = true;
        public bool Visible { get { return m_Visible; } set { m_Visible = value; Item.Visible = value; } }
        public int Width { get { return Item.Width; } set { Item.AutoSize = false; Item.Width = value; } }
        private PanelSizing m_Sizing;
        public PanelSizing SizingMode { get { return m_Sizing; } set { m_Sizing = value; m_Label.Spring = value == PanelSizing.Spring; } }
        public ProgressBarInfo ProgressBarInfo { get; }
        private readonly Appearance m_Appearance = new Appearance();
        public Appearance Appearance { get { Sync(); return m_Appearance; } }
        /// <summary>The panel's element: its Control is the status bar it is drawn on.</summary>
        public UIElement UIElement { get { return UltraStatusBar == null ? null : new UIElement(UltraStatusBar, this); } }
        internal ToolStripItem Item { get { return m_Style == PanelStyle.Progress ? (ToolStripItem)m_Progress : m_Label; } }

        internal void Sync()
        {
            m_Progress.Minimum = Math.Min(ProgressBarInfo.Minimum, ProgressBarInfo.Maximum);
            m_Progress.Maximum = Math.Max(ProgressBarInfo.Minimum, ProgressBarInfo.Maximum);
            m_Progress.Value = Math.Max(m_Progress.Minimum, Math.Min(m_Progress.Maximum, ProgressBarInfo.Value));
            UltraStatusBar?.ScheduleAppearance();
        }

        /// <summary>
        /// Only the back and fore colors are applied, and only to the label. Fonts, images and the
        /// progress bar's colors from the Appearance are ignored.
        /// </summary>
        internal void ApplyAppearance()
        {
            m_Label.BackColor = m_Appearance.BackColor.IsEmpty ? Color.Empty : m_Appearance.BackColor;
            m_Label.ForeColor = m_Appearance.ForeColor.IsEmpty ? SystemColors.ControlText : m_Appearance.ForeColor;
        }
    }

    public class StatusPanelsCollection : IEnumerable<UltraStatusPanel>
    {
        private readonly List<UltraStatusPanel> m_Panels = new List<UltraStatusPanel>();
        private readonly UltraStatusBar m_Bar;
        internal StatusPanelsCollection(UltraStatusBar bar) { m_Bar = bar; }
        public int Count { get { return m_Panels.Count; } }
        public UltraStatusPanel this[int index] { get { return m_Panels[index]; } }
        public UltraStatusPanel this[string key] { get { var p = m_Panels.FirstOrDefault(x => x.Key == key); if (p == null) throw new KeyNotFoundException("Panel not found: " + key); return p; } }
        public bool Exists(string key) { return m_Panels.Any(x => x.Key == key); }
        public UltraStatusPanel Add(string key) { var p = new UltraStatusPanel(key); Add(p); return p; }
        public UltraStatusPanel Add(string key, PanelStyle style) { var p = new UltraStatusPanel(key) { Style = style }; Add(p); return p; }
        public int Add(UltraStatusPanel p) { p.UltraStatusBar = m_Bar; m_Panels.Add(p); m_Bar.Rebuild(); return m_Panels.Count - 1; }
        public void AddRange(UltraStatusPanel[] panels) { foreach (var p in panels) Add(p); }
        public void Clear() { m_Panels.Clear(); m_Bar.Rebuild(); }
        public IEnumerator<UltraStatusPanel> GetEnumerator() { return m_Panels.ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>Status bar over StatusStrip.</summary>
    public class UltraStatusBar : StatusStrip
    {
        public UltraStatusBar() { Panels = new StatusPanelsCollection(this); }
        public StatusPanelsCollection Panels { get; }
        public event PanelClickEventHandler PanelClick;
        internal void RaisePanelClick(UltraStatusPanel p, MouseButtons b) { PanelClick?.Invoke(this, new PanelClickEventArgs(p, b)); }
        internal void Rebuild()
        {
            Items.Clear();
            foreach (var p in Panels) { p.Item.Visible = p.Visible; Items.Add(p.Item); }
        }
        internal void ScheduleAppearance()
        {
            if (IsHandleCreated && InvokeRequired) { BeginInvoke((Action)ApplyAppearances); return; }
            ApplyAppearances();
        }
        private void ApplyAppearances() { foreach (var p in Panels) p.ApplyAppearance(); }
        public override void Refresh() { ApplyAppearances(); base.Refresh(); }
    }
}

namespace Infragistics.Win.UltraWinDataSource
{
    public class CellDataRequestedEventArgs : EventArgs { }

    public class UltraDataColumn
    {
        internal UltraDataColumn(DataColumn c) { Column = c; }
        public DataColumn Column { get; }
        internal string Key { get { return Column.ColumnName; } }
        internal Type DataType { get { return Column.DataType; } set { Column.DataType = value; } }
    }

    public class UltraDataColumnsCollection : IEnumerable<UltraDataColumn>
    {
        private readonly DataTable m_Table;
        internal UltraDataColumnsCollection(DataTable t) { m_Table = t; }
        public int Count { get { return m_Table.Columns.Count; } }
        /// <summary>
        /// Each access wraps the DataColumn in a new UltraDataColumn, so two reads of the same key
        /// give different objects, unlike Infragistics, which keeps stored column objects.
        /// </summary>
        public UltraDataColumn this[string key] { get { return new UltraDataColumn(m_Table.Columns[key]); } }
        public UltraDataColumn this[int index] { get { return new UltraDataColumn(m_Table.Columns[index]); } }
        public UltraDataColumn Add(string key) { return Add(key, typeof(string)); }
        public UltraDataColumn Add(string key, Type type) { return new UltraDataColumn(m_Table.Columns.Add(key, type)); }
        public void Clear() { m_Table.Rows.Clear(); m_Table.Columns.Clear(); }
        public IEnumerator<UltraDataColumn> GetEnumerator() { return m_Table.Columns.Cast<DataColumn>().Select(c => new UltraDataColumn(c)).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class UltraDataBand
    {
        private readonly DataTable m_Table;
        internal UltraDataBand(DataTable t) { m_Table = t; Columns = new UltraDataColumnsCollection(t); }
        public string Key { get { return m_Table.TableName; } set { m_Table.TableName = value ?? ""; } }
        public UltraDataColumnsCollection Columns { get; }
    }

    public class UltraDataRow
    {
        internal UltraDataRow(DataRow r) { Row = r; }
        internal DataRow Row { get; }
        public object this[string key] { get { return Row[key]; } set { Row[key] = value ?? DBNull.Value; } }
        internal object this[int index] { get { return Row[index]; } set { Row[index] = value ?? DBNull.Value; } }
        internal int Index { get { return Row.Table.Rows.IndexOf(Row); } }
    }

    public class UltraDataRowsCollection : IEnumerable<UltraDataRow>
    {
        private readonly DataTable m_Table;
        internal UltraDataRowsCollection(DataTable t) { m_Table = t; }
        public int Count { get { return m_Table.Rows.Count; } }
        /// <summary>
        /// Rows are also wrapped anew on every access, so an UltraDataRow cannot be compared by
        /// reference with one read earlier.
        /// </summary>
        public UltraDataRow this[int index] { get { return new UltraDataRow(m_Table.Rows[index]); } }
        public UltraDataRow Add() { var r = m_Table.NewRow(); m_Table.Rows.Add(r); return new UltraDataRow(r); }
        public void Clear() { m_Table.Rows.Clear(); }
        /// <summary>Adds or removes rows at the end so that there are count rows.</summary>
        public void SetCount(int count)
        {
            while (m_Table.Rows.Count > count) m_Table.Rows.RemoveAt(m_Table.Rows.Count - 1);
            while (m_Table.Rows.Count < count) m_Table.Rows.Add(m_Table.NewRow());
        }
        public IEnumerator<UltraDataRow> GetEnumerator() { return m_Table.Rows.Cast<DataRow>().Select(r => new UltraDataRow(r)).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>An in-memory data source (one band) kept in a DataTable; grids bind to it as a list source.</summary>
    public class UltraDataSource : Component, IListSource, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        /// <summary>
        /// One DataTable holds the only band. The child bands and on-demand data through
        /// CellDataRequested that Infragistics offers are absent here.
        /// </summary>
        private readonly DataTable m_Table = new DataTable("Band 0");
        internal UltraDataSource() { Band = new UltraDataBand(m_Table); Rows = new UltraDataRowsCollection(m_Table); }
        public UltraDataSource(IContainer container) : this() { container?.Add(this); }
        public UltraDataBand Band { get; }
        public UltraDataRowsCollection Rows { get; }
        public bool ContainsListCollection { get { return false; } }
        public IList GetList() { return m_Table.DefaultView; }
    }
}

namespace Infragistics.Win.UltraWinCalcManager
{
    public class CalcManagerEventManager { }
}

namespace Infragistics.Win.UltraWinCalcManager.FormulaBuilder
{
    /// <summary>
    /// This is an empty form, so showing it displays no formula editor.
    /// </summary>
    public class FormulaBuilderDialog : Form { }
}

namespace Infragistics.Win.UltraWinListView
{
    public class CancelableColumnEventArgs : CancelEventArgs { }
}

namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
    internal class ExcelExportNamespace { }
}
