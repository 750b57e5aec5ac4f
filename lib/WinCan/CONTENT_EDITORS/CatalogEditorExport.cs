/*
 * Asks how a catalog is exported: into a database chosen in a connection panel, or as XML of
 * schema version 1, 2 or 3 or as a catalog file written to a target folder. Controls are stacked
 * top to bottom with a shared running y position. The caller reads the public radio buttons, check
 * boxes and folder box after the dialog returns, so ShowDialog always waits. A sync handler
 * enables the connection panel only for the database option and the folder controls and encryption
 * only for the file options. On OK with the database option, the panel's connection is stored in
 * ExportCatalogInfo.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.Core.UI;
using TORLATIX.Data;
using TORLATIX.WinCan.UI;

namespace TORLATIX.WinCan.CONTENT_EDITORS
{
    /// <summary>Asks where a catalog is exported: into a database (radioOther) or as XML of a schema version into a folder.</summary>
    public class CatalogEditorExport : BaseDialog
    {
        /// <summary>
        /// Public so the caller can read the chosen option directly once the dialog closes.
        /// </summary>
        public RadioButton radioOther = new RadioButton();
        public RadioButton radioVersion1 = new RadioButton();
        public RadioButton radioVersion2 = new RadioButton();
        public RadioButton radioVersion3 = new RadioButton();
        public RadioButton radioWCCAT = new RadioButton();
        public CheckBox checkIgnoreTimeStamps = new CheckBox();
        public CheckBox checkEncrypt = new CheckBox();
        public TextBox textTargetFolder = new TextBox();
        private readonly Button m_browse = new Button { Text = "...", Width = 28 };
        private readonly ConnectionPanel m_connection = new ConnectionPanel();

        /// <summary>The catalog editor reads the choice when the dialog returns, so it waits in every mode.</summary>
        public override DialogResult ShowDialog(ShowMode showMode, PresetMode presetMode, TORLATIX.Core.BaseConfig config = null)
        {
            // Normal and Async become Modal; other modes pass through unchanged.
            return base.ShowDialog(showMode == ShowMode.Normal || showMode == ShowMode.Async ? ShowMode.Modal : showMode, presetMode, config);
        }

        public CatalogEditorExport(string targetFolder)
            : base(TORLATIX.Core.Translation.Txt("CatalogEditorExport", "Title", "Export catalog"))
        {
            ClientSize = new Size(520, 420);
            // Running top of the next control; place sets its text, puts it at x 12 with width 480
            // and moves y down 26.
            int y = 8;
            Action<Control, string> place = (c, text) =>
            {
                c.Text = text;
                c.Location = new Point(12, y);
                c.Width = 480;
                midPanel.Controls.Add(c);
                y += 26;
            };
            place(radioOther, TORLATIX.Core.Translation.Txt("CatalogEditorExport", "Database", "Into a database"));
            // The connection panel sits indented under the database option, and y skips its height
            // plus 4.
            m_connection.Location = new Point(28, y);
            m_connection.Width = 470;
            midPanel.Controls.Add(m_connection);
            y += m_connection.Height + 4;
            place(radioVersion1, TORLATIX.Core.Translation.Txt("CatalogEditorExport", "Version1", "XML, schema version 1"));
            place(radioVersion2, TORLATIX.Core.Translation.Txt("CatalogEditorExport", "Version2", "XML, schema version 2"));
            place(radioVersion3, TORLATIX.Core.Translation.Txt("CatalogEditorExport", "Version3", "XML, schema version 3"));
            place(radioWCCAT, TORLATIX.Core.Translation.Txt("CatalogEditorExport", "WCCAT", "Catalog file"));
            // One folder box and browse button, shared by all three XML versions and the catalog
            // file, follow the file options.
            textTargetFolder.Location = new Point(28, y);
            textTargetFolder.Width = 430;
            textTargetFolder.Text = targetFolder ?? "";
            m_browse.Location = new Point(464, y - 1);
            midPanel.Controls.Add(textTargetFolder);
            midPanel.Controls.Add(m_browse);
            y += 28;
            place(checkEncrypt, TORLATIX.Core.Translation.Txt("CatalogEditorExport", "Encrypt", "Encrypt"));
            place(checkIgnoreTimeStamps, TORLATIX.Core.Translation.Txt("CatalogEditorExport", "IgnoreTimeStamps", "Ignore time stamps"));
            // Radio buttons in the same panel exclude each other, so schema version 3 is the
            // starting choice.
            radioVersion3.Checked = true;
            m_browse.Click += (s, e) =>
            {
                // The browser opens at the current text; cancelling leaves the text unchanged.
                using (var dlg = new FolderBrowserDialog { SelectedPath = textTargetFolder.Text })
                    if (dlg.ShowDialog(this) == DialogResult.OK) textTargetFolder.Text = dlg.SelectedPath;
            };
            EventHandler sync = (s, e) => { m_connection.Enabled = radioOther.Checked; textTargetFolder.Enabled = m_browse.Enabled = checkEncrypt.Enabled = !radioOther.Checked; };
            foreach (var r in new[] { radioOther, radioVersion1, radioVersion2, radioVersion3, radioWCCAT }) r.CheckedChanged += sync;
            // Run once so the starting state matches version 3: connection panel disabled, folder,
            // browse and encryption enabled.
            sync(this, EventArgs.Empty);
            // Any other closing leaves ExportCatalogInfo at what the caller set.
            FormClosing += (s, e) => { if (DialogResult == DialogResult.OK && radioOther.Checked) ExportCatalogInfo = m_connection.Info; };
        }

        /// <summary>The target database when exporting into a database.</summary>
        public ConnectionInfo ExportCatalogInfo
        {
            get { return m_exportInfo; }
            // A non-null value is also shown in the connection panel; null clears only the stored
            // value and the panel keeps its settings.
            set { m_exportInfo = value; if (value != null) m_connection.Info = value; }
        }
        private ConnectionInfo m_exportInfo;
    }
}
