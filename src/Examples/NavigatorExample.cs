/*
 * Hosts a navigator tree that fills the form and prepares it in ShowDialog before showing it.
 * ShowDialog sets the static schema paths and opens two connections to the same demo file, named
 * "Demo" and "Org1", returning Cancel after a message if either check does not report ServerFound.
 * The "Org1" connection backs the tree's user database and the "Demo" connection a system database
 * passed to Preset. The tree is set up between BeforePreset and AfterPreset, and the Load handler
 * does nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.WinCan.Database;
using TORLATIX.Tech.CS;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.UI;
using TORLATIX.Data;

namespace TORLATIX.App.WinCan.VX.Examples
{
    /// <summary>
    /// Demoklasse für Navigator-Tree-Control
    /// </summary>
    public class NavigatorExample : Form
    {
        /// <summary>
        /// Designer-Komponenten
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Navigator-Baum
        /// </summary>
        private TORLATIX.WinCan.UI.NavigatorTree navigatorTree1;

        /// <summary>
        /// Standard-Konstruktor
        /// </summary>
        public NavigatorExample()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Load-Event
        /// </summary>
        private void Navigator_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// ShowDialog
        /// </summary>
        public new DialogResult ShowDialog()
        {
            // ShowDialog hides the base method rather than overriding it, so this setup runs only
            // when called through a NavigatorExample reference; the static paths are set before
            // either connector is built.
            DataConnector.SchemaResourcePath = @"Applications\WinCanVX\Schemas";

            DataConnector.MetaResourcePath = @"Applications\WinCanVX\MetaSchema";

            var def = new DataConnector(new DataConnector(DatabaseType.SqlServerCe4, @"Demo\WinCan.sdf", "Demo", "<user>", "<password>", true, false, null), "Demo", true);

            // A failed connection shows a message and the dialog is not opened.
            if (def.TryConnect(true, 5, true) != CheckStateType.ServerFound)
            {
                MessageBox.Show("Keine Verbindung zur Datenbank möglich.\r\nIst der Datenbankserver verfügbar?");
                return DialogResult.Cancel;
            }

            var reg = new DataConnector(new DataConnector(DatabaseType.SqlServerCe4, @"Demo\WinCan.sdf", "Org1", "<user>", "<password>", true, false, null), "Org1", true);

            // If "Demo" connected but "Org1" fails, the dialog still returns Cancel and the tree
            // gets no databases.
            if (reg.TryConnect(true, 5, true) != CheckStateType.ServerFound)
            {
                MessageBox.Show("Keine Verbindung zur Datenbank möglich.\r\nIst der Datenbankserver verfügbar?");
                return DialogResult.Cancel;
            }

            // Set first, since CurrentProject and AttachMetaDb below are called through this
            // property.
            navigatorTree1.UserDatabase = new UserDatabase(reg, false);

            var current = navigatorTree1.UserDatabase.CurrentProject();

            navigatorTree1.UserDatabase.AttachMetaDb();

            navigatorTree1.BeforePreset();

            // Preset gets a new system database on the "Demo" connection and runs between
            // BeforePreset and AfterPreset.
            navigatorTree1.Preset(new SystemDatabase(def, false), false, null);

            navigatorTree1.AfterPreset();

            // Reached only when both connections reported ServerFound.
            return base.ShowDialog();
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

        /// <summary>
        /// Leaves the tree's databases null; ShowDialog assigns them.
        /// </summary>
        private void InitializeComponent()
        {
            this.navigatorTree1 = new TORLATIX.WinCan.UI.NavigatorTree();
            this.SuspendLayout();
            //
            // navigatorTree1
            //
            this.navigatorTree1.AdvancedList_SelectedIndexChanged = null;
            this.navigatorTree1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navigatorTree1.Location = new System.Drawing.Point(0, 0);
            this.navigatorTree1.Name = "navigatorTree1";
            this.navigatorTree1.Size = new System.Drawing.Size(346, 663);
            this.navigatorTree1.SystemDatabase = null;
            this.navigatorTree1.TabIndex = 0;
            this.navigatorTree1.UserDatabase = null;
            //
            // NavigatorExample
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(346, 663);
            this.Controls.Add(this.navigatorTree1);
            this.Name = "NavigatorExample";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "NavigatorExample";
            this.Load += new System.EventHandler(this.Navigator_Load);
            this.ResumeLayout(false);
        }
    }
}
