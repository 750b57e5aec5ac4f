using System;
using System.Collections.Generic;
using System.Data.Objects.DataClasses;
using System.Linq;
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Business
{
    public partial class SecInspection
    {
        /// <summary>The inspection's observations that are not deleted, in sort order.</summary>
        public SECOBS[] SECOBS() => Data == null ? new SECOBS[0] : Data.SECOBS.Where(o => !IsDeletedRecord(o)).OrderBy(o => o.OBS_SortOrder ?? 0).ThenBy(o => o.OBS_Distance ?? 0m).ToArray();

        /// <summary>Documents kept with the inspection.</summary>
        public EntityObject[] DOCUMENTS() => Data == null ? new EntityObject[0] : DOCUMENTS(null, null, 0, 0);

        /// <summary>True when the inspection ran from the start node (INS_InspectionDir 1), false against it (2), null when unknown.</summary>
        public bool? IsFromNodeStart()
        {
            int? dir = Data?.INS_InspectionDir;
            if (dir == 1) return true;
            if (dir == 2) return false;
            return null;
        }

        /// <summary>A new observation of this inspection, after the last one; added to the database (saved by Commit).</summary>
        public SecObservation NewObservation()
        {
            // V_OBJ_WAKey1: the inspection the observation grid lists it under (SectionForm.Messaging.cs QueryDataForGrid).
            SECOBS obs = new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Inspection_FK = Data.INS_PK, V_OBJ_WAKey1 = Data.INS_PK };
            obs.OBS_SortOrder = (Data.SECOBS.Max(o => o.OBS_SortOrder) ?? 0) + 1;
            Database.InsertRecord(obs);
            obs.SECINSP = Data;
            return new SecObservation(Database, obs);
        }

        /// <summary>A new statistics record of the given context for this inspection (added to the database).</summary>
        public SecStatistics NewStatistics(string context, bool commit)
        {
            SECSTAT stat = new SECSTAT { STA_PK = Guid.NewGuid(), STA_Inspection_FK = Data.INS_PK, STA_Context = StatisticsKind(context) };
            stat.STA_SortOrder = Data.SECSTAT.Count + 1;
            Database.InsertRecord(stat);
            stat.SECINSP = Data;
            if (commit) Database.Commit();
            return new SecStatistics(Database, stat);
        }

        /// <summary>Seconds of a time text (h:mm:ss, mm:ss or seconds); null when it is none.</summary>
        internal static decimal? TimeSeconds(string time)
        {
            TimeSpan t;
            decimal d;
            if (decimal.TryParse(time, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out d)) return d;
            if (time != null && time.Count(c => c == ':') == 1) time = "0:" + time;
            if (TimeSpan.TryParse(time, System.Globalization.CultureInfo.InvariantCulture, out t)) return (decimal)t.TotalSeconds;
            return null;
        }

        /// <summary>Kind of statistics by its name: STATISTICS_STATIC 1, STATISTICS_HYDRAULIC 2, STATISTICS_OPERATING 3, others 0.</summary>
        internal static int StatisticsKind(string name)
        {
            switch ((name ?? "").ToUpperInvariant())
            {
                case "STATISTICS_STATIC": return 1;
                case "STATISTICS_HYDRAULIC": return 2;
                case "STATISTICS_OPERATING": return 3;
                default: return 0;
            }
        }

        /// <summary>Numbers the observations 1, 2, ... by distance (then by their old order).</summary>
        public void ReOrderObservations()
        {
            int n = 1;
            foreach (SECOBS o in Data.SECOBS.Where(o => !IsDeletedRecord(o)).OrderBy(o => o.OBS_Distance ?? 0m).ThenBy(o => o.OBS_SortOrder ?? 0).ToList())
                o.OBS_SortOrder = n++;
        }
    }

    public partial class NodeInspection
    {
        /// <summary>The inspection's observations that are not deleted, in sort order.</summary>
        public NODOBS[] NODOBS() => Data == null ? new NODOBS[0] : Data.NODOBS.Where(o => !IsDeletedRecord(o)).OrderBy(o => o.OBS_SortOrder ?? 0).ToArray();

        /// <summary>A new observation of this inspection, after the last one; added to the database (saved by Commit).</summary>
        public NodeObservation NewObservation()
        {
            NODOBS obs = new NODOBS { OBS_PK = Guid.NewGuid(), OBS_Inspection_FK = Data.INS_PK };
            obs.OBS_SortOrder = (Data.NODOBS.Max(o => o.OBS_SortOrder) ?? 0) + 1;
            Database.InsertRecord(obs);
            obs.NODINSP = Data;
            return new NodeObservation(Database, obs);
        }

        /// <summary>A new statistics record of the given type for this inspection (added to the database).</summary>
        public NodeStatistics NewStatistics(string type, bool commit)
        {
            NODSTAT stat = new NODSTAT { STA_PK = Guid.NewGuid(), STA_Inspection_FK = Data.INS_PK };
            Column.SetText(stat, "NSS_Type", type, SecInspection.StatisticsKind(type));
            stat.STA_SortOrder = Data.NODSTAT.Count + 1;
            Database.InsertRecord(stat);
            stat.NODINSP = Data;
            if (commit) Database.Commit();
            return new NodeStatistics(Database, stat);
        }

        /// <summary>Numbers the observations 1, 2, ... by depth (then by their old order).</summary>
        public void ReOrderObservations()
        {
            int n = 1;
            foreach (NODOBS o in Data.NODOBS.Where(o => !IsDeletedRecord(o)).OrderBy(o => o.OBS_Depth ?? 0m).ThenBy(o => o.OBS_SortOrder ?? 0).ToList())
                o.OBS_SortOrder = n++;
        }
    }

    public partial class SecObservation
    {
        /// <summary>The scan stored with the observation (media of kind SCAN), null when there is none.</summary>
        public SecObsMM GetScan()
        {
            SECOBSMM mm = Data?.SECOBSMM.Where(m => !IsDeletedRecord(m) && Convert.ToString(m.GetValue("OMM_Type")) == "SCAN").FirstOrDefault();
            return mm == null ? null : new SecObsMM(Database, mm);
        }

        /// <summary>Sets the distance of the observation from the start of the inspection.</summary>
        public void SetDistance(decimal distance) => Data.OBS_Distance = distance;

        /// <summary>Sets the video time counter of the observation (as the time dialog gives it).</summary>
        public void SetTimeCtr(string time) => Column.SetText(Data, "OBS_TimeCtr", time, SecInspection.TimeSeconds(time));
    }

    public partial class NodeObservation
    {
        /// <summary>The scan stored with the observation (media of kind SCAN), null when there is none.</summary>
        public NodeObsMM GetScan()
        {
            NODOBSMM mm = Data?.NODOBSMM.Where(m => !IsDeletedRecord(m) && Convert.ToString(m.GetValue("OMM_Type")) == "SCAN").FirstOrDefault();
            return mm == null ? null : new NodeObsMM(Database, mm);
        }

        /// <summary>Sets the depth of the observation below the node's cover.</summary>
        public void SetDepth(decimal depth) => Data.OBS_Depth = depth;

        public void SetTimeCtr(string time) => Column.SetText(Data, "OBS_TimeCtr", time, SecInspection.TimeSeconds(time));
    }
}

namespace TORLATIX.WinCan.Business
{
    public partial class SecObservation
    {
        /// <summary>The observation as a business object of the current project's database.</summary>
        public SecObservation(SECOBS record)
            : this(WCProject.CurrentProject?.UserDatabase, record)
        {
        }
    }

    public partial class NodeObservation
    {
        /// <summary>The observation as a business object of the current project's database.</summary>
        public NodeObservation(NODOBS record)
            : this(WCProject.CurrentProject?.UserDatabase, record)
        {
        }
    }

    /// <summary>An observation of a lateral inspection.</summary>
    public partial class LsObservation : BaseObjects
    {
        public LsObservation(TORLATIX.WinCan.Database.Database db, LSOBS record)
            : base(db, record)
        {
        }

        /// <summary>The observation as a business object of the current project's database.</summary>
        public LsObservation(LSOBS record)
            : this(WCProject.CurrentProject?.UserDatabase, record)
        {
        }

        public LSOBS Data => (LSOBS)Record;
    }
}
