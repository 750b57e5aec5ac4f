// Replaces Infragistics' controls: UltraDockManager (Infragistics.Win.UltraWinDock), laying panes out with docked panels, tab controls and floating forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace Infragistics.Win.UltraWinDock
{
    public enum ChildPaneStyle { Default, HorizontalSplit, VerticalSplit, TabGroup }
    public enum DockAreaLayoutStyle { Default, BorderLayout, ConstrainSiblings, FillContainer }
    public enum DockedLocation { Docked, DockedLeft, DockedTop, DockedBottom, Floating }
    public enum DragIndicatorStyle { Default, Lines, TabShapeAndPinButtons, VisualStudio2008, VisualStudio2010 }
    public enum DragWindowStyle { Default, Solid, SolidRectangle, LayeredIfSupported, LayeredWindowWithIndicators }
    public enum WindowStyle { Default, VisualStudio2008, Office2007 }

    public class AfterNavigatorClosedEventArgs : EventArgs { }

    /// <summary>
    /// Only AllowClose is read when panes are drawn, plus the caption appearance of the manager's
    /// DefaultPaneSettings; AllowFloating, AllowPin and the other appearances are stored but never
    /// used in this stub, unlike Infragistics, which applies them to each pane.
    /// </summary>
    public class PaneSettings
    {
        public DefaultableBoolean AllowClose { get; set; }
        public DefaultableBoolean AllowFloating { get; set; }
        public DefaultableBoolean AllowPin { get; set; }
        public Appearance ActiveCaptionAppearance { get; set; } = new Appearance();
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance CaptionAppearance { get; set; } = new Appearance();
        public Appearance PaneAppearance { get; set; } = new Appearance();
        public Appearance TabAreaAppearance { get; set; } = new Appearance();
    }

    /// <summary>Common base of panes: control panes, group panes and dock areas.</summary>
    public abstract class DockablePaneBase : Infragistics.Shared.SubObjectBase
    {
        protected DockablePaneBase(Guid id) { Id = id == Guid.Empty ? Guid.NewGuid() : id; }
        internal Guid Id { get; }
        public string Key { get; set; }
        private string m_Text;
        public virtual string Text { get { return m_Text; } set { m_Text = value; Manager?.PerformLayoutLater(); } }
        public Size Size { get; set; } = new Size(100, 100);
        public PaneSettings Settings { get; } = new PaneSettings();
        internal DockableGroupPane Parent { get; set; }
        internal virtual UltraDockManager Manager { get { return Parent?.Manager; } }
        public DockAreaPane DockAreaPane { get { DockablePaneBase p = this; while (p != null && !(p is DockAreaPane)) p = p.Parent; return p as DockAreaPane; } }
        public virtual bool IsVisible { get { return !Closed && (Parent == null || Parent.IsVisible || Parent is DockAreaPane); } }
        private bool m_Closed;
        public virtual bool Closed { get { return m_Closed; } set { if (m_Closed == value) return; m_Closed = value; Manager?.PerformLayoutLater(); } }
        public void Close() { Closed = true; }
        public void Show() { Closed = false; if (Parent != null && Parent.Closed) Parent.Show(); }
        public Size FlyoutSize { get; set; }
        public Size MaximumSize { get; set; }
        internal Size MinimumSize { get; set; }
        internal abstract bool HasVisibleContent { get; }
    }

    /// <summary>A pane holding one control.</summary>
    public class DockableControlPane : DockablePaneBase
    {
        internal DockableControlPane() : base(Guid.Empty) { }
        public DockableControlPane(Control control) : base(Guid.Empty) { Control = control; Text = control?.Text; Key = control?.Name; }
        internal DockableControlPane(string key, string text, Control control) : base(Guid.Empty) { Key = key; Text = text; Control = control; }
        /// <summary>
        /// The parent ids and indexes are ignored in this stub, so the pane joins a group only when
        /// it is added to that group's Panes, unlike Infragistics, which places designer-created
        /// panes by these arguments.
        /// </summary>
        public DockableControlPane(Guid id, Guid floatingParentId, int floatingIndex, Guid dockedParentId, int dockedIndex) : base(id) { }
        internal UltraDockManager OwnManager { get; set; }
        internal override UltraDockManager Manager { get { return base.Manager ?? OwnManager; } }
        public Control Control { get; set; }
        public Rectangle OriginalControlBounds { get; set; }
        public override string Text { get { return base.Text ?? Control?.Text ?? Key; } set { base.Text = value; } }
        internal override bool HasVisibleContent { get { return !Closed && Control != null; } }
        public void Activate()
        {
            Show();
            Manager?.ActivatePane(this);
        }
        internal void Float() { Manager?.FloatPane(this); }
    }

    public class DockablePanesCollection : IEnumerable<DockablePaneBase>
    {
        private readonly List<DockablePaneBase> m_Panes = new List<DockablePaneBase>();
        private readonly DockableGroupPane m_Owner;
        internal DockablePanesCollection(DockableGroupPane owner) { m_Owner = owner; }
        public int Count { get { return m_Panes.Count; } }
        public DockablePaneBase this[int index] { get { return m_Panes[index]; } }
        public void Add(DockablePaneBase pane)
        {
            pane.Parent?.Panes.m_Panes.Remove(pane);
            pane.Parent = m_Owner;
            m_Panes.Add(pane);
            m_Owner.Manager?.PerformLayoutLater();
        }
        public void AddRange(DockablePaneBase[] panes) { foreach (var p in panes) Add(p); }
        public void Remove(DockablePaneBase pane) { if (m_Panes.Remove(pane)) pane.Parent = null; m_Owner.Manager?.PerformLayoutLater(); }
        public bool Contains(DockablePaneBase pane) { return m_Panes.Contains(pane); }
        internal List<DockablePaneBase> List { get { return m_Panes; } }
        public IEnumerator<DockablePaneBase> GetEnumerator() { return m_Panes.ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A pane holding other panes, shown split or as tabs.</summary>
    public class DockableGroupPane : DockablePaneBase
    {
        internal DockableGroupPane() : base(Guid.Empty) { Panes = new DockablePanesCollection(this); }
        /// <summary>
        /// As with the control pane, the parent ids and indexes are ignored here; only the id is
        /// kept.
        /// </summary>
        public DockableGroupPane(Guid id, Guid floatingParentId, int floatingIndex, Guid dockedParentId, int dockedIndex) : base(id) { Panes = new DockablePanesCollection(this); }
        protected DockableGroupPane(Guid id) : base(id) { Panes = new DockablePanesCollection(this); }
        public DockablePanesCollection Panes { get; }
        private ChildPaneStyle m_Style;
        public ChildPaneStyle ChildPaneStyle { get { return m_Style; } set { m_Style = value; Manager?.PerformLayoutLater(); } }
        private int m_SelectedTab;
        public int SelectedTabIndex { get { return m_SelectedTab; } set { m_SelectedTab = value; Manager?.PerformLayoutLater(); } }
        internal override bool HasVisibleContent { get { return !Closed && Panes.Any(p => p.HasVisibleContent); } }
        /// <summary>Moves the group into a new floating area.</summary>
        public void Float() { Manager?.FloatPane(this); }
        internal void SelectedTabIndexNoLayout(int i) { m_SelectedTab = i; }
    }

    /// <summary>A root pane docked at one side of the host (or floating).</summary>
    public class DockAreaPane : DockableGroupPane
    {
        internal UltraDockManager OwnManager;
        internal DockAreaPane(DockedLocation location) : base(Guid.Empty) { DockedLocation = location; }
        public DockAreaPane(DockedLocation location, Guid id) : base(id) { DockedLocation = location; }
        internal override UltraDockManager Manager { get { return OwnManager; } }
        private DockedLocation m_Location;
        internal DockedLocation DockedLocation { get { return m_Location; } set { m_Location = value; Manager?.PerformLayoutLater(); } }
        public Guid DockedBefore { get; set; }
        public Point FloatingLocation { get; set; }
        public bool Maximized { get; set; }
        public Size UnfilledSize { get; set; }
        public override bool IsVisible { get { return !Closed; } }
    }

    public class DockAreasCollection : IEnumerable<DockAreaPane>
    {
        private readonly List<DockAreaPane> m_Areas = new List<DockAreaPane>();
        private readonly UltraDockManager m_Manager;
        internal DockAreasCollection(UltraDockManager manager) { m_Manager = manager; }
        public int Count { get { return m_Areas.Count; } }
        public DockAreaPane this[int index] { get { return m_Areas[index]; } }
        public void Add(DockAreaPane area) { area.OwnManager = m_Manager; m_Areas.Add(area); m_Manager.PerformLayoutLater(); }
        public void AddRange(DockAreaPane[] areas) { foreach (var a in areas) Add(a); }
        public void Remove(DockAreaPane area) { m_Areas.Remove(area); m_Manager.PerformLayoutLater(); }
        internal List<DockAreaPane> List { get { return m_Areas; } }
        public IEnumerator<DockAreaPane> GetEnumerator() { return m_Areas.ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>Every control pane of the manager, found by key or control.</summary>
    public class DockableControlPanesCollection : IEnumerable<DockableControlPane>
    {
        private readonly UltraDockManager m_Manager;
        private readonly List<DockableControlPane> m_Extra = new List<DockableControlPane>();
        internal DockableControlPanesCollection(UltraDockManager manager) { m_Manager = manager; }
        private IEnumerable<DockableControlPane> All
        {
            get
            {
                var seen = new HashSet<DockableControlPane>();
                foreach (var a in m_Manager.DockAreas) foreach (var p in Walk(a)) if (seen.Add(p)) yield return p;
                foreach (var p in m_Extra) if (seen.Add(p)) yield return p;
            }
        }
        private static IEnumerable<DockableControlPane> Walk(DockableGroupPane g)
        {
            foreach (var p in g.Panes)
            {
                if (p is DockableControlPane c) yield return c;
                else if (p is DockableGroupPane sub) foreach (var x in Walk(sub)) yield return x;
            }
        }
        public int Count { get { return All.Count(); } }
        public DockableControlPane this[int index] { get { return All.ElementAt(index); } }
        public DockableControlPane this[string key]
        {
            // A key that names no pane (the program's hidden-string keys come back as numbers) gets a detached pane: closing or showing it changes nothing.
            get { var p = All.FirstOrDefault(x => x.Key == key); if (p == null) p = new DockableControlPane((Control)null) { Key = key, OwnManager = m_Manager }; return p; }
        }
        public DockableControlPane this[Control control]
        {
            get { var p = All.FirstOrDefault(x => x.Control == control); if (p == null) throw new KeyNotFoundException("No pane holds control " + control?.Name); return p; }
        }
        public bool Contains(Control control) { return All.Any(x => x.Control == control); }
        public bool Exists(string key) { return All.Any(x => x.Key == key); }
        public void Add(DockableControlPane pane) { pane.OwnManager = m_Manager; if (!m_Extra.Contains(pane)) m_Extra.Add(pane); m_Manager.PerformLayoutLater(); }
        public IEnumerator<DockableControlPane> GetEnumerator() { return All.ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>Dock manager: arranges its panes on the host control as docked panels with splitters, tab groups and floating windows.</summary>
    public class UltraDockManager : Component, ISupportInitialize
    {
        private Control m_Host;
        private int m_Suspend;
        private bool m_Initializing;
        private bool m_LayoutPending;
        private readonly List<Control> m_Hosts = new List<Control>();
        private readonly List<Form> m_Floats = new List<Form>();
        internal readonly List<Control> DesignerAreas = new List<Control>();

        internal UltraDockManager() { DockAreas = new DockAreasCollection(this); ControlPanes = new DockableControlPanesCollection(this); }
        public UltraDockManager(IContainer container) : this() { container?.Add(this); }

        public DockAreasCollection DockAreas { get; }
        public DockableControlPanesCollection ControlPanes { get; }
        public PaneSettings DefaultPaneSettings { get; } = new PaneSettings();
        public PaneSettings DefaultGroupSettings { get; } = new PaneSettings();
        /// <summary>
        /// These style properties are stored but never read: this stub draws plain captions and has
        /// no dragging, pinning or compressed tabs, unlike Infragistics, where they set the look
        /// and the drag feedback.
        /// </summary>
        public bool CompressUnpinnedTabs { get; set; }
        public DragIndicatorStyle DragIndicatorStyle { get; set; }
        public DragWindowStyle DragWindowStyle { get; set; }
        public DockAreaLayoutStyle LayoutStyle { get; set; }
        public WindowStyle WindowStyle { get; set; }
        public bool IsLayoutSuspended { get { return m_Suspend > 0; } }

        public Control HostControl
        {
            get { return m_Host; }
            set { m_Host = value; PerformLayoutLater(); }
        }

        public void SuspendLayout() { m_Suspend++; }
        public void ResumeLayout() { if (m_Suspend > 0) m_Suspend--; if (m_Suspend == 0) PerformLayoutLater(); }
        public void BeginInit() { m_Initializing = true; }
        public void EndInit() { m_Initializing = false; LayoutPanes(); }

        public DockableControlPane PaneFromControl(Control control)
        {
            return ControlPanes.FirstOrDefault(p => p.Control == control);
        }

        /// <summary>Docks the controls in a new dock area at the location, in a group with the given style.</summary>
        public DockableGroupPane DockControls(Control[] controls, DockedLocation location, ChildPaneStyle style)
        {
            var area = new DockAreaPane(location) { ChildPaneStyle = style, Size = new Size(200, 200) };
            var group = new DockableGroupPane { ChildPaneStyle = style };
            foreach (var c in controls) group.Panes.Add(new DockableControlPane(c));
            area.Panes.Add(group);
            DockAreas.Add(area);
            return group;
        }

        internal void FloatPane(DockablePaneBase pane)
        {
            var old = pane.DockAreaPane;
            var area = new DockAreaPane(DockedLocation.Floating) { Size = pane.Size, FloatingLocation = m_Host != null && m_Host.IsHandleCreated ? m_Host.PointToScreen(new Point(40, 40)) : new Point(100, 100) };
            if (old != null && old.Panes.Count == 1 && old.Panes[0] == pane) { old.DockedLocation = DockedLocation.Floating; old.Size = pane.Size; old.FloatingLocation = area.FloatingLocation; return; }
            pane.Parent?.Panes.Remove(pane);
            area.Panes.Add(pane);
            DockAreas.Add(area);
        }

        internal void ActivatePane(DockableControlPane pane)
        {
            LayoutPanes();
            if (pane.Control == null) return;
            for (Control c = pane.Control; c != null; c = c.Parent)
            {
                if (c.Parent is TabControl tc && c is TabPage tp) tc.SelectedTab = tp;
                if (c is Form f && f != m_Host) { f.Activate(); break; }
            }
        }

        internal void PerformLayoutLater()
        {
            if (m_Initializing || m_Suspend > 0 || m_Host == null || m_LayoutPending) return;
            if (!m_Host.IsHandleCreated) { m_LayoutPending = true; m_Host.HandleCreated += Host_HandleCreated; return; }
            m_LayoutPending = true;
            m_Host.BeginInvoke((Action)(() => { m_LayoutPending = false; LayoutPanes(); }));
        }

        private void Host_HandleCreated(object sender, EventArgs e)
        {
            m_Host.HandleCreated -= Host_HandleCreated;
            m_LayoutPending = false;
            LayoutPanes();
        }

        /// <summary>Builds the docked panels, splitters, tab groups and floating windows from the pane tree.</summary>
        internal void LayoutPanes()
        {
            if (m_Host == null || m_Initializing) return;
            m_Host.SuspendLayout();
            foreach (var c in DesignerAreas) c.Visible = false;
            foreach (var h in m_Hosts) { DetachPaneControls(h); h.Parent?.Controls.Remove(h); h.Dispose(); }
            m_Hosts.Clear();
            foreach (var f in m_Floats) { DetachPaneControls(f); f.Close(); f.Dispose(); }
            m_Floats.Clear();

            var docked = DockAreas.List.Where(a => a.DockedLocation != DockedLocation.Floating && a.HasVisibleContent).ToList();
            DockAreaPane fill = docked.FirstOrDefault(a => a.Maximized) ?? (LayoutStyle == DockAreaLayoutStyle.FillContainer && !(m_Host is Form f0 && f0.IsMdiContainer) && !HostHasFill() ? docked.LastOrDefault() : null);
            for (int i = docked.Count - 1; i >= 0; i--)
            {
                var area = docked[i];
                var panel = new Panel { Name = "DockArea_" + i, Size = area.Size };
                panel.Controls.Add(Build(area));
                if (area == fill) panel.Dock = DockStyle.Fill;
                else
                {
                    panel.Dock = DockFor(area.DockedLocation);
                    // Dragging this splitter resizes the panel but never writes back to area.Size,
                    // so the next LayoutPanes rebuilds the panel at its old size; Infragistics
                    // keeps the new extent.
                    var split = new Splitter { Dock = panel.Dock, Size = new Size(4, 4), BackColor = SystemColors.ControlDark };
                    m_Host.Controls.Add(split); split.SendToBack(); m_Hosts.Add(split);
                }
                m_Host.Controls.Add(panel);
                if (area == fill) panel.BringToFront(); else panel.SendToBack();
                m_Hosts.Add(panel);
            }
            // A closed pane's control stays hosted in the form, hidden, as the real control keeps it in its hidden window.
            var parked = new Panel { Name = "ClosedPanes", Visible = false };
            foreach (var p in ControlPanes) if (p.Control != null && p.Control.Parent == null) parked.Controls.Add(p.Control);
            m_Host.Controls.Add(parked); m_Hosts.Add(parked);
            m_Host.ResumeLayout(true);

            foreach (var area in DockAreas.List.Where(a => a.DockedLocation == DockedLocation.Floating && a.HasVisibleContent))
            {
                var form = new Form
                {
                    FormBorderStyle = FormBorderStyle.SizableToolWindow, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual,
                    Location = area.FloatingLocation, ClientSize = area.Size, Text = FirstText(area),
                };
                form.Controls.Add(Build(area));
                var a = area;
                form.FormClosing += (s, e) => { if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; a.Close(); } };
                form.LocationChanged += (s, e) => a.FloatingLocation = form.Location;
                form.ResizeEnd += (s, e) => a.Size = form.ClientSize;
                m_Floats.Add(form);
                var owner = m_Host.FindForm();
                if (owner != null && owner.IsHandleCreated) { if (!owner.IsMdiChild) form.Owner = owner; form.Show(); }
                else if (owner != null)
                {
                    EventHandler shown = null;
                    shown = (s, e) => { owner.HandleCreated -= shown; if (!form.IsDisposed) owner.BeginInvoke((Action)(() => { if (form.IsDisposed) return; if (!owner.IsMdiChild) form.Owner = owner; form.Show(); })); };
                    owner.HandleCreated += shown;
                }
            }
        }

        private bool HostHasFill()
        {
            foreach (Control c in m_Host.Controls) if (c.Dock == DockStyle.Fill && c.Visible && !m_Hosts.Contains(c) && !DesignerAreas.Contains(c)) return true;
            return false;
        }

        private static string FirstText(DockablePaneBase p)
        {
            if (p is DockableControlPane c) return c.Text;
            if (p is DockableGroupPane g) foreach (var x in g.Panes) if (x.HasVisibleContent) return FirstText(x);
            return "";
        }

        private static DockStyle DockFor(DockedLocation l)
        {
            switch (l)
            {
                case DockedLocation.DockedTop: return DockStyle.Top;
                case DockedLocation.DockedBottom: return DockStyle.Bottom;
                default: return DockStyle.Left;
            }
        }

        private void DetachPaneControls(Control root)
        {
            foreach (var p in ControlPanes)
                if (p.Control != null && IsWithin(p.Control, root)) p.Control.Parent?.Controls.Remove(p.Control);
        }

        private static bool IsWithin(Control c, Control root)
        {
            for (var x = c.Parent; x != null; x = x.Parent) if (x == root) return true;
            return false;
        }

        private Control Build(DockablePaneBase pane)
        {
            if (pane is DockableControlPane cp) return Frame(cp);
            var g = (DockableGroupPane)pane;
            var visible = g.Panes.Where(p => p.HasVisibleContent).ToList();
            if (visible.Count == 1 && g.ChildPaneStyle != ChildPaneStyle.TabGroup) return Build(visible[0]);
            if (g.ChildPaneStyle == ChildPaneStyle.TabGroup)
            {
                var tabs = new TabControl { Dock = DockStyle.Fill, Alignment = TabAlignment.Bottom };
                foreach (var p in visible)
                {
                    var page = new TabPage(FirstText(p)) { Tag = p };
                    page.Controls.Add(Build(p));
                    tabs.TabPages.Add(page);
                }
                int sel = g.Panes.List.IndexOf(g.Panes.List.ElementAtOrDefault(g.SelectedTabIndex));
                var selPane = sel >= 0 ? g.Panes.List[sel] : null;
                int idx = visible.IndexOf(selPane);
                if (idx >= 0) tabs.SelectedIndex = idx;
                tabs.SelectedIndexChanged += (s, e) => { var p = tabs.SelectedTab?.Tag as DockablePaneBase; if (p != null) g.SelectedTabIndexNoLayout(g.Panes.List.IndexOf(p)); };
                return tabs;
            }
            // Each visible child gets an equal percentage, for example 3 children get 33.3% each,
            // and the panes' own Size values are ignored, unlike Infragistics, which sizes split
            // panes from them.
            bool vertical = g.ChildPaneStyle == ChildPaneStyle.VerticalSplit;
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = vertical ? visible.Count : 1, RowCount = vertical ? 1 : visible.Count };
            for (int i = 0; i < visible.Count; i++)
            {
                if (vertical) table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / visible.Count));
                else table.RowStyles.Add(new RowStyle(SizeType.Percent, 100f / visible.Count));
                var c = Build(visible[i]);
                c.Dock = DockStyle.Fill;
                c.Margin = new Padding(1);
                table.Controls.Add(c, vertical ? i : 0, vertical ? 0 : i);
            }
            return table;
        }

        /// <summary>A pane as shown: a caption bar with its text and a close button above the control.</summary>
        private Control Frame(DockableControlPane pane)
        {
            var frame = new Panel { Dock = DockStyle.Fill, Tag = pane };
            var caption = new Panel { Dock = DockStyle.Top, Height = 20, BackColor = SystemColors.ActiveCaption };
            DefaultPaneSettings.CaptionAppearance.ApplyTo(caption);
            var label = new Label { Text = pane.Text, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, ForeColor = SystemColors.ActiveCaptionText, BackColor = Color.Transparent };
            caption.Controls.Add(label);
            bool canClose = pane.Settings.AllowClose != DefaultableBoolean.False && (pane.DockAreaPane == null || pane.DockAreaPane.Settings.AllowClose != DefaultableBoolean.False);
            if (canClose)
            {
                var close = new Label { Text = "X", Dock = DockStyle.Right, Width = 18, TextAlign = ContentAlignment.MiddleCenter, BackColor = Color.Transparent, ForeColor = SystemColors.ActiveCaptionText, Cursor = Cursors.Hand };
                close.Click += (s, e) => pane.Close();
                caption.Controls.Add(close);
            }
            if (pane.Control != null)
            {
                pane.Control.Parent?.Controls.Remove(pane.Control);
                pane.Control.Dock = DockStyle.Fill;
                pane.Control.Visible = true;
                frame.Controls.Add(pane.Control);
            }
            frame.Controls.Add(caption);
            return frame;
        }

        /// <summary>Writes the pane layout (areas, groups, panes with key, text, size, closed state) as XML.</summary>
        public void SaveAsXML(Stream stream)
        {
            var settings = new XmlWriterSettings { Indent = true, CloseOutput = false };
            using (var w = XmlWriter.Create(stream, settings))
            {
                w.WriteStartElement("DockLayout");
                foreach (var a in DockAreas.List)
                {
                    w.WriteStartElement("Area");
                    w.WriteAttributeString("Id", a.Id.ToString());
                    w.WriteAttributeString("Location", a.DockedLocation.ToString());
                    w.WriteAttributeString("Width", a.Size.Width.ToString());
                    w.WriteAttributeString("Height", a.Size.Height.ToString());
                    w.WriteAttributeString("X", a.FloatingLocation.X.ToString());
                    w.WriteAttributeString("Y", a.FloatingLocation.Y.ToString());
                    WritePanes(w, a);
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
            stream.Flush();
        }

        private static void WritePanes(XmlWriter w, DockableGroupPane g)
        {
            w.WriteAttributeString("Style", g.ChildPaneStyle.ToString());
            w.WriteAttributeString("Closed", g.Closed.ToString());
            foreach (var p in g.Panes)
            {
                w.WriteStartElement(p is DockableControlPane ? "Pane" : "Group");
                w.WriteAttributeString("Id", p.Id.ToString());
                w.WriteAttributeString("Key", p.Key ?? "");
                w.WriteAttributeString("Control", (p as DockableControlPane)?.Control?.Name ?? "");
                w.WriteAttributeString("Text", p is DockableControlPane cp ? cp.Text ?? "" : "");
                w.WriteAttributeString("Width", p.Size.Width.ToString());
                w.WriteAttributeString("Height", p.Size.Height.ToString());
                if (p is DockableGroupPane sub) WritePanes(w, sub);
                else w.WriteAttributeString("Closed", p.Closed.ToString());
                w.WriteEndElement();
            }
        }

        /// <summary>Reads a layout written by SaveAsXML back onto the panes that still exist (matched by key or control name).</summary>
        public void LoadFromXML(Stream stream)
        {
            var doc = new XmlDocument();
            doc.Load(stream);
            var panes = ControlPanes.ToList();
            foreach (XmlElement pe in doc.SelectNodes("//Pane"))
            {
                string key = pe.GetAttribute("Key"), ctl = pe.GetAttribute("Control");
                var p = panes.FirstOrDefault(x => !string.IsNullOrEmpty(key) && x.Key == key) ?? panes.FirstOrDefault(x => !string.IsNullOrEmpty(ctl) && x.Control?.Name == ctl);
                if (p == null) continue;
                p.Closed = pe.GetAttribute("Closed") == bool.TrueString;
                if (int.TryParse(pe.GetAttribute("Width"), out int wd) && int.TryParse(pe.GetAttribute("Height"), out int ht)) p.Size = new Size(wd, ht);
            }
            foreach (XmlElement ae in doc.SelectNodes("/DockLayout/Area"))
            {
                if (!Guid.TryParse(ae.GetAttribute("Id"), out Guid id)) continue;
                var a = DockAreas.List.FirstOrDefault(x => x.Id == id);
                if (a == null) continue;
                if (Enum.TryParse(ae.GetAttribute("Location"), out DockedLocation loc)) a.DockedLocation = loc;
                if (int.TryParse(ae.GetAttribute("Width"), out int wd) && int.TryParse(ae.GetAttribute("Height"), out int ht)) a.Size = new Size(wd, ht);
                if (int.TryParse(ae.GetAttribute("X"), out int x) && int.TryParse(ae.GetAttribute("Y"), out int y)) a.FloatingLocation = new Point(x, y);
            }
            PerformLayoutLater();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) { foreach (var f in m_Floats) f.Dispose(); m_Floats.Clear(); }
            base.Dispose(disposing);
        }
    }

    /// <summary>Designer-made docking area; the manager lays panes out itself, so it hides these once it has.</summary>
    public class WindowDockingArea : Panel
    {
        private UltraDockManager m_Owner;
        public UltraDockManager Owner { get { return m_Owner; } set { m_Owner = value; value?.DesignerAreas.Add(this); } }
        internal DockAreaPane DockAreaPane { get; set; }
    }

    /// <summary>Designer-made window holding one pane's control until the manager lays it out.</summary>
    public class DockableWindow : Panel
    {
        public UltraDockManager Owner { get; set; }
        public DockableControlPane Pane { get { return Owner?.ControlPanes.FirstOrDefault(p => p.Control != null && p.Control.Parent == this) ; } }
    }

    public class UnpinnedTabArea : Panel
    {
        public UltraDockManager Owner { get; set; }
    }

    /// <summary>
    /// This stub has no auto-hide: setting Owner just hides the control and FlyoutSize is never
    /// read, unlike Infragistics, where unpinned panes slide out from this control.
    /// </summary>
    public class AutoHideControl : Panel
    {
        private UltraDockManager m_Owner;
        public UltraDockManager Owner { get { return m_Owner; } set { m_Owner = value; Visible = false; } }
    }
}
