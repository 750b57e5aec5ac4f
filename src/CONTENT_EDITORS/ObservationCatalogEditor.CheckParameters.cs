/*
 * Checks the catalog held in CatalogBase for consistency, writes each finding to the protocol
 * through WriteProtocoll, and returns how many findings were written. CheckParameters walks
 * catalog files, then their observations, then the observations' parameter notes, then those
 * notes' sub-parameter notes. At each level it pulls parameter tokens out of the TXADD1 text with
 * FindParameter and checks them against the parameters table in both directions. FindParameter is
 * a cursor-style scanner: the caller starts a ref index at 0 and calls it until it returns null or
 * empty. CheckLists walks lists, their entries and the entries' recommendations, checking that
 * flag bits on an entry are matched by filled columns and that SBU codes exist. Both methods catch
 * any exception, pass it to ShowError, and return the count reached so far.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.Net;
using TORLATIX.Core;
using TORLATIX.Net.UI;
using TORLATIX.WinCan.Standards;
using TORLATIX.Net.UI.Extensions;
using TORLATIX.WinCan.Standards.UI;
using TORLATIX.WinCan.WinFormsControls;

namespace TORLATIX.App.WinCan.VX.CONTENT_EDITORS
{
    /// <summary>
    /// Observationskatalogeditor
    /// </summary>
    /// <t>MODIF_2.9.8.27_SP3</t>
    public partial class ObservationCatalogEditor : UserControl
    {
        /// <summary>
        /// Parameter auf Verwendung prüfen
        /// </summary>
        /// <t>MODIF_2.9.8.27_SP3</t>
        /// <returns></returns>
        int CheckParameters()
        {
            // Counts every finding block written to the protocol; the count is returned even when
            // an exception stops the walk part way.
            int iErr = 0;
            try
            {
                // Header in Protokolldatei schreiben
                WriteProtocoll(lngProtokollParameter);
                WriteProtocoll("");

                string sFileCode;
                string sObsCode;
                string sParam;
                string sParamCode = "";
                string sSubParamCode;
                // Records the deepest level reached for the current file; after the observation
                // loop it is only used to tell whether the file had any observation.
                int iStage;
                // Bit flags: 1 means the current observation uses parameters, 2 means the current
                // parameter note does, and 4 means the current sub-parameter note does; each bit
                // is cleared when a new row of its own level starts.
                int iFound;

                // Verwendete Parameter auf Existenz prüfen
                List<string> parnLookup = new List<string>();
                // Catalog file rows matching nFILTER_CatFiles, ordered by sCODE; every filter in
                // this method is a DataTable.Select expression built by string concatenation.
                DataRow[] sfileRows = ((DataSet)CatalogBase).Tables[nAMECatFiles].Select(nFILTER_CatFiles, sCODE);
                foreach (DataRow sfileRow in sfileRows)
                {
                    // This label opens and closes every finding block for the file, so blocks nest
                    // symmetrically (file, observation, message, detail, observation, file, blank
                    // line).
                    sFileCode = nAMECatFiles + lngSeperator + sfileRow[sCODE];
                    ShowProgress(sFileCode);
                    iStage = 1;
                    iFound = 0;

                    // Selects only this file's observations; the filter is the constant,
                    // lngSeperator, the file code and a closing parenthesis.
                    DataRow[] obsRows = ((DataSet)CatalogBase).Tables[nAMEObservations].Select(nAK_OBSERVATIONS_SFILE + lngSeperator + sfileRow[sCODE] + ")", nSORT_Observations);
                    foreach (DataRow obsRow in obsRows)
                    {
                        sObsCode = nAMEObservations + lngSeperator + obsRow[sCODE] + " - " + obsRow[sTEXT_DATEN];
                        ShowProgress(sObsCode);
                        iStage = 2;
                        // Only bit 1 is cleared here, so the "uses parameters" state starts fresh
                        // for each observation.
                        iFound = iFound & ~1;

                        // ParamCode in der Bemerkung nach dem Bemerkungs-ParamCode suchen
                        // Dieser kann auch mehrfach vorkommen
                        parnLookup.Clear();
                        // Cursor shared with FindParameter; it must be reset to 0 before each new
                        // text is scanned, or tokens before the old position would be missed.
                        int start = 0;
                        // Convert.ToString turns DBNull into an empty string, so an empty TXADD1
                        // makes FindParameter return null and the loop is skipped.
                        sParam = FindParameter(Convert.ToString(obsRow[sTXADD1]), ref start);
                        while (!string.IsNullOrEmpty(sParam))
                        {
                            // Collects this text's tokens only; the linked-row check below
                            // compares against this list.
                            parnLookup.Add(sParam);
                            iFound = iFound | 1;

                            // The token must exist as a parameter row whose key matches this
                            // observation's KEYDATA, so a parameter owned by another observation
                            // counts as missing.
                            DataRow[] paramRows = ((DataSet)CatalogBase).Tables[nAMEParameters].Select(nAK_PARAMETERS_NOTE_IS_PARAM + lngSeperator + sParam + nAND + nKEYDATA + "=" + obsRow[nKEYDATA] + ")");
                            if (paramRows == null || paramRows.Length == 0)
                            {
                                // In Bemerkung 'TXADD1' wird ein nicht existierender Parameter verwendet
                                iErr++;
                                WriteProtocoll(sFileCode);
                                WriteProtocoll(lngProtokoll54);//  In Bemerkung verwendeter Parameter existiert nicht
                                WriteProtocoll(sObsCode);
                                WriteProtocoll(lngTXADD1 + ": " + sParam + " (" + sTXADD1 + ": " + obsRow[sTXADD1]);
                                WriteProtocoll(sFileCode);
                                WriteProtocoll("");
                            }

                            // Continues after the previous token; the loop ends once FindParameter
                            // returns null.
                            sParam = FindParameter(Convert.ToString(obsRow[sTXADD1]), ref start);
                        }

                        // Parameter in Verbindungstabelle müssen alle im Text dazugehören
                        DataRow[] npRows = ((DataSet)CatalogBase).Tables[nAMEParameters].Select(nAK_PARAMETERS_NOTE + lngSeperator + obsRow[nKEYDATA] + ")");
                        // Reverse check: every parameter row linked to the observation must appear
                        // in its text; a linked row also sets bit 1 even when the text has no
                        // token.
                        foreach (DataRow npRow in npRows)
                        {
                            iFound = iFound | 1;
                            sParam = Convert.ToString(npRow[sCODE_PARAMETER]);
                            // Codes that begin with the same string as the sCODE_PARAMETER
                            // constant are left out of the reverse check.
                            if (!sParam.StartsWith(sCODE_PARAMETER))
                            {
                                // Exact, case-sensitive match against the tokens as FindParameter
                                // returned them, marker included.
                                if (!parnLookup.Contains(sParam))
                                {
                                    // Der verwendete Parameter wird nicht im Bemerkungstext verwendet
                                    iErr++;
                                    WriteProtocoll(sFileCode);
                                    WriteProtocoll(lngProtokoll46);//  Der verwendete Parameter wird nicht im Bemerkungstext verwendet
                                    WriteProtocoll(sObsCode);
                                    WriteProtocoll(lngTXADD1 + ": " + sParam + " (" + sTXADD1 + ": " + obsRow[sTXADD1]);
                                    WriteProtocoll(sFileCode);
                                    WriteProtocoll("");
                                }
                            }
                        }

                        // Parameterbemerkungen der Observation prüfen
                        DataRow[] npRows2 = ((DataSet)CatalogBase).Tables[nNOTE_PARAMETERS].Select(nACNOTE_PARAMETERS + lngSeperator + obsRow[nKEYDATA] + ")", nSORT_NoteParameters);
                        // Parameter notes of this observation, ordered by nSORT_NoteParameters.
                        foreach (DataRow npRow in npRows2)
                        {
                            sParamCode = nAMEParameters + lngSeperator + npRow[nCODE_PARAMETER] + " - " + npRow[nTEXT_DATEN];
                            ShowProgress(sParamCode);
                            iStage = 3;
                            // Clears bit 2 so each parameter note is judged only on its own text
                            // and linked rows.
                            iFound = iFound & ~2;

                            // Bit 1 is not cleared per note, so when the observation uses
                            // parameters, each of its parameter notes produces one finding here.
                            if ((iFound & 1) != 0)
                            {
                                // Diese Observation verwendet Parameter und hat zugleich Parameterbemerkungen
                                iErr++;
                                WriteProtocoll(sFileCode);
                                WriteProtocoll(sObsCode);
                                WriteProtocoll(lngProtokoll51);
                                WriteProtocoll(sParamCode);
                                WriteProtocoll(sObsCode);
                                WriteProtocoll(sFileCode);
                                WriteProtocoll("");
                            }

                            parnLookup.Clear();
                            // Reset the cursor for the note's own text.
                            start = 0;
                            sParam = FindParameter(Convert.ToString(npRow[nTXADD1]), ref start);
                            while (!string.IsNullOrEmpty(sParam))
                            {
                                parnLookup.Add(sParam);
                                iFound = iFound | 2;

                                // Ownership here is checked through the note's KEYDATA_PARAMETER
                                // rather than the observation's KEYDATA.
                                DataRow[] paramRows = ((DataSet)CatalogBase).Tables[nAMEParameters].Select(nAK_PARAMETERS_NOTE_IS_PARAM + lngSeperator + sParam + nAND + nKEYDATA_PARAMETER + "=" + npRow[nKEYDATA_PARAMETER] + ")");
                                if (paramRows == null || paramRows.Length == 0)
                                {
                                    // In der Parameterbemerkung wird ein nicht existierender Parameter verwendet
                                    iErr++;
                                    WriteProtocoll(sFileCode);
                                    WriteProtocoll(sObsCode);
                                    WriteProtocoll(lngProtokoll52);
                                    WriteProtocoll(sParamCode);
                                    WriteProtocoll(lngParamTXADD1 + ": " + sParam + " (" + sTXADD1 + ": " + npRow[nTXADD1]);
                                    WriteProtocoll(sObsCode);
                                    WriteProtocoll(sFileCode);
                                    WriteProtocoll("");
                                }

                                sParam = FindParameter(Convert.ToString(npRow[nTXADD1]), ref start);
                            }

                            // Parameter in Verbindungstabelle müssen alle im Text dazugehören
                            DataRow[] npRows3 = ((DataSet)CatalogBase).Tables[nAMEParameters].Select(nAK_PARAMETERS_PARAM + lngSeperator + npRow[nKEYDATA_PARAMETER] + ")");
                            // Same reverse check as for the observation, but over parameter rows
                            // linked to this note.
                            foreach (DataRow npRow3 in npRows3)
                            {
                                iFound = iFound | 2;
                                sParam = Convert.ToString(npRow3[sCODE_PARAMETER]);
                                if (!sParam.StartsWith(sCODE_PARAMETER))
                                {
                                    if (!parnLookup.Contains(sParam))
                                    {
                                        // Der verwendete Parameter wird nicht im Bemerkungstext verwendet
                                        iErr++;
                                        WriteProtocoll(sFileCode);
                                        WriteProtocoll(sObsCode);
                                        WriteProtocoll(lngProtokoll53);
                                        WriteProtocoll(sParamCode);
                                        WriteProtocoll(lngParamTXADD1 + ": " + sParam + " (" + sTXADD1 + ": " + npRow[nTXADD1]);
                                        WriteProtocoll(sObsCode);
                                        WriteProtocoll(sFileCode);
                                        WriteProtocoll("");
                                    }
                                }
                            }

                            // Parameterbemerkungen des Parameters prüfen
                            DataRow[] npRows4 = ((DataSet)CatalogBase).Tables[nNOTE_PARAMETERS].Select(nACNOTE_PARAMETERS_PARAM + lngSeperator + npRow[nKEYDATA_PARAMETER] + ")", nSORT_NoteParameters);
                            // Sub-parameter notes hanging off this parameter note, selected by its
                            // KEYDATA_PARAMETER.
                            foreach (DataRow spRow in npRows4)
                            {
                                sSubParamCode = nAMESubParameters + lngSeperator + spRow[nCODE_PARAMETER] + " - " + spRow[nTEXT_DATEN];
                                ShowProgress(sSubParamCode);
                                iStage = 4;
                                iFound = iFound & ~4;

                                // Bit 2 was set by this note's scan or linked rows, so each
                                // sub-note of a note that uses parameters produces one finding.
                                if ((iFound & 2) != 0)
                                {
                                    // Dieser Parameter verwendet Parameter und hat zugleich Parameterbemerkungen
                                    iErr++;
                                    WriteProtocoll(sFileCode);
                                    WriteProtocoll(sObsCode);
                                    WriteProtocoll(sParamCode);
                                    WriteProtocoll(lngProtokoll60);
                                    WriteProtocoll(sSubParamCode);
                                    WriteProtocoll(sParamCode);
                                    WriteProtocoll(sObsCode);
                                    WriteProtocoll(sFileCode);
                                    WriteProtocoll("");
                                }

                                parnLookup.Clear();
                                // Reset the cursor for the sub-note's own text.
                                start = 0;
                                sParam = FindParameter(Convert.ToString(spRow[nTXADD1]), ref start);
                                while (!string.IsNullOrEmpty(sParam))
                                {
                                    parnLookup.Add(sParam);
                                    iFound = iFound | 4;

                                    // Ownership is checked against the sub-note's
                                    // KEYDATA_PARAMETER.
                                    DataRow[] paramRows = ((DataSet)CatalogBase).Tables[nAMEParameters].Select(nAK_PARAMETERS_NOTE_IS_PARAM + lngSeperator + sParam + nAND + nKEYDATA_PARAMETER + "=" + spRow[nKEYDATA_PARAMETER] + ")");
                                    if (paramRows == null || paramRows.Length == 0)
                                    {
                                        // In der Parameterbemerkung wird ein nicht existierender Parameter verwendet
                                        iErr++;
                                        WriteProtocoll(sFileCode);
                                        WriteProtocoll(sObsCode);
                                        WriteProtocoll(sParamCode);
                                        WriteProtocoll(lngProtokoll61);
                                        WriteProtocoll(sSubParamCode);
                                        WriteProtocoll(lngSubParamTXADD1 + ": " + sParam + " (" + sTXADD1 + ": " + spRow[nTXADD1]);
                                        WriteProtocoll(sParamCode);
                                        WriteProtocoll(sObsCode);
                                        WriteProtocoll(sFileCode);
                                        WriteProtocoll("");
                                    }

                                    sParam = FindParameter(Convert.ToString(spRow[nTXADD1]), ref start);
                                }

                                // Parameter in Verbindungstabelle müssen alle im Text dazugehören
                                DataRow[] npRows5 = ((DataSet)CatalogBase).Tables[nAMEParameters].Select(nAK_PARAMETERS_PARAM + lngSeperator + spRow[nKEYDATA_PARAMETER] + ")");
                                // Reverse check over parameter rows linked to the sub-note;
                                // matching works the same way as at the upper levels.
                                foreach (DataRow npRow5 in npRows5)
                                {
                                    iFound = iFound | 4;
                                    sParam = Convert.ToString(npRow5[sCODE_PARAMETER]);
                                    if (!sParam.StartsWith(sCODE_PARAMETER))
                                    {
                                        if (!parnLookup.Contains(sParam))
                                        {
                                            // Der verwendete Parameter wird nicht im Bemerkungstext verwendet
                                            iErr++;
                                            WriteProtocoll(sFileCode);
                                            WriteProtocoll(sObsCode);
                                            WriteProtocoll(sParamCode);
                                            WriteProtocoll(lngProtokoll62);
                                            WriteProtocoll(sSubParamCode);
                                            WriteProtocoll(lngSubParamTXADD1 + ": " + sParam + " (" + sTXADD1 + ": " + spRow[nTXADD1]);
                                            WriteProtocoll(sParamCode);
                                            WriteProtocoll(sObsCode);
                                            WriteProtocoll(sFileCode);
                                            WriteProtocoll("");
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // iStage becomes 2 only inside the observation loop, so a value below 2 means
                    // the file had no observations at all.
                    if (iStage < 2)
                    {
                        // Keine Observation vorhanden
                        iErr++;
                        WriteProtocoll(sFileCode);
                        WriteProtocoll(lngProtokoll47);
                        WriteProtocoll(sFileCode);
                        WriteProtocoll("");
                    }
                }

                WriteProtocoll("");
            }
            catch (Exception ex)
            {
                // Eine Fehlermeldung ausgeben und als handled markieren
                this.ShowError(ex, GetType().ToString(), nMETHODE(MethodInfo.GetCurrentMethod()));
            }
            // Also reached after a caught exception, in which case the protocol holds only the
            // findings written before it.
            return iErr;
        }

        /// <summary>
        /// In einem String nach einem Parameter suchen
        /// Der Index wird auf das Zeichen nach dem gefundenen Parameter gesetzt
        /// </summary>
        /// <t>MODIF_2.9.8.27_SP3</t>
        /// <param name="obsText">zu durchsuchender Bemerkungstext</param>
        /// <param name="index">Index der Parametercodesuche wird hochgesetzt</param>
        /// <returns></returns>
        string FindParameter(string obsText, ref int index)
        {
            try
            {
                // Null or empty text, or a cursor at or past the end, returns null, which ends the
                // callers' loops.
                if (!string.IsNullOrEmpty(obsText) && index < obsText.Length)
                {
                    int posBeg, posEnd;
                    // posBeg is where the marker starts; posEnd is advanced before each check, so
                    // the first character inspected is the one after posBeg.
                    posBeg = posEnd = obsText.IndexOf(sFUNKTION_BEGINN, index);
                    // Example with a one-character marker M: text "ab" + M + "X1 y" gives posBeg
                    // 2, and posEnd moves to 3 and 4 and then stops at the space at 5.
                    while (posEnd >= 0 && (posEnd = posEnd + 1) < obsText.Length)
                    {
                        string sAcChar = obsText.Substring(posEnd, 1);
                        // All on a one-character string tests just that character; Unicode letters
                        // and digits both count as part of the token.
                        if (!sAcChar.All(Char.IsLetterOrDigit))
                        {
                            // In the example index becomes 6, past the terminator, and
                            // Substring(2, 3) returns M + "X1" without the space.
                            index = posEnd + 1;
                            return obsText.Substring(posBeg, posEnd - posBeg);
                        }
                    }
                    // The token runs to the end of the text; if the marker is the last character,
                    // the marker alone is returned.
                    if (posBeg >= 0)
                    {
                        // Setting the cursor to the length makes the next call return null.
                        index = obsText.Length;
                        return obsText.Substring(posBeg);
                    }
                }
            }
            catch (Exception ex)
            {
                this.ShowError(ex, GetType().ToString(), nMETHODE(MethodInfo.GetCurrentMethod()));
            }
            // Reached when no marker is found from the cursor on, or after an exception has been
            // shown.
            return null;
        }

        /// <summary>
        /// Eigenschaften der Listen überprüfen
        /// </summary>
        /// <t>MODIF_2.9.8.24_SP3</t>
        /// <returns></returns>
        int CheckLists()
        {
            // Counts findings the same way as CheckParameters; the count is returned even after an
            // exception.
            int iErr = 0;
            try
            {
                WriteProtocoll(lngProtokoll55);
                WriteProtocoll("");

                string sListCode;
                string sEntryCode;
                string sRecomCode;
                long recom_flag;

                // All list rows, since the filter is null, ordered by nUPPER_BOUND; that column's
                // value also labels the list.
                DataRow[] listRows = ((DataSet)CatalogBase).Tables[nAMELists].Select(null, nUPPER_BOUND);
                foreach (DataRow listRow in listRows)
                {
                    // The list label is written before and after its entries and brackets every
                    // finding block for the list.
                    sListCode = nAMELists + lngSeperator + listRow[nUPPER_BOUND];
                    WriteProtocoll(sListCode);
                    WriteProtocoll("");

                    // Each list pass selects only the entries of this list, by its KEYDATA.
                    DataRow[] entryRows = ((DataSet)CatalogBase).Tables[nAMEEntries].Select(nFILTER_ENTRIES + lngSeperator + listRow[nKEYDATA] + ")", nPOSITION);
                    foreach (DataRow entryRow in entryRows)
                    {
                        sEntryCode = nAMEEntries + lngSeperator + entryRow[nPOSITION];
                        ShowProgress(sEntryCode);
                        // Per entry; any recommendation moves it to 2, so after the loop it shows
                        // whether the entry had any recommendation.
                        int iStage = 1;
                        // The entry's flag bits are read once and applied to every recommendation
                        // of that entry.
                        recom_flag = TORLATIX.Core.Core.CoreLib.ToLong(entryRow[nRECOM_FLAG], 0);

                        DataRow[] recomRows = ((DataSet)CatalogBase).Tables[nAMERecommendations].Select(nAK_RECOMMENDATIONS_ENTRIES + lngSeperator + entryRow[nKEYDATA] + ")", nSORT_RECOMMENDATIONS);
                        foreach (DataRow recomRow in recomRows)
                        {
                            sRecomCode = nAMERecommendations + lngSeperator + recomRow[nMAX_SCORE];
                            ShowProgress(sRecomCode);
                            iStage = 2;

                            // Bestandteile des Eigenschaftsbits prüfen
                            if ((recom_flag & (long)nEntryFlags.bReplaceRecommendationWithUserDefinedText) != 0)
                            {
                                // Each flag bit requires a matching column; DBNull converts to an
                                // empty string, so null counts as missing. The checks are
                                // independent, so one recommendation can produce several findings.
                                if (string.IsNullOrEmpty(Convert.ToString(recomRow["XTEXT"])))
                                {
                                    // Es muss eine Eigene Zusatzinformation eingetragen werden, falls Sie gewünscht wird
                                    iErr++;
                                    WriteProtocoll(sEntryCode);
                                    WriteProtocoll(lngProtokoll56);
                                    WriteProtocoll(sRecomCode);
                                    WriteProtocoll(sEntryCode);
                                    WriteProtocoll("");
                                }
                            }
                            // The save-index bit requires a SCOREINDEX value.
                            if ((recom_flag & (long)nEntryFlags.nbIsSaveIndexRelevant) != 0)
                            {
                                if (string.IsNullOrEmpty(Convert.ToString(recomRow["SCOREINDEX"])))
                                {
                                    // Es muss ein Schlüssel eingetragen werden, falls er gewünscht wird
                                    iErr++;
                                    WriteProtocoll(sEntryCode);
                                    WriteProtocoll(lngProtokoll57);
                                    WriteProtocoll(sRecomCode);
                                    WriteProtocoll(sEntryCode);
                                    WriteProtocoll("");
                                }
                            }
                            // The joker bit requires a JOKER value.
                            if ((recom_flag & (long)nEntryFlags.nbIsAccompaignedByJoker) != 0)
                            {
                                if (string.IsNullOrEmpty(Convert.ToString(recomRow["JOKER"])))
                                {
                                    // Es muss ein Joker-Code eingetragen werden, falls Sie gewünscht wird
                                    iErr++;
                                    WriteProtocoll(sEntryCode);
                                    WriteProtocoll(lngProtokoll58);
                                    WriteProtocoll(sRecomCode);
                                    WriteProtocoll(sEntryCode);
                                    WriteProtocoll("");
                                }
                            }

                            // An SBU code is checked only when one is given; an empty CODE_SBU is
                            // accepted.
                            if (!string.IsNullOrEmpty(Convert.ToString(recomRow["CODE_SBU"])))
                            {
                                // Single quotes are doubled so the code stays one string literal
                                // inside the Select filter.
                                DataRow[] sbuRows = ((DataSet)CatalogBase).Tables[nAMESBU].Select(nCODE + "='" + Convert.ToString(recomRow["CODE_SBU"]).Replace("'", "''") + "')");
                                if (sbuRows == null || sbuRows.Length == 0)
                                {
                                    // Es muss ein existierender SBU-Code eingetragen werden
                                    iErr++;
                                    WriteProtocoll(sEntryCode);
                                    WriteProtocoll(lngProtokoll59);
                                    WriteProtocoll(sRecomCode);
                                    WriteProtocoll("CODE_SBU: " + recomRow["CODE_SBU"]);
                                    WriteProtocoll(sEntryCode);
                                    WriteProtocoll("");
                                }
                            }
                        }
                        // An entry without recommendations is reported with the same message
                        // (lngProtokoll47) used for a catalog file without observations.
                        if (iStage < 2)
                        {
                            // Keine Empfehlung vorhanden
                            iErr++;
                            WriteProtocoll(sEntryCode);
                            WriteProtocoll(lngProtokoll47);
                            WriteProtocoll(sEntryCode);
                            WriteProtocoll("");
                        }
                    }
                    // The closing list label, then two blank lines, separate this list's section
                    // from the next list.
                    WriteProtocoll(sListCode);
                    WriteProtocoll("");
                    WriteProtocoll("");
                }
            }
            catch (Exception ex)
            {
                // Eine Fehlermeldung ausgeben und als handled markieren
                this.ShowError(ex, GetType().ToString(), nMETHODE(MethodInfo.GetCurrentMethod()));
            }
            // Findings counted across all lists, entries and recommendations.
            return iErr;
        }
    }
}
