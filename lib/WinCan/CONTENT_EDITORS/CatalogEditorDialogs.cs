/*
 * Dialogs the catalog editor uses to pick a catalog directory, a profile, a settings file or
 * parameters, each built on BaseDialog's midPanel. CatalogEditorListDialog holds one list that a
 * subclass fills on Shown with Item wrappers whose ToString gives the shown text. The caller reads
 * the choice through properties after ShowDialog returns, which is why every show mode except
 * Delete and the others becomes Modal. In Delete mode the closing handler deletes the chosen entry
 * after OK. CatalogEditorNew and CatalogEditorAddParameter fill column lists on OK closing, which
 * the caller passes in or reads back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core.UI;
using TORLATIX.Data;
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.CONTENT_EDITORS
{
    /// <summary>A dialog with one list to choose from.</summary>
    public abstract class CatalogEditorListDialog : BaseDialog
    {
        /// <summary>
        /// Subclasses put their own Item wrappers in here; the selected item is read back through
        /// their properties.
        /// </summary>
        protected readonly ListBox m_list = new ListBox();

        protected CatalogEditorListDialog(string title, string folder) : base(title)
        {
            Folder = folder;
            ClientSize = new Size(480, 400);
            m_list.Dock = DockStyle.Fill;
            m_list.IntegralHeight = false;
            // Double-clicking an entry acts as OK; a double-click with nothing selected does
            // nothing.
            m_list.DoubleClick += (s, e) => { if (m_list.SelectedItem != null) { DialogResult = DialogResult.OK; Close(); } };
            midPanel.Controls.Add(m_list);
            // Filled on Shown rather than in the constructor, so properties set after
            // construction, such as DefaultCatalogInfo, are in place.
            Shown += (s, e) => Fill();
            // shown to delete (catalog, profile), the dialog deletes the entry chosen with OK
            FormClosing += (s, e) => { if (m_showMode == ShowMode.Delete && DialogResult == DialogResult.OK && m_list.SelectedItem != null) DeleteChoice(); };
        }

        /// <summary>Marks the chosen entry deleted in its database.</summary>
        protected virtual void DeleteChoice() { }

        /// <summary>The folder the dialog starts in (import folder or settings folder).</summary>
        public string Folder { get; private set; }

        /// <summary>
        /// Called every time the dialog is shown; an override clears the list and loads it again.
        /// </summary>
        protected abstract void Fill();

        /// <summary>The catalog editor reads the choice when the dialog returns, so it waits in every mode.</summary>
        public override DialogResult ShowDialog(ShowMode showMode, PresetMode presetMode, TORLATIX.Core.BaseConfig config = null)
        {
            // Normal and Async become Modal; other modes, such as Delete, pass through so the
            // closing handler can react to them.
            return base.ShowDialog(showMode == ShowMode.Normal || showMode == ShowMode.Async ? ShowMode.Modal : showMode, presetMode, config);
        }
    }

    /// <summary>Chooses a catalog directory of the system database.</summary>
    public class CatalogEditorOpen : CatalogEditorListDialog
    {
        public CatalogEditorOpen(string folder) : this(TORLATIX.Core.Translation.Txt("CatalogEditorOpen", "Title", "Open catalog"), folder) { }

        protected CatalogEditorOpen(string title, string folder) : base(title, folder) { }

        /// <summary>
        /// Null when nothing is selected or the selected entry is not an Item.
        /// </summary>
        public CATDIR CatalogDirectory { get { return m_list.SelectedItem is Item ? ((Item)m_list.SelectedItem).Dir : null; } }

        private class Item
        {
            public CATDIR Dir;
            /// <summary>
            /// Shows the key, or the primary key when the key is null.
            /// </summary>
            public override string ToString() { return Dir.CDIR_Key ?? Dir.CDIR_PK.ToString(); }
        }

        protected override void Fill()
        {
            m_list.Items.Clear();
            // Without a system database the list stays empty.
            var db = TORLATIX.WinCan.Common.Application.Environment.SystemDatabase;
            if (db == null) return;
            try
            {
                // All directory rows are loaded and then filtered in memory; rows with
                // CDIR_Deleted set are skipped and the rest are sorted by key.
                foreach (CATDIR d in db.Entity.CATDIR.ToList().Where(d => !d.CDIR_Deleted.HasValue).OrderBy(d => d.CDIR_Key))
                    m_list.Items.Add(new Item { Dir = d });
            }
            catch (Exception ex)
            {
                // A failure is shown as a warning under the dialog title; rows added before it
                // stay in the list.
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        protected override void DeleteChoice()
        {
            var db = TORLATIX.WinCan.Common.Application.Environment.SystemDatabase;
            // Looks the directory up again by primary key and commits only when Delete reports
            // success.
            if (db.Delete(db.FindCatalogDirByPK(CatalogDirectory.CDIR_PK))) db.Commit();
        }
    }

    /// <summary>
    /// Same list and behaviour as CatalogEditorOpen, with its own title.
    /// </summary>
    public class CatalogEditorCopy : CatalogEditorOpen
    {
        public CatalogEditorCopy(string folder) : base(TORLATIX.Core.Translation.Txt("CatalogEditorCopy", "Title", "Copy catalog"), folder) { }
    }

    /// <summary>Chooses the catalog directory a component (1, 2, ...) is copied from.</summary>
    public class CatalogEditorCopyComponent : CatalogEditorOpen
    {
        public CatalogEditorCopyComponent(string folder) : base(TORLATIX.Core.Translation.Txt("CatalogEditorCopyComponent", "Title", "Copy catalog component"), folder) { }
        /// <summary>
        /// Set or read by the caller; the dialog does not use it.
        /// </summary>
        public int Component { get; set; }
    }

    /// <summary>Chooses the catalog directory of a new catalog; the columns of catalog and profile are passed through.</summary>
    public class CatalogEditorNew : CatalogEditorOpen
    {
        /// <summary>On OK the new catalog takes the chosen directory's values under new keys; its first profile points at it.</summary>
        public CatalogEditorNew(string folder) : base(TORLATIX.Core.Translation.Txt("CatalogEditorNew", "Title", "New catalog"), folder)
        {
            // Registered after the base class handler, so both run when the dialog closes.
            FormClosing += (s, e) =>
            {
                if (DialogResult != DialogResult.OK || CatalogDirectory == null) return;
                // One new key serves as the catalog's CDIR_PK and as the profile's
                // PRO_Catalog_REF, linking the two.
                Guid key = Guid.NewGuid();
                foreach (var c in NewCatalog ?? new List<CatalogColumn>())
                {
                    // A column named like a CATDIR property takes that property's value from the
                    // chosen directory, CDIR_PK takes the new key, and unknown names get null.
                    var p = typeof(CATDIR).GetProperty(c.Name);
                    c.Value = c.Name == "CDIR_PK" ? key : p == null ? null : p.GetValue(CatalogDirectory, null);
                }
                // The profile gets its own new PRO_PK, the new catalog key and the directory's key
                // as PRO_Key; every other profile column becomes null.
                foreach (var c in NewProfile ?? new List<CatalogColumn>())
                    c.Value = c.Name == "PRO_PK" ? Guid.NewGuid() : c.Name == "PRO_Catalog_REF" ? (object)key : c.Name == "PRO_Key" ? CatalogDirectory.CDIR_Key : null;
            };
        }
        /// <summary>
        /// Supplied by the caller and updated in place; a null list is skipped.
        /// </summary>
        public List<CatalogColumn> NewCatalog { get; set; }
        public List<CatalogColumn> NewProfile { get; set; }
    }

    /// <summary>Chooses a profile of the catalog database given by DefaultCatalogInfo.</summary>
    public class CatalogEditorAddProfile : CatalogEditorListDialog
    {
        public CatalogEditorAddProfile(string folder) : this(TORLATIX.Core.Translation.Txt("CatalogEditorAddProfile", "Title", "Add profile"), folder) { }

        protected CatalogEditorAddProfile(string title, string folder) : base(title, folder) { }

        /// <summary>
        /// Must be valid before the dialog is shown, or Fill leaves the list empty.
        /// </summary>
        public ConnectionInfo DefaultCatalogInfo { get; set; }

        public CATPRO Profile { get { return m_list.SelectedItem is Item ? ((Item)m_list.SelectedItem).Pro : null; } }

        private class Item
        {
            public CATPRO Pro;
            public override string ToString() { return Pro.PRO_Key ?? Pro.PRO_PK.ToString(); }
        }

        protected override void Fill()
        {
            m_list.Items.Clear();
            if (!ConnectionInfo.IsValid(DefaultCatalogInfo)) return;
            try
            {
                // Each Fill opens its own catalog database on a new connector and disposes it when
                // the rows are read.
                using (var db = new TORLATIX.WinCan.Database.CatalogDatabase(new DataConnector(DefaultCatalogInfo), false))
                    foreach (CATPRO p in db.Entity.CATPRO.ToList().Where(p => !p.PRO_Deleted.HasValue).OrderBy(p => p.PRO_Key))
                        m_list.Items.Add(new Item { Pro = p });
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        protected override void DeleteChoice()
        {
            // Delete opens a separate connection, finds the profile by primary key and commits
            // only on success.
            using (var db = new TORLATIX.WinCan.Database.CatalogDatabase(new DataConnector(DefaultCatalogInfo), false))
                if (db.Delete(db.FindCatProByPK(Profile.PRO_PK))) db.Commit();
        }
    }

    /// <summary>Shows the catalog's profiles and the program version.</summary>
    public class CatalogEditorAbout : CatalogEditorAddProfile
    {
        public CatalogEditorAbout(string folder) : base(TORLATIX.Core.Translation.Txt("CatalogEditorAbout", "Title", "About the catalog"), folder) { }

        protected override void Fill()
        {
            base.Fill();
            // The version line is inserted at the top after the profiles; it is not an Item, so
            // choosing it leaves Profile null.
            m_list.Items.Insert(0, TORLATIX.WinCan.Common.Application.Title + " " + typeof(CatalogEditorAbout).Assembly.GetName().Version);
        }
    }

    /// <summary>Lists the settings files of the catalog editor.</summary>
    public class CatalogEditorProperties : CatalogEditorListDialog
    {
        public CatalogEditorProperties(string folder) : base(TORLATIX.Core.Translation.Txt("CatalogEditorProperties", "Title", "Properties"), folder) { }

        protected override void Fill()
        {
            m_list.Items.Clear();
            // No folder or a missing one gives an empty list; only file names are shown, sorted by
            // full path, without subfolders.
            if (string.IsNullOrEmpty(Folder) || !Directory.Exists(Folder)) return;
            foreach (string f in Directory.GetFiles(Folder).OrderBy(f => f)) m_list.Items.Add(Path.GetFileName(f));
        }
    }

    /// <summary>Chooses parameters (rows of ParameterTable) to add to the current catalog; each becomes a set of column values.</summary>
    public class CatalogEditorAddParameter : BaseDialog
    {
        /// <summary>
        /// A checked list, so several parameters can be chosen at once.
        /// </summary>
        private readonly CheckedListBox m_list = new CheckedListBox();

        public CatalogEditorAddParameter(string table) : base(TORLATIX.Core.Translation.Txt("CatalogEditorAddParameter", "Title", "Add parameters"))
        {
            TableName = table;
            ClientSize = new Size(480, 420);
            m_list.Dock = DockStyle.Fill;
            m_list.CheckOnClick = true;
            midPanel.Controls.Add(m_list);
            Shown += (s, e) => Fill();
            // Collect runs only on OK; otherwise NewParameters keeps its previous value.
            FormClosing += (s, e) => { if (DialogResult == DialogResult.OK) Collect(); };
        }

        public string TableName { get; private set; }
        public DataRow CurrentCatalog { get; set; }
        public DataTable ParameterTable { get; set; }
        public List<CatalogColumn> ParameterColumns { get; set; }
        public List<List<CatalogColumn>> NewParameters { get; private set; }

        private class Item
        {
            public DataRow Row;
            public override string ToString()
            {
                // Shows the first two string columns of the row, drops empty ones and joins the
                // rest with " - ", so "A" and "" give "A".
                var texts = Row.Table.Columns.Cast<DataColumn>().Where(c => c.DataType == typeof(string)).Take(2).Select(c => Convert.ToString(Row[c]));
                return string.Join(" - ", texts.Where(t => t.Length > 0));
            }
        }

        private void Fill()
        {
            m_list.Items.Clear();
            if (ParameterTable == null) return;
            foreach (DataRow r in ParameterTable.Rows)
                if (r.RowState != DataRowState.Deleted) m_list.Items.Add(new Item { Row = r });
        }

        private void Collect()
        {
            // A new outer list is built on each OK, with one column set for each checked row in
            // checked order.
            NewParameters = new List<List<CatalogColumn>>();
            foreach (Item item in m_list.CheckedItems)
            {
                var set = new List<CatalogColumn>();
                foreach (var c in ParameterColumns ?? new List<CatalogColumn>())
                {
                    // Each set gets fresh column objects so sets share none; a column the row
                    // table lacks keeps the value the constructor gives it.
                    var copy = new CatalogColumn(c.Name, c.Caption, c.Type, c.Flags, c.Options, c.GridWidth, c.InputLength);
                    if (item.Row.Table.Columns.Contains(c.Name)) copy.Value = item.Row[c.Name];
                    set.Add(copy);
                }
                NewParameters.Add(set);
            }
        }
    }
}
