// Replaces Infragistics' controls: UltraToolbarsManager and its ribbon (Infragistics.Win.UltraWinToolbars), shown as a MenuStrip + ToolStrip bar.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Every change to tools, tabs or groups only marks the bar for a deferred rebuild that
    /// recreates the whole menu and tool strip from scratch, unlike Infragistics, which draws its
    /// own ribbon with its own elements rather than WinForms strips.
    /// </summary>
    public enum RibbonToolSize { Default, Normal, Large }
    public enum FileMenuStyle { Default, ApplicationMenu2010 }
    public enum ToolbarStyle { Default, Office2010 }

    public class ActivePopupNotchUIElement { }

    public class ToolClickEventArgs : EventArgs
    {
        internal ToolClickEventArgs(ToolBase tool) { Tool = tool; }
        public ToolBase Tool { get; }
    }
    public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

    public class ToolEventArgs : EventArgs
    {
        internal ToolEventArgs(ToolBase tool) { Tool = tool; }
        public ToolBase Tool { get; }
    }
    public delegate void ToolEventHandler(object sender, ToolEventArgs e);

    public class ToolDropdownEventArgs : ToolEventArgs
    {
        internal ToolDropdownEventArgs(ToolBase tool) : base(tool) { }
    }
    public delegate void ToolDropdownEventHandler(object sender, ToolDropdownEventArgs e);

    public class AppearancesHolder
    {
        public Appearance Appearance { get; set; } = new Appearance();
    }

    /// <summary>Properties shared by every instance of one tool.</summary>
    public class SharedProps
    {
        internal SharedProps(ToolBase root) { RootTool = root; }
        public ToolBase RootTool { get; }
        private string m_Caption;
        public string Caption { get { return m_Caption; } set { m_Caption = value; RootTool.Changed(); } }
        private bool m_Enabled = true;
        public bool Enabled { get { return m_Enabled; } set { m_Enabled = value; RootTool.Changed(); } }
        private bool m_Visible = true;
        public bool Visible { get { return m_Visible; } set { m_Visible = value; RootTool.Changed(); } }
        private string m_ToolTip;
        public string ToolTipText { get { return m_ToolTip; } set { m_ToolTip = value; RootTool.Changed(); } }
        internal Shortcut Shortcut { get; set; }
        public AppearancesHolder AppearancesSmall { get; } = new AppearancesHolder();
        internal AppearancesHolder AppearancesLarge { get; } = new AppearancesHolder();
    }

    public class InstanceProps
    {
        public RibbonToolSize PreferredSizeOnRibbon { get; set; }
        internal string Caption { get; set; }
        internal bool Visible { get; set; } = true;
    }

    /// <summary>A tool: one root registered with the manager, and instances placed in ribbon groups or menus sharing its SharedProps.</summary>
    public abstract class ToolBase : Infragistics.Shared.SubObjectBase
    {
        private SharedProps m_Shared;
        private Image m_Image;

        protected ToolBase(string key) { Key = key; m_Shared = new SharedProps(this); }

        public string Key { get; }
        public SharedProps SharedProps { get { return m_Shared; } }
        public InstanceProps InstanceProps { get; private set; } = new InstanceProps();
        internal UltraToolbarsManager ToolbarsManager { get; set; }
        internal ToolBase Root { get; private set; }
        public Image CustomizedImage
        {
            get { return Root != null && Root != this && m_Image == null ? Root.CustomizedImage : m_Image; }
            set { m_Image = value; Changed(); }
        }
        internal Image DisplayImage { get { return CustomizedImage ?? SharedProps.AppearancesLarge.Appearance.Image ?? SharedProps.AppearancesSmall.Appearance.Image; } }
        internal string DisplayCaption { get { return CaptionResolved; } }
        public string CaptionResolved { get { return InstanceProps.Caption ?? SharedProps.Caption ?? Key; } }

        internal ToolBase CreateInstance()
        {
            var copy = (ToolBase)MemberwiseClone();
            copy.InstanceProps = new InstanceProps();
            copy.Root = Root ?? this;
            copy.m_Image = null;
            copy.Tag = Tag;
            copy.OnInstanceCreated();
            return copy;
        }

        protected virtual void OnInstanceCreated() { }

        internal void Changed() { ToolbarsManager?.Invalidate(); }

        /// <summary>Raises ToolClick on the manager as a click on this tool.</summary>
        public virtual void PerformClick() { ToolbarsManager?.RaiseToolClick(this); }

        internal virtual ToolStripItem CreateItem(RibbonToolSize size)
        {
            var b = new ToolStripButton(DisplayCaption) { Enabled = SharedProps.Enabled, ToolTipText = SharedProps.ToolTipText, Tag = this };
            ApplyImage(b, size);
            b.Click += (s, e) => PerformClick();
            return b;
        }

        internal void ApplyImage(ToolStripItem item, RibbonToolSize size)
        {
            var img = DisplayImage;
            if (img != null)
            {
                item.Image = img;
                item.ImageScaling = size == RibbonToolSize.Large ? ToolStripItemImageScaling.None : ToolStripItemImageScaling.SizeToFit;
                item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                item.TextImageRelation = size == RibbonToolSize.Large ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
            }
        }

        public override string ToString() { return Key; }
    }

    public class ButtonTool : ToolBase
    {
        public ButtonTool(string key) : base(key) { }
    }

    public class StateButtonTool : ButtonTool
    {
        public StateButtonTool(string key) : base(key) { }
        private bool m_Checked;
        public bool Checked
        {
            get { return Root != null && Root != this ? Root is StateButtonTool r && r.Checked : m_Checked; }
            set
            {
                if (Root != null && Root != this && Root is StateButtonTool r) { r.Checked = value; return; }
                if (m_Checked == value) return;
                m_Checked = value; Changed();
            }
        }
        public override void PerformClick() { Checked = !Checked; base.PerformClick(); }
        internal override ToolStripItem CreateItem(RibbonToolSize size)
        {
            var b = (ToolStripButton)base.CreateItem(size);
            b.CheckOnClick = false;
            b.Checked = Checked;
            return b;
        }
    }

    public class LabelTool : ToolBase
    {
        public LabelTool(string key) : base(key) { }
        internal override ToolStripItem CreateItem(RibbonToolSize size)
        {
            var l = new ToolStripLabel(DisplayCaption) { Enabled = SharedProps.Enabled, ToolTipText = SharedProps.ToolTipText, Tag = this };
            ApplyImage(l, size);
            return l;
        }
    }

    /// <summary>A drop-down list tool: its ValueList holds the items; Value/SelectedItem change raise ToolValueChanged.</summary>
    public class ComboBoxTool : ToolBase
    {
        public ComboBoxTool(string key) : base(key) { m_List = new ValueList(); }
        private ValueList m_List;
        public ValueList ValueList { get { return Root is ComboBoxTool r && r != this ? r.ValueList : m_List; } set { m_List = value; Changed(); } }
        private ToolEventHandler m_ValueChanged;
        /// <summary>Raised when the value changes in any instance of the tool; handlers live on the root tool.</summary>
        public event ToolEventHandler ToolValueChanged
        {
            add { var root = Root as ComboBoxTool ?? this; root.m_ValueChanged += value; }
            remove { var root = Root as ComboBoxTool ?? this; root.m_ValueChanged -= value; }
        }
        internal DropDownStyle DropDownStyle { get; set; }
        public int SelectedIndex
        {
            get { return ValueList.SelectedIndex; }
            set { if (ValueList.SelectedIndex == value) return; ValueList.SelectedIndex = value; OnValueChanged(); }
        }
        public ValueListItem SelectedItem
        {
            get { return ValueList.SelectedItem; }
            set { SelectedIndex = value == null ? -1 : ValueList.ValueListItems.IndexOf(value); }
        }
        // A value that is not in the list is kept as the combo's own (edit text), as the editable combo does.
        private object m_FreeValue;
        public object Value
        {
            get { return SelectedItem != null ? SelectedItem.DataValue : m_FreeValue; }
            set
            {
                int idx = -1;
                for (int i = 0; i < ValueList.ValueListItems.Count; i++) if (Equals(ValueList.ValueListItems[i].DataValue, value)) { idx = i; break; }
                object was = Value;
                m_FreeValue = idx < 0 ? value : null;
                if (SelectedIndex != idx) SelectedIndex = idx;
                else if (!Equals(was, Value)) OnValueChanged();   // a new value typed into the combo
            }
        }
        internal string Text { get { return SelectedItem?.DisplayText ?? ""; } }
        private void OnValueChanged()
        {
            var root = Root as ComboBoxTool ?? this;
            root.m_ValueChanged?.Invoke(root, new ToolEventArgs(this));
            ToolbarsManager?.RaiseToolValueChanged(this);
            Changed();
        }
        internal override ToolStripItem CreateItem(RibbonToolSize size)
        {
            // The shown combo is always a drop-down list, whatever DropDownStyle holds, so no text
            // can be typed into it on the bar, unlike Infragistics, whose ComboBoxTool follows its
            // DropDownStyle and can be editable; a free value only arrives through the Value
            // setter.
            var c = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Enabled = SharedProps.Enabled, ToolTipText = SharedProps.ToolTipText ?? SharedProps.Caption, Tag = this };
            foreach (ValueListItem i in ValueList.ValueListItems) c.Items.Add(i);
            c.SelectedIndex = Math.Min(SelectedIndex, c.Items.Count - 1);
            c.SelectedIndexChanged += (s, e) => SelectedIndex = c.SelectedIndex;
            return c;
        }
    }

    /// <summary>Font-name list: a combo filled with the installed font families.</summary>
    public class FontListTool : ComboBoxTool
    {
        public FontListTool(string key) : base(key)
        {
            foreach (var f in FontFamily.Families) ValueList.ValueListItems.Add(f.Name, f.Name);
        }
    }

    public class ToolsCollectionBase : IEnumerable<ToolBase>
    {
        protected readonly List<ToolBase> m_Tools = new List<ToolBase>();
        internal UltraToolbarsManager Manager { get; set; }
        public int Count { get { return m_Tools.Count; } }
        public ToolBase this[int index] { get { return m_Tools[index]; } }
        public ToolBase this[string key]
        {
            get
            {
                var t = m_Tools.FirstOrDefault(x => x.Key == key);
                if (t == null) throw new KeyNotFoundException("Tool not found: " + key);
                return t;
            }
        }
        public bool Exists(string key) { return m_Tools.Any(x => x.Key == key); }
        public bool Contains(ToolBase tool) { return m_Tools.Contains(tool); }
        public void Remove(ToolBase tool) { m_Tools.Remove(tool); Manager?.Invalidate(); }
        public void Clear() { m_Tools.Clear(); Manager?.Invalidate(); }
        public IEnumerator<ToolBase> GetEnumerator() { return m_Tools.ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>The manager's own tools: every tool is registered here once.</summary>
    public class RootToolsCollection : ToolsCollectionBase
    {
        public void Add(ToolBase tool)
        {
            if (Exists(tool.Key)) throw new ArgumentException("A tool with key '" + tool.Key + "' already exists.");
            tool.ToolbarsManager = Manager;
            m_Tools.Add(tool);
            Manager?.Invalidate();
        }
        public void AddRange(ToolBase[] tools) { foreach (var t in tools) Add(t); }
    }

    /// <summary>Tools placed in a group or menu: instances of root tools.</summary>
    public class ToolsCollection : ToolsCollectionBase
    {
        private readonly Func<UltraToolbarsManager> m_Manager;
        internal ToolsCollection(Func<UltraToolbarsManager> manager) { m_Manager = manager; }
        public ToolBase AddTool(string key)
        {
            var mgr = m_Manager();
            if (mgr == null) throw new InvalidOperationException("The tools collection is not attached to a toolbars manager.");
            var inst = mgr.Tools[key].CreateInstance();
            m_Tools.Add(inst);
            mgr.Invalidate();
            return inst;
        }
    }

    public class PopupMenuTool : ToolBase
    {
        public PopupMenuTool(string key) : base(key) { Tools = new ToolsCollection(() => ToolbarsManager); }
        public ToolsCollection Tools { get; private set; }
        protected override void OnInstanceCreated() { var root = (PopupMenuTool)Root; Tools = root.Tools; }
        internal override ToolStripItem CreateItem(RibbonToolSize size)
        {
            var d = new ToolStripDropDownButton(DisplayCaption) { Enabled = SharedProps.Enabled, ToolTipText = SharedProps.ToolTipText, Tag = this };
            ApplyImage(d, size);
            foreach (var t in Tools) if (t.SharedProps.Visible) d.DropDownItems.Add(UltraToolbarsManager.MenuItemFor(t));
            return d;
        }
    }

    public class MdiWindowListTool : ToolBase
    {
        public MdiWindowListTool(string key) : base(key) { }
        internal override ToolStripItem CreateItem(RibbonToolSize size)
        {
            var d = new ToolStripDropDownButton(DisplayCaption) { Tag = this };
            d.DropDownOpening += (s, e) =>
            {
                d.DropDownItems.Clear();
                var form = ToolbarsManager?.DockWithinContainer as Form;
                if (form == null) return;
                foreach (var child in form.MdiChildren)
                {
                    var f = child;
                    var mi = new ToolStripMenuItem(f.Text) { Checked = form.ActiveMdiChild == f };
                    mi.Click += (a, b) => f.Activate();
                    d.DropDownItems.Add(mi);
                }
            };
            return d;
        }
    }

    /// <summary>A tool that drops down a control given to it.</summary>
    public class PopupControlContainerTool : ToolBase
    {
        public PopupControlContainerTool(string key) : base(key) { }
        public Control Control { get; set; }
        public event ToolDropdownEventHandler AfterToolDropdown;
        internal override ToolStripItem CreateItem(RibbonToolSize size)
        {
            var d = new ToolStripDropDownButton(DisplayCaption) { Enabled = SharedProps.Enabled, ToolTipText = SharedProps.ToolTipText, Tag = this };
            ApplyImage(d, size);
            var root = Root as PopupControlContainerTool ?? this;
            d.DropDownOpening += (s, e) =>
            {
                d.DropDownItems.Clear();
                var c = Control ?? root.Control;
                if (c != null) d.DropDownItems.Add(new ToolStripControlHost(c) { AutoSize = false, Size = c.Size });
            };
            d.DropDownOpened += (s, e) => { root.AfterToolDropdown?.Invoke(root, new ToolDropdownEventArgs(this)); ToolbarsManager?.RaiseAfterToolDropdown(this); };
            return d;
        }
    }

    public class RibbonGroup : Infragistics.Shared.SubObjectBase
    {
        public RibbonGroup(string key) { Key = key; Tools = new ToolsCollection(() => Tab?.Ribbon?.Manager); }
        public RibbonGroup(string key, string caption) : this(key) { Caption = caption; }
        internal string Key { get; }
        private string m_Caption;
        public string Caption { get { return m_Caption; } set { m_Caption = value; Tab?.Ribbon?.Manager?.Invalidate(); } }
        public ToolsCollection Tools { get; }
        internal RibbonTab Tab { get; set; }
        internal bool Visible { get; set; } = true;
    }

    public class RibbonGroupCollection : IEnumerable<RibbonGroup>
    {
        private readonly List<RibbonGroup> m_Groups = new List<RibbonGroup>();
        private readonly RibbonTab m_Tab;
        internal RibbonGroupCollection(RibbonTab tab) { m_Tab = tab; }
        public int Count { get { return m_Groups.Count; } }
        public RibbonGroup this[int index] { get { return m_Groups[index]; } }
        public RibbonGroup this[string key]
        {
            get { var g = m_Groups.FirstOrDefault(x => x.Key == key); if (g == null) throw new KeyNotFoundException("Ribbon group not found: " + key); return g; }
        }
        public bool Exists(string key) { return m_Groups.Any(x => x.Key == key); }
        public int Add(RibbonGroup group) { group.Tab = m_Tab; m_Groups.Add(group); m_Tab.Ribbon?.Manager?.Invalidate(); return m_Groups.Count - 1; }
        public RibbonGroup Add(string key) { var g = new RibbonGroup(key); Add(g); return g; }
        public RibbonGroup Add(string key, string caption) { var g = new RibbonGroup(key, caption); Add(g); return g; }
        public void Remove(RibbonGroup group) { m_Groups.Remove(group); m_Tab.Ribbon?.Manager?.Invalidate(); }
        public void Clear() { m_Groups.Clear(); m_Tab.Ribbon?.Manager?.Invalidate(); }
        public IEnumerator<RibbonGroup> GetEnumerator() { return m_Groups.ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class RibbonTab : Infragistics.Shared.SubObjectBase
    {
        internal RibbonTab(string key) { Key = key; Groups = new RibbonGroupCollection(this); }
        internal RibbonTab(string key, string caption) : this(key) { Caption = caption; }
        public string Key { get; set; }
        private string m_Caption;
        public string Caption { get { return m_Caption; } set { m_Caption = value; Ribbon?.Manager?.Invalidate(); } }
        private bool m_Visible = true;
        internal bool Visible { get { return m_Visible; } set { m_Visible = value; Ribbon?.Manager?.Invalidate(); } }
        public RibbonGroupCollection Groups { get; }
        internal Ribbon Ribbon { get; set; }
    }

    public class RibbonTabCollection : IEnumerable<RibbonTab>
    {
        private readonly List<RibbonTab> m_Tabs = new List<RibbonTab>();
        private readonly Ribbon m_Ribbon;
        internal RibbonTabCollection(Ribbon ribbon) { m_Ribbon = ribbon; }
        public int Count { get { return m_Tabs.Count; } }
        public RibbonTab this[int index] { get { return m_Tabs[index]; } }
        public RibbonTab this[string key]
        {
            get { var t = m_Tabs.FirstOrDefault(x => x.Key == key); if (t == null) throw new KeyNotFoundException("Ribbon tab not found: " + key); return t; }
        }
        public bool Exists(string key) { return m_Tabs.Any(x => x.Key == key); }
        public RibbonTab Add(string key) { var t = new RibbonTab(key); Add(t); return t; }
        public RibbonTab Add(string key, string caption) { var t = new RibbonTab(key, caption); Add(t); return t; }
        public int Add(RibbonTab tab) { tab.Ribbon = m_Ribbon; m_Tabs.Add(tab); m_Ribbon.Manager?.Invalidate(); return m_Tabs.Count - 1; }
        public void AddRange(RibbonTab[] tabs) { foreach (var t in tabs) Add(t); }
        public void Remove(RibbonTab tab) { m_Tabs.Remove(tab); m_Ribbon.Manager?.Invalidate(); }
        public IEnumerator<RibbonTab> GetEnumerator() { return m_Tabs.ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ApplicationMenuArea
    {
        internal ApplicationMenuArea(Func<UltraToolbarsManager> manager) { Tools = new ToolsCollection(manager); }
        public ToolsCollection Tools { get; }
    }

    public class ApplicationMenu2010
    {
        internal ApplicationMenu2010(Func<UltraToolbarsManager> manager) { NavigationMenu = new ApplicationMenuArea(manager); }
        public ApplicationMenuArea NavigationMenu { get; }
    }

    public class Ribbon
    {
        internal Ribbon(UltraToolbarsManager manager)
        {
            Manager = manager;
            Tabs = new RibbonTabCollection(this);
            ApplicationMenu2010 = new ApplicationMenu2010(() => Manager);
        }
        internal UltraToolbarsManager Manager { get; }
        public RibbonTabCollection Tabs { get; }
        public ApplicationMenu2010 ApplicationMenu2010 { get; }
        /// <summary>
        /// FileMenuStyle is stored but never read, so the application menu is always shown as a
        /// plain "File" drop-down on the menu strip, unlike Infragistics, where ApplicationMenu2010
        /// opens its own full-window menu.
        /// </summary>
        public FileMenuStyle FileMenuStyle { get; set; }
        private string m_FileCaption = "File";
        public string FileMenuButtonCaption { get { return m_FileCaption; } set { m_FileCaption = value; Manager.Invalidate(); } }
        private bool m_Visible;
        /// <summary>
        /// Rebuild never reads Visible, so tabs and groups are shown whether or not this is set,
        /// unlike Infragistics, where a ribbon that is not visible is not shown.
        /// </summary>
        public bool Visible { get { return m_Visible; } set { m_Visible = value; Manager.Invalidate(); } }
        private bool m_Minimized;
        public bool IsMinimized { get { return m_Minimized; } set { m_Minimized = value; Manager.Invalidate(); } }
        private RibbonTab m_Selected;
        public RibbonTab SelectedTab
        {
            get { return m_Selected ?? Tabs.FirstOrDefault(t => t.Visible); }
            set { m_Selected = value; Manager.Invalidate(); }
        }
        internal string Caption { get; set; }
    }

    /// <summary>Toolbars manager: keeps the tools and the ribbon and shows them on the form it docks within, as a MenuStrip (file menu and tab selectors) over a ToolStrip (the groups of the selected tab).</summary>
    public class UltraToolbarsManager : Component, ISupportInitialize
    {
        private Control m_Container;
        private Panel m_Bar;
        private MenuStrip m_Menu;
        private ToolStrip m_Strip;
        private bool m_Dirty;
        private bool m_Initializing;

        internal UltraToolbarsManager() { Tools = new RootToolsCollection { Manager = this }; Ribbon = new Ribbon(this); }
        public UltraToolbarsManager(IContainer container) : this() { container?.Add(this); }

        public RootToolsCollection Tools { get; }
        public Ribbon Ribbon { get; }
        /// <summary>
        /// Style is stored but never read, so the bar keeps the default WinForms strip look, unlike
        /// Infragistics, where Office2010 changes how the toolbars and ribbon are drawn.
        /// </summary>
        public ToolbarStyle Style { get; set; }

        public event ToolClickEventHandler ToolClick;
        public event ToolEventHandler ToolValueChanged;
        public event ToolDropdownEventHandler AfterToolDropdown;

        internal void RaiseToolClick(ToolBase tool) { ToolClick?.Invoke(this, new ToolClickEventArgs(tool)); }
        internal void RaiseToolValueChanged(ToolBase tool) { ToolValueChanged?.Invoke(this, new ToolEventArgs(tool)); }
        internal void RaiseAfterToolDropdown(ToolBase tool) { AfterToolDropdown?.Invoke(this, new ToolDropdownEventArgs(tool)); }

        /// <summary>The form or control the bar is shown on, docked at its top.</summary>
        public Control DockWithinContainer
        {
            get { return m_Container; }
            set
            {
                if (m_Container == value) return;
                if (m_Bar != null) { m_Bar.Parent?.Controls.Remove(m_Bar); m_Bar.Dispose(); m_Bar = null; }
                m_Container = value;
                if (value == null) return;
                m_Bar = new Panel { Dock = DockStyle.Top, Height = 24 + 70, Name = "RibbonBar" };
                m_Strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden, ImageScalingSize = new Size(32, 32), AutoSize = false };
                m_Menu = new MenuStrip { Dock = DockStyle.Top };
                m_Bar.Controls.Add(m_Strip);
                m_Bar.Controls.Add(m_Menu);
                value.Controls.Add(m_Bar);
                if (value is Form f && f.IsMdiContainer) m_Bar.SendToBack();
                Invalidate();
            }
        }

        public void BeginInit() { m_Initializing = true; }
        public void EndInit() { m_Initializing = false; Invalidate(); }

        internal void Invalidate()
        {
            if (m_Bar == null || m_Initializing || m_Dirty) return;
            m_Dirty = true;
            if (m_Bar.IsHandleCreated) m_Bar.BeginInvoke((Action)Rebuild);
            else m_Bar.HandleCreated += OnBarHandleCreated;
        }

        private void OnBarHandleCreated(object sender, EventArgs e) { m_Bar.HandleCreated -= OnBarHandleCreated; m_Bar.BeginInvoke((Action)Rebuild); }

        /// <summary>Builds the menu (file menu, one item per tab) and the tool strip (the selected tab's groups).</summary>
        internal void Rebuild()
        {
            m_Dirty = false;
            if (m_Bar == null || m_Bar.IsDisposed) return;
            m_Menu.SuspendLayout(); m_Strip.SuspendLayout();
            m_Menu.Items.Clear(); m_Strip.Items.Clear();
            var appTools = Ribbon.ApplicationMenu2010.NavigationMenu.Tools.ToList();
            if (appTools.Count > 0)
            {
                var file = new ToolStripMenuItem(Ribbon.FileMenuButtonCaption ?? "File") { Name = "FileMenu" };
                foreach (var t in appTools) if (t.SharedProps.Visible) file.DropDownItems.Add(MenuItemFor(t));
                m_Menu.Items.Add(file);
            }
            var selected = Ribbon.SelectedTab;
            foreach (var tab in Ribbon.Tabs)
            {
                if (!tab.Visible) continue;
                var t = tab;
                var mi = new ToolStripMenuItem(tab.Caption ?? tab.Key) { Checked = tab == selected, Tag = tab, Name = "Tab_" + tab.Key };
                if (tab == selected) mi.Font = new Font(mi.Font, FontStyle.Bold);
                mi.Click += (s, e) => { if (Ribbon.SelectedTab == t) Ribbon.IsMinimized = !Ribbon.IsMinimized; else Ribbon.SelectedTab = t; };
                m_Menu.Items.Add(mi);
            }
            m_Strip.Visible = !Ribbon.IsMinimized && selected != null;
            m_Bar.Height = m_Menu.PreferredSize.Height + (m_Strip.Visible ? 70 : 0);
            if (selected != null)
            {
                bool first = true;
                foreach (var g in selected.Groups)
                {
                    if (!g.Visible) continue;
                    // Groups are only split by separators in one flat strip, and a group caption
                    // appears only as the fallback tooltip, unlike Infragistics, where each ribbon
                    // group is drawn as its own box with its caption shown.
                    if (!first) m_Strip.Items.Add(new ToolStripSeparator());
                    first = false;
                    foreach (var tool in g.Tools)
                    {
                        if (!tool.SharedProps.Visible || !tool.InstanceProps.Visible) continue;
                        var item = tool.CreateItem(tool.InstanceProps.PreferredSizeOnRibbon);
                        item.Name = tool.Key;
                        if (string.IsNullOrEmpty(item.ToolTipText)) item.ToolTipText = g.Caption;
                        m_Strip.Items.Add(item);
                    }
                }
            }
            m_Strip.ResumeLayout(); m_Menu.ResumeLayout();
        }

        internal static ToolStripItem MenuItemFor(ToolBase t)
        {
            if (t is PopupMenuTool p)
            {
                var sub = new ToolStripMenuItem(t.DisplayCaption) { Enabled = t.SharedProps.Enabled, Image = t.DisplayImage, Tag = t, Name = t.Key };
                foreach (var c in p.Tools) if (c.SharedProps.Visible) sub.DropDownItems.Add(MenuItemFor(c));
                return sub;
            }
            if (t is LabelTool) return new ToolStripLabel(t.DisplayCaption) { Tag = t, Name = t.Key };
            if (t is ComboBoxTool) return t.CreateItem(RibbonToolSize.Normal);
            var mi = new ToolStripMenuItem(t.DisplayCaption) { Enabled = t.SharedProps.Enabled, Image = t.DisplayImage, Tag = t, Name = t.Key, ToolTipText = t.SharedProps.ToolTipText };
            if (t is StateButtonTool st) mi.Checked = st.Checked;
            mi.Click += (s, e) => t.PerformClick();
            return mi;
        }

        /// <summary>The bar as shown, for callers that lay out around it.</summary>
        internal Control Bar { get { return m_Bar; } }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_Bar != null) { m_Bar.Dispose(); m_Bar = null; }
            base.Dispose(disposing);
        }
    }

    /// <summary>The designer's dock areas around the form; the bar itself is placed by the manager.</summary>
    public class UltraToolbarsDockArea : Panel
    {
        public UltraToolbarsManager ToolbarsManager { get; set; }
        public DockStyle DockedPosition { get { return Dock; } set { Dock = value; } }
        /// <summary>
        /// A dock area has no size and shows nothing in this stub, because the bar is a panel the
        /// manager adds to the container; in Infragistics the toolbars are drawn inside the dock
        /// areas themselves.
        /// </summary>
        public UltraToolbarsDockArea() { Size = Size.Empty; }
        /// <summary>A manager placed through its dock areas shows its bar on the form the areas sit on.</summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (ToolbarsManager != null && ToolbarsManager.DockWithinContainer == null && Parent != null && Dock == DockStyle.Top) ToolbarsManager.DockWithinContainer = Parent;
        }
    }
}
