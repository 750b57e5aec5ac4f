/*
 * Receives XML message text, splits it into single message elements and queues them, then drains
 * that queue on the Windows Forms idle event and routes each element by its numeric id to handlers
 * that update the current project, write report files or select objects. ProceedClientMessage
 * parses and enqueues. Initialize must run first, because only the idle handler it attaches ever
 * dequeues. Each idle pass handles at most ten messages. When more than one message is waiting at
 * once, the pass shows a shared progress dialog, disables main form functions and broadcasts start
 * and finish notifications around the batch. The WinCanMapVX handlers find or create records, copy
 * values through SetPropertyValue, commit and broadcast a refresh.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Globalization;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using static TORLATIX.WinCan.Common;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Acceptance;
using System.Threading;
using System.IO;
using System.Runtime.CompilerServices;
using Application = System.Windows.Forms.Application;

namespace TORLATIX.App.WinCan.VX
{
    /// <summary>
    /// Static hub for incoming messages. All of its state lives in static fields shared by
    /// ProceedClientMessage, which fills the queue and counts what it adds, and the idle handler,
    /// which drains the queue and drives the progress display from those counts.
    /// </summary>
    public static class NamedPipeMessage
    {
        /// <summary>
        /// Parent form passed to Initialize, also handed to the progress box.
        /// </summary>
        private static Form m_parent = null;
        /// <summary>
        /// True while a batch of several messages is being shown in the progress dialog. Set when
        /// the idle handler first sees more than one queued message; cleared on the first idle pass
        /// that finds the queue empty.
        /// </summary>
        private static bool m_ReceivedMessages = false;
        /// <summary>
        /// True when more messages arrived since the previous idle pass. While it is set, each
        /// progress step is capped at 0.1 percent, because the final total is not yet known.
        /// </summary>
        private static bool m_StillReceivingMessages = false;
        /// <summary>
        /// Running total of message elements enqueued. ProceedClientMessage increments it once per
        /// element. The idle handler resets it at the start and end of a batch.
        /// </summary>
        private static int m_MessagesReceived = 0;
        /// <summary>
        /// Snapshot of m_MessagesReceived from the previous idle pass. Comparing the two shows
        /// whether the total grew in between.
        /// </summary>
        private static int m_LastMessagesReceived = 0;
        /// <summary>
        /// Progress in percent, from 0 to 100, kept as a double so that small fractional steps
        /// accumulate before being cast to int for the progress box.
        /// </summary>
        private static double m_CurrentProgress = 0;
        /// <summary>
        /// Single progress box created once with the type and reused for every batch. It is hidden
        /// and shown again rather than recreated.
        /// </summary>
        private static ProgressBox m_ProgressBox = new ProgressBox();
        private static bool m_NewMessageArrived = false;
        /// <summary>
        /// Work queue between ProceedClientMessage and the idle handler. It is a ConcurrentQueue,
        /// so enqueueing and dequeueing can happen on different threads without extra locking.
        /// </summary>
        private static ConcurrentQueue<PipeMessage> m_MessagesToProceed = new ConcurrentQueue<PipeMessage>();

        private delegate void ProceedSingleClientMessageDelegate(XmlElement eleMessage);

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void Initialize(Form parent = null)
        {
            // Subscribes the idle handler. Nothing is processed until this has run. Calling
            // Initialize twice attaches the handler twice, so it would then run twice per idle
            // event.
            m_parent = parent;
            m_ProgressBox.m_parent = parent;
            m_ProgressBox.Visible = false;
            Application.Idle += ApplicationIdleEventMessageHandler;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static void ApplicationIdleEventMessageHandler(object sender, EventArgs e)
        {
            // The count is taken once here and reused for the whole pass. Messages enqueued during
            // this pass wait for the next idle event.
            int MessageCount = m_MessagesToProceed.Count;

            // Ends a batch on the first idle pass that finds the queue empty. This check comes
            // before the dequeue block, so the last batch of messages is processed in one pass and
            // the close-down happens on the following pass.
            if (MessageCount == 0 && m_ReceivedMessages)
            {
                // Resets every batch counter so the next batch starts from zero progress and a
                // fresh received total.
                m_ReceivedMessages = false;
                m_StillReceivingMessages = false;
                m_MessagesReceived = 0;
                m_LastMessagesReceived = 0;
                m_CurrentProgress = 0;

                // Shows the bar as full before hiding the box. Main form functions are then
                // enabled again and listeners are told that client message processing has
                // finished.
                m_ProgressBox.Speed = 0;
                m_ProgressBox.Progesss = 100;
                Super.TheMainForm.EnableFunctions();
                m_ProgressBox.Hide();
                Messaging.SpreadMessage(null, Messages.UiProceedClientMessagesFinished);
            }

            if (MessageCount > 0)
            {

                // Only a backlog of two or more messages opens the progress dialog. A lone message
                // is processed silently, with no start or finish broadcast.
                if (MessageCount > 1)
                {
                    if (!m_ReceivedMessages)
                    {
                        // Starts a batch by taking the current queue length as both the total and
                        // the snapshot. Progress starts at zero and the
                        // UiProceedClientMessagesStarted notification goes out before the dialog
                        // opens.
                        m_ReceivedMessages = true;
                        m_StillReceivingMessages = true;
                        m_MessagesReceived = MessageCount;
                        m_LastMessagesReceived = MessageCount;
                        m_CurrentProgress = 0;
                        Messaging.SpreadMessage(null, Messages.UiProceedClientMessagesStarted);

                        m_ProgressBox.Message = Translation.Msg("TORLATIX.App.WinCan.VX.NamedPipeMessage", "Pipe_Title",
                            "Pipemessage received. Processing...");
                        m_ProgressBox.ResetSpeed();
                        m_ProgressBox.Progesss = 0;
                        m_ProgressBox.ShowCancelButton = false;
                        // The Modal check keeps ShowDialog from being called again while the
                        // dialog is already open modally. Main form functions are disabled first
                        // so the user cannot start other work while the dialog is up.
                        if (!m_ProgressBox.Modal)
                        {
                            Super.TheMainForm.DisableFunctions();
                            m_ProgressBox.ShowDialog();
                        }
                    }
                }
                // Compares the total with the previous snapshot. Example: the pass that starts a
                // batch stores 5 and 5, so the flag becomes false. If three more elements arrive,
                // the next pass sees 5 < 8, sets the flag and stores 8. A pass with no new
                // arrivals clears it again.
                if (m_ReceivedMessages)
                {
                    if (m_LastMessagesReceived < m_MessagesReceived)
                    {
                        m_StillReceivingMessages = true;
                        m_LastMessagesReceived = m_MessagesReceived;
                    }
                    else
                    {
                        m_StillReceivingMessages = false;
                    }
                }

                // Caps the work done in one idle pass at ten messages, so the UI gets back control
                // between chunks. Example: 25 waiting messages are handled as 10, 10 and then 5
                // over three passes.
                if (MessageCount > 10)
                {
                    MessageCount = 10;
                }


                PipeMessage pm;
                for (int i = 0; i < MessageCount; i++)
                {
                    // TryDequeue returns false if the queue is already empty. The loop then just
                    // skips that slot instead of throwing.
                    if (m_MessagesToProceed.TryDequeue(out pm))
                    {
                        ProceedSingleClientMessage(pm.XMLMessage);
                    }
                }
            }
            else
            {
                // With nothing queued, the thread sleeps for a millisecond before the idle event
                // returns.
                System.Threading.Thread.Sleep(1);
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void ProceedClientMessage(string message)
        {
            // Parses the incoming text and queues each message element for the idle handler. The
            // element work is done later on the UI thread's idle passes, not here.
            m_NewMessageArrived = true;
            XmlDocument doc = new XmlDocument();
            // A null XmlResolver keeps LoadXml from resolving external resources such as DTDs or
            // external entities while parsing.
            doc.XmlResolver = null;

            try
            {
                doc.LoadXml(message);

                // Accepts two shapes, with names compared case-insensitively. A root named message
                // is queued as one element. Any other root is treated as a wrapper, and each
                // direct child named message is queued. Text or comment children have names like
                // #text, so they are skipped.
                if (doc.DocumentElement.LocalName.ToLower().Equals("message"))
                {
                    // Queues a deep clone of the element, taken at this moment, together with
                    // everything beneath it. The counter is raised by one per queued element,
                    // which feeds the progress calculation.
                    m_MessagesToProceed.Enqueue(new PipeMessage((XmlElement)doc.DocumentElement.CloneNode(true)));
                    m_MessagesReceived++;
                }
                else
                {
                    foreach (XmlNode eleMessage in doc.DocumentElement.ChildNodes)
                    {
                        if (eleMessage.LocalName.ToLower().Equals("message"))
                        {
                            m_MessagesToProceed.Enqueue(new PipeMessage((XmlElement)eleMessage.CloneNode(true)));
                            m_MessagesReceived++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as malformed XML, is reported through ProgressNotification
                // with code NMP_010 rather than thrown to the caller. Elements queued before the
                // failure stay in the queue and are still processed.
                ProgressNotification.ProgressException(null, ExceptionHandling.CreateException("TORLATIX.App.WinCan.VX.NamedPipeMessage",
                    "NMP_010", 0,
                    "PIPEMESSAGE ERROR while proceeding pipemessage!", ex));
            }

            Thread.Sleep(1);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static void ProceedSingleClientMessage(XmlElement eleMessage)
        {
            // Progress is only updated while the box is visible, that is, during a batch. Single
            // messages skip straight to dispatch.
            double NewProgress = 0;
            if (m_ProgressBox != null && m_ProgressBox.Visible)
            {

                if (m_MessagesToProceed.Count > 0)
                {
                    // Splits the remaining distance to 100 evenly over what is still queued. The
                    // current message has already been dequeued, so the count excludes it.
                    // Example: 4 queued, one dequeued, leaves 3 and a step of 33.3. The next steps
                    // are (100-33.3)/2 = 33.3 and then 33.3 again, reaching about 100. With 0 left
                    // there is no step.
                    NewProgress = (100 - m_CurrentProgress) / m_MessagesToProceed.Count;
                    // While more messages are still arriving, the step is limited to 0.1 percent,
                    // so the bar creeps forward instead of jumping ahead of a total that is still
                    // growing.
                    if (m_StillReceivingMessages) NewProgress = NewProgress > 0.1 ? 0.1 : NewProgress;
                    m_CurrentProgress += NewProgress;
                }
                // Writes done/total and the current percentage to the console, where done is the
                // total minus what is still queued.
                Console.WriteLine((m_MessagesReceived - m_MessagesToProceed.Count) + " / " + (m_MessagesReceived) + " " + m_CurrentProgress);
                m_ProgressBox.Progesss = (int)m_CurrentProgress;
            }

            // Reads the id child. int.Parse throws if its text is not an integer, and the
            // exception goes back to the idle handler. Ids in 2000–2999 go to WinCanMapVX, ids in
            // 900–999 go to VXFileLoader, and any other id is ignored.
            XmlElement eleID = (XmlElement)eleMessage.SelectSingleNode("id");
            int id = int.Parse(eleID.InnerText);
            if (id >= 2000 && id <= 2999)
            {
                WinCanMapVX.ProceedMessage(id, eleMessage);
            }
            else if (id >= 900 && id <= 999)
            {
                VXFileLoader.ProceedMessage(id, eleMessage);
            }

            // DoEvents pumps pending window messages after each message, so the progress box
            // repaints and the UI stays responsive between messages in the same idle pass.
            Application.DoEvents();
        }

        /// <summary>
        /// Handles file-related messages in the 900 range. Only id 901 has a case; the other ids in
        /// that range do nothing.
        /// </summary>
        public static class VXFileLoader
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            public static void ProceedMessage(int messageId, XmlElement eleMessage)
            {
                // Id 901 reloads a file named in the message. Any other id falls out of the switch
                // with no effect.
                switch (messageId)
                {
                    case 901:
                        ExecuteMessage901(eleMessage);
                        break;
                }
            }

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            private static void ExecuteMessage901(XmlElement eleMessage)
            {
                // Takes the filename element's text, removes every occurrence of the literal
                // prefix filename: and trims it. Example: "filename: C:\p\a.vx " becomes
                // "C:\p\a.vx".
                XmlElement eleFilename = (XmlElement)eleMessage.SelectSingleNode("filename");
                String filename = eleFilename.InnerText.Replace("filename:", "").Trim();
                WCFile file = WCFile.LoadFromFile(filename);

                // Only a project file leads to further work. The project directory is looked up by
                // the loaded project's id, and ProjectChanged is broadcast with that id only if
                // the directory record has data.
                if (file.Type == WCFile.FileType.WinCanVXProjectfile)
                {
                    ProjectDir pd = TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.FindProjectDirByPK(file.WCProject.Id);
                    if (pd.Data != null)
                    {
                        Messaging.SpreadMessage(null, Messages.ProjectChanged, file.WCProject.Id);
                    }
                }
            }
        }

        /// <summary>
        /// Handles map-related messages in the 2000 range. Each handler finds or creates records in
        /// the current project's user database, writes values taken from the message, commits, and
        /// usually broadcasts a refresh so views pick up the change.
        /// </summary>
        public static class WinCanMapVX
        {
            public static Int32 msgcounter = 0;
            /// <summary>
            /// Cache of public properties per runtime type, keyed by property name.
            /// SetPropertyValue fills it on first use of a type, so reflection runs once per type.
            /// </summary>
            private static Dictionary<Type, Dictionary<string, PropertyInfo>> m_DataProperties = new Dictionary<Type, Dictionary<string, PropertyInfo>>();

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            public static void ProceedMessage(int messageId, XmlElement eleMessage)
            {
                // Ids 2401 and 2402 share one handler. Ids without a case, such as 2301 or 2404,
                // are ignored. Case 2302 calls the two-argument overload.
                switch (messageId)
                {
                    case 2801:
                        ProceedMessage_2801(eleMessage);
                        break;
                    case 2201:
                        ProceedMessage_2201(eleMessage);
                        break;
                    case 2202:
                        ProceedMessage_2202(eleMessage);
                        break;
                    case 2203:
                        ProceedMessage_2203(eleMessage);
                        break;
                    case 2302:
                        ProceedMessage_2302(eleMessage, "todo?");
                        break;
                    case 2303:
                        ProceedMessage_2303(eleMessage);
                        break;
                    case 2401:
                    case 2402:
                        ProceedMessage_2401_2402(eleMessage);
                        break;
                    case 2403:
                        ProceedMessage_2403(eleMessage);
                        break;
                }

            }


            /// <summary>
            /// Die Daten werden in das WCReport Verzeichnis in eine TXT-Datei geschrieben
            /// </summary>
            /// <param name="eleMessage"></param>
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            private static void ProceedMessage_2801(XmlElement eleMessage)
            {
                // The file name defaults to a new GUID. When the message has a project element, a
                // name derived from the trimmed project text by GetValidFolderAndFilename is used
                // instead, so messages for the same project go to the same file.
                String dateiname = Guid.NewGuid().ToString();
                String projektname = string.Empty;
                String path = string.Empty;
                String messages = string.Empty;
                StreamWriter writer = null;
                if (eleMessage.GetElementsByTagName("project").Count > 0)
                {
                    projektname = eleMessage.GetElementsByTagName("project")[0].InnerText.Trim();
                    dateiname = V9FileStructure.GetValidFolderAndFilename(projektname);
                }

                // The target is DataRoot/Data/WCReport/<name>.txt. The folder is created if it
                // does not yet exist, so the StreamWriter below can open the path.
                path = Path.Combine(TORLATIX.WinCan.Common.Application.Environment.DataRoot, "Data", "WCReport", dateiname + ".txt");

                if (!Directory.Exists(Path.Combine(TORLATIX.WinCan.Common.Application.Environment.DataRoot, "Data", "WCReport")))
                {
                    Directory.CreateDirectory(Path.Combine(TORLATIX.WinCan.Common.Application.Environment.DataRoot, "Data", "WCReport"));
                }
                // When the file already exists, only its second line is kept. Line one is the
                // project name and is rewritten below; everything from line three on is discarded.
                // Example: an old file of P1, keep, a, b becomes P1, keep, followed by the new
                // message lines. A file with fewer than two lines yields null, which is written as
                // an empty line.
                if (File.Exists(path))
                {
                    StreamReader rs = new StreamReader(path);
                    rs.ReadLine();
                    messages = rs.ReadLine();
                    rs.Close();
                    rs.Dispose();
                    rs = null;
                    File.Delete(path);
                }
                // File layout: line one is the project name (empty if the message had none), line
                // two is the carried-over second line, and after that comes one line per child
                // element named message, using its text. The match on message is case-sensitive
                // here.
                writer = new StreamWriter(path);
                writer.WriteLine(projektname);
                writer.WriteLine(messages);
                foreach (XmlElement eleMessageItem in eleMessage.ChildNodes)
                {
                    if (eleMessageItem.LocalName.Equals("message"))
                    {
                        writer.WriteLine(eleMessageItem.InnerText);
                    }
                }
                writer.Close();
                writer.Dispose();
                writer = null;
            }

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            private static void ProceedMessage_2201(XmlElement eleMessage)
            {
                // Holds up to two point rows from a POINTDATAREPEAT block: label, X, Y and level.
                // The counter starts at -1 and is advanced before each row is written, so indexes
                // 0 and 1 are used.
                String[] schaden = new string[2];
                decimal[] verID = new decimal[2];
                decimal[] po_x = new decimal[2];
                decimal[] po_y = new decimal[2];
                decimal out_val;
                int counter = -1;
                Section section = null;
                SecInspection secins = null;

                // First tries to find the section by the GUID in ReferenceID. Guid.Parse throws on
                // text that is not a GUID, while empty text skips the lookup. A section without
                // data is treated as not found.
                if (eleMessage.GetElementsByTagName("ReferenceID").Count > 0)
                {
                    String htId = eleMessage.GetElementsByTagName("ReferenceID")[0].InnerText.Trim();
                    if (htId != "")
                    {
                        section = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.FindSectionByPK(Guid.Parse(htId));
                        if (section == null || section.Data == null)
                        {
                            section = null;
                        }
                    }
                }

                // Falls back to finding the section by the key in objId. If neither lookup finds a
                // section with data, the method returns and nothing is changed or committed.
                if (section == null && eleMessage.GetElementsByTagName("objId").Count > 0)
                {
                    String BalkenId = eleMessage.GetElementsByTagName("objId")[0].InnerText.Trim();
                    section = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.FindSectionByKey(BalkenId);
                    if (section == null || section.Data == null)
                    {
                        section = null;
                    }
                }

                if (section == null)
                {
                    return;
                }

                // Clearing OBJ_Deleted restores a section that was marked deleted, so updating it
                // also brings it back.
                if (section.Data.OBJ_Deleted != null)
                {
                    section.Data.OBJ_Deleted = null;
                }

                // Loads the lazy inspection collection before counting it. Otherwise an unloaded
                // collection could look empty and a second inspection would be created.
                if (section.Data.SECINSP.IsLoaded == false)
                {
                    section.Data.SECINSP.Load();
                }
                if (section.Data.SECINSP != null && section.Data.SECINSP.Count > 0)
                {
                    // per Default wird hier die erste Haltungsinspektion ausgewählt.
                    secins = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Cast(section.Data.SECINSP.First());
                }
                else
                {
                    // With no existing inspection, a new one is created under the section, so
                    // later field writes always have an inspection to go into.
                    secins = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Cast((TORLATIX.WinCan.Data.EF.SECINSP)TORLATIX.WinCan.WCProject.CurrentProject.NewObject(typeof(TORLATIX.WinCan.Data.EF.SECINSP), section, false));
                }

                // Restores the chosen inspection as well if it was marked deleted.
                if (secins.Data.INS_Deleted != null)
                {
                    secins.Data.INS_Deleted = null;
                }

                // The break at the end of this loop body stops it after its first pass. The inner
                // loop therefore walks all children of the message exactly once, as long as the
                // message has at least one child element.
                foreach (XmlElement eleChild in eleMessage.ChildNodes)
                {
                    // preventing that pre defined empty fields are overwritten
                    foreach (XmlElement eleMessages in eleMessage.ChildNodes)
                    {
                        // Values named POINTDATA1_ are handed to SetPropertyValue with the
                        // upper-cased name and are written to both the section and the inspection.
                        // Empty values are not passed along, so fields that are already filled
                        // keep their content.
                        if (eleMessages.LocalName.ToUpper().StartsWith("POINTDATA1_"))
                        {
                            if (!eleMessages.InnerText.Trim().Equals(""))
                            {
                                switch (eleMessages.LocalName.ToUpper())
                                {
                                    case "X_COORD":
                                        SetPropertyValue(
                                            eleMessages.LocalName.ToUpper(),
                                            eleMessages.InnerXml,
                                            section.Data, secins.Data);
                                        break;
                                    default:
                                        SetPropertyValue(
                                            eleMessages.LocalName.ToUpper(),
                                            eleMessages.InnerText,
                                            section.Data, secins.Data);
                                        break;

                                }
                            }
                            else
                            {
                                switch (eleMessages.LocalName.ToUpper())
                                {
                                    case "X_COORD":
                                        SetPropertyValue(
                                            eleMessages.LocalName.ToUpper(),
                                            eleMessages.InnerXml,
                                            section.Data, secins.Data);
                                        break;
                                }
                            }
                        }
                        else if (eleMessages.LocalName.ToUpper().StartsWith("COLLINSDATA_"))
                        {
                            // Values named COLLINSDATA_ go to both section and inspection in the
                            // same way, again only when the text is not empty or whitespace.
                            if (!eleMessages.InnerText.Trim().Equals(""))
                            {
                                SetPropertyValue(
                                    eleMessages.LocalName.ToUpper(),
                                    eleMessages.InnerText,
                                    section.Data, secins.Data);
                            }
                        }
                        else if (eleMessages.LocalName.Equals("POINTDATAREPEAT"))
                        {
                            foreach (XmlElement eleMessage2 in eleMessages.ChildNodes)
                            {
                                // Reads at most two POINTDATAROW entries, counted across every
                                // POINTDATAREPEAT block of the message. Coordinates are parsed
                                // with the current culture, and text that fails to parse leaves
                                // the slot at 0.
                                if (eleMessage2.LocalName.Equals("POINTDATAROW") && counter < schaden.Length - 1)
                                {
                                    counter++;
                                    foreach (XmlElement eleMessage3 in eleMessage2.ChildNodes)
                                    {
                                        switch (eleMessage3.LocalName.ToUpper())
                                        {
                                            case "POINTLABEL":
                                                schaden[counter] = eleMessage3.InnerText;
                                                break;
                                            case "XCOORD":
                                                if (decimal.TryParse(eleMessage3.InnerText, out out_val))
                                                {
                                                    po_x[counter] = out_val;
                                                }
                                                break;
                                            case "YCOORD":
                                                if (decimal.TryParse(eleMessage3.InnerText, out out_val))
                                                {
                                                    po_y[counter] = out_val;
                                                }
                                                break;
                                            case "LEVELCOORD":
                                                if (decimal.TryParse(eleMessage3.InnerText, out out_val))
                                                {
                                                    verID[counter] = out_val;
                                                }
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    break;
                }
                // Commits all changes at once, then asks views showing this section to refresh.
                TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Commit(true, null);

                Messages message = Messages.RefreshObjectViewByObject;
                Messaging.SpreadMessage(null, message, section.Data, typeof(TORLATIX.WinCan.Data.EF.SECTION));
            }

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            private static void ProceedMessage_2202(XmlElement eleMessage)
            {
                // Coordinates start as empty text and become 0 unless a POINTDATAROW supplies
                // them.
                String xco = "";
                String yco = "";
                String lco = "";

                decimal xcoord = 0;
                decimal ycoord = 0;
                decimal lcoord = 0;

                SecObservation secObs = null;


                // The observation is found only by the GUID in ReferenceID, with no key fallback.
                // If nothing is found, the method does nothing at all.
                if (eleMessage.GetElementsByTagName("ReferenceID").Count > 0)
                {
                    String htId = eleMessage.GetElementsByTagName("ReferenceID")[0].InnerText.Trim();
                    if (htId != "")
                    {
                        secObs = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.FindSecObservationByPK(Guid.Parse(htId));
                        if (secObs == null || secObs.Data == null)
                        {
                            secObs = null;
                        }
                    }
                }

                if (secObs != null)
                {

                    foreach (XmlElement eleChild in eleMessage.ChildNodes)
                    {
                        if (eleChild.LocalName.Equals("POINTDATAREPEAT"))
                        {
                            foreach (XmlElement eleMessage2 in eleChild.ChildNodes)
                            {
                                // Element names are matched case-sensitively here. Each row
                                // overwrites the previous values, so when there are several rows
                                // the last XCOORD, YCOORD and LEVELCOORD found win.
                                if (eleMessage2.LocalName.Equals("POINTDATAROW"))
                                {
                                    foreach (XmlElement eleMessage3 in eleMessage2.ChildNodes)
                                    {
                                        switch (eleMessage3.LocalName)
                                        {
                                            case "XCOORD":
                                                xco = eleMessage3.InnerText;
                                                break;
                                            case "YCOORD":
                                                yco = eleMessage3.InnerText;
                                                break;
                                            case "LEVELCOORD":
                                                lco = eleMessage3.InnerText;
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    
                    // Non-empty text is parsed with Super.USCulture, so "12.5" becomes 12.5. Text
                    // that does not parse throws FormatException. Empty text leaves the coordinate
                    // at 0.
                    if (xco.Trim() != "")
                    {
                        xcoord = decimal.Parse(xco.Trim(), Super.USCulture);
                    }
                    if (yco.Trim() != "")
                    {
                        ycoord = decimal.Parse(yco.Trim(), Super.USCulture);
                    }
                    if (lco.Trim() != "")
                    {
                        lcoord = decimal.Parse(lco.Trim(), Super.USCulture);
                    }

                    // Uses the observation's existing start point if it has one. Otherwise a new
                    // point is created under the observation. Either way X, Y and Z are all
                    // overwritten, including with 0 for values the message did not supply.
                    _Point po = secObs.GetStartPoint();
                    
                    // Falls der start-punkt nicht vorhanden sein sollte, dann eben neu anlegen
                    if (po == null)
                    {
                        po = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Cast((TORLATIX.WinCan.Data.EF.POINT)TORLATIX.WinCan.WCProject.CurrentProject.NewObject(typeof(TORLATIX.WinCan.Data.EF.POINT), secObs, false));
                    }
                    po.Data.POINT_X = xcoord;
                    po.Data.POINT_Y = ycoord;
                    po.Data.POINT_Z = lcoord;

                    // Stores the point as the observation's start point, commits, and refreshes
                    // views of the observation.
                    secObs.SetStartPoint(po);
                    TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Commit(true, null);
                    Messaging.SpreadMessage(null, Messages.RefreshObjectViewByObject, secObs.Data, typeof(TORLATIX.WinCan.Data.EF.SECOBS));
                }
            }


            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            private static void ProceedMessage_2203(XmlElement eleMessage)
            {
                // Same row buffers as in the section handler: up to two labels with X, Y and
                // level, filled in order from index 0.
                String[] schaden = new string[2];
                decimal[] verID = new decimal[2];
                decimal[] po_x = new decimal[2];
                decimal[] po_y = new decimal[2];
                decimal out_val;
                int counter = -1;
                TORLATIX.WinCan.Business.Node node = null;
                NodeInspection nodeins = null;


                // Looks the node up in three steps. The first is the GUID in ReferenceID, where
                // empty text skips the lookup and malformed text makes Guid.Parse throw.
                if (eleMessage.GetElementsByTagName("ReferenceID").Count > 0)
                {
                    String htId = eleMessage.GetElementsByTagName("ReferenceID")[0].InnerText.Trim();
                    if (htId != "")
                    {
                        node = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.FindNodeByPK(Guid.Parse(htId));
                        if (node == null || node.Data == null)
                        {
                            node = null;
                        }
                    }
                }

                String BalkenId = "";

                // The fallback uses objId when that element exists. ShaftID is consulted only when
                // there is no objId element at all. Example: an objId that matches nothing with a
                // valid ShaftID still leaves the node not found.
                if (node == null && eleMessage.GetElementsByTagName("objId").Count > 0)
                {
                    BalkenId = eleMessage.GetElementsByTagName("objId")[0].InnerText.Trim();
                    node = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.FindNodeByKey(BalkenId);
                    if (node == null || node.Data == null)
                    {
                        node = null;
                    }
                }
                else if (node == null && eleMessage.GetElementsByTagName("ShaftID").Count > 0)
                {
                    BalkenId = eleMessage.GetElementsByTagName("ShaftID")[0].InnerText.Trim();
                    node = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.FindNodeByKey(BalkenId);
                    if (node == null || node.Data == null)
                    {
                        node = null;
                    }
                }

                // Without a node that has data, nothing is changed or committed.
                if (node == null)
                {
                    return;
                }

                // Restores a node marked deleted, loads its lazy inspection list, then takes the
                // first inspection or creates one under the node. The chosen inspection is also
                // restored if it was marked deleted.
                if (node.Data.OBJ_Deleted != null)
                {
                    node.Data.OBJ_Deleted = null;
                }

                if (node.Data.NODINSP.IsLoaded == false)
                {
                    node.Data.NODINSP.Load();
                }

                if (node.Data.NODINSP != null && node.Data.NODINSP.Count > 0)
                {
                    nodeins = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Cast(node.Data.NODINSP.First());
                }
                else
                {
                    nodeins = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Cast((TORLATIX.WinCan.Data.EF.NODINSP)TORLATIX.WinCan.WCProject.CurrentProject.NewObject(typeof(TORLATIX.WinCan.Data.EF.NODINSP), node, false));
                }

                if (nodeins.Data.INS_Deleted != null)
                {
                    nodeins.Data.INS_Deleted = null;
                }

                // As in the section handler, the break ends the outer loop after one pass, so the
                // children are walked once.
                foreach (XmlElement eleChild in eleMessage.ChildNodes)
                {
                    foreach (XmlElement eleMessages in eleMessage.ChildNodes)
                    {
                        // Accepts both POINTDATA1_ and POINTDATA2_ names and writes each non-empty
                        // value to both the node and its inspection through the name mapping.
                        if (eleMessages.LocalName.ToUpper().StartsWith("POINTDATA1_") || eleMessages.LocalName.ToUpper().StartsWith("POINTDATA2_"))
                        {
                            if (!eleMessages.InnerText.Trim().Equals(""))
                            {
                                eleMessages.LocalName.ToUpper();
                                String name = eleMessages.LocalName.ToUpper();
                                String value = eleMessages.InnerText;
                                SetPropertyValue(name, value, node.Data, nodeins.Data);
                            }
                        }
                        else if (eleMessages.LocalName.ToUpper().StartsWith("COLLINSDATA_") || eleMessages.LocalName.ToUpper().StartsWith("COLLDATA_"))
                        {
                            if (!eleMessages.InnerText.Trim().Equals(""))
                            {
                                eleMessages.LocalName.ToUpper();
                                String name = eleMessages.LocalName.ToUpper();
                                String value = eleMessages.InnerText;
                                SetPropertyValue(name, value, node.Data, nodeins.Data);
                            }
                        }
                        else if (eleMessages.LocalName.Equals("POINTDATAREPEAT"))
                        {
                            foreach (XmlElement eleMessage2 in eleMessages.ChildNodes)
                            {
                                // Reads at most two point rows in total, with coordinates parsed
                                // in the current culture.
                                if (eleMessage2.LocalName.Equals("POINTDATAROW") && counter < schaden.Length - 1)
                                {
                                    counter++;
                                    foreach (XmlElement eleMessage3 in eleMessage2.ChildNodes)
                                    {
                                        switch (eleMessage3.LocalName.ToUpper())
                                        {
                                            case "POINTLABEL":
                                                schaden[counter] = eleMessage3.InnerText;
                                                break;
                                            case "XCOORD":
                                                if (decimal.TryParse(eleMessage3.InnerText, out out_val))
                                                {
                                                    po_x[counter] = out_val;
                                                }
                                                break;
                                            case "YCOORD":
                                                if (decimal.TryParse(eleMessage3.InnerText, out out_val))
                                                {
                                                    po_y[counter] = out_val;
                                                }
                                                break;
                                            case "LEVELCOORD":
                                                if (decimal.TryParse(eleMessage3.InnerText, out out_val))
                                                {
                                                    verID[counter] = out_val;
                                                }
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    break;
                }
                // Commits, then refreshes views that show this node.
                TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Commit(true, null);
                Messaging.SpreadMessage(null, Messages.RefreshObjectViewByObject, node.Data, typeof(TORLATIX.WinCan.Data.EF.NODE));
            }

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            private static void ProceedMessage_2302(XmlElement eleMessage, String blah)
            {
                // Per call: color holds the current node element's text, key holds its name after
                // the POINTDATA1_ prefix, and nindex is the index of the point row whose label
                // matched that text, or -1.
                String color = "";
                String key = "";
                Int32 nindex = -1;

                String[] n_key = new string[2];
                decimal[] n_XCOORD = new decimal[2];
                decimal[] n_YCOORD = new decimal[2];
                decimal[] n_LEVELCOORD = new decimal[2];
                decimal out_ch;
                int counter = -1;

                Section sec = null;

                // Finds the section by the key in the Id element. When it is missing or matches
                // nothing, a new section is created with no parent, so this message always ends
                // with a section to update.
                if (eleMessage.GetElementsByTagName("Id").Count > 0)
                {
                    var eleId = eleMessage.GetElementsByTagName("Id")[0].InnerText.Trim();
                    sec = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.FindSectionByKey(eleId);
                    if (sec == null || sec.Data == null)
                    {
                        sec = null;
                    }
                }
                if (sec == null)
                {
                    sec = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Cast((TORLATIX.WinCan.Data.EF.SECTION)TORLATIX.WinCan.WCProject.CurrentProject.NewObject(typeof(TORLATIX.WinCan.Data.EF.SECTION), null, false));
                }



                // Restores a section that was marked deleted before writing to it.
                if (sec.Data.OBJ_Deleted != null)
                {
                    sec.Data.OBJ_Deleted = null;
                }


                TORLATIX.WinCan.Business.Node node;
                _Point po;

                // Only children named lineArr are read, and within each only the children of its
                // first child node. Elements are handled in document order, so a POINTDATAREPEAT
                // block must come before NODE_IN and NODE_OUT for their labels and coordinates to
                // be known when the nodes are processed.
                foreach (XmlElement eleLine in eleMessage.ChildNodes)
                {
                    if (eleLine.LocalName.Equals("lineArr"))
                    {
                        foreach (XmlElement eleMessage2 in eleLine.ChildNodes[0])
                        {
                            if (eleMessage2.LocalName.Equals("POINTDATAREPEAT"))
                            {
                                foreach (XmlElement eleMessage3 in eleMessage2.ChildNodes)
                                {
                                    // Fills at most two point rows across the whole message.
                                    // Coordinates are parsed with NumberStyles.Number and
                                    // Super.USCulture, so "1,234.5" gives 1234.5. Text that fails
                                    // to parse leaves 0.
                                    if (eleMessage3.LocalName.Equals("POINTDATAROW") && counter < n_key.Length - 1)
                                    {
                                        counter++;
                                        foreach (XmlElement eleMessage4 in eleMessage3.ChildNodes)
                                        {
                                            switch (eleMessage4.LocalName.ToUpper())
                                            {
                                                //Label = key
                                                case "POINTLABEL":
                                                    n_key[counter] = eleMessage4.InnerText;
                                                    break;
                                                case "XCOORD":
                                                    if (decimal.TryParse(eleMessage4.InnerText, NumberStyles.Number, Super.USCulture, out out_ch))
                                                    {
                                                        n_XCOORD[counter] = out_ch;
                                                    }
                                                    break;
                                                case "YCOORD":
                                                    if (decimal.TryParse(eleMessage4.InnerText, NumberStyles.Number, Super.USCulture, out out_ch))
                                                    {
                                                        n_YCOORD[counter] = out_ch;
                                                    }
                                                    break;
                                                case "LEVELCOORD":
                                                    if (decimal.TryParse(eleMessage4.InnerText, NumberStyles.Number, Super.USCulture, out out_ch))
                                                    {
                                                        n_LEVELCOORD[counter] = out_ch;
                                                    }
                                                    break;
                                            }
                                        }
                                    }
                                }
                            }
                            else if (eleMessage2.LocalName.ToUpper().StartsWith("POINTDATA1_"))
                            {
                                if (!eleMessage2.InnerText.Trim().Equals(""))
                                {
                                    // Strips the POINTDATA1_ prefix to get the key. Example:
                                    // POINTDATA1_NODE_IN gives NODE_IN. Elements with empty text
                                    // are skipped entirely.
                                    key = eleMessage2.LocalName.ToUpper().Substring("POINTDATA1_".Length);
                                    color = eleMessage2.InnerText;
                                    switch (key)
                                    {
                                        case "NODE_IN":
                                        case "NODE_OUT":
                                            // Finds the node whose key equals the element text, or
                                            // creates a new one with that key. A node that was
                                            // marked deleted is restored and committed right away.
                                            node = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.FindNodeByKey(eleMessage2.InnerText);
                                            if (node == null || node.Data == null)
                                            {
                                                node = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Cast((TORLATIX.WinCan.Data.EF.NODE)TORLATIX.WinCan.WCProject.CurrentProject.NewObject(typeof(TORLATIX.WinCan.Data.EF.NODE), null, false));
                                                node.Data.OBJ_Key = eleMessage2.InnerText;
                                            }

                                            if (node.Data.OBJ_Deleted != null)
                                            {
                                                node.Data.OBJ_Deleted = null;
                                                TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Commit(true, null);
                                            }

                                            // Matches the node text against the two row labels.
                                            // Both checks run and index 1 is checked last, so it
                                            // wins if both labels are equal. Example: labels A and
                                            // B with text B gives index 1. When no row matched, or
                                            // no rows were read, the value stays -1 and the node's
                                            // point is not touched.
                                            nindex = -1;

                                            if (color.Equals(n_key[0]))
                                            {
                                                nindex = 0;
                                            }
                                            if (color.Equals(n_key[1]))
                                            {
                                                nindex = 1;
                                            }
                                            if (nindex != -1)
                                            {
                                                // Creates a point from the matched row's
                                                // coordinates, inserts it, and assigns it to the
                                                // node.
                                                po = new _Point(n_XCOORD[nindex], n_YCOORD[nindex], n_LEVELCOORD[nindex], GeoObjDef.UNDEFINED);
                                                TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Insert(po, 1);
                                                node.SetPoint(po);
                                            }
                                            // NODE_IN sets the section's from-node reference and
                                            // NODE_OUT sets its to-node reference, both to the
                                            // node's primary key.
                                            if (key == "NODE_IN")
                                            {
                                                sec.Data.OBJ_FromNode_REF = node.Data.OBJ_PK;
                                            }
                                            if (key == "NODE_OUT")
                                            {
                                                sec.Data.OBJ_ToNode_REF = node.Data.OBJ_PK;
                                            }
                                            break;
                                        default:
                                            // Any other POINTDATA1_ field is written to the
                                            // section only, using the full upper-cased name.
                                            SetPropertyValue(
                                                eleMessage2.LocalName.ToUpper(),
                                                eleMessage2.InnerText,
                                                sec.Data);
                                            break;

                                    }
                                }
                            }
                            else if (eleMessage2.LocalName.ToUpper().StartsWith("COLLINSDATA_"))
                            {
                                // COLLINSDATA_ values are passed along even when empty. An empty
                                // string fails the typed parses in SetPropertyValue and so changes
                                // nothing there, but it is written as-is into a string property.
                                SetPropertyValue(
                                    eleMessage2.LocalName.ToUpper(),
                                    eleMessage2.InnerText,
                                    sec.Data);
                            }
                        }
                    }
                }
                // Commits and refreshes the map objects that show this section.
                TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Commit(true, null);
                Messaging.SpreadMessage(null, Messages.RefreshMapObjectsByObject, sec.Data, typeof(TORLATIX.WinCan.Data.EF.SECTION));
            }

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            private static void ProceedMessage_2302(XmlElement eleMessage)
            {
                // Like the other overload, this finds the section by Id or creates it, and
                // restores it if it was deleted. It additionally takes the first inspection, or
                // creates one, and field values go to both the section and that inspection.
                String[] n_key = new string[2];
                decimal[] n_XCOORD = new decimal[2];
                decimal[] n_YCOORD = new decimal[2];
                decimal[] n_LEVELCOORD = new decimal[2];
                decimal out_ch;
                int counter = -1;

                Section sec = null;

                if (eleMessage.GetElementsByTagName("Id").Count > 0)
                {
                    var eleId = eleMessage.GetElementsByTagName("Id")[0].InnerText.Trim();
                    sec = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.FindSectionByKey(eleId);
                    if (sec == null || sec.Data == null)
                    {
                        sec = null;
                    }
                }
                if (sec == null)
                {
                    sec = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Cast((TORLATIX.WinCan.Data.EF.SECTION)TORLATIX.WinCan.WCProject.CurrentProject.NewObject(typeof(TORLATIX.WinCan.Data.EF.SECTION), null, false));
                }



                if (sec.Data.OBJ_Deleted != null)
                {
                    sec.Data.OBJ_Deleted = null;
                }

                SecInspection secins = null;
                if (sec.Data.SECINSP.IsLoaded == false)
                {
                    sec.Data.SECINSP.Load();
                }

                if (sec.Data.SECINSP != null && sec.Data.SECINSP.Count > 0)
                {
                    secins = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Cast(sec.Data.SECINSP.First());
                }
                else
                {
                    secins = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Cast((TORLATIX.WinCan.Data.EF.SECINSP)TORLATIX.WinCan.WCProject.CurrentProject.NewObject(typeof(TORLATIX.WinCan.Data.EF.SECINSP), sec, false));
                }

                if (secins.Data.INS_Deleted != null)
                {
                    secins.Data.INS_Deleted = null;
                }

                NodeInspection nodeins;
                TORLATIX.WinCan.Business.Node node;
                TORLATIX.WinCan.Business.GeoObject go;
                _Point po;
                TORLATIX.WinCan.Business.GeoObjX x;


                // Walks the first child of each lineArr element in document order, so row labels
                // must come before the node elements that refer to them.
                foreach (XmlElement eleLine in eleMessage.ChildNodes)
                {
                    if (eleLine.LocalName.Equals("lineArr"))
                    {
                        foreach (XmlElement eleMessage2 in eleLine.ChildNodes[0])
                        {
                            if (eleMessage2.LocalName.ToUpper().StartsWith("POINTDATA1_"))
                            {
                                if (!eleMessage2.InnerText.Trim().Equals(""))
                                {
                                    switch (eleMessage2.LocalName.ToUpper())
                                    {
                                        case "NODE_IN":
                                            // For a node element, finds the node by its text or
                                            // creates one with that key. A newly created node also
                                            // gets its first inspection, or a new one. A node
                                            // marked deleted is restored and committed at once.
                                            node = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.FindNodeByKey(eleMessage2.InnerText);
                                            if (node == null || node.Data == null)
                                            {
                                                node = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Cast((TORLATIX.WinCan.Data.EF.NODE)TORLATIX.WinCan.WCProject.CurrentProject.NewObject(typeof(TORLATIX.WinCan.Data.EF.NODE), null, false));
                                                node.Data.OBJ_Key = eleMessage2.InnerText;
                                                nodeins = null;
                                                if (node.Data.NODINSP != null && node.Data.NODINSP.Count > 0)
                                                {
                                                    nodeins = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Cast(node.Data.NODINSP.First());
                                                }
                                                else
                                                {
                                                    nodeins = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Cast((TORLATIX.WinCan.Data.EF.NODINSP)TORLATIX.WinCan.WCProject.CurrentProject.NewObject(typeof(TORLATIX.WinCan.Data.EF.NODINSP), node, false));
                                                }

                                            }

                                            if (node.Data.OBJ_Deleted != null)
                                            {
                                                node.Data.OBJ_Deleted = null;
                                                TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Commit(true, null);
                                            }

                                            // When the node text matches the first row label, the
                                            // section's first line geometry is reused, or a new
                                            // geo object is created. That geo object gets owner
                                            // redline and the row's coordinates as its reference.
                                            if (eleMessage2.InnerText.Equals(n_key[0]))
                                            {
                                                go = null;
                                                if (sec.GEOOBJS(GeoObjDef.LINIENGEOMETRIE, null, 0, 0) != null && sec.GEOOBJS(GeoObjDef.LINIENGEOMETRIE, null, 0, 0).Length > 0)
                                                {
                                                    go = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Cast(sec.GEOOBJS(GeoObjDef.LINIENGEOMETRIE, null, 0, 0)[0]);
                                                }
                                                else
                                                {
                                                    go = sec.NewGeoObject(n_key[0], GeoObjDef.UNDEFINED, false);
                                                }
                                                go.Data.GO_Owner = "redline";
                                                go.Data.GO_X_Reference = n_XCOORD[0];
                                                go.Data.GO_Y_Reference = n_YCOORD[0];
                                                go.Data.GO_Z_Reference = n_LEVELCOORD[0];

                                                // Adds a point with the same coordinates to the geo
                                                // object. Both are inserted and committed, the geo
                                                // object is linked to the section, the link record
                                                // is inserted, and the point becomes the section's
                                                // from point.
                                                po = go.NewPoint(n_XCOORD[0], n_YCOORD[0], n_LEVELCOORD[0], GeoObjDef.UNDEFINED, false);
                                                TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Insert(go, 1);
                                                TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Insert(po, 1);
                                                TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Commit(true, null);
                                                x = sec.AddGeoObject(go, true);
                                                TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Insert(x, 1);
                                                sec.SetFromPoint(po);
                                            }
                                            else if (eleMessage2.InnerText.Equals(n_key[1]))
                                            {
                                                go = null;
                                                if (sec.GEOOBJS(GeoObjDef.LINIENGEOMETRIE, null, 0, 0) != null && sec.GEOOBJS(GeoObjDef.LINIENGEOMETRIE, null, 0, 0).Length > 0)
                                                {
                                                    go = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Cast(sec.GEOOBJS(GeoObjDef.LINIENGEOMETRIE, null, 0, 0)[0]);
                                                }
                                                else
                                                {
                                                    go = sec.NewGeoObject(n_key[1], GeoObjDef.UNDEFINED, false);
                                                }
                                                go.Data.GO_Owner = "redline";
                                                go.Data.GO_X_Reference = n_XCOORD[1];
                                                go.Data.GO_Y_Reference = n_YCOORD[1];
                                                go.Data.GO_Z_Reference = n_LEVELCOORD[1];

                                                po = go.NewPoint(n_XCOORD[1], n_YCOORD[1], n_LEVELCOORD[1], GeoObjDef.UNDEFINED, false);
                                                TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Insert(go, 1);
                                                TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Insert(po, 1);
                                                TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Commit(true, null);
                                                x = sec.AddGeoObject(go, true);
                                                TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Insert(x, 1);
                                                sec.SetFromPoint(po);
                                            }

                                            // Whatever the label match, the section's from-node
                                            // reference is set to this node's primary key.
                                            sec.Data.OBJ_FromNode_REF = node.Data.OBJ_PK;
                                            break;
                                        case "NODE_OUT":
                                            // The NODE_OUT branch mirrors NODE_IN. It differs only
                                            // in setting the section's to point and to-node
                                            // reference.
                                            node = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.FindNodeByKey(eleMessage2.InnerText);
                                            if (node == null || node.Data == null)
                                            {
                                                node = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Cast((TORLATIX.WinCan.Data.EF.NODE)TORLATIX.WinCan.WCProject.CurrentProject.NewObject(typeof(TORLATIX.WinCan.Data.EF.NODE), null, false));
                                                node.Data.OBJ_Key = eleMessage2.InnerText;
                                                nodeins = null;
                                                if (node.Data.NODINSP != null && node.Data.NODINSP.Count > 0)
                                                {
                                                    nodeins = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Cast(node.Data.NODINSP.First());
                                                }
                                                else
                                                {
                                                    nodeins = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Cast((TORLATIX.WinCan.Data.EF.NODINSP)TORLATIX.WinCan.WCProject.CurrentProject.NewObject(typeof(TORLATIX.WinCan.Data.EF.NODINSP), node, false));
                                                }
                                            }

                                            if (node.Data.OBJ_Deleted != null)
                                            {
                                                node.Data.OBJ_Deleted = null;
                                                TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Commit(true, null);
                                            }

                                            if (eleMessage2.InnerText.Equals(n_key[0]))
                                            {
                                                go = null;
                                                if (sec.GEOOBJS(GeoObjDef.LINIENGEOMETRIE, null, 0, 0) != null && sec.GEOOBJS(GeoObjDef.LINIENGEOMETRIE, null, 0, 0).Length > 0)
                                                {
                                                    go = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Cast(sec.GEOOBJS(GeoObjDef.LINIENGEOMETRIE, null, 0, 0)[0]);
                                                }
                                                else
                                                {
                                                    go = sec.NewGeoObject(n_key[0], GeoObjDef.UNDEFINED, false);
                                                }
                                                go.Data.GO_Owner = "redline";
                                                go.Data.GO_X_Reference = n_XCOORD[0];
                                                go.Data.GO_Y_Reference = n_YCOORD[0];
                                                go.Data.GO_Z_Reference = n_LEVELCOORD[0];

                                                po = go.NewPoint(n_XCOORD[0], n_YCOORD[0], n_LEVELCOORD[0], GeoObjDef.UNDEFINED, false);
                                                TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Insert(go, 1);
                                                TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Insert(po, 1);
                                                TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Commit(true, null);
                                                x = sec.AddGeoObject(go, true);
                                                TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Insert(x, 1);
                                                sec.SetToPoint(po);
                                            }
                                            else if (eleMessage2.InnerText.Equals(n_key[1]))
                                            {
                                                go = null;
                                                if (sec.GEOOBJS(GeoObjDef.LINIENGEOMETRIE, null, 0, 0) != null && sec.GEOOBJS(GeoObjDef.LINIENGEOMETRIE, null, 0, 0).Length > 0)
                                                {
                                                    go = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Cast(sec.GEOOBJS(GeoObjDef.LINIENGEOMETRIE, null, 0, 0)[0]);
                                                }
                                                else
                                                {
                                                    go = sec.NewGeoObject(n_key[1], GeoObjDef.UNDEFINED, false);
                                                }
                                                go.Data.GO_Owner = "redline";
                                                go.Data.GO_X_Reference = n_XCOORD[1];
                                                go.Data.GO_Y_Reference = n_YCOORD[1];
                                                go.Data.GO_Z_Reference = n_LEVELCOORD[1];

                                                po = go.NewPoint(n_XCOORD[1], n_YCOORD[1], n_LEVELCOORD[1], GeoObjDef.UNDEFINED, false);
                                                TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Insert(go, 1);
                                                TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Insert(po, 1);
                                                TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Commit(true, null);
                                                x = sec.AddGeoObject(go, true);
                                                TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Insert(x, 1);
                                                sec.SetToPoint(po);
                                            }

                                            sec.Data.OBJ_ToNode_REF = node.Data.OBJ_PK;
                                            break;
                                        default:
                                            // Other POINTDATA1_ values are written to both the
                                            // section and the inspection.
                                            SetPropertyValue(
                                                eleMessage2.LocalName.ToUpper(),
                                                eleMessage2.InnerText,
                                                sec.Data, secins.Data);
                                            break;

                                    }
                                }
                            }
                            else if (eleMessage2.LocalName.ToUpper().StartsWith("COLLINSDATA_"))
                            {
                                SetPropertyValue(
                                    eleMessage2.LocalName.ToUpper(),
                                    eleMessage2.InnerText,
                                    sec.Data, secins.Data);
                            }
                            else if (eleMessage2.LocalName.Equals("POINTDATAREPEAT"))
                            {
                                // Reads up to two point rows. Unlike the other overload,
                                // coordinates here are parsed with the current culture.
                                foreach (XmlElement eleMessage3 in eleMessage2.ChildNodes)
                                {
                                    if (eleMessage3.LocalName.Equals("POINTDATAROW") && counter < n_key.Length - 1)
                                    {
                                        counter++;
                                        foreach (XmlElement eleMessage4 in eleMessage3.ChildNodes)
                                        {
                                            switch (eleMessage4.LocalName.ToUpper())
                                            {
                                                case "POINTLABEL":
                                                    n_key[counter] = eleMessage4.InnerText;
                                                    break;
                                                case "XCOORD":
                                                    if (decimal.TryParse(eleMessage4.InnerText, out out_ch))
                                                    {
                                                        n_XCOORD[counter] = out_ch;
                                                    }
                                                    break;
                                                case "YCOORD":
                                                    if (decimal.TryParse(eleMessage4.InnerText, out out_ch))
                                                    {
                                                        n_YCOORD[counter] = out_ch;
                                                    }
                                                    break;
                                                case "LEVELCOORD":
                                                    if (decimal.TryParse(eleMessage4.InnerText, out out_ch))
                                                    {
                                                        n_LEVELCOORD[counter] = out_ch;
                                                    }
                                                    break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Commits and refreshes the section's map objects.
                TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Commit(true, null);
                Messaging.SpreadMessage(null, Messages.RefreshMapObjectsByObject, sec.Data, typeof(TORLATIX.WinCan.Data.EF.SECTION));
            }

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            private static void ProceedMessage_2303(XmlElement eleMessage)
            {
                // Point rows are buffered as in the other handlers, but only the first row is used
                // for the node's position.
                String[] n_key = new string[2];
                decimal[] n_XCOORD = new decimal[2];
                decimal[] n_YCOORD = new decimal[2];
                decimal[] n_LEVELCOORD = new decimal[2];
                decimal out_ch;
                int counter = -1;
                TORLATIX.WinCan.Business.Node node = null;

                // Finds the node by the key in ShaftID. If it is not found, a new node is created
                // with no key set, so the values below always have a target.
                if (eleMessage.GetElementsByTagName("ShaftID").Count > 0)
                {
                    String shaftId = eleMessage.GetElementsByTagName("ShaftID")[0].InnerText.Trim();
                    node = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.FindNodeByKey(shaftId);
                    if (node == null || node.Data == null)
                    {
                        node = null;
                    }
                }

                if (node == null)
                {
                    node = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Cast((TORLATIX.WinCan.Data.EF.NODE)TORLATIX.WinCan.WCProject.CurrentProject.NewObject(typeof(TORLATIX.WinCan.Data.EF.NODE), null, false));
                }

                _Point po;
                foreach (XmlElement eleLine in eleMessage.ChildNodes)
                {
                    if (eleLine.LocalName.Equals("lineArr"))
                    {
                        // Walks the first child of each lineArr element. Non-empty POINTDATA2_ and
                        // COLLDATA_ values go to the node only.
                        foreach (XmlElement eleMessage2 in eleLine.ChildNodes[0])
                        {
                            if (eleMessage2.LocalName.ToUpper().StartsWith("POINTDATA2_"))
                            {
                                if (!eleMessage2.InnerText.Trim().Equals(""))
                                {
                                    eleMessage2.LocalName.ToUpper();
                                    String name = eleMessage2.LocalName.ToUpper();
                                    String value = eleMessage2.InnerText;
                                    SetPropertyValue(name, value, node.Data);
                                }
                            }
                            else if (eleMessage2.LocalName.ToUpper().StartsWith("COLLDATA_"))
                            {
                                if (!eleMessage2.InnerText.Trim().Equals(""))
                                {
                                    eleMessage2.LocalName.ToUpper();
                                    String name = eleMessage2.LocalName.ToUpper();
                                    String value = eleMessage2.InnerText;
                                    SetPropertyValue(name, value, node.Data);
                                }
                            }
                            else if (eleMessage2.LocalName.Equals("POINTDATAREPEAT"))
                            {
                                foreach (XmlElement eleMessage3 in eleMessage2.ChildNodes)
                                {
                                    // Row reading stops after two rows across all blocks, with
                                    // coordinates parsed in Super.USCulture.
                                    if (eleMessage3.LocalName.Equals("POINTDATAROW") && counter < n_key.Length - 1)
                                    {
                                        counter++;
                                        foreach (XmlElement eleMessage4 in eleMessage3.ChildNodes)
                                        {
                                            switch (eleMessage4.LocalName.ToUpper())
                                            {
                                                case "POINTLABEL":
                                                    n_key[counter] = eleMessage4.InnerText;
                                                    break;
                                                case "XCOORD":
                                                    if (decimal.TryParse(eleMessage4.InnerText, NumberStyles.Number, Super.USCulture, out out_ch))
                                                    {
                                                        n_XCOORD[counter] = out_ch;
                                                    }
                                                    break;
                                                case "YCOORD":
                                                    if (decimal.TryParse(eleMessage4.InnerText, NumberStyles.Number, Super.USCulture, out out_ch))
                                                    {
                                                        n_YCOORD[counter] = out_ch;
                                                    }
                                                    break;
                                                case "LEVELCOORD":
                                                    if (decimal.TryParse(eleMessage4.InnerText, NumberStyles.Number, Super.USCulture, out out_ch))
                                                    {
                                                        n_LEVELCOORD[counter] = out_ch;
                                                    }
                                                    break;
                                            }
                                        }
                                    }
                                }

                                // After each POINTDATAREPEAT block, a new point is built from the
                                // first row and set as the node's point. A later block adds no
                                // rows once two are stored, so it reuses row 0.
                                po = new _Point(n_XCOORD[0], n_YCOORD[0], n_LEVELCOORD[0], GeoObjDef.UNDEFINED);
                                TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Insert(po, 1);
                                node.SetPoint(po);
                            }
                        }
                    }
                }
                // Commits the changes. This handler sends no refresh message.
                TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Commit(true, null);
            }

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            private static void ProceedMessage_2401_2402(XmlElement eleMessage)
            {
                String secguid = "";
                String shaftguid = "";
                TORLATIX.WinCan.Business.Node shaft = null;

                // A ReferenceID element wins. Its GUID is stored in
                // Super.SuppressMapObjectSelectMessage and then used to select the object.
                // Guid.Parse throws on malformed text. If the element is present but empty,
                // nothing happens, and ShaftID is not looked at.
                if (eleMessage.GetElementsByTagName("ReferenceID").Count > 0)
                {
                    secguid = eleMessage.GetElementsByTagName("ReferenceID")[0].InnerText.Trim();
                    if (secguid != "")
                    {
                        Super.SuppressMapObjectSelectMessage = Guid.Parse(secguid);
                        TORLATIX.WinCan.WCProject.CurrentProject.CallSelectObjectForAny(Super.SuppressMapObjectSelectMessage);
                    }
                }
                else if (eleMessage.GetElementsByTagName("ShaftID").Count > 0)
                {
                    // Otherwise the node is found by the key in ShaftID. The string is non-empty
                    // only when a node was found, and only then is that node selected.
                    shaftguid = eleMessage.GetElementsByTagName("ShaftID")[0].InnerText.Trim();
                    shaft = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.FindNodeByKey(shaftguid);
                    if (shaft != null)
                    {
                        secguid = shaft.Data.OBJ_PK.ToString();
                    }
                    if (secguid != "")
                    {
                        TORLATIX.WinCan.WCProject.CurrentProject.CallSelectObjectForAny(shaft);
                    }
                }
            }


            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            private static void ProceedMessage_2403(XmlElement eleMessage)
            {
                // Sounds a 2500 Hz beep for 100 ms and changes nothing else.
                Console.Beep(2500, 100);
            }

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            private static void SetPropertyValue(
              string miraculixPropName,
              object propVal,
              params object[] args)
            {
                Dictionary<string, PropertyInfo> properties;
                PropertyInfo prop;
                decimal decTmpVal;
                DateTime dateTmpVal;
                bool boolTmpVal;
                Guid guidTmpVal;
                string propName = string.Empty;
                object val = null;

                // Translates the incoming field name through the project's GetMiraculIXMapping
                // table. Names missing from the table are ignored without error.
                var mapping = TORLATIX.WinCan.WCProject.CurrentProject.GetMiraculIXMapping(null);
                if (!mapping.ContainsKey(miraculixPropName))
                { return; }

                propName = mapping[miraculixPropName];

                // Applies the value to every object passed in. An object whose type has no
                // property of the mapped name is skipped, so one call can fill a section and its
                // inspection even when only one of them has that field.
                foreach (var dataObj in args)
                {
                    Type dataType = dataObj.GetType();
                    // Property lookup is cached per runtime type. The first call for a type
                    // reflects all its public properties into the cache; later calls reuse them.
                    if (m_DataProperties.ContainsKey(dataType))
                    {
                        properties = m_DataProperties[dataType];
                    }
                    else
                    {
                        var objProps = dataObj.GetType().GetProperties();
                        properties = objProps.ToDictionary(p => p.Name, p => p);
                        m_DataProperties.Add(dataType, properties);
                    }

                    if (properties.ContainsKey(propName))
                    {
                        val = null;
                        prop = properties[propName];
                        // Values for decimal?, DateTime?, bool? and Guid? properties are parsed
                        // from the value's string form with the current culture. A failed parse
                        // leaves val null, so the property keeps its old value. Example: "abc" for
                        // a decimal? changes nothing, while "3" sets 3.
                        if (prop.PropertyType.Equals(typeof(decimal?)))
                        {
                            if (decimal.TryParse(Convert.ToString(propVal), out decTmpVal))
                            {
                                val = decTmpVal;
                            }
                        }
                        else if (prop.PropertyType.Equals(typeof(DateTime?)))
                        {
                            if (DateTime.TryParse(Convert.ToString(propVal), out dateTmpVal))
                            {
                                val = dateTmpVal;
                            }
                        }
                        else if (prop.PropertyType.Equals(typeof(bool?)))
                        {
                            if (bool.TryParse(Convert.ToString(propVal), out boolTmpVal))
                            {
                                val = boolTmpVal;
                            }
                        }
                        else if (prop.PropertyType.Equals(typeof(Guid?)))
                        {
                            if (Guid.TryParse(Convert.ToString(propVal), out guidTmpVal))
                            {
                                val = guidTmpVal;
                            }
                        }
                        else
                            val = propVal;
                        if (val != null)
                        {
                            prop.SetValue(dataObj, val, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Queue item that wraps one message element taken from incoming XML.
        /// </summary>
        public class PipeMessage
        {
            private XmlElement m_XMLMessage = null;
            private bool m_Proceeded = false;

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            public PipeMessage(XmlElement eleMessage)
            {
                // Keeps the reference it is given; ProceedClientMessage passes in a deep clone.
                m_XMLMessage = eleMessage;
            }

            public XmlElement XMLMessage
            {
                get { return m_XMLMessage; }
            }

            /// <summary>
            /// Read-write flag, false when the item is created.
            /// </summary>
            public bool Proceeded
            {
                get { return m_Proceeded; }
                set { m_Proceeded = value; }
            }
        }
    }
}
