/*
 * Hosts an observation entry control that fills the form and configures it from a catalog file.
 * The constructor creates an empty catalog base and sets the control's static resource path after
 * building the controls. StandardsDemo_Load is wired to the control's Load event rather than the
 * form's; it sets catalog and memo paths, then loads the file. Only when loading succeeds does it
 * configure the control with the base, its first version, the layout and display options, mark the
 * first catalog's construction type, bind that catalog with the second profile and show reset.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.WinCan.Standards;
using TORLATIX.WinCan.Standards.UI;

namespace TORLATIX.App.WinCan.VX
{
    public class StandardsDemo : Form
    {
        /// <summary>
        /// Katalogbasis
        /// </summary>
        CatalogBase m_catalogBase;

        /// <summary>
        /// Designer-Komponenten
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Eingabe-Control für Beobachtungen
        /// </summary>
        private TORLATIX.WinCan.Standards.UI.ObsEntryControl obsEntryControl1;

        /// <summary>
        /// Standard-Konstruktor
        /// </summary>
        public StandardsDemo()
        {
            // Holds no catalogs until LoadFromFile succeeds in the load handler.
            m_catalogBase = new CatalogBase();

            InitializeComponent();

            // Accessed through the type, so this is a static setting shared by every
            // ObsEntryControl.
            ObsEntryControl.ResourcePath = @"WinCan\WinCanVX";
        }

        /// <summary>
        /// Einstiegspunkt des Formulars
        /// </summary>
        private void StandardsDemo_Load(object sender, EventArgs e)
        {
            // Katalog-Pfad
            m_catalogBase.CatalogPath = @"Testing\CSharp_Konstruktion\Demo_Base";

            // Memo-Pfad
            m_catalogBase.MemoPath = @"testing\csharp_konstruktion\demo_base\common";

            // Lade die Kataloge
            if (m_catalogBase.LoadFromFile("<catalogFile>", true))
            {
                // Hole alle Kataloge
                Catalog[] cats = m_catalogBase.Catalogs();
                // Bind below uses cats[0] and prfs[1], so the file must yield at least one catalog
                // and two profiles, or indexing throws.
                CatalogProfile[] prfs = m_catalogBase.Profiles();

                // Zur Tastatursteuerung
                obsEntryControl1.KeyboardHandler(this);

                // Setze die Basis und die Version
                obsEntryControl1.CurrentBase = m_catalogBase;
                // Needs Version() to return at least one entry.
                obsEntryControl1.CurrentSchema = m_catalogBase.Version()[0];

                // Layout und Clock Type
                obsEntryControl1.CurrentLayout = ObsEntryLayout.Standard;
                obsEntryControl1.CurrentClockType = ObsClockType.NONE ;

                // Follower anzeigen nach Neuanlage
                obsEntryControl1.ShowFollower = true;

                // Erweiterter Beobachtungscode
                obsEntryControl1.ExtendObsCode = true;

                // Button-Maske
                obsEntryControl1.ButtonMask = 3L;

                // Besonderheit - "Profil überschreiben von Konstruktion aus" markieren!
                cats[0].Construction = ConstructionType.DIN_1986_Sanierung;

                // Test BINDE Basis
                obsEntryControl1.Bind(cats[0],prfs[1]);

                // Test RESET
                obsEntryControl1.ShowReset();
            }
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
        /// ButtonMask, ShowFollower and ExtendObsCode set here keep these designer values unless
        /// the catalog file loads, when the handler overwrites them.
        /// </summary>
        private void InitializeComponent()
        {
            this.obsEntryControl1 = new TORLATIX.WinCan.Standards.UI.ObsEntryControl();
            this.SuspendLayout();
            //
            // obsEntryControl1
            //
            this.obsEntryControl1.ButtonClicked = null;
            this.obsEntryControl1.ButtonHeight = 40;
            this.obsEntryControl1.ButtonMask = 0L;
            this.obsEntryControl1.ButtonWidth = 200;
            this.obsEntryControl1.CurrentClockType = default(TORLATIX.WinCan.Standards.UI.ObsClockType);
            this.obsEntryControl1.CurrentLayout = TORLATIX.WinCan.Standards.UI.ObsEntryLayout.Standard;
            this.obsEntryControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.obsEntryControl1.ExtendObsCode = false;
            this.obsEntryControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.obsEntryControl1.ItemChanged = null;
            this.obsEntryControl1.ItemSortOrder = TORLATIX.WinCan.Standards.CatalogSortOrder.Code;
            this.obsEntryControl1.Location = new System.Drawing.Point(0, 0);
            this.obsEntryControl1.Margin = new System.Windows.Forms.Padding(4);
            this.obsEntryControl1.Name = "obsEntryControl1";
            this.obsEntryControl1.ShowCodeList = false;
            this.obsEntryControl1.ShowFollower = false;
            this.obsEntryControl1.Size = new System.Drawing.Size(1347, 569);
            this.obsEntryControl1.SplitterColor = System.Drawing.Color.LightSalmon;
            this.obsEntryControl1.TabIndex = 0;
            this.obsEntryControl1.Load += new System.EventHandler(this.StandardsDemo_Load);
            //
            // StandardsDemo
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1347, 569);
            this.Controls.Add(this.obsEntryControl1);
            this.Name = "StandardsDemo";
            this.Text = "StandardsDemo";
            this.ResumeLayout(false);
        }
    }
}
