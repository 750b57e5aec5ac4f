using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Metadata.Edm;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan
{
    public partial class WCProject
    {
        /// <summary>Kinds of media files stored with an observation (OMM_Type text; FOTO/FILM as Common.GetOMMTypeDescription names them).</summary>
        private static readonly Dictionary<string, string> s_mediaTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "", "FOTO" }, { "PHOTO", "FOTO" }, { "JPG", "FOTO" }, { "VIDEO", "FILM" }, { "LASERSCAN", "LASERSCAN" }, { "SCAN", "SCAN" },
            { "THUMBNAIL", "FOTO_THUMBNAIL" }, { "FULLSIZE", "FOTO_FULLSIZE" }, { "JPGPIPE", "FOTO_PIPE" },
        };

        private SYSTPL m_templateSection, m_templateNode, m_templateLateral;

        /// <summary>Template the section window shows: the one chosen, else the project's (PRJ_DefTemplate_REF in the system database).</summary>
        public SYSTPL CurrentTemplateSection
        {
            get { return m_templateSection ?? FindTemplate(ThisProject?.PRJ_DefTemplate_REF); }
            set { m_templateSection = value; }
        }

        /// <summary>Template the node window shows: the one chosen, else the one made for the node catalog of the project's job.</summary>
        public SYSTPL CurrentTemplateNode
        {
            get { return m_templateNode ?? TemplateOfCatalog(CurrentJob()?.JOB_DefNodeCat_REF) ?? CurrentTemplateSection; }
            set { m_templateNode = value; }
        }

        /// <summary>Template the lateral window shows: the one chosen, else the one made for the lateral catalog of the project's job.</summary>
        public SYSTPL CurrentTemplateLateral
        {
            get { return m_templateLateral ?? TemplateOfCatalog(CurrentJob()?.JOB_DefLateralCat_REF) ?? CurrentTemplateSection; }
            set { m_templateLateral = value; }
        }

        private JOB CurrentJob()
        {
            JOB job = GetCurrentObject(typeof(JOB)) as JOB;
            return job ?? UserDatabase?.Entity.JOB.ToList().Where(j => !Business.BaseObjects.IsDeletedRecord(j)).FirstOrDefault();
        }

        private SYSTPL FindTemplate(Guid? pk)
        {
            if (pk == null || SystemDatabase == null) return null;
            Guid key = pk.Value;
            return SystemDatabase.Entity.SYSTPL.Where(t => t.TPL_PK == key).FirstOrDefault();
        }

        private SYSTPL TemplateOfCatalog(Guid? catalogPk)
        {
            if (catalogPk == null || SystemDatabase == null) return null;
            Guid key = catalogPk.Value;
            return SystemDatabase.Entity.SYSTPL.Where(t => t.TPL_Catalog_REF == key).FirstOrDefault();
        }

        /// <summary>The columns of a template (project database), empty when it has none.</summary>
        public USRCOL[] GetTemplate(Guid templatePk, Guid? progViewPk = null, bool includeHidden = false, string progViewName = "")
        {
            if (UserDatabase == null) return new USRCOL[0];
            return UserDatabase.Entity.USRCOL.ToList().Where(c => templatePk.Equals(c.GetValue("COL_Template_FK"))).ToArray();
        }

        /// <summary>
        /// The value of a template column of a record as text: the column is found by its bound
        /// column or caption, the value read from the record and rounded to the column's precision.
        /// </summary>
        public string GetDisplayValue(string key, USRCOL[] columns, EntityObject record, string defaultValue, bool withCaption)
        {
            if (record == null || string.IsNullOrEmpty(key)) return defaultValue;
            USRCOL col = columns?.FirstOrDefault(c => string.Equals(c.COL_Bound_Column, key, StringComparison.OrdinalIgnoreCase))
                         ?? columns?.FirstOrDefault(c => string.Equals(c.COL_Caption, key, StringComparison.OrdinalIgnoreCase));
            string column = col?.COL_Bound_Column ?? key;
            PropertyInfo p = TORLATIX.WinCan.Data.EF.RecordBase.ColumnOf(record.GetType(), column);
            object value = p?.GetValue(record, null);
            if (value == null) return defaultValue;
            string text;
            if (value is decimal || value is double || value is float)
            {
                decimal d = Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                text = col?.COL_Precision != null ? Math.Round(d, Math.Max(0, Math.Min(28, col.COL_Precision.Value))).ToString(CultureInfo.CurrentCulture) : d.ToString(CultureInfo.CurrentCulture);
            }
            else
            {
                text = Convert.ToString(value, CultureInfo.CurrentCulture);
            }
            return withCaption && col != null && !string.IsNullOrEmpty(col.COL_Caption) ? col.COL_Caption + ": " + text : text;
        }

        /// <summary>
        /// Creates a record of the type, linked to its parent (any record the type refers to) and, for
        /// sections and nodes, to the project; it is added to the project database (saved by Commit).
        /// </summary>
        public EntityObject NewObject(Type type, object parent, bool lateral = false)
        {
            if (type == null || UserDatabase == null || !typeof(EntityObject).IsAssignableFrom(type)) return null;
            EntityObject record = (EntityObject)Activator.CreateInstance(type);
            if (record is RecordBase_PK pk) pk.PrimaryKey = Guid.NewGuid();
            EntityObject parentRecord = parent as EntityObject ?? (parent as Business.BaseObjects)?.Record;

            if (record is SECTION section)
            {
                section.V_OBJ_IsLateral = lateral;
                // The plain type name marks a section (LSForm.cs:1388); the node guard of GridContainer.ExecuteDeleteSave.cs:31 compares it.
                section.OBJ_Type = type.FullName;
                if (lateral && parentRecord is SECTION main) section.OBJ_Section_REF = main.OBJ_PK;
                if (ThisProject != null) section.OBJ_Project_FK = ThisProject.PRJ_PK;
            }
            else if (record is NODE node && ThisProject != null)
            {
                node.OBJ_Project_FK = ThisProject.PRJ_PK;
            }
            SetDeletedNull(record);

            UserDatabase.InsertRecord(record);
            // A section's or manhole's history starts with its creation (when, by whom).
            if (record is SECTION || record is NODE)
                UserDatabase.InsertRecord(new PROJHIST { H_PK = Guid.NewGuid(), H_SortOrder = 1, H_Object_REF = ((RecordBase_PK)record).PrimaryKey,
                    H_Memo = DateTime.Now.ToString("g", CultureInfo.CurrentCulture) + " " + Common.Application.CurrentUser?.UserName });
            if (parentRecord != null && !(record is SECTION))
            {
                LinkToParent(record, parentRecord);
                // The object the record belongs to (the inspection grids list by it, SectionForm.Messaging.cs QueryDataForGrid).
                PropertyInfo owner = record.GetType().GetProperty("V_OBJ_WAKey1");
                PropertyInfo ownerPk = parentRecord.GetType().GetProperty("OBJ_PK");
                if (owner != null && ownerPk != null) owner.SetValue(record, (Guid?)(Guid)ownerPk.GetValue(parentRecord, null), null);
            }
            SetNextSortOrder(record);
            if (record is SECINSP || record is NODINSP) PresetInspection(record, lateral);
            if (CurrentProjectLock != null)
            {
                UserDatabase.Commit();
                m_AddedRecords.Add(record);
                // A new section or manhole added in its editor comes with its first inspection, on the current template.
                if (record is SECTION || record is NODE)
                {
                    NewObject(record is NODE ? typeof(NODINSP) : typeof(SECINSP), record, lateral);
                    UserDatabase.Commit();
                }
            }
            return record;
        }

        /// <summary>A new inspection starts today, on the current template and its catalog, in the current job.</summary>
        private void PresetInspection(EntityObject insp, bool lateral)
        {
            SYSTPL tpl = insp is NODINSP ? CurrentTemplateNode : lateral ? CurrentTemplateLateral : CurrentTemplateSection;
            PropertyInfo tplRef = insp.GetType().GetProperty("INS_Template_REF"), catRef = insp.GetType().GetProperty("INS_Catalog_REF"), date = insp.GetType().GetProperty("INS_StartDate");
            tplRef?.SetValue(insp, tpl?.TPL_PK, null);
            catRef?.SetValue(insp, tpl?.TPL_Catalog_REF, null);
            date?.SetValue(insp, (DateTime?)DateTime.Today, null);
            JOB job = CurrentJob();
            if (job != null)
            {
                insp.GetType().GetProperty("INS_Job_FK")?.SetValue(insp, (Guid?)job.JOB_PK, null);
                insp.GetType().GetProperty("JOB")?.SetValue(insp, job, null);
            }
        }

        /// <summary>Sets the navigation property of the record that points to a record of the parent's type.</summary>
        private static void LinkToParent(EntityObject record, EntityObject parent)
        {
            PropertyInfo nav = record.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(p => p.PropertyType == parent.GetType() && p.CanWrite);
            if (nav != null) nav.SetValue(record, parent, null);
        }

        private static void SetDeletedNull(EntityObject record)
        {
            PropertyInfo deleted = record.GetType().GetProperties().FirstOrDefault(p => p.Name.EndsWith("_Deleted") && p.CanWrite);
            if (deleted != null && !deleted.PropertyType.IsValueType) deleted.SetValue(record, null, null);
        }

        /// <summary>Gives the record the sort order after the last of its siblings (same parent key).</summary>
        private void SetNextSortOrder(EntityObject record)
        {
            PropertyInfo sort = record.GetType().GetProperties().FirstOrDefault(p => p.Name.EndsWith("_SortOrder") && p.PropertyType == typeof(int?));
            if (sort == null) return;
            PropertyInfo fk = record.GetType().GetProperties().FirstOrDefault(p => p.Name.EndsWith("_FK") && p.PropertyType == typeof(Guid));
            Guid parentKey = fk == null ? Guid.Empty : (Guid)fk.GetValue(record, null);
            int max = 0;
            foreach (ObjectStateEntry e in UserDatabase.Entity.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged))
            {
                if (e.Entity == null || e.Entity.GetType() != record.GetType() || ReferenceEquals(e.Entity, record)) continue;
                if (fk != null && !parentKey.Equals(fk.GetValue(e.Entity, null))) continue;
                max = Math.Max(max, (int?)sort.GetValue(e.Entity, null) ?? 0);
            }
            sort.SetValue(record, max + 1, null);
        }

        /// <summary>
        /// Deletes a record: records with a deleted column are marked deleted, others removed.
        /// ask shows a confirmation first; commit saves at once. False when nothing was deleted.
        /// </summary>
        public bool DeleteObject(EntityObject record, bool commit, bool ask = false)
        {
            if (record == null || UserDatabase == null) return false;
            if (ask && MessageBox.Show(TORLATIX.Core.Translation.Msg("TORLATIX.WinCan.WCProject", "DeleteRecord", "Delete this record?"),
                    Common.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return false;
            if (!Business.BaseObjects.MarkDeletedRecord(record)) UserDatabase.Entity.DeleteObject(record);
            foreach (Dictionary<Type, EntityObject> set in new[] { m_current, m_currentLateral })
            {
                EntityObject current;
                if (set.TryGetValue(record.GetType(), out current) && ReferenceEquals(current, record))
                {
                    set.Remove(record.GetType());
                    ClearChildren(set, record.GetType());
                }
            }
            if (commit) UserDatabase.Commit();
            // The sections editor updates its grids on this one (SectionForm.Messaging.cs:294), before the lists drop
            // the record and select the next one.
            if (record is SECTION || record is SECINSP || record is SECOBS || record is SECOBSMM)
                TORLATIX.Core.Messaging.SpreadMessage(this, TORLATIX.Core.Messages.SECTION_DeleteSingleFinished, record);
            TORLATIX.Core.Messaging.SpreadMessage(this, TORLATIX.Core.Messages.MSG_DB_ObjectDeleted, record);
            return true;
        }

        /// <summary>Order in which the project's tables are searched for a key.</summary>
        private static readonly string[] s_searchSets =
        {
            "SECTION", "NODE", "LS", "SECINSP", "NODINSP", "LSINSP", "SECOBS", "NODOBS", "LSOBS", "SECOBSMM", "NODOBSMM", "LSOBSMM",
            "JOB", "NODPART", "NODENTRY", "NODBLDG", "POINT", "PROJECT", "PARTICIPANT",
        };

        /// <summary>The record of the project database with that key, null when none has it.</summary>
        public EntityObject FindObjectByPk(Guid pk)
        {
            if (UserDatabase == null || pk == Guid.Empty) return null;
            ObjectContext context = UserDatabase.Entity;
            EntityContainer container = context.MetadataWorkspace.GetEntityContainer(context.DefaultContainerName, DataSpace.CSpace);
            foreach (string setName in s_searchSets)
            {
                EntitySet set;
                if (!container.TryGetEntitySetByName(setName, false, out set)) continue;
                string keyName = set.ElementType.KeyMembers[0].Name;
                object found;
                if (context.TryGetObjectByKey(new EntityKey(context.DefaultContainerName + "." + setName, keyName, pk), out found))
                    return found as EntityObject;
            }
            return null;
        }

        /// <summary>Selects a record given as record, business object or key (Guid or its text) in every window of the project; false when no such record exists.</summary>
        public bool CallSelectObjectForAny(object obj)
        {
            EntityObject record = obj as EntityObject ?? (obj as Business.BaseObjects)?.Record;
            if (record == null)
            {
                Guid key;
                if (obj is Guid g) key = g;
                else if (!(obj is string s) || !Guid.TryParse(s, out key)) return false;
                record = FindObjectByPk(key);
            }
            if (record == null) return false;
            SetCurrentObject(record);
            TORLATIX.Core.Messaging.SpreadMessage(this, TORLATIX.Core.Messages.SetCurrentRecord, record);
            return true;
        }

        /// <summary>Stores a picture with an observation: copied into the project folder and recorded as its media (of the kind named).</summary>
        public EntityObject SaveNewPhoto(EntityObject observation, string file, string kind)
        {
            string type;
            if (!s_mediaTypes.TryGetValue(kind ?? "", out type)) type = "FOTO";
            return SaveMedia(observation, file, type);
        }

        public EntityObject SaveNewVideo(EntityObject observation, string file) => SaveMedia(observation, file, s_mediaTypes["VIDEO"]);

        /// <summary>Records a laser scan folder with an observation and flags the observation.</summary>
        public EntityObject SaveNewLaserScan(EntityObject observation, string directory)
        {
            EntityObject media = SaveMedia(observation, directory, s_mediaTypes["LASERSCAN"], false);
            PropertyInfo flag = observation?.GetType().GetProperty("V_OBS_LaserScan");
            if (media != null && flag != null)
            {
                flag.SetValue(observation, (bool?)true, null);
                UserDatabase.Commit();
            }
            return media;
        }

        private EntityObject SaveMedia(EntityObject observation, string file, string type, bool copy = true)
        {
            if (observation == null || UserDatabase == null || string.IsNullOrEmpty(file)) return null;
            Type mediaType = observation is SECOBS ? typeof(SECOBSMM) : observation is NODOBS ? typeof(NODOBSMM) : observation is LSOBS ? typeof(LSOBSMM) : null;
            if (mediaType == null) return null;

            string stored = file;
            if (copy && File.Exists(file))
            {
                string folder = Path.Combine(ProjectPath, ActiveSecLatNod ?? "SEC");
                string full = Path.GetFullPath(file);
                if (!full.StartsWith(Path.GetFullPath(ProjectPath), StringComparison.OrdinalIgnoreCase))
                {
                    System.IO.Directory.CreateDirectory(folder);
                    stored = Path.Combine(folder, Path.GetFileName(file));
                    if (File.Exists(stored)) stored = Path.Combine(folder, Path.GetFileNameWithoutExtension(file) + "_" + Guid.NewGuid().ToString("N").Substring(0, 8) + Path.GetExtension(file));
                    File.Copy(file, stored);
                }
            }

            RecordBase media = (RecordBase)Activator.CreateInstance(mediaType);
            ((RecordBase_PK)media).PrimaryKey = Guid.NewGuid();
            media.SetValue("OMM_Observation_FK", ((RecordBase_PK)observation).PrimaryKey);
            media.SetValue("OMM_Type", type);
            media.SetValue("OMM_FileName", Path.GetFileName(stored.TrimEnd('\\', '/')));
            media.SetValue("OMM_FilePath", Path.GetDirectoryName(stored.TrimEnd('\\', '/')));
            UserDatabase.InsertRecord(media);
            UserDatabase.Commit();
            TORLATIX.Core.Messaging.SpreadMessage(this, TORLATIX.Core.Messages.MSG_DB_ObjectAdded, media);
            return media;
        }

        /// <summary>
        /// Creates a lateral section for every observation of the inspection that marks a lateral
        /// connection and has none yet; the observation then refers to it.
        /// </summary>
        public int AutoCreateLateralsOnInspection(SECINSP inspection)
        {
            if (inspection == null || UserDatabase == null) return 0;
            SECTION main = inspection.SECTION;
            int created = 0;
            foreach (SECOBS obs in inspection.SECOBS.Where(o => !Business.BaseObjects.IsDeletedRecord(o) && o.OBS_LateralSection_REF == null).OrderBy(o => o.OBS_SortOrder).ToList())
            {
                // Codes of lateral connections carry type flag 8 or 16, as FormBase.InspectionHasMissingLaterals asks.
                if (((obs.OBS_CodeTypeFlags ?? 0) & 24) == 0) continue;
                SECTION lateral = (SECTION)NewObject(typeof(SECTION), main, true);
                created++;
                lateral.OBJ_Key = (main?.OBJ_Key ?? "") + "-" + (obs.OBS_Distance ?? 0m).ToString("0.00", CultureInfo.InvariantCulture);
                obs.OBS_LateralSection_REF = lateral.OBJ_PK;
            }
            if (created > 0) UserDatabase.Commit();
            return created;
        }

        /// <summary>Makes sure the project folder exists and saves pending changes of the project database.</summary>
        public void CheckAndUpdateDatabase()
        {
            if (UserDatabase == null) return;
            System.IO.Directory.CreateDirectory(ProjectPath);
            UserDatabase.Commit();
        }

        /// <summary>Property names of the project's records by the names an external measuring program uses; empty when no mapping is set up.</summary>
        public Dictionary<string, string> GetMiraculIXMapping(object catalog)
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        }
    }
}
