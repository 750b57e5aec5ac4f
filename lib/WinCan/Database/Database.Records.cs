using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Objects.DataClasses;
using System.Reflection;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Database
{
    /// <summary>Raised when a record was deleted.</summary>
    public delegate void Database_OnDeleted(object sender, string fromMethod, ObjectState currentState, ObjectState priorState, BaseObjects obj);

    public abstract partial class Database
    {
        public event Database_OnDeleted OnDeleted;

        private static readonly Dictionary<Type, ConstructorInfo> s_wrappers = new Dictionary<Type, ConstructorInfo>();

        /// <summary>
        /// The business object of an entity: the class (of TORLATIX.WinCan.Business first) with a constructor
        /// (Database, ENTITY), else a plain one; null for null.
        /// </summary>
        public BaseObjects Cast(EntityObject record)
        {
            if (record == null) return null;
            ConstructorInfo ctor;
            lock (s_wrappers)
            {
                if (!s_wrappers.TryGetValue(record.GetType(), out ctor))
                {
                    ctor = typeof(BaseObjects).Assembly.GetTypes()
                        .Where(t => !t.IsAbstract && typeof(BaseObjects).IsAssignableFrom(t))
                        .OrderBy(t => t.Namespace == typeof(BaseObjects).Namespace ? 0 : 1)
                        .Select(t => t.GetConstructor(new[] { typeof(Database), record.GetType() }))
                        .FirstOrDefault(c => c != null);
                    s_wrappers[record.GetType()] = ctor;
                }
            }
            if (ctor == null) return new RecordObject(this, record);
            return (BaseObjects)ctor.Invoke(new object[] { this, record });
        }

        /// <summary>The business object of a table that has no class of its own: the record and its columns by name.</summary>
        private sealed class RecordObject : BaseObjects
        {
            public RecordObject(Database db, EntityObject record) : base(db, record) { }
        }

        /// <summary>Numbers the records 1, 2, ... in the order given, in their sort column.</summary>
        public void ReOrder<T>(IEnumerable<T> records, string column, Type businessType)
        {
            if (records == null) return;
            int n = 1;
            foreach (T r in records.ToList())
            {
                PropertyInfo p = r.GetType().GetProperty(column);
                if (p == null) continue;
                p.SetValue(r, RecordBase.ConvertTo(n++, p.PropertyType), null);
            }
        }

        protected void RaiseDeleted(string method, BaseObjects obj)
        {
            if (OnDeleted != null) OnDeleted(this, method, CurrentState, PriorState, obj);
        }

        /// <summary>Adds the record of a business object to the database (saved by Commit).</summary>
        public virtual BaseObjects Insert(BaseObjects obj) { return Insert(obj, CreationMode.Default); }

        public virtual BaseObjects Insert(BaseObjects obj, int mode) { return Insert(obj, (CreationMode)mode); }

        public virtual BaseObjects Insert(BaseObjects obj, CreationMode mode)
        {
            if (obj == null) return null;
            try
            {
                InsertRecord(obj.Record, mode);
                SetState("Insert", null, 1);
            }
            catch (Exception ex)
            {
                SetState("Insert", ex);
            }
            return obj;
        }

        /// <summary>Marks the record changed (the context tracks the changes; Commit saves them).</summary>
        /// <summary>Marks the record changed; the option (BaseObjects.UpdateOptions) does not change how it is saved.</summary>
        public virtual bool Update(BaseObjects obj, int option) { return Update(obj); }

        public virtual bool Update(BaseObjects obj)
        {
            if (obj == null) return false;
            try
            {
                EntityObject record = obj.Record;
                if (record.EntityState == EntityState.Detached) Entity.AttachTo(SetName(record), record);
                if (record.EntityState == EntityState.Unchanged) Entity.ObjectStateManager.ChangeObjectState(record, EntityState.Modified);
                SetState("Update", null, 1);
                return true;
            }
            catch (Exception ex)
            {
                SetState("Update", ex);
                return false;
            }
        }

        /// <summary>Deletes a record: records with a &lt;PFX&gt;_Deleted column are marked deleted, others removed.</summary>
        public virtual bool Delete(BaseObjects obj) { return Delete(obj, 0, null); }

        /// <summary>mode 1 removes the record for good even when it could be marked.</summary>
        public virtual bool Delete(BaseObjects obj, int mode, object option = null)
        {
            if (obj == null) return false;
            try
            {
                EntityObject record = obj.Record;
                PropertyInfo deleted = DeletedColumn(record);
                if (deleted != null && mode != 1)
                {
                    deleted.SetValue(record, deleted.PropertyType == typeof(bool?) ? (object)true : (DateTime?)DateTime.Now, null);
                }
                else
                {
                    if (record.EntityState == EntityState.Detached) Entity.AttachTo(SetName(record), record);
                    // the records that hang on it (a template's columns) go with it, as their key can't be emptied
                    foreach (IRelatedEnd end in ((IEntityWithRelationships)record).RelationshipManager.GetAllRelatedEnds().Where(e => e is System.Collections.IEnumerable).ToList())
                        foreach (EntityObject child in ((System.Collections.IEnumerable)end).Cast<EntityObject>().ToList()) Entity.DeleteObject(child);
                    Entity.DeleteObject(record);
                }
                SetState("Delete", null, 1);
                RaiseDeleted("Delete", obj);
                return true;
            }
            catch (Exception ex)
            {
                SetState("Delete", ex);
                return false;
            }
        }

        /// <summary>Takes back the deletion mark of a record.</summary>
        public virtual bool UndoDelete(BaseObjects obj)
        {
            if (obj == null) return false;
            PropertyInfo deleted = DeletedColumn(obj.Record);
            if (deleted == null) return false;
            deleted.SetValue(obj.Record, null, null);
            SetState("UndoDelete", null, 1);
            return true;
        }

    }
}
