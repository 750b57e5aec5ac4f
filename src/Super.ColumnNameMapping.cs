/*
 * Loads a lookup from bracketed placeholder names to field names, and starts or connects to a
 * separate map application. WorkAroundReadMiraculIXMapping fills the shared
 * WorkAroundMiraculIXNameMapping collection on a background task. It first adds a fixed list of
 * pairs, then adds pairs read from a nested XML registry file under the data root. StartWinCanMap
 * launches the map executable when no map pipe is found and picks the pipe to talk to, storing it
 * in m_MapPipeName. It then waits for the current project's map interaction object to report its
 * network ready, and sends it one message.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using static TORLATIX.WinCan.Common;
using System.Data.SqlTypes;
using TORLATIX.WinCan.Data;
using TORLATIX.WinCan.Data.Tables;
using System.IO;
using System.Diagnostics;
using System.IO.Pipes;
using System.Threading;
using System.Xml;
using Environment = TORLATIX.WinCan.Common.Application.Environment;
using WCProject = TORLATIX.WinCan.WCProject;

namespace TORLATIX.App.WinCan.VX
{
    /// <summary>
    /// Workaround-Klasse
    /// </summary>
    public static partial class Super
    {
        #region WorkAroundMiraculIX

        /// <summary>
        /// Returns at once while the mapping runs on a background task, so callers cannot assume
        /// the collection is filled when this returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WorkAroundReadMiraculIXMapping()
        {
            // A non-empty collection means an earlier call already loaded the mappings, so no
            // second task is started.
            if (WorkAroundMiraculIXNameMapping.Count > 0)
            {
                return;
            }
            // The whole load runs inside a try whose empty catch discards any exception. A missing
            // attribute marker or a malformed file therefore stops the load quietly, keeping only
            // the pairs added before the failure.
            var task = new System.Threading.Tasks.Task(() =>
            {
                try
                {
                    // Checked again inside the task because the collection may have been filled
                    // between the outer check and the moment the task actually runs.
                    if (WorkAroundMiraculIXNameMapping.Count > 0)
                    {
                        return;
                    }
                    // These seven values are the key parts for the seven nesting levels of the
                    // file, outermost first. The last two hold the result text from which a
                    // mapping value is cut. They are set as elements are met and are not cleared
                    // when an outer level changes.
                    string sectionNumber = null;
                    string sectionInspectionRef = null;
                    string constructionPointNo = null;
                    string sectionRef = null;
                    string reachName = null;
                    string reachInspectionRef = null;
                    string reachNr = null;
                    string silumResult = null;
                    string subResult = null;

                    // Without this registry file no pairs at all are added, not even the fixed
                    // ones below, because the return comes before them.
                    string miraculIXFileName = Path.Combine(Environment.DataRoot, "DIBt_Registry", "DIBt_FixVariableMapping.xml");
                    if (!File.Exists(miraculIXFileName))
                    {
                        return;
                    }
                    // Fixed pairs are added before the file is parsed, so they stay in place even
                    // when parsing later throws.
                    WorkAroundAddMiraculIXMapping("[Überfahrhöhe]", "MaxHeight");
                    WorkAroundAddMiraculIXMapping("[MinHöhe_am_Hindernis]", "MinHeight");
                    WorkAroundAddMiraculIXMapping("[Schicht]", "Layer");
                    WorkAroundAddMiraculIXMapping("[Übersicht_erhaltene_Kanäle_nach_Dim]", "DimStatistic");
                    WorkAroundAddMiraculIXMapping("[Übersicht_erhaltene_Kanäle_nach_Art]", "TypeStatistic");
                    WorkAroundAddMiraculIXMapping("[Schachtabstand]", "ShaftDistance");
                    WorkAroundAddMiraculIXMapping("[Rammtiefe]", "RammDepth");
                    WorkAroundAddMiraculIXMapping("[Überschütthöhe]", "CoverHeight");
                    WorkAroundAddMiraculIXMapping("[Überfahrtiefe]", "MaxDepth");
                    WorkAroundAddMiraculIXMapping("[Überfahrhöhe_max]", "MaxHeightMax");
                    WorkAroundAddMiraculIXMapping("[Überfahrhöhe_max_aktuell]", "MaxHeightMaxActual");
                    WorkAroundAddMiraculIXMapping("[Einbautiefe]", "InstallationDepth");
                    WorkAroundAddMiraculIXMapping("[F_LKW]", "TruckForce");
                    WorkAroundAddMiraculIXMapping("[F_LKW_ss]", "TruckSafetyForce");
                    WorkAroundAddMiraculIXMapping("[Reichwert_Belastung_ss]", "LoadLimitSafe");
                    WorkAroundAddMiraculIXMapping("[Reichwert_Belastung]", "LoadLimit");
                    WorkAroundAddMiraculIXMapping("[Reichwert_Schotterpackung_min]", "BallastStep");
                    WorkAroundAddMiraculIXMapping("[MST_Nr]", "MSTNo");
                    WorkAroundAddMiraculIXMapping("[MST_Breite_Min]", "MSTWidth");
                    WorkAroundAddMiraculIXMapping("[MST_Hoehe_Min]", "MSTHeight");
                    WorkAroundAddMiraculIXMapping("[SL_max_Dreieck]", "SilumTriangle");
                    WorkAroundAddMiraculIXMapping("[SL_max_kreis]", "SilumCircle");
                    WorkAroundAddMiraculIXMapping("[Baufahrzeug_Verfahrweg_Ende]", "DrivingMovementEnd");
                    WorkAroundAddMiraculIXMapping("[Baufahrzeug_gerammt_Anf]", "DrivingMovementBegin");
                    WorkAroundAddMiraculIXMapping("[Baufahrzeug_Verfahrweg_Anf]", "RammMovementBegin");
                    WorkAroundAddMiraculIXMapping("[Baufahrzeug_gerammt_Ende]", "RammMovementEnd");
                    WorkAroundAddMiraculIXMapping("[Gutachtenstellungnahme_Kurzbeschreibung]", "ShortSummary");
                    WorkAroundAddMiraculIXMapping("[Gutachten_Gutachter]", "OperatorName");
                    WorkAroundAddMiraculIXMapping("[Betreiberdaten]", "OperatorData");
                    WorkAroundAddMiraculIXMapping("[Schacht_oben]", "UpperShaft");
                    WorkAroundAddMiraculIXMapping("[Schacht_unten]", "LowerShaft");
                    WorkAroundAddMiraculIXMapping("[MST_bemerkung]", "MSTRemark");
                    WorkAroundAddMiraculIXMapping("[MST_berechnung]", "MSTCalculation");
                    WorkAroundAddMiraculIXMapping("[MST_bemerkung_berechnung]", "MSTRemarkCalculation");
                    WorkAroundAddMiraculIXMapping("[ÜH_Berechnung]", "MaxHeightCalculation");
                    WorkAroundAddMiraculIXMapping("[ÜH_Bemerkung]", "MaxHeightRemark");
                    WorkAroundAddMiraculIXMapping("[ÜH_Bemerkung_Berechnung]", "MaxHeightRemarkCalculation");
                    WorkAroundAddMiraculIXMapping("[Verfahrweg_Bemerkung]", "RammMovementRemark");
                    WorkAroundAddMiraculIXMapping("[Verfahrweg_berechnung]", "RammMovementCalculation");
                    WorkAroundAddMiraculIXMapping("[Verfahrweg_Bemerkung_Berechnung]", "RammMovementRemarkCalculation");
                    WorkAroundAddMiraculIXMapping("[Einbautiefe_Berechnung]", "InstallationDepthCalculation");
                    WorkAroundAddMiraculIXMapping("[Einbautiefe_Bemerkung]", "InstallationDepthRemark");
                    WorkAroundAddMiraculIXMapping("[Einbautiefe_Bemerkung_Berechnung]", "InstallationDepthCalculationRemark");
                    WorkAroundAddMiraculIXMapping("[Ueberschütthöhe_Berechnung]", "CoverHeightCalculation");
                    WorkAroundAddMiraculIXMapping("[Ueberschuetthoehe_Bemerkung]", "CoverHeightRemark");
                    WorkAroundAddMiraculIXMapping("[Ueberschuetthoehe_Bemerkung_Berechnung]", "CoverHeightCalculationRemark");
                    WorkAroundAddMiraculIXMapping("[Rammtiefe_Berechnung]", "RammDepthCalculation");
                    WorkAroundAddMiraculIXMapping("[Rammtiefe_Bemerkung]", "RammDepthRemark");
                    WorkAroundAddMiraculIXMapping("[Rammtiefe_Bemerkung_Berechnung]", "RammDepthCalculationRemark");
                    WorkAroundAddMiraculIXMapping("[F_LKW_Bemerkung]", "TruckForceRemark");
                    WorkAroundAddMiraculIXMapping("[F_LKW_Berechnung]", "TruckForceCalculation");
                    WorkAroundAddMiraculIXMapping("[F_LKW_Berechung_Bemerkung]", "TruckForceCalculationRemark");
                    WorkAroundAddMiraculIXMapping("[Spurbildung]", "TrackFormation");
                    WorkAroundAddMiraculIXMapping("[Spurbildung_Berechnung]", "TrackFormationCalculation");

                    // XmlResolver is set to null before Load so external resources referenced by
                    // the file are not resolved while it is read.
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(miraculIXFileName);
                    // Only the children of the root are walked. Each loop level reads the
                    // "Visible" attribute of an element named "section", compared
                    // case-insensitively, into the key part for that depth. It then descends into
                    // the children of every element at that level, whatever its name.
                    foreach (XmlNode childNode in xmlDoc.DocumentElement.ChildNodes)
                    {
                        if (childNode.NodeType == XmlNodeType.Element)
                        {
                            if (childNode.Name.ToLower().Equals("section"))
                            {
                                // Depth 1 sets the first key part. Deeper levels fill the second,
                                // third and fourth parts the same way.
                                sectionNumber = ((XmlElement)childNode).GetAttribute("Visible");
                            }
                            foreach (XmlNode subNode in childNode.ChildNodes)
                            {
                                if (subNode.NodeType == XmlNodeType.Element)
                                {
                                    if (subNode.Name.ToLower().Equals("section"))
                                    {
                                        sectionInspectionRef = ((XmlElement)subNode).GetAttribute("Visible");
                                    }
                                    foreach (XmlNode subSubNode in subNode.ChildNodes)
                                    {
                                        if (subSubNode.NodeType == XmlNodeType.Element)
                                        {
                                            if (subSubNode.Name.ToLower().Equals("section"))
                                            {
                                                constructionPointNo = ((XmlElement)subSubNode).GetAttribute("Visible");
                                            }
                                            foreach (XmlNode subSubSubNode in subSubNode.ChildNodes)
                                            {
                                                if (subSubSubNode.NodeType == XmlNodeType.Element)
                                                {
                                                    if (subSubSubNode.Name.ToLower().Equals("section"))
                                                    {
                                                        sectionRef = ((XmlElement)subSubSubNode).GetAttribute("Visible");
                                                    }
                                                    foreach (XmlNode reachNode in subSubSubNode.ChildNodes)
                                                    {
                                                        if (reachNode.NodeType == XmlNodeType.Element)
                                                        {
                                                            // Depth 5 sections mark reaches. Each new one first
                                                            // flushes the reach before it, then starts
                                                            // collecting for itself.
                                                            if (reachNode.Name.ToLower().Equals("section"))
                                                            {
                                                                // A reach's mapping is written only when the next
                                                                // reach "section" starts, so the previous reach's
                                                                // key parts and results are complete by then. The
                                                                // last reach in the file is never followed by
                                                                // another reach section, so its mapping is written
                                                                // after all loops end.
                                                                if (reachName != null)
                                                                {
                                                                    string resultText = null;
                                                                    // When both result texts carry the marker, the one
                                                                    // read at depth 6 wins over the one read at depth 7.
                                                                    if (silumResult != null && silumResult.Contains("MAPPING_MARKER"))
                                                                    {
                                                                        resultText = silumResult;
                                                                    }
                                                                    else if (subResult != null && subResult.Contains("MAPPING_MARKER"))
                                                                    {
                                                                        resultText = subResult;
                                                                    }
                                                                    if (resultText != null)
                                                                    {
                                                                        // The value is the text that begins 14 characters
                                                                        // after the position of the start marker and runs up
                                                                        // to the end marker. If the end marker is absent,
                                                                        // IndexOf gives -1 and Substring throws, which the
                                                                        // outer catch turns into an end of the whole load.
                                                                        string nameTail = resultText.Substring(resultText.IndexOf("MAPPING_NAME_START") + 14);
                                                                        string mappingValue = nameTail.Substring(0, nameTail.IndexOf("MAPPING_NAME_END"));
                                                                        // The key is the seven parts joined with no
                                                                        // separator. For example, parts "1", "A", "7", "S2",
                                                                        // "R1", "I1" and "3" give "1A7S2R1I13", after which
                                                                        // the two text replacements are applied.
                                                                        string mappingKey = string.Format("{0}{1}{2}{3}{4}{5}{6}", sectionNumber, sectionInspectionRef, constructionPointNo, sectionRef, reachName, reachInspectionRef, reachNr)
                                                                            .Replace("MAPPING_REPLACE_FROM", "MAPPING_REPLACE_TO")
                                                                            .Replace("MAPPING_REPLACE_FROM", "MAPPING_REPLACE_TO");
                                                                        WorkAroundAddMiraculIXMapping(mappingKey, mappingValue);
                                                                    }
                                                                    // The results are cleared so the next reach cannot
                                                                    // reuse this reach's marker text. The reach
                                                                    // inspection ref and reach number are not cleared,
                                                                    // so they carry over until overwritten.
                                                                    silumResult = null;
                                                                    subResult = null;
                                                                }
                                                                // Set after the flush, so the flushed key above
                                                                // still used the previous reach name.
                                                                reachName = ((XmlElement)reachNode).GetAttribute("Visible");
                                                            }
                                                            foreach (XmlNode reachSubNode in reachNode.ChildNodes)
                                                            {
                                                                if (reachSubNode.NodeType == XmlNodeType.Element)
                                                                {
                                                                    if (reachSubNode.Name.ToLower().Equals("section"))
                                                                    {
                                                                        reachInspectionRef = ((XmlElement)reachSubNode).GetAttribute("Visible");
                                                                    }
                                                                    else if (reachSubNode.Name.ToLower().Equals("visible"))
                                                                    {
                                                                        // A depth 6 element named "visible" supplies its
                                                                        // "Resulting" attribute as the first candidate
                                                                        // result for the current reach.
                                                                        silumResult = ((XmlElement)reachSubNode).GetAttribute("Resulting");
                                                                    }
                                                                    foreach (XmlNode lastNode in reachSubNode.ChildNodes)
                                                                    {
                                                                        if (lastNode.NodeType == XmlNodeType.Element)
                                                                        {
                                                                            if (lastNode.Name.ToLower().Equals("section"))
                                                                            {
                                                                                // Depth 7 sections set the last key part. A depth 7
                                                                                // "visible" element supplies the second candidate
                                                                                // result.
                                                                                reachNr = ((XmlElement)lastNode).GetAttribute("Visible");
                                                                            }
                                                                            else if (lastNode.Name.ToLower().Equals("visible"))
                                                                            {
                                                                                subResult = ((XmlElement)lastNode).GetAttribute("Resulting");
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Flushes the final reach, which has no later reach section to trigger the
                    // flush inside the loop. It uses the same marker checks, value cut and key
                    // build as the loop.
                    if (reachName != null)
                    {
                        string resultText = null;
                        if (silumResult != null && silumResult.Contains("MAPPING_MARKER"))
                        {
                            resultText = silumResult;
                        }
                        else if (subResult != null && subResult.Contains("MAPPING_MARKER"))
                        {
                            resultText = subResult;
                        }
                        if (resultText != null)
                        {
                            string nameTail = resultText.Substring(resultText.IndexOf("MAPPING_NAME_START") + 14);
                            string mappingValue = nameTail.Substring(0, nameTail.IndexOf("MAPPING_NAME_END"));
                            string mappingKey = string.Format("{0}{1}{2}{3}{4}{5}{6}", sectionNumber, sectionInspectionRef, constructionPointNo, sectionRef, reachName, reachInspectionRef, reachNr)
                                .Replace("MAPPING_REPLACE_FROM", "MAPPING_REPLACE_TO")
                                .Replace("MAPPING_REPLACE_FROM", "MAPPING_REPLACE_TO");
                            WorkAroundAddMiraculIXMapping(mappingKey, mappingValue);
                        }
                    }
                }
                catch (Exception)
                {
                }
            });
            // The task is started without being awaited or kept, so its completion and any of its
            // failures are never observed by callers.
            task.Start();
        }

        /// <summary>
        /// Blocks the calling thread: up to about 20 seconds waiting for the map to start, plus up
        /// to about 120 seconds waiting for the network. Both waits end by timeout without an
        /// error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void StartWinCanMap()
        {
            // 1. Mapanwendung starten falls noch nicht aktiv
            if (GetWinCanMapPipes().Count == 0)
            {
                // The executable is started only when no map pipe exists. It is given the key id
                // as an "appkeyid=" argument.
                Process.Start(System.IO.Path.Combine(Environment.ProgramRoot, "Common", "WinCanMap.exe"), "appkeyid=" + TORLATIX.Net.Net.VXKeyId);
                // Polls every 100 ms until a pipe appears or 20 seconds pass. On timeout the code
                // continues, and the pipe count below decides what happens.
                var dt = DateTime.Now.AddSeconds(20);
                while (GetWinCanMapPipes().Count == 0)
                {
                    Thread.Sleep(100);
                    if (dt < DateTime.Now)
                        break;
                }
            }
            // A short pause after the wait before the pipe list is read again for use.
            Thread.Sleep(100);
            // 2. mit allen Mapanwendungen  Kontakt aufnahmen
            var mapPipes = GetWinCanMapPipes();
            // With zero pipes nothing is selected and no message is sent, so a map that failed to
            // start ends the call silently.
            int mapCount = mapPipes.Count;
            if (mapCount > 0)
            {
                // With several pipes, a new choice is made only when IsWinCanMapRunning is false.
                // Otherwise the previously stored m_MapPipeName is kept.
                if (mapCount > 1)
                {
                    if (!IsWinCanMapRunning)
                    {
                        m_MapPipeName = SelectMapPipe();
                    }
                }
                else
                {
                    // With exactly one pipe it is taken directly, replacing any earlier choice.
                    m_MapPipeName = mapPipes[0];
                }

                // 3. messages an Map senden
                if (WCProject.CurrentProject != null && WCProject.CurrentProject.MapInteractionObject != null)
                {
                    // The cast assumes the project's interaction object is a MapInteraction. Any
                    // other type throws InvalidCastException here.
                    var miobj = (MapInteraction)WCProject.CurrentProject.MapInteractionObject;
                    // Waits up to 120 seconds, sleeping 1 ms per check, for NetworkIsReady. After
                    // the timeout the message is built and sent even if the network is still not
                    // ready.
                    var dt = DateTime.Now.AddSeconds(120);
                    while (!miobj.NetworkIsReady)
                    {
                        Thread.Sleep(1);
                        if (dt < DateTime.Now)
                            break;
                    }
                    var msg1 = miobj.GetMapMessage1301();


                    // The message goes to the map through SendMessageToMap with true as its second
                    // argument. The returned value is stored but not used further in this method.
                    var bsendsink = SendMessageToMap(msg1, true);
                }
            }

        }
        #endregion  
    }
}
