/*
 * Shows a business object's record in a property grid inside the base dialog's middle panel, and
 * saves the entity context when the dialog closes with OK. The record reaches the grid only on
 * Shown, so SysTemplate or ProgramView must be set before the dialog is shown. Subclasses pick the
 * edited object by overriding Edited, and can add work before the common save by overriding Save.
 * The catalog dialog replaces the grid with a list of catalog directories, preselects the
 * template's current one, and writes the chosen key into the template before saving.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core.UI;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Database;

namespace TORLATIX.WinCan.UI
{
    /// <summary>Edits the record of a template (or program view) in a property list; OK saves it to its database.</summary>
    public class TemplateDialog : BaseDialog
    {
        /// <summary>
        /// Created for every dialog; a subclass may take it out of midPanel and put its own control
        /// there.
        /// </summary>
        protected readonly PropertyGrid m_properties = new PropertyGrid();

        public TemplateDialog(string title) : base(title)
        {
            ClientSize = new Size(520, 480);
            m_properties.Dock = DockStyle.Fill;
            m_properties.ToolbarVisible = false;
            m_properties.PropertySort = PropertySort.Alphabetical;
            midPanel.Controls.Add(m_properties);
            // Binding here rather than in the constructor lets callers set the edited object after
            // construction; a null Edited leaves the grid empty.
            Shown += (s, e) => m_properties.SelectedObject = EditedRecord;
            // Runs only after the form has closed with OK; any other close skips SaveChanges,
            // though values accepted by the grid are already in the record object.
            FormClosed += (s, e) => { if (DialogResult == DialogResult.OK) Save(); };
        }

        public SysTemplate SysTemplate { get; set; }
        public UserDatabase UserDatabase { get; set; }

        /// <summary>
        /// Defaults to the template; ProgramViewProperties overrides it so the same show and save
        /// steps work on a program view.
        /// </summary>
        protected virtual BaseObjects Edited { get { return SysTemplate; } }
        protected object EditedRecord { get { return Edited == null ? null : Edited.Record; } }

        protected virtual void Save()
        {
            var item = Edited;
            if (item == null || item.Database == null) return;
            // SaveChanges commits every pending change of that database's context, not only this
            // record.
            item.Database.Entity.SaveChanges();
        }
    }

    /// <summary>Manages a template: its name, unit and settings.</summary>
    public class TemplateManager : TemplateDialog
    {
        public TemplateManager(string title) : base(title) { }
    }

    /// <summary>Settings of a template handed on to the projects that use it.</summary>
    public class TemplateDistribute : TemplateDialog
    {
        public TemplateDistribute(string title) : base(title) { }
    }

    public class TemplateAssignSymbols : TemplateDialog
    {
        public TemplateAssignSymbols(string title) : base(title) { }
    }

    public class TemplateAssignClassification : TemplateDialog
    {
        public TemplateAssignClassification(string title) : base(title) { }
    }

    /// <summary>Chooses the catalog (catalog directory of the system database) a template uses.</summary>
    public class TemplateAssignCatalog : TemplateDialog
    {
        private readonly ListBox m_catalogs = new ListBox();

        private class Item
        {
            public CATDIR Dir;
            /// <summary>
            /// Falls back to the primary key when the directory has no key text.
            /// </summary>
            public override string ToString() { return Dir.CDIR_Key ?? Dir.CDIR_PK.ToString(); }
        }

        public TemplateAssignCatalog(string title) : base(title)
        {
            midPanel.Controls.Remove(m_properties);
            m_catalogs.Dock = DockStyle.Fill;
            m_catalogs.IntegralHeight = false;
            midPanel.Controls.Add(m_catalogs);
            Shown += (s, e) => Fill();
        }

        private void Fill()
        {
            m_catalogs.Items.Clear();
            if (SysTemplate == null || SysTemplate.Database == null) return;
            foreach (CATDIR d in SysTemplate.Database.Entity.CATDIR.ToList().OrderBy(d => d.CDIR_Key))
            {
                m_catalogs.Items.Add(new Item { Dir = d });
                // Selects the row matching the template's current catalog reference; if none
                // matches, nothing is selected.
                if (SysTemplate.Data.TPL_Catalog_REF == d.CDIR_PK) m_catalogs.SelectedIndex = m_catalogs.Items.Count - 1;
            }
        }

        protected override void Save()
        {
            var item = m_catalogs.SelectedItem as Item;
            // With nothing selected, the reference stays as it was and SaveChanges is skipped
            // entirely.
            if (item == null || SysTemplate == null) return;
            SysTemplate.Data.TPL_Catalog_REF = item.Dir.CDIR_PK;
            base.Save();
        }
    }

    /// <summary>Edits the properties of a program view.</summary>
    public class ProgramViewProperties : TemplateDialog
    {
        public ProgramViewProperties(string title) : base(title) { }

        public ProgView ProgramView { get; set; }

        protected override BaseObjects Edited { get { return ProgramView; } }
    }
}
