/*
 * Saves files dropped onto photo columns of grid records and lists an inspection's photo files
 * with full paths. GridList_InsertFile hands the file to the project under a photo kind, then
 * clears cached values, repaints and requests the media again. GetInspectionPhotoList picks an
 * overload from the record's runtime type; observations resolve to their parent inspection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.WinCan.VX;
using TORLATIX.WinCan;
using System.IO;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Data;

namespace TORLATIX.App.WinCan.VX
{
    public partial class GridContainer : UserControl
    {
        private void GridList_InsertFile(System.Data.Objects.DataClasses.EntityObject record, System.Reflection.PropertyInfo property, string file)
        {
            // The column name is compared upper-cased, so its case does not matter; any other
            // property is ignored.
            switch (property.Name.ToUpper())
            {
                case "FILE_PHOTO":
                    m_WCProject.SaveNewPhoto(record, file, "PHOTO");

                    // After the save, cached values are cleared before the repaint and the media
                    // request, so neither works from stale data.
                    ResetCachedValues();
                    this.Refresh();

                    this.RequestMediaFile(record, property, "CACHE_PHOTO", false);
                    break;
                case "FILE_THUMBNAIL":
                    m_WCProject.SaveNewPhoto(record, file, "THUMBNAIL");

                    ResetCachedValues();
                    this.Refresh();

                    this.RequestMediaFile(record, property, "CACHE_PHOTO", false);
                    break;
                case "FILE_FULLSIZE":
                    m_WCProject.SaveNewPhoto(record, file, "FULLSIZE");

                    ResetCachedValues();
                    this.Refresh();

                    this.RequestMediaFile(record, property, "CACHE_PHOTO", false);
                    break;
                default: break;
            }
        }

        private Dictionary<Guid, string> GetInspectionPhotoList(System.Data.Objects.DataClasses.EntityObject insp, string baseFolder)
        {
            // Types are compared exactly, so a subclass of these types matches none of the checks
            // and gets the empty dictionary.
            if(insp.GetType().Equals(typeof(SECINSP))) return GetInspectionPhotoList((SECINSP) insp, baseFolder);
            if(insp.GetType().Equals(typeof(NODINSP))) return GetInspectionPhotoList((NODINSP)insp, baseFolder);
            if(insp.GetType().Equals(typeof(SECOBS))) return GetInspectionPhotoList(((SECOBS)insp).SECINSP, baseFolder);
            if (insp.GetType().Equals(typeof(NODOBS))) return GetInspectionPhotoList(((NODOBS)insp).NODINSP, baseFolder);
            return new Dictionary<Guid, string>();
        }

        private Dictionary<Guid, string> GetInspectionPhotoList(SECINSP insp, string baseFolder)
        {

            Dictionary<Guid, string> retValue = new Dictionary<Guid, string>();
            // Takes photo entries that are not deleted and whose type starts with "Photo_",
            // ordered by observation sort order and then by type.
            var query = from itemSecobsMM in m_WCProject.UserDatabase.Entity.SECOBSMM
                        join itemSecobs in m_WCProject.UserDatabase.Entity.SECOBS on itemSecobsMM.OMM_Observation_FK equals itemSecobs.OBS_PK
                        where itemSecobs.OBS_Inspection_FK == insp.INS_PK && itemSecobsMM.OMM_Deleted == null && itemSecobsMM.OMM_Type.StartsWith("Photo_")
                        orderby itemSecobs.OBS_SortOrder, itemSecobsMM.OMM_Type
                        select itemSecobsMM;
            foreach (var item in query)
            {
                // Add throws if an OMM_PK repeats; Path.Combine drops baseFolder when the file
                // name is already rooted.
                retValue.Add(item.OMM_PK, Path.Combine(baseFolder, item.OMM_FileName));
            }
            return retValue;
        }

    }
}
