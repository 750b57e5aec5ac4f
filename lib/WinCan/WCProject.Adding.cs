using System;
using System.Linq;
using System.Reflection;
using System.Data.Objects.DataClasses;

namespace TORLATIX.WinCan
{
    public partial class WCProject
    {
        /// <summary>Set while a new main object is being added (its key); other windows stay locked meanwhile.</summary>
        public Guid? CurrentProjectLock { get; private set; }

        /// <summary>Starts adding a new main object: the project is locked until it is saved or cancelled.</summary>
        public void StartAddingNewMainObject()
        {
            CurrentProjectLock = Guid.NewGuid();
            m_AddedRecords.Clear();
        }

        /// <summary>Records stored by NewObject while adding, so that the grids can query their children; a cancel removes them.</summary>
        private readonly System.Collections.Generic.List<EntityObject> m_AddedRecords = new System.Collections.Generic.List<EntityObject>();

        /// <summary>Saves the new main object and its records and unlocks the project.</summary>
        public void EndAddingNewMainObject_Save()
        {
            UserDatabase?.Commit();
            CurrentProjectLock = null;
            m_AddedRecords.Clear();
        }

        /// <summary>Drops the new main object and everything not saved, and unlocks the project.</summary>
        public void EndAddingNewMainObject_Cancel()
        {
            UserDatabase?.Rollback();
            var added = m_AddedRecords.ToList();
            m_AddedRecords.Clear();
            CurrentProjectLock = null;
            if (UserDatabase != null && added.Count > 0)
            {
                for (int i = added.Count - 1; i >= 0; i--)
                    if (added[i].EntityState != System.Data.EntityState.Detached) UserDatabase.Entity.DeleteObject(added[i]);
                UserDatabase.Commit();
                // The grids drop the rows of the removed records (their handlers may start adding anew).
                foreach (EntityObject r in added) TORLATIX.Core.Messaging.SpreadMessage(this, TORLATIX.Core.Messages.MSG_DB_ObjectDeleted, r);
            }
        }

        /// <summary>Key of the program view of that name (system database), null when there is none.</summary>
        public Guid? GetProgViewPk(string name)
        {
            if (SystemDatabase == null || string.IsNullOrEmpty(name)) return null;
            var view = SystemDatabase.Entity.PROGVIEW.Where(v => v.PV_Key == name).FirstOrDefault();
            return view?.PV_PK;
        }

        /// <summary>Stores a scan file with an observation and flags the observation as scanned.</summary>
        public EntityObject SaveNewScan(EntityObject observation, string file)
        {
            EntityObject media = SaveMedia(observation, file, "SCAN");
            PropertyInfo flag = observation?.GetType().GetProperty("V_OBS_Scan");
            if (media != null && flag != null)
            {
                flag.SetValue(observation, (bool?)true, null);
                UserDatabase.Commit();
            }
            return media;
        }
    }
}
