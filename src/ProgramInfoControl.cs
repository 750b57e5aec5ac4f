/*
 * Builds a user control with a database panel and a license panel on the left and license details
 * on the right. InitializePanelKey reads the current key from Application.Environment and fills
 * the ID, type and mode labels. It then calls InitializeGridLicense, which reads product and
 * feature names from KeyRights.cfs in the config folder and lists the key's features in a grid
 * grouped by product. The license button's menu applies a .c2v file to the key or writes status
 * files for support into the config folder. The database button's menu creates a new system
 * database file by copying the current one and then emptying several tables. InitializeLanguage
 * sets translated captions and the type strings that InitializePanelKey reads, so it runs at
 * construction and again from UpdateInformations.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;

using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Net;
using TORLATIX.Data;
using TORLATIX.Data.UI;
using TORLATIX.WinCan.Database.Conversion;
using TORLATIX.WinCan.Database.Actions;
using TORLATIX.WinCan.Database;
using TORLATIX.WinCan.Standards;
using TORLATIX.WinCan.Transfer;

using Application = TORLATIX.WinCan.Common.Application;
using Common = TORLATIX.WinCan.Common;

#endregion

namespace TORLATIX.App.WinCan.VX
{
    /// <summary>
    /// Public entry points are InitializePanelKey, which must be called before the license details
    /// show anything, and UpdateInformations, which re-applies translations, the title and fonts;
    /// everything else is reached through button, menu and grid events wired in
    /// InitializeComponent.
    /// </summary>
    public class ProgramInfoControl : UserControl
    {
        /// <summary>
        /// Maps product ID to product name, and the next field maps feature ID to feature name.
        /// Both are parsed from KeyRights.cfs by InitializeGridLicense and stay null until it runs.
        /// The license grid's group-row handler reads the product map.
        /// </summary>
        private SortedDictionary<int, string> m_productList;
        private SortedDictionary<int, string> m_featureList;

        /// <summary>
        /// Translated fragments for the license type label, filled by InitializeLanguage.
        /// InitializePanelKey reads the HL, local and remote ones, so they hold empty strings if it
        /// runs before translations are loaded.
        /// </summary>
        private string m_typeHL = String.Empty;
        private string m_typeSL = String.Empty;
        private string m_typeLocal = String.Empty;
        private string m_typeRemote = String.Empty;

        private SplitContainer splitContainer1;
        private Infragistics.Win.Misc.UltraPanel panelFunction1;
        private Infragistics.Win.Misc.UltraPanel panelTitle;
        private Label lblTitle;
        private Infragistics.Win.Misc.UltraPanel panelDividerFunction1;
        private SplitContainer splitContainer2;
        private Label lblFunctionDescription1;
        private Label lblFunctionTitle1;
        private Infragistics.Win.Misc.UltraPanel panelFunction2;
        private SplitContainer splitContainer3;
        private Label lblFunctionDescription2;
        private Label lblFunctionTitle2;
        private Infragistics.Win.Misc.UltraPanel ultraPanel3;
        private Panel panel1;
        private Infragistics.Win.Misc.UltraPanel ultraPanel1;
        private ContextMenuStrip mnuFunction2;
        private ToolStripMenuItem mnuFunction2_ApplyLicense;
        private ToolStripMenuItem mnuFunction2_CollectStatusInfo;
        private ToolStripMenuItem mnuFunction2_ApplyFingerprint;
        private Button cmdFunction2;
        private Button cmdFunction1;
        private ContextMenuStrip mnuFunction1;
        private ToolStripMenuItem mnuFunction1_CreateWCSYS;
        private ToolStripMenuItem mnuFunction2_RemoveLicense;
        private Panel panelKey;
        private Label labelLicenseID;
        private Label labelLicenseInfo;
        private Label labelLicenseTypeTitle;
        private Label labelLicenseType;
        private Label labelLicenseIDTitle;
        private ToolStripMenuItem collectStatusInfo_ExistingKey;
        private ToolStripMenuItem collectStatusInfo_NewKey;


        /// <summary>
        /// Constructor
        /// </summary>
        public ProgramInfoControl()
        {
            // All setup is delegated so that the designer-generated controls exist before any
            // caption is translated.
            Initialize();
        }


        private void Initialize()
        {
            // Must come first, because every caption and font assignment that follows touches
            // controls created here.
            InitializeComponent();

            // In the designer the translation service and the VX font are skipped, so only the
            // designer's own captions and fonts appear.
            if (!DesignMode)
            {
                InitializeLanguage();
                // Only the control's own font is replaced here, keeping its size and style; child
                // controls keep their designer fonts until UpdateInformations walks the tree
                // through SetAllVXFont.
                this.Font = CoreUI.VXFont(this.Font.Size, this.Font.Style);
            }
        }


        /// <summary>
        /// Assigns the same translated values on every call, so UpdateInformations can repeat it
        /// after a language change. The type fragments cached at the end feed the license type
        /// label built in InitializePanelKey.
        /// </summary>
        private void InitializeLanguage()
        {
            cmdFunction1.Text = Translation.Txt("Database");
            mnuFunction2_ApplyLicense.Text = Translation.Txt("Apply License...");
            mnuFunction2_CollectStatusInfo.Text = Translation.Txt("Collect Status Information for Manufacturer Service Request...");
            mnuFunction2_RemoveLicense.Text = Translation.Txt("Remove License...");
            cmdFunction2.Text = Translation.Txt("License");
            labelLicenseInfo.Text = Translation.Txt("License");
            labelLicenseIDTitle.Text = Translation.Txt("License ID:");
            labelLicenseTypeTitle.Text = Translation.Txt("License Type:");
            labelLicenseModeTitle.Text = Translation.Txt("License Mode:");
            m_typeHL = Translation.Txt("Manufacturer's License");
            m_typeSL = Translation.Txt("Demo");
            m_typeLocal = Translation.Txt("local");
            m_typeRemote = Translation.Txt("remote");
        }


        /// <summary>
        /// Applies the VX font to a control and then recursively to every descendant, keeping each
        /// control's own size and style. A bold 12-point label therefore stays bold and 12-point
        /// after the change.
        /// </summary>
        private void SetAllVXFont(Control ctrl)
        {
            ctrl.Font = CoreUI.VXFont(ctrl.Font.Size, ctrl.Font.Style);

            foreach (Control c in ctrl.Controls)
                SetAllVXFont(c);
        }


        /// <summary>
        /// Initialisierung der Rechtesektion im Infofenster
        /// </summary>
        public void InitializePanelKey()
        {
            // Layout is suspended while the labels and the grid are refilled and resumed at the
            // end, so the pane redraws once instead of once per change.
            this.SuspendLayout();

            // Lizenztype
            string type = String.Empty;

            /*
             * Bindungsstatus
             */
            if (Application.Environment.CurrentKey.IsDemo)
            {
                // Demo keys show their raw key ID unchanged.
                this.labelLicenseID.Text = "License ID: " + Application.Environment.CurrentKey.KeyId;
            }
            else
            {
                string keyID = string.Empty;

                // When the ID contains "01-" anywhere, the first four characters are dropped
                // regardless of where the match was. For example, "01-X1234" becomes "1234". An ID
                // of exactly four characters leaves an empty string, which is shown as the word
                // null.
                if (Application.Environment.CurrentKey.KeyId.IndexOf("01-") >= 0)
                {
                    keyID = Application.Environment.CurrentKey.KeyId.Substring(4);
                    if (keyID.Equals(string.Empty))
                    {
                        keyID = "null";
                    }
                }
                else
                {
                    keyID = Application.Environment.CurrentKey.KeyId;
                }

                labelLicenseID.Text = "License ID: " + keyID;
            }


            /*
             *  Status-Produktname
             */
            if (Application.Environment.CurrentKey.KeyType.Equals("SL"))
            {
                // An SL key shows its KeyKeyType followed by (Demo), and an HL key shows the
                // translated manufacturer text. Any other KeyType leaves the text empty, so the
                // label can begin with the slash added below.
                type = Application.Environment.CurrentKey.KeyKeyType + " (Demo)";
            }
            else if (Application.Environment.CurrentKey.KeyType.Equals("HL"))
            {
                type = m_typeHL;
            }

            // The host part is appended after the type. An HL key with KeyHost "remote" and
            // KeyHostName "srv1" yields the HL text followed by " / remote (License Server -
            // srv1)". A host other than local or remote adds nothing.
            if (Application.Environment.CurrentKey.KeyHost.Equals("local"))
            {
                type = type + " / " + m_typeLocal + " (License Server)";
            }
            else if (Application.Environment.CurrentKey.KeyHost.Equals("remote"))
            {
                type = type + " / " + m_typeRemote + " (License Server - " + Application.Environment.CurrentKey.KeyHostName + ")";
            }

            labelLicenseType.Text = type;


            /*
             * Modus
             */
            if (Application.Environment.CurrentKey.KeyMode == Net.Net.LicMode.VX_LICMODE_CONCURRENT)
            {
                // Uses the same KeyMode test as InitializeGridLicense. Concurrent keys also get a
                // feature grid, while every other mode gets only this sentence and a hidden grid.
                labelLicenseMode.Text = Translation.Txt("[Concurrent] Features will be checked from License and decremented in real time.");
            }
            else
            {
                labelLicenseMode.Text = Translation.Txt("[Non Concurrent] Features will not be checked from License and decremented in real time, only for Logging.");
            }

            // The grid is rebuilt on every call, so a key applied since the last call is
            // reflected.
            InitializeGridLicense();

            this.ResumeLayout();
        }

        /// <summary>
        /// Rebuilds the license grid from scratch: it reloads both name maps, defines six columns
        /// and, in concurrent mode, writes one row per product and feature pair before grouping by
        /// product ID.
        /// </summary>
        private void InitializeGridLicense()
        {
            ultraGridLicInfo.SuspendLayout();

            // Rows, columns and the binding are cleared first so that repeated calls do not stack
            // the columns or rows of an earlier key.
            ultraDataSourceLicInfo.Rows.Clear();
            ultraDataSourceLicInfo.Band.Columns.Clear();
            ultraGridLicInfo.DataSource = null;

            // Both maps come from the same KeyRights.cfs file. They must be loaded before the rows
            // are grouped below, because the group-row handler looks product names up in
            // m_productList.
            string xmlPath = Path.Combine(Application.Environment.ConfigPath, "KeyRights.cfs");
            m_productList = GetProductList(xmlPath);
            m_featureList = GetFeatureList(xmlPath);
           

            ultraGridLicInfo.DataSource = ultraDataSourceLicInfo;

            // The column keys defined here are referred to by string in the caption, hide, sort
            // and grouping code below, so renaming one means renaming every reference.
            ultraDataSourceLicInfo.Band.Key = "Features";
            ultraDataSourceLicInfo.Band.Columns.Add("ID Product", typeof(int));
            ultraDataSourceLicInfo.Band.Columns.Add("Product", typeof(string));
            ultraDataSourceLicInfo.Band.Columns.Add("Feature", typeof(int));
            ultraDataSourceLicInfo.Band.Columns.Add("FeatureName", typeof(string));
            ultraDataSourceLicInfo.Band.Columns.Add("Remaining", typeof(string));
            ultraDataSourceLicInfo.Band.Columns.Add("Experation", typeof(string));

            
            // Cells are read-only. The captions go through translation, while ID Product keeps its
            // key as header because it only serves for grouping.
            ultraGridLicInfo.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            ultraGridLicInfo.DisplayLayout.Bands[0].Columns["Product"].Header.Caption = Translation.Txt("Modul");
            ultraGridLicInfo.DisplayLayout.Bands[0].Columns["Feature"].Header.Caption = Translation.Txt("ID Feature");
            ultraGridLicInfo.DisplayLayout.Bands[0].Columns["FeatureName"].Header.Caption = Translation.Txt("Feature");
            ultraGridLicInfo.DisplayLayout.Bands[0].Columns["Remaining"].Header.Caption = Translation.Txt("Remaining");
            ultraGridLicInfo.DisplayLayout.Bands[0].Columns["Experation"].Header.Caption = Translation.Txt("Experation Date");

            ultraGridLicInfo.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridLicInfo.DisplayLayout.Bands[0].Columns["Feature"].SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Ascending;

            // Only concurrent keys get a visible grid; in any other mode the grid is hidden and
            // left with columns but no rows.
            if (Application.Environment.CurrentKey.KeyMode == Net.Net.LicMode.VX_LICMODE_CONCURRENT)
            {
                if(Application.Environment.CurrentKey.ProductFeatureList.Count > 0)
                {
                    // Rows are preallocated by summing the feature list sizes, then filled in
                    // order through iRowCounter. For example, product 1 with three features and
                    // product 2 with two features gives five rows, indexed 0 to 4.
                    int iCount = 0;
                    foreach (KeyValuePair<int, List<int>> features in Application.Environment.CurrentKey.ProductFeatureList)
                    {
                        iCount += features.Value.Count;
                    }

                    ultraDataSourceLicInfo.Rows.SetCount(iCount);

                    int iRowCounter = 0;
                    foreach (KeyValuePair<int, List<int>> feature in Application.Environment.CurrentKey.ProductFeatureList)
                    {
                        foreach (int iid in feature.Value)
                        {
                            ultraDataSourceLicInfo.Rows[iRowCounter]["ID Product"] = feature.Key;
                            
                            string pVal;
                            // A missing name leaves the Product or FeatureName cell empty instead
                            // of failing, so an ID absent from KeyRights.cfs still shows its
                            // number.
                            if(m_productList.TryGetValue(feature.Key, out pVal))
                            {   
                                ultraDataSourceLicInfo.Rows[iRowCounter]["Product"] = pVal;
                            }

                            ultraDataSourceLicInfo.Rows[iRowCounter]["Feature"] = iid;

                            string fVal;
                            if (m_featureList.TryGetValue(iid, out fVal))
                            {
                                ultraDataSourceLicInfo.Rows[iRowCounter]["FeatureName"] = fVal;
                            }

                            // Floating licenses show TotalTime converted from seconds to whole
                            // days, truncated: 172800 seconds gives 2 day(s), and 200000 also
                            // gives 2. An empty TotalTime leaves only the prefix. Other license
                            // types show their type name in Remaining.
                            if (Application.Environment.CurrentKey.FeatureList[iid].LicenseInfo.Type.ToLower().Equals("floating"))
                            {
                                String sTime = "License time: ";
                                if (!Application.Environment.CurrentKey.FeatureList[iid].LicenseInfo.TotalTime.Equals(string.Empty))
                                {
                                    TimeSpan vts = TimeSpan.FromSeconds(Convert.ToDouble(Application.Environment.CurrentKey.FeatureList[iid].LicenseInfo.TotalTime));
                                    sTime = sTime + " - " + vts.Days.ToString() + " day(s)";
                                }
                                ultraDataSourceLicInfo.Rows[iRowCounter]["Remaining"] = sTime;
                            }
                            else
                            {
                                ultraDataSourceLicInfo.Rows[iRowCounter]["Remaining"] = Application.Environment.CurrentKey.FeatureList[iid].LicenseInfo.Type;
                            }

                            // The expiration text depends on the lower-cased type. Perpetual gets
                            // a fixed phrase, demo appends ExpDate as stored, floating reformats
                            // ExpDate, and any other type gets an empty cell.
                            switch (Application.Environment.CurrentKey.FeatureList[iid].LicenseInfo.Type.ToLower())
                            {
                                case "perpetual":
                                    ultraDataSourceLicInfo.Rows[iRowCounter]["Experation"] = Translation.Txt("no experation date");
                                    break;
                                case "demo":
                                    ultraDataSourceLicInfo.Rows[iRowCounter]["Experation"] = Translation.Txt("expires at: ") + Application.Environment.CurrentKey.FeatureList[iid].LicenseInfo.ExpDate;
                                    break;
                                case "floating":
                                    String date = Application.Environment.CurrentKey.FeatureList[iid].LicenseInfo.ExpDate;
                                    String sDate = String.Empty;

                                    if(!String.IsNullOrEmpty(date))
                                    {
                                        // ExpDate is read as DDMMYYYY: characters 0 to 1 are the
                                        // day, 2 to 3 the month and 4 to 7 the year. The date is
                                        // printed in the current culture's short format. An empty
                                        // date leaves the cell unset, and a string with another
                                        // layout makes Convert or the DateTime constructor throw.
                                        sDate = new DateTime(Convert.ToInt16(date.Substring(4, 4)), Convert.ToInt16(date.Substring(2,2)), Convert.ToInt16(date.Substring(0, 2))).ToShortDateString();
                                        ultraDataSourceLicInfo.Rows[iRowCounter]["Experation"] = Translation.Txt("expires at: ") + sDate;
                                    }
                                    break;
                                default:
                                    ultraDataSourceLicInfo.Rows[iRowCounter]["Experation"] = "";
                                    break;
                            }

                            iRowCounter++;
                        }
                    }

                }

                // Grouping by ID Product turns each product into a group row whose caption is set
                // in ultraGridLicInfo_InitializeGroupByRow. Product and Feature are hidden because
                // the group caption and FeatureName already carry that information.
                ultraGridLicInfo.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;

                Infragistics.Win.UltraWinGrid.UltraGridBand bandFC = ultraGridLicInfo.DisplayLayout.Bands[0];
                // The arguments sort ascending and also group by this column, which is what
                // creates the product group rows.
                bandFC.SortedColumns.Add(bandFC.Columns["ID Product"], false, true);

                bandFC.Columns["Product"].Hidden = true;
                bandFC.Columns["Feature"].Hidden = true;


                // The group-by box is hidden so users cannot drag other columns in and change the
                // grouping.
                ultraGridLicInfo.DisplayLayout.GroupByBox.Hidden = true;
                ultraGridLicInfo.Visible = true;
                ultraGridLicInfo.ResumeLayout();
            }
            else
                ultraGridLicInfo.Visible = false;
        }

        /// <summary>
        /// Shows an alternative two-band view of every product and feature in KeyRights.cfs, with
        /// those covered by the key flagged. It hides the license grid first and shows its own grid
        /// only for concurrent keys.
        /// </summary>
        private void InitializeGridProductFeature()
        {
            ultraGridLicInfo.Visible = false;
            ultraGridProductFeature.SuspendLayout();

            ultraDataSourceProductFeature.Rows.Clear();
            ultraDataSourceProductFeature.Band.Columns.Clear();
            ultraGridProductFeature.DataSource = null;
            ultraGridProductFeature.Text = "";

            ultraGridProductFeature.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;

            // The extra columns are added to the tables that DataSet.ReadXml inferred. The XML
            // therefore needs Product and Feature elements, both carrying IDProduct, or the
            // lookups by table and column name fail.
            DataSet xmlData = ReadProductFeatureXML();

            xmlData.Tables["Product"].Columns.Add("IsChecked", typeof(bool));
            xmlData.Tables["Feature"].Columns.Add("Remaining", typeof(string));
            xmlData.Tables["Feature"].Columns.Add("State", typeof(string));
            xmlData.Tables["Feature"].Columns.Add("IsAvailable", typeof(bool));

            
            if (Application.Environment.CurrentKey.KeyMode == Net.Net.LicMode.VX_LICMODE_CONCURRENT) 
            {
                if (Application.Environment.CurrentKey.ProductFeatureList.Count > 0)
                {
                    // A product listed in ProductFeatureList marks its product row IsChecked and
                    // every feature row of that product IsAvailable, not only the listed feature
                    // IDs. Rows that are never matched keep DBNull in these columns.
                    foreach (KeyValuePair<int, List<int>> features in Application.Environment.CurrentKey.ProductFeatureList)
                    {
                        int id = features.Key;
                        
                        for (int i = 0; i < xmlData.Tables["Product"].Rows.Count; i++)
                        {
                            if (Convert.ToInt32(xmlData.Tables["Product"].Rows[i]["IDProduct"].ToString()).Equals(id))
                            {
                                xmlData.Tables["Product"].Rows[i]["IsChecked"] = true;
                                break;
                            }    
                        }

                        for (int i = 0; i < xmlData.Tables["Feature"].Rows.Count; i++)
                        {
                            if (Convert.ToInt32(xmlData.Tables["Feature"].Rows[i]["IDProduct"].ToString()).Equals(id))
                            {
                                xmlData.Tables["Feature"].Rows[i]["IsAvailable"] = true;
                            }
                        }                         
                    }
                }

             
                for (int i = 0; i < xmlData.Tables["Feature"].Rows.Count; i++)
                {
                    // DBNull.Equals(true) is false, so unflagged rows fall to the else branch and
                    // get empty Remaining and State.
                    if (xmlData.Tables["Feature"].Rows[i]["IsAvailable"].Equals(true))
                    {
                        int id = Convert.ToInt32(xmlData.Tables["Feature"].Rows[i]["IDFeature"].ToString());
                        xmlData.Tables["Feature"].Rows[i]["Remaining"] = "";
                        xmlData.Tables["Feature"].Rows[i]["State"] = "";

                        // Features absent from FeatureList are skipped here and keep the empty
                        // strings set just above.
                        if (Application.Environment.CurrentKey.FeatureList.ContainsKey(id))
                        {
                            // Remaining and State follow the same rules as the license grid.
                            // Floating time is shown in whole days, other types show their name,
                            // and floating ExpDate is read as DDMMYYYY.
                            if (Application.Environment.CurrentKey.FeatureList[id].LicenseInfo.Type.ToLower().Equals("floating"))
                            {
                                String sTime = "License time: ";
                                if (!Application.Environment.CurrentKey.FeatureList[id].LicenseInfo.TotalTime.Equals(string.Empty))
                                {
                                    TimeSpan vts = TimeSpan.FromSeconds(Convert.ToDouble(Application.Environment.CurrentKey.FeatureList[id].LicenseInfo.TotalTime));
                                    sTime = sTime + " - " + vts.Days.ToString() + " day(s)";
                                }
                                xmlData.Tables["Feature"].Rows[i]["Remaining"] = sTime;
                            }
                            else
                            {
                                xmlData.Tables["Feature"].Rows[i]["Remaining"] = Application.Environment.CurrentKey.FeatureList[id].LicenseInfo.Type;
                            }

                            switch (Application.Environment.CurrentKey.FeatureList[id].LicenseInfo.Type.ToLower())
                            {
                                case "perpetual":
                                    xmlData.Tables["Feature"].Rows[i]["State"] = Translation.Txt("no experation date");
                                    break;
                                case "demo":
                                    xmlData.Tables["Feature"].Rows[i]["State"] = Translation.Txt("expires at: ") + Application.Environment.CurrentKey.FeatureList[id].LicenseInfo.ExpDate;
                                    break;
                                case "floating":
                                    String date = Application.Environment.CurrentKey.FeatureList[id].LicenseInfo.ExpDate;
                                    String sDate = String.Empty;

                                    if (!String.IsNullOrEmpty(date))
                                    {
                                        sDate = new DateTime(Convert.ToInt16(date.Substring(4, 4)), Convert.ToInt16(date.Substring(2, 2)), Convert.ToInt16(date.Substring(0, 2))).ToShortDateString();
                                        xmlData.Tables["Feature"].Rows[i]["State"] = Translation.Txt("expires at: ") + sDate;
                                    }
                                    break;
                                default:
                                    xmlData.Tables["Feature"].Rows[i]["State"] = "";
                                    break;
                            }
                        }

                    }
                    else
                    {
                        xmlData.Tables["Feature"].Rows[i]["Remaining"] = "";
                        xmlData.Tables["Feature"].Rows[i]["State"] = "";
                    }
                    
                }
                // Binding the DataSet raises InitializeLayout, where the two bands get their
                // hidden columns, captions and row filters.
                ultraGridProductFeature.DataSource = xmlData;
                ultraGridProductFeature.Visible = true;
            }
            else
            {
                ultraGridProductFeature.Visible = false;
            }

            ultraGridProductFeature.ResumeLayout();
        }

        /// <summary>
        /// Lädt Daten aus EDV-XML ein
        /// </summary>
        private DataSet ReadProductFeatureXML()
        {

            // Opens KeyRights.cfs with DTD processing ignored and no XmlResolver, so no external
            // references are fetched. A missing file throws from the FileStream. A parse error is
            // only written to the console, and the DataSet is returned with whatever was read.
            string xmlPath = Path.Combine(Application.Environment.ConfigPath, "KeyRights.cfs");
            DataSet xmlData = new DataSet("EDV-XML");

            using (FileStream fs = new FileStream(xmlPath, System.IO.FileMode.Open))
            {
                try
                {
                    XmlReaderSettings settings = new XmlReaderSettings();
                    settings.DtdProcessing = DtdProcessing.Ignore;
                    settings.XmlResolver = null;
                    xmlData.ReadXml(XmlReader.Create(fs, settings));
                }
                catch (Exception e2)
                {
                    Console.WriteLine(e2.ToString());
                }
            }
            return xmlData;
        }

        /// <summary>
        /// Maps each Product element's idproduct child to its product child's text, comparing child
        /// names case-insensitively. An element without an ID child gets key 0, a repeated ID keeps
        /// the first name, and non-numeric ID text makes Convert.ToInt32 throw.
        /// GetElementsByTagName also returns nested elements named Product; one holding only text
        /// has no ID child, so it can add key 0 with an empty name.
        /// </summary>
        private SortedDictionary<int,string> GetProductList(string xmlPath)
        {
            SortedDictionary<int, string> dictionary = new SortedDictionary<int, string>();

            XmlDocument xd = new XmlDocument();
            xd.XmlResolver = null;
            // The whole file is parsed again on each call, with no resolver.
            xd.Load(xmlPath);

            foreach (XmlNode n in xd.GetElementsByTagName("Product"))
            {
                if (n.HasChildNodes)
                {
                    int iKey = 0;
                    string strValue = string.Empty;

                    foreach (XmlNode n2 in n.ChildNodes)
                    {
                        switch (n2.LocalName.ToLower())
                        {
                            case "idproduct":
                                iKey = Convert.ToInt32(n2.InnerText.ToString());
                                break;
                            case "product":
                                strValue = n2.InnerText.ToString() ?? "";
                                break;
                        }

                    }
                    if (!dictionary.ContainsKey(iKey))
                    {
                        dictionary.Add(iKey, strValue);
                    }
                }
            }

            return dictionary;
        }

        /// <summary>
        /// Uses the same parsing as GetProductList, keyed by the idfeature child with the feature
        /// child's text as the name. Missing IDs become 0, and a repeated ID keeps the first name.
        /// </summary>
        private SortedDictionary<int, string> GetFeatureList(string xmlPath)
        {
            SortedDictionary<int, string> dictionary = new SortedDictionary<int, string>();

            XmlDocument xd = new XmlDocument();
            xd.XmlResolver = null;
            xd.Load(xmlPath);

            foreach (XmlNode n in xd.GetElementsByTagName("Feature"))
            {
                if (n.HasChildNodes)
                {
                    int iKey = 0;
                    string strValue = string.Empty;

                    foreach (XmlNode n2 in n.ChildNodes)
                    {
                        switch (n2.LocalName.ToLower())
                        {
                            case "idfeature":
                                iKey = Convert.ToInt32(n2.InnerText.ToString());
                                break;
                            case "feature":
                                strValue = n2.InnerText.ToString() ?? "";
                                break;
                        }

                    }
                    if (!dictionary.ContainsKey(iKey))
                    {
                        dictionary.Add(iKey, strValue);
                    }
                }
            }

            return dictionary;
        }

        /// <summary>
        /// Veröffentlicht Infos aus der Programmoberfläche
        /// </summary>
        public void UpdateInformations()
        {
            // Re-translating first keeps the type fragments current for the next
            // InitializePanelKey call.
            InitializeLanguage();
            // The doubled ampersand makes the WinForms label show a single literal ampersand
            // instead of treating it as a mnemonic marker.
            lblTitle.Text = Translation.Txt("Manage Database && License - {0}", Application.Name);

            foreach (Control ctrl in this.Controls)
                SetAllVXFont(ctrl);
        }

        #region Function2: Lizenzierung +++++++++
        /// <summary>
        /// Menu item states are reset on each opening. Apply License is enabled unless the global
        /// Net.Net.VXKeyMode is non-concurrent, which is a different source from
        /// CurrentKey.KeyMode. Remove License is disabled and hidden in both branches.
        /// </summary>
        private void cmdFunction2_Click(object sender, EventArgs e)
        {
            if (Net.Net.VXKeyMode == Net.Net.LicMode.VX_LICMODE_NONCONCURRENT)
            {
                mnuFunction2_ApplyLicense.Enabled = false;
                mnuFunction2_RemoveLicense.Enabled = false;
                mnuFunction2_RemoveLicense.Visible = false;
            }
            else
            {
                mnuFunction2_ApplyLicense.Enabled = true;
                mnuFunction2_RemoveLicense.Enabled = false;
                mnuFunction2_RemoveLicense.Visible = false;
            }

            // The menu is placed at the button's Location, interpreted in the button's own client
            // coordinates.
            mnuFunction2.Show(cmdFunction2, cmdFunction2.Location);
        }


        /// <summary>
        /// The chosen .c2v file is read whole into a string and passed to CurrentKey.Update along
        /// with a message string by reference. The wait cursor and the disabled button guard the
        /// call.
        /// </summary>
        private void mnuFunction2_ApplyLicense_Click(object sender, EventArgs e)
        {
            if (Application.Environment.CurrentKey != null)
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Multiselect = false;
                ofd.CheckFileExists = true;
                ofd.Filter = "License Files (*.c2v)|*.c2v";

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    this.Cursor = Cursors.WaitCursor;
                    cmdFunction2.Enabled = false;

                    string path = ofd.FileName;
                    StreamReader sr = new StreamReader(path);
                    string c2v = sr.ReadToEnd();
                    sr.Close();
                    sr.Dispose();
                    sr = null;

                    string message = string.Empty;
                    Application.Environment.CurrentKey.Update(c2v, ref message);
                    this.Cursor = Cursors.Default;
                }
            }

            // Restored after the block, so cancelling the dialog or having no key leaves the
            // button enabled and the cursor normal.
            this.Cursor = Cursors.Default;
            cmdFunction2.Enabled = true;
        }


        private void mnuFunction2_ApplyFingerprint_Click(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Acts only when a key exists. cmdFunction2_Click hides and disables this menu item every
        /// time the menu opens.
        /// </summary>
        private void mnuFunction2_RemoveLicense_Click(object sender, EventArgs e)
        {
            if (Application.Environment.CurrentKey != null)
                Application.Environment.CurrentKey.RemoveLocalKey();
        }


        /// <summary>
        /// The key returns fingerprint text, and an empty result is treated as failure. Otherwise
        /// the text is written to WorkstationID plus .fpf in the config folder, replacing any
        /// earlier file. The user is then told to send that file to support, and the folder is
        /// opened.
        /// </summary>
        private void collectStatusInfo_NewKey_Click(object sender, EventArgs e)
        {
            if (Application.Environment.CurrentKey != null)
            {

                string path = Application.Environment.CurrentKey.CreateFingerprint();
                if (path != "")
                {
                    string fpPath = System.IO.Path.Combine(Application.Environment.ConfigPath, Common.WorkstationID().ToString() + ".fpf");

                    System.IO.StreamWriter writer = new System.IO.StreamWriter(fpPath);
                    writer.Write(path);
                    writer.Close();
                    writer.Dispose();
                    writer = null;

                    MessageBox.Show(Translation.Msg("Send the new file ({0}) to your Support Team at support@vendor.example", Common.WorkstationID().ToString() + ".fpf"), Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    
                    // UseShellExecute lets Process.Start open the folder path in the shell instead
                    // of trying to run it as a program.
                    ProcessStartInfo info = new ProcessStartInfo(Application.Environment.ConfigPath);
                    info.UseShellExecute = true;
                    Process.Start(info);
                    
                }
                else
                {
                    MessageBox.Show(Translation.Msg("Error collecting status information"), Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }


        /// <summary>
        /// CreateUpdateC2V returns the status text and reports the key ID by reference. An empty ID
        /// ends the handler without any message, and empty text shows the error. Otherwise the text
        /// is saved as the key ID plus .fpf in the config folder, the user is told where to send
        /// it, and the folder is opened.
        /// </summary>
        private void collectStatusInfo_ExistingKey_Click(object sender, EventArgs e)
        {
            if (Application.Environment.CurrentKey != null)
            {
                string keyID = string.Empty;
                string path = Application.Environment.CurrentKey.CreateUpdateC2V(ref keyID);

                if (!keyID.Equals(string.Empty))
                {
                    if (path != "")
                    {
                        string c2vPath = System.IO.Path.Combine(Application.Environment.ConfigPath, keyID.ToString() + ".fpf");

                        System.IO.StreamWriter writer = new System.IO.StreamWriter(c2vPath);
                        writer.Write(path);
                        writer.Close();
                        writer.Dispose();
                        writer = null;

                        MessageBox.Show(Translation.Msg("Send the new file ({0}) to your Support Team at support@vendor.example", keyID.ToString() + ".fpf"), Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        ProcessStartInfo info = new ProcessStartInfo(Application.Environment.ConfigPath);
                        info.UseShellExecute = true;
                        Process.Start(info);

                    }
                    else
                    {
                        MessageBox.Show(Translation.Msg("Error collecting status information"), Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
        #endregion

        #region Function3: Wartung ++++++++++
        /// <summary>
        /// Opens the database menu anchored to the button, the same way as the license menu.
        /// </summary>
        private void cmdFunction1_Click(object sender, EventArgs e)
        {
            mnuFunction1.Show(cmdFunction1, cmdFunction1.Location);
        }


        /// <summary>
        /// Builds a new system database file. The user picks a target, an empty database is created
        /// there, the current system database is copied in, and rows of DBParams and the Sanierung
        /// tables are then deleted. Nothing happens when no system database is loaded or the dialog
        /// is cancelled.
        /// </summary>
        private void mnuFunction1_CreateWCSYS_Click(object sender, EventArgs e)
        {
            if (Application.Environment.SystemDatabase != null)
            {
                string f = "";

                SaveFileDialog ofd = new SaveFileDialog();
                ofd.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                ofd.FileName = "WCSYSx.db";
                ofd.DefaultExt = ".db";
                ofd.Filter = "WinCan-SQL Files (*.db)|*.db";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    f = ofd.FileName;
                    // Any existing file at the chosen path is removed before the new database is
                    // created under that name.
                    if (File.Exists(f))
                        File.Delete(f);

                    this.Enabled = false;
                    Cursor.Current = Cursors.WaitCursor;

                    ConnectionInfo cix = new ConnectionInfo(DatabaseType.StandAloneWinCan);

                    cix.Authentication = AuthenticationType.Integrated;
                    // The path is split at the last backslash into folder and file name. For
                    // C:\new.db the folder is "C:", which gets a backslash appended so that it
                    // names the drive root. A deeper folder such as C:\data has a backslash
                    // already and is left as is.
                    cix.DataSource = f.Substring(0, f.LastIndexOf(@"\"));
                    if (cix.DataSource.IndexOf(@"\") < 0)
                        cix.DataSource += @"\";
                    cix.DatabaseName = f.Substring(f.LastIndexOf(@"\") + 1);

                    // Create makes the empty database first. The copy goes through a second
                    // connector opened on WCSYS and is disposed before the direct connection below
                    // runs the deletes.
                    SystemDatabase.Create(4096, cix, "");
                    DataConnector dct = new DataConnector(cix);
                    SystemDatabase dba = new SystemDatabase(new DataConnector(dct, "WCSYS", true), false);
                    DataConnector dcs = new DataConnector(Application.Environment.SystemConnector.InformationEx);
                    dba.CopyFrom(dcs, Application.Environment.SystemDatabase);
                    dba.Dispose();
                    dba = null;

                    // The deletes run after CopyFrom, so they remove rows the copy brought in.
                    // Each command is disposed before the next one is created on the same open
                    // connection.
                    if (dct.State != ConnectionState.Open)
                        dct.Open();


                    IDbCommand cmd = dct.Connection.CreateCommand();
                    cmd.CommandText = "DELETE [DBParams]WHERE ParKey = 0 AND ParIndex = 1";
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    cmd = null;

                    cmd = dct.Connection.CreateCommand();
                    cmd.CommandText = "DELETE FROM [Sanierung]";
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    cmd = null;

                    cmd = dct.Connection.CreateCommand();
                    cmd.CommandText = "DELETE FROM [Sanierung_Typ]";
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    cmd = null;

                    cmd = dct.Connection.CreateCommand();
                    cmd.CommandText = "DELETE FROM [Sanierung_System]";
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    cmd = null;

                    cmd = dct.Connection.CreateCommand();
                    cmd.CommandText = "DELETE FROM [Sanierung_Material]";
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    cmd = null;

                    cmd = dct.Connection.CreateCommand();
                    cmd.CommandText = "DELETE FROM [Sanierung_Besonderheit]";
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    cmd = null;

                    cmd = dct.Connection.CreateCommand();
                    cmd.CommandText = "DELETE FROM [SanierungOffers]";
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    cmd = null;

                    dct.Close();
                    dct.Dispose();
                    dct = null;

                    // The target folder is opened in the shell before the cursor is restored and
                    // the control is re-enabled.
                    System.Diagnostics.Process.Start(cix.DataSource);

                    Cursor.Current = Cursors.Default;
                    this.Enabled = true;
                }
            }
        }
        #endregion

        /// <summary>
        /// Group rows of the license grid carry an ID Product value, and the caption is replaced
        /// with the product name from m_productList. If the map is empty, the raw ID is shown. If
        /// the map has entries but not this ID, the grid's default caption stays.
        /// </summary>
        private void ultraGridLicInfo_InitializeGroupByRow(object sender, Infragistics.Win.UltraWinGrid.InitializeGroupByRowEventArgs e)
        {
            if (m_productList.Count > 0)
            {
                String pack = String.Empty;
                if(m_productList.TryGetValue(Convert.ToInt32(e.Row.Value.ToString()),out pack))
                {
                    e.Row.Description = pack;
                }
            }
            else
            {
                e.Row.Description = e.Row.Value.ToString();
            }
        }

        private void ultraGridLicInfo123_InitializeGroupByRow(object sender, Infragistics.Win.UltraWinGrid.InitializeGroupByRowEventArgs e)
        {
            e.Row.Description = e.Row.Value.ToString();
            if (e.Row.Column.Key == "Product")
            {
            }
        }

        /// <summary>
        /// Band 0 holds product rows and band 1 their feature rows. ID and helper flag columns are
        /// hidden, and row filters keep only products with IsChecked true and features with
        /// IsAvailable true.
        /// </summary>
        private void ultraGridProductFeature_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            //hide columns
            e.Layout.Bands[0].Columns["IDProduct"].Hidden = true;//parent band
            e.Layout.Bands[0].Columns["Product0"].Hidden = true;
            e.Layout.Bands[0].Columns["IsChecked"].Hidden = true;
            e.Layout.Bands[1].Columns["IDProduct"].Hidden = true;//parent band
            e.Layout.Bands[1].Columns["Product0"].Hidden = true;
            e.Layout.Bands[1].Columns["IDFeature"].Hidden = true;
            e.Layout.Bands[1].Columns["Feature0"].Hidden = true;
            e.Layout.Bands[1].Columns["IsAvailable"].Hidden = true;
            
            e.Layout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;

            // Each band's filter applies to all rows in that band instead of separately under each
            // parent row.
            e.Layout.Bands[0].Override.RowFilterMode = Infragistics.Win.UltraWinGrid.RowFilterMode.AllRowsInBand;
            e.Layout.Bands[1].Override.RowFilterMode = Infragistics.Win.UltraWinGrid.RowFilterMode.AllRowsInBand;

            Infragistics.Win.UltraWinGrid.ColumnFiltersCollection xColsP = e.Layout.Bands[0].ColumnFilters;

            // Filters are cleared before conditions are added, so rebinding does not stack a
            // second condition on the same column.
            xColsP.ClearAllFilters();

            xColsP["IsChecked"].FilterConditions.Add(Infragistics.Win.UltraWinGrid.FilterComparisionOperator.Equals, true);

            Infragistics.Win.UltraWinGrid.ColumnFiltersCollection xColsF = e.Layout.Bands[1].ColumnFilters;

            xColsF.ClearAllFilters();

            xColsF["IsAvailable"].FilterConditions.Add(Infragistics.Win.UltraWinGrid.FilterComparisionOperator.Equals, true);


            e.Layout.GroupByBox.Hidden = true;
            e.Layout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            e.Layout.Bands[0].Columns["IDProduct"].SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Ascending;
            
            // These captions are fixed text and are not passed through Translation, unlike those
            // of the license grid.
            e.Layout.Bands[0].Columns["Product"].Header.Caption = "Modul";
            e.Layout.Bands[1].Columns["Feature"].Header.Caption = "Feature";
            e.Layout.Bands[1].Columns["Remaining"].Header.Caption = "Remaining";
            e.Layout.Bands[1].Columns["State"].Header.Caption = "Experation Date";
            
            // Turning off the active and selected appearances keeps clicked rows from being
            // highlighted in this read-only list.
            e.Layout.Override.ActiveAppearancesEnabled = Infragistics.Win.DefaultableBoolean.False;
            e.Layout.Override.SelectedAppearancesEnabled = Infragistics.Win.DefaultableBoolean.False;
        }

        private void ultraGridProductFeature_InitializeGroupByRow(object sender, Infragistics.Win.UltraWinGrid.InitializeGroupByRowEventArgs e)
        {
            if (e.Row.Column.Key == "IDProduct")
            {
            }

        }

        /// <summary>
        /// Chooses what the band filters do with rows that fail them: checked hides those rows,
        /// unchecked shows them disabled. The checkbox starts invisible in the designer.
        /// </summary>
        private void chkShowAvailableProduct_CheckedChanged(object sender, EventArgs e)
        {
            if (chkShowAvailableProduct.Checked)
            {
                ultraGridProductFeature.DisplayLayout.Override.RowFilterAction = Infragistics.Win.UltraWinGrid.RowFilterAction.HideFilteredOutRows;
            }
            else
            {
                ultraGridProductFeature.DisplayLayout.Override.RowFilterAction = Infragistics.Win.UltraWinGrid.RowFilterAction.DisableFilteredOutRows;
            }
        }

        #region Component
        /// <summary>
        /// Owns the context menus and data sources created with it, so Dispose releases them
        /// together with the control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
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
        /// Lays out a fixed 350-pixel left pane holding the title and the database and license
        /// panels. The right pane's panelKey holds the labels and both grids, placed at nearly the
        /// same spot and size, so their Visible flags decide which one shows. All the click,
        /// checkbox and grid event handlers above are also wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panelFunction2 = new Infragistics.Win.Misc.UltraPanel();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.cmdFunction2 = new System.Windows.Forms.Button();
            this.lblFunctionDescription2 = new System.Windows.Forms.Label();
            this.lblFunctionTitle2 = new System.Windows.Forms.Label();
            this.ultraPanel3 = new Infragistics.Win.Misc.UltraPanel();
            this.panelFunction1 = new Infragistics.Win.Misc.UltraPanel();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.cmdFunction1 = new System.Windows.Forms.Button();
            this.lblFunctionDescription1 = new System.Windows.Forms.Label();
            this.lblFunctionTitle1 = new System.Windows.Forms.Label();
            this.panelDividerFunction1 = new Infragistics.Win.Misc.UltraPanel();
            this.panelTitle = new Infragistics.Win.Misc.UltraPanel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelKey = new System.Windows.Forms.Panel();
            this.chkShowAvailableProduct = new System.Windows.Forms.CheckBox();
            this.ultraGridProductFeature = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.labelLicenseMode = new System.Windows.Forms.Label();
            this.labelLicenseModeTitle = new System.Windows.Forms.Label();
            this.ultraGridLicInfo = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.labelLicenseTypeTitle = new System.Windows.Forms.Label();
            this.labelLicenseType = new System.Windows.Forms.Label();
            this.labelLicenseIDTitle = new System.Windows.Forms.Label();
            this.labelLicenseID = new System.Windows.Forms.Label();
            this.labelLicenseInfo = new System.Windows.Forms.Label();
            this.ultraPanel1 = new Infragistics.Win.Misc.UltraPanel();
            this.mnuFunction2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuFunction2_ApplyLicense = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFunction2_RemoveLicense = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFunction2_CollectStatusInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.collectStatusInfo_ExistingKey = new System.Windows.Forms.ToolStripMenuItem();
            this.collectStatusInfo_NewKey = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFunction2_ApplyFingerprint = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFunction1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuFunction1_CreateWCSYS = new System.Windows.Forms.ToolStripMenuItem();
            this.ultraDataSourceLicInfo = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.ultraDataSourceProductFeature = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panelFunction2.ClientArea.SuspendLayout();
            this.panelFunction2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.ultraPanel3.SuspendLayout();
            this.panelFunction1.ClientArea.SuspendLayout();
            this.panelFunction1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.panelDividerFunction1.SuspendLayout();
            this.panelTitle.ClientArea.SuspendLayout();
            this.panelTitle.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelKey.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridProductFeature)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridLicInfo)).BeginInit();
            this.ultraPanel1.SuspendLayout();
            this.mnuFunction2.SuspendLayout();
            this.mnuFunction1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSourceLicInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSourceProductFeature)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panelFunction2);
            this.splitContainer1.Panel1.Controls.Add(this.panelFunction1);
            this.splitContainer1.Panel1.Controls.Add(this.panelTitle);
            this.splitContainer1.Panel1MinSize = 350;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            this.splitContainer1.Panel2.Controls.Add(this.ultraPanel1);
            this.splitContainer1.Size = new System.Drawing.Size(809, 452);
            this.splitContainer1.SplitterDistance = 350;
            this.splitContainer1.TabIndex = 0;
            // 
            // panelFunction2
            // 
            // 
            // panelFunction2.ClientArea
            // 
            this.panelFunction2.ClientArea.Controls.Add(this.splitContainer3);
            this.panelFunction2.ClientArea.Controls.Add(this.ultraPanel3);
            this.panelFunction2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFunction2.Location = new System.Drawing.Point(0, 140);
            this.panelFunction2.Name = "panelFunction2";
            this.panelFunction2.Size = new System.Drawing.Size(350, 108);
            this.panelFunction2.TabIndex = 2;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer3.IsSplitterFixed = true;
            this.splitContainer3.Location = new System.Drawing.Point(0, 2);
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.cmdFunction2);
            this.splitContainer3.Panel1MinSize = 110;
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.lblFunctionDescription2);
            this.splitContainer3.Panel2.Controls.Add(this.lblFunctionTitle2);
            this.splitContainer3.Size = new System.Drawing.Size(350, 106);
            this.splitContainer3.SplitterDistance = 113;
            this.splitContainer3.TabIndex = 1;
            // 
            // cmdFunction2
            // 
            this.cmdFunction2.Location = new System.Drawing.Point(8, 13);
            this.cmdFunction2.Name = "cmdFunction2";
            this.cmdFunction2.Size = new System.Drawing.Size(96, 80);
            this.cmdFunction2.TabIndex = 4;
            this.cmdFunction2.Text = "License";
            this.cmdFunction2.UseVisualStyleBackColor = true;
            this.cmdFunction2.Click += new System.EventHandler(this.cmdFunction2_Click);
            // 
            // lblFunctionDescription2
            // 
            this.lblFunctionDescription2.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblFunctionDescription2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFunctionDescription2.Location = new System.Drawing.Point(0, 32);
            this.lblFunctionDescription2.Name = "lblFunctionDescription2";
            this.lblFunctionDescription2.Size = new System.Drawing.Size(233, 76);
            this.lblFunctionDescription2.TabIndex = 4;
            this.lblFunctionDescription2.Text = "License management";
            // 
            // lblFunctionTitle2
            // 
            this.lblFunctionTitle2.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblFunctionTitle2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFunctionTitle2.Location = new System.Drawing.Point(0, 0);
            this.lblFunctionTitle2.Name = "lblFunctionTitle2";
            this.lblFunctionTitle2.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.lblFunctionTitle2.Size = new System.Drawing.Size(233, 32);
            this.lblFunctionTitle2.TabIndex = 3;
            this.lblFunctionTitle2.Text = "License";
            // 
            // ultraPanel3
            // 
            appearance1.BackColor = System.Drawing.Color.DarkGray;
            appearance1.BackColor2 = System.Drawing.Color.White;
            appearance1.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            this.ultraPanel3.Appearance = appearance1;
            this.ultraPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraPanel3.Location = new System.Drawing.Point(0, 0);
            this.ultraPanel3.Name = "ultraPanel3";
            this.ultraPanel3.Size = new System.Drawing.Size(350, 2);
            this.ultraPanel3.TabIndex = 0;
            // 
            // panelFunction1
            // 
            // 
            // panelFunction1.ClientArea
            // 
            this.panelFunction1.ClientArea.Controls.Add(this.splitContainer2);
            this.panelFunction1.ClientArea.Controls.Add(this.panelDividerFunction1);
            this.panelFunction1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFunction1.Location = new System.Drawing.Point(0, 32);
            this.panelFunction1.Name = "panelFunction1";
            this.panelFunction1.Size = new System.Drawing.Size(350, 108);
            this.panelFunction1.TabIndex = 1;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 2);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.cmdFunction1);
            this.splitContainer2.Panel1MinSize = 110;
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.lblFunctionDescription1);
            this.splitContainer2.Panel2.Controls.Add(this.lblFunctionTitle1);
            this.splitContainer2.Size = new System.Drawing.Size(350, 106);
            this.splitContainer2.SplitterDistance = 110;
            this.splitContainer2.TabIndex = 1;
            // 
            // cmdFunction1
            // 
            this.cmdFunction1.Location = new System.Drawing.Point(7, 13);
            this.cmdFunction1.Name = "cmdFunction1";
            this.cmdFunction1.Size = new System.Drawing.Size(96, 80);
            this.cmdFunction1.TabIndex = 4;
            this.cmdFunction1.Text = "Database";
            this.cmdFunction1.UseVisualStyleBackColor = true;
            this.cmdFunction1.Click += new System.EventHandler(this.cmdFunction1_Click);
            // 
            // lblFunctionDescription1
            // 
            this.lblFunctionDescription1.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblFunctionDescription1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFunctionDescription1.Location = new System.Drawing.Point(0, 32);
            this.lblFunctionDescription1.Name = "lblFunctionDescription1";
            this.lblFunctionDescription1.Size = new System.Drawing.Size(236, 76);
            this.lblFunctionDescription1.TabIndex = 4;
            this.lblFunctionDescription1.Text = "Database Management: Create, Copy, Repair, Protect, Compress, Acknowledge Modifie" +
    "d...";
            // 
            // lblFunctionTitle1
            // 
            this.lblFunctionTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblFunctionTitle1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFunctionTitle1.Location = new System.Drawing.Point(0, 0);
            this.lblFunctionTitle1.Name = "lblFunctionTitle1";
            this.lblFunctionTitle1.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.lblFunctionTitle1.Size = new System.Drawing.Size(236, 32);
            this.lblFunctionTitle1.TabIndex = 3;
            this.lblFunctionTitle1.Text = "Database";
            // 
            // panelDividerFunction1
            // 
            appearance2.BackColor = System.Drawing.Color.DarkGray;
            appearance2.BackColor2 = System.Drawing.Color.White;
            appearance2.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            this.panelDividerFunction1.Appearance = appearance2;
            this.panelDividerFunction1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDividerFunction1.Location = new System.Drawing.Point(0, 0);
            this.panelDividerFunction1.Name = "panelDividerFunction1";
            this.panelDividerFunction1.Size = new System.Drawing.Size(350, 2);
            this.panelDividerFunction1.TabIndex = 0;
            // 
            // panelTitle
            // 
            // 
            // panelTitle.ClientArea
            // 
            this.panelTitle.ClientArea.Controls.Add(this.lblTitle);
            this.panelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTitle.Location = new System.Drawing.Point(0, 0);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new System.Drawing.Size(350, 32);
            this.panelTitle.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new System.Windows.Forms.Padding(4);
            this.lblTitle.Size = new System.Drawing.Size(350, 32);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "...";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panelKey);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(2, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(453, 452);
            this.panel1.TabIndex = 2;
            // 
            // panelKey
            // 
            this.panelKey.Controls.Add(this.chkShowAvailableProduct);
            this.panelKey.Controls.Add(this.ultraGridProductFeature);
            this.panelKey.Controls.Add(this.labelLicenseMode);
            this.panelKey.Controls.Add(this.labelLicenseModeTitle);
            this.panelKey.Controls.Add(this.ultraGridLicInfo);
            this.panelKey.Controls.Add(this.labelLicenseTypeTitle);
            this.panelKey.Controls.Add(this.labelLicenseType);
            this.panelKey.Controls.Add(this.labelLicenseIDTitle);
            this.panelKey.Controls.Add(this.labelLicenseID);
            this.panelKey.Controls.Add(this.labelLicenseInfo);
            this.panelKey.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelKey.Location = new System.Drawing.Point(0, 0);
            this.panelKey.Name = "panelKey";
            this.panelKey.Size = new System.Drawing.Size(453, 452);
            this.panelKey.TabIndex = 0;
            // 
            // chkShowAvailableProduct
            // 
            this.chkShowAvailableProduct.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkShowAvailableProduct.AutoSize = true;
            this.chkShowAvailableProduct.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkShowAvailableProduct.Location = new System.Drawing.Point(227, 82);
            this.chkShowAvailableProduct.Name = "chkShowAvailableProduct";
            this.chkShowAvailableProduct.Size = new System.Drawing.Size(203, 20);
            this.chkShowAvailableProduct.TabIndex = 10;
            this.chkShowAvailableProduct.Text = "Display only available products";
            this.chkShowAvailableProduct.UseVisualStyleBackColor = true;
            this.chkShowAvailableProduct.Visible = false;
            this.chkShowAvailableProduct.CheckedChanged += new System.EventHandler(this.chkShowAvailableProduct_CheckedChanged);
            // 
            // ultraGridProductFeature
            // 
            this.ultraGridProductFeature.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance17.BackColor = System.Drawing.SystemColors.Window;
            appearance17.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ultraGridProductFeature.DisplayLayout.Appearance = appearance17;
            this.ultraGridProductFeature.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridProductFeature.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance18.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance18.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance18.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance18.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridProductFeature.DisplayLayout.GroupByBox.Appearance = appearance18;
            appearance19.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridProductFeature.DisplayLayout.GroupByBox.BandLabelAppearance = appearance19;
            this.ultraGridProductFeature.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance20.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance20.BackColor2 = System.Drawing.SystemColors.Control;
            appearance20.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance20.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridProductFeature.DisplayLayout.GroupByBox.PromptAppearance = appearance20;
            this.ultraGridProductFeature.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGridProductFeature.DisplayLayout.MaxRowScrollRegions = 1;
            appearance21.BackColor = System.Drawing.SystemColors.Window;
            appearance21.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGridProductFeature.DisplayLayout.Override.ActiveCellAppearance = appearance21;
            appearance22.BackColor = System.Drawing.SystemColors.Highlight;
            appearance22.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ultraGridProductFeature.DisplayLayout.Override.ActiveRowAppearance = appearance22;
            this.ultraGridProductFeature.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGridProductFeature.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance23.BackColor = System.Drawing.SystemColors.Window;
            this.ultraGridProductFeature.DisplayLayout.Override.CardAreaAppearance = appearance23;
            appearance24.BorderColor = System.Drawing.Color.Silver;
            appearance24.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraGridProductFeature.DisplayLayout.Override.CellAppearance = appearance24;
            this.ultraGridProductFeature.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGridProductFeature.DisplayLayout.Override.CellPadding = 0;
            appearance25.BackColor = System.Drawing.SystemColors.Control;
            appearance25.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance25.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance25.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance25.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridProductFeature.DisplayLayout.Override.GroupByRowAppearance = appearance25;
            appearance26.TextHAlignAsString = "Left";
            this.ultraGridProductFeature.DisplayLayout.Override.HeaderAppearance = appearance26;
            this.ultraGridProductFeature.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGridProductFeature.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.Standard;
            appearance27.BackColor = System.Drawing.SystemColors.Window;
            appearance27.BorderColor = System.Drawing.Color.Silver;
            this.ultraGridProductFeature.DisplayLayout.Override.RowAppearance = appearance27;
            this.ultraGridProductFeature.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance28.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGridProductFeature.DisplayLayout.Override.TemplateAddRowAppearance = appearance28;
            this.ultraGridProductFeature.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGridProductFeature.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridProductFeature.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ultraGridProductFeature.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraGridProductFeature.Location = new System.Drawing.Point(16, 124);
            this.ultraGridProductFeature.Name = "ultraGridProductFeature";
            this.ultraGridProductFeature.Size = new System.Drawing.Size(422, 305);
            this.ultraGridProductFeature.TabIndex = 9;
            this.ultraGridProductFeature.Text = "ultraGrid1";
            this.ultraGridProductFeature.Visible = false;
            this.ultraGridProductFeature.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGridProductFeature_InitializeLayout);
            this.ultraGridProductFeature.InitializeGroupByRow += new Infragistics.Win.UltraWinGrid.InitializeGroupByRowEventHandler(this.ultraGridProductFeature_InitializeGroupByRow);
            // 
            // labelLicenseMode
            // 
            this.labelLicenseMode.AutoSize = true;
            this.labelLicenseMode.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLicenseMode.Location = new System.Drawing.Point(142, 86);
            this.labelLicenseMode.Name = "labelLicenseMode";
            this.labelLicenseMode.Size = new System.Drawing.Size(43, 16);
            this.labelLicenseMode.TabIndex = 8;
            this.labelLicenseMode.Text = "Activated/Deactivated";
            // 
            // labelLicenseModeTitle
            // 
            this.labelLicenseModeTitle.AutoSize = true;
            this.labelLicenseModeTitle.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLicenseModeTitle.Location = new System.Drawing.Point(13, 86);
            this.labelLicenseModeTitle.Name = "labelLicenseModeTitle";
            this.labelLicenseModeTitle.Size = new System.Drawing.Size(99, 16);
            this.labelLicenseModeTitle.TabIndex = 7;
            this.labelLicenseModeTitle.Text = "License Mode:";
            // 
            // ultraGridLicInfo
            // 
            this.ultraGridLicInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance3.BackColor = System.Drawing.SystemColors.Window;
            appearance3.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ultraGridLicInfo.DisplayLayout.Appearance = appearance3;
            this.ultraGridLicInfo.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridLicInfo.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance4.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance4.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridLicInfo.DisplayLayout.GroupByBox.Appearance = appearance4;
            appearance5.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridLicInfo.DisplayLayout.GroupByBox.BandLabelAppearance = appearance5;
            this.ultraGridLicInfo.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance6.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance6.BackColor2 = System.Drawing.SystemColors.Control;
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance6.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridLicInfo.DisplayLayout.GroupByBox.PromptAppearance = appearance6;
            this.ultraGridLicInfo.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGridLicInfo.DisplayLayout.MaxRowScrollRegions = 1;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            appearance7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGridLicInfo.DisplayLayout.Override.ActiveCellAppearance = appearance7;
            appearance8.BackColor = System.Drawing.SystemColors.Highlight;
            appearance8.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ultraGridLicInfo.DisplayLayout.Override.ActiveRowAppearance = appearance8;
            this.ultraGridLicInfo.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGridLicInfo.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance9.BackColor = System.Drawing.SystemColors.Window;
            this.ultraGridLicInfo.DisplayLayout.Override.CardAreaAppearance = appearance9;
            appearance10.BorderColor = System.Drawing.Color.Silver;
            appearance10.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraGridLicInfo.DisplayLayout.Override.CellAppearance = appearance10;
            this.ultraGridLicInfo.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGridLicInfo.DisplayLayout.Override.CellPadding = 0;
            appearance11.BackColor = System.Drawing.SystemColors.Control;
            appearance11.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance11.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance11.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance11.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridLicInfo.DisplayLayout.Override.GroupByRowAppearance = appearance11;
            appearance13.TextHAlignAsString = "Left";
            this.ultraGridLicInfo.DisplayLayout.Override.HeaderAppearance = appearance13;
            this.ultraGridLicInfo.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGridLicInfo.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.Standard;
            appearance12.BackColor = System.Drawing.SystemColors.Window;
            appearance12.BorderColor = System.Drawing.Color.Silver;
            this.ultraGridLicInfo.DisplayLayout.Override.RowAppearance = appearance12;
            this.ultraGridLicInfo.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance14.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGridLicInfo.DisplayLayout.Override.TemplateAddRowAppearance = appearance14;
            this.ultraGridLicInfo.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGridLicInfo.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridLicInfo.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ultraGridLicInfo.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraGridLicInfo.Location = new System.Drawing.Point(16, 118);
            this.ultraGridLicInfo.Name = "ultraGridLicInfo";
            this.ultraGridLicInfo.Size = new System.Drawing.Size(422, 305);
            this.ultraGridLicInfo.TabIndex = 6;
            this.ultraGridLicInfo.Text = "ultraGrid1";
            this.ultraGridLicInfo.InitializeGroupByRow += new Infragistics.Win.UltraWinGrid.InitializeGroupByRowEventHandler(this.ultraGridLicInfo_InitializeGroupByRow);
            // 
            // labelLicenseTypeTitle
            // 
            this.labelLicenseTypeTitle.AutoSize = true;
            this.labelLicenseTypeTitle.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLicenseTypeTitle.Location = new System.Drawing.Point(13, 66);
            this.labelLicenseTypeTitle.Name = "labelLicenseTypeTitle";
            this.labelLicenseTypeTitle.Size = new System.Drawing.Size(90, 16);
            this.labelLicenseTypeTitle.TabIndex = 5;
            this.labelLicenseTypeTitle.Text = "License Type:";
            // 
            // labelLicenseType
            // 
            this.labelLicenseType.AutoSize = true;
            this.labelLicenseType.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLicenseType.Location = new System.Drawing.Point(142, 66);
            this.labelLicenseType.Name = "labelLicenseType";
            this.labelLicenseType.Size = new System.Drawing.Size(34, 16);
            this.labelLicenseType.TabIndex = 4;
            this.labelLicenseType.Text = "N/A";
            // 
            // labelLicenseIDTitle
            // 
            this.labelLicenseIDTitle.AutoSize = true;
            this.labelLicenseIDTitle.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLicenseIDTitle.Location = new System.Drawing.Point(13, 46);
            this.labelLicenseIDTitle.Name = "labelLicenseIDTitle";
            this.labelLicenseIDTitle.Size = new System.Drawing.Size(77, 16);
            this.labelLicenseIDTitle.TabIndex = 3;
            this.labelLicenseIDTitle.Text = "License ID:";
            // 
            // labelLicenseID
            // 
            this.labelLicenseID.AutoSize = true;
            this.labelLicenseID.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLicenseID.Location = new System.Drawing.Point(142, 46);
            this.labelLicenseID.Name = "labelLicenseID";
            this.labelLicenseID.Size = new System.Drawing.Size(15, 16);
            this.labelLicenseID.TabIndex = 1;
            this.labelLicenseID.Text = "ID";
            // 
            // labelLicenseInfo
            // 
            this.labelLicenseInfo.AutoSize = true;
            this.labelLicenseInfo.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLicenseInfo.Location = new System.Drawing.Point(12, 7);
            this.labelLicenseInfo.Name = "labelLicenseInfo";
            this.labelLicenseInfo.Size = new System.Drawing.Size(171, 20);
            this.labelLicenseInfo.TabIndex = 0;
            this.labelLicenseInfo.Text = "License Information:";
            // 
            // ultraPanel1
            // 
            appearance16.BackColor = System.Drawing.Color.DarkGray;
            appearance16.BackColor2 = System.Drawing.Color.White;
            appearance16.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraPanel1.Appearance = appearance16;
            this.ultraPanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.ultraPanel1.Location = new System.Drawing.Point(0, 0);
            this.ultraPanel1.Name = "ultraPanel1";
            this.ultraPanel1.Size = new System.Drawing.Size(2, 452);
            this.ultraPanel1.TabIndex = 1;
            // 
            // mnuFunction2
            // 
            this.mnuFunction2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFunction2_ApplyLicense,
            this.mnuFunction2_RemoveLicense,
            this.mnuFunction2_CollectStatusInfo,
            this.mnuFunction2_ApplyFingerprint});
            this.mnuFunction2.Name = "mnuAssistent";
            this.mnuFunction2.Size = new System.Drawing.Size(212, 92);
            // 
            // mnuFunction2_ApplyLicense
            // 
            this.mnuFunction2_ApplyLicense.Name = "mnuFunction2_ApplyLicense";
            this.mnuFunction2_ApplyLicense.Size = new System.Drawing.Size(211, 22);
            this.mnuFunction2_ApplyLicense.Text = "Apply License...";
            this.mnuFunction2_ApplyLicense.Click += new System.EventHandler(this.mnuFunction2_ApplyLicense_Click);
            // 
            // mnuFunction2_RemoveLicense
            // 
            this.mnuFunction2_RemoveLicense.Name = "mnuFunction2_RemoveLicense";
            this.mnuFunction2_RemoveLicense.Size = new System.Drawing.Size(211, 22);
            this.mnuFunction2_RemoveLicense.Text = "Remove License...";
            this.mnuFunction2_RemoveLicense.Click += new System.EventHandler(this.mnuFunction2_RemoveLicense_Click);
            // 
            // mnuFunction2_CollectStatusInfo
            // 
            this.mnuFunction2_CollectStatusInfo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.collectStatusInfo_ExistingKey,
            this.collectStatusInfo_NewKey});
            this.mnuFunction2_CollectStatusInfo.Name = "mnuFunction2_CollectStatusInfo";
            this.mnuFunction2_CollectStatusInfo.Size = new System.Drawing.Size(211, 22);
            this.mnuFunction2_CollectStatusInfo.Text = "Collect Status Fingerprint...";
            // 
            // collectStatusInfo_ExistingKey
            // 
            this.collectStatusInfo_ExistingKey.Name = "collectStatusInfo_ExistingKey";
            this.collectStatusInfo_ExistingKey.Size = new System.Drawing.Size(268, 22);
            this.collectStatusInfo_ExistingKey.Text = "Create and use .c2v file (License status)";
            this.collectStatusInfo_ExistingKey.Click += new System.EventHandler(this.collectStatusInfo_ExistingKey_Click);
            // 
            // collectStatusInfo_NewKey
            // 
            this.collectStatusInfo_NewKey.Name = "collectStatusInfo_NewKey";
            this.collectStatusInfo_NewKey.Size = new System.Drawing.Size(268, 22);
            this.collectStatusInfo_NewKey.Text = "Create and use .fpf file (Manufactor Fingerprint)";
            this.collectStatusInfo_NewKey.Click += new System.EventHandler(this.collectStatusInfo_NewKey_Click);
            // 
            // mnuFunction2_ApplyFingerprint
            // 
            this.mnuFunction2_ApplyFingerprint.Name = "mnuFunction2_ApplyFingerprint";
            this.mnuFunction2_ApplyFingerprint.Size = new System.Drawing.Size(211, 22);
            this.mnuFunction2_ApplyFingerprint.Text = "Apply Manufacturer Fingerprint";
            this.mnuFunction2_ApplyFingerprint.Visible = false;
            this.mnuFunction2_ApplyFingerprint.Click += new System.EventHandler(this.mnuFunction2_ApplyFingerprint_Click);
            // 
            // mnuFunction1
            // 
            this.mnuFunction1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFunction1_CreateWCSYS});
            this.mnuFunction1.Name = "mnuAssistent";
            this.mnuFunction1.Size = new System.Drawing.Size(307, 26);
            // 
            // mnuFunction1_CreateWCSYS
            // 
            this.mnuFunction1_CreateWCSYS.Name = "mnuFunction1_CreateWCSYS";
            this.mnuFunction1_CreateWCSYS.Size = new System.Drawing.Size(306, 22);
            this.mnuFunction1_CreateWCSYS.Text = "Create new blank WinCan-SQL database on drive...";
            this.mnuFunction1_CreateWCSYS.Click += new System.EventHandler(this.mnuFunction1_CreateWCSYS_Click);
            // 
            // ProgramInfoControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ProgramInfoControl";
            this.Size = new System.Drawing.Size(809, 452);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panelFunction2.ClientArea.ResumeLayout(false);
            this.panelFunction2.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            this.ultraPanel3.ResumeLayout(false);
            this.panelFunction1.ClientArea.ResumeLayout(false);
            this.panelFunction1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.panelDividerFunction1.ResumeLayout(false);
            this.panelTitle.ClientArea.ResumeLayout(false);
            this.panelTitle.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panelKey.ResumeLayout(false);
            this.panelKey.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridProductFeature)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridLicInfo)).EndInit();
            this.ultraPanel1.ResumeLayout(false);
            this.mnuFunction2.ResumeLayout(false);
            this.mnuFunction1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSourceLicInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSourceProductFeature)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// The license grid and its unbound data source are filled by InitializeGridLicense. The
        /// product grid and its data source are handled by InitializeGridProductFeature and the
        /// layout handler.
        /// </summary>
        private Infragistics.Win.UltraWinDataSource.UltraDataSource ultraDataSourceLicInfo;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridLicInfo;
        private Label labelLicenseMode;
        private Label labelLicenseModeTitle;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridProductFeature;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource ultraDataSourceProductFeature;
        /// <summary>
        /// Starts hidden, and its checked state switches the product grid's filter action between
        /// hiding and disabling rows.
        /// </summary>
        private CheckBox chkShowAvailableProduct;
    }
}
