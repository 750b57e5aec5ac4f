/*
 * Builds validation rule XML for catalog parameters and reacts to record changes in the section
 * form's grids. The two rule builders each make one XmlDocument whose root rule element carries
 * the given id and a title built from the parameter caption plus an optional unit. They add child
 * elements whose column and operator attributes depend on matching columnId against five fixed
 * strings, then append the saved document and a newline to a file. Grid_AfterRecordChange
 * dispatches on the record's runtime type: a SECTION, SECINSP or SECOBS becomes the project's
 * current object, dependent grids, map, video and other views are refreshed, and the method ends
 * in StateUpdateDataGrids. Grid_SwitchToList enables main menu functions and, for sections, shows
 * or closes dock panes by their stored flags.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using TORLATIX.WinCan.WinFormsControls;
using TORLATIX.WinCan.Data.EF;

using Infragistics.Win.UltraWinDock;
using TORLATIX.WinCanCOMM_V4;
using TORLATIX.App.WinCan.VX.PIPEGRAPH;
using System.Data.Objects.DataClasses;

using TORLATIX.WinCan;
using TORLATIX.WinCan.ConfigureUI;
using TORLATIX.WinCan.MetaConfigureUI;
using TORLATIX.WinCan.Data;
namespace TORLATIX.App.WinCan.VX
{
    public partial class SectionForm : FormBase 
    {
        #region Events
        /// <summary>
        /// Builds a range rule: the op codes go into the table element, and the parameter's
        /// RangeFrom and RangeTo go into the values element. Steps is written only when greater
        /// than zero, so Steps 0 leaves that attribute out. Each call appends one more XML document
        /// to the output file.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CreateRulesFromCatalog_Ranges(int ruleId, string columnId, TORLATIX.WinCan.Standards.Param columnIdParam, List<TORLATIX.WinCan.Standards.CatalogHelper.OpCode> opCodes)
        {
            // Joins the Code of every op code with a looked-up separator; an empty list gives an
            // empty string, and a null list makes the LINQ query throw.
            string opCode = string.Join(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(66328), (from p in opCodes select p.Code));

            string sTitle = columnIdParam.Caption;
            // The unit is added only when it is non-null and non-empty, so a caption without a
            // unit is used as is.
            if ((columnIdParam.Unit != null) && (columnIdParam.Unit != ""))
            {
                sTitle += zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65928) + columnIdParam.Unit;
            }

            XmlDocument doc = new XmlDocument();

            // rule is the document root; it carries the id and a title text that embeds sTitle and
            // columnId between fixed pieces.
            XmlElement rule = doc.CreateElement(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65530));
            rule.SetAttribute(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65252), ruleId.ToString());
            rule.SetAttribute(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65542), zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65938) + sTitle + zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65416) + columnId + zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65450));

            XmlElement tableTag = doc.CreateElement(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65982));
            tableTag.SetAttribute(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65484), zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65910));
            tableTag.SetAttribute(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65494), zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65532));
            tableTag.SetAttribute(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65538), opCode);

            // columnTag is created with the same element name as tableTag, so the two are told
            // apart only by their attributes and their order under rule.
            XmlElement columnTag = doc.CreateElement(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65982));
            XmlElement operatorTag = doc.CreateElement(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65466));
            XmlElement valuesTag = doc.CreateElement(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65536));

            // Each of five known columnIds maps to its own column name and operator, and any other
            // id takes the else branch. The third, fifth and default branches share one operator
            // value; only the first, second and fourth differ.
            if (columnId == zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(33696))
            {
                columnTag.SetAttribute(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65484), zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(33654));
                operatorTag.SetAttribute(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65484), zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(33688));
            }
            else if (columnId == zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(33242))
            {
                columnTag.SetAttribute(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65484), zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(33472));
                operatorTag.SetAttribute(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65484), zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(33326));
            }
            else if (columnId == zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(33446))
            {
                columnTag.SetAttribute(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65484), zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(173224));
                operatorTag.SetAttribute(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65484), zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(137160));
            }
            else if (columnId == zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(33284))
            {
                columnTag.SetAttribute(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65484), zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(33600));
                operatorTag.SetAttribute(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65484), zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(33266));
            }
            else if (columnId == zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(19388))
            {
                columnTag.SetAttribute(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65484), zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(62076));
                operatorTag.SetAttribute(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65484), zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(137160));
            }
            else
            {
                columnTag.SetAttribute(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65484), zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(62022));
                operatorTag.SetAttribute(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65484), zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(137160));
            }
            // Set after the branch so the operator gets this attribute whichever column matched;
            // tableTag carries the same pair.
            operatorTag.SetAttribute(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65494), zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65532));
            valuesTag.SetAttribute(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65494), zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65762));
            // RangeFrom and RangeTo are written with plain ToString, with no format or culture
            // argument.
            valuesTag.SetAttribute(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65778), columnIdParam.RangeFrom.ToString());
            valuesTag.SetAttribute(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65796), columnIdParam.RangeTo.ToString());
            if (columnIdParam.Steps > 0)
            {
                valuesTag.SetAttribute(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65804), columnIdParam.Steps.ToString());
            }

            // The error element gets a fixed attribute and an inner text that wraps sTitle between
            // two fixed pieces.
            XmlElement errText = doc.CreateElement(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65502));
            errText.SetAttribute(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65516), zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(619774));
            errText.InnerText = zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(66324) + sTitle + zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(66344);

            // Children are appended in the order table, column, operator, values, error, and the
            // saved XML keeps that sequence.
            rule.AppendChild(tableTag);
            rule.AppendChild(columnTag);
            rule.AppendChild(operatorTag);
            rule.AppendChild(valuesTag);
            rule.AppendChild(errText);
            doc.AppendChild(rule);

            // With append set to true, earlier rules stay in the file and each call adds one full
            // document after them.
            StreamWriter sw = new StreamWriter(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65442), true); // AppendAllText - old behavior
            doc.Save(sw);
            sw.WriteLine(); // newline to separate database inserts
            // Close flushes and releases the file before the next call reopens it.
            sw.Close();
            sw.Dispose();
            sw = null;
        }
        
        /// <summary>
        /// Builds a mandatory-field rule for columnId. It takes the title from the matching
        /// parameter of the first op code and writes a table element listing opCodeList, a column
        /// element with the mapped name, and an error element. No operator or values elements are
        /// made.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CreateRulesFromCatalog_ObservationMandatoryFields(int ruleId, string columnId, List<TORLATIX.WinCan.Standards.CatalogHelper.OpCode> opCodes, string opCodeList)
        {
            // add Title
            TORLATIX.WinCan.Standards.Param iP = null;
            // Only opCodes[0] is searched, and the first parameter whose Column_ID equals columnId
            // is used; an empty opCodes list throws here.
            foreach (TORLATIX.WinCan.Standards.Param p in opCodes[0].Parameters)
            {
                if (columnId == p.Column_ID)
                {
                    iP = p;
                    break;
                }
            }
            string sTitle = iP.Caption;
            if ((iP.Unit != null) && (iP.Unit != ""))
            {
                sTitle += zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65928) + iP.Unit;
            }

            XmlDocument doc = new XmlDocument();

            XmlElement rule = doc.CreateElement(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65530));
            rule.SetAttribute(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65252), ruleId.ToString());
            rule.SetAttribute(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65542), zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65476) + sTitle + zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65416) + columnId + zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65450));

            XmlElement tableTag = doc.CreateElement(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65982));
            tableTag.SetAttribute(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65484), zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65910));
            tableTag.SetAttribute(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65494), zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65532));
            // Unlike the range rule, the op code text arrives already formatted as opCodeList
            // instead of being joined from opCodes.
            tableTag.SetAttribute(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65538), opCodeList);

            // Here the column element has a different element name from the table element, unlike
            // in the range rule.
            XmlElement columnTag = doc.CreateElement(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65482));
            XmlElement errText = doc.CreateElement(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65502));

            // Same five-way mapping from columnId to column name as in the range rule, but with no
            // operator.
            if (columnId == zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(33696))
            {
                columnTag.SetAttribute(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65484), zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(33654));
            }
            else if (columnId == zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(33242))
            {
                columnTag.SetAttribute(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65484), zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(33472));
            }
            else if (columnId == zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(33446))
            {
                columnTag.SetAttribute(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65484), zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(173224));
            }
            else if (columnId == zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(33284))
            {
                columnTag.SetAttribute(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65484), zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(33600));
            }
            else if (columnId == zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(19388))
            {
                columnTag.SetAttribute(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65484), zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(62076));
            }
            else
            {
                columnTag.SetAttribute(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65484), zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(62022));
            }
            // The column element gets the attribute value that the range rule puts on its error
            // element, while this error element gets a different one.
            columnTag.SetAttribute(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65516), zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(619774));
            errText.SetAttribute(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65516), zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(5496));
            errText.InnerText = zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(66292) + sTitle + zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(66360);

            rule.AppendChild(tableTag);
            rule.AppendChild(columnTag);
            rule.AppendChild(errText);
            doc.AppendChild(rule);

            // Writes to the same file as the range rule, so both kinds of rule pile up together in
            // one file.
            StreamWriter sw = new StreamWriter(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(65442), true); // AppendAllText - old behavior
            doc.Save(sw);
            sw.WriteLine(); // newline to separate database inserts
            sw.Close();
            sw.Dispose();
            sw = null;
        }
        
        /// <summary>
        /// Reacts to a new current record in a grid. cancelBeforeRowChange is always false, so this
        /// handler never vetoes the change. Nothing happens during a map transfer or for a null
        /// record, and a record of any other type only reaches StateUpdateDataGrids.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Grid_AfterRecordChange(object record, out bool cancelBeforeRowChange)
        {
            cancelBeforeRowChange = false;
            if (m_MapTransferInProgress) // nicht bei der aktiven Übertragung ausführen
                return;

            if (record == null)
            {
                return;
            }

            Type type = record.GetType();
            
            // Type equality is exact, so a subclass of SECTION would match none of the branches.
            if (type.Equals(typeof(SECTION)))
            {
                Cursor.Current = Cursors.WaitCursor;
                
                // einstellen auf neues Objekt
                m_WCProject.SetCurrentObject((EntityObject)record, false);
                // Selecting a section resets the current inspection and observation in the
                // project, and CurrentInspection below, so they no longer point at the previous
                // section's data.
                m_WCProject.ResetCurrentObject(typeof(SECINSP), false);
                m_WCProject.ResetCurrentObject(typeof(SECOBS), false);
                CurrentMainObject = (EntityObject)record;
                CurrentInspection = null;

                SECTION section = (SECTION)record;
                 
                // The inspection combo and the inspection, document, geo object and history grids
                // are reloaded only after the current objects above are set.
                UpdateInspectionCombo();
                GridInspections.SetDataSource(QueryDataForGrid(GridInspections));
                updateImagesInspectionCombo();

                GridDOCU.SetDataSource(QueryDataForGrid(GridDOCU));
                
                GridGEOOBJ.SetDataSource(QueryDataForGrid(GridGEOOBJ));
                GridSECHIST.SetDataSource(QueryDataForGrid(GridSECHIST));

                // Karte
                GraphAddSingleCurrentMainObject();
                ShowSection(section.OBJ_PK);

				WinCan3DInteraction.ChangeObject(section);

                // Video is changed only when the form is not loading: a container in any mode
                // other than uninitialized or live video is reset, and live video starts if
                // autostart is on.
                if (!IsLoading)
                {
                   
                    if (Super.MainVideoContainer != null)
                    {
                        if (Super.MainVideoContainer.CurrentMode != VideoContainer.ContainerMode.Uninitialized &&
                            Super.MainVideoContainer.CurrentMode != VideoContainer.ContainerMode.LiveVideo)
                            Super.MainVideoContainer.Reset();
                    }
                    if (UISettings.Current.LiveVideo_Autostart && Super.MainVideoContainer != null)
                    {
                        Super.MainVideoContainer.ShowLiveVideo();
                    }
                }

                if (Super.SuppressMapObjectSelectMessage != section.OBJ_PK)
                {
                    Super.SendMessageToMap_SelectSection(section.OBJ_Key);
                }
                
                Super.SuppressMapObjectSelectMessage = Guid.Empty; // nur einmal evaluieren
                UpdateSectionLateralNetworkView();
                UpdateWindowText();
                Cursor.Current = Cursors.Default;
            }
            else if (type.Equals(typeof(SECINSP)))
            {
                Cursor.Current = Cursors.WaitCursor;

                // einstellen auf neues Objekt
                m_WCProject.SetCurrentObject((EntityObject)record, false);
                m_WCProject.ResetCurrentObject(typeof(SECOBS), false);
                // Selecting an inspection clears CurrentObservation and the project's current
                // observation, but leaves the current section unchanged.
                CurrentInspection = (EntityObject)record;
                CurrentObservation = null;
                SECINSP inspection = (SECINSP)record;

                // ChangeTemplate runs with the inspection's template and catalog before the
                // observation grid is filled.
                ChangeTemplate(inspection.INS_Template_REF.Value, inspection.INS_Catalog_REF);

				// Im DropDown die richtige Inspection synchronisieren
				synchronizeSelectionOnInspectionCombo(record);
				
                GridObservations.SetDataSource(QueryDataForGrid(GridObservations));

                GridSTAT.SetDataSource(QueryDataForGrid(GridSTAT));
                
                // Karte
                GraphAddSingleCurrentMainObject();
                ShowSection(inspection.INS_Section_FK);
                
                if (UISettings.Current.LiveVideo_Autostart)
                {
                    Super.MainVideoContainer.ShowLiveVideo();
                }
                
                // markiere die Fehler im Grid
                DataValidation validator = DataValidation.GetValidation(m_WCProject, inspection.INS_Catalog_REF.Value, inspection.INS_Template_REF.Value);
                // Validation uses the inspection's catalog and template, and its result goes to
                // the observation grid after that grid's data source has been set.
                GridObservations.SetCurrentDataValidationResult(validator.ValidateInspection(inspection));

                //Only for OSD video device
                if ((Super.CurrentOSDPanel != null) && (Super.CurrentOSDPanel.COMMServer != null))
                {
                    // The OSD panel is told only when both the panel and its COMM server exist;
                    // its project bar text is built from the current section and inspection set
                    // above.
                    Super.CurrentOSDPanel.COMMServer.ExecuteFunction(WinCanCOMM.Functions.OSD_Control, (int)WinCanCOMM.OSDControlID.InspectionAndObservationChanged, 0, 0, Super.OSDGetProjectbar(m_WCProject, "", CurrentMainObject, CurrentInspection));
                }

                Cursor.Current = Cursors.Default;
            }
            else if (type.Equals(typeof(SECOBS)))
            {
                Cursor.Current = Cursors.WaitCursor;
                // Choosing an observation changes only the current observation; the current
                // section and inspection stay as they are.
                m_WCProject.SetCurrentObject((EntityObject)record, false);
                CurrentObservation = (EntityObject)record;
                SECOBS obs = (SECOBS)record;

                // Speech
                if (UISettings.Current.Speech_Activate)
                {
                    Super.SpeechSpeak(obs.OBS_Observation);
                }
                
                
                // bug 43280: TimeCtr on Video doesn't work in PHL Country
                if (obs.OBS_TimeCtr != null)
                {
                    // Playback jumps to the observation's time counter except in projects whose
                    // country is the Philippines.
                    if (m_WCProject.ThisProject.PRJ_Country != PROJECT.PROJECT_Country_Dict.PHILIPPINES)
                    {
                        Super.MainVideoContainer.SetPlaybackTimePosition(obs.OBS_TimeCtr, false);
                    }
                }
                

                // set obs distance on pipegraph
                if (obs.OBS_Distance != null)
                {
                    float clockPos = (obs.OBS_ClockPos1 != null) ? (float)obs.OBS_ClockPos1.Value : 0.0f;
                    // The distance is turned into a float and sent, in this order, to the
                    // mediator, the pipe network view, the map and the 3D view.
                    float mydist = (float)(float)obs.OBS_Distance.Value;
                    WCMediator.GetInstance().OnDistanceChanged(this, mydist, 0.0f, "SectionFormOBSGridAfterRecordChange", obs.OBS_PK, this.m_WCProject);
                    visualPipeNetwork.SetCurrentDistance(mydist);

                    Super.SendMessageToMap_SelectObsDistance(obs.OBS_PK, mydist);

					WinCan3DInteraction.SetObsPosition(obs);
                }


                Cursor.Current = Cursors.Default;
            }

            // Runs after any of the three branches and after an unmatched type, but not after the
            // early returns.
            StateUpdateDataGrids();
        }

        /// <summary>
        /// Prepares the form when a grid switches to its list view. Main menu functions are enabled
        /// when no grid container is registered for the type. cancelBeforeRowChange is always
        /// false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Grid_SwitchToList(object record, out bool cancelBeforeRowChange)
        {
            Type type = record.GetType();
            // Example: passing typeof(SECTION) makes GetType() return System.Type, so type becomes
            // SECTION and the section branch runs, but the record is SECTION check below fails.
            if (type == typeof(System.Type))
            {
                type = (System.Type)record;
            }
            // Enable 'Insert' and 'Delete' function in the main menu
            if ((m_GridContainers.Find(p => p.TagRecordType == type)) == null)
            {
                // Edit/ insert/ save are allowed for any type
                Super.TheMainForm.EnableFunctions();
            }

            // In Views verschwinden, die zum Objekttyp nicht passen
            cancelBeforeRowChange = false;
            if (type == typeof(SECTION))
            {
                // One named pane is closed first, then each pane in m_DockPanelStates is shown or
                // closed according to its stored flag.
                dockManager.ControlPanes[zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(54356)].Close();

                // Views der Hauptobjekte einblenden
                foreach (KeyValuePair<DockableControlPane, bool> kvp in m_DockPanelStates)
                {
                    if (kvp.Value)
                    {
                        kvp.Key.Show();
                    }
                    else
                    {
                        kvp.Key.Close();
                    }
                }

                // Only an actual SECTION record with V_OBJ_IsLateral true refreshes the section
                // list and, if the project has an LSForm, its list too, with the same argument.
                if (record is SECTION && ((SECTION)record).V_OBJ_IsLateral == true)
                {
                    RefreshSECList(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(66120));
                    if (m_WCProject.LSForm != null)
                    {
                        ((LSForm)m_WCProject.LSForm).RefreshLSList(zzTextGlobalizationHelper.zz1PfRmrdTVCqFzYxK._(66120));
                    }
                }
				
				// On every switch to SECTION, the inspection combo is synced to the inspection
				// grid's current object and its images are updated.
				synchronizeSelectionOnInspectionCombo(GridInspections.CurrentObject);
				updateImagesInspectionCombo();
			}

           
        }
        #endregion
    }
}
