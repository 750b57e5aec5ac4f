// Replaces Infragistics' controls: UltraTabControl (Infragistics.Win.UltraWinTabControl) as a header TabControl over page panels.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabControl
{
    /// <summary>
    /// Imitates a tab control with a standard TabControl strip used only as headers, which is
    /// rebuilt from the visible tabs whenever tabs, texts or visibility change, over docked page
    /// panels of which only the selected tab's is shown. Selecting a header sets SelectedTab, which
    /// in turn sets ActiveTab. The m_Syncing flag keeps the strip's own index changes from feeding
    /// back during rebuilds. Controls on the shared page are moved onto whichever page is shown.
    /// </summary>
    public enum UltraTabControlStyle { Default, Flat, Office2003, OneNoteTabControlInverted, VisualStudio2005, Wizard }
    public enum ViewStyle { Default, Office2007 }
    public enum UltraTabControlAction { SelectNextTab }

    public class SelectedTabChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The previous tab is discarded here, so handlers can read only the new tab, unlike the
        /// library's event arguments, which also expose the previously selected tab.
        /// </summary>
        internal SelectedTabChangedEventArgs(UltraTab previous, UltraTab tab) { Tab = tab; }
        public UltraTab Tab { get; }
    }
    public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);

    public class ActiveTabChangedEventArgs : EventArgs
    {
        internal ActiveTabChangedEventArgs(UltraTab previous, UltraTab tab) { Tab = tab; }
        public UltraTab Tab { get; }
    }
    public delegate void ActiveTabChangedEventHandler(object sender, ActiveTabChangedEventArgs e);

    /// <summary>The panel holding one tab's controls.</summary>
    public class UltraTabPageControl : Panel
    {
        public UltraTab Tab { get; internal set; }
    }

    /// <summary>Controls shown on every tab; they move to the page being shown.</summary>
    public class UltraTabSharedControlsPage : Panel { }

    public class UltraTab : Infragistics.Shared.SubObjectBase
    {
        public UltraTab() { }
        internal UltraTab(string key) { Key = key; }
        public UltraTab(string key, string text) { Key = key; m_Text = text; }
        internal UltraTabControl Owner { get; set; }
        public string Key { get; set; }
        private string m_Text;
        public string Text { get { return m_Text; } set { m_Text = value; Owner?.SyncHeaders(); } }
        private UltraTabPageControl m_Page;
        public UltraTabPageControl TabPage
        {
            get { if (m_Page == null) { m_Page = new UltraTabPageControl(); m_Page.Tab = this; Owner?.AdoptPage(m_Page); } return m_Page; }
            set { m_Page = value; if (value != null) { value.Tab = this; Owner?.AdoptPage(value); } }
        }
        private bool m_Visible = true;
        public bool Visible { get { return m_Visible; } set { m_Visible = value; Owner?.SyncHeaders(); } }
        internal bool Enabled { get; set; } = true;
        internal int Index { get { return Owner == null ? -1 : Owner.Tabs.IndexOf(this); } }
        public UltraTabControl TabControl { get { return Owner; } }
        public bool Active { get { return Owner != null && Owner.ActiveTab == this; } set { if (value && Owner != null) Owner.ActiveTab = this; } }
        public bool Selected { get { return Owner != null && Owner.SelectedTab == this; } set { if (value && Owner != null) Owner.SelectedTab = this; } }
        internal Appearance Appearance { get; set; } = new Appearance();
        internal string ToolTipText { get; set; }
        public override string ToString() { return Text ?? Key; }
    }

    public class UltraTabsCollection : IEnumerable<UltraTab>
    {
        private readonly List<UltraTab> m_Tabs = new List<UltraTab>();
        private readonly UltraTabControl m_Owner;
        internal UltraTabsCollection(UltraTabControl owner) { m_Owner = owner; }
        public int Count { get { return m_Tabs.Count; } }
        public UltraTab this[int index] { get { return m_Tabs[index]; } }
        public UltraTab this[string key]
        {
            get { var t = m_Tabs.FirstOrDefault(x => x.Key == key); if (t == null) throw new KeyNotFoundException("Tab not found: " + key); return t; }
        }
        public bool Exists(string key) { return m_Tabs.Any(x => x.Key == key); }
        public int IndexOf(UltraTab tab) { return m_Tabs.IndexOf(tab); }
        public UltraTab Add() { return Add(null, null); }
        public UltraTab Add(string key) { return Add(key, key); }
        public UltraTab Add(string key, string text) { var t = new UltraTab(key, text); Add(t); return t; }
        public int Add(UltraTab tab)
        {
            tab.Owner = m_Owner;
            m_Tabs.Add(tab);
            m_Owner.AdoptPage(tab.TabPage);
            m_Owner.SyncHeaders();
            return m_Tabs.Count - 1;
        }
        public void AddRange(UltraTab[] tabs) { foreach (var t in tabs) Add(t); }
        public void Remove(UltraTab tab) { if (m_Tabs.Remove(tab)) { m_Owner.Controls.Remove(tab.TabPage); tab.Owner = null; m_Owner.SyncHeaders(); } }
        public void RemoveAt(int index) { Remove(m_Tabs[index]); }
        public void Clear() { foreach (var t in m_Tabs.ToList()) Remove(t); }
        public IEnumerator<UltraTab> GetEnumerator() { return m_Tabs.ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>Tab control: a TabControl strip of headers over the page panels; selecting a header shows its page.</summary>
    public class UltraTabControl : Panel, ISupportInitialize
    {
        private readonly TabControl m_Header;
        private UltraTab m_Selected, m_Active;
        private bool m_Syncing;
        private UltraTabSharedControlsPage m_Shared;
        private readonly List<Control> m_SharedList = new List<Control>();

        public UltraTabControl()
        {
            Tabs = new UltraTabsCollection(this);
            m_Header = new TabControl { Dock = DockStyle.Top, Height = 22 };
            m_Header.SelectedIndexChanged += (s, e) =>
            {
                if (m_Syncing) return;
                var tab = m_Header.SelectedTab?.Tag as UltraTab;
                if (tab != null) SelectedTab = tab;
            };
            Controls.Add(m_Header);
        }

        public UltraTabsCollection Tabs { get; }
        public event SelectedTabChangedEventHandler SelectedTabChanged;
        public event ActiveTabChangedEventHandler ActiveTabChanged;

        private UltraTabControlStyle m_Style;
        public UltraTabControlStyle Style { get { return m_Style; } set { m_Style = value; SyncHeaders(); } }
        /// <summary>
        /// The value is only stored and never affects drawing in this stub, unlike the library,
        /// where it changes how the tabs look.
        /// </summary>
        public ViewStyle ViewStyle { get; set; }
        private TabOrientation m_Orientation;
        public TabOrientation TabOrientation
        {
            get { return m_Orientation; }
            set
            {
                m_Orientation = value;
                bool bottom = value == TabOrientation.BottomLeft;
                m_Header.Dock = bottom ? DockStyle.Bottom : DockStyle.Top;
                m_Header.Alignment = bottom ? TabAlignment.Bottom : TabAlignment.Top;
            }
        }

        public UltraTabSharedControlsPage SharedControlsPage
        {
            get { if (m_Shared == null) { m_Shared = new UltraTabSharedControlsPage(); } return m_Shared; }
            set { m_Shared = value; if (value != null) { value.Visible = false; } }
        }
        public Control.ControlCollection SharedControls { get { return SharedControlsPage.Controls; } }

        public UltraTab SelectedTab
        {
            get { return m_Selected; }
            set
            {
                if (value == m_Selected || value != null && value.Owner != this) return;
                var prev = m_Selected;
                m_Selected = value;
                ShowSelected();
                SelectedTabChanged?.Invoke(this, new SelectedTabChangedEventArgs(prev, value));
                if (value != null) ActiveTab = value;
            }
        }

        /// <summary>The tab with the focus (a selected tab becomes active too): activating a tab reports it, then selects it; clearing it reports nothing.</summary>
        public UltraTab ActiveTab
        {
            get { return m_Active; }
            set
            {
                if (value == m_Active || value != null && value.Owner != this) return;
                var prev = m_Active;
                m_Active = value;
                if (value == null) return;
                ActiveTabChanged?.Invoke(this, new ActiveTabChangedEventArgs(prev, value));
                SelectedTab = value;
            }
        }

        public bool PerformAction(UltraTabControlAction action)
        {
            var visible = Tabs.Where(t => t.Visible).ToList();
            if (visible.Count == 0) return false;
            int i = visible.IndexOf(m_Selected);
            switch (action)
            {
                case UltraTabControlAction.SelectNextTab: if (i + 1 >= visible.Count) return false; SelectedTab = visible[i + 1]; return true;
            }
            return false;
        }

        public void BeginInit() { }
        public void EndInit() { SyncHeaders(); }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is UltraTabSharedControlsPage sp) { m_Shared = sp; sp.Visible = false; }
            else if (e.Control is UltraTabPageControl page) { page.Dock = DockStyle.Fill; page.Visible = page.Tab != null && page.Tab == m_Selected; page.BringToFront(); }
        }

        internal void AdoptPage(UltraTabPageControl page)
        {
            if (page.Parent != this) Controls.Add(page);
            page.Dock = DockStyle.Fill;
            page.Visible = page.Tab == m_Selected;
            page.BringToFront();
        }

        /// <summary>Rebuilds the header strip from the visible tabs and keeps a tab selected.</summary>
        internal void SyncHeaders()
        {
            m_Syncing = true;
            try
            {
                m_Header.TabPages.Clear();
                foreach (var t in Tabs)
                    if (t.Visible) m_Header.TabPages.Add(new TabPage(t.Text ?? t.Key ?? "") { Tag = t });
                m_Header.Visible = m_Style != UltraTabControlStyle.Wizard && m_Header.TabPages.Count > 0;
                m_Header.Height = Math.Max(m_Header.ItemSize.Height, Font.Height + 8) + 4;
                if (m_Selected == null || !Tabs.Contains(m_Selected))
                {
                    m_Selected = null;
                    var first = Tabs.FirstOrDefault(t => t.Visible);
                    if (first != null) { m_Selected = first; }
                }
                ShowSelected();
            }
            finally { m_Syncing = false; }
        }

        private void ShowSelected()
        {
            bool old = m_Syncing;
            m_Syncing = true;
            foreach (var t in Tabs)
            {
                var p = t.TabPage;
                p.Visible = t == m_Selected;
            }
            foreach (TabPage hp in m_Header.TabPages) if (hp.Tag == m_Selected) { m_Header.SelectedTab = hp; break; }
            if (m_Shared != null) m_SharedList.AddRange(m_Shared.Controls.Cast<Control>().Where(c => !m_SharedList.Contains(c)));
            if (m_Selected != null)
                foreach (Control c in m_SharedList) { m_Selected.TabPage.Controls.Add(c); c.BringToFront(); }
            if (m_Selected != null) m_Selected.TabPage.BringToFront();
            m_Syncing = old;
        }
    }
}

namespace Infragistics.Win.UltraWinTabbedMdi
{
    public class CancelableMdiTabEventArgs : CancelEventArgs { }
}
