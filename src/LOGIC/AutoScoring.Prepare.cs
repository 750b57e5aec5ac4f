/*
 * Builds the evaluator's input for one job, as sections in PrepareSectionData or as manholes in
 * PrepareNodeData. Each method runs one query that joins the job's undeleted inspections to their
 * objects. It sets m_maxCount to the number of rows found. For each row it wraps the inspection in
 * an ObjectRecord, pushes that inspection's undeleted observations onto it as DefectRecords, and
 * then pushes the record to m_evaluator. The m_calc*, m_construction, m_statePoints and manhole
 * setting fields are only read here, so they must be set before either method runs.
 */
using System;
using System.Linq;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Standards;

namespace TORLATIX.App.WinCan.VX.LOGIC
{
    // The data preparation Evaluate (AutoScoring.Evaluate.cs) calls: every inspection of the job goes to
    // the evaluator as one object with its observations as defects, in sort order. The results
    // are written back by WriteSectionData / WriteNodeData, keyed by the inspection and
    // observation keys pushed here.
    public partial class AutoScoring
    {
        private void PrepareSectionData(BaseObjects parent)
        {
            // The cast throws InvalidCastException unless parent is a Job.
            Guid job = ((Job)parent).Data.JOB_PK;
            var entity = WCProject.CurrentProject.UserDatabase.Entity;
            // ToList runs the query once, so the row count below matches exactly the objects
            // pushed. Inspections with any INS_Deleted value are left out.
            var data = (from insp in entity.SECINSP
                        join sect in entity.SECTION on insp.INS_Section_FK equals sect.OBJ_PK
                        where insp.INS_Deleted == null && insp.INS_Job_FK == job
                        orderby sect.OBJ_SortOrder
                        select new { sect, insp }).ToList();
            // Each call overwrites m_maxCount. After the call it holds the number of ObjectRecords
            // pushed to m_evaluator.
            m_maxCount = data.Count;
            foreach (var item in data)
            {
                // Only the inspection key and the two statistic coefficients come from the
                // inspection. The other object values come from the section row or from this
                // class's fields.
                ObjectRecord or = new ObjectRecord(item.insp.INS_PK, item.sect.OBJ_PipeLength, item.sect.OBJ_Size1,
                    item.sect.OBJ_Length, item.sect.OBJ_SortOrder, item.sect.OBJ_Drainage, item.sect.OBJ_WasteWaterType,
                    item.sect.OBJ_ProtectionArea, item.sect.OBJ_SoilType, item.sect.OBJ_GroundWater,
                    m_calcDefectDensity, m_calcDefectLength, item.insp.INS_StatHydraulicCoeff, item.insp.INS_StatWaterCoeff,
                    m_construction, m_statePoints, 0);
                or.ObjectName = item.sect.OBJ_Key;
                Guid inspection = item.insp.INS_PK;
                // This query is deferred and runs once per inspection, when the foreach below
                // enumerates it.
                var observations = from obs in entity.SECOBS
                                   where obs.OBS_Deleted == null && obs.OBS_Inspection_FK == inspection
                                   orderby obs.OBS_SortOrder
                                   select obs;
                foreach (var obs in observations)
                {
                    // string.Format turns a null code into an empty string, so the grade is never
                    // null. The first character becomes one argument and the trimmed rest becomes
                    // the next. For example, "B 12" gives "B" and "12", and a one-character "B"
                    // gives "B" and an empty string.
                    string grade = string.Format("{0}", obs.OBS_CD_Code1).Trim();
                    or.Push(new DefectRecord(obs.OBS_PK, obs.OBS_Distance, obs.OBS_OpCode, obs.OBS_ClockPos1, obs.OBS_ClockPos2,
                        grade.Length > 0 ? grade.Substring(0, 1) : string.Empty, grade.Length > 0 ? grade.Substring(1).Trim() : string.Empty,
                        obs.OBS_Q1_Value, obs.OBS_Q2_Value, obs.OBS_Q3_Value, obs.OBS_O1_Value, obs.OBS_O2_Value, obs.OBS_O3_Value,
                        obs.OBS_AtJoint, string.Empty, obs.OBS_Memo, obs.OBS_SortOrder));
                }
                // The record is pushed even when the inspection has no observations, so every
                // selected row reaches the evaluator.
                m_evaluator.Push(or);
            }
        }

        private void PrepareNodeData(BaseObjects parent)
        {
            Guid job = ((Job)parent).Data.JOB_PK;
            var entity = WCProject.CurrentProject.UserDatabase.Entity;
            // Manholes are ordered by OBJ_Key, not by a sort-order column.
            var data = (from insp in entity.NODINSP
                        join node in entity.NODE on insp.INS_Node_FK equals node.OBJ_PK
                        where insp.INS_Deleted == null && insp.INS_Job_FK == job
                        orderby node.OBJ_Key
                        select new { node, insp }).ToList();
            m_maxCount = data.Count;
            // This counter supplies the sort order, so manholes get 0, 1, 2 and so on in key
            // order.
            int sortOrder = 0;
            foreach (var item in data)
            {
                // A manhole has no pipe: its depth stands for the length, the scoring's own
                // settings for the surroundings.
                ObjectRecord or = new ObjectRecord(item.insp.INS_PK, item.node.OBJ_DepthToInvert, item.node.OBJ_Size1,
                    item.node.OBJ_DepthToInvert, sortOrder++, m_drainage, m_wasteWater, m_protection, m_soilType, m_groundWater,
                    m_calcDefectDensity, m_calcDefectLength, item.insp.INS_StatHydraulicCoeff, item.insp.INS_StatWaterCoeff,
                    m_construction, m_statePoints, 0);
                or.ObjectName = item.node.OBJ_Key;
                Guid inspection = item.insp.INS_PK;
                var observations = from obs in entity.NODOBS
                                   where obs.OBS_Deleted == null && obs.OBS_Inspection_FK == inspection
                                   orderby obs.OBS_SortOrder
                                   select obs;
                foreach (var obs in observations)
                {
                    string grade = string.Format("{0}", obs.OBS_CD_Code1).Trim();
                    // OBS_Depth takes the place that OBS_Distance fills for sections.
                    or.Push(new DefectRecord(obs.OBS_PK, obs.OBS_Depth, obs.OBS_OpCode, obs.OBS_ClockPos1, obs.OBS_ClockPos2,
                        grade.Length > 0 ? grade.Substring(0, 1) : string.Empty, grade.Length > 0 ? grade.Substring(1).Trim() : string.Empty,
                        obs.OBS_Q1_Value, obs.OBS_Q2_Value, obs.OBS_Q3_Value, obs.OBS_O1_Value, obs.OBS_O2_Value, obs.OBS_O3_Value,
                        obs.OBS_AtJoint, string.Empty, obs.OBS_Memo, obs.OBS_SortOrder));
                }
                m_evaluator.Push(or);
            }
        }
    }
}
