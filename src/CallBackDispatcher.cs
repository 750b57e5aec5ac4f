/*
 * Handles callback requests raised through Database.OnDispatcher and runs the database work the
 * request string names: generating schemas and scripts, building and initializing a database on a
 * live connection, bumping a stored schema version, cleaning up marked records, or distributing a
 * user template. Dispatch picks a family by the prefix of the dispatcher string and then runs a
 * do/switch loop in which a case can hand over to a following step by setting the dispatcher to
 * another request name; the loop stops once it is null. The mode argument is a set of bit flags
 * that choose sub-steps and is also read whole in some cases. Dispatch sets the static
 * SHOW_DOS_BOX flag from the mode on every call, and ShowProgress, which is attached to the
 * Generator, Initializer and DatabaseCleaner, reads it. Errors are collected as text in the
 * returned object, or the exception itself is returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Drawing;
using System.Runtime.CompilerServices;

using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.WinApi;
using TORLATIX.Data;
using static TORLATIX.WinCan.Common;
using TORLATIX.WinCan.Data;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Database;
using TORLATIX.WinCan.Master;

namespace TORLATIX.App.WinCan.VX
{
  public static class CallBackDispatcher
  {
    /// <summary>
    /// Bit flags tested against the mode argument and combined with OR; for example a mode of
    /// 0x0003 asks for both schemas and scripts.
    /// </summary>
    private const int MODE_CREATE_SCHEMA = 0x0001;
    private const int MODE_CREATE_SCRIPTS = 0x0002;
    private const int MODE_CREATE_UPDATE = 0x0004;
    private const int MODE_FORCE_NEW_VERSION = 0x0008;
    /// <summary>
    /// This value covers two bits, 0x0010 and 0x0020, and the test below is (mode &amp; 0x0030) !=
    /// 0, so either bit alone chains a build into initialization.
    /// </summary>
    private const int MODE_INITIALIZE = 0x0030;
    /// <summary>
    /// When this bit is set, a USER schema build does not create the V9 folder structure.
    /// </summary>
    private const int MODE_ENABLE_V8LIKE_FOLDERS = 0x1000;
    /// <summary>
    /// Opens the console window for the call and lets ShowProgress echo text to it.
    /// </summary>
    private const int MODE_ENABLE_SHOW_DOS_BOX = 0x8000;

    /// <summary>
    /// Overwritten at the start of every Dispatch call from MODE_ENABLE_SHOW_DOS_BOX and read by
    /// ShowProgress while the generator, initializer or cleaner runs.
    /// </summary>
    private static bool SHOW_DOS_BOX = false;


    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Init()
    {
      // Every call to Init adds another subscription, so calling it twice would run Dispatch twice
      // for each raised request.
      TORLATIX.WinCan.Database.Database.OnDispatcher += Dispatch;
    }


    /// <summary>
    /// Event handler attached to the ShowProgress events of the worker objects; it writes the text
    /// in the given colour on black only while the flag is set, and it does not use style or
    /// option.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void ShowProgress(object sender, string text, Color foreColor, FontStyle style, int option)
    {
      if (SHOW_DOS_BOX) 
      {
        ConsoleDebugger.WriteSpecial(text, foreColor, Color.Black);
      }
    }


    /// <summary>
    /// Returns null when nothing was reported, a string of collected messages, a two-element string
    /// array for a CREATE request with mode 0, or the caught exception; the caller has to check
    /// which type it got.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static object Dispatch(object sender, string dispatcher, int mode, params object[] paramArray)
    {
      // Receives the error from ExecuteCommand in the version update.
      Exception ex;
      object result = null;

      // Their meaning depends on the branch; in the build branch fileName2 is the schema or report
      // folder and fileName3 the database name.
      String fileName2 = null;
      String fileName3 = null;

      SHOW_DOS_BOX = ((mode & MODE_ENABLE_SHOW_DOS_BOX) != 0);
      
      // Every exception inside the try is caught, so the matching Close after it runs for every
      // call that opened the console here.
      if (SHOW_DOS_BOX) ConsoleDebugger.Open(false, "Erzeuge Datenbank ...");
       
      try
      {
        // bei CREATE VERSION DATABASE        
        if (dispatcher.StartsWith(LogCall.CREATE_DATABASE))
        {

          // Arguments are read by position: 0 schema type, 1 database type, 2 and 3 the two
          // strings passed on to CreateAllSchemas and CreateAllScripts.
          if (paramArray.Length >= 3)
          {
            WCSchemaType schemaType = (WCSchemaType) paramArray[0];
            DatabaseType databaseType = (DatabaseType) paramArray[1];

            fileName2 = (string) paramArray[2];
            fileName3 = (string) paramArray[3];

            // Every case here sets the dispatcher to null, so the switch body runs once.
            do
            {
              switch (dispatcher)
              {
                case LogCall.CREATE_VERSION_DATABASE:
                case LogCall.CREATE_VERSION_DATABASE_INTERACTIVE:
                  // With mode 0 the schema and script bits are clear, so only the master and
                  // initializer data are loaded and their outcomes are stored here: slot 0 from
                  // the generator, slot 1 from the initializer.
                  if (mode == 0) result = new string[2];

                  using (Generator generator = new Generator())
                  {
                    string error;

                    // The generator takes its paths and system connector from the application
                    // environment before loading, and its progress goes to the console when it is
                    // enabled.
                    generator.ProtocolRoot = Application.Environment.ProtocolPath;
                    generator.ExternalMasterPath = Application.Environment.MasterPath;
                    generator.ScriptOutputPath = Application.Environment.ScriptPath;
                    generator.GlobalConnector = Application.Environment.SystemConnector;
                    generator.ShowProgress += ShowProgress;

                    MasterPriorityType t = generator.LoadFromPriority(MasterPriorityType.FILE, out error);
                    // Stored as the enum's integer value, a colon and the error text; for example
                    // a value of 2 with error "x" gives "2:x".
                    if (mode == 0) ((string[]) result)[0] = ((int) t) + ":" + error;

                    if ((mode & MODE_CREATE_SCHEMA) != 0)
                    {
                      generator.CreateAllSchemas(fileName2);
                    }

                    if ((mode & MODE_CREATE_SCRIPTS) != 0)
                    {
                      generator.CreateAllScripts(schemaType, databaseType, fileName2, fileName3, null, null);
                    }

                    generator.Dispose();
                  }

                  // For DataServices, or for any non-zero mode, the initializer is not loaded, so
                  // slot 1 of a mode 0 result stays null.
                  if (mode == 0 && databaseType != DatabaseType.DataServices)
                  {
                    using (Initializer initializer = new Initializer())
                    {
                      string error;

                      initializer.ProtocolRoot = Application.Environment.ProtocolPath;
                      initializer.ExternalInitializerPath = Application.Environment.MasterPath;
                      initializer.ScriptOutputPath = Application.Environment.ScriptPath;
                      initializer.GlobalConnector = Application.Environment.SystemConnector;
                      initializer.ShowProgress += ShowProgress;

                      InitializerPriorityType t = initializer.LoadFromPriority(InitializerPriorityType.FILE, out error);
                      if (mode == 0) ((string[]) result)[1] = ((int) t) + ":" + error;

                      initializer.Dispose();
                    }
                  }

                  dispatcher = null;
                  break;
                default:
                  dispatcher = null;
                  break;
              }
            } while (!String.IsNullOrEmpty(dispatcher));
          }
        }
        else
        if (dispatcher.StartsWith(LogCall.BUILD_DATABASE))
        {
          // Arguments: 0 schema type, 1 ConnectionInfo, 2 the folder path that is also appended to
          // the result as REPORT.
          if (paramArray.Length >= 3)
          {
            WCSchemaType schemaType = (WCSchemaType) paramArray[0];
            ConnectionInfo connectionInfo = (ConnectionInfo) paramArray[1];
            fileName2 = (string) paramArray[2];

            // The connection settings are unpacked once and used by every case the loop reaches,
            // including the chained initialization step.
            DatabaseType databaseType = connectionInfo.DatabaseType;
            string dataSource = connectionInfo.DataSource;
            fileName3 = connectionInfo.DatabaseName;
            string userName = connectionInfo.UserName;
            string password = null;
            // The stored password is decrypted only when it is non-empty; otherwise null goes to
            // the connectors.
            if (!String.IsNullOrEmpty(connectionInfo.Password)) password = TORLATIX.Core.Core.CryptoLib.DecryptString(connectionInfo.Password, null);
            bool integratedSecurity = connectionInfo.IntegratedSecurity;
            bool encrypted = connectionInfo.Encrypted;
            string options = connectionInfo.Options;
            // MySQL connections in this branch always use user name and password.
            if (databaseType == DatabaseType.MySqlServer) integratedSecurity = false;

            do
            {
              switch (dispatcher)
              {
                case LogCall.BUILD_VERSION_DATABASE:
                  string schemaFolder;
                  if (schemaType == WCSchemaType.USER && ((mode & MODE_ENABLE_V8LIKE_FOLDERS) == 0))
                  {
                    // If the path ends with the database subfolder name (compared
                    // case-insensitively), its parent is used, so "...\Project\<subfolder>"
                    // becomes "...\Project". A failure is added to the result, but the build goes
                    // on.
                    schemaFolder = (fileName2.EndsWith(V9FileStructure.DATABASE_SUBFOLDER, StringComparison.OrdinalIgnoreCase))
                      ? Path.GetDirectoryName(fileName2)
                      : fileName2;

                    V9FileStructure v9CopyHelper = new V9FileStructure(schemaFolder);
                    if (!v9CopyHelper.Create())
                      result = result + "Error: Failed to create V9 file structure to folder" + schemaFolder + "!"; 
                  }     

                  using (Generator generator = new Generator())
                  {
                    string error;

                    generator.ProtocolRoot = Application.Environment.ProtocolPath;
                    generator.ExternalMasterPath = Application.Environment.MasterPath;
                    generator.ScriptOutputPath = Application.Environment.ScriptPath;
                    generator.GlobalConnector = Application.Environment.SystemConnector;
                    generator.ShowProgress += ShowProgress;

                    MasterPriorityType t;

                    t = generator.LoadFromPriority(MasterPriorityType.FILE, out error);

                    // Connects with an empty database name because the database is created through
                    // this connection; for Access the data source is also set as the server data
                    // folder.
                    using (DataConnector connector = new DataConnector(databaseType, dataSource, "", userName, password, integratedSecurity, encrypted, options))
                    {
                      if (databaseType == DatabaseType.AccessDb) connector.InformationEx.ServerDataFolder = dataSource;

                      if (!generator.CreateDatabase(schemaType, databaseType, connector, fileName3))
                      {
                        result = result + " CreateDatabase=Failed";
                      }

                      // For MySQL the upper-cased database name is used, together with its
                      // lower-cased form as the user name: "Proj1" gives "PROJ1" and "proj1". The
                      // user is created and given its password before tables and constraints are
                      // created in that database.
                      if (databaseType == DatabaseType.MySqlServer)
                      {
                        string userDbName = fileName3.ToUpper();
                        string userDbUserName = userDbName.ToLower();

                        if (!generator.CreateUser(databaseType, connector, userDbName, userDbUserName))
                        {
                          result = result + " CreateUser=Failed";
                        }
                        // Runs even if CreateUser reported failure, like every later step here;
                        // each failure only adds its tag to the result.
                        connector.ChangeUserPassword(userDbName, userDbUserName);

                        if (!generator.CreateTable(schemaType, databaseType, connector, userDbName))
                        {
                          result = result + " CreateTable=Failed";
                        }

                        if (!generator.CreateConstraint(schemaType, databaseType, connector, userDbName))
                        {
                          result = result + " CreateConstraint=Failed";
                        }
                      }
                      else
                      {
                        // Switches the open connection to the newly created database so the tables
                        // and constraints are created inside it.
                        connector.ChangeDatabase(fileName3);

                        if (!generator.CreateTable(schemaType, databaseType, connector, fileName3))
                        {
                          result = result + " CreateTable=Failed";
                        }

                        if (!generator.CreateConstraint(schemaType, databaseType, connector, fileName3))
                        {
                          result = result + " CreateConstraint=Failed";
                        }
                      }

                      connector.Close();
                    }

                    generator.Dispose();
                  }

                  // Setting the next request name and using continue makes the do/while test pass,
                  // so the switch runs again with INITIALIZE_DATABASE and the same connection
                  // settings.
                  if ((mode & MODE_INITIALIZE) != 0)
                    dispatcher = LogCall.INITIALIZE_DATABASE;
                  else
                    dispatcher = null;

                  continue;
                case LogCall.INITIALIZE_DATABASE:
                  using (Initializer initializer = new Initializer())
                  {
                    string error;

                    initializer.ProtocolRoot = Application.Environment.ProtocolPath;
                    initializer.ExternalInitializerPath = Application.Environment.MasterPath;
                    initializer.ScriptOutputPath = Application.Environment.ScriptPath;
                    initializer.GlobalConnector = Application.Environment.SystemConnector;
                    initializer.ShowProgress += ShowProgress;

                    InitializerPriorityType t = initializer.LoadFromPriority(InitializerPriorityType.FILE, out error);

                    // For MySQL the initializer connects without a database name.
                    if (databaseType == DatabaseType.MySqlServer) fileName3 = null;

                    using (DataConnector connector = new DataConnector(databaseType, dataSource, fileName3, userName, password, integratedSecurity, encrypted, options))
                    {
                      // Connectors that are not entity-capable skip initialization without adding
                      // a message.
                      if (connector.EntityCapable)
                      {
                        // Up to 1000 connection attempts, each after a DoEvents call. If attempt k
                        // succeeds, tries is 1001 minus k, at least 1; after 1000 failures it
                        // reaches 0 and the problem is reported.
                        int tries = 1000;

                        while (1 == 1)
                        {
                          TORLATIX.Core.Core.CoreLib.DoEvents();

                          if (connector.TryConnect(false, 5, false, 0) == CheckStateType.IS_DATA_SOURCE_AVAILABLE)
                            break;

                          if (--tries <= 0) break;
                        }

                        if (tries <= 0)
                        {
                          result = result + " DataBaseProblem ";
                        }
                        else
                        if (databaseType == DatabaseType.SqlServer || databaseType == DatabaseType.AccessDb || databaseType == DatabaseType.MySqlServer || databaseType == DatabaseType.DataServices)
                        {
                          // The whole mode value, not just the initialize bits, is passed to the
                          // initializer.
                          if (!initializer.Initialize(schemaType, connector, mode))
                          {
                            result = result + " Initialize=Failed";
                          }
                        }
                      }

                      connector.Close();
                    }

                    initializer.Dispose();
                  }

                  dispatcher = null;
                  break;
                case LogCall.CREATE_VERSION_NUMBER:
                  using (Generator generator = new Generator())
                  {
                    string error;

                    generator.ProtocolRoot = Application.Environment.ProtocolPath;
                    generator.ExternalMasterPath = Application.Environment.MasterPath;
                    generator.ScriptOutputPath = Application.Environment.ScriptPath;
                    generator.GlobalConnector = Application.Environment.SystemConnector;
                    generator.ShowProgress += ShowProgress;

                    MasterPriorityType t = generator.LoadFromPriority(MasterPriorityType.FILE, out error);
                    // The schema version row from the loaded master data supplies the target
                    // Version and Timestamp values.
                    DataRow dr = generator.GetSchemaVersion(schemaType);

                    using (DataConnector dataConnector = new DataConnector(databaseType, dataSource, fileName3, userName, password, integratedSecurity, encrypted, options))
                    {
                      string tableName = null;

                      // Picks the version table by schema type; any other schema type leaves
                      // tableName null.
                      switch (schemaType)
                      {
                        case WCSchemaType.SYS :
                          tableName = typeof (SYSVER).Name;
                          break;
                        case WCSchemaType.USER :
                          tableName = typeof (USRVER).Name;
                          break;
                        case WCSchemaType.META :
                          tableName = typeof (METAVER).Name;
                          break;
                        case WCSchemaType.CATALOG :
                          tableName = typeof (CATVER).Name;
                          break;
                      }

                      List<BrowserItem> browserItems = dataConnector.BrowseVersion(tableName);

                      // The master version is compared with the first row read from the database's
                      // version table; a result of 1 or the force flag runs the update steps and
                      // rewrites the stored version.
                      int compVersion = TORLATIX.Core.Core.CoreLib.CompareVersion(dr["Version"].ToString(), browserItems[0].ItemName);
                      if ((mode & MODE_FORCE_NEW_VERSION) != 0 || compVersion == 1)
                      {
                        if ((mode & MODE_CREATE_SCHEMA) != 0)
                        {
                          // The schemas go to the environment schema path here, not to the folder
                          // argument.
                          generator.CreateAllSchemas(Application.Environment.SchemaPath);
                        }

                        if ((mode & MODE_CREATE_SCRIPTS) != 0)
                        {
                          if (!generator.CreateUpdateScript(schemaType, databaseType, null, fileName3, dataConnector))
                            result = result + "Error: CreateUpdateScript failed";
                        }

                        if ((mode & MODE_CREATE_UPDATE) != 0)
                        {
                          if (!generator.CreateUpdate(schemaType, databaseType, dataConnector, fileName3))
                            result = result + "Error: CreateUpdate failed";
                        }

                        string sqlCommandText;

                        if (databaseType == DatabaseType.MySqlServer)
                        {
                          // In the MySQL form the table is qualified by the schema name, and the
                          // row's GUID bytes are written as a hex literal; BitConverter gives
                          // "0A-1B-..." and removing the dashes yields "0A1B...".
                          byte[] newMD5 = browserItems[0].ItemGuid.Value.ToByteArray();

                          sqlCommandText =
                            @"UPDATE " + schemaType.ToString() + @"." + tableName + @" SET [VERSION]='" + dr["Version"].ToString().Replace("'", "''") + @"', [TIMESTAMP]=" + TORLATIX.Core.Core.CoreLib.ToSqlDate(dr["Timestamp"], (int) databaseType) + @",[MD5]=0x" + BitConverter.ToString(newMD5).Replace("-", "");
                        }
                        else
                        {
                          // In the other form only the row whose MD5 column equals the GUID's text
                          // is updated; single quotes in the version are doubled to keep the SQL
                          // literal valid.
                          sqlCommandText =
                            @"UPDATE " + tableName + @" SET [Version]='" + dr["Version"].ToString().Replace("'", "''") + @"', [Timestamp]=" +
                            TORLATIX.Core.Core.CoreLib.ToSqlDate(dr["Timestamp"], (int) databaseType) + @" WHERE [MD5] = '" +
                            browserItems[0].ItemGuid + @"'";
                        }

                        // The connection is opened explicitly before the command, and any error
                        // from it is added to the result with its message.
                        dataConnector.Open();
                        dataConnector.ExecuteCommand(sqlCommandText, out ex);

                        if (ex != null)
                        {
                          result = result + " ERROR=" + ex.Message + "!";
                        }
                      }
                      dataConnector.Close();
                    }

                    generator.Dispose();
                  }
                  dispatcher = null;
                  break;
                // A mode of exactly 1 runs DeleteUndo; any other mode runs DeleteMarked, and only
                // on entity-capable connectors.
                case LogCall.CLEAN_UP_MARKED :
                  using (DatabaseCleaner databaseCleaner = new DatabaseCleaner())
                  {
                    // The cleaner is given the system database from the environment and reports
                    // its progress through ShowProgress.
                    databaseCleaner.SystemDatabase = Application.Environment.SystemDatabase;
                    databaseCleaner.ShowProgress += ShowProgress;

                    using (DataConnector dataConnector = new DataConnector(databaseType, dataSource, fileName3, userName, password, integratedSecurity, encrypted, options))
                    {
                      if (dataConnector.EntityCapable)
                      {
                        if (mode == 1)
                        {
                          if (!databaseCleaner.DeleteUndo(schemaType, dataConnector))
                            result = result + "Error: DeleteMarked failed";
                        }
                        else
                        {
                          if (!databaseCleaner.DeleteMarked(schemaType, dataConnector))
                            result = result + "Error: DeleteMarked failed";
                        }
                      }

                      dataConnector.Close();
                    }

                    databaseCleaner.Dispose();
                  }
                  dispatcher = null;
                  break;
                default:
                  dispatcher = null;
                  break;
              }
            } while (!String.IsNullOrEmpty(dispatcher));
          }

          // Added only when some message was collected, so a fully successful build still returns
          // null; " CreateTable=Failed" becomes " CreateTable=FailedREPORT=<path>!".
          if (result != null)
            result = result + "REPORT=" + fileName2 + "!";
        }
        else
        if (dispatcher.StartsWith(LogCall.APPLY_USER_TEMPLATE))
        {
          // Arguments: 0 schema type, 1 ConnectionInfo of the target, 2 the template file name
          // resolved under the Templates.V9 resource folder.
          if (paramArray.Length >= 3)
          {
            WCSchemaType schemaType = (WCSchemaType)paramArray[0];
            ConnectionInfo connectionInfo = (ConnectionInfo)paramArray[1];
            string templateName = (string)paramArray[2];
            
            string fullTemplateName = Path.Combine(Application.Environment.ResourcesPath, "Templates.V9", templateName);
            // If the template file is missing, the result is an error string and no connection is
            // made.
            if (File.Exists(fullTemplateName))
            {
              DatabaseType databaseType = connectionInfo.DatabaseType;
              string dataSource = connectionInfo.DataSource;
              string databaseName = connectionInfo.DatabaseName;
              string userName = connectionInfo.UserName;
              string password = null;
              if (!String.IsNullOrEmpty(connectionInfo.Password)) password = TORLATIX.Core.Core.CryptoLib.DecryptString(connectionInfo.Password, null);
              bool integratedSecurity = connectionInfo.IntegratedSecurity;
              bool encrypted = connectionInfo.Encrypted;
              string options = connectionInfo.Options;
              if (databaseType == DatabaseType.MySqlServer) integratedSecurity = false;

              do
              {
                switch (dispatcher)
                {
                  case LogCall.APPLY_USER_TEMPLATE :
                    // The template is opened as an Access database from its folder and file name,
                    // and a UserDatabase is built on a new connector created from this one.
                    using (DataConnector connector = new DataConnector(DatabaseType.AccessDb, Path.GetDirectoryName(fullTemplateName), Path.GetFileName(fullTemplateName), null, null, false, false, null))
                    {
                      using (UserDatabase templateDatabase = new UserDatabase(new DataConnector(connector)))
                      {
                        List<AdvancedItem> items = new List<AdvancedItem>();

                        // A single checked item, named by the target database name with an empty
                        // GUID, selects where DistributeToUser applies the template using the
                        // target connection info.
                        AdvancedItem item = new AdvancedItem(new string[] {databaseName}, Guid.Empty, ImageIndexType.FORM, null, null);
                        item.Checked = true;
                        items.Add(item);

                        TORLATIX.WinCan.TemplateCreator templateCreator = new TORLATIX.WinCan.TemplateCreator();

                        if (!templateCreator.DistributeToUser(templateDatabase, items, connectionInfo))
                        {
                          result = "Error: TemplateCreator.DistributeToUser failed";
                        }
                      }

                      connector.Close();
                    }

                    dispatcher = null;
                    break;
                  default:
                    dispatcher = null;
                    break;
                }
              } while (!String.IsNullOrEmpty(dispatcher));                

            }
            else
              result = "TemplateFileName" + fullTemplateName + " does not exist or could not be read!";
          }          
        }

      }
      catch (Exception ex1)
      {
        // Any exception from any branch becomes the return value itself, and collected messages
        // are dropped.
        result = ex1;
      }

      // Closes the console opened at the start of this call.
      if (SHOW_DOS_BOX) ConsoleDebugger.Close(false);
        
      return result;
    }
  }
}
