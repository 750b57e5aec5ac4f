/*
 * Connects the host application with an external 3D viewer process and keeps both sides on the
 * same pipe and observation. Outgoing commands go through WinCan3DMessageSend, which calls the
 * viewer's "MessageFromWinCanVX" method by reflection. Incoming messages arrive in
 * MessageFromWinCan3D, which forwards them to the static events. For a selected section,
 * CreateWinCan3dXML writes an XML model of the main inspection through the single shared stream
 * m_oStream: project header, pipe fields, manholes, observations, laterals and recursively nested
 * branch pipes. The file path is then sent to the viewer. Update3D uses the cached ids to decide
 * whether to send only a new position or to rebuild and reload the file; Stop3D clears that cache.
 */
namespace TORLATIX.App.WinCan.VX
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Data.OleDb;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using TORLATIX.AsyncPipes;
    using TORLATIX.Core;
    using TORLATIX.WinCan;
    using TORLATIX.WinCan.Business;
    using TORLATIX.WinCan.Data.EF;

    /// <summary>
    /// Klasse f츬 die CanVX <-> WinCan3D - Interaktion. 
    /// Sie vermittelt zwischen dem Canvas-Pointer und WinCan3D und umgekehrt
    /// </summary>
    public static class WinCan3DInteraction
    {
        #region Declarations

        /// <summary>
        /// Type whose public "MessageFromWinCanVX" method WinCan3DMessageSend looks up on every
        /// send and invokes on m_cWinCan3D.
        /// </summary>
        private static System.Type m_tclsInterface = null;

        private static object m_oWinCan3D = null;

        /// <summary>
        /// Viewer instance that receives reflected calls. StopInterface, SetObsPosition,
        /// ChangeObject and Refresh only act while it is non-null, and the "Win3D-Closed" message
        /// sets it back to null.
        /// </summary>
        private static object m_cWinCan3D = null;

        /// <summary>
        /// Created by the static field initializer, so the server object exists as soon as any
        /// member of this class is first used.
        /// </summary>
        private static TORLATIX.AsyncPipes.NamedPipeStreamServer m_pipe = new TORLATIX.AsyncPipes.NamedPipeStreamServer("Project");

        private static Process m_applicationProcess;

        private static System.Type m_tclsW3D = null;

        private static string m_applicationPath = TORLATIX.WinCan.Common.Application.Environment.ProgramRoot + "\\Win3D.exe";

        /// <summary>
        /// Read by InitAndLoadOrRefresh to put "a|" or "n|" into the startup argument, and passed
        /// along by Update3D.
        /// </summary>
        private static bool m_bStartWithAcceleration;

        /// <summary>
        /// Output stream shared by WriteTagStart, WriteTagStartEnd and WriteTagEnd.
        /// CreateWinCan3dXML opens it with FileMode.Create and closes it when it finishes. A write
        /// while it is null or closed throws inside the helper's try, and nothing is written.
        /// </summary>
        private static FileStream m_oStream;
        private static OleDbConnection m_dbConnection;
        /// <summary>
        /// Cleared by Stop3D together with the other cached view ids.
        /// </summary>
        private static string m_sCurrentFile;
        /// <summary>
        /// Inserted as the third field of the pipe-delimited startup argument built in
        /// InitAndLoadOrRefresh.
        /// </summary>
        private static string m_sCurrentLanguage    = "";
        /// <summary>
        /// Compared in Update3D against the main inspection's map path. When they match, only the
        /// position is resent. Stop3D resets it to an empty string.
        /// </summary>
        private static string m_sCurrentMapName;

        private static string m_sCurrentSIID;

        private static string m_sCurrentSOID;

        private static string m_sProjectName = string.Empty;

        private static string m_sProjectPath = string.Empty;
        private static string m_xMLValidationErrors = string.Empty;
        /// <summary>
        /// Reset to an empty string at the start of every CreateWinCan3dXML call. It therefore only
        /// holds entries from the most recent export, including entries for recursively exported
        /// child pipes.
        /// </summary>
        private static string m_sErrSect;         // S-ID von Leitungen, bei denen vor dem auschecken des Buttons ein Fehlerhinweis ausgegeben wird, wenn von Haltung ohne Distanzen-Werte oder fehlendem InspectionDir gerade XML erstellt wird
        
        private static double  currentObsPos;

        private static string  currentSecInspID = string.Empty;

        private static string  currentSecObsID = string.Empty;

        /// <summary>
        /// Written as the MetricUnit header value. The value "ft" also makes
        /// ExportPipeAndItsChildrenToXML multiply pipe sizes by 25.4 before dividing by 1000.
        /// </summary>
        private static string m_MeasureUnit = "ft";
        
        /// <summary>
        /// Set by CreateWinCan3dXML to the main inspection's PK string. Update3D compares it to
        /// skip a rebuild when the same main inspection is selected again, and Stop3D clears it.
        /// </summary>
        private static string m_sCurrentMainSIID;

        private static bool m_bAllowSetPosition;


        #endregion
        #region Events

        /// <summary>
        /// Event f츬 eingehende Nachrichten von WinCan3D an den CanVX-Pointer
        /// </summary>
        public static event WinCan3DMessageEvent NewWinCan3DMessage;

        /// <summary>
        /// Raised from the "ObsDist-Changed" message with a distance already divided by 1000 and,
        /// for direction-1 inspections, measured back from the largest observation distance.
        /// </summary>
        public static event DistanceChangeHandler DistanceChanged;

        /// <summary>
        /// Raised from "Win3D-JointAngle-Changed" with the first message parameter parsed as a
        /// float.
        /// </summary>
        public static event AngleChangeHandler AngleChanged;

        public static event SectionChangedHandler SectionChanged;

        #endregion

        #region Methods

        /// <summary>
        /// Startet die 3D Applikation
        /// </summary>
        public static void StartInterface()
        {
            // Prozess starten
            string sFullPath = Path.Combine(TORLATIX.WinCan.Common.Application.Environment.ProgramRoot, "Win3D.exe");
            // Starts the executable with a "/WinCan" switch followed by VXKeyId. Process.Start
            // returns without waiting for the viewer to be ready, so no message can be sent to it
            // at this point.
            Process.Start(sFullPath, "/WinCan " + TORLATIX.Net.Net.VXKeyId);
        }

        /// <summary>
        /// Stopt die WinCan3D Applikation komplett und beendet diese
        /// </summary>
        public static void StopInterface()
        {
            // Sends nothing unless a viewer instance is held.
            if (m_cWinCan3D != null)
            {
                // Any exception from the close request or the progress notification is swallowed,
                // so a failed shutdown does not reach the caller.
                try
                {
                    // Asks the viewer to close. m_cWinCan3D is only cleared later, when the viewer
                    // answers with "Win3D-Closed".
                    WinCan3DMessageSend("Win3D-Close");
                    ProgressNotification.ProgressSimple(null, 1, Translation.Msg("TORLATIX.App.WinCan.VX.WinCan3DInteraction",
                                                                                 "ProgressNotificationText",
                                                                                 "Waiting for 3D-View."));
                }
                catch (Exception)
                {
                }
            }
        }

        public static void Dispose()
        {
        }

        /// <summary>
        /// Every outgoing command passes through here as a message name plus one parameter string
        /// (default empty). Failures are caught and written to the console, including a null
        /// m_tclsInterface (which throws NullReferenceException), so callers never see an exception
        /// from a send.
        /// </summary>
        private static void WinCan3DMessageSend(string msg, string parameters = "")
        {
            try
            {
                // The reflected method is looked up again on each call and receives two strings,
                // the message name and its parameter string.
                m_tclsInterface.GetMethod("MessageFromWinCanVX").Invoke(m_cWinCan3D, new[] { msg, parameters });
            }
            catch (Exception exception)
            {
                Console.WriteLine("Invalid" + exception.Message);
            }

        }
        
        /// <summary>
        /// Empf뱭gt Nachrichten von WinCan3D und gibt diese an den Canvas-Pointer weiter
        /// </summary>
        /// <param name="msg">Nachricht</param>
        /// <param name="parms">Nachrichtenparameter</param>
        public static void MessageFromWinCan3D(string msg, string parms)
        {
            // Subscribers to NewWinCan3DMessage receive every message unchanged before the switch
            // handles the known names.
            if (NewWinCan3DMessage != null)
                NewWinCan3DMessage(msg, parms);

            // parms must be a non-null string, because Split runs outside any try. Parameters are
            // separated by semicolons.
            string[] parameters = parms.Split(';');

            switch (msg)
            {
                // After this message, every method gated on m_cWinCan3D stops sending until a new
                // instance is set.
                case "Win3D-Closed":
                    m_cWinCan3D = null;
                    return;

                case "ObsDist-Changed":
                    #region Meldung 723 Distanz von WinCan3D ge꼗dert

                    if (!string.IsNullOrEmpty(parameters[0]))
                    {
                        if (SectionChanged != null)
                        {
                        }
                    }

                    // The reply and the DistanceChanged event are only produced when at least one
                    // subscriber exists.
                    if (DistanceChanged != null)
                    {
                        // The second parameter is divided by 1000, so "12000" becomes 12.
                        // float.Parse uses the current culture and throws if fewer than two
                        // parameters arrived.
                        float secPos = float.Parse(parameters[1]) / 1000;
                        SECINSP currentInsp = (SECINSP)TORLATIX.WinCan.WCProject.CurrentProject.GetCurrentObject(typeof(SECINSP), false);
                        SECOBS currentObs = (SECOBS)TORLATIX.WinCan.WCProject.CurrentProject.GetCurrentObject(typeof(SECOBS), false);
                        // Without a current inspection and observation in the project, no reply is
                        // sent and the event is not raised.
                        if (currentInsp == null || currentObs == null)
                            break;
                        parameters[0] = currentObs.OBS_PK.ToString();
                        // Echoes the position back under the current observation's PK.
                        // secPos.ToString uses current-culture formatting, not DecStr.
                        WinCan3DMessageSend("ObsDist-Changed", parameters[0] + ";" + secPos.ToString ());

                        // Wenn die Haltung in Flie歜ichtung verl꼗ft dann die ins 3D mit der Position angegebennen Strecke +Flie歜ichtung
                        // ansonsten mit der Position nach Flie歜ichtung  + Flie歜eichtung 
                        double MinDist = 0;
                        double MaxDist = 0;
                        if (currentInsp.SECOBS != null && currentInsp.SECOBS.Count > 0)
                        {
                            MinDist = (double)currentInsp.SECOBS.Min(x => x.OBS_Distance);
                            MaxDist = (double)currentInsp.SECOBS.Max(x => x.OBS_Distance);
                        }
                        // Worked example: a direction-1 inspection with a largest observation
                        // distance of 50 and a viewer value of 12000 raises 38. Any other
                        // direction raises 12.
                        if (InspectionDownstream(currentInsp))
                        {
                            DistanceChanged(((float)MaxDist) - secPos);
                        }
                        else
                        {
                            DistanceChanged(secPos);
                        }
                    }

                    #endregion

                    break;
                case "Win3D-JointAngle-Changed":
                    #region Meldung 724

                    // The angle is the first parameter, parsed with the current culture. No range
                    // check is applied.
                    if (AngleChanged != null)
                        AngleChanged(float.Parse(parameters[0]));

                    #endregion

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Tells the viewer which observation to show, as "PK;distance". Only an object whose
        /// runtime type is exactly SECOBS is handled; other types send nothing.
        /// </summary>
        public static void SetObsPosition(EntityObject obj)
        {
            if (m_cWinCan3D != null)
            {
                if (obj.GetType() == typeof(SECOBS))
                {
                    double MinDist = 0;
                    double MaxDist = 0;
                    if (((SECOBS)obj).SECINSP.SECOBS != null && ((SECOBS)obj).SECINSP.SECOBS.Count > 0)
                    {
                        MinDist = (double)((SECOBS)obj).SECINSP.SECOBS.Min(x => x.OBS_Distance);
                        MaxDist = (double)((SECOBS)obj).SECINSP.SECOBS.Max(x => x.OBS_Distance);
                    }
                    string ObsId = ((SECOBS)obj).OBS_PK.ToString() + ";";
                    // Direction-1 inspections are mirrored: with a largest distance of 40 and an
                    // observation at 15, the message is "PK;25". Otherwise the stored distance is
                    // sent unchanged.
                    if (InspectionDownstream(((SECOBS) obj).SECINSP))
                    {
                        // OBS_Distance.Value throws when the observation has no distance.
                        ObsId += (MaxDist - (double) ((SECOBS) obj).OBS_Distance.Value).ToString();
                    }
                    else
                    {
                        // The nullable distance is converted with current-culture formatting and
                        // an empty text for null, so the separator may differ from the XML file's
                        // ".".
                        ObsId += ((SECOBS)obj).OBS_Distance.ToString();
                    }
                    WinCan3DMessageSend("ObsDist-Changed", ObsId);
                }
                else if (obj.GetType() == typeof(NODOBS))
                {
                    
                }
            }
        }

        /// <summary>
        /// Das 츛erge꼗derte Object an 3D weiterleiten
        /// </summary>
        /// <param name="obj"></param>
        public static void ChangeObject(EntityObject obj)
        {
            if (m_cWinCan3D != null)
            {
                // Only SECTION objects are rebuilt. CreateWinCan3dW3D regenerates the main
                // inspection's XML, and that file's path is sent as the changed object.
                if (obj.GetType() == typeof(SECTION))
                {
                    string wc3dFilePath = CreateWinCan3dW3D((SECTION)obj);
                    string ObsId = ((SECTION) obj).OBJ_PK.ToString() + ";";
                    ObsId += ";";
                    WinCan3DMessageSend("SetChangedObject", wc3dFilePath);
                }
                else if (obj.GetType() == typeof(NODE))
                {
                    
                }
            }
        }

        /// <summary>
        /// Update 3D View
        /// </summary>
        /// <param name="obj"></param>
        public static void Refresh(EntityObject obj)
        {
            // Sends "SetChangedObject" with an empty parameter. The viewer gets no file path with
            // this call.
            if (m_cWinCan3D != null)
            {
                WinCan3DMessageSend("SetChangedObject", "");
            }
        }

        /// <summary>
        /// Erstellt die WC3D Datei f꼕 WinCan3D
        /// </summary>
        /// <param name="secID"></param>
        private static string CreateWC3DXmlFile(SECTION secID)
        {
            string WC3DFilePath = string.Empty;
            try
            {
                WC3DFilePath = CreateWinCan3dW3D(secID);
            }
            catch (Exception ex)
            {
                On3dError(new WC3DEventArgs(ex));
            }

            return WC3DFilePath;
        }

        private static void On3dError(WC3DEventArgs wc3DEventArgs)
        {
        }

        /// <summary>
        /// True when any SECTION of the current project has this OBJ_PK. Branch export calls it
        /// before looking for a child inspection.
        /// </summary>
        private static bool SatExists(Guid mpS_ID)
        {
            bool ret = false;
            SECTION satSEC = TORLATIX.WinCan.WCProject.CurrentProject
                                  .ThisProject.SECTION.FirstOrDefault(x => x.OBJ_PK == mpS_ID);
            if (satSEC != null)
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Stopps the current 3D-View
        /// </summary>
        public static void Stop3D()
        {
            try
            {
                bool isrefresh = false;
                m_sCurrentFile = "";
                m_sCurrentMapName = "";
                m_sCurrentMainSIID = "";
                m_sCurrentSIID = "";
                m_sCurrentSOID = "";
            }
            catch (Exception ex)
            {
                On3dError(new WC3DEventArgs(ex));
            }
        }

        public static void Update3D()
        {
            try
            {
                // The current section and inspection come from the project's selection. A missing
                // selection throws further down and is handled by the outer catch.
                SECTION sectionID = (SECTION) TORLATIX.WinCan.WCProject.CurrentProject.GetCurrentObject(typeof (SECTION), false);
                SECINSP sInsp = (SECINSP)TORLATIX.WinCan.WCProject.CurrentProject.GetCurrentObject(typeof(SECINSP), false);
                // The main inspection is the section's inspection with the lowest INS_SortOrder.
                // Its PK and map name drive the shortcut checks below.
                SECINSP mainInsp = GetMainInspection(sectionID);
                // If the selected inspection is the main one of the section already loaded, or the
                // viewer already shows the same map file, only the position is sent and no file is rebuilt.
                if (sInsp == mainInsp && mainInsp.INS_PK.ToString() == m_sCurrentMainSIID)
                {
                    SetCurrentPosition(sInsp);
                    return;
                }
                else if (!string.IsNullOrEmpty(m_sCurrentMapName) && m_sCurrentMapName == GetInspMapName(mainInsp))
                {
                    //Werte nur setzen, wenn das gleiche File im 3D-View offen ist
                    SetCurrentPosition(sInsp);
                    return;
                }
                else
                {
                    //Open a new W3D-File
                    bool isrefresh = false;

                    // Stop3D must run before the file is built. CreateWinCan3dXML then stores the
                    // new main id in m_sCurrentMainSIID, which a later Stop3D call would wipe
                    // again.
                    Stop3D();

                    isrefresh = false;
                    string WC3DFilePath = CreateWinCan3dW3D(sectionID);
                    // An empty path means the build failed, and the viewer is left as it was.
                    if (!string.IsNullOrEmpty(WC3DFilePath))
                    {
                        // viewerMode false adds the "e|" flag to the startup argument.
                        InitAndLoadOrRefresh(WC3DFilePath, sectionID, false, m_bStartWithAcceleration);
                        SetCurrentPosition(sInsp);
                    }
                }
            }
            catch (Exception ex)
            {
                On3dError(new WC3DEventArgs(ex));
            }
        }

        /// <summary>
        /// Positions the viewer on an inspection. The default position is the smallest
        /// OBS_Distance.
        /// </summary>
        public static void SetCurrentPosition(SECINSP secInsp)
        {
            try
            {
                double dist = GetMinObsPos(secInsp);
                if (InspectionDownstream(secInsp))
                {
                    // For direction-1 inspections, the first observation by OBS_DistanceToGo is
                    // used. LINQ sorts null keys first, so a leading observation without
                    // DistanceToGo keeps the minimum distance.
                    SECOBS currObstacle = secInsp.SECOBS.OrderBy(x => x.OBS_DistanceToGo).FirstOrDefault();
                    if (currObstacle != null)
                    {
                        if (currObstacle.OBS_DistanceToGo.HasValue)
                            dist = (double)currObstacle.OBS_DistanceToGo.Value;
                    }
                }
                // The id is sent in the same braced upper-case GUID form that
                // ExportPipeAndItsChildrenToXML writes as SectionFileID.
                Wc3dSetInspAndDistM("{" + secInsp.INS_PK.ToString().ToUpper() + "}", dist);
            }
            catch (Exception ex)
            {
                On3dError(new WC3DEventArgs(ex));
            }
        }

        /// <summary>
        /// Erzeugt die W3D-Datei der aktuellen Leitung neu und aktualisiert die 3D-Ansicht
        /// </summary>
        private static void Rebuild()
        {
            try
            {
                bool isrefresh = false;
                SECTION sectionID = (SECTION)TORLATIX.WinCan.WCProject.CurrentProject.GetCurrentObject(typeof(SECTION), false);
                SECINSP sInsp = (SECINSP)TORLATIX.WinCan.WCProject.CurrentProject.GetCurrentObject(typeof(SECINSP), false);

                string WC3DFilePath = CreateWinCan3dW3D(sectionID);
                if (!string.IsNullOrEmpty(WC3DFilePath))
                {
                    m_bAllowSetPosition = false;
                    Refresh3D(WC3DFilePath, sectionID);
                    SetCurrentPosition(sInsp);
                }
            }
            catch (Exception ex)
            {
                On3dError(new WC3DEventArgs(ex));
            }

        }

        /// <summary>
        /// Erzeugt WinCan3D-XML-Dateien f체r alle Haltungen einer Haltung
        /// und zus채tzlich f체r alle Untergeordneten Haltungen (rekursiv
        /// </summary>
        /// <returns></returns>
        private static void CreateAllWinCan3dXML()
        {
            CreateAllWinCan3dXML(null);
        }

        /// <summary>
        /// Erzeugt WinCan3D-XML-Dateien f체r alle Haltungen einer Haltung
        /// und zus채tzlich f체r alle Untergeordneten Haltungen (rekursiv
        /// </summary>
        /// <returns></returns>
        private static void CreateAllWinCan3dXML(SECTION secID)
        {
            try
            {
                foreach (SECINSP sIns in secID.SECINSP)
                {
                    CreateWinCan3dXML(sIns, false);
                }
            }
            catch (Exception ex)
            {
                On3dError(new WC3DEventArgs(ex));
            }
        }

        /// <summary>
        /// Same as the two-argument form with showErrors set to true.
        /// </summary>
        private static string CreateWinCan3dW3D(SECTION secID)
        {
            return CreateWinCan3dW3D(secID, true);
        }

        /// <summary>
        /// Returns the path of the generated model file for the section's main inspection, or an
        /// empty string when anything throws.
        /// </summary>
        private static string CreateWinCan3dW3D(SECTION secID, bool showErrors)
        {
            string W3DPathAndFile = string.Empty;
            try
            {
                string mapName = string.Empty;
                string standard = string.Empty;
                string displayName = string.Empty;
                string W3DDirPath = string.Empty;

                SECINSP mainInsp = GetMainInspection(secID);

                mapName = GetInspMapName(mainInsp);

                displayName = mainInsp.Display;

                // Creates the "3DView" folder under the project path if it is missing; the XML
                // files are written into it.
                W3DDirPath = TORLATIX.WinCan.WCProject.CurrentProject.ProjectPath + "\\3DView\\";
                if (!Directory.Exists(W3DDirPath))
                {
                    Directory.CreateDirectory(W3DDirPath);
                }

                if (string.IsNullOrEmpty(standard) || !File.Exists(mapName))
                {
                    // The returned path is the XML file that CreateWinCan3dXML wrote for the main
                    // inspection.
                    W3DPathAndFile = CreateWinCan3dXML(mainInsp, showErrors);
                }
                else
                {
                    string filename = Path.GetFileNameWithoutExtension(mapName);
                    var relativeFileName =
                        filename + " - " + displayName.Where(x => !Path.GetInvalidFileNameChars().Contains(x)).ToArray();


                    string finalFilePath = W3DDirPath + "\\" + relativeFileName + ".w3d";

                    if (File.Exists(finalFilePath))
                    {
                        DeleteLineFromFile(finalFilePath, "<SecondaryVideoFile>");
                    }

                    W3DPathAndFile = finalFilePath;

                    CreateWinCan3dXML(mainInsp, false);
                }
            }
            catch (Exception ex)
            {
                On3dError(new WC3DEventArgs(ex));
            }

            return W3DPathAndFile;
        }

        /// <summary>
        /// Erzeugt eine XML-Datei im WinCan3D-Format
        /// </summary>
        /// <param name="sInspID"></param>
        /// <returns></returns>
        private static string CreateWinCan3dXML(SECINSP sInspID)
        {
            return CreateWinCan3dXML(sInspID, true);
        }

        /// <summary>
        /// Erzeugt eine XML-Datei im WinCan3D-Format
        /// </summary>
        /// <param name="sInspID"></param>
        /// <returns></returns>
        private static string CreateWinCan3dXML(SECINSP sInspID, bool showErrors)
        {
            string filename2 = string.Empty;
            try
            {
                m_sErrSect = "";
                string strDocPath = string.Empty;
                string strStandard = string.Empty;
                string strProjectLang = string.Empty;
                string sXmlDir = TORLATIX.WinCan.WCProject.CurrentProject.ProjectPath + "\\3DView\\";

                // m_sCurrentMainSIID is taken from this main inspection, even when sInspID is a
                // different inspection of the same section.
                SECINSP oInsp = GetMainInspection(sInspID.SECTION);
                if (oInsp.INS_Catalog_REF.HasValue)
                {
                    var cat = TORLATIX.WinCan.Common.Application.Environment.CatalogDatabase.FindCatalogByPK(oInsp.INS_Catalog_REF.Value);
                    if (cat != null)
                    {
                        strStandard = cat.Standard;
                    }
                }

                // alle Projekt-Werte holen, damit 3D nicht auf sql zugreifen mu脽
                strDocPath = TORLATIX.WinCan.WCProject.CurrentProject.ThisProject.PRJ_Date.Value.ToString("dd.MM.yy");
                
                sXmlDir = TORLATIX.WinCan.WCProject.CurrentProject.ProjectPath + "\\3DView\\";
                strProjectLang = TORLATIX.WinCan.WCProject.CurrentProject.ThisProject.PRJ_Language;
                m_sCurrentMainSIID = oInsp.INS_PK.ToString();

                if (!Directory.Exists(sXmlDir))
                {
                    Directory.CreateDirectory(sXmlDir);
                }

                if (!string.IsNullOrEmpty(m_sCurrentMainSIID))
                {
                    // The file name is the inspection PK as an upper-case GUID in braces.
                    // FileMode.Create truncates an existing file of that name.
                    string xMLFileName = Path.Combine(sXmlDir, "{" + sInspID.INS_PK.ToString().ToUpper() + "}" + ".xml");
                    filename2 = xMLFileName;

                    // A previous stream is only closed here when it is no longer writable. The new
                    // stream then replaces the field.
                    if (m_oStream != null && !m_oStream.CanWrite)
                        m_oStream.Close();
                    m_oStream = File.Open(xMLFileName, FileMode.Create, FileAccess.Write);
                    

                    string versionInfo = string.Empty;
                    versionInfo = TORLATIX.WinCan.Common.Application.Version;

                    // Passing the declaration text through WriteTagStart produces the line "<?xml
                    // version=\"1.0\" encoding=\"utf-8\"?>", because that helper only adds the
                    // angle brackets.
                    WriteTagStart("?xml version=\"1.0\" encoding=\"utf-8\"?");
                    WriteTagStart("Project");
                    WriteTagStart("ProjectDef");

                    WriteTagStartEnd("FileID", TORLATIX.WinCan.WCProject.CurrentProject.ThisProject.PRJ_Key);
                    WriteTagStartEnd("DocLang", strProjectLang);
                    WriteTagStartEnd("Standard", strStandard);
                    WriteTagStartEnd("Version", versionInfo);
                    // Version3D is the file version of the x64 interop DLL when that file exists;
                    // otherwise the fixed version string is written.
                    if (File.Exists(Path.Combine(TORLATIX.WinCan.Common.Application.Environment.ProgramRoot, "x64",
                                                 "TORLATIX.WinCanVXtoWinCan3D.dll")))
                    {
                        WriteTagStartEnd("Version3D",
                                         FileVersionInfo.GetVersionInfo(Path.Combine(TORLATIX.WinCan.Common.Application.Environment.ProgramRoot,
                                                                                     "x64",
                                                                                     "TORLATIX.WinCanVXtoWinCan3D.dll")).
                                             FileVersion);
                    }
                    else
                    {
                        WriteTagStartEnd("Version3D", "3.00.000");
                    }
                    WriteTagStartEnd("ConvertDate", strDocPath);
                    WriteTagStartEnd("ConvertTime",
                                     DateTime.Now.ToString("dd.MM.yy"));
                    WriteTagStartEnd("MetricUnit", m_MeasureUnit);

                    WriteTagEnd("ProjectDef");

                    WriteTagStart("SectionSet");
                    // Everything the recursive export writes, including nested child pipes, ends
                    // up between these SectionSet tags.
                    ExportPipeAndItsChildrenToXML(sInspID);

                    WriteTagEnd("SectionSet");

                    WriteTagEnd("Project");
                }


            }
            catch (Exception ex)
            {
                On3dError(new WC3DEventArgs(ex));
            }

            // The stream is closed whether or not an exception was caught. Because each write
            // helper catches its own errors, a partly written file can still be returned as a
            // valid path.
            if (m_oStream != null)
                m_oStream.Close();

            return filename2;
        }

        /// <summary>
        /// Die Objekte eines Rohrst伸kes (incl. Lateralen) in die XML writen
        /// </summary>
        /// <param name="sInspID">Das Rohrst伸ck</param>
        private static void ExportPipeAndItsChildrenToXML(SECINSP sInspID)
        {
            // The root pipe starts at position 0 with angle 90 and clock position 9, supplied
            // through the chained overloads.
            ExportPipeAndItsChildrenToXML(sInspID, 0);
        }

        /// <summary>
        /// Die Objekte eines Rohrst伸kes (incl. Lateralen) in die XML writen
        /// </summary>
        /// <param name="sInspID">Das Rohrst伸ck</param>
        /// <param name="distM">Die Startposition im 3D-Modell</param>
        private static void ExportPipeAndItsChildrenToXML(SECINSP sInspID, double distM)
        {
            ExportPipeAndItsChildrenToXML(sInspID, distM, 90);
        }

        /// <summary>
        /// Die Objekte eines Rohrst伸kes (incl. Lateralen) in die XML writen
        /// </summary>
        /// <param name="sInspID">Das Rohrst伸ck</param>
        /// <param name="distM">Die Startposition im 3D-Modell</param>
        /// <param name="angleDeg">Der Winkel im 3D-Modell</param>
        private static void ExportPipeAndItsChildrenToXML(SECINSP sInspID, double distM, double angleDeg)
        {
            ExportPipeAndItsChildrenToXML(sInspID, distM, angleDeg, 9);
        }

        /// <summary>
        /// Die Objekte eines Rohrst伸kes (incl. Lateralen) in die XML writen
        /// </summary>
        /// <param name="sInspID">Das Rohrst伸ck</param>
        /// <param name="distM">Die Startposition im 3D-Modell</param>
        /// <param name="angleDeg">Der Winkel im 3D-Modell</param>
        /// <param name="clockH">Clock H</param>
        private static void ExportPipeAndItsChildrenToXML(SECINSP sInspID, double distM, double angleDeg, double clockH)
        {
            double sectionwithm = 0;
            double length = 0;

            double minPipeDist = 0;
            double maxPipeDist = 0;

            string parentPipeName = string.Empty;

            int secDirection = 0;

            double pipeDiaM = 0;

            // Without observations, both limits stay 0. The length is then 0, which records an
            // entry in m_sErrSect.
            if (sInspID.SECOBS != null && sInspID.SECOBS.Count > 0)
            {
                minPipeDist = (double)sInspID.SECOBS.Min(x => x.OBS_Distance);
                maxPipeDist = (double)sInspID.SECOBS.Max(x => x.OBS_Distance);
            }

            SECTION mainSection = sInspID.SECTION;
            // The loop writes section header data once, for sInspID only, and min and max
            // distances also come from sInspID.
            foreach (SECINSP oInsp in new[] { sInspID })
            {
                parentPipeName = oInsp.INS_Key;
                pipeDiaM = 0;

                // The diameter comes from OBJ_Size1 and falls back to OBJ_Size2 only when the
                // first is missing or zero.
                if (pipeDiaM == 0 && oInsp.SECTION.OBJ_Size1.HasValue)
                {
                    pipeDiaM = (double)oInsp.SECTION.OBJ_Size1.Value;
                }

                if (pipeDiaM == 0 && oInsp.SECTION.OBJ_Size2.HasValue)
                {
                    pipeDiaM = (double)oInsp.SECTION.OBJ_Size2.Value;
                }
                // Einheit in metrisch umwandeln:
                if (m_MeasureUnit == "ft")
                {
                    // When the unit is "ft", the size is multiplied by 25.4, which treats it as
                    // inches converted to millimetres. The division by 1000 then gives metres, so
                    // 8 becomes 0.203.
                    pipeDiaM = pipeDiaM * 25.4d;
                }
                // in Meter umwandeln !!  (angezeigte Wert / 1000)
                sectionwithm = Math.Round(pipeDiaM / 1000, 3);

                // Worked example: observations at 2.0 and 47.5 give a length of 45.5.
                length = maxPipeDist - minPipeDist;

                // Testen ob alle Daten vorhanden sind !
                if (sectionwithm < 0 || length <= 0 || !oInsp.INS_InspectionDir.HasValue)
                {
                    if (!string.IsNullOrEmpty(m_sErrSect))
                    {
                        m_sErrSect += "\n"; ;
                    }
                    m_sErrSect += "Section-SortOrder = " + mainSection.OBJ_SortOrder + "; -- Inspection = " + parentPipeName + "\n"; ;
                }

                // DirectionFlagRev is 1 by default and -1 for inspections with direction 1.
                secDirection = 1;
                if (oInsp.INS_InspectionDir != null && InspectionDownstream(oInsp))
                {
                    secDirection = -1;
                }

                // Manholes are looked up by the section's from-node and to-node references in the
                // project's node list. Either one is null when not found.
                NODE upstreamMH = mainSection.PROJECT.NODE.FirstOrDefault(x => x.OBJ_PK == mainSection.OBJ_FromNode_REF);
                NODE downstreamMH = mainSection.PROJECT.NODE.FirstOrDefault(x => x.OBJ_PK == mainSection.OBJ_ToNode_REF);


                // The tag named SectionWidthM receives the observed length, while the diameter in
                // metres goes to SectionAddInfo.
                WriteTagStartEnd("SectionWidthM", DecStr(length));

                WriteTagStartEnd("SectionStartM", DecStr(distM));

                // For direction-1 inspections, the position is the start offset plus the minimum
                // distance; otherwise it is the minimum distance alone.
                if (InspectionDownstream(oInsp))
                {
                    WriteTagStartEnd("SectionPosM", DecStr(distM + minPipeDist));
                }
                else
                {
                    WriteTagStartEnd("SectionPosM", DecStr(minPipeDist));
                }

                WriteTagStartEnd("SectionAngleDeg", DecStr(angleDeg));
                WriteTagStartEnd("SectionClkH", DecStr(clockH));
                WriteTagStartEnd("SectionAddInfo", DecStr(sectionwithm));
                // Braced upper-case GUID, the same form SetCurrentPosition sends, so the viewer
                // can match the file to position messages.
                WriteTagStartEnd("SectionFileID", "{" + oInsp.INS_PK.ToString().ToUpper() + "}");
                WriteTagStartEnd("DirectionFlagRev", secDirection.ToString());
                string SOrder = string.Empty;
                if (mainSection.OBJ_SortOrder.HasValue)
                {
                    SOrder = mainSection.OBJ_SortOrder.ToString().Trim();
                }
                WriteTagStartEnd("SObjID", SOrder);
                SOrder = string.Empty;
                if (mainSection.OBJ_Key != null)
                {
                    SOrder = mainSection.OBJ_Key.Trim();
                }
                WriteTagStartEnd("SobjKey", SOrder);

                SOrder = string.Empty;

                if (oInsp.INS_SortOrder.HasValue)
                {
                    SOrder = oInsp.INS_SortOrder.ToString().Trim();
                }
                WriteTagStartEnd("InspID", SOrder);
                SOrder = string.Empty;
                if (oInsp.Display != null)
                {
                    SOrder = oInsp.Display.ToString().Trim();
                }
                WriteTagStartEnd("InspKey", SOrder);

                WriteTagStartEnd("MaterialFileID", "");
                WriteTagStartEnd("DefaultPicFileID", "");
                WriteTagStartEnd("JointFileID", "");
                if (mainSection.OBJ_Declination.HasValue)
                {
                    WriteTagStartEnd("Declination", DecStr((double)mainSection.OBJ_Declination.Value));
                }
                else
                {
                    // A section without declination gets a self-closing Declination tag instead of
                    // an empty value.
                    WriteTagStartEnd("Declination", "", true);
                }

                try
                {
                    // With flow direction 1 the upstream node is written as the entering manhole
                    // and the downstream node as the leaving one. Each call is guarded by a null
                    // check on the node it writes.
                    if (mainSection.OBJ_FlowDir != null && mainSection.OBJ_FlowDir == 1)
                    {
                        // Knoten die in der Flie歜ichtung einlaufen
                        if (upstreamMH != null)
                        {
                            WriteMHInfo(upstreamMH, false, null);
                        }

                        // Knoten die in der Flie歜ichtung auslaufen
                        if (downstreamMH != null)
                        {
                            WriteMHInfo(downstreamMH, true, oInsp.SECTION);
                        }
                    }
                    else
                    {
                        // Knoten die gegen der Flie歜ichtung auslaufen
                        if (upstreamMH != null)
                        {
                            // The upstream node gets the DownStreamM prefix but no section here,
                            // so WriteMHInfo writes no entering-shape tag for it.
                            WriteMHInfo(upstreamMH, true, null);
                        }
                        if (downstreamMH != null)
                        {
                            WriteMHInfo(downstreamMH, false, oInsp.SECTION);
                        }
                    }
                }
                catch (Exception ex)
                {
                    On3dError(new WC3DEventArgs(ex));
                }
            }

            // Obstacles
            try
            {
                if (InspectionDownstream(sInspID))
                {
                    WriteTagStart("ObsSet");
                    // Observations are ordered by OBS_DistanceToGo for direction-1 inspections and
                    // by OBS_Distance in the other branch.
                    foreach (SECOBS oObs in sInspID.SECOBS.OrderBy(x => x.OBS_DistanceToGo))
                    {
                        WriteTagStart("Obs");

                        // Observations without an OpCode still produce an Obs element with empty
                        // fields, so the element count always equals the observation count.
                        if (oObs.OBS_OpCode != null)
                        {
                            // Mirrored distance: with a maximum of 50 and an observation at 12,
                            // Dist is "38.000" while DistKM keeps "12.000".
                            WriteTagStartEnd("Dist", DecStr(maxPipeDist - Convert.ToDouble(oObs.OBS_Distance)));
                            WriteTagStartEnd("DistKM", DecStr(Convert.ToDouble(oObs.OBS_Distance)));
                            WriteTagStartEnd("Code", oObs.OBS_OpCode);
                            WriteTagStartEnd("Text", oObs.OBS_Observation);
                            WriteTagStartEnd("Memo", oObs.OBS_Memo);
                        }
                        else
                        {
                            WriteTagStartEnd("Dist", "");
                            WriteTagStartEnd("DistKM", "");
                            WriteTagStartEnd("Code", "");
                            WriteTagStartEnd("Text", "");
                            WriteTagStartEnd("Memo", "");
                        }

                        // The same fixed flag value is written for every observation.
                        WriteTagStartEnd("TypeFlagsOK", Int32.Parse("0114", NumberStyles.HexNumber).ToString());

                        string strMM_Image = string.Empty;
                        string strMM_Movie = string.Empty;

                        // The image reference is the first multimedia entry of type "IPICTURE" and
                        // the movie the first of type "ISTREAM". Each stays empty when none
                        // exists.
                        if (oObs.SECOBSMM != null && oObs.SECOBSMM.FirstOrDefault(x => x.OMM_Type == "IPICTURE") != null)
                        {
                            strMM_Image = oObs.SECOBSMM.FirstOrDefault(x => x.OMM_Type == "IPICTURE").OMM_FileName;
                        }
                        if (oObs.SECOBSMM != null && oObs.SECOBSMM.FirstOrDefault(x => x.OMM_Type == "ISTREAM") != null)
                        {
                            strMM_Movie = oObs.SECOBSMM.FirstOrDefault(x => x.OMM_Type == "ISTREAM").OMM_FileName;
                        }

                        WriteTagStartEnd("MMFileRef", strMM_Image);
                        WriteTagStartEnd("MMFileMovie", strMM_Movie);
                        WriteTagEnd("Obs");
                    }
                    WriteTagEnd("ObsSet");
                }
                else
                {
                    WriteTagStart("ObsSet");
                    foreach (SECOBS oObs in sInspID.SECOBS.OrderBy(x => x.OBS_Distance))
                    {
                        WriteTagStart("Obs");

                        if (oObs.OBS_OpCode != null)
                        {
                            // Relative distance: with a minimum of 2 and an observation at 12,
                            // Dist is "10.000".
                            WriteTagStartEnd("Dist", DecStr(Convert.ToDouble(oObs.OBS_Distance) - minPipeDist));
                            WriteTagStartEnd("DistKM", DecStr(Convert.ToDouble(oObs.OBS_Distance)));
                            WriteTagStartEnd("Code", oObs.OBS_OpCode.ToString());
                            WriteTagStartEnd("Text", oObs.OBS_Observation);
                            WriteTagStartEnd("Memo", oObs.OBS_Memo);
                        }
                        else
                        {
                            WriteTagStartEnd("Dist", "");
                            WriteTagStartEnd("DistKM", "");
                            WriteTagStartEnd("Code", "");
                            WriteTagStartEnd("Text", "");
                            WriteTagStartEnd("Memo", "");
                        }

                        WriteTagStartEnd("TypeFlagsOK", Int32.Parse("0114", NumberStyles.HexNumber).ToString());

                        string strMM_Image = string.Empty;
                        string strMM_Movie = string.Empty;

                        if (oObs.SECOBSMM != null && oObs.SECOBSMM.FirstOrDefault(x => x.OMM_Type == "IPICTURE") != null)
                        {
                            strMM_Image = oObs.SECOBSMM.FirstOrDefault(x => x.OMM_Type == "IPICTURE").OMM_FileName;
                        }
                        if (oObs.SECOBSMM != null && oObs.SECOBSMM.FirstOrDefault(x => x.OMM_Type == "ISTREAM") != null)
                        {
                            strMM_Movie = oObs.SECOBSMM.FirstOrDefault(x => x.OMM_Type == "ISTREAM").OMM_FileName;
                        }

                        WriteTagStartEnd("MMFileRef", strMM_Image);
                        WriteTagStartEnd("MMFileMovie", strMM_Movie);
                        WriteTagEnd("Obs");
                    }
                    WriteTagEnd("ObsSet");
                }
            }
            catch (Exception ex)
            {
                On3dError(new WC3DEventArgs(ex));
            }

            // Lateral
            try
            {
                if (InspectionDownstream(sInspID))
                {
                    WriteTagStart("LatSet");
                    // Laterals are observations whose OBS_CodeTypeFlags is neither 8 nor 16; those
                    // two values are exported as branches below. Only entries with a positive
                    // joint angle are written.
                    var obsList = sInspID.SECOBS.ToList().FindAll(x => x.OBS_CodeTypeFlags != 8 && x.OBS_CodeTypeFlags != 16);
                    foreach (SECOBS oObs in obsList.OrderBy(x => x.OBS_DistanceToGo))
                    {
                        if (oObs.OBS_JointAngle != null && oObs.OBS_JointAngle > 0)
                        {
                            WriteTagStart("LatProp");

                            // OBS_Distance.Value throws for a lateral without a distance, which
                            // ends the whole LatSet through the catch below.
                            WriteTagStartEnd("Dist", DecStr(maxPipeDist - Convert.ToDouble((double)oObs.OBS_Distance.Value)));
                            WriteTagStartEnd("DistKM", DecStr(Convert.ToDouble((double)oObs.OBS_Distance.Value)));
                            WriteTagStartEnd("Angle", DecStr((double)oObs.OBS_JointAngle));

                            // A missing clock position is written as the literal text "invalid".
                            if (oObs.OBS_BendClkH == null)
                                WriteTagStartEnd("ClkH", "invalid");
                            else
                                WriteTagStartEnd("ClkH", DecStr(Convert.ToDouble(oObs.OBS_BendClkH)));

                            WriteTagEnd("LatProp");
                        }
                    }
                    WriteTagEnd("LatSet");
                }
                else
                {
                    WriteTagStart("LatSet");
                    var obsList = sInspID.SECOBS.ToList().FindAll(x => x.OBS_CodeTypeFlags != 8 && x.OBS_CodeTypeFlags != 16);
                    foreach (SECOBS oObs in obsList.OrderBy(x => x.OBS_Distance))
                    {
                        if (oObs.OBS_JointAngle != null && oObs.OBS_JointAngle > 0)
                        {
                            WriteTagStart("LatProp");

                            WriteTagStartEnd("Dist", DecStr((double)oObs.OBS_Distance - minPipeDist));
                            WriteTagStartEnd("DistKM", DecStr((double)oObs.OBS_Distance));
                            WriteTagStartEnd("Angle", DecStr((double)oObs.OBS_JointAngle));
                            if (oObs.OBS_BendClkH == null)
                                WriteTagStartEnd("ClkH", "invalid");
                            else
                                WriteTagStartEnd("ClkH", DecStr((double)oObs.OBS_BendClkH));

                            WriteTagEnd("LatProp");
                        }
                    }
                    WriteTagEnd("LatSet");
                }
            }
            catch (Exception ex)
            {
                On3dError(new WC3DEventArgs(ex));
            }

            // Branches
            try
            {
                if (InspectionDownstream(sInspID))
                {
                    WriteTagStart("BranchSet");
                    // A branch needs flag 8 or 16, a positive joint angle, a positive clock
                    // position and a lateral section reference; observations failing any of these
                    // are skipped.
                    var obsList = sInspID.SECOBS.ToList().FindAll(x => x.OBS_CodeTypeFlags == 8 || x.OBS_CodeTypeFlags == 16);
                    foreach (SECOBS oObs in obsList.OrderBy(x => x.OBS_DistanceToGo))
                    {
                        if (oObs.OBS_JointAngle != null && oObs.OBS_JointAngle > 0 && oObs.OBS_BendClkH != null && Convert.ToDouble(oObs.OBS_BendClkH) > 0)
                        {
                            if (oObs.OBS_LateralSection_REF.HasValue)
                            {
                                WriteTagStart("Branch");
                                double jointAngle = Convert.ToDouble(oObs.OBS_JointAngle);
                                // Angles above 90 are folded back, so 135 is written as 45.
                                if (jointAngle > 90)
                                {
                                    jointAngle = 180 - jointAngle;
                                }

                                if (SatExists(oObs.OBS_LateralSection_REF.Value))
                                {
                                    // The child inspection is matched by the parent's INS_Key,
                                    // which is the key of sInspID.
                                    SECINSP sCxInsp = GetInspByName(oObs.OBS_LateralSection_REF.Value, parentPipeName);
                                    if (sCxInsp != null)
                                    {
                                        // For direction-1 pipes, the child's start is mirrored
                                        // against the maximum distance and its clock position goes
                                        // through MirrorClockH; the upstream branch passes both
                                        // unchanged.
                                        ExportPipeAndItsChildrenToXML(sCxInsp, maxPipeDist - Convert.ToDouble(oObs.OBS_Distance), jointAngle, MirrorClockH(Convert.ToDouble(oObs.OBS_BendClkH)));
                                    }
                                    else
                                    {
                                        // When no matching child inspection exists, a placeholder
                                        // pipe with this pipe's diameter is written at the same
                                        // position.
                                        ExportDummyChild(sectionwithm, maxPipeDist - Convert.ToDouble(oObs.OBS_Distance), jointAngle, MirrorClockH(Convert.ToDouble(oObs.OBS_BendClkH)));
                                    }
                                }
                                else
                                {
                                    ExportDummyChild(sectionwithm, maxPipeDist - Convert.ToDouble(oObs.OBS_Distance), jointAngle, MirrorClockH(Convert.ToDouble(oObs.OBS_BendClkH)));
                                }
                                WriteTagEnd("Branch");
                            }
                        }
                    }
                    WriteTagEnd("BranchSet");
                }
                else
                {
                    WriteTagStart("BranchSet");
                    var obsList = sInspID.SECOBS.ToList().FindAll(x => x.OBS_CodeTypeFlags == 8 || x.OBS_CodeTypeFlags == 16);
                    foreach (SECOBS oObs in obsList.OrderBy(x => x.OBS_Distance))
                    {
                        if (oObs.OBS_JointAngle != null && oObs.OBS_JointAngle > 0 && oObs.OBS_BendClkH != null && Convert.ToDouble(oObs.OBS_BendClkH) > 0)
                        {
                            if (oObs.OBS_LateralSection_REF.HasValue)
                            {
                                WriteTagStart("Branch");
                                double jointAngle = Convert.ToDouble(oObs.OBS_JointAngle);
                                if (jointAngle > 90)
                                {
                                    jointAngle = 180 - jointAngle;
                                }

                                if (SatExists(oObs.OBS_LateralSection_REF.Value))
                                {
                                    SECINSP sCxInsp = GetInspByName(oObs.OBS_LateralSection_REF.Value, parentPipeName);
                                    if (sCxInsp != null)
                                    {
                                        // Upstream recursion uses the relative distance and the
                                        // raw clock position.
                                        ExportPipeAndItsChildrenToXML(sCxInsp, Convert.ToDouble(oObs.OBS_Distance) - minPipeDist, jointAngle, Convert.ToDouble(oObs.OBS_BendClkH));
                                    }
                                    else
                                    {
                                        ExportDummyChild(sectionwithm, Convert.ToDouble(oObs.OBS_Distance) - minPipeDist, jointAngle, Convert.ToDouble(oObs.OBS_BendClkH));
                                    }
                                }
                                else
                                {
                                    ExportDummyChild(sectionwithm, Convert.ToDouble(oObs.OBS_Distance) - minPipeDist, jointAngle, Convert.ToDouble(oObs.OBS_BendClkH));
                                }
                                WriteTagEnd("Branch");
                            }
                        }
                    }
                    WriteTagEnd("BranchSet");
                }
            }
            catch (Exception ex)
            {
                On3dError(new WC3DEventArgs(ex));
            }

        }

        /// <summary>
        /// Export man holes. For writing top west, top east and so on see following doc: doc_port_xml_file_object_format_3d_version_2.doc
        /// </summary>
        /// <param name="curNode"></param>
        /// <param name="isDownstreamMH"></param>
        /// <param name="sectionID"></param>
        private static void WriteMHInfo(NODE curNode, bool isDownstreamMH, SECTION sectionID)
        {
            try
            {
                string mhDirection = string.Empty;
                string nodeName = string.Empty;
                string nodeType = string.Empty;
                string nodeBottom = string.Empty;
                double nodeDepth = 0, nodeTopHeightM = 0;
                double nodeWestTop = 0d, nodeSize1M = 0, nodeEastTop = 0d;
                double nodeheightM = 0, nodeWestBottom = 0d, nodeEastBottom = 0d, nodeSize2M = 0;
                double nodeDropShapeM = 0;
                bool curNodeHasEntry = false;

                mhDirection = isDownstreamMH ? "DownStreamM" : "UpStreamM";

                if (curNode != null)
                {
                    nodeName = "{" + curNode.OBJ_PK.ToString().ToUpper() + "}";
                    WriteTagStartEnd(mhDirection + "SectionID", curNode.OBJ_Key);

                    nodeDepth = !curNode.OBJ_DepthToInvert.HasValue ? 0 : (double)curNode.OBJ_DepthToInvert.Value;

                    if (curNode.NODPART != null)
                    {
                        var mhTop = curNode.NODPART.FirstOrDefault(x => x.NOP_Type == "rimghi");
                        if (mhTop != null)
                        {
                            nodeType = mhTop.NOP_Shape.ToString().ToUpper();
                            nodeTopHeightM = !mhTop.NOP_Height.HasValue ? 0 : (double)mhTop.NOP_Height.Value;
                            nodeWestTop = !mhTop.NOP_Size2.HasValue ? 0 : (double)mhTop.NOP_Size2.Value;
                            nodeEastTop = !mhTop.NOP_Size1.HasValue ? 0 : (double)mhTop.NOP_Size1.Value;
                            nodeSize1M = !mhTop.NOP_Size1.HasValue ? 0 : (double)mhTop.NOP_Size1.Value;
                        }
                        var mhBottom = curNode.NODPART.FirstOrDefault(x => x.NOP_Type == "chiusino");
                        if (mhBottom != null)
                        {
                            nodeBottom = mhBottom.NOP_Shape.ToString().ToUpper();
                            nodeheightM = !mhBottom.NOP_Height.HasValue ? 0 : (double)mhBottom.NOP_Height.Value;
                            nodeWestBottom = !mhBottom.NOP_Size2.HasValue ? 0 : (double)mhBottom.NOP_Size2.Value;
                            nodeEastBottom = !mhBottom.NOP_Size1.HasValue ? 0 : (double)mhBottom.NOP_Size1.Value;
                            nodeSize2M = !mhBottom.NOP_Size1.HasValue ? 0 : (double)mhBottom.NOP_Size1.Value;
                        }
                    }

                    // If either shape is undefined or empty, both top and bottom are written as
                    // CIRCLE.
                    if(nodeType == "UNDEFINED" || nodeBottom == "UNDEFINED"
                        || nodeType == "" || nodeBottom == "")
                    {
                        nodeType = "CIRCLE";
                        nodeBottom = "CIRCLE";
                    }

                    // Check for missing parameters
                    if (nodeheightM > 0)
                    {
                        nodeheightM = nodeheightM < nodeDepth ? nodeheightM : nodeDepth;
                    }
                    else
                    {
                        if (nodeTopHeightM <= 0)
                        {
                            nodeTopHeightM = 0;
                        }
                        nodeheightM = nodeDepth - nodeTopHeightM < 0 ? 0 : nodeDepth - nodeTopHeightM;
                    }

                    nodeTopHeightM = nodeDepth - nodeheightM;

                    // A positive top Size1 sets both top sides. Otherwise a missing side copies
                    // the other one.
                    if (nodeSize1M > 0)
                    {
                        nodeWestTop = nodeSize1M;
                        nodeEastTop = nodeSize1M;
                    }
                    else
                    {
                        if (nodeWestTop <= 0)
                        {
                            nodeWestTop = nodeEastTop > 0 ? nodeEastTop : 0;
                        }
                        if (nodeEastTop <= 0)
                        {
                            nodeEastTop = nodeWestTop > 0 ? nodeWestTop : 0;
                        }
                    }
                    if (nodeSize2M > 0)
                    {
                        nodeWestBottom = nodeSize2M;
                        nodeEastBottom = nodeSize2M;
                    }
                    else
                    {
                        if (nodeWestBottom <= 0)
                        {
                            nodeWestBottom = nodeEastBottom > 0 ? nodeEastBottom : 0;
                        }
                        if (nodeEastBottom <= 0)
                        {
                            nodeEastBottom = nodeWestBottom > 0 ? nodeWestBottom : 0;
                        }
                    }

                    // Missing top sizes take the west bottom size, and each top size is capped by
                    // its bottom size: top 1.2 with bottom 1.0 becomes 1.0.
                    if (nodeWestTop == 0)
                    {
                        nodeWestTop = nodeWestBottom;
                    }
                    if (nodeEastTop == 0)
                    {
                        nodeEastTop = nodeWestBottom;
                    }
                    if (nodeWestTop > nodeWestBottom)
                    {
                        nodeWestTop = nodeWestBottom;
                    }
                    if (nodeEastTop > nodeEastBottom)
                    {
                        nodeEastTop = nodeEastBottom;
                    }

                    WriteTagStartEnd(mhDirection + "Depth", DecStr(nodeDepth));
                    // The cover distance and the repetition count are fixed values, written the
                    // same for every manhole.
                    WriteTagStartEnd(mhDirection + "CoverDist", DecStr((double)0.5));

                    WriteTagStartEnd(mhDirection + "TopType", nodeType);
                    WriteTagStartEnd(mhDirection + "WestTop", DecStr(nodeWestTop));
                    WriteTagStartEnd(mhDirection + "EastTop", DecStr(nodeEastTop));

                    WriteTagStartEnd(mhDirection + "BottomType", nodeBottom);
                    // WestBottom carries the computed bottom height, EastBottom the west bottom
                    // size and LowerBottom the east bottom size.
                    WriteTagStartEnd(mhDirection + "WestBottom", DecStr(nodeheightM));
                    WriteTagStartEnd(mhDirection + "EastBottom", DecStr(nodeWestBottom));
                    WriteTagStartEnd(mhDirection + "LowerBottom", DecStr(nodeEastBottom));

                    WriteTagStartEnd(mhDirection + "BottomTransitionHeight", DecStr(0));  // hartkodet 0.0, da es keine u俊rer Elemente bei WinCan gibt

                    WriteTagStartEnd(mhDirection + "DescendingSideFaceID", "");
                    WriteTagStartEnd(mhDirection + "MultiFacesRepetitions", DecStr(3));

                    // Only the downstream manhole of a pipe that passes its section writes the
                    // entering-shape value. It is based on the NODENTRY record for that section.
                    if (isDownstreamMH && sectionID != null)
                    {
                        NODENTRY upstreamNodEntry = curNode.NODENTRY.FirstOrDefault(x => x.NOE_Section_REF == sectionID.OBJ_PK);
                        if (upstreamNodEntry != null)
                        {
                            nodeDropShapeM = !upstreamNodEntry.NOE_Drop.HasValue ? 0 : (double)upstreamNodEntry.NOE_Drop.Value;
                            if (nodeDropShapeM > nodeDepth)
                            {
                                nodeDropShapeM = nodeDepth;
                            }

                            // Since curNodeHasEntry is false here, the written value is depth
                            // minus drop: depth 3 and drop 0.5 give 2.5. A drop larger than the
                            // depth has already been clamped to it.
                            if (!curNodeHasEntry)
                            {
                                nodeDropShapeM = nodeDepth - nodeDropShapeM;
                            }
                        }

                        // Written even when no entry record matches; the value is then 0.
                        WriteTagStartEnd("DownStreamMEnteringShapeFaceID", DecStr(nodeDropShapeM));
                    }
                }
            }
            catch (Exception ex)
            {
                On3dError(new WC3DEventArgs(ex));
            }

        }

        /// <summary>
        /// These overloads fill in start 0, angle 90 and clock position 9, like the pipe export
        /// overloads.
        /// </summary>
        private static void ExportDummyChild(double pipeDiaM)
        {
            ExportDummyChild(pipeDiaM, 0);
        }

        private static void ExportDummyChild(double pipeDiaM, double distM)
        {
            ExportDummyChild(pipeDiaM, distM, 90);
        }

        private static void ExportDummyChild(double pipeDiaM, double distM, double angleDeg)
        {
            ExportDummyChild(pipeDiaM, distM, angleDeg, 9);
        }

        /// <summary>
        /// Writes the same fields as a real pipe, with no observations and an empty SectionFileID.
        /// The width tag is twice the diameter: 0.2 gives ".400". The three sets are written as
        /// empty elements.
        /// </summary>
        private static void ExportDummyChild(double pipeDiaM, double distM, double angleDeg, double clockH)
        {
            try
            {
                WriteTagStartEnd("SectionWidthM", DecStr(pipeDiaM * 2));

                WriteTagStartEnd("SectionStartM", DecStr(distM));
                WriteTagStartEnd("SectionPosM", "");
                WriteTagStartEnd("SectionAngleDeg", DecStr(angleDeg));
                WriteTagStartEnd("SectionClkH", DecStr(clockH));
                WriteTagStartEnd("SectionAddInfo", DecStr(pipeDiaM));
                WriteTagStartEnd("SectionFileID", "", true);
                WriteTagStartEnd("DirectionFlagRev", "0");
                WriteTagStartEnd("SObjID", "");
                WriteTagStartEnd("SobjKey", "");

                WriteTagStartEnd("InspID", "");
                WriteTagStartEnd("InspKey", "");

                WriteTagStartEnd("MaterialFileID", "");
                WriteTagStartEnd("DefaultPicFileID", "");
                WriteTagStartEnd("JointFileID", "");
                WriteTagStartEnd("Declination", "", true);

                WriteTagStartEnd("ObsSet", "");
                WriteTagStartEnd("LatSet", "");
                WriteTagStartEnd("BranchSet", "");
            }
            catch (Exception ex)
            {
                On3dError(new WC3DEventArgs(ex));
            }            
        }

        /// <summary>
        /// Mirrors a clock position around 12: 3 becomes 9, and 12 or 0 becomes 12, because a
        /// result of 0 is replaced by 12.
        /// </summary>
        private static double MirrorClockH(double clockH)
        {
            double newClockH = 12 - clockH;
            if (newClockH == 0)
            {
                newClockH = 12;
            }

            return newClockH;
        }

        /// <summary>
        /// Liefert einen bestimmten Haltungs-Datensatz
        /// </summary>
        /// <returns>Ein Haltungs-Datensatz</returns>
        private static SECINSP GetInspByName(Guid sSectionID, string sInspName)
        {
            SECINSP oInsp = null;
            try
            {
                SECTION osec =
                    TORLATIX.WinCan.WCProject.CurrentProject.ThisProject.SECTION.FirstOrDefault(x => x.OBJ_PK == sSectionID);
                if (osec != null)
                {
                    oInsp = osec.SECINSP.FirstOrDefault(x => x.INS_Key == sInspName);
                }
            }
            catch (Exception ex)
            {
                On3dError(new WC3DEventArgs(ex));
            }

            return oInsp;
            
        }
 

        /// <summary>
        /// Die erste Haltung der Leitung
        /// </summary>
        /// <returns></returns>
        private static SECINSP GetFirstInspection(SECTION sID)
        {
            SECINSP sInsp = null;
            try
            {
                sInsp = sID.SECINSP.OrderBy(x => x.INS_SortOrder).FirstOrDefault();
            }
            catch (Exception ex)
            {
                On3dError(new WC3DEventArgs(ex));
            }
            return sInsp;    
        }

        /// <summary>
        /// The smallest OBS_Distance. An empty set yields a null minimum, and the cast then throws;
        /// that is caught and 0 is returned.
        /// </summary>
        private static double GetMinObsPos(SECINSP secInsp)
        {
            double dist = 0;
            try
            {
                if (secInsp.SECOBS != null)
                {
                    dist = (double)secInsp.SECOBS.Min(x => x.OBS_Distance);
                }
            }
            catch (Exception ex)
            {
                On3dError(new WC3DEventArgs(ex));
            }    
            return dist;
        }

        /// <summary>
        /// Returns the full path of the inspection's first "ORIGINALMAP" document, or an empty
        /// string. Path.Combine returns the document path unchanged when it is already rooted.
        /// </summary>
        private static string GetInspMapName(SECINSP secInsp)
        {
            string mapName = string.Empty;
            try
            {
                SecInspection curcentInsp = WCProject.CurrentProject.UserDatabase.Cast(secInsp);
                if (curcentInsp.DOCUMENTS(null, null, 0, 0) != null)
                {
                    DOCU doc = curcentInsp.DOCUMENTS(null, null, 0, 0).ToList().FindAll(x => x.DOC_Type == "ORIGINALMAP").FirstOrDefault();
                    if (doc != null)
                    {
                        string map = Path.Combine(doc.DOC_FilePath, doc.DOC_FileName);
                        // The relative document path is resolved against the project folder.
                        mapName = Path.Combine(TORLATIX.WinCan.WCProject.CurrentProject.ProjectPath, map);
                    }
                }
            }
            catch (Exception ex)
            {
                On3dError(new WC3DEventArgs(ex));
            }
            return mapName;
        }

        private static SECINSP GetMainInspection(SECTION sID)
        {
            SECINSP sInsp = null;
            try
            {
                sInsp = GetFirstInspection(sID);
            }
            catch (Exception ex)
            {
                On3dError(new WC3DEventArgs(ex));
            }
            return sInsp;  
        }

        public static object SelectSectionAsSatellite()
        {
            object returnValue = null;
            return returnValue;
        }

        /// <summary>
        /// Formats with "." as the decimal separator, whatever the current culture.
        /// </summary>
        private static string DecStr(double value)
        {
            return DecStr(value, ".");
        }

        private static string DecStr(double dec, string DecSep)
        {
            string DecStr = string.Empty;
            try
            {
                string LocalSep = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                // "####.000" always gives three decimals but no leading zero below 1: 0.25 becomes
                // ".250" and 3 becomes "3.000". Group separators are not produced.
                DecStr = dec.ToString("####.000");
                // The separator is taken from CurrentCulture, the same culture ToString uses.
                DecStr = DecStr.Replace(LocalSep, DecSep);
            }
            catch (Exception ex)
            {
                On3dError(new WC3DEventArgs(ex));
            }

            return DecStr;
        }

        private static bool InitAndLoadOrRefresh(string sWc3dFilePath, SECTION secID, bool viewerMode)
        {
            return InitAndLoadOrRefresh(sWc3dFilePath, secID, viewerMode, true);
        }

        /// <summary>
        /// Builds the pipe-delimited argument "path|e|language|a|" and sends it first as
        /// "Win3D-Startup", then as "SetChangedObject". Returns true once both sends have been
        /// attempted, because send failures are caught inside WinCan3DMessageSend and never reach
        /// this method.
        /// </summary>
        private static bool InitAndLoadOrRefresh(string sWc3dFilePath, SECTION secID, bool viewerMode, bool startWithAcceleration)
        {
            bool retBoolean = false;
            try
            {
                string wc3dArg = sWc3dFilePath + "|";
                if (viewerMode)
                {
                    wc3dArg += "v|";
                }
                else
                {
                    wc3dArg += "e|";
                }
                wc3dArg += m_sCurrentLanguage + "|";
                if (m_bStartWithAcceleration)
                {
                    wc3dArg += "a|";
                }
                else
                {
                    wc3dArg += "n|";
                }

                WinCan3DMessageSend("Win3D-Startup", wc3dArg);
                WinCan3DMessageSend("SetChangedObject", wc3dArg);
                retBoolean = true;
            }
            catch (Exception ex)
            {
                On3dError(new WC3DEventArgs(ex));
            }
            return retBoolean;
        }


        /// <summary>
        /// "L even 3D-Window aktualisiert  ...
        /// </summary>
        /// <param name="sWc3dFilePath"></param>
        /// <param name="secID"></param>
        public static void Refresh3D(string sWc3dFilePath, SECTION secID)
        {
            bool bool3Dview = false;

            //switch to loaded 3D-Window and refresh:
            WinCan3DMessageSend("SetChangedObject", sWc3dFilePath);
        }

        /// <summary>
        /// Sends "id;distance". The double is concatenated with current-culture formatting, not
        /// DecStr.
        /// </summary>
        private static void Wc3dSetInspAndDistM(string sInspectionID, double upstreamDistM)
        {
            bool bool3Dview = false;

            //switch to loaded 3D-Window and refresh:
            WinCan3DMessageSend("ObsDist-Changed", sInspectionID + ";" + upstreamDistM);
        }

        /// <summary>
        /// Start a new tag for xml
        /// </summary>
        /// <param name="TagName"></param>
        private static void WriteTagStart(string TagName)
        {
            try
            {
                string szText = "<" + TagName + ">" + Environment.NewLine;
                m_oStream.Write(Encoding.UTF8.GetBytes(szText), 0, Encoding.UTF8.GetByteCount(szText));
            }
            catch (Exception ex)
            {
                On3dError(new WC3DEventArgs(ex));
            }
        }

        /// <summary>
        /// Write tag if value, otherwise write <Tag /> because of 3D error message accessing xml attribute line. (reading Null)
        /// </summary>
        /// <param name="TagName"></param>
        /// <param name="Value"></param>
        private static void WriteTagStartEnd(string TagName, string Value)
        {
            WriteTagStartEnd(TagName, Value, false);
        }

        /// <summary>
        /// Write start tag, value, end tag. If null is needed for writing the obs to the 3D-view -> Set <TagName /> only.
        /// </summary>
        /// <param name="TagName">Name of the tag</param>
        /// <param name="Value">Value of the tag</param>
        /// <param name="isNull">Should be null in 3D view -> Set <TagName /> only </param>
        private static void WriteTagStartEnd(string TagName, string Value, bool isNull)
        {
            try
            {
                string tagSetNothing = string.Empty;
                if (isNull)
                {
                    tagSetNothing = " /";
                }

                if (string.IsNullOrEmpty(Value))
                {
                    Value = string.Empty;
                }

                // "&" must be replaced first. Otherwise the ampersands in the "&lt;" and "&gt;"
                // entities added afterwards would be escaped again.
                Value = Value.Replace("&", "&amp;");
                Value = Value.Replace("<", "&lt;");

                Value = Value.Replace(">", "&gt;");
                // With isNull set, the output is the self-closing "<Tag />" alone.
                string szText = "<" + TagName + tagSetNothing + ">" + (isNull ? string.Empty : Value + "</" + TagName + ">") + Environment.NewLine;
                m_oStream.Write(Encoding.UTF8.GetBytes(szText), 0, Encoding.UTF8.GetByteCount(szText));
            }
            catch (Exception ex)
            {
                On3dError(new WC3DEventArgs(ex));
            }
        }

        /// <summary>
        /// </summary>
        /// <param name="TagName"></param>
        private static void WriteTagEnd(string TagName)
        {
            try
            {
                string szText = "</" + TagName + ">" + Environment.NewLine;
                m_oStream.Write(Encoding.UTF8.GetBytes(szText), 0, Encoding.UTF8.GetByteCount(szText));
            }
            catch (Exception ex)
            {
                On3dError(new WC3DEventArgs(ex));
            }
        }

        /// <summary>
        /// From StackOverflow:
        /// http://stackoverflow.com/questions/984494/how-do-i-remove-invalid-chars-from-my-file-names
        /// 
        /// </summary>
        /// <param name="FileName"></param>
        /// <returns></returns>
        private static string CleanFileName(string FileName, string Replacement)
        {
            string retString = string.Empty;
            try
            {
                string invalidChars = new string(Path.GetInvalidFileNameChars());

                foreach (char c in invalidChars)
                {
                    FileName = FileName.Replace(c.ToString(), Replacement);
                }
                retString = FileName;
            }
            catch (Exception ex)
            {
                On3dError(new WC3DEventArgs(ex));
            }
            return retString;
        }

        /// <summary>
        /// Rewrites the file with every line containing Pattern removed. It reads and writes with
        /// Encoding.Default; AppendLine ends each kept line, including the last, with
        /// Environment.NewLine.
        /// </summary>
        private static void DeleteLineFromFile(string SourceFile, string Pattern)
        {
            try
            {
                StringBuilder r = new StringBuilder();
                string strLine;
                foreach (string line in File.ReadAllLines(SourceFile, Encoding.Default))
                {
                    strLine = line;
                    if (!strLine.Contains(Pattern))
                        r.AppendLine(strLine);
                }
                File.WriteAllText(SourceFile, r.ToString(), Encoding.Default);
            }
            catch (Exception ex)
            {
                On3dError(new WC3DEventArgs(ex));
            }
        }

        /// <summary>
        /// Returns true when the inspection is in the same direction as 
        /// the inspection => the max distance is at the start point of the inspection
        /// </summary>
        /// <param name="secInsp"></param>
        /// <returns></returns>
        private static bool InspectionDownstream(SECINSP secInsp)
        {
            bool isSameDir = false;

            try
            {
                if (secInsp.INS_InspectionDir == 1)
                {
                    isSameDir = true;
                }
            }
            catch (Exception ex)
            {
                On3dError(new WC3DEventArgs(ex));
            }

            return isSameDir;
        }

        #endregion

        /// <summary>
        /// Signature of NewWinCan3DMessage: the raw message name and its semicolon-separated
        /// parameter string.
        /// </summary>
        public delegate void WinCan3DMessageEvent(string message, string parameters);

        /// <summary>
        /// Receives the position computed in the "ObsDist-Changed" handler.
        /// </summary>
        public delegate void DistanceChangeHandler(float distance);

        public delegate void AngleChangeHandler(float degree);

        public delegate void SectionChangedHandler(Guid sectionID);
    }
}
