/*
 * Methods that MainForm calls to launch add-on modules and dialogs, each working on the open
 * project and on the list form that is the active MDI child (section, lateral or node). The
 * licensed functions share one pattern: they run only with a free-mode key, check module access,
 * log in a module session, show the tool, then log that session out. The query functions read an
 * XML query file from disk; the themed variant first turns a referenced theme file into XML for
 * the map and then hands the same file to the plain query runner. Unfolding first checks which
 * unfolding modes are licensed and which one to run. It then shuts down WinCanCOMM and the video
 * container, runs the chosen mode, and restores COMM and live video afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects.DataClasses;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml;
using TORLATIX.Core;
using TORLATIX.Core.Interface.Data;
using TORLATIX.Core.Interface.LOGIC.Project;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.LOGIC.Themes;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.DockManagment;
using TORLATIX.Core.UniformDataBank;
using TORLATIX.Net;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Database;
using TORLATIX.WinCan.DataExchange;
using TORLATIX.WinCan.DataExchange.UI;
using TORLATIX.WinCan.MQ;
using TORLATIX.WinCan.Reporting.UI;
using TORLATIX.WinCan.Reporting.UI.ReportManager;
using TORLATIX.WinCan.SplashScreen;
using TORLATIX.WinCan.Unfolding;
using TORLATIX.WinCan.WebIntegration.UI;
using devDept.Eyeshot;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;
using Application = TORLATIX.WinCan.Common.Application;
using Environment = TORLATIX.WinCan.Common.Application.Environment;
using LicMode = TORLATIX.Net.Net.LicMode;
using LicResult = TORLATIX.Net.Net.LicResult;
using Modules = TORLATIX.Net.Net.Modules;
using DialogResult = System.Windows.Forms.DialogResult;

namespace TORLATIX.App.WinCan.VX
{
    public partial class MainForm
    {
		/// <summary>
		/// Builds an XML id list of the records shown in the active section, lateral or node form
		/// and opens ReportCenter for that module; isStatistics is passed to the report center
		/// unchanged. If the active child is none of these three forms, strModuleTags stays empty
		/// and no dialog opens. The method expects an open project and a non-null active MDI child,
		/// as both are dereferenced without a check.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RunFunction_DocCenter(bool isStatistics = false)
        {

            string strModuleTags = "";
            string strDocItems = "";

            // Runs before the form check, so it happens even when no report center is opened
            // afterwards.
            UpdateJobParticipants();

            
            if (Super.TheMainForm.ActiveMdiChild.Equals(WCProject.CurrentProject.SectionForm))
            {
                // The loading box is shown separately in each matching branch; the single Close
                // further down covers all of them.
                LoadingBoxGateway.Show(this, null);
                TORLATIX.Core.ProgressNotification.ProgressSimple(null, 1, Translation.Msg(msgLocalBank, "Preparing datapoints for project [{0}]", "Preparing datapoints for project [{0}]", WCProject.CurrentProject.ThisProject.PRJ_Key));

                SectionForm SF = (SectionForm)WCProject.CurrentProject.SectionForm;
                // The database call turns the section form's current rows plus the current SECTION
                // object into the XML id list passed to ReportCenter.
                strDocItems = WCProject.CurrentProject.UserDatabase.GetDocCenterIdListSEC(SF.CurrentSections(), WCProject.CurrentProject.GetCurrentObject(typeof(SECTION)));
                strModuleTags = "<Module Name=\"SEC\"/>";
            }
            else if (Super.TheMainForm.ActiveMdiChild.Equals(WCProject.CurrentProject.LSForm))
            {
                LoadingBoxGateway.Show(this, null);
                TORLATIX.Core.ProgressNotification.ProgressSimple(null, 1, Translation.Msg(msgLocalBank, "Preparing datapoints for project [{0}]", "Preparing datapoints for project [{0}]", WCProject.CurrentProject.ThisProject.PRJ_Key));

                LSForm LF = (LSForm)WCProject.CurrentProject.LSForm;
                // Same as the section branch, but with the lateral form's rows and a second
                // argument of true to GetCurrentObject.
                strDocItems = WCProject.CurrentProject.UserDatabase.GetDocCenterIdListLAT(LF.CurrentLaterals(), WCProject.CurrentProject.GetCurrentObject(typeof(SECTION), true));
                strModuleTags = "<Module Name=\"LAT\"/>";
            }
            else if (Super.TheMainForm.ActiveMdiChild.Equals(WCProject.CurrentProject.NodeForm))
            {
                LoadingBoxGateway.Show(this, null);
                TORLATIX.Core.ProgressNotification.ProgressSimple(null, 1, Translation.Msg(msgLocalBank, "Preparing datapoints for project [{0}]", "Preparing datapoints for project [{0}]", WCProject.CurrentProject.ThisProject.PRJ_Key));

                NodeForm NF = (NodeForm)WCProject.CurrentProject.NodeForm;
                strDocItems = WCProject.CurrentProject.UserDatabase.GetDocCenterIdListNOD(NF.CurrentNodes(), WCProject.CurrentProject.GetCurrentObject(typeof(NODE)));
                strModuleTags = "<Module Name=\"NOD\"/>";
            }

            // With no ids, a bare root carrying only the project key is substituted, e.g. <Root
            // PRJ_PK="42"/>, so ReportCenter always receives well-formed XML.
            if (strDocItems.Equals(""))
            {
                XmlDocument doc = new XmlDocument();
                XmlElement cdlistRoot = doc.CreateElement("Root");
                cdlistRoot.SetAttribute("PRJ_PK", WCProject.CurrentProject.ThisProject.PRJ_PK.ToString());

                doc.AppendChild(cdlistRoot);
                strDocItems = doc.InnerXml;
            }


            // Called on every path, including when no branch matched and the box was never shown.
            LoadingBoxGateway.Close(false);

            // Module tags are set only in the three branches above, so this gate opens only for a
            // section, lateral or node form.
            if (!strModuleTags.Equals(""))
            {
                UserCache DocCenterUserCache = UserCache.GetInstance(Environment.UserDatabase);
				// The using block disposes the modal report center once ShowDialog returns.
				using (ReportCenter DocCenter = new ReportCenter(strDocItems, strModuleTags, DocCenterUserCache, isStatistics))
				{
					DocCenter.ShowDialog();
				}
            }
        }

		/// <summary>
		/// Opens the report designer for the current project, but only with a free-mode key and a
		/// granted ModReportManager login. The designer receives only the project key, not a list
		/// of selected records.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RunFunction_ReportDesigner()
        {
            if (Environment.CurrentKey.KeyMode == LicMode.Free)
            {
                // Shown before the licence check; the Close at the end of the free-mode branch
                // hides it on every path inside the branch.
                LoadingBoxGateway.Show(this, null);

                if (Environment.CurrentKey.CheckModule(Modules.ModReportManager).Value == LicResult.AccessGranted)
                {
                    int iMod_Session_ID = Environment.CurrentKey.LoginModule(Modules.ModReportManager);
                    // A session id above zero means the login succeeded; only then is
                    // LogoutSession needed.
                    if (iMod_Session_ID > 0)
                    {
                        if (WCProject.CurrentProject != null)
                        {
                            SECINSP TempObject = (SECINSP)WCProject.CurrentProject.GetCurrentObject(typeof(SECINSP));

                            XmlDocument OriginalDataList = new XmlDocument();
                            XmlElement cdlistRoot = OriginalDataList.CreateElement("Root");
                            cdlistRoot.SetAttribute("PRJ_PK", WCProject.CurrentProject.ThisProject.PRJ_PK.ToString());
                            OriginalDataList.AppendChild(cdlistRoot);

                            // The loading box is closed before the modal designer opens; the later
                            // Close runs again after the designer returns.
                            LoadingBoxGateway.Close(false);
                            ReportDesign FormReportDesign = new ReportDesign(OriginalDataList.InnerXml);
                            FormReportDesign.ShowDialog();
                        }

                        // Runs even when no project is open, so every successful login is paired
                        // with a logout.
                        Environment.CurrentKey.LogoutSession(iMod_Session_ID);
                    }
                }

                LoadingBoxGateway.Close(false);
            }
        }


		/// <summary>
		/// Delegates straight to the laser scan interface, with no form, project or licence check.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RunFunction_LaserScan()
        {
            LaserScanInteraction.StartInterface();
        }

		/// <summary>
		/// Starts ScanEx for the current inspection once its image folder exists in the project's
		/// ScanEx directory. When the folder is missing, the user picks a ZIP archive and the
		/// folder holding it is copied in as the image folder. Requires a non-null active MDI
		/// child, since GetType is called on it directly.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RunFunction_ScanEx()
        {
            if (ActiveMdiChild.GetType().Equals(typeof(LSForm)) ||
                ActiveMdiChild.GetType().Equals(typeof(SectionForm)) ||
                ActiveMdiChild.GetType().Equals(typeof(NodeForm)))
            {
                var dir = new DirectoryInfo(WCProject.CurrentProject.Directory.ModuleScanExPath);
                EntityObject inspection = FormBase.ActiveForm.CurrentInspection;
                EntityObject mainObject = FormBase.ActiveForm.CurrentMainObject;
                // With no current inspection there is no key to name the folder, so nothing
                // happens.
                if (inspection == null)
                {
                    return;
                }
                // Both values are read by reflection, so the inspection type must expose SINP_Key
                // as a Guid and the main object a Distance property.
                var key = (Guid)(inspection.GetType().GetProperty("SINP_Key").GetValue(inspection, null));
                // Convert.ToString turns a null Distance into an empty string, which later means
                // no distance prefix in the folder name.
                var value = Convert.ToString(mainObject.GetType().GetProperty("Distance").GetValue(mainObject, null));

                // Image folders are named "Bilder_" plus an optional cleaned distance and "_",
                // then the inspection key, e.g. "Bilder_12.5_<key>"; the search pattern allows any
                // text between "Bilder_" and the key, so folders with or without a distance prefix
                // are matched.
                if (dir.GetDirectories("Bilder_*"+ key.ToString()).Length > 0)
                {
                    ScanExInteraction.StartInterface();
					return;

                }
                else
                {
                    var dlg = new System.Windows.Forms.OpenFileDialog();
                    dlg.Filter = "ZIP-Archiv(.zip)|*.zip";
                    dlg.Multiselect = false;
                    dlg.CheckFileExists = true;
                    // Cancelling the dialog ends the method without starting ScanEx.
                    if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        var file = new FileInfo(dlg.FileName);
                        // The archive is not unpacked here; the whole directory containing the
                        // chosen file is copied into the new image folder.
                        var dir2 = file.Directory;

                        if (value != "")
                        {
                            // A distance of 12.5 becomes the cleaned text plus "_", giving a
                            // folder like Bilder_12.5_<key> if cleaning leaves the number
                            // unchanged.
                            value = V9FileStructure.GetValidFolderAndFilename(value) + "_";
                        }
                        Super.DirectoryCopy(dir2.FullName, Path.Combine(dir.FullName, string.Format("Bilder_{0}{1}", value, key.ToString())), true);
                        ScanExInteraction.StartInterface();
						return;
                    }
                }
            }

        }


		/// <summary>
		/// Opens the rating dialog under the same free-key, module-check, login and logout sequence
		/// as the report designer, without a loading box.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RunFunction_Scoring()
        {
            if (Environment.CurrentKey.KeyMode == LicMode.Free)
            {
                if (Environment.CurrentKey.CheckModule(Modules.ModScoring).Value == LicResult.AccessGranted)
                {
                    int iMod_Session_ID = Environment.CurrentKey.LoginModule(Modules.ModScoring);
                    if (iMod_Session_ID > 0)
                    {
                        DIALOGS.RatingDialog Rating = new DIALOGS.RatingDialog();
                        Rating.ShowDialog();

                        Environment.CurrentKey.LogoutSession(iMod_Session_ID);
                    }
                }
            }
        }


		/// <summary>
		/// query is the path of an XML query file. If its first query element names a theme file,
		/// that file is sent to the map as Theme elements. The file is then always run as a normal
		/// query. Without an open project nothing happens at all, not even the query.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RunFunction_ExecuteThemedMap(string query) //wenn query xml mit theme beinhaltet auswerten und an MAP senden
        {
            if(WCProject.CurrentProject == null){
                return;
            }
            
            string tmpstrFile = "";
            XmlDocument xmldocTheme = new XmlDocument();
            XmlElement xmleTheme = xmldocTheme.CreateElement("root");

            XmlDocument xmldocQuery = new XmlDocument();
            // XmlDocument.Load reads the path as a file or URL; the same path is later used to
            // resolve the theme file's folder.
            xmldocQuery.Load(query);

            // Index [0] requires at least one query element; GetElementsByTagName searches all
            // descendants, so a nested File element also counts.
            if (((XmlElement)(xmldocQuery.DocumentElement.GetElementsByTagName("query"))[0])
                    .GetElementsByTagName("File").Count > 0)
            {
                if (!((((XmlElement)(xmldocQuery.DocumentElement.GetElementsByTagName("query"))[0])
                    .GetElementsByTagName("File"))[0]).InnerText.Trim().Equals(""))
                {
					if (!Super.IsWinCanMapRunning) {
						Super.StartWinCanMap(); // falls WinCan Map nicht gestartet ist, dann ausführen
					}
                    tmpstrFile = (((XmlElement)(xmldocQuery.DocumentElement.GetElementsByTagName("query"))[0])
                    .GetElementsByTagName("File"))[0].InnerText;
                    // The File text is taken relative to the query file's folder; an absolute path
                    // in File is used as is, because Path.Combine returns a rooted second argument
                    // unchanged.
                    tmpstrFile = Path.Combine(new FileInfo(query).DirectoryName, tmpstrFile);

                    StreamReader sr = new StreamReader(tmpstrFile);
                    sr.ReadLine();
                    string linestr = sr.ReadLine();
                    // The first two lines of the theme file are consumed above and do not become
                    // Theme elements.
                    Super.CreateXmlElement(xmleTheme, "ROOTTHEME", "THEMEROOT"); //Info: xmleTheme endet /ROOT

                    while (!sr.EndOfStream)
                    {
                        // Each remaining line becomes one Theme element, e.g. a five-line file
                        // yields three.
                        Super.CreateXmlElement(xmleTheme, "Theme", sr.ReadLine());
                    }
                    sr.Close();
                    sr.Dispose();
                    sr = null;
                    // InnerXml sends only the child elements of the in-memory root, not the root
                    // tag itself.
                    Super.SendMessageToMap_ApplyTheme(xmleTheme.InnerXml);
                }
            }
            // Runs whether or not a theme was found or sent.
            RunFunction_ExecuteQuery(query);
        }

		/// <summary>
		/// Finds the first direct query child of the document root that holds a function element.
		/// It parses that text as a Query.Predefined value and runs it against SECTION data,
		/// refreshing the section list with the result. Element names are compared in lower case,
		/// so Query and FUNCTION match too.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public void RunFunction_ExecuteQuery(string file)
        {
            string strQueryInfo = "";
            string strTitle = "";
            string strDescription = "";
            string strDataTree = "";

            XmlDocument xmldocQuery = new XmlDocument();
            xmldocQuery.Load(file);
            // Every child of the root is cast to XmlElement, so the root must hold only elements;
            // a comment or text node there would fail the cast.
            foreach (XmlElement xmleQueryItemRow in xmldocQuery.DocumentElement.ChildNodes)
            {
                if (xmleQueryItemRow.LocalName.ToLower().Equals("query"))
                {
                    foreach (XmlElement xmleQueryItemColumn in xmleQueryItemRow.ChildNodes)
                    {
                        if (xmleQueryItemColumn.LocalName.ToLower().Equals("function"))
                        {
                            strQueryInfo = xmleQueryItemColumn.InnerText.Trim();
                            // Leaving the inner loop at function means title, description and
                            // datatree are only picked up when they come before it.
                            break;
                        }
                        else if (xmleQueryItemColumn.LocalName.ToLower().Equals("title"))
                        {
                            strTitle = xmleQueryItemColumn.InnerText.Trim();
                        }
                        else if (xmleQueryItemColumn.LocalName.ToLower().Equals("description"))
                        {
                            strDescription = xmleQueryItemColumn.InnerText.Trim();
                        }
                        else if (xmleQueryItemColumn.LocalName.ToLower().Equals("datatree"))
                        {
                            strDataTree = xmleQueryItemColumn.InnerText.Trim();
                        }
                    }

                    // A query element without function lets the search continue to the next query
                    // element.
                    if (!strQueryInfo.Equals(""))
                    {
                        break;
                    }
                }
            }

            if (!strQueryInfo.Equals(""))
            {
                // Enum.Parse is case-sensitive here: the text must match a member name exactly or
                // be a numeric value, otherwise it throws.
                Query.Predefined query = (Query.Predefined)Enum.Parse(typeof(Query.Predefined), strQueryInfo);

                if (WCProject.CurrentProject != null)
                {
                    // Only the section form is refreshed; without one the query is parsed but not
                    // executed.
                    if (WCProject.CurrentProject.SectionForm != null)
                    {
                        System.Data.DataSet ds = Query.ExecuteOnProject(WCProject.CurrentProject, query, true, typeof(SECTION));

                        ((SectionForm)WCProject.CurrentProject.SectionForm).RefreshSECList(ds);
                    }
                }
            }
        }


		/// <summary>
		/// Starts the 3D interface only when a section, lateral or node form is active; a null
		/// active child is checked first.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RunFunction_WC3D()
        {
            if (ActiveMdiChild != null)
            {
                if (ActiveMdiChild.GetType().Equals(typeof(LSForm)) ||
                ActiveMdiChild.GetType().Equals(typeof(SectionForm)) ||
                ActiveMdiChild.GetType().Equals(typeof(NodeForm)))
                {
                    WinCan3DInteraction.StartInterface();
                }
            }
        }

		/// <summary>
		/// Same form check as the 3D launcher, with picturePath handed through to the photo
		/// assistant unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RunFunction_PhotoAssistant(string picturePath)
        {
            if (ActiveMdiChild != null)
            {
                if ( ActiveMdiChild.GetType().Equals(typeof(LSForm)) ||
                ActiveMdiChild.GetType().Equals(typeof(SectionForm)) ||
                ActiveMdiChild.GetType().Equals(typeof(NodeForm)))
                {
                    PhotoAssistantInteraction.StartInterface(picturePath);
                }
            }
        }


		/// <summary>
		/// Picks an unfolding mode from the licensed modules and settings, stops recording, and
		/// takes down COMM and video. It then runs WinCanUnfolding and brings COMM and live video
		/// back.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void RunFunction_Unfolding()
        {
            // The settings are read before the project check, so they are loaded even when the
            // method returns at once.
            clsConfiguration getUnfoldingSettings = new clsConfiguration(clsCore.RunningAppName);
            getUnfoldingSettings.CreateDocument();

            bool blnCalcTangentialDistances = getUnfoldingSettings.GetBool("Unfolding", "CalcTangetialDistances", false);
            bool blnAdvancedMode = getUnfoldingSettings.GetBool("Unfolding", "AdvancedMode", false);

            if (WCProject.CurrentProject == null) return;

            //ermittle die verfügbaren Module und baue MessageBox Optionen auf
            WinCanUnfolding.enmUnfolding langzeitState = WinCanUnfolding.enmUnfolding.UnfoldingUnordered;
            // The integers are cast back to WinCanUnfolding.enmUnfolding after selection, so they
            // must equal that enum's numeric values or the switch below falls to its default.
            List<KeyValuePair<string, int>> availableModules = new List<KeyValuePair<string, int>>();

            // Each granted module overwrites langzeitState, so with a single available mode that
            // mode is used without asking.
            if (Environment.CurrentKey.CheckModule(Modules.ModUnfoldingTANSO).Value == LicResult.AccessGranted)
            {
                availableModules.Add(new KeyValuePair<string, int>("Unfolding/TANSO", 1));
                langzeitState = WinCanUnfolding.enmUnfolding.UnfoldingTANSO;
            }

            // CheckKA and OrderGYR are offered only when the CalcTangetialDistances setting is
            // true; TANSO does not depend on it.
            if (blnCalcTangentialDistances)
            {
                if (Environment.CurrentKey.CheckModule(Modules.ModUnfoldingCheckKA).Value == LicResult.AccessGranted)
                {
                    availableModules.Add(new KeyValuePair<string, int>("UnfoldingCheckKA", 3));
                    langzeitState = WinCanUnfolding.enmUnfolding.UnfoldingCheckKA;
                }

                if (Environment.CurrentKey.CheckModule(Modules.ModUnfoldingOrderGYR).Value == LicResult.AccessGranted)
                {
                    availableModules.Add(new KeyValuePair<string, int>("UnfoldingOrderGYR", 2));
                    langzeitState = WinCanUnfolding.enmUnfolding.UnfoldingOrderGYR;
                }
            }

            // Returns before anything touches video or COMM, so no restore is needed.
            if (availableModules.Count == 0)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.Form, msgLocalBank,
                    "msgUnfoldingNoModulesAvailLogging", "msgUnfoldingNoModulesAvailLogging");
                ProgressNotification.ProgressSimple(this, 0,
                    Translation.Msg(msgLocalBank, "msgUnfoldingNoModulesAvail", "msgUnfoldingNoModulesAvail%%Information"));
                return;
            }

            // With two or more modes, or in advanced mode even with one, the user chooses;
            // otherwise the single licensed mode runs directly.
            if (availableModules.Count > 1 || blnAdvancedMode)
            {
                // The configuration call returns an object array; its first element is the last
                // saved mode, defaulting to 1, and preselects the list.
                int unfoldingSelection =
                    (int)
                        ((object[])
                            (Application.Configuration.Get("UnfoldingMode", "SelectedUnfoldingMode", 1, true, true)))[0];

                var dlgModeSelection =
                    new dlgListSelection("Windows", Translation.Msg(msgLocalBank, "msgQuestionModeSelect",
                        "msgQuestionModeSelect"), availableModules, unfoldingSelection)
                    {
                        imgOK = TORLATIX.Core.UI.RESOURCEPOOL.ImageResources.ButtonIcon32x32("OK"),
                        imgCancel = TORLATIX.Core.UI.RESOURCEPOOL.ImageResources.ButtonIcon32x32("Cancel")
                    };

                // Cancelling leaves video and COMM running.
                if (dlgModeSelection.ShowDialog(this) != DialogResult.OK) return;

                langzeitState = (WinCanUnfolding.enmUnfolding)dlgModeSelection.SelectedItem.Value;
                // The saved choice becomes the preselection the next time the dialog opens.
                Application.Configuration.Set("UnfoldingMode", "SelectedUnfoldingMode", ConfigControl.SystemSettings, (int)langzeitState);

            }

            // The grabber state is captured before anything is stopped, so live video can later be
            // restored only if it was active.
            TORLATIX.Tech.Multimedia.enmGrabberStates formerState = Super.MainVideoContainer.GetVCRState();
            if ((formerState & TORLATIX.Tech.Multimedia.enmGrabberStates.IsRecording) == TORLATIX.Tech.Multimedia.enmGrabberStates.IsRecording)
            {
                if (
                    System.Windows.Forms.MessageBox.Show(TORLATIX.Core.Translation.Msg(msgLocalBank, "MsgUnfoldingCancelRecord",
                        "MsgUnfoldingCancelRecord"), "Windows", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) != DialogResult.Yes) return;

                // Declining returns before COMM or video are touched; accepting stops the
                // recording first.
                Super.MainVideoContainer.Stop();
            }

            // Wechsel im Unfolding-Modus blockiert den WinCanCOMM.
            // Wir müssen den Kanaler zunächst datenlos bzw. ungültig schalten, DANACH WinCanCOMM herunterfahren.
            // Nach Rückkehr kommt danach kein Testzugriff auf WinCanCOMM um den unerwünschten zyklischen Aufruf von
            // RC_control() im WinCanCOMM zu vermeiden.
            Super.WinCanCOMM.ExecuteFunction(WinCanCOMM_V4.WinCanCOMM.Functions.cmdCDLCOMM, 1, 0, 0, null);
            // notwendige Wartezeit bis der Kanal im COMM komplett synchronisiert ist
            System.Threading.Thread.Sleep(200);
            Super.WinCanCOMM.Shutdown();
            // Video is shut down as well; each restore path below calls ShowLiveVideo and
            // WinCanCOMM.Init to undo both.
            Super.MainVideoContainer.ShutDownFromExtern();

            // Every case that falls through to the licence check assigns executingModule.
            Modules executingModule;
            switch (langzeitState)
            {

                case WinCanUnfolding.enmUnfolding.UnfoldingTANSO:

                    // TANSO runs only from the section form; for other forms video and COMM are
                    // restored before returning.
                    if ((object)Super.TheMainForm.ActiveMdiChild != (object)WCProject.CurrentProject.SectionForm)
                    {
                        // Both the log entry and the on-screen message use the
                        // run-only-on-sections text.
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.Form, msgLocalBank, "msgUnfoldingNoModulesAvailLogging", "msgUnfoldingRunOnlySEC");
                        ProgressNotification.ProgressSimple(this, 0, Translation.Msg(msgLocalBank, "msgUnfoldingRunOnlySEC", "msgUnfoldingRunOnlySEC%%Information"));
                        if ((formerState & TORLATIX.Tech.Multimedia.enmGrabberStates.IsActive) == TORLATIX.Tech.Multimedia.enmGrabberStates.IsActive)
                            Super.MainVideoContainer.ShowLiveVideo();
                        Super.WinCanCOMM.Init();
                        return;
                    }
                    executingModule = Modules.ModUnfoldingTANSO;
                    break;
                case WinCanUnfolding.enmUnfolding.UnfoldingCheckKA:
                    executingModule = Modules.ModUnfoldingCheckKA;
                    break;
                case WinCanUnfolding.enmUnfolding.UnfoldingOrderGYR:
                    executingModule = Modules.ModUnfoldingOrderGYR;
                    break;
                // Any other mode value returns here without calling Init or ShowLiveVideo.
                default:
                    return;
            }

            // Unfolding runs only with a free-mode key and a granted module login; a failed
            // login restores video and COMM, while a non-free key or denied module check ends
            // the method with COMM and video still shut down.
            if (Environment.CurrentKey.KeyMode == LicMode.Free)
            {
                if (Environment.CurrentKey.CheckModule(executingModule).Value == LicResult.AccessGranted)
                {
                    int iMod_Session_ID = Environment.CurrentKey.LoginModule(executingModule);
                    if (iMod_Session_ID <= 0)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.Form,
                            msgLocalBank, "msgUnfoldingNoModulesAvailLogging",
                            "msgUnfoldingNotPossible%%Information" + executingModule);
                        ProgressNotification.ProgressSimple(this, 0,
                            Translation.Msg(msgLocalBank, "msgUnfoldingNotPossible",
                                "msgUnfoldingNotPossible%%Information"));
                        if ((formerState & TORLATIX.Tech.Multimedia.enmGrabberStates.IsActive) == TORLATIX.Tech.Multimedia.enmGrabberStates.IsActive)
                            Super.MainVideoContainer.ShowLiveVideo();
                        Super.WinCanCOMM.Init();
                        return;
                    }
                    // The unfolding run works on the user database and the current project, with
                    // the OSD distance-unit flag passed in.
                    var TheUnfoldingProject = new WinCanUnfolding(Environment.UserDatabase, WCProject.CurrentProject, Super.OSDDistanceUnitIsMeter);
                    var result = TheUnfoldingProject.Start(langzeitState);
                    // The session is logged out after Start returns, before the grids on the
                    // current form are refreshed and video and COMM are restored.
                    Environment.CurrentKey.LogoutSession(iMod_Session_ID);
                    FormBase.RefreshDataGridsOnCurrentForm();
                    if ((formerState & TORLATIX.Tech.Multimedia.enmGrabberStates.IsActive) == TORLATIX.Tech.Multimedia.enmGrabberStates.IsActive)
                            Super.MainVideoContainer.ShowLiveVideo();
                    Super.WinCanCOMM.Init();
                }
            }
        }

		/// <summary>
		/// Disposes the designer components container only on an explicit Dispose call, then lets
		/// the base form release its own resources.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
