/*
 * Helpers for the automatic scoring class: they map a material code to a construction type and
 * caption, turn a decimal into an optional value, and raise the progress and logging callbacks.
 * The material lookup uses the scoring profile's "Material" list, and the current scoring standard
 * decides how the item's construction value is used. StartProgress records a total that
 * EndProgress reports again. Between those two calls, each object the evaluator finishes raises
 * one "Step".
 */
using System;
using System.Linq;
using TORLATIX.NET;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Standards;
using TORLATIX.WinCan.Business;
using TORLATIX.Core;
using TORLATIX.Tech;
using TORLATIX.Data;
using System.Data.SqlServerCe;
using System.Xml.Linq;
using System.Xml.XPath;
using TORLATIX.Core_VX;

namespace TORLATIX.App.WinCan.VX.LOGIC
{
    public partial class AutoScoring
    {
        #region Private Methods

        /// <summary>
        /// Both outputs keep their defaults when there is no profile, the material is null or
        /// empty, the list or item is missing, or the standard string matches no case. The lookup
        /// runs against the profile's list before the standard is checked.
        /// </summary>
        private void GetConstructionType(string material, out ConstructionType construction, out string caption)
        {
            construction = ConstructionType.NotDefined;
            caption = "";

            if (m_scoringProfile != null)
            {
                if (!String.IsNullOrEmpty(material))
                {
                    ListClass list = m_scoringProfile.ListClasses().Where(r => r.Class_ID == "Material").FirstOrDefault();
                    if (list != null)
                    {
                        // Item_ID is compared without regard to case, so "pvc" finds an item with
                        // the ID "PVC". If several items match, the first one is used.
                        ListItem item = list.ListItems().Where(r => r.Item_ID.Equals(material, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();

                        switch (m_scoringStandard)
                        {
                            case "DWA-ATV M149 (05/2004)":
                            case "DWA-ATV M149-2 (02/2013)":
                            case "DWA-ATV M149-3 (08/2009)":
                            case "DIN-EN 13508-2 (11/2011)":
                                if (item != null)
                                {
                                    construction = (ConstructionType)item.Construction;
                                    // Any construction other than Rigid becomes Flexible, so an
                                    // item stored as NotDefined is reported as Flexible under
                                    // these standards.
                                    if (construction != ConstructionType.Rigid) construction = ConstructionType.Flexible;
                                    caption = item.Caption;
                                }
                                break;
                            case "DIN-EN 13508-2 (05/2003)":
                            case "DIN-EN 13508-2 (10/2003)":
                            case "DIN-EN 13508-2 (12/2011)":
                                if (item != null)
                                {
                                    // Under these standards the caption is still returned, but the
                                    // construction is always NotDefined, whatever the item holds.
                                    construction = ConstructionType.NotDefined;
                                    caption = item.Caption;
                                }
                                break;
                            case "DIN-EN 13508-4 (08/2011)":
                            case "DIN-EN 13508-11 (02/2004)":
                            case "DIN-EN 13508-51 (10/2006)":
                            case "DIN-EN 13508-52 (08/2012)":
                            case "DIN-EN 13508-52 (10/2006)":
                            case "ADS-M-X (2006)":
                            case "NASSCO PACP V5.0 (2005)":
                                if (item != null)
                                {
                                    // Here the item's stored construction value is cast straight
                                    // to the enum with no folding, so NotDefined stays NotDefined.
                                    construction = (ConstructionType)item.Construction;
                                    caption = item.Caption;
                                }
                                break;
                            case "DIN-EN 13508-1 (03/2011)":
                            case "DIN-EN 13508-2 (04/2007)":
                            case "DIN-EN 13508-2 (12/2003)":
                                if (item != null)
                                {
                                    construction = (ConstructionType)item.Construction;
                                    caption = item.Caption;
                                }
                                break;
                            case "DIN-EN 13508-2 (03/2003)":
                                if (item != null)
                                {
                                    construction = (ConstructionType)item.Construction;
                                    if (construction != ConstructionType.Rigid) construction = ConstructionType.Flexible;
                                    caption = item.Caption;
                                }
                                break;
                            case "DWA-ATV M149-2 (06/2013)":
                            case "DIN-EN 13508-2 (07/2016)":
                            case "DIN-EN 13508-2 (11/2022)":
                                if (item != null)
                                {
                                    construction = (ConstructionType)item.Construction;
                                    if (construction != ConstructionType.Rigid) construction = ConstructionType.Flexible;
                                    caption = item.Caption;
                                }
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This yields a nullable value: Format(true, 5m) returns 5 and Format(false, 5m) returns
        /// null.
        /// </summary>
        private decimal? Format(bool expression, decimal value)
        {
            if (expression == true) return value;
            else return null;
        }

        private void ShowProgressText(string text)
        {
            // Each progress call does nothing when no handler is assigned. The second argument
            // names the phase ("Text", "Start", "Step" or "End").
            if (OnProgress != null) OnProgress(this, "Text", text, 0);
        }

        private void StartProgress(int maxCount)
        {
            // The total is kept in a field so that EndProgress reports the same count that
            // StartProgress announced.
            m_maxCount = maxCount;
            if (OnProgress != null) OnProgress(this, "Start", null, m_maxCount);
        }

        private void EndProgress()
        {
            if (OnProgress != null) OnProgress(this, "End", null, m_maxCount);
        }

        private void ShowProgress()
        {
            // The last argument is an increment of one here, whereas in "Start" and "End" it is
            // the total count.
            if (OnProgress != null) OnProgress(this, "Step", null, 1);
        }

        private void WriteLogging(string text = "")
        {
            // The first string argument is always empty; only the text varies.
            if (OnLogging != null) OnLogging(this, "", text);
        }

        #endregion

        #region Event Handling

        #region Public Events

        public event AutoScoring_OnProgress m_onProgress;

        /// <summary>
        /// The property reads and replaces the whole delegate behind the event field, so assigning
        /// it drops every handler added before.
        /// </summary>
        public AutoScoring_OnProgress OnProgress
        {
            get { return m_onProgress; }
            set { m_onProgress = value; }
        }

        public event AutoScoring_OnLogging m_onLogging;

        public AutoScoring_OnLogging OnLogging
        {
            get { return m_onLogging; }
            set { m_onLogging = value; }
        }

        #endregion

        #region Private Event Handling

        private void Evaluator_DefectCalculated(object sender, DefectRecord record)
        {
            // The cast throws if the sender is not an Evaluator. Apart from this cast the handler
            // does nothing with the defect record.
            Evaluator evaluator = (Evaluator)sender;
        }

        private void Evaluator_ObjectCalculated(object sender, ObjectRecord record)
        {
            Evaluator evaluator = (Evaluator)sender;
            // Each calculated object advances progress by one step, so the count given to
            // StartProgress should match the number of objects.
            ShowProgress();
        }

        private void Evaluator_SystemCalculated(object sender, SystemRecord record)
        {
            // As with defects, a system result only gets its sender cast and causes no progress or
            // logging.
            Evaluator evaluator = (Evaluator)sender;
        }

        #endregion

        #endregion
    }
}
