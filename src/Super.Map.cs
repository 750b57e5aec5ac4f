/*
 * Builds text command messages for a separate map process and writes each one over a named pipe.
 * Every builder joins a fixed command prefix, delimiter constants, list markers and GUIDs or
 * SQL-like key conditions into one string. It then passes that string to SendMessageToMap, which
 * connects a NamedPipeClientStream stored in the shared field m_PipeClientMap, writes the text,
 * and closes and disposes both the writer and the pipe. Because the field is normally reset to
 * null after each send, every message opens a fresh connection. The remaining members check
 * whether the map's pipe exists, list running map pipes, and let the user pick one.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using TORLATIX.WinCan;
using TORLATIX.Core;
using System.IO.Pipes;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Data.Objects.DataClasses;

namespace TORLATIX.App.WinCan.VX
{
    /// <summary>
    /// Diese Klasse stellt Methoden/Variablen für den globalen Zugriff auf grundsätzlicher Applikations-Ebene bereit
    /// </summary>
    public static partial class Super
    {
        /// <summary>
        /// Sendet eine Nachricht an die WinCan Map, 
        /// dass das ausgewählte Objekt angezeigt werden soll.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SendMessageToMap_ShowSelection()
        {
            // Stays null when no handled form is active; the guard before sending relies on this
            // to skip the send.
            List<Guid> l_Guids = null;
            // Without an active MDI child nothing is built or sent.
            if (TheMainForm.ActiveMdiChild != null)
            {
                // Every message here starts with this command constant and ends with PipStop; each
                // segment in between opens with API_SYS_DELIMITER followed by API_DELIMITER.
                String l_Message = TORLATIX.WinCanCOMM_V3.Commands.PipSelectElementEncrypted;
                l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_SYS_DELIMITER;
                l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_DELIMITER;
                // The opening segment pairs a fixed literal key with an empty GuidStart/GuidStop
                // list; the same opening recurs in the other selection builders.
                l_Message += "3_XFFWhjQ" + TORLATIX.WinCanCOMM_V3.Delimiters.API_SYS_DELIMITER +
                             TORLATIX.WinCanCOMM_V3.Lists.GuidStart;
                l_Message += TORLATIX.WinCanCOMM_V3.Lists.GuidStop;

                // Equals on a Form compares references, so only the project's section, lateral and
                // node forms are matched; any other child form leaves l_Guids null and nothing is
                // sent.
                if (TheMainForm.ActiveMdiChild.Equals(WCProject.CurrentProject.SectionForm))
                {
                    l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_SYS_DELIMITER;
                    l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_DELIMITER;
                    l_Message += TORLATIX.WinCanCOMM_V3.Lists.Section;
                    // The current selection of the section form is cast element by element to
                    // SECTION; Cast throws InvalidCastException if any element is of another
                    // entity type.
                    List<EntityObject> collSection = ((SectionForm)TORLATIX.WinCan.WCProject.CurrentProject.SectionForm).CurrentSections();
                    l_Guids = collSection.Cast<TORLATIX.WinCan.Data.EF.SECTION>().Select(o => o.GUId).ToList();
                    // Each GUID becomes Guid marker + GUID text + Separator, so two selected rows
                    // produce two entries, each ending in Separator, before the closing GuidStop.
                    foreach (Guid item in l_Guids)
                    {
                        Guid l_GuidAct = item;
                        l_Message += TORLATIX.WinCanCOMM_V3.Lists.Guid + l_GuidAct.ToString() +
                                     TORLATIX.WinCanCOMM_V3.Lists.Separator;
                    }
                    l_Message += TORLATIX.WinCanCOMM_V3.Lists.GuidStop;
                }
                else if (TheMainForm.ActiveMdiChild.Equals(WCProject.CurrentProject.LSForm))
                {
                    l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_SYS_DELIMITER;
                    l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_DELIMITER;
                    // Laterals are sent under the Section list marker and cast to SECTION as well,
                    // so the map receives them in the same form as sections.
                    l_Message += TORLATIX.WinCanCOMM_V3.Lists.Section;
                    List<EntityObject> collLat = ((LSForm)TORLATIX.WinCan.WCProject.CurrentProject.LSForm).CurrentLaterals();
                    l_Guids = collLat.Cast<TORLATIX.WinCan.Data.EF.SECTION>().Select(o => o.GUId).ToList();
                    foreach (Guid item in l_Guids)
                    {
                        Guid l_GuidAct = item;
                        l_Message += TORLATIX.WinCanCOMM_V3.Lists.Guid + l_GuidAct.ToString() +
                                     TORLATIX.WinCanCOMM_V3.Lists.Separator;
                    }
                    l_Message += TORLATIX.WinCanCOMM_V3.Lists.GuidStop;
                }
                else if (TheMainForm.ActiveMdiChild.Equals(WCProject.CurrentProject.NodeForm))
                {
                    l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_SYS_DELIMITER;
                    l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_DELIMITER;
                    // Nodes use the Node list marker and are cast to NODE.
                    l_Message += TORLATIX.WinCanCOMM_V3.Lists.Node;
                    List<EntityObject> collNode = ((NodeForm)TORLATIX.WinCan.WCProject.CurrentProject.NodeForm).CurrentNodes();
                    l_Guids = collNode.Cast<TORLATIX.WinCan.Data.EF.NODE>().Select(o => o.GUId).ToList();
                    foreach (Guid item in l_Guids)
                    {
                        Guid l_GuidAct = item;
                        l_Message += TORLATIX.WinCanCOMM_V3.Lists.Guid + l_GuidAct.ToString() +
                                     TORLATIX.WinCanCOMM_V3.Lists.Separator;
                    }
                    l_Message += TORLATIX.WinCanCOMM_V3.Lists.GuidStop;
                }
                // The closing segment with the second literal key is appended no matter which form
                // matched.
                l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_SYS_DELIMITER;
                l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_DELIMITER;
                l_Message += "oiS20ks3_8d" + TORLATIX.WinCanCOMM_V3.Delimiters.API_SYS_DELIMITER +
                             TORLATIX.WinCanCOMM_V3.Delimiters.API_SYS_DELIMITER;
                l_Message += TORLATIX.WinCanCOMM_V3.Lists.GuidStop;
                l_Message += TORLATIX.WinCanCOMM_V3.Commands.PipStop;
                // Sends only when at least one GUID was collected; with serverMustBeStarted true,
                // nothing is sent either if the map's pipe does not exist.
                if (l_Guids != null && l_Guids.Count > 0)
                {
                    Super.SendMessageToMap(l_Message, true);
                }
            }
        }

        /// <summary>
        /// Selects sections by key condition rather than by GUID; every element must be a SECTION.
        /// An empty list still sends a message whose condition segment is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SendMessageToMap_SelectSection(List<EntityObject> sections)
        {
            // Collects one clause per section; each clause carries its own leading OR, so the text
            // starts with " OR".
            string sections_sql = "";

            String l_Message = TORLATIX.WinCanCOMM_V3.Commands.PipSelectElementEncrypted;
            l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_SYS_DELIMITER;
            l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_DELIMITER;
            l_Message += "3_XFFWhjQ" + TORLATIX.WinCanCOMM_V3.Delimiters.API_SYS_DELIMITER +
                         TORLATIX.WinCanCOMM_V3.Lists.GuidStart;
            l_Message += TORLATIX.WinCanCOMM_V3.Lists.GuidStop;
            foreach (TORLATIX.WinCan.Data.EF.SECTION item in sections)
            {
                // For a key A'1 the clause becomes " OR Section.OBJ_Key = 'A''1' ", because
                // QuoteSqlValue doubles the quote.
                sections_sql += @" OR Section.OBJ_Key = '" + QuoteSqlValue(item.OBJ_Key) + @"' ";
            }
            l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_SYS_DELIMITER;
            l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_DELIMITER;
            // The second segment repeats the literal key and GuidStart, then carries the
            // conditions where a GUID list would otherwise stand.
            l_Message += "3_XFFWhjQ" + TORLATIX.WinCanCOMM_V3.Delimiters.API_SYS_DELIMITER +
                         TORLATIX.WinCanCOMM_V3.Lists.GuidStart;
            l_Message += sections_sql;
            l_Message += TORLATIX.WinCanCOMM_V3.Lists.GuidStop;

            l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_SYS_DELIMITER;
            l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_DELIMITER;
            l_Message += "oiS20ks3_8d" + TORLATIX.WinCanCOMM_V3.Delimiters.API_SYS_DELIMITER +
                         TORLATIX.WinCanCOMM_V3.Delimiters.API_SYS_DELIMITER;
            l_Message += TORLATIX.WinCanCOMM_V3.Lists.GuidStop;
            l_Message += TORLATIX.WinCanCOMM_V3.Commands.PipStop;
           
            // Passing true means nothing is sent when the map's pipe does not exist.
            Super.SendMessageToMap(l_Message, true);
        }

        /// <summary>
        /// Plain accessor pair for the shared m_SuppressMapObjectSelectMessage field; assignments
        /// are not validated.
        /// </summary>
        public static Guid SuppressMapObjectSelectMessage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_SuppressMapObjectSelectMessage; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_SuppressMapObjectSelectMessage = value; }
        }


        /// <summary>
        /// Sendet eine Nachricht an die WinCan Map, 
        /// dass Beobachtung gelöscht wurde.
        /// </summary>
        /// <param name="obsId">ID der gelöschten Observation</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SendMessageToMap_DeleteObservation(Guid obsId)
        {
            // A single list segment with the Observation marker and exactly one GUID entry; unlike
            // the selection messages, it has no literal-key opening or closing segment.
            String l_Message = TORLATIX.WinCanCOMM_V3.Commands.PipSelectElementEncrypted;
            l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_SYS_DELIMITER;
            l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_DELIMITER;
            l_Message += TORLATIX.WinCanCOMM_V3.Lists.Observation;
            l_Message += TORLATIX.WinCanCOMM_V3.Lists.Guid + obsId.ToString() + TORLATIX.WinCanCOMM_V3.Lists.Separator;
            l_Message += TORLATIX.WinCanCOMM_V3.Lists.GuidStop;
            l_Message += TORLATIX.WinCanCOMM_V3.Commands.PipStop;
            Super.SendMessageToMap(l_Message, true);
        }

        /// <summary>
        /// Änderungen an Beobachtungen werden derzeit nicht an die WinCan Map gemeldet.
        /// </summary>
        /// <param name="obsId">ID der Observation</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SendMessageToMap_ChangeObservation(Guid obsId)
        {
        }


        /// <summary>
        /// Selects a section by name through a text assignment: Text + "Section" + Assignment +
        /// name + Separator. The name is inserted as given, without quote doubling.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SendMessageToMap_SelectSection(string sectionName)
        {
            String l_Message = TORLATIX.WinCanCOMM_V3.Commands.PipSelectElementEncrypted;
            l_Message = TORLATIX.WinCanCOMM_V3.Commands.PipSelectElementEncrypted;
            l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_SYS_DELIMITER;
            l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_DELIMITER;
            l_Message += "3_XFFWhjQ" + TORLATIX.WinCanCOMM_V3.Delimiters.API_SYS_DELIMITER;
            // For the name S1 this segment is Text, "Section", Assignment, "S1", Separator,
            // followed by GuidStop.
            l_Message += TORLATIX.WinCanCOMM_V3.Lists.Text + "Section" +
                         TORLATIX.WinCanCOMM_V3.Lists.Assignment + sectionName + TORLATIX.WinCanCOMM_V3.Lists.Separator;
            l_Message += TORLATIX.WinCanCOMM_V3.Lists.GuidStop;
            l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_SYS_DELIMITER;
            l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_DELIMITER;
            l_Message += "oiS20ks3_8d" + TORLATIX.WinCanCOMM_V3.Delimiters.API_SYS_DELIMITER +
                         TORLATIX.WinCanCOMM_V3.Delimiters.API_SYS_DELIMITER;
            l_Message += TORLATIX.WinCanCOMM_V3.Lists.GuidStop;
            l_Message += TORLATIX.WinCanCOMM_V3.Commands.PipStop;
            Super.SendMessageToMap(l_Message, true);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SendMessageToMap_ApplyTheme(string theme)
        {
            // The theme text follows the Text marker directly, without a separator, and is closed
            // by GuidStop and PipStop.
            String l_Message = TORLATIX.WinCanCOMM_V3.Commands.PipSelectElementEncrypted;
            l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_SYS_DELIMITER;
            l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_DELIMITER;
            l_Message += "3_XFFWhjQ" + TORLATIX.WinCanCOMM_V3.Delimiters.API_SYS_DELIMITER + TORLATIX.WinCanCOMM_V3.Lists.Text;
            l_Message += theme;
            l_Message += TORLATIX.WinCanCOMM_V3.Lists.GuidStop;
            l_Message += TORLATIX.WinCanCOMM_V3.Commands.PipStop;
            // Passing false skips the pipe existence check, so a connection is always attempted
            // and can wait up to 8000 ms before the send reports false.
            Super.SendMessageToMap(l_Message, false);
        }

        /// <summary>
        /// Node counterpart of the list overload for sections; every element must be a NODE.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SendMessageToMap_SelectNode(List<EntityObject> nodes)
        {
            string nodes_sql = "";

            String l_Message = TORLATIX.WinCanCOMM_V3.Commands.PipSelectElementEncrypted;
            l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_SYS_DELIMITER;
            l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_DELIMITER;
            l_Message += "3_XFFWhjQ" + TORLATIX.WinCanCOMM_V3.Delimiters.API_SYS_DELIMITER +
                         TORLATIX.WinCanCOMM_V3.Lists.GuidStart;
            l_Message += TORLATIX.WinCanCOMM_V3.Lists.GuidStop;
            // An empty node list still produces and sends a message with an empty condition
            // segment.
            foreach (TORLATIX.WinCan.Data.EF.NODE item in nodes)
            {
                // Node keys are compared against Node.OBJ_Key in the same way as section keys in
                // the section overload.
                nodes_sql += @" OR Node.OBJ_Key = '" + QuoteSqlValue(item.OBJ_Key) + @"' ";
            }
            l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_SYS_DELIMITER;
            l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_DELIMITER;
            l_Message += "3_XFFWhjQ" + TORLATIX.WinCanCOMM_V3.Delimiters.API_SYS_DELIMITER +
                         TORLATIX.WinCanCOMM_V3.Lists.GuidStart;
            l_Message += nodes_sql;
            l_Message += TORLATIX.WinCanCOMM_V3.Lists.GuidStop;

            l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_SYS_DELIMITER;
            l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_DELIMITER;
            l_Message += "oiS20ks3_8d" + TORLATIX.WinCanCOMM_V3.Delimiters.API_SYS_DELIMITER +
                         TORLATIX.WinCanCOMM_V3.Delimiters.API_SYS_DELIMITER;
            l_Message += TORLATIX.WinCanCOMM_V3.Lists.GuidStop;
            l_Message += TORLATIX.WinCanCOMM_V3.Commands.PipStop;
            Super.SendMessageToMap(l_Message, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SendMessageToMap_SelectNode(string sectionName)
        {
            // Sends two separate messages, each over its own connection: first a Text "Node"
            // assignment segment, then one whose conditions compare the given name against
            // Section.OBJ_Key, both plain and after a Text "EndNode" assignment.
            String l_Message = TORLATIX.WinCanCOMM_V3.Commands.PipSelectElementEncrypted;
            l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_SYS_DELIMITER;
            l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_DELIMITER;
            l_Message += "3_XFFWhjQ" + TORLATIX.WinCanCOMM_V3.Delimiters.API_SYS_DELIMITER +
                         TORLATIX.WinCanCOMM_V3.Lists.GuidStart;
            l_Message += TORLATIX.WinCanCOMM_V3.Lists.GuidStop;
            l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_SYS_DELIMITER;
            l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_DELIMITER;
            l_Message += TORLATIX.WinCanCOMM_V3.Lists.Text + "Node" + TORLATIX.WinCanCOMM_V3.Lists.Assignment;
            l_Message += TORLATIX.WinCanCOMM_V3.Lists.GuidStop;
            l_Message += TORLATIX.WinCanCOMM_V3.Commands.PipStop;
            // The first message is sent and its connection closed before the second message is
            // built.
            Super.SendMessageToMap(l_Message, true);
            // Restarts the buffer so the second message begins with the command constant again.
            l_Message = TORLATIX.WinCanCOMM_V3.Commands.PipSelectElementEncrypted;
            l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_SYS_DELIMITER;
            l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_DELIMITER;
            l_Message += "3_XFFWhjQ" + TORLATIX.WinCanCOMM_V3.Delimiters.API_SYS_DELIMITER +
                         TORLATIX.WinCanCOMM_V3.Lists.GuidStart;
            // For the name K'7 the condition reads " OR Section.OBJ_Key = 'K''7' ".
            l_Message += @" OR Section.OBJ_Key = '" + QuoteSqlValue(sectionName) + @"' ";
            l_Message += TORLATIX.WinCanCOMM_V3.Lists.GuidStop;
            l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_SYS_DELIMITER;
            l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_DELIMITER;
            l_Message += TORLATIX.WinCanCOMM_V3.Lists.Text + "EndNode" + TORLATIX.WinCanCOMM_V3.Lists.Assignment;
            // The same condition is repeated under the EndNode assignment.
            l_Message += @" OR Section.OBJ_Key = '" + QuoteSqlValue(sectionName) + @"' ";
            l_Message += TORLATIX.WinCanCOMM_V3.Lists.GuidStop;
            l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_SYS_DELIMITER;
            l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_DELIMITER;
            l_Message += "oiS20ks3_8d" + TORLATIX.WinCanCOMM_V3.Delimiters.API_SYS_DELIMITER +
                         TORLATIX.WinCanCOMM_V3.Delimiters.API_SYS_DELIMITER;
            l_Message += TORLATIX.WinCanCOMM_V3.Lists.GuidStop;
            l_Message += TORLATIX.WinCanCOMM_V3.Commands.PipStop;
            Super.SendMessageToMap(l_Message,true);
        }

        /// <summary>
        /// Verdoppelt einfache Anführungszeichen, damit ein Wert sicher in einem SQL-Literal steht
        /// </summary>
        private static string QuoteSqlValue(object value)
        {
            // Convert.ToString returns an empty string for null, so a null key becomes an empty
            // literal; every single quote is doubled, e.g. A'B becomes A''B.
            return Convert.ToString(value).Replace("'", "''");
        }


        /// <summary>
        /// Sendet eine Beobachtung zur Distanzauswahl an die Karte
        /// </summary>
        /// <param name="obsId">ID der Observation</param>
        /// <param name="distance">Distanz zur Beobachtung</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SendMessageToMap_SelectObsDistance(Guid obsId, double distance)
        {
            String l_Message = TORLATIX.WinCanCOMM_V3.Commands.PipSelectElementEncrypted;
            l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_SYS_DELIMITER;
            l_Message += TORLATIX.WinCanCOMM_V3.Delimiters.API_DELIMITER;
            // The observation GUID is placed under the SelectObsDistance marker after the opening
            // literal key.
            l_Message += "3_XFFWhjQ" + TORLATIX.WinCanCOMM_V3.Delimiters.API_SYS_DELIMITER +
                         TORLATIX.WinCanCOMM_V3.Lists.SelectObsDistance;
            l_Message += TORLATIX.WinCanCOMM_V3.Lists.Guid + obsId.ToString() + TORLATIX.WinCanCOMM_V3.Lists.Separator;
            l_Message += TORLATIX.WinCanCOMM_V3.Lists.GuidStop;
            l_Message += TORLATIX.WinCanCOMM_V3.Commands.PipStop;
            Super.SendMessageToMap(l_Message, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void TASK_SendMessageToMap(string message, bool serverMustBeStarted = false)
        {
        }

        /// <summary>
        /// Methode zum Senden einer Nachricht an die Karte
        /// </summary>
        /// <param name="message"></param>
        /// <param name="p_pipename"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SendMessageToMap(string message, string p_pipename)
        {
            // Follows the same connect, write and close steps as the bool overload, but targets
            // the given pipe name and never checks whether the pipe exists; an m_PipeClientMap
            // that is already set is written to as it stands, whatever name is passed.
            StreamWriter objCora = null;
            
            if (m_PipeClientMap == null)
            {
                // An outbound-only client on the computer named in the settings; Connect waits at
                // most 8000 ms.
                m_PipeClientMap = new NamedPipeClientStream(TORLATIX.WinCan.Settings.o.ComputerName, p_pipename, PipeDirection.Out, PipeOptions.Asynchronous);
                if (m_PipeClientMap == null)
                {
                    return false;
                }

                try
                {
                    m_PipeClientMap.Connect(8000);
                }
                catch (Exception)
                {
                    if (m_PipeClientMap != null)
                    {
                        m_PipeClientMap.Close();
                        m_PipeClientMap.Dispose();
                        m_PipeClientMap = null;
                    }
                    return false;
                }
            }

            if (m_PipeClientMap == null)
            {
                return false;
            }

            // The writer owns the pipe stream; closing the writer below also closes the pipe.
            objCora = new StreamWriter(m_PipeClientMap);

            // An empty message writes nothing but still opens and closes a connection and returns
            // true; a null message throws NullReferenceException here.
            if (message.Equals(String.Empty))
            {
            }
            else
            {
                try
                {
                    // Write errors are swallowed, and the text is buffered until Close flushes it,
                    // where errors are swallowed too, so true only means the connection succeeded.
                    objCora.Write(message);
                }
                catch
                {
                }
            }

            try
            {
                objCora.Close();
            }
            catch
            {
            }

            try
            {
                objCora.Dispose();
                objCora = null;
            }
            catch
            {
            }

            // Clearing the field makes the next call build and connect a new client.
            try
            {
                m_PipeClientMap.Close();
                m_PipeClientMap.Dispose();
                m_PipeClientMap = null;
            }
            catch
            {
            }

            return true;

        }

        /// <summary>
        /// Methode zum Senden einer Nachricht an die Karte
        /// </summary>
        /// <param name="message"></param>
        /// <param name="serverMustBeStarted"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SendMessageToMap(string message, bool serverMustBeStarted = false)
        {
            // With serverMustBeStarted, a missing pipe returns false at once, avoiding the 8000 ms
            // connect wait.
            if (serverMustBeStarted == true && IsWinCanMapRunning == false)
            {
                return false;
            }

            StreamWriter objCora = null;
            
            if (m_PipeClientMap == null)
            {
                // Uses m_MapPipeName, the same name that IsWinCanMapRunning probes.
                m_PipeClientMap = new NamedPipeClientStream(TORLATIX.WinCan.Settings.o.ComputerName, m_MapPipeName, PipeDirection.Out, PipeOptions.Asynchronous);
                if (m_PipeClientMap == null)
                {
                    return false;
                }

                try
                {
                    // Blocks the calling thread for up to 8000 ms when no server accepts the
                    // connection.
                    m_PipeClientMap.Connect(8000);
                }
                catch (Exception)
                {
                    // On failure the client is released and the field is cleared; false is
                    // returned regardless of serverMustBeStarted.
                    if (m_PipeClientMap != null)
                    {
                        m_PipeClientMap.Close();
                        m_PipeClientMap.Dispose();
                        m_PipeClientMap = null;
                    }

                    if (serverMustBeStarted == true)
                    {
                        return false;
                    }

                    return false;
                }
            }

            if (m_PipeClientMap == null)
            {
                return false;
            }
            

            // From here on the steps match the pipe-name overload: write if the message is not
            // empty, close the writer, then release the pipe and clear the field.
            objCora = new StreamWriter(m_PipeClientMap);

            if (message.Equals(String.Empty))
            {
            }
            else
            {
                try
                {
                    // Write failures are swallowed; the caller still gets true.
                    objCora.Write(message);
                }
                catch
                {
                }
            }

            try
            {
                objCora.Close();
            }
            catch
            {
            }

            try
            {
                objCora.Dispose();
                objCora = null;
            }
            catch
            {
            }

            try
            {
                // Resetting the field makes the next send open a fresh connection.
                m_PipeClientMap.Close();
                m_PipeClientMap.Dispose();
                m_PipeClientMap = null;
            }
            catch
            {
            }

            // True reports a successful connection, not a confirmed delivery.
            return true;

        }

        /// <summary>
        /// Überprüft, ob "WinCan Map" gestartet wurde
        /// </summary>
        public static bool IsWinCanMapRunning
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Windows exposes named pipes as paths under \\.\pipe\, so File.Exists reports
                // whether a server has created this pipe; it checks the local machine only, while
                // connecting uses the computer name from the settings.
                if (System.IO.File.Exists(@"\\.\pipe\" + m_MapPipeName))
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Überprüft, ob "WinCan Map" gestartet wurde
        /// </summary>
        public static bool IsWinCanMapRunning_OLD
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Relies on the stored process object rather than the pipe; a missing process
                // object counts as not running.
                if (m_ProcessMap == null)
                {
                    return false;
                }
                else if (m_ProcessMap.HasExited == true)
                {
                    // An exited process is closed and disposed with errors swallowed, and the
                    // field is cleared, so later reads take the first branch.
                    try
                    {
                        m_ProcessMap.Close();
                    }
                    catch
                    {
                    }
                    try
                    {
                        m_ProcessMap.Dispose();
                    }
                    catch
                    {
                    }

                    m_ProcessMap = null;
                    return false;
                }
                else
                {
                    // Reached only with a live, non-exited process, so this evaluates to true.
                    return m_ProcessMap != null && m_ProcessMap.HasExited == false;
                }
            }
        }

        /// <summary>
        /// Gibt eine StringCollection zurück welche alle gestarteten WinCanMap-Pipes enthält
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static System.Collections.Specialized.StringCollection GetWinCanMapPipes()
        {
            System.Collections.Specialized.StringCollection lres = new System.Collections.Specialized.StringCollection();

            // Candidate pipe names are this prefix followed by a number.
            var prefix = "WinCanMap";

            // Probes the 33 names with suffixes 0 through 32 in ascending order; if only pipes 0
            // and 5 exist, the result holds the prefix with 0, then the prefix with 5.
            for (int i = 0; i < 33; i++)
            {
                if (System.IO.File.Exists(@"\\.\pipe\" + prefix + i.ToString()))
                {
                    lres.Add(prefix + i.ToString());
                }
            }
            return lres;
        }
        

        /// <summary>
        /// Gibt eine StringCollection zurück welche alle gestarteten WinCanMap-Prozesse enthält
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static System.Collections.Specialized.StringCollection GetWinCanMapPipes_old()
        {
            // Enumerates every pipe on the local machine; GetFileName strips the \\.\pipe\ part
            // before matching.
            string[] allPipes = System.IO.Directory.GetFiles(@"\\.\pipe\");
            System.Collections.Specialized.StringCollection winCanMapPipes = new System.Collections.Specialized.StringCollection();

            if (allPipes.Count() > 0)
            {
                for (int folder = 0; folder < allPipes.Count(); folder++)
                {
                    allPipes[folder] = System.IO.Path.GetFileName(allPipes[folder]);
                    // A length above 8 guarantees that Substring(0, 9) has nine characters to
                    // take; any name starting with the nine-character prefix matches, with or
                    // without a number.
                    if (allPipes[folder].Length > 8)
                    {
                        if (allPipes[folder].Substring(0, 9) == "WinCanMap")
                        {
                            winCanMapPipes.Add(allPipes[folder]);
                        }
                    }
                }
            }
            return winCanMapPipes;
        }

        /// <summary>
        /// Öffnet das Popup mit den laufenden Map-Instanzen
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string SelectMapPipe()
        {
            // Fills the dialog's list from the numbered pipe probe.
            selectPipeForm spf = new selectPipeForm();
            System.Collections.Specialized.StringCollection maps = GetWinCanMapPipes();
            foreach (var item in maps)
            {
                spf.listBox1.Items.Add(item);
                // Setting index 0 on every pass keeps the first pipe preselected.
                spf.listBox1.SelectedIndex = 0;
            }
            //  Wenn OK gedrückt wurde, dann: 
            if (spf.ShowDialog() == DialogResult.OK)
            {
                // Returns the user's choice on OK.
                return spf.listBox1.SelectedItem.ToString();
            }
            else //  Wenn Cancel gedrückt wurde, dann: 
            {
                // On cancel the first listed pipe is returned; with no running pipes, Items[0]
                // throws ArgumentOutOfRangeException.
                return spf.listBox1.Items[0].ToString();
            }
        }

        /// <summary>
        /// gibt an ob die WCMap gerade gestartet wird
        /// </summary>
        public static bool IsStartingWinCanMap
        {
            // Plain accessor for the m_IsStartingWinCanMap flag; nothing in these members reads
            // it.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_IsStartingWinCanMap; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_IsStartingWinCanMap = value; }
        }
    }
}
