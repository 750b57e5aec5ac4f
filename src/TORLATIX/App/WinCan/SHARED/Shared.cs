/*
 * Prepares and tears down the application's shared global state around a session. Init fills the
 * common application record with identity data, resolves the program and data roots, names every
 * working folder, points both loggers at the protocol folder, and then loads the configuration and
 * registers its default entries. Start, Maintenance and AfterLogin all read paths or configuration
 * that Init sets, so Init has to run before any of them. Maintenance acts only on the maintenance
 * flags from the command line. Exit releases every registered rule machine.
 */
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.UI;
using TORLATIX.Data;
using TORLATIX.WinCan;
using TORLATIX.WinCan.APPS.Master;

using C = TORLATIX.WinCan;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Database;
using TORLATIX.WinCan.Measure.Standards;
using TORLATIX.WinCan.DataExchange.Task;
using TORLATIX.WinCan.Data;
using TORLATIX.WinCan.DataExchange;
using TORLATIX.WinCan.DataExchange.OTTEvaLib;
using TORLATIX.WinCan.Transfer.XMLDataContracts;
using TORLATIX.WinCan.WebIntegration;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using TORLATIX.ScanExplorer.Messages;
using Infragistics.Win.UltraWinExplorerBar;
using TORLATIX.WinCan.WinFormsControls.Utils;
using Infragistics.Win.UltraWinTree;
using TORLATIX.WinCan.Transfer;
using System.Windows.Forms;
using TORLATIX.WinCan.Data.EF.EX;
using System.Diagnostics;
using System.Drawing;
using TORLATIX.App.WinCan.VX;

namespace TORLATIX.App.WinCan.SHARED
{
    /// <summary>
    /// Stateless holder: all data lives in the shared application record reached through the C
    /// alias, not in this class.
    /// </summary>
    public static class Shared
    {

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         public static void Init()
        {
            C.Common.Application.Copyright = Shared.Copyright;
            C.Common.Application.Name = Application.ProductName;
            C.Common.Application.Version = Application.ProductVersion;
            C.Common.Application.Directory = Path.GetDirectoryName(Application.ExecutablePath);
            C.Common.Application.WorkstationName = Core.Core.CoreLib.ComputerName();
            C.Common.Application.ProgramID = C.Common.ProgramID();

            // With a debugger attached, the program root comes from the command line's debug
            // products root plus BIN instead of from the executable's location.
            if (Debugger.IsAttached)
            {
                C.Common.Application.Environment.SetProgramRoot(Path.Combine(C.Common.CommandLine.DebugProductsRoot, "BIN"));
            }
            else
            {
                DirectoryInfo di = new DirectoryInfo(C.Common.Application.Directory);
                C.Common.Application.Environment.SetProgramRoot(di.FullName);
                // A parent folder named BIN (matched case-insensitively through ToUpper) replaces
                // the executable's folder as the root. For example, an executable in ...\BIN\x64
                // gives a program root of ...\BIN, while one in ...\Tools keeps ...\Tools.
                if (di.Parent != null)
                    if (di.Parent.Name.ToUpper().Equals("BIN")) C.Common.Application.Environment.SetProgramRoot(di.Parent.FullName);
            }

            C.Common.Application.Environment.SetDataRoot(V9DataStructure.RootFolder);

            C.Common.Application.WorkstationID = C.Common.WorkstationID();
            C.Common.Application.Environment.SetProjectRoot("PROJECTS");
            C.Common.Application.Environment.SetMetaResourcesPath("METAS");
            C.Common.Application.Environment.SetModulePath("MODULES");
            C.Common.Application.Environment.SetBackupPath("BACKUP");
            C.Common.Application.Environment.SetCatalogPath("CATALOG");
            C.Common.Application.Environment.SetDataExchangePath("DATA_EXCHANGE");
            C.Common.Application.Environment.SetMetaPath("META");
            C.Common.Application.Environment.SetMasterPath("MASTER");
            C.Common.Application.Environment.SetConfigPath("CONFIG");
            C.Common.Application.Environment.SetMemoPath("MEMO");
            C.Common.Application.Environment.SetResourcesPath("RESOURCES");
            C.Common.Application.Environment.SetSchemaPath("SCHEMAS");
            C.Common.Application.Environment.SetScriptPath("SCRIPTS");
            C.Common.Application.Environment.SetExportPath("EXPORT");
            C.Common.Application.Environment.SetImportPath("IMPORT");
            C.Common.Application.Environment.SetUpdatePath("UPDATE");
            C.Common.Application.Environment.SetCommandPath("COMMAND");
            C.Common.Application.Environment.SetProtocolPath("PROTOCOL");
            C.Common.Application.Environment.SetReportsPath("REPORTS");
            C.Common.Application.Environment.SetImagesPath("IMAGES");
            C.Common.Application.Environment.SetLogoPath("LOGOS");
            C.Common.Application.Environment.SetMappingPath("MAPPINGS");
            C.Common.Application.Environment.SetMediaDistributionPath("MEDIA_DISTRIBUTIONS");

            // ProtocolPath is read at this moment, so both logger assignments must stay below
            // SetProtocolPath. Moved above it, they would capture whatever value the path held
            // before.
            ErrorLogger.LoggerPath = C.Common.Application.Environment.ProtocolPath;
            ProcessLogger.LoggerPath = C.Common.Application.Environment.ProtocolPath;

            // The configuration is built only after every path is set, and every later line that
            // reads or registers settings depends on this instance.
            C.Common.Application.Configuration = new C.ProgramConfig(C.Common.Application.ProgramID, "CONFIG");

            // Get returns an object array whose first element holds the setting. A result with no
            // elements would make the [0] index throw here.
            C.Common.Application.CountryType = (string)((object[])C.Common.Application.Configuration.Get("CONFIG", "GENERAL", "COUNTRY_TYPE", true, true, false))[0];
            C.Common.Application.LanguageType = (string)((object[])C.Common.Application.Configuration.Get("CONFIG", "GENERAL", "LANGUAGE_TYPE", true, true, false))[0];

            // The section, key, editor kind and default value are registered for each entry. All
            // of them are saved together by the Save call at the end.
            C.Common.Application.Configuration.SetOnce("CONFIG", "PROJECT_DIVIDER_LEFT", ConfigControl.SpinEditor, 0.90);
            C.Common.Application.Configuration.SetOnce("CONFIG", "PROJECT_DIVIDER_TOP", ConfigControl.SpinEditor, 10.0);

            C.Common.Application.Configuration.SetOnce("VIEW", "MENU_CATEGORIE", ConfigControl.SwitchButton, false);
            C.Common.Application.Configuration.SetOnce("VIEW", "MENU_ON_DESKTOP", ConfigControl.SwitchButton, false);

            C.Common.Application.Configuration.SetOnce("VIEW", "TRIGGER_AUTO_COLLAPSE", ConfigControl.SwitchButton, true);
            C.Common.Application.Configuration.SetOnce("VIEW", "PROJECT_UNSUPPORTED", ConfigControl.SwitchButton, "no support for this object", "Information", "No support for this obejct");
            C.Common.Application.Configuration.SetOnce("CONFIG", "PREVIEW_ON_SYNC", ConfigControl.SwitchButton, 0);
            C.Common.Application.Configuration.SetOnce("CONFIG", "ALTERNATIVE_DATA_PATH", ConfigControl.SpinEditor, true);

            // ALTERNATIVE_DATA_PATH is read back as a bool from element 0 of its stored array. It
            // has to follow the SetOnce above that registers the key.
            DataConnector.UseMetadataWorkspace = BaseConfig.Scalar<bool>((object[])C.Common.Application.Configuration.GetProgram("ALTERNATIVE_DATA_PATH"), 0);

            C.Common.Application.Configuration.Save();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         public static void Start()
        {
            // Set language
            string translationFile = Path.Combine(C.Common.Application.Environment.ResourcesPath, "Translations.xml");
            // A Translations.xml in the resources folder takes priority. Without it, translation
            // is initialised from the program root with an empty file name.
            if (File.Exists(translationFile))
            {
                Translation.Initialize(translationFile, "");
            }
            else
            {
                Translation.Initialize("", C.Common.Application.Environment.ProgramRoot);
            }

            // FirstOrDefault yields null when the stored array is empty or its first entry is
            // null. Either case falls back to the Windows language settings.
            object languages = ((object[])C.Common.Application.Configuration.GetSetting("LANGUAGE_TYPE")).FirstOrDefault();
            if (languages == null)
            {
                Translation.ChangeToWindowsSettings();
            }
            else
            {
                Translation.ChangeLanguage(languages.ToString());
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         public static void Exit()
        {
            // Releases every rule machine registered on the shared application object in one call.
            C.Common.Application.UnregisterAllRuleMachines();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         public static void Maintenance()
        {
            if (C.Common.CommandLine.MaintScripts)
            {
                C.Common.Application.Progress.Hide();
                // Opens the progress view in timer mode with a confirmation text before the script
                // checks below run.
                C.Common.Application.Progress.Show(ActivityNotifierType.Timer, Translation.Msg("Maintenance", "Scripts will be checked", "Do you want to do run?"), 50, false);
                C.Common.Application.Progress.ButtonText = Translation.Txt("Maintenance", "Proceed", "Proceed");
                C.Common.Application.Progress.SetBoldText(Translation.Msg("Maintenance", "Are you sure", "Are you sure!!!") + "\r\n\r\n", Color.Black);
                // DoEvents pumps pending window messages so the progress view paints before the
                // long-running dispatches block the thread.
                C.Common.Application.Progress.DoEvents();

                // The first check uses mode 1 with the schema folder for Access and covers all
                // schema types. The remaining calls use mode 2 with the script folder and check
                // the SYS, EXTBC, CMN and MDB schemas separately.
                CallBackDispatcher.Dispatch(null, "CheckScripts", 1, TORLATIX.WinCan.Data.WCSchemaType.ALL, DatabaseType.Access, C.Common.Application.Environment.SchemaPath, null);
                CallBackDispatcher.Dispatch(null, "CheckScripts", 2, TORLATIX.WinCan.Data.WCSchemaType.SYS, DatabaseType.MsSql, C.Common.Application.Environment.ScriptPath, null);
                CallBackDispatcher.Dispatch(null, "CheckScripts", 2, TORLATIX.WinCan.Data.WCSchemaType.EXTBC, DatabaseType.MsSql, C.Common.Application.Environment.ScriptPath, null);
                CallBackDispatcher.Dispatch(null, "CheckScripts", 2, TORLATIX.WinCan.Data.WCSchemaType.CMN, DatabaseType.MsSql, C.Common.Application.Environment.ScriptPath, null);
                CallBackDispatcher.Dispatch(null, "CheckScripts", 2, TORLATIX.WinCan.Data.WCSchemaType.MDB, DatabaseType.MsSql, C.Common.Application.Environment.ScriptPath, null);

                // The Oracle block repeats the four MsSql schema checks one for one.
                CallBackDispatcher.Dispatch(null, "CheckScripts", 2, TORLATIX.WinCan.Data.WCSchemaType.SYS, DatabaseType.Oracle, C.Common.Application.Environment.ScriptPath, null);
                CallBackDispatcher.Dispatch(null, "CheckScripts", 2, TORLATIX.WinCan.Data.WCSchemaType.EXTBC, DatabaseType.Oracle, C.Common.Application.Environment.ScriptPath, null);
                CallBackDispatcher.Dispatch(null, "CheckScripts", 2, TORLATIX.WinCan.Data.WCSchemaType.CMN, DatabaseType.Oracle, C.Common.Application.Environment.ScriptPath, null);
                CallBackDispatcher.Dispatch(null, "CheckScripts", 2, TORLATIX.WinCan.Data.WCSchemaType.MDB, DatabaseType.Oracle, C.Common.Application.Environment.ScriptPath, null);

                C.Common.Application.Progress.DoEvents();
                // The proceed button is enabled only after every dispatch has returned. StartTimer
                // is given 3000 after that.
                C.Common.Application.Progress.EnableButton = true;
                C.Common.Application.Progress.StartTimer(3000);
            }

            // MaintScripts and MaintMode are checked independently, so both blocks can run in the
            // same call.
            if (C.Common.CommandLine.MaintMode)
            {
                MasterMainForm dlg = new MasterMainForm(C.Common.Application.Title);
                // ShowDialog is modal, so Maintenance does not continue until the master form is
                // closed.
                dlg.ShowDialog(ShowMode.Modal, PresetMode.Preset, C.Common.Application.Configuration);
            }

            // Runs on every call, whichever maintenance flags are set.
            DatabaseTransfer.ShowProgress = true;
        }

        /// <summary>
        /// NoInlining keeps this method's own frame, so GetExecutingAssembly reports this assembly
        /// and not the assembly of an inlining caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         public static T GetAssemblyAttribute<T>() where T : Attribute
        {
            object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(T), true);
            // When no attribute of type T is found, null is returned instead of throwing. Callers
            // must handle the null themselves.
            if (attributes == null) return null;
            else if (attributes.Length == 0) return null;
            else return (T)attributes[0];
        }


        public static string Copyright
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                string ret;
                try
                {
                    ret = GetAssemblyAttribute<AssemblyCopyrightAttribute>().Copyright;
                }
                catch
                {
                    ret = "Copyright (C) 2014";
                }
                return ret;
            }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AfterLogin()
        {
            // Both conditions must hold: the catalog maintenance flag from the core command line
            // and a system database already set in the environment.
            if (Core.Core.CommandLine.MaintCatalog && C.Common.Application.Environment.SystemDatabase != null)
            {
                NewCatalogEditor c = new NewCatalogEditor();
                // Show is non-modal, so AfterLogin returns while the catalog editor stays open.
                c.Show();
            }
        }

    }
}
