using System;
using System.Windows.Forms;
using TORLATIX.Data;
using TORLATIX.Data.UI;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Database;
using TORLATIX.App.WinCan;
using TORLATIX.WinCan.Business;

namespace TORLATIX.App.WinCan.VX
{
    /// <summary>
    /// Sample form that connects to the master database, finds one standards catalog and walks its
    /// profiles, classes, base codes, extensions, parameters and list values.
    /// </summary>
    public class CatalogExample2 : Form
    {
        /// <summary>
        /// Verbindung zur WinCan-Datenbank
        /// </summary>
        DataConnector m_connection = null;

        /// <summary>
        /// Datenbankobjekt
        /// </summary>
        CatalogDatabase m_database = null;

        /// <summary>
        /// Designer-Komponenten
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Standard-Konstruktor
        /// </summary>
        public CatalogExample2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Konstruktor mit Dokumentennummer
        /// </summary>
        /// <param name="docNumber">Dokumentennummer</param>
        public CatalogExample2(int docNumber)
        {
            // The document number is not used; this overload builds the same form as the default
            // constructor.
            InitializeComponent();
        }

        /// <summary>
        /// Fehlerbehandlung im WinCan VX-Kontext
        /// </summary>
        /// <param name="fromMethod">Name der aufrufenden Methode</param>
        /// <param name="os">Objektstatus</param>
        private void AnalyzeError(string fromMethod, ObjectState os)
        {
            // The message is only assembled into a local and not passed anywhere, so calling this
            // has no visible effect.
            string error = fromMethod + "\n" + os.Exception + "\n" + os.InnerException;
        }

        /// <summary>
        /// Einstiegspunkt des Formulars
        /// </summary>
        private void CatalogExample2_Load(object sender, EventArgs e)
        {
            // Resource-Pfade zum Oeffnen der Datenbank setzen.
            // Hinweis: In einem fertigen Anwendungsprogramm
            // wuerden diese Werte wahrscheinlich in der
            // Konfigurationsdatei stehen.
            DataConnector.SchemaResourcePath = @"Applications\WinCanVX\Schemas";
            // Both resource paths are static and must be set before any DataConnector is
            // constructed or connected.
            DataConnector.MetaResourcePath = @"Applications\WinCanVX\MetaSchema";

            // Connect auf den Master
            m_connection = new DataConnector(new DataConnector(DatabaseType.SqlServerCe4, @"Demo\WinCan.sdf", "Master", "<user>", "<password>", true, false, null), "Master", true);

            // Verbindung pruefen (auch Autoconnect)
            if (m_connection.TryConnect(false, 5, false) != CheckStateType.ServerFound)
            {
                // If the probe does not report ServerFound, the form stays empty and m_database
                // stays null.
                return;
            }

            // Master-Katalogdatenbank erzeugen - eine Zeile genuegt.
            m_database = new CatalogDatabase(m_connection, false);

            // Den gesuchten Katalog aus dem Master heraus.
            TORLATIX.WinCan.Business.Catalog catalog = m_database.FindCatalogByCatalog("WinCan-KOM-Normung", "Deutschland", "<language>", "<option>", "<value>");

            // Existiert der Katalog?
            if (!BaseObjects.IsFound(catalog))
            {
                // Without a matching catalog none of the profile or class lookups below can run.
                return;
            }

            // Profile des Katalogs
            CATPRO[] profiles = catalog.PROFILES();
            // Indexing assumes the catalog has at least one profile; an empty array throws
            // IndexOutOfRangeException.
            TORLATIX.WinCan.Business.CatPro cp = catalog.Cast(profiles[0]);

            TORLATIX.WinCan.Business.CatPro wincanProfile = catalog.WinCanProfile();
            // The start profile is the one passed later to GetColumn and GetListClass, so column
            // and list captions come from it.
            TORLATIX.WinCan.Business.CatPro startProfile = catalog.StartProfile();    // Startprofil

            CLASS[] classes = catalog.CLASSES();
            // Index 1 is the second class, so the catalog must hold at least two classes.
            TORLATIX.WinCan.Business.Class char_class = catalog.Cast(classes[1]);

            // Und jetzt die Klasse wirklich so lesen
            BASECODE[] baseCodes = char_class.BASECODES();
            // Index 1 again requires at least two base codes in that class.
            TORLATIX.WinCan.Business.BaseCode base_code = char_class.Cast(baseCodes[1]);

            // Parameter fuer die BasisCode-Klasse.
            PARAM[] param1 = base_code.Parameters();
            if (param1.Length > 0) // hat der BasisCode Parameter
            {
            }
            CHAREXT[] chars = base_code.CHAREXTS();
            // Requires at least two extensions on the base code.
            TORLATIX.WinCan.Business.CharExt char_extender = base_code.Cast(chars[1]);

            // Parameter fuer die Zusatzkennklasse.
            PARAM[] param2 = char_extender.Parameters();
            if (param2.Length > 0) // hat die CharExt Parameter
            {
            }

            chars = char_extender.CHAREXTS();
            // Here the static Cast is used instead of the parent's instance Cast; index 2 needs at
            // least three nested extensions.
            TORLATIX.WinCan.Business.CharExt char_extender2 = TORLATIX.WinCan.Business.CharExt.Cast(chars[2]);

            // Parameter fuer die zweite Zusatzkennklasse.
            PARAM[] param3 = char_extender2.Parameters();

            if (param3.Length > 0) // hat die CharExt Parameter
            {
                // The Length check only guarantees one parameter, yet index 3 needs four; fewer
                // than four throws here.
                TORLATIX.WinCan.Business.Param my_param = TORLATIX.WinCan.Business.Param.Cast(param3[3]);
                string parameter_caption = my_param.Data.PARAM_Caption;

                // Column and list class are resolved per profile, so another profile can yield
                // different captions.
                TORLATIX.WinCan.Business.Column column = my_param.GetColumn(startProfile);
                string column_caption = column.Data.COL_Caption;

                TORLATIX.WinCan.Business.ListClass listclass = my_param.GetListClass(startProfile);

                // Alle Datensaetze zum Listenobjekt als EF-Liste
                LIST[] values = listclass.LISTITEMS("");
                // An empty filter string is passed to LISTITEMS; the second call below adds a
                // second argument to narrow the set.
                foreach (LIST value in values)
                {
                    string item_caption = value.LIST_Caption;
                }

                // Gefilterte Auspraegungen als EF-Liste
                values = listclass.LISTITEMS("", "WinCAN-Norm");
                foreach (LIST value in values)
                {
                    string item_caption = value.LIST_Caption;
                }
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

        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // CatalogExample2
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(988, 475);
            this.Name = "CatalogExample2";
            this.Text = "CatalogExample2";
            this.Load += new System.EventHandler(this.CatalogExample2_Load);
            this.ResumeLayout(false);
        }
    }
}
