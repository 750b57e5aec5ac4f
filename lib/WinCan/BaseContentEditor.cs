/*
 * Declares the document and editor interfaces and the base control of content editors. The base
 * control wires a BindingSource, which the NavigatorSource property feeds, to a binding navigator
 * and routes its events to virtual Content_ hooks. Splitter positions are kept in one static table
 * shared by all editors and keyed by the editor's type, so each editor of a kind starts where the
 * last one left off. SetGeometry runs on Save and NotifyInactivity, and GetGeometry runs in
 * MakeGeometry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Database;
using TORLATIX.WinCan.UI;

namespace TORLATIX.WinCan
{
    /// <summary>A document window of the program.</summary>
    public interface IDocument
    {
        string DocumentID { get; }
        TORLATIX.WinCan.DocumentType DocumentType { get; }
    }

    /// <summary>The content editor shown inside a document.</summary>
    public interface IDocumentEditor
    {
        List<NavigatorObjects> NavigatorSource { get; set; }
        void PerformAction(string action);
        void PerformKey(object sender, KeyEventArgs e);
        void Save();
    }

    /// <summary>
    /// Base of the content editors of a document: a menu strip, a binding navigator over the navigator
    /// source (the objects chosen in the navigator tree), the databases and the geometry of the editor.
    /// </summary>
    public class BaseContentEditor : UserControl, IDocumentEditor
    {
        /// <summary>
        /// Shared by every editor instance and keyed by the full type name. Each entry holds
        /// splitter distances in the order of the splitter names.
        /// </summary>
        private static readonly Dictionary<string, int[]> s_geometry = new Dictionary<string, int[]>();
        private List<NavigatorObjects> m_navigatorSource;

        protected SystemDatabase m_systemDatabase;
        protected UserDatabase m_userDatabase;
        protected CatalogDatabase m_catalogDatabase;
        protected DataBindingSource m_dataSource;
        protected bool m_onLoad;
        protected bool m_performEvents = true;

        protected MenuStrip menuStrip;
        protected ToolStripMenuItem menuStripItem1;
        protected ToolStripMenuItem menuStripItem11;
        protected ToolStripMenuItem menuStripItem12;
        protected ToolStripMenuItem menuStripItem13;
        protected BindingNavigator bindingNavigator;
        protected BindingSource bindingSource;

        public event Document_OnGetSelected OnGetSelected;

        public BaseContentEditor()
        {
            bindingSource = new BindingSource();
            // The lambdas call the virtual methods when the event fires, so overrides in derived
            // editors receive these events.
            bindingSource.CurrentChanged += (s, e) => Content_Current(s, e);
            bindingSource.AddingNew += (s, e) => Content_Adding(s, e);
            bindingSource.ListChanged += (s, e) => Content_ListChanged(s, e);
            bindingSource.DataError += (s, e) => Content_DataError(s, e);
            // The true argument makes the navigator add its standard move, add and delete items.
            bindingNavigator = new BindingNavigator(true) { Dock = DockStyle.Top, BindingSource = bindingSource };
            menuStrip = new MenuStrip { Dock = DockStyle.Top };
            menuStripItem1 = new ToolStripMenuItem("&Edit");
            menuStripItem11 = new ToolStripMenuItem();
            menuStripItem12 = new ToolStripMenuItem();
            menuStripItem13 = new ToolStripMenuItem();
            foreach (var item in new[] { menuStripItem11, menuStripItem12, menuStripItem13 })
            {
                // All three Edit items share one handler, so an override tells them apart by
                // sender.
                item.Click += (s, e) => Content_MenuStripItem_Click(s, e);
                menuStripItem1.DropDownItems.Add(item);
            }
            menuStrip.Items.Add(menuStripItem1);
            Controls.Add(bindingNavigator);
            Controls.Add(menuStrip);
        }

        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SystemDatabase SystemDatabase { get { return m_systemDatabase; } set { m_systemDatabase = value; } }
        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UserDatabase UserDatabase { get { return m_userDatabase; } set { m_userDatabase = value; } }
        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TORLATIX.WinCan.Business.Project CurrentProject { get; set; }
        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NavigatorTree NavigatorTree { get; set; }

        /// <summary>The objects the editor offers; shown in the binding navigator.</summary>
        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<NavigatorObjects> NavigatorSource
        {
            get { return m_navigatorSource; }
            set
            {
                m_navigatorSource = value;
                // A null list binds the item type instead, so the source stays an empty list of
                // NavigatorObjects rather than having no data source.
                bindingSource.DataSource = (object)value ?? typeof(NavigatorObjects);
            }
        }

        /// <summary>Asks the document which navigator field and key are selected.</summary>
        protected void GetSelected(out string selectedField, out Guid? selectedKey)
        {
            selectedField = null;
            selectedKey = null;
            // The handler is copied first, so a subscriber leaving between the check and the call
            // cannot cause a null call.
            var h = OnGetSelected;
            // With no subscriber, both out values stay null.
            if (h != null) h(this, out selectedField, out selectedKey);
        }

        /// <summary>
        /// Being new, this hides Control.Show only for calls made through a BaseContentEditor or
        /// derived reference.
        /// </summary>
        public new virtual void Show()
        {
            base.Show();
        }

        /// <summary>Restores the saved geometry (splitter positions) of the editor.</summary>
        public virtual void MakeGeometry()
        {
            GetGeometry();
        }

        public virtual void FillData(string criteria = null) { }

        public virtual void PerformKey(object sender, KeyEventArgs e) { }

        public virtual void PerformAction(string action) { }

        /// <summary>
        /// Keeps the splitter positions when the editor goes inactive, so the next editor of this
        /// type gets them.
        /// </summary>
        public virtual void NotifyInactivity() { SetGeometry(); }

        public virtual void Save() { SetGeometry(); }

        private IEnumerable<SplitContainer> Splitters()
        {
            // Walks every nested control depth-first, so it also finds splitters inside the panels
            // of other splitters.
            var stack = new Stack<Control>(Controls.Cast<Control>());
            while (stack.Count > 0)
            {
                Control c = stack.Pop();
                if (c is SplitContainer) yield return (SplitContainer)c;
                foreach (Control child in c.Controls) stack.Push(child);
            }
        }

        /// <summary>Sets the splitters to the positions saved last for this kind of editor.</summary>
        protected void GetGeometry()
        {
            int[] saved;
            // The lock guards the static table, because every instance uses it.
            lock (s_geometry)
                if (!s_geometry.TryGetValue(GetType().FullName, out saved)) return;
            int i = 0;
            // Sorting by name matches the order SetGeometry used. Example: saved [120, 0, 300]
            // sets the first splitter to 120, leaves the second as it is (0 is skipped) and sets
            // the third to 300. Splitters beyond the saved count keep their own position.
            foreach (var s in Splitters().OrderBy(x => x.Name))
            {
                if (i >= saved.Length) break;
                // A distance the splitter rejects with InvalidOperationException is skipped, and
                // the index still moves on.
                try { if (saved[i] > 0) s.SplitterDistance = saved[i]; } catch (InvalidOperationException) { }
                i++;
            }
        }

        /// <summary>Keeps the splitter positions of this editor for the next one of its kind.</summary>
        protected void SetGeometry()
        {
            // Overwrites any earlier entry for this type, so the last editor of a kind to save
            // wins.
            int[] values = Splitters().OrderBy(x => x.Name).Select(s => s.SplitterDistance).ToArray();
            lock (s_geometry) s_geometry[GetType().FullName] = values;
        }

        /// <summary>
        /// Empty hooks for derived editors, raised by the binding source and menu items wired in
        /// the constructor.
        /// </summary>
        protected virtual void Content_Current(object sender, EventArgs e) { }
        protected virtual void Content_Adding(object sender, AddingNewEventArgs e) { }
        protected virtual void Content_ListChanged(object sender, ListChangedEventArgs e) { }
        protected virtual void Content_DataError(object sender, BindingManagerDataErrorEventArgs e) { }
        protected virtual void Content_MenuStripItem_Click(object sender, EventArgs e) { }
    }
}
