using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Database;
using TORLATIX.Data;

namespace TORLATIX.App.WinCan.VX.Examples
{
    /// <summary>
    /// Sample form that lists the project's sections in a grid and shows find, insert, update,
    /// delete and undelete calls.
    /// </summary>
    public class ProjectExample : Form
    {
        /// <summary>
        /// Verbindung zur WinCan-Datenbank
        /// </summary>
        DataConnector m_conn = null;

        /// <summary>
        /// Datenbankobjekt
        /// </summary>
        UserDatabase m_udb = null;

        /// <summary>
        /// aktuelles Projekt
        /// </summary>
        Project m_project = null;

        /// <summary>
        /// Designer-Komponenten
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Tabelle der Haltungen
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView1;

        /// <summary>
        /// Standard-Konstruktor
        /// </summary>
        public ProjectExample()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Einstiegspunkt des Formulars
        /// </summary>
        private void ProjectExample_Load(object sender, EventArgs e)
        {
            // Master-DB
            m_conn = new DataConnector(DatabaseType.SqlServerCe4, @"Demo\WinCan.sdf", "Master", null, null, true, false);

            // All fields stay null unless the master answers; FindExample and IterateExample would
            // then fail on m_udb.
            if (m_conn.TryConnect(false, 5, false) == CheckStateType.ServerFound)
            {
                // Projekt-DB
                m_udb = new UserDatabase(new DataConnector(m_conn, "Org1", true), false);

                // Das aktuelle Projekt, auf das sich spätere Aktionen beziehen.
                m_project = m_udb.CurrentProject();


                // Empty filter and order strings are passed; index 1 needs at least two sections.
                var sections = m_udb.SECTIONS("","");
                if (sections.Length > 1)
                {
                    var sec = m_udb.Cast(sections[1]);

                    var sinspections = sec.SECINSPS(null, null);
                    // Loads the same inspections as SECINSPS on the section, but through a field
                    // filter keyed by the section's primary key.
                    var sinspections2 = m_udb.SECINSPS("OBJ_SECTION_ID:" + sec.PrimaryKey, "");
                    // Index 5 requires at least six inspections on that section.
                    if (sinspections.Length > 5)
                    {
                        var sinsp = m_udb.Cast(sinspections[5]);


                        var sinobs = sinsp.SECOBS(null, null);
                    }
                }

                dataGridView1.DataSource = sections;
            }
        }

        /// <summary>
        /// Beispielmethode zum Einfügen eines Datensatzes.
        /// </summary>
        private void FindExample()
        {
            Section sec = m_udb.FindSectionByKey("85970e90-6dab-4564-8cf7-200b6cef9dd6");

            if (BaseObjects.IsFound(sec))
            {
                // The typed Data property and the string indexer both set the same field; the
                // indexer suits generic code that handles many fields by name.
                sec.Data.OBJ_Length = 33.5m;

                // oder, was schwieriger programmierbar wäre, wenn z. B. mehrere Felder in verschiedenen Klassen
                // zu bearbeiten wären über sec.Update(x)
                sec["OBJ_Length"] = 33.5;
                m_udb.Update(sec);
            }
            else
            {
                // When the key is absent, a new section is created under that same key and
                // inserted instead of updated.
                var rechtsObjekt = m_udb.NewSection("85970e90-6dab-4564-8cf7-200b6cef9dd6", "<value>", false);

                rechtsObjekt.Data.OBJ_Length = 33.5m;

                // oder, was schwieriger programmierbar wäre, wenn z. B. mehrere Felder in verschiedenen Klassen
                // zu bearbeiten wären über sec.Update(x)

                rechtsObjekt["OBJ_Length"] = 33.5;

                m_udb.Insert(rechtsObjekt);
            }

            // Rollback right after Commit has nothing pending from this method to undo.
            m_udb.Commit();

            m_udb.Rollback();
        }

        /// <summary>
        /// Löschen und Undelete
        /// </summary>
        private void IterateExample()
        {
            var sections = m_udb.SECTIONS("", "");

            foreach (SECTION sec in sections)
            {
                var x = m_udb.Cast(sec);
                // Setting the raw entity and the wrapped object both write OBJ_Length; the wrapper
                // is what Update receives.
                sec.OBJ_Length = 33.5m;
                x.Data.OBJ_Length = 33.5m;

                // oder, was schwieriger programmierbar wäre, wenn z. B. mehrere Felder in verschiedenen Klassen
                // zu bearbeiten wären über sec.Update(x)
                x["OBJ_Length"] = 33.5;
                m_udb.Update(x);


                m_udb.Delete(x);
                // Delete followed by UndoDelete leaves each row in place; only the length change
                // remains for Commit.
                m_udb.UndoDelete(x);
            }
            m_udb.Commit();     // Transaktion abschliessen
        }

        /// <summary>
        /// Verwendete Ressourcen freigeben.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            //
            // dataGridView1
            //
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(1061, 561);
            this.dataGridView1.TabIndex = 0;
            //
            // ProjectExample
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1061, 561);
            this.Controls.Add(this.dataGridView1);
            this.Name = "ProjectExample";
            this.Text = "ProjectExample";
            this.Load += new System.EventHandler(this.ProjectExample_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
