/*
 * Builds a dialog whose combo box lists the feature classes that GeodatabaseLoaderFactory returns
 * for the given geodatabase, with the first one selected when the list is not empty. The caller
 * reads Geodatabase and FeatureClass once the dialog closes.
 */
using System.IO;
using System.Windows.Forms;
using TORLATIX.WinCan.APPS;
using TORLATIX.WinCan.DataExchange.DbToXml.GeoDb;

namespace TORLATIX.WinCan.DataExchange.UI.Forms
{
    /// <summary>Picks the feature class of a geodatabase: those named in its config file, or one typed in.</summary>
    public class GoeDatabaseConfigurationForm : Form
    {
        private readonly ComboBox m_classes = new ComboBox { Dock = DockStyle.Top };

        public GoeDatabaseConfigurationForm(string geodatabase)
        {
            Geodatabase = geodatabase;
            ModuleForm.Build(this, "Geodatabase", "Feature class of " + geodatabase);
            Controls.Add(m_classes);
            m_classes.BringToFront();
            foreach (var c in new GeodatabaseLoaderFactory(null).GetFeatureClasses(geodatabase)) m_classes.Items.Add(c);
            if (m_classes.Items.Count > 0) m_classes.SelectedIndex = 0;
        }

        public string Geodatabase { get; }
        /// <summary>
        /// Reads the combo's Text, so a name typed in counts as well as a listed one.
        /// </summary>
        public string FeatureClass => m_classes.Text;
    }
}
