/*
 * Fills the editor's in-memory catalog data set (CatalogBase) along one of three paths: building a
 * new catalog from lists of column values, loading an existing catalog from the database that a
 * catalog directory record describes, or copying one profile with its columns and list data from
 * the user's default catalog. NewCatalog and LoadCatalog first clear the editor, then fill the
 * tables, then refresh the schema text boxes and the parameter and profile lists, and finally set
 * CatalogLoaded. AddProfile adds to whatever is already loaded and does not clear anything.
 * Statistics reads row counts straight from the CatalogBase tables, so it has to run after each
 * fill.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Speech.Synthesis;
using System.Data;
using System.Runtime.CompilerServices;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using devDept.Geometry;
using TORLATIX.Data;
using TORLATIX.Data.UI;
using TORLATIX.WinCan.Master;
using TORLATIX.WinCan.Data;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.UI;
using TORLATIX.WinCan.Standards;
using TORLATIX.WinCan.Objects;
using TORLATIX.WinCan.Models;
using TORLATIX.WinCan.Database;
using TORLATIX.WinCan.CONTENT_EDITORS;
using TORLATIX.Core.Core;
using TORLATIX.WinCan.ObjectModel;

namespace TORLATIX.App.WinCan.VX.CONTENT_EDITORS
{
    public partial class ObservationCatalogEditor : System.Windows.Forms.UserControl
    {
        #region [ Public Methods ]

        /// <summary>Creates a new catalog from the information in a record</summary>
        /// <param name="newCatalog">Catalog parameters</param>
        /// <param name="newProfile">Profile parameters</param>
        /// <returns>true if successful and false otherwise</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool NewCatalog(List<CatalogColumn> newCatalog, List<CatalogColumn> newProfile)
        {
            // Returns false without touching the editor when there is no data set or no catalog
            // column list; a null newProfile is allowed and only skips the profile and base code
            // rows.
            if (CatalogBase != null && newCatalog != null)
            {
                // Clearing first keeps rows from a previously shown catalog out of the one being
                // built.
                ClearEditor();

                // Create the main catalog
                DataRow catalog = CatalogBase.Tables["Catalog"].NewRow();

                // Copies only entries whose names start with "CDIR_" and whose value is non-null.
                // For example, {CDIR_Name="A", PRO_Name="B", CDIR_Memo=null} sets only CDIR_Name.
                foreach (CatalogColumn column in newCatalog)
                    if (column.Name.StartsWith("CDIR_") && column.Value != null)
                        catalog[column.Name] = column.Value;

                CatalogBase.Tables["Catalog"].Rows.Add(catalog);
                // AcceptChanges marks the added row as unchanged, so it is not reported as a
                // pending insert.
                CatalogBase.Tables["Catalog"].AcceptChanges();

                // Create a new catalog profile
                if (newProfile != null)
                {
                    // Built the same way as the catalog row, but only "PRO_" entries with non-null
                    // values are copied.
                    DataRow profile = CatalogBase.Tables["Profile"].NewRow();

                    foreach (CatalogColumn column in newProfile)
                        if (column.Name.StartsWith("PRO_") && column.Value != null)
                            profile[column.Name] = column.Value;

                    CatalogBase.Tables["Profile"].Rows.Add(profile);
                    CatalogBase.Tables["Profile"].AcceptChanges();

                    // Create the base code
                    DataRow baseCode = CatalogBase.Tables["BaseCode"].NewRow();

                    // The base code links the catalog and the profile through whatever CDIR_PK and
                    // PRO_PK the two rows hold after the copy loops, so these keys must already be
                    // set in those rows at this point.
                    baseCode["BCO_PK"] = Guid.NewGuid();
                    baseCode["CDIR_PK"] = catalog["CDIR_PK"];
                    baseCode["PRO_PK"] = profile["PRO_PK"];
                    baseCode["BCO_MaxQuantity"] = true;
                    baseCode["BCO_MaxExceeded"] = false;
                    baseCode["BCO_Index"] = (decimal)0;
                    baseCode["BCO_LastUpdate"] = DateTime.Now;
                    baseCode["BCO_Version"] = 1;

                    CatalogBase.Tables["BaseCode"].Rows.Add(baseCode);
                    CatalogBase.Tables["BaseCode"].AcceptChanges();
                }

                //  load default intelligence info from users default catalog
                if (ConnectionInfo.IsValid(DefaultCatalogInfo))
                {
                    // The Catver, PARAMTYPE and DATAARRAYTYPE tables are filled from the default
                    // catalog only when DefaultCatalogInfo is valid; otherwise those tables are
                    // left as they are.
                    DataConnector connector = new DataConnector(DefaultCatalogInfo);

                    // The same wrapping of the connector under the name "CatalogDefaultServer" is
                    // used in LoadCatalog and AddProfile.
                    CatalogDatabase catalogDB = new CatalogDatabase(new DataConnector(connector, "CatalogDefaultServer", true), false);
                    CATVER[] catvers = catalogDB.CATVERS("", "", 0, 0);
                    // Each call passes its own prefix array; the DATAARRAYTYPE fill below passes
                    // "PRO_" rather than a prefix of its own.
                    catvers.FillDataTableFromEntityObject(CatalogBase, "Catver", new string[] { "VER_" });

                    PT[] pt = catalogDB.PARAMTYPES("", "", 0, 0);
                    pt.FillDataTableFromEntityObject(CatalogBase, "PARAMTYPE", new string[] { "PARAM_" });

                    DAT[] dat = catalogDB.DATAARRAYTYPES("", "", 0, 0);
                    dat.FillDataTableFromEntityObject(CatalogBase, "DATAARRAYTYPE", new string[] { "PRO_" });
                }

                // Load additional infos, refresh views and select default items
                int catalogs = CatalogBase.CatalogCount;
                int profiles = CatalogBase.ProfileCount;
                CatalogVersion[] catalogVersions = CatalogBase.Version();
                // Uses the first entry returned by Version(); an empty array would throw here.
                CatalogVersion catalogVersion = catalogVersions[0];

                // The file name box shows the default connection, because a new catalog is built
                // in memory and has no source of its own.
                textFileName.Text = DefaultCatalogInfo.ToString();
                textSchemaFileName.Text = Path.Combine(CatalogBase.SchemaPath, CatalogBase.DefaultSchema);
                textSchemaVersion.Text = catalogVersion.Version;
                textSchemaDate.Text = catalogVersion.Date.ToShortDateString();

                // Line feeds in the memo become CR LF so that the multi-line text box shows the
                // line breaks.
                if (!string.IsNullOrEmpty(catalogVersion.Memo))
                    textSchemaMemo.Text = catalogVersion.Memo.Replace("\n", "\r\n");

                // Both list refreshes read the tables filled above, so they must come after all
                // the table fills.
                AppendPARAM(true);
                AppendCATPRO();

                // Calling the tab handler directly refreshes the selected tab's content as if the
                // user had switched tabs.
                tabCatalog_SelectedIndexChanged(tabCatalog, new EventArgs());
                editorCatalog.Requery(null);

                // recalc the binary mask into a flag enum
                m_catalogCols[8].Input.ExpandBitMask(false);

                // Local statistics
                Statistics();
                // Runs after Statistics so the log and trash views bind to the log table as it is
                // now.
                BindLogAndTrash();

                // Writes a log entry only when logging of new items is switched on.
                if (m_loggingNewItems)
                    editor_CreateLog(this, "A new catalog is created, name: " + this.CatalogName + ".", "Catalog", "Edit", "Create default catalog");

                // Sets CatalogLoaded and returns true in one expression.
                return CatalogLoaded = true;
            }
            else
                return false;
        }

        /// <summary>Load the catalog from the data record</summary>
        /// <param name="catalogDirectory">Catalog directory containing the information</param>
        /// <returns>true if load is successful and false otherwise</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool LoadCatalog(CATDIR catalogDirectory)
        {
            // Only CatalogBase is checked here; a null catalogDirectory would throw on the first
            // field access below.
            if (CatalogBase != null)
            {
                ClearEditor();

                // Create new connection info
                LoadedCatalogInfo = new ConnectionInfo();
                LoadedCatalogInfo.DatabaseTypeText = catalogDirectory.CDIR_DatabaseType;
                // CDIR_Authentication is read through .Value, so a record without an
                // authentication value throws.
                LoadedCatalogInfo.Authentication = (AuthenticationType)catalogDirectory.CDIR_Authentication.Value;
                LoadedCatalogInfo.ServerOrPath = catalogDirectory.CDIR_ServerOrPath;
                LoadedCatalogInfo.Service = catalogDirectory.CDIR_Service;
                LoadedCatalogInfo.DatabaseName = catalogDirectory.CDIR_Database;
                LoadedCatalogInfo.UserName = catalogDirectory.CDIR_User;

                // The stored password is decrypted only when one is present; otherwise Password
                // keeps the value that the new ConnectionInfo gave it.
                if (!String.IsNullOrEmpty(catalogDirectory.CDIR_Password))
                    LoadedCatalogInfo.Password = CryptoLib.DecryptString(catalogDirectory.CDIR_Password, null);

                LoadedCatalogInfo.Options = catalogDirectory.CDIR_DatabaseOption;

                // Create connector for the database
                DataConnector connector = new DataConnector(LoadedCatalogInfo);
                // The connection string built by the connector is written back, so
                // LoadedCatalogInfo and CatalogBase.CatalogServer carry the same string.
                LoadedCatalogInfo.ConnectionString = connector.Connection.ConnectionString;

                CatalogDatabase catalogDB = new CatalogDatabase(new DataConnector(connector, "CatalogDefaultServer", true), false);
                string catalogKey = catalogDirectory.CDIR_Key;

                // CatalogBase needs both the server string and the database object before
                // LoadFromDatabase can use the key.
                CatalogBase.CatalogServer = LoadedCatalogInfo.ConnectionString;
                CatalogBase.CatalogDatabase = catalogDB;

                // When the load fails the method returns false, but the editor has already been
                // cleared and LoadedCatalogInfo already replaced.
                if (CatalogBase.LoadFromDatabase(catalogKey))
                {
                    // Enforce constraints
                    if (m_loadEnforceConstraints)
                        CatalogBase.EnforceConstraints = true;

                    // Load additional infos and refresh views and select default items
                    int catalogs = CatalogBase.CatalogCount;
                    int profiles = CatalogBase.ProfileCount;
                    CatalogVersion[] catalogVersions = CatalogBase.Version();
                    // As in NewCatalog, this uses the first version entry and throws if the array
                    // is empty.
                    CatalogVersion catalogVersion = catalogVersions[0];

                    textFileName.Text = LoadedCatalogInfo.ToString();
                    textSchemaFileName.Text = Path.Combine(CatalogBase.SchemaPath, CatalogBase.DefaultSchema);
                    textSchemaVersion.Text = catalogVersion.Version;
                    textSchemaDate.Text = catalogVersion.Date.ToShortDateString();

                    if (!string.IsNullOrEmpty(catalogVersion.Memo))
                        textSchemaMemo.Text = catalogVersion.Memo.Replace("\n", "\r\n");

                    AppendPARAM(true);
                    AppendCATPRO();

                    // Unlike NewCatalog, this refreshes the current catalog and the main tab
                    // rather than requerying the catalog tab.
                    RefreshCurrentCatalog();

                    tabMain_SelectedIndexChanged(tabMain, new EventArgs());

                    // Local statistics
                    Statistics();
                    BindLogAndTrash();

                    return CatalogLoaded = true;
                }
            }

            // Reached when CatalogBase is null or LoadFromDatabase returns false.
            return false;
        }

        /// <summary>Creates a new profile on the current catalog</summary>
        /// <param name="profile">Profile record to create with the parameters</param>
        /// <returns>true if add successful otherwise false</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AddProfile(CATPRO profile)
        {
            // Because ret starts as true, the method reports success when profile is null or
            // DefaultCatalogInfo is invalid, even though nothing is copied.
            bool ret = true;

            if (profile != null && ConnectionInfo.IsValid(DefaultCatalogInfo))
            {
                Guid catalogFrom;

                try
                {
                    // Get the source profile, all columns and items
                    catalogFrom = (Guid)profile.PRO_PK;

                    DataConnector connector = new DataConnector(DefaultCatalogInfo);
                    // Stores the built connection string back into DefaultCatalogInfo.
                    DefaultCatalogInfo.ConnectionString = connector.Connection.ConnectionString;

                    CatalogDatabase catalogDB = new CatalogDatabase(new DataConnector(connector, "CatalogDefaultServer", true), false);

                    // Profiles
                    CATPRO[] catpro = catalogDB.PROFILES("AND PRO_PK='" + catalogFrom + "'", "", 0, 0);
                    catpro.FillDataTableFromEntityObject(CatalogBase, "Profile", new string[] { "PRO_" });

                    // Columns
                    COL[] cols = catalogDB.COLUMNS("AND PRO_PK='" + catalogFrom + "'", "", 0, 0);
                    cols.FillDataTableFromEntityObject(CatalogBase, "Column", new string[] { "COL_" });

                    // List Classes and Items
                    LC[] lc = catalogDB.LISTCLASSES("AND PRO_PK='" + catalogFrom + "'", "", 0, 0);
                    lc.FillDataTableFromEntityObject(CatalogBase, "ListClass", new string[] { "LC_" });

                    // List items are found through a subquery on Listclass, because the condition
                    // matches them by LC_PK instead of by profile key.
                    LIST[] li = catalogDB.LISTITEMS("AND LC_PK IN (SELECT LC_PK FROM Listclass WHERE PRO_PK='" + catalogFrom + "')", "", 0, 0);
                    li.FillDataTableFromEntityObject(CatalogBase, "ListItem", new string[] { "LI_" });

                    // Create a new base code entry with the profile settings
                    DataRow[] catalogs = CatalogBase.Tables["Catalog"].Select();

                    // Adds one base code per catalog row, linking each catalog to the copied
                    // profile; unlike NewCatalog, BCO_MaxQuantity and BCO_MaxExceeded are left
                    // unset.
                    foreach (DataRow row in catalogs)
                    {
                        DataRow newBaseCode = CatalogBase.Tables["BaseCode"].NewRow();

                        newBaseCode["BCO_PK"] = Guid.NewGuid();
                        newBaseCode["CDIR_PK"] = row["CDIR_PK"];
                        newBaseCode["PRO_PK"] = catalogFrom;
                        newBaseCode["BCO_Index"] = (decimal)0;
                        newBaseCode["BCO_LastUpdate"] = DateTime.Now;
                        newBaseCode["BCO_Version"] = 1;

                        CatalogBase.Tables["BaseCode"].Rows.Add(newBaseCode);
                    }

                    // Only the BaseCode table is committed here.
                    CatalogBase.Tables["BaseCode"].AcceptChanges();

                    // Load additional infos and refresh views and select default items
                    int profiles = CatalogBase.ProfileCount;

                    // Counts are refreshed before the profile list, and both read the tables
                    // filled above.
                    Statistics();

                    AppendCATPRO();

                    if (m_loggingAddedProfiles)
                        editor_CreateLog(this, "A profile is added from: " + profile.PRO_Format + ".", "Catalog", "Edit", "Add profile");
                }
                catch (Exception ex)
                {
                    // Any failure returns false and shows the error, but rows added before the
                    // failure stay in CatalogBase.
                    ret = false;
                    ShowError(ex, "TORLATIX.App.WinCan.VX.CONTENT_EDITORS.ObservationCatalogEditor", "AddProfile");
                }
            }

            return ret;
        }

        #endregion

        #region [ Private Methods ]

        /// <summary>Calculates the number of records and sets it in text boxes</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Statistics()
        {
            // Does nothing when no data set exists; text boxes keep their previous values.
            if (CatalogBase != null)
            {
                try
                {
                    // The catalog count is always shown as 1 rather than counted.
                    textNoOfCatalogs.Text = "1";
                    textNoOfProfiles.Text = CatalogBase.Tables["Profile"].Rows.Count.ToString();
                    textNoOfCodeClasses.Text = CatalogBase.Tables["CodeClass"].Rows.Count.ToString();
                    textNoOfBaseCodes.Text = CatalogBase.Tables["BaseCode"].Rows.Count.ToString();
                    textNoOfExtensions.Text = CatalogBase.Tables["Extension"].Rows.Count.ToString();
                    textNoOfListClasses.Text = CatalogBase.Tables["ListClass"].Rows.Count.ToString();
                    textNoOfColumns.Text = CatalogBase.Tables["Column"].Rows.Count.ToString();
                    textNoOfParameters.Text = CatalogBase.Tables["Parameter"].Rows.Count.ToString();
                    textNoOfRatings.Text = CatalogBase.Tables["Rating"].Rows.Count.ToString();

                    // The filter is a DataTable.Select expression; if it stays empty, Select
                    // returns every log row.
                    string defCatalog = "";

                    // Load the current default catalog from the catalog directory in preferences
                    if (m_currentCatalog != null)
                    {
                        defCatalog += "CAT_PK='"+ m_currentCatalog["CDIR_PK"] +"'";
                    }

                    // Append filter WorkstationName, but only if not all view is selected
                    if (!m_viewTrashShowAll && !string.IsNullOrEmpty(WorkstationName))
                        defCatalog += " AND LOG_Pc = '" + WorkstationName + "'";

                    // Counts the log rows that match the filter. For example, "CAT_PK='k' AND
                    // LOG_Pc = 'WS1'" counts only the entries for catalog k from workstation WS1.
                    textNoOfDeletedItems.Text = CatalogBase.Tables["Log"].Select(defCatalog).Count().ToString();
                }
                catch { }
            }
        }

        #endregion
    }
}
