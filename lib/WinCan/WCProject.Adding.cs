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
        }

        /// <summary>Saves the new main object and its records and unlocks the project.</summary>
        public void EndAddingNewMainObject_Save()
        {
            UserDatabase?.Commit();
            CurrentProjectLock = null;
        }

        /// <summary>Drops the new main object and everything not saved, and unlocks the project.</summary>
        public void EndAddingNewMainObject_Cancel()
        {
            UserDatabase?.Rollback();
            CurrentProjectLock = null;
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
