using System;
using System.Collections.Generic;
using System.Data.Objects.DataClasses;
using System.Linq;
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Business
{
    /// <summary>Kinds of geo objects (GO_Type).</summary>
    public enum GeoObjDef
    {
        UNDEFINED = 0,
        LINIENGEOMETRIE = 1
    }

    public partial class Section
    {
        /// <summary>Key used to name media of the section (its record key).</summary>
        public Guid NameGuid => Data?.OBJ_PK ?? Guid.Empty;

        /// <summary>The section's node at its start (OBJ_FromNode_REF), null when none is set.</summary>
        public Node GetFromNode() => FindNode(Data?.OBJ_FromNode_REF);

        /// <summary>The section's node at its end (OBJ_ToNode_REF), null when none is set.</summary>
        public Node GetToNode() => FindNode(Data?.OBJ_ToNode_REF);

        private Node FindNode(Guid? pk)
        {
            if (pk == null || Database == null) return null;
            Guid key = pk.Value;
            NODE n = Database.Entity.NODE.Where(x => x.OBJ_PK == key).FirstOrDefault();
            return n == null ? null : new Node(Database, n);
        }

        /// <summary>The section's inspections that are not deleted.</summary>
        public SECINSP[] SECINSPS(string filter, string order, int skip = 0, int take = 0)
        {
            IEnumerable<SECINSP> list = Data == null ? new SECINSP[0] : Data.SECINSP.Where(i => !IsDeletedRecord(i)).OrderBy(i => i.INS_SortOrder ?? 0);
            if (skip > 0) list = list.Skip(skip);
            if (take > 0) list = list.Take(take);
            return list.ToArray();
        }

        /// <summary>The geo objects linked to the section (of the kind given; all with UNDEFINED).</summary>
        public GEOOBJ[] GEOOBJS(GeoObjDef kind = GeoObjDef.UNDEFINED, string order = null, int skip = 0, int take = 0) => Linked(Database, Data?.OBJ_PK, kind);

        internal static GEOOBJ[] Linked(TORLATIX.WinCan.Database.Database db, Guid? owner, GeoObjDef kind)
        {
            if (db == null || owner == null) return new GEOOBJ[0];
            Guid key = owner.Value;
            List<Guid> ids = db.Entity.GEOOBJX.Where(x => x.GOX_Record_REF == key).Select(x => x.GOX_GeoObject_FK).ToList();
            int type = (int)kind;
            return db.Entity.GEOOBJ.ToList().Where(g => ids.Contains(g.GO_PK) && !IsDeletedRecord(g) && (kind == GeoObjDef.UNDEFINED || g.GO_Type == type)).ToArray();
        }

        /// <summary>A new geo object of the section (added to the database).</summary>
        public GeoObject NewGeoObject(string key, GeoObjDef kind, bool commit)
        {
            GEOOBJ go = new GEOOBJ { GO_PK = Guid.NewGuid(), GO_Type = (int)kind };
            Database.InsertRecord(go);
            if (commit) Database.Commit();
            return new GeoObject(Database, go);
        }

        /// <summary>Links a geo object to the section (added to the database).</summary>
        public GeoObjX AddGeoObject(GeoObject geoObject, bool commit)
        {
            if (geoObject?.Data == null) return null;
            GEOOBJX x = new GEOOBJX { GOX_PK = Guid.NewGuid(), GOX_GeoObject_FK = geoObject.Data.GO_PK, GOX_Record_REF = Data.OBJ_PK };
            Database.InsertRecord(x);
            if (commit) Database.Commit();
            return new GeoObjX(Database, x);
        }

        public void SetFromPoint(_Point point) => Data.OBJ_FromPoint_REF = point?.Data?.POINT_PK;

        public void SetToPoint(_Point point) => Data.OBJ_ToPoint_REF = point?.Data?.POINT_PK;

        /// <summary>The history entries of the section (project history records that refer to it).</summary>
        public PROJHIST[] HISTORYS() => History(Database, Data?.OBJ_PK);

        internal static PROJHIST[] History(TORLATIX.WinCan.Database.Database db, Guid? owner)
        {
            if (db == null || owner == null) return new PROJHIST[0];
            // Entries not yet saved count as well.
            var added = db.Entity.ObjectStateManager.GetObjectStateEntries(System.Data.EntityState.Added).Select(e => e.Entity).OfType<PROJHIST>();
            return db.Entity.PROJHIST.ToList().Union(added).Where(h => owner.Value.Equals(h.GetValue("H_Object_REF")) && !IsDeletedRecord(h)).OrderBy(h => h.H_SortOrder ?? 0).ToArray();
        }

        /// <summary>Documents kept with the section.</summary>
        public EntityObject[] DOCUMENTS() => Data == null ? new EntityObject[0] : TORLATIX.WinCan.Database.Database.QueryChildren<DOCU>(Database, "DOC_Record_REF", Data.OBJ_PK, null, null);

        /// <summary>Revisions, structures and segments kept with the section (none are stored with sections).</summary>
        public EntityObject[] Documents => DOCUMENTS();
        public EntityObject[] Revisions => new EntityObject[0];
        public EntityObject[] Structures => new EntityObject[0];
        public EntityObject[] Segments => new EntityObject[0];
    }

    public partial class Node
    {
        public void SetPoint(_Point point) => Data.OBJ_Point_REF = point?.Data?.POINT_PK;

        /// <summary>The history entries of the node.</summary>
        public PROJHIST[] HISTORYS() => Section.History(Database, Data?.OBJ_PK);

        /// <summary>Geo objects linked to the node.</summary>
        public GEOOBJ[] GEOOBJS() => Section.Linked(Database, Data?.OBJ_PK, GeoObjDef.UNDEFINED);

        /// <summary>Documents kept with the node.</summary>
        public EntityObject[] DOCUMENTS() => Data == null ? new EntityObject[0] : TORLATIX.WinCan.Database.Database.QueryChildren<DOCU>(Database, "DOC_Record_REF", Data.OBJ_PK, null, null);
    }

    public partial class GeoObject
    {
        /// <summary>A new point of the geo object (added to the database).</summary>
        public _Point NewPoint(decimal x, decimal y, decimal z, GeoObjDef kind, bool commit)
        {
            POINT p = new POINT { POINT_PK = Guid.NewGuid(), POINT_GeoObject_FK = Data.GO_PK, POINT_X = x, POINT_Y = y, POINT_Z = z };
            Database.InsertRecord(p);
            if (commit) Database.Commit();
            return new _Point(Database, p);
        }
    }

    public partial class SecObservation
    {
        /// <summary>The point where the observation starts (OBS_StartPoint_REF), null when none is set.</summary>
        public _Point GetStartPoint()
        {
            Guid? pk = Data?.OBS_StartPoint_REF;
            if (pk == null || Database == null) return null;
            Guid key = pk.Value;
            POINT p = Database.Entity.POINT.Where(x => x.POINT_PK == key).FirstOrDefault();
            return p == null ? null : new _Point(Database, p);
        }

        public void SetStartPoint(_Point point) => Data.OBS_StartPoint_REF = point?.Data?.POINT_PK;
    }

    public partial class Job
    {
        /// <summary>Makes the participant a participant of the job; its kind (the participant's type, read from the column the role names: P_Type for JOBPX_COMPKIND) is kept with the link (added to the database).</summary>
        public JobPX AddParticipantAs(BaseObjects participant, string role)
        {
            if (participant?.Record == null) return null;
            JOBPX px = new JOBPX { JPX_PK = Guid.NewGuid(), JPX_Job_FK = Data.JOB_PK, JPX_Participant_REF = participant.PrimaryKey };
            object kind = participant["P_Type"];
            if (kind != null) px.JPX_Type = Convert.ToInt32(kind);
            Database.InsertRecord(px);
            return new JobPX(Database, px);
        }

        /// <summary>The section inspections done under the job.</summary>
        public SECINSP[] SECINSPS(string filter, string order, int skip, int take)
        {
            Guid job = Data.JOB_PK;
            return Database.Entity.SECINSP.Where(i => i.INS_Job_FK == job).ToList().Where(i => !IsDeletedRecord(i)).ToArray();
        }

        public NODINSP[] NODINSPS(string filter, string order, int skip, int take)
        {
            Guid job = Data.JOB_PK;
            return Database.Entity.NODINSP.Where(i => i.INS_Job_FK == job).ToList().Where(i => !IsDeletedRecord(i)).ToArray();
        }

        public LSINSP[] LSINSPS(string filter, string order, int skip, int take)
        {
            Guid job = Data.JOB_PK;
            return Database.Entity.LSINSP.ToList().Where(i => job.Equals(i.GetValue("INS_Job_FK"))).ToArray();
        }
    }
}

namespace TORLATIX.WinCan.Business
{
    public partial class _Point
    {
        /// <summary>A new point with these coordinates, not yet in a database (Insert adds it).</summary>
        public _Point(decimal x, decimal y, decimal z, GeoObjDef kind)
            : base(WCProject.CurrentProject?.UserDatabase, new POINT { POINT_PK = Guid.NewGuid(), POINT_X = x, POINT_Y = y, POINT_Z = z })
        {
        }

        /// <summary>A new point with these coordinates belonging to the geo object of that key (text of a Guid), not yet in a database.</summary>
        public _Point(decimal x, decimal y, decimal z, string geoObjectKey)
            : this(x, y, z, GeoObjDef.UNDEFINED)
        {
            Guid key;
            if (Guid.TryParse(geoObjectKey, out key)) Data.POINT_GeoObject_FK = key;
        }
    }
}
