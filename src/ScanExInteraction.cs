/*
 * Connects the application to the external ScanEx process over a named pipe. It starts the process
 * and sends serialized GenericMessage commands: init, load scan, set position, lock, unlock, move,
 * delete and change observation. Every incoming message is handled in
 * m_ScanExInterface_MsgFromScanExplorer. Static flags track each stage. StartInterface opens the
 * pipe, LoadScan launches ScanEx if needed, START_UP triggers Init, and LOAD_SUCCES sets m_isReady
 * so positions can flow. Saving follows its own chain: SAVE or UPDATE fills m_currentGraphic,
 * locks it and opens the observation dialog. A Finalize method then writes the values back and
 * asks for photos. The photo reply refreshes the grid, unlocks and resets the graphic.
 */
namespace TORLATIX.App.WinCan.VX
{
    using TORLATIX.App.WinCan.VX.PIPEGRAPH;
    using TORLATIX.AsyncPipes;
    using TORLATIX.Core;
    using TORLATIX.Net;
    using TORLATIX.ScanExplorer.Messages;
    using TORLATIX.WinCan;
    using TORLATIX.WinCan.Business;
    using Application = TORLATIX.WinCan.Common.Application;
    using TORLATIX.WinCan.Data.EF;
    using Microsoft.CSharp.RuntimeBinder;
    using System;
    using System.Data.Objects.DataClasses;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    public static partial class ScanExInteraction
    {
        private static string CLASS_NAME = "TORLATIX.App.WinCan.VX.ScanExInteraction";
        /// <summary>
        /// Path relative to the program root. StartScanEx only launches it when the file exists.
        /// </summary>
        private static string PROCESS_NAME = "ScanEx/ScanEx.exe";
        /// <summary>
        /// The pipe is created with this name and recreated with it in ResetPipe.
        /// </summary>
        private static string PIPE_NAME = "wincanvx_scanex_pipe";
        /// <summary>
        /// Created lazily by StartInterface and rebuilt by ResetPipe after any send or receive
        /// error.
        /// </summary>
        private static NamedPipeStreamServer m_pipe = null;
        private static Graphic m_currentGraphic = new Graphic();
        private static bool m_isSection = false;
        /// <summary>
        /// Scan file name from the last load that was sent. AddPicture uses it as the subfolder for
        /// new photo files.
        /// </summary>
        private static string m_currentMainObjectName = string.Empty;
        /// <summary>
        /// True from sending a load until LOAD_SUCCES or CLOSE arrives. While it is true, further
        /// loads are ignored.
        /// </summary>
        private static bool m_isLoading = false;
        private static bool m_isStarted = false;
        /// <summary>
        /// True from launching the process until START_UP arrives. It stops repeated launches while
        /// ScanEx is still starting.
        /// </summary>
        private static bool m_isScanExLoading = false;
        /// <summary>
        /// Marks the running ScanEx as launched from here. Without it, LoadScan only warns the user
        /// and sends nothing.
        /// </summary>
        private static bool m_isOpenFromVX = false;
        /// <summary>
        /// Set by LOAD_SUCCES. Most outgoing requests are dropped until it is true.
        /// </summary>
        private static bool m_isReady = false;
        /// <summary>
        /// Record last passed to the public LoadScan. When it is a SECOBS, its distance becomes the
        /// zero point for every position exchanged.
        /// </summary>
        private static EntityObject m_currentObject = null;
        /// <summary>
        /// Time of the last forwarded video distance. It is used to throttle "video_cor" events to
        /// about one per second.
        /// </summary>
        private static DateTime m_lastDistanceSend = DateTime.UtcNow;

        public delegate void ScanExMessageEvent(string message, string parameters);

        /// <summary>
        /// Raised with the raw message and parameters before the switch acts on them, even for
        /// message types the switch ignores.
        /// </summary>
        public static event ScanExMessageEvent NewScanExMessage;

        /// <summary>
        /// Setup runs only once until Close or StopInterface clears m_isStarted. The scan of the
        /// active form's current observation is loaded on every call.
        /// </summary>
        public static void StartInterface()
        {
            if (!m_isStarted)
            {
                if (m_pipe == null)
                {
                    m_pipe = new NamedPipeStreamServer(PIPE_NAME);
                    m_pipe.MessageReceived += new MessageEventHandler(m_pipe_MessageReceived);
                }
                m_isStarted = true;
                //Listen
                WCMediator.GetInstance().DistanceChanged += DistanceChanged;
            }
            LoadScan(FormBase.ActiveForm.CurrentObservation);
        }

        /// <summary>
        /// Sets both flags only when the executable exists. m_isScanExLoading then makes LoadScan
        /// ignore requests until START_UP arrives.
        /// </summary>
        private static void StartScanEx()
        {
            ProcessStartInfo info = new ProcessStartInfo();
            info.FileName = Application.Environment.ProgramRoot + "/" + PROCESS_NAME;
            info.Arguments = "-s";
            info.Arguments += " -vx ";
            info.Arguments += Net.VXKeyId;
            if (File.Exists(info.FileName))
            {
                m_isScanExLoading = true;
                Process.Start(info);
                ProgressNotification.ProgressSimple(null, 1, Translation.Msg(CLASS_NAME, " Starting ScanEx", " Starting up ScanEx utility for profiling data"));
                m_isOpenFromVX = true;
            }
            else
            {
                ProgressNotification.ProgressSimple(null, 1, Translation.Msg(CLASS_NAME, " ScanEx file not found", " ScanEx couldn't be found. Please re-install ScanEx."));
            }
        }

        /// <summary>
        /// Checks every running process for a name containing "ScanEx", so any such process counts
        /// as running.
        /// </summary>
        private static bool IsRunning()
        {
            Process[] processes = Process.GetProcesses();
            foreach (Process p in processes)
            {
                if (p.ProcessName.Contains("ScanEx"))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A message that fails to deserialize is dropped and the pipe is rebuilt. Nothing is
        /// dispatched for it.
        /// </summary>
        private static void m_pipe_MessageReceived(object sender, MessageEventArgs args)
        {
            GenericMessage message = null;
            try
            {
                message = (GenericMessage)MessageSerializers.DeserializeMessage(args.Message);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Pipe error: " + ex.Message);
                ResetPipe();
            }
            if (message != null) m_ScanExInterface_MsgFromScanExplorer(message.MessageType, message.Parameters);
        }

        /// <summary>
        /// Does nothing while there is no pipe. On a send failure the message is lost and the pipe
        /// is rebuilt.
        /// </summary>
        private static void SendToScanExplorer(string msg, string parameters = "")
        {
            try
            {
                if (m_pipe != null)
                {
                    GenericMessage genericMsg = new GenericMessage(msg, parameters);
                    byte[] data = MessageSerializers.SerializeMessage(genericMsg);
                    m_pipe.SendMessage(data);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Pipe error: " + ex.Message);
                ResetPipe();
            }
        }

        /// <summary>
        /// Rebuilds the pipe only when one exists, using the same name and handler, so a Close
        /// followed by an error does not reopen it.
        /// </summary>
        private static void ResetPipe()
        {
            if (m_pipe != null)
            {
                m_pipe.Dispose();
                m_pipe = null;
                m_pipe = new NamedPipeStreamServer(PIPE_NAME);
                m_pipe.MessageReceived += new MessageEventHandler(m_pipe_MessageReceived);
            }
        }

        /// <summary>
        /// Returns true when a photo request was sent. The caller then skips its own refresh,
        /// because the GET_PHOTO reply calls RefreshObservation. When neither photo is flagged, the
        /// caller refreshes at once.
        /// </summary>
        private static bool SavePictures()
        {
            if (m_currentGraphic.HasPhotos)
            {
                SendToScanExplorer(GenericMessage.GET_PHOTO_MESSAGE_FROM_EXP, "0");
                return true;
            }
            else if (m_currentGraphic.HasPhoto1)
            {
                SendToScanExplorer(GenericMessage.GET_PHOTO_MESSAGE_FROM_EXP, "1");
                return true;
            }
            else if (m_currentGraphic.HasPhoto2)
            {
                SendToScanExplorer(GenericMessage.GET_PHOTO_MESSAGE_FROM_EXP, "1");
                return true;
            }
            return false;
        }

        public static bool IsObservationSelected
        {
            get
            {
                return m_currentGraphic.IsSelected;
            }
        }

        public static decimal CurrentDistance
        {
            get
            {
                if (m_currentGraphic != null)
                {
                    return m_currentGraphic.Distance;
                }
                return -1;
            }
        }

        public static decimal CurrentMinClockPosition
        {
            get
            {
                if (m_currentGraphic != null)
                {
                    return m_currentGraphic.MinClockPosition;
                }
                return -1;
            }
        }

        public static decimal CurrentMaxClockPosition
        {
            get
            {
                if (m_currentGraphic != null)
                {
                    return m_currentGraphic.MaxClockPosition;
                }
                return -1;
            }
        }

        /// <summary>
        /// Copies the marker's values into the section record. Convert.ToInt32 rounds a decimal
        /// half to even, so clock 2.5 becomes 2 and 3.5 becomes 4. ChangeObservation then sends the
        /// observation text and code for the marker's index, but only when m_isReady is true.
        /// </summary>
        public static void FinalizeSectionObservation(SecObservation obs)
        {
            m_currentGraphic.LinkedObject = obs;
            m_currentGraphic.WinCanID = obs.Data.OBS_PK;
            obs.Data.OBS_Distance = m_currentGraphic.Distance;
            obs.Data.OBS_ClockPos1 = Convert.ToInt32(m_currentGraphic.MinClockPosition);
            obs.Data.OBS_ClockPos2 = Convert.ToInt32(m_currentGraphic.MaxClockPosition);
            ChangeObservation(m_currentGraphic.Id, obs.Data.OBS_Observation, obs.Data.OBS_OpCode);

            if (SavePictures()) return; //Refresh will be after

            RefreshObservation();
        }

        public static void FinalizeNodeObservation(NodeObservation obs)
        {
            m_currentGraphic.LinkedObject = obs;
            m_currentGraphic.WinCanID = obs.Data.OBS_PK;
            // For node observations the distance is stored as the depth.
            obs.Data.OBS_Depth = m_currentGraphic.Distance;
            obs.Data.OBS_ClockPos1 = Convert.ToInt32(m_currentGraphic.MinClockPosition);
            obs.Data.OBS_ClockPos2 = Convert.ToInt32(m_currentGraphic.MaxClockPosition);
            ChangeObservation(m_currentGraphic.Id, obs.Data.OBS_Observation, obs.Data.OBS_OpCode);

            if (SavePictures()) return; //Refresh will be after

            RefreshObservation();
        }

        /// <summary>
        /// The grid refresh is marshalled onto the active form's UI thread with Invoke. Unlock must
        /// run before Reset, because Unlock sends the marker's Id and WinCanID, which Reset clears.
        /// </summary>
        private static void RefreshObservation()
        {
            FormBase form = FormBase.ActiveForm;
            form.Invoke((MethodInvoker)delegate()
            {
                FormBase.RefreshDataGridsOnCurrentForm();
            });
            Unlock();
            m_currentGraphic.Reset();
        }

        public static void FinalizeLateralObservation(LsObservation obs)
        {
            m_currentGraphic.LinkedObject = obs;
            m_currentGraphic.WinCanID = obs.Data.OBS_PK;
            obs.Data.OBS_Distance = m_currentGraphic.Distance;
            obs.Data.OBS_ClockPos1 = Convert.ToInt32(m_currentGraphic.MinClockPosition);
            obs.Data.OBS_ClockPos2 = Convert.ToInt32(m_currentGraphic.MaxClockPosition);
            ChangeObservation(m_currentGraphic.Id, obs.Data.OBS_Observation, obs.Data.OBS_OpCode);

            if (SavePictures()) return; // Refresh will be after

            RefreshObservation();
        }

        /// <summary>
        /// Wraps the record in its business type and finalizes it at once. It returns false for
        /// null or for any other record type.
        /// </summary>
        private static bool Edit(EntityObject record)
        {
            if (record == null) return false;
            if (record.GetType().Equals(typeof(SECOBS)))
            {
                SecObservation obs = new SecObservation((SECOBS)record);
                m_currentGraphic.LinkedObject = obs;
                FinalizeSectionObservation(obs);
                return true;
            }
            else if (record.GetType().Equals(typeof(LSOBS)))
            {
                LsObservation obs = new LsObservation((LSOBS)record);
                m_currentGraphic.LinkedObject = obs;
                FinalizeLateralObservation(obs);
                return true;
            }
            else if (record.GetType().Equals(typeof(NODOBS)))
            {
                NodeObservation obs = new NodeObservation((NODOBS)record);
                m_currentGraphic.LinkedObject = obs;
                FinalizeNodeObservation(obs);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Locks first, so nothing else is sent while the move is pending. Id -2 marks a move with
        /// no viewer index. The distance is sent in thousandths, so 12.345 becomes 12345. A record
        /// of another type leaves LinkedObject as it was.
        /// </summary>
        public static void MoveObservation(Guid observationPK, decimal distance, EntityObject record)
        {
            if (!m_isReady || m_currentGraphic.IsLocked) return;
            Lock(observationPK);
            if (record.GetType().Equals(typeof(SECOBS)))
            {
                SecObservation obs = new SecObservation((SECOBS)record);
                m_currentGraphic.LinkedObject = obs;
            }
            else if (record.GetType().Equals(typeof(LSOBS)))
            {
                LsObservation obs = new LsObservation((LSOBS)record);
                m_currentGraphic.LinkedObject = obs;
            }
            else if (record.GetType().Equals(typeof(NODOBS)))
            {
                NodeObservation obs = new NodeObservation((NODOBS)record);
                m_currentGraphic.LinkedObject = obs;
            }
            m_currentGraphic.WinCanID = observationPK;
            m_currentGraphic.Id = -2;
            string param = observationPK.ToString() + ";" + Convert.ToInt32((distance * 1000)).ToString();
            SendToScanExplorer(GenericMessage.MOVE_OBS_MESSAGE_TO_EXP, param);
        }

        private static void OpenEditObservation()
        {
            if (m_currentObject != null && m_currentObject.GetType().Equals(typeof(SECOBS)))
            {
                // Reverses the offset that SetPosition applies. With a parent distance of 100 and
                // a viewer distance of 2.5, the stored distance becomes 102.5. If the parent has
                // no distance, the marker is deleted in ScanEx and no dialog opens.
                decimal offsetDis = -1;
                SECOBS parent = (SECOBS)m_currentObject;
                if (parent.OBS_Distance.HasValue) offsetDis = parent.OBS_Distance.Value;
                if (offsetDis > -1)
                {
                    m_currentGraphic.Distance += offsetDis;
                }
                else
                {
                    DeleteObservation(m_currentGraphic.WinCanID);
                    return;
                }
            }

            // IsEdit comes from the Load call. The SAVE message loads with edit set to true and
            // opens the existing record. UPDATE loads with the default false and opens a
            // new-observation dialog.
            if (m_currentGraphic.IsEdit)
            {
                Lock(m_currentGraphic.WinCanID);
                EntityObject obs = WCProject.CurrentProject.FindObjectByPk(m_currentGraphic.WinCanID);
                if (obs != null)
                {
                    FormBase form = FormBase.ActiveForm;
                    form.Invoke((MethodInvoker)delegate()
                    {
                        FormBase.ActiveForm.CurrentObservation = obs;
                        FormBase.ActiveForm.ObservationDialogEdit(true);
                    });
                }
            }
            else
            {
                // A new observation has no key yet, so the lock is sent with Guid.Empty.
                Lock(Guid.Empty);
                FormBase form = FormBase.ActiveForm;
                form.Invoke((MethodInvoker)delegate()
                {
                    FormBase.ActiveForm.ObservationDialogNew(true);
                });
            }
        }

        /// <summary>
        /// Looks for an existing media entry whose OMM_Type equals picNum and reuses its file name,
        /// overwriting the file. If there is none, it makes a random .jpg name under the main
        /// object's folder. File.Delete does not throw for a missing file, so deleting first lets
        /// File.Copy succeed on a reused name. Any exception is logged and swallowed, and the
        /// caller still refreshes.
        /// </summary>
        private static void AddPicture(string pictureFileName, string picNum)
        {
            try
            {
                VideoContainer cc = Super.MainVideoContainer;
                cc.Invoke((MethodInvoker)delegate()
                {
                    Super.MainVideoContainer.Reset();
                });
                string fileName = string.Empty;
                if (m_currentGraphic.LinkedObject.GetType().Equals(typeof(SecObservation)))
                {
                    SecObservation obs = (SecObservation)m_currentGraphic.LinkedObject;
                    foreach (SECOBSMM mm in obs.Data.SECOBSMM)
                    {
                        if (mm.OMM_Type == picNum)
                        {
                            fileName = WCProject.CurrentProject.ProjectPath + "/" + mm.OMM_FileName;
                            break;
                        }
                    }
                    if (fileName.Equals(string.Empty))
                    {
                        fileName = WCProject.CurrentProject.ProjectPath + "/" + m_currentMainObjectName + "/" + Guid.NewGuid().ToString() + ".jpg";
                    }
                    File.Delete(fileName);
                    File.Copy(pictureFileName, fileName);
                    WCProject.CurrentProject.SaveNewPhoto(obs.Data, fileName, picNum);
                }
                else if (m_currentGraphic.LinkedObject.GetType().Equals(typeof(NodeObservation)))
                {
                    NodeObservation obs = (NodeObservation)m_currentGraphic.LinkedObject;
                    foreach (NODOBSMM mm in obs.Data.NODOBSMM)
                    {
                        if (mm.OMM_Type == picNum)
                        {
                            fileName = WCProject.CurrentProject.ProjectPath + "/" + mm.OMM_FileName;
                            break;
                        }
                    }
                    if (fileName.Equals(string.Empty))
                    {
                        fileName = WCProject.CurrentProject.ProjectPath + "/" + m_currentMainObjectName + "/" + Guid.NewGuid().ToString() + ".jpg";
                    }
                    File.Delete(fileName);
                    File.Copy(pictureFileName, fileName);
                    WCProject.CurrentProject.SaveNewPhoto(obs.Data, fileName, picNum);
                }
                else if (m_currentGraphic.LinkedObject.GetType().Equals(typeof(LsObservation)))
                {
                    LsObservation obs = (LsObservation)m_currentGraphic.LinkedObject;
                    foreach (LSOBSMM mm in obs.Data.LSOBSMM)
                    {
                        if (mm.OMM_Type == picNum)
                        {
                            fileName = WCProject.CurrentProject.ProjectPath + "/" + mm.OMM_FileName;
                            break;
                        }
                    }
                    if (fileName.Equals(string.Empty))
                    {
                        fileName = WCProject.CurrentProject.ProjectPath + "/" + m_currentMainObjectName + "/" + Guid.NewGuid().ToString() + ".jpg";
                    }
                    File.Delete(fileName);
                    File.Copy(pictureFileName, fileName);
                    WCProject.CurrentProject.SaveNewPhoto(obs.Data, fileName, picNum);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("add pr err: " + ex.Message);
            }
        }

        private static void m_ScanExInterface_MsgFromScanExplorer(string msg, string parms)
        {
            Console.WriteLine(string.Format("message = {0},  object = {1}", msg, parms));
            if (NewScanExMessage != null)
            {
                NewScanExMessage(msg, parms);
            }
            // Parameters are split on semicolons. An empty string gives one empty element, so
            // parameters[0] always exists.
            string[] parameters = parms.Split(';');
            switch (msg)
            {
                case GenericMessage.START_UP_MESSAGE_FROM_EXP:
                    m_isScanExLoading = false;
                    // Viewer-licence mode sends "viewer;USA"; any other mode sends "full;USA".
                    if (Net.VXKeyMode == Net.LicMode.VIEWER_MODE)
                    {
                        Init(Application.Environment.ProgramRoot, true, "USA");
                    }
                    else
                    {
                        Init(Application.Environment.ProgramRoot, false, "USA");
                    }
                    break;
                case GenericMessage.KEY_ACTIVATION_FROM_EXP:
                    ProgressNotification.ProgressSimple(null, 1, Translation.Msg(CLASS_NAME, " SCANEX IS ACTIVATED", " SCANEX IS ACTIVATED \nSee 'Help' for more informations about it."));
                    // After activation, the last record is reloaded so its scan is sent to ScanEx.
                    if (m_currentObject != null)
                    {
                        LoadScan(m_currentObject);
                    }
                    break;
                // Loads the marker and deletes its observation from the grid on the UI thread.
                // Errors are swallowed, and Unlock runs whether or not the delete succeeded.
                case GenericMessage.GET_OBS_MESSAGE_FROM_EXP:
                    try
                    {
                        VideoContainer cc = Super.MainVideoContainer;
                        cc.Invoke((MethodInvoker)delegate()
                        {
                            Super.MainVideoContainer.Reset();
                        });
                        m_currentGraphic.Load(ref parameters, false);
                        Lock(m_currentGraphic.WinCanID);
                        GridContainer gc = FormBase.ActiveForm.GetObservationGridContainer();
                        gc.Invoke((MethodInvoker)delegate()
                        {
                            FormBase.ActiveForm.GetObservationGridContainer().ExecuteDelete(m_currentGraphic.WinCanID);
                        });
                    }
                    catch { }
                    Unlock();
                    break;
                case GenericMessage.SAVE_OBS_MESSAGE_FROM_EXP:
                    // Loads with edit set to true, so OpenEditObservation opens the existing
                    // record. The lock is released only if opening throws.
                    m_currentGraphic.Load(ref parameters, true);
                    Lock(m_currentGraphic.WinCanID);
                    try
                    {
                        OpenEditObservation();
                    }
                    catch
                    {
                        Unlock();
                    }
                    break;
                case GenericMessage.EDIT_OBS_MESSAGE_FROM_EXP:
                    try
                    {
                        // A non-empty first field selects the matching grid row without any lock.
                        // An empty first field clears the marker.
                        if (!parameters[0].Equals(string.Empty))
                        {
                            m_currentGraphic.Load(ref parameters);
                            try
                            {
                                GridContainer gc = FormBase.ActiveForm.GetObservationGridContainer();
                                gc.Invoke((MethodInvoker)delegate()
                                {
                                    FormBase.ActiveForm.GetObservationGridContainer().SetCurrentRecord(m_currentGraphic.WinCanID, false);
                                });
                            }
                            catch { }
                        }
                        else
                        {
                            m_currentGraphic.Reset();
                        }
                    }
                    catch (Exception)
                    {
                    }
                    break;
                case GenericMessage.LOAD_SUCCES_MESSAGE_FROM_EXP:
                    m_isLoading = false;
                    m_isReady = true;
                    // Asks ScanEx for its data as soon as the load succeeds. For a section record
                    // it sends the parent's own start position. SetPosition subtracts the parent
                    // distance, so a parent at 50 sends 0.
                    SendToScanExplorer(GenericMessage.GET_DATA_MESSAGE_FROM_VX, "");
                    if (m_currentObject != null && m_currentObject.GetType().Equals(typeof(SECOBS)))
                    {
                        float dist = 0;
                        float clock = 0;
                        SECOBS obs = (SECOBS)m_currentObject;
                        if (obs.OBS_Distance.HasValue) dist = (float)obs.OBS_Distance.Value;
                        if (obs.OBS_ClockPos1.HasValue) clock = obs.OBS_ClockPos1.Value;
                        SetPosition(dist, clock, -1, false);
                    }
                    break;
                case GenericMessage.CLOSE_MESSAGE_FROM_EXP:
                    ProgressNotification.ProgressSimple(null, 1, Translation.Msg(CLASS_NAME, " SCAN EXPLORER IS CLOSING", " SCAN EXPLORER IS CLOSING"));
                    // Clears every stage flag. With m_isOpenFromVX false, a ScanEx process that is
                    // still running makes LoadScan show the close-first warning.
                    m_isReady = false;
                    m_isLoading = false;
                    m_isScanExLoading = false;
                    m_isOpenFromVX = false;
                    break;
                case GenericMessage.UPDATE_OBS_MESSAGE_FROM_EXP:
                    m_currentGraphic.Load(ref parameters);
                    try
                    {
                        OpenEditObservation();
                    }
                    catch
                    {
                        Unlock();
                    }
                    break;
                case GenericMessage.GET_PHOTO_MESSAGE_FROM_EXP:
                    if (!parameters[0].Equals(string.Empty))
                    {
                        // Photo 1 and photo 2 are stored with OMM_Type "1" and "2". An empty path
                        // skips that photo, but the refresh and unlock still run.
                        AddPicture(parameters[0], "1");
                    }
                    if (!parameters[1].Equals(string.Empty))
                    {
                        AddPicture(parameters[1], "2");
                    }
                    RefreshObservation();
                    break;
                case GenericMessage.GET_PHOTO1_MESSAGE_FROM_EXP:
                    if (!parameters[0].Equals(string.Empty))
                    {
                        AddPicture(parameters[0], "1");
                    }
                    RefreshObservation();
                    break;
                case GenericMessage.GET_PHOTO2_MESSAGE_FROM_EXP:
                    if (!parameters[0].Equals(string.Empty))
                    {
                        AddPicture(parameters[0], "2");
                    }
                    RefreshObservation();
                    break;
            }
        }

        /// <summary>
        /// The flag is set after the send, and it is set even when there is no pipe to send on.
        /// </summary>
        public static void Lock(Guid observationPK)
        {
            SendToScanExplorer(GenericMessage.LOCK_IN_SCANEXPLORER, observationPK.ToString());
            m_currentGraphic.IsLocked = true;
        }

        public static void Unlock()
        {
            // The parameter is the marker's index and key, for example "-2;" followed by the Guid
            // after a move.
            string param = m_currentGraphic.Id.ToString() + ";" + m_currentGraphic.WinCanID.ToString();
            SendToScanExplorer(GenericMessage.UNLOCK_IN_SCANEXPLORER, param);
            m_currentGraphic.IsLocked = false;
        }

        /// <summary>
        /// Frees the pipe and stops listening, so StartInterface creates the pipe and subscribes again.
        /// </summary>
        public static void Close()
        {
            m_pipe.Dispose();
            m_pipe = null;
            WCMediator.GetInstance().DistanceChanged -= DistanceChanged;
            m_isStarted = false;
        }

        /// <summary>
        /// Unlike Close, this keeps the pipe. It only sends the close request and stops listening
        /// for distances.
        /// </summary>
        public static void StopInterface()
        {
            StopScanEx();
            //Unlisten
            WCMediator.GetInstance().DistanceChanged -= DistanceChanged;
            m_isStarted = false;
        }

        private static void StopScanEx()
        {
            // Readiness is cleared before Unlock and the close message are sent. Unlock is not
            // blocked by it, so the lock is still released.
            m_isReady = false;
            m_isLoading = false;
            Unlock();
            SendToScanExplorer(GenericMessage.CLOSE_MESSAGE_FROM_VX, "");
        }

        /// <summary>
        /// Builds "viewer;" or "full;" followed by the language, for example "full;USA".
        /// </summary>
        public static void Init(string applicationPath, bool viewer = false, string language = "USA")
        {
            string param = string.Empty;
            if (viewer)
            {
                param += "viewer;"; // Viewer version
            }
            else
            {
                param += "full;"; // Full version
            }
            param += language;
            SendToScanExplorer(GenericMessage.INIT_MESSAGE_FROM_VX, param);
        }

        public static void DeleteObservation(Guid observationPK)
        {
            if (!m_isReady || m_currentGraphic.IsLocked) return;
            SendToScanExplorer(GenericMessage.DELETE_OBS_MESSAGE_TO_EXP, observationPK.ToString());
        }

        /// <summary>
        /// Every type starting with "vid" is forwarded. Only "video_cor" is throttled: a second
        /// event 400 ms after the last forwarded one is dropped. The timestamp is updated even when
        /// SetPosition itself returns early. Distances of type "mecha" are ignored.
        /// </summary>
        public static void DistanceChanged(object sender, WCEventArgs e)
        {
            if (e.distanceType.StartsWith("vid"))
            {
                bool canPass = true;
                if (e.distanceType == "video_cor")
                {
                    canPass = (DateTime.UtcNow - m_lastDistanceSend).TotalMilliseconds > 1000;
                }
                if (canPass)
                {
                    SetPosition(e.distance, e.clockH, -1);
                    m_lastDistanceSend = DateTime.UtcNow;
                }
            }
            else if (e.distanceType == "vidOnly")
            {
                SetPosition(e.distance, e.clockH, -1);
            }
            else if (e.distanceType == "mecha")
            {
                //Do nothing.
            }
        }

        /// <summary>
        /// For a section record, distances are measured from the parent's distance. With the parent
        /// at 100, a distance of 120.5 sends 20.5. A distance below the parent, or a parent with no
        /// distance, sends nothing. The values are formatted with the current culture, as
        /// "distance;clock;id".
        /// </summary>
        public static void SetPosition(float distance, float clockH, int id = -1, bool startInTask = false)
        {
            if (m_currentObject != null && m_currentObject.GetType().Equals(typeof(SECOBS)))
            {
                float offsetDis = -1;
                SECOBS parent = (SECOBS)m_currentObject;
                if (parent.OBS_Distance.HasValue) offsetDis = (float)parent.OBS_Distance.Value;
                if (offsetDis > -1)
                {
                    float dist = distance - offsetDis;
                    if (dist < 0)
                    {
                        return;
                    }
                    else
                    {
                        distance = dist;
                    }
                }
                else
                {
                    return;
                }
            }
            if (!m_isReady || m_currentGraphic.IsLocked) return;

            string param = distance.ToString() + ";" + clockH.ToString() + ";" + id.ToString();
            if (startInTask)
            {
                // Runs the pipe write on a thread-pool task so the caller does not wait for it.
                new Task(() => { SendToScanExplorer(GenericMessage.SET_POSITION_MESSAGE_FROM_VX, param); }).Start();
            }
            else
            {
                SendToScanExplorer(GenericMessage.SET_POSITION_MESSAGE_FROM_VX, param);
            }
        }

        public static void LoadScan(EntityObject record)
        {
            // Stored even when the record has no scan, so later position offsets and reloads use
            // it.
            m_currentObject = record;
            if (record.GetType().Equals(typeof(SECOBS)))
            {
                if (((SECOBS)record).V_OBS_Scan)
                {
                    // A section scan is looked up again through the user database by key. A node
                    // record is wrapped directly.
                    SecObservation obs = WCProject.CurrentProject.UserDatabase.FindSecObservationByPK(((SECOBS)record).OBS_PK);
                    SecObsMM mm = obs.GetScan();
                    LoadScan(mm.Data.OMM_FilePath, mm.Data.OMM_FileName);
                    m_isSection = true;
                }
            }
            else if (record.GetType().Equals(typeof(NODOBS)))
            {
                if (((NODOBS)record).V_OBS_Scan)
                {
                    NodeObservation obs = new NodeObservation((NODOBS)record);
                    NodeObsMM mm = obs.GetScan();
                    LoadScan(mm.Data.OMM_FilePath, mm.Data.OMM_FileName);
                    m_isSection = false;
                }
            }
        }

        public static void HideScanEx()
        {
            SendToScanExplorer(GenericMessage.HIDE_SCAN_EXPLORER, "");
        }

        /// <summary>
        /// Skips the load when there is no file name, when the interface is not started, or when a
        /// load or launch is already pending. If ScanEx is not running, this call only launches it
        /// and does not send the file.
        /// </summary>
        private static void LoadScan(string filePath, string fileName)
        {
            if (fileName == null || !m_isStarted || m_isLoading || m_isScanExLoading) return;
            if (!IsRunning()) //Processus is lost
            {
                StartScanEx();
            }
            else
            {
                if (!m_isOpenFromVX)
                {
                    MessageBox.Show(Translation.Txt(CLASS_NAME, "Please close Scan Explorer first.", "Please close Scan Explorer first."), Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    if (m_currentGraphic.IsLocked)
                    {
                        //no need to load main object
                        return;
                    }
                    // Set past the locked check, as a locked graphic sends no load; a sent load keeps
                    // it true until LOAD_SUCCES or CLOSE arrives.
                    m_isLoading = true;
                    m_currentMainObjectName = fileName;
                    string xmlPath = string.Empty;
                    string mainObjectPath = WCProject.CurrentProject.ProjectPath + "/";
                    string filePathForExp = WCProject.CurrentProject.ProjectPath + "/" + filePath + "/" + fileName;

                    if (File.Exists(filePathForExp))
                    {
                        ProgressNotification.ProgressSimple(null, 1, Translation.Msg(CLASS_NAME, " Loading file in ScanEx", " Loading file in ScanEx" + "\n" + "Please wait...") + "\t" + filePathForExp);
                        // Sends three fields: the full scan path, the project root with a trailing
                        // slash, and an empty XML path.
                        string projectParam = filePathForExp + ";" + mainObjectPath + ";" + xmlPath;
                        // Clears readiness so no positions are sent until LOAD_SUCCES arrives.
                        m_isReady = false;
                        SendToScanExplorer(GenericMessage.LOAD_POSITION_READER_FROM_VX, projectParam);
                        ProgressNotification.ProgressSimple(null, 1, Translation.Msg(CLASS_NAME, " Starting ScanEx", " Starting ScanEx..."));
                    }
                    else
                    {
                        // Hides ScanEx and clears m_isLoading so a later load is not blocked by
                        // this failed one.
                        HideScanEx();
                        m_isLoading = false;
                        ProgressNotification.ProgressSimple(null, 1, Translation.Msg(CLASS_NAME, " ScanEx Error", " ScanEx was not able to find file in") + "\n " + filePathForExp);
                    }
                }
            }
        }

        public static void ChangeObservation(decimal graphicID, string observation, string opCode)
        {
            if (!m_isReady) return;
            // Sends the index, the observation text and the code, for example "5;text;code".
            string param = graphicID.ToString() + ";" + observation + ";" + opCode;
            SendToScanExplorer(GenericMessage.SAVE_OBS_MESSAGE_FROM_EXP, param);
        }

        public static void CheckObservation(EntityObject entityObject)
        {
            if (!m_isReady) return;
            // Only section records are sent. Other record types do nothing.
            if (entityObject.GetType().Equals(typeof(SECOBS)))
            {
                SECOBS obs = (SECOBS)entityObject;
                SendToScanExplorer(GenericMessage.CHECK_OBSERVATION_VX, obs.OBS_PK.ToString());
            }
        }
    }
}
