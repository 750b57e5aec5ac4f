/*
 * Changes the distance (depth for node observations) or time counter of a section (SECOBS) or node
 * (NODOBS) observation selected in the grid. The distance path may ask for confirmation, obtains a
 * value, writes it through the business wrapper from UserDatabase.Cast and commits. It then resets
 * related section or node grids, passes the new position to AVideoInteraction and
 * WinCan3DInteraction, renumbers the inspection's observations and reloads this grid. The time
 * path takes a time from TimeDialog, writes it, commits and only clears the grid's cached values.
 */
#region using

using System;
using System.Data.Objects.DataClasses;
using System.Drawing.Imaging;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TORLATIX.App.WinCan.VX.DIALOGS;
using TORLATIX.Core;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Data.EF;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;

#endregion

namespace TORLATIX.App.WinCan.VX
{
    public partial class GridContainer : UserControl
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void GridList_RequestSetDistance(EntityObject record, PropertyInfo property, object value)
        {
            // With OSDAutoDistance set, the prompt defaults to No (Button2), and answering No
            // leaves the record untouched.
            if(AVideoClientForm.OSDAutoDistance)
            {
                if(MessageBox.Show(Translation.Msg("TORLATIX.App.WinCan.VX.GridContainer", "RequestMoveObservation", "Do you want to change the distance of the observation on the OSD?"), TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return;
                }
            }

            // Shared by both renumbering loops; only one branch runs per call, so numbering always
            // starts from 1.
            int count = 0;
            // The cell value is offered as the suggested distance; a null result means nothing is
            // written and the grid is left as it was.
            Nullable<decimal> distance = AVideoClientForm.GetOSDDistanceOrEnterDistance((Nullable<decimal>)value);
            
            if(distance != null)
            {
                // Exact type comparison, so only records whose runtime type is SECOBS or NODOBS
                // take these branches.
                if(record.GetType() == typeof(SECOBS))
                {
                    SECOBS obs = (SECOBS)record;
                    SecObservation so = this.m_WCProject.UserDatabase.Cast(obs);

                    so.SetDistance(distance.Value);
                }
                else if(record.GetType() == typeof(NODOBS))
                {
                    NODOBS obs = (NODOBS)record;
                    NodeObservation no = this.m_WCProject.UserDatabase.Cast(obs);

                    // Node observations keep this value as depth rather than distance, and their
                    // renumbering below sorts by OBS_Depth.
                    no.SetDepth(distance.Value);
                }
                // The commit comes before the renumbering query, so the stored data that the query
                // orders by already holds the new distance.
                m_WCProject.UserDatabase.Commit(true);
                grdList.ResetCachedValues();

                if(record.GetType().Equals(typeof(SECOBS)))
                {
                    GridContainer sectionGridContainer = GridContainer.GetInstance(this.m_WCProject, typeof(SECTION), ParentForm);
                    GridContainer sectioninspectionGridContainer = GridContainer.GetInstance(this.m_WCProject, typeof(SECINSP), ParentForm);
                    if(sectionGridContainer != null)
                    { sectionGridContainer.ResetCachedValues(); }
                    if(sectioninspectionGridContainer != null)
                    { sectioninspectionGridContainer.ResetCachedValues(); }
                                        
                    AVideoInteraction.MoveObservation(((SECOBS)record).OBS_PK, distance.Value, record);
                    WinCan3DInteraction.SetObsPosition(record);

                    // Takes the inspection's observations with no OBS_Deleted mark, ordered by
                    // distance, then time counter, then the old sort order as tie-breaker. For
                    // example, observations at 2.0 and 5.0 plus one moved to 3.5 get sort orders
                    // 1, 2 and 3, with the moved one second.
                    var list = this.m_WCProject.UserDatabase.Entity.SECOBS.Where(item1 => item1.OBS_Inspection_FK.Equals(((SECOBS)record).OBS_Inspection_FK) && (item1.OBS_Deleted == null)).OrderBy(item1 => item1.OBS_Distance).ThenBy(item1 => item1.OBS_TimeCtr).ThenBy(item1 => item1.OBS_SortOrder).ToList();

                    foreach(var item in list)
                    {
                        count++;
                        item.OBS_SortOrder = count;
                    }
                    // A second commit persists the new OBS_SortOrder values before the grid is
                    // reloaded.
                    m_WCProject.UserDatabase.Commit(true);

                    // Revalidation runs only when the section inspection grid exists and has a
                    // current inspection. Its catalog and template references must then have
                    // values, since .Value is read directly.
                    SECINSP currentInspection = sectioninspectionGridContainer != null ? (SECINSP)sectioninspectionGridContainer.CurrentObject : null;
                    if(currentInspection != null)
                    {
                        DataValidation dataValidation = DataValidation.GetValidation(this.m_WCProject, currentInspection.INS_Catalog_REF.Value, currentInspection.INS_Template_REF.Value);
                        SetCurrentDataValidationResult(dataValidation.ValidateInspection(currentInspection));
                    }
                    // Sent after the renumbering commit, so receivers of MoveObs see the new
                    // order.
                    Messaging.SpreadMessage(this, Messages.MoveObs, this.m_WCProject.UserDatabase.Cast(record));
                    var list2 = this.m_WCProject.UserDatabase.Entity.SECOBS.Where(item1 => item1.OBS_Inspection_FK.Equals(((SECOBS)record).OBS_Inspection_FK) && (item1.OBS_Deleted == null)).OrderBy(item1 => item1.OBS_SortOrder).ToList();
                    // list2 is already ordered by OBS_SortOrder in the query, so the in-memory
                    // OrderBy keeps that order.
                    SetDataSource(list2.OrderBy(item => item.OBS_SortOrder).Cast<EntityObject>().ToList());
                }
                else if(record.GetType().Equals(typeof(NODOBS)))
                {
                    GridContainer nodeGridContainer = GridContainer.GetInstance(this.m_WCProject, typeof(NODE), ParentForm);
                    GridContainer nodeInspectionGridContainer = GridContainer.GetInstance(this.m_WCProject, typeof(NODINSP), ParentForm);
                    if(nodeGridContainer != null)
                    { nodeGridContainer.ResetCachedValues(); }
                    if(nodeInspectionGridContainer != null)
                    { nodeInspectionGridContainer.ResetCachedValues(); }

                    AVideoInteraction.MoveObservation(((NODOBS)record).OBS_PK, distance.Value, record);
                    WinCan3DInteraction.SetObsPosition(record);

                    // Same renumbering as the section branch, keyed on depth, but this branch
                    // neither revalidates nor sends a MoveObs message.
                    var list = this.m_WCProject.UserDatabase.Entity.NODOBS.Where(item1 => item1.OBS_Inspection_FK.Equals(((NODOBS)record).OBS_Inspection_FK) && (item1.OBS_Deleted == null)).OrderBy(item1 => item1.OBS_Depth).ThenBy(item1 => item1.OBS_TimeCtr).ThenBy(item1 => item1.OBS_SortOrder).ToList();
                    
                    foreach(var item in list)
                    {
                        count++;
                        item.OBS_SortOrder = count;
                    }
                    m_WCProject.UserDatabase.Commit(true);

                    var list2 = this.m_WCProject.UserDatabase.Entity.NODOBS.Where(item1 => item1.OBS_Inspection_FK.Equals(((NODOBS)record).OBS_Inspection_FK) && (item1.OBS_Deleted == null)).OrderBy(item1 => item1.OBS_SortOrder).ToList();
                    SetDataSource(list2.OrderBy(item => item.OBS_SortOrder).Cast<EntityObject>().ToList());
                }

                // Reselects the edited record after SetDataSource has replaced the grid's rows.
                grdList.CurrentObject = record;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void GridList_RequestSetTime(EntityObject record, PropertyInfo property, object value)
        {
            DateTime theDate;

            // A string that does not parse, including null, falls back to today's date at
            // midnight.
            if(!DateTime.TryParse((string)value, out theDate))
            {
                theDate = DateTime.Now.Date;
            }

            string time = TimeDialog.GetTime(theDate);

            // A null time means nothing is written and no commit happens.
            if(time == null) return;

            if(record.GetType() == typeof(SECOBS))
            {
                SECOBS obs = (SECOBS)record;
                SecObservation so = this.m_WCProject.UserDatabase.Cast(obs);

                so.SetTimeCtr(time);
            }
            else if(record.GetType() == typeof(NODOBS))
            {
                NODOBS obs = (NODOBS)record;
                NodeObservation no = this.m_WCProject.UserDatabase.Cast(obs);

                no.SetTimeCtr(time);
            }

            m_WCProject.UserDatabase.Commit(true);
            // Unlike the distance path, sort orders are not renumbered and the data source is not
            // reloaded.
            grdList.ResetCachedValues();
        }
    }
}
