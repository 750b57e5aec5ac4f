/*
 * Copies a fixed set of template tables (assets, asset types, layers and their styles and options,
 * standard groups) from a local SQL CE system database into each configured connection, opens a
 * project from a file, saves and loads form layout settings, and reacts to document tab changes.
 * ProceedUpdates_Templates first reads the source column schemas, then for each reachable target
 * saves the target's current rows to an XML file, deletes them and reinserts the source rows with
 * parameterized INSERTs. While it does this it drives the splash screen's progress. ShellOpen
 * tries the login stored with the project and otherwise prompts the user, importing an SQL CE file
 * from the GlobalTables folder when needed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.IO;
using static TORLATIX.WinCan.Common;
using TORLATIX.Core;
using TORLATIX.WinCan.Data;
using TORLATIX.WinCan;
using System.Data.SqlServerCe;
using TORLATIX.Data;
using TORLATIX.WinCan.Business;
using Infragistics.Win.UltraWinTabControl;
using Application = TORLATIX.WinCan.Common.Application;

namespace TORLATIX.App.WinCan.VX {
   /// <summary>
   /// Summary description for MainForm.
   /// </summary>
   public partial class MainForm :Form
   {
      void ProceedUpdates_Templates(string fileWcsys) 
      {
         // Keys are column schema rows of the system database, values their table names; only tables
         // listed in tables are kept.
         Dictionary<DataRow, string> tablesWithBinary = new Dictionary<DataRow, string>();
         // Rows of these tables are read, written to the XML file and deleted in this order.
         string[] tables = new string[] { 
            "assets", "assettypes", 
            "layers", "layers_betroffoptionen", "layers_flaechenmeldungen", "layers_linestyle", "layers_pointstyle",
            "standardgroups" };

         // Holds the same eight names as tables, in the order in which rows are reinserted and
         // progress is counted.
         string[] tablesDel = new string[] { 
            "standardgroups", 
            "assets", "assettypes", 
            "layers", "layers_flaechenmeldungen", "layers_betroffoptionen", "layers_pointstyle", "layers_linestyle" };
         DirectoryInfo di = null;
         FileInfo fi;

         fi = new FileInfo(fileWcsys);
         // GlobalTables sits beside the source database file and receives the XML files with the
         // old target rows.
         di = new DirectoryInfo(Path.Combine(fi.DirectoryName, "GlobalTables"));
         if (!di.Exists) 
         {
            di.Create();
         }

         ConnectionInfo ci = new ConnectionInfo(DatabaseType.SQLCE);
         ci.DataSource = fi.DirectoryName;
         ci.DatabaseName = fi.Name;
         ci.Authentication = AuthenticationType.Integrated;

         DataConnector dcThis = new DataConnector(ci);
         SqlCeConnection sqlconn = (SqlCeConnection)dcThis.Connection;
         if (!(sqlconn.State == ConnectionState.Open))
         {
            sqlconn.Open();
         }
         DataTable tbs = sqlconn.GetSchema("Tables");
         foreach (DataRow dr in tbs.Rows) 
         {
            // Tables whose uppercase name contains SM_ or INTERNAL_COLS are skipped. The remaining
            // names must match an entry of tables exactly, including case.
            if (!(dr.Field<string>("TABLE_NAME").ToUpper().Contains("SM_") || dr.Field<string>("TABLE_NAME").ToUpper().Contains("INTERNAL_COLS"))) 
            {
               string tbname = (string)dr["TABLE_NAME"];
               if (tables.Contains(tbname)) 
               {
                  using (var cmSchema = sqlconn.CreateCommand())
                  {
                     cmSchema.CommandText = "SELECT * FROM " + tbname;
                     // A SchemaOnly reader returns no rows, only column metadata; each schema row
                     // describes one column and carries its ColumnName.
                     using (var rdSchema = cmSchema.ExecuteReader(CommandBehavior.SchemaOnly))
                     {
                        foreach (DataRow col in rdSchema.GetSchemaTable().Rows)
                        {
                           tablesWithBinary.Add(col, tbname);
                        }
                     }
                  }
               }
            }
         }
         var connKeys = Application.Configuration.GetAllConnectionKeys(true);
         
         // --- Splashscreen -----------------------
         SplashScreenGateway.Close();
         // Each connection is budgeted 10 progress steps per table, plus one. For example, 3
         // connection keys give 3 × 8 × 10 + 1 = 241.
         SplashScreenGateway.Show(this, connKeys.Count() * tablesDel.Count() * 10 + 1);
         SplashScreenGateway.UpdateProgress(Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "Aktualisiere Daten zentral", "Aktualisierung der zentralen Daten."));
         // ----------------------------------------
         int outer = 0;
         foreach (var key in connKeys)
         {
            outer++;
            ConnectionInfo ciOther = TORLATIX.WinCan.WinCan.GetLoginConnectionInfo(key.Key, null);
            // File sources whose data source contains AUSGABE are skipped without any progress
            // update.
            if (ciOther.DatabaseType == DatabaseType.File 
               && ciOther.DataSource.ToUpper().Contains("AUSGABE")) { continue; }
            DataConnector dc = new DataConnector(ciOther);
            // An unreachable target advances progress by one step per table and is skipped.
            if (dc.TryConnect() != CheckStateType.Positive) 
            {
               for (var j=0; j<tablesDel.Count(); j++)
               {
                  SplashScreenGateway.UpdateProgress("");
               }
               continue; 
            }
            CheckForUpdateWCSYS(dc);
            if (!(dc.State == ConnectionState.Open))
            {
               dc.Open();
            }
            // The file name is built from the target's data source and database name. It also
            // names the DataSet, which becomes the root element of the XML file.
            string filename = TORLATIX.Core.LOGIC.V9FileStructure.GetValidFolderAndFilename(string.Format("TablesForImport_{0}_{1}", ciOther.DataSource, ciOther.DatabaseName));
            DataSet ds = new DataSet(filename);

            // All eight tables of the target are emptied here, one after another, before any row
            // is inserted.
            foreach (var item in tables) 
            {
               var cm = dc.Connection.CreateCommand();
               cm.CommandText = "SELECT * FROM " + item;
               var dr = cm.ExecuteReader();
               DataTable dt = new DataTable(item);
               dt.Load(dr);
               ds.Tables.Add(dt);
               dr.Close(); dr.Dispose(); dr = null; cm.Dispose(); cm = null;
               cm = dc.Connection.CreateCommand();
               cm.CommandText = "DELETE FROM " + item;
               cm.ExecuteNonQuery();
               cm.Dispose(); cm = null;
            }

            // One XML file holds the previous contents of every table of this target and is
            // written before the inserts begin.
            ds.WriteXml(Path.Combine(di.FullName, "TablesForImport_" + filename + ".wcgt"));

            foreach (string table in tablesDel) {

               // Columns that the target reports as binary are removed from the source column
               // list, so their values are not copied.
               List<string> binaryFields = GetBinaryFieldsFromSchema(dc.Connection, table);
               var fields2 = from A in tablesWithBinary
                  where A.Value == table
                  select A.Key;

               var fields3 = fields2.ToList();
                     
               foreach (var bf in binaryFields) {
                  var dr4 = fields3.Where(A => (string)A["ColumnName"] == bf).FirstOrDefault();
                  if (dr4 != null) {
                     fields3.Remove(dr4);
                  }
               }

               var cmdTI = dcThis.Connection.CreateCommand();
               cmdTI.CommandText = "SELECT COUNT(*) FROM " + table;
               // The row count comes from the source database. It is split into tenths for
               // progress reporting.
               int totalItems = (int)cmdTI.ExecuteScalar();
               int chunkSize = totalItems / 10;
               int count = 0;
               int updated10pc = 0;
               cmdTI.CommandText = "SELECT * FROM " + table;
               var dr = cmdTI.ExecuteReader();
               cmdTI.Dispose(); cmdTI = null;
               // The INSERT text is built on the first row and reused for later rows. Only
               // parameters are created again for each row.
               string commandtextHelp = "";

               while (dr.Read()) {
                  string fields = "";
                  string values = "";
                  var cmd = dc.Connection.CreateCommand();

                  foreach (DataRow dr2 in fields3) {
                     string fieldname = (string)dr2["ColumnName"];
                     var param = cmd.CreateParameter();
                     // The parameter name is the column name with any @ removed, in lowercase. For
                     // example, column LAY_Name becomes parameter lay_name and placeholder
                     // @lay_name, and its value is read from the source row by column name.
                     param.ParameterName = fieldname.Replace("@", "").ToLower();
                     param.Value = dr[fieldname];
                     cmd.Parameters.Add(param);
                     if (commandtextHelp == "") {
                        fields = fields + " " + fieldname + ",";
                        values = values + " @" + param.ParameterName + ",";
                     }
                  }

                  if (commandtextHelp == "") {
                     // Drops the trailing comma left by the loop above.
                     fields = fields.Substring(0, fields.Length - 1);
                     values = values.Substring(0, values.Length - 1);
                     commandtextHelp = String.Format("INSERT INTO {0} ({1}) VALUES ({2})", table, fields, values);
                  }
                  cmd.CommandText = commandtextHelp;
                  cmd.ExecuteNonQuery();
                  cmd.Dispose(); cmd = null;

                  count++;
                  if (chunkSize > 0 && updated10pc <= 10) {
                     // With 30 rows, chunkSize is 3, so updates fire at rows 3, 6, … 30, ten in
                     // all. With fewer than 10 rows, chunkSize is 0 and no update fires here.
                     if (count % chunkSize == 0) {
                        SplashScreenGateway.UpdateProgress(Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "Aktualisiere Projekt", "Projekt") 
                           + key.Key 
                           + Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "Tabelle aktualisiert", "Tabelle")
                           + table
                           + Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "Datensätze verarbeitet", "Bisher verarbeitet")
                           + count.ToString()
                           + " von "
                           + totalItems.ToString()
                           + " abgeschlossen");
                        updated10pc += 1;
                     }
                  }
               }

               dr.Close();
               dr.Dispose();
               dr = null;

               // Pads the progress to ten steps for this table, so each table uses exactly its
               // share of the maximum set at the start.
               while (updated10pc < 10) {
                  SplashScreenGateway.UpdateProgress(Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "Aktualisiere Projekt", "Projekt")
                     + key.Key
                     + Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "Tabelle aktualisiert", "Tabelle")
                     + table
                     + " abgeschlossen");
                  updated10pc += 1;
               }
            }
         }
      }

      bool ShellOpen(WCFile file) 
      {
         // The form stays disabled with a busy cursor until the end of the method, on both the
         // success and fallback paths.
         this.Enabled = false;
         Cursor.Current = Cursors.AppStarting;
         bool ret = false;
         string wcsys = file.WCProject.WCSYS;
         // WCSYS is a '?'-separated string with at least eight fields. Field 0 names a
         // DatabaseType, field 4 is decoded before use, fields 5 and 6 are parsed as booleans, and
         // the rest are passed through as they are.
         string[] spl = wcsys.Split('?');
         spl[4] = TORLATIX.Core.BaseConfig.Decode(spl[4], true);
         DataConnector dcBasisCheckIfExists = new DataConnector((DatabaseType)Enum.Parse(typeof(DatabaseType), spl[0]), spl[1], spl[2], spl[3], spl[4], Boolean.Parse(spl[5]), Boolean.Parse(spl[6]), spl[7]);

         // If the stored user and password log in, the project is opened directly by its Id.
         if (Login_WCSYS(dcBasisCheckIfExists, file.WCProject.LoginUser, file.WCProject.LoginPassword)) {
            ShowProjects();
            WinCan_OpenProject(file.WCProject.Id, false);
            ret = true;
         }
         else {
            // VX: Frage User Name zu dem Projekt.
            Login(true);
            if (Application.CurrentUser != null) {
               ProjectDir d = Application.Environment.SystemDatabase.FindProjectDirByPK(file.WCProject.Id);
               // The project is not yet in the system database. If WCUSER's first field is SQLCE
               // and a GlobalTables folder exists beside the file, the SQL CE file named by
               // WCUSER's third field is opened from there and the lookup is repeated.
               if (d.Data == null) {
                  string wcuser = file.WCProject.WCUSER;
                  string[] spl2 = wcuser.Split('?');
                  if (spl2[0].ToUpper() == "SQLCE") { 
                     FileInfo fi = new FileInfo(file.File);
                     DirectoryInfo di = fi.Directory; 
                     if (Directory.Exists(Path.Combine(di.FullName, "GlobalTables")))
                     {
                        string sqlce = Path.Combine(di.FullName, "GlobalTables", spl2[2]);
                        RunFunction_OpenProjectSQLCEVX(sqlce);
                        d = Application.Environment.SystemDatabase.FindProjectDirByPK(file.WCProject.Id);
                     }
                  }
               }
               // Nothing is reopened when the found project is already the current one. Otherwise
               // the project list is shown and the project is opened if it was found. The method
               // returns true in either case.
               if (WCProject.CurrentProject != null && d.Data != null && d.Data.PDIR_PK == WCProject.CurrentProject.ThisProject.PRJ_PK)
               {
               } else
               {
                  ShowProjects();
                  if (d.Data != null) {
                     WinCan_OpenProject(d.Data.PDIR_PK, false);
                  }
               }
               ret = true;
            }
         }
         this.Enabled = true;
         Cursor.Current = Cursors.Default;
         return ret;
      }

      void FormSettingsApplySave(bool save)
      {
         // When save is false, stored settings are applied to the form; when it is true, the
         // current state is written.
         if (!save)
         {
            //Statische Options
            float f = Application.Configuration.GetFirstFloat("MainForm", "Taskbarwidth", -1);
            // The default of -1 stands for a missing value. A width is applied only if it is
            // positive and smaller than the form's width.
            if (f > 0 && f < this.Width) { tlbrModules.Width = (int)f; }
            tlbrManager.Ribbon.IsMinimized = Application.Configuration.GetFirstBool("MainForm", "RibbonToolbarMinimized", false);
            // ActiveProject
            string s = Application.Configuration.GetFirstString("MainForm", "ActiveProject", "");
            // If parsing fails, TryParse sets m_LastOpenProjectId to Guid.Empty.
            Guid.TryParse(s, out m_LastOpenProjectId);
         }
         else
         {
            // Widths under 100 are not saved, so the last stored width is kept.
            if (!(tlbrModules.Width < 100)) {
               Super.ConfigSaveSingleFloat(Application.Configuration, "MainForm", "Taskbarwidth", (float)tlbrModules.Width);
            }
            Super.ConfigSaveSingleBool(Application.Configuration, "MainForm", "RibbonToolbarMinimized", tlbrManager.Ribbon.IsMinimized); 
            // An empty project id is not written, so the previously stored ActiveProject value
            // stays.
            if (!m_LastOpenProjectId.Equals(Guid.Empty)) {
               Super.ConfigSaveSingleString(Application.Configuration, "MainForm", "ActiveProject", m_LastOpenProjectId.ToString());
            }
         }
      }

      private void tabDocument_ActiveTabChanged(object sender, ActiveTabChangedEventArgs e)
      {
         // Does nothing without an open project or while the suppression flag is set.
         if (WCProject.CurrentProject == null) { return; }
         if (m_SuppressActiveTabChangedOnTabDocument) { return; }

         Enabled = false;
         Cursor.Current = Cursors.WaitCursor;

         // The video container is reset only when the selected tab differs from the newly active
         // tab.
         if (tabDocument.SelectedTab != tabDocument.ActiveTab)
            Super.MainVideoContainer.Reset();

         // Each known tab key opens its editor. Every key except DocumentProject also refreshes
         // its form's filtered data; unknown keys only toggle the cursor and the enabled state.
         switch (tabDocument.ActiveTab.Key)
         {
            case "DocumentProject": RunFunction_ProjectEditor(); break;
            case "DocumentSection":
               RunFunction_SectionEditor();
               SectionForm sf = (SectionForm)WCProject.CurrentProject.SectionForm;
               sf.RefreshVxFilteredData();
               break;
            case "DocumentMP": 
               RunFunction_LSEditor();
               LSForm lsf = (LSForm)WCProject.CurrentProject.LSForm; 
               lsf.RefreshVxFilteredData();
               break;
            case "DocumentNode":
               RunFunction_NodeEditor(); 
               NodeForm nf = (NodeForm)WCProject.CurrentProject.NodeForm; 
               nf.RefreshVxFilteredData();              
               break;
         }

         Cursor.Current = Cursors.Default;
         Enabled = true;
      }
   }
}
