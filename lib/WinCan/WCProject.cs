using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Database;

namespace TORLATIX.WinCan
{
    /// <summary>
    /// An open project: its project database, the system database, its folders, the windows that
    /// show it and the records currently selected in them (one set for main objects, one for laterals).
    /// </summary>
    public partial class WCProject
    {
        private static readonly Dictionary<Guid, WCProject> s_projects = new Dictionary<Guid, WCProject>();

        private readonly Dictionary<Type, EntityObject> m_current = new Dictionary<Type, EntityObject>();
        private readonly Dictionary<Type, EntityObject> m_currentLateral = new Dictionary<Type, EntityObject>();

        /// <summary>The program's main window.</summary>
        public static Form MainForm { get; set; }

        /// <summary>The project the user works on; null when none is open.</summary>
        public static WCProject CurrentProject { get; set; }

        /// <summary>The open projects by project key.</summary>
        public static Dictionary<Guid, WCProject> Projects => s_projects;

        public WCProject(SystemDatabase systemDatabase, UserDatabase userDatabase)
        {
            SystemDatabase = systemDatabase;
            UserDatabase = userDatabase;
        }

        /// <summary>The open project of that key, null when it is not open.</summary>
        public static WCProject GetProject(Guid projectPk)
        {
            WCProject p;
            return s_projects.TryGetValue(projectPk, out p) ? p : null;
        }

        /// <summary>Opens the project held by the project database and registers it (the open one of the same key is reused).</summary>
        public static WCProject OpenUserDatabase(SystemDatabase systemDatabase, UserDatabase userDatabase)
        {
            if (userDatabase == null) return null;
            WCProject project = new WCProject(systemDatabase, userDatabase);
            Guid id = project.Id;
            WCProject open;
            if (id != Guid.Empty && s_projects.TryGetValue(id, out open) && ReferenceEquals(open.UserDatabase, userDatabase)) return open;
            if (id != Guid.Empty) s_projects[id] = project;
            return project;
        }

        /// <summary>Closes every open project.</summary>
        public static void CloseAll()
        {
            foreach (WCProject p in s_projects.Values.ToList()) p.Close();
            s_projects.Clear();
            CurrentProject = null;
        }

        public SystemDatabase SystemDatabase { get; private set; }

        public UserDatabase UserDatabase { get; private set; }

        /// <summary>The project record of the project database.</summary>
        public PROJECT ThisProject => UserDatabase?.Entity.PROJECT.ToList().Where(p => !Business.BaseObjects.IsDeletedRecord(p)).FirstOrDefault();

        /// <summary>Key of the project (PRJ_PK), empty when the database holds no project.</summary>
        public Guid Id => ThisProject?.PRJ_PK ?? Guid.Empty;

        /// <summary>Folder of the project (its media and reports live below it).</summary>
        public string ProjectPath
        {
            get
            {
                string path = ThisProject?.PRJ_Path;
                if (string.IsNullOrEmpty(path)) path = Path.Combine(Common.Application.Environment.ProjectRoot, ThisProject?.PRJ_Key ?? Id.ToString());
                return path;
            }
        }

        /// <summary>The project's folder structure.</summary>
        public V9FileStructure Directory => new V9FileStructure(ProjectPath);

        /// <summary>Key of the standard the project was created with.</summary>
        public Guid StandardPk { get; set; }

        /// <summary>Name of the sub folder (section, lateral or node) that new pictures and videos go to.</summary>
        public string ActiveSecLatNod { get; set; } = "SEC";

        public Form SectionForm { get; set; }
        public Form NodeForm { get; set; }
        public Form LSForm { get; set; }
        public Form MetaForm { get; set; }
        public Form ProjectForm { get; set; }

        /// <summary>The map window linked to the project (a Form), null when no map is open.</summary>
        public object MapInteractionObject { get; set; }

        /// <summary>Makes this project the current one.</summary>
        public void SetCurrent()
        {
            CurrentProject = this;
            Messaging.SpreadMessage(this, TORLATIX.Core.Messages.NewWCProject, this);
        }

        /// <summary>Closes the project's windows and databases.</summary>
        public void Close()
        {
            foreach (Form f in new[] { SectionForm, NodeForm, LSForm, MetaForm, ProjectForm })
                if (f != null && !f.IsDisposed) f.Close();
            (MapInteractionObject as Form)?.Close();
            SectionForm = NodeForm = LSForm = MetaForm = ProjectForm = null;
            MapInteractionObject = null;
            m_current.Clear();
            m_currentLateral.Clear();
            // found by reference, so that a project whose database is gone (moved) closes too
            Guid id = s_projects.FirstOrDefault(p => ReferenceEquals(p.Value, this)).Key;
            UserDatabase?.Dispose();
            UserDatabase = null;
            if (id != Guid.Empty) s_projects.Remove(id);
            if (ReferenceEquals(CurrentProject, this)) CurrentProject = null;
        }

        // ---- current records ----

        /// <summary>Child record types cleared when a record of the key type is selected.</summary>
        private static readonly Dictionary<Type, Type[]> s_children = new Dictionary<Type, Type[]>
        {
            { typeof(PROJECT), new[] { typeof(JOB), typeof(SECTION), typeof(SECINSP), typeof(SECOBS), typeof(NODE), typeof(NODINSP), typeof(NODOBS), typeof(LS), typeof(LSINSP), typeof(LSOBS) } },
            { typeof(SECTION), new[] { typeof(SECINSP), typeof(SECOBS) } },
            { typeof(SECINSP), new[] { typeof(SECOBS) } },
            { typeof(NODE), new[] { typeof(NODINSP), typeof(NODOBS), typeof(NODPART) } },
            { typeof(NODINSP), new[] { typeof(NODOBS) } },
            { typeof(LS), new[] { typeof(LSINSP), typeof(LSOBS) } },
            { typeof(LSINSP), new[] { typeof(LSOBS) } },
        };

        /// <summary>The selected record of that type (of the lateral set when lateral), null when none.</summary>
        public EntityObject GetCurrentObject(Type type, bool lateral = false)
        {
            if (type == null) return null;
            EntityObject record;
            return (lateral ? m_currentLateral : m_current).TryGetValue(type, out record) ? record : null;
        }

        /// <summary>Selects the record: it becomes the current one of its type and the records below it are cleared.</summary>
        public void SetCurrentObject(EntityObject record, bool notify = true)
        {
            if (record == null) return;
            bool lateral = IsLateral(record);
            Dictionary<Type, EntityObject> set = lateral ? m_currentLateral : m_current;
            Type type = record.GetType();
            EntityObject old;
            if (set.TryGetValue(type, out old) && ReferenceEquals(old, record)) return;
            ClearChildren(set, type);
            set[type] = record;
            if (notify) Messaging.SpreadMessage(this, TORLATIX.Core.Messages.CurrentObjectChanged, record, type);
        }

        /// <summary>Clears the current record of that type (both sets) and the records below it.</summary>
        public void ResetCurrentObject(Type type, bool notify = true)
        {
            if (type == null) return;
            foreach (Dictionary<Type, EntityObject> set in new[] { m_current, m_currentLateral })
            {
                set.Remove(type);
                ClearChildren(set, type);
            }
            if (notify) Messaging.SpreadMessage(this, TORLATIX.Core.Messages.CurrentObjectChanged, null, type);
        }

        private static void ClearChildren(Dictionary<Type, EntityObject> set, Type type)
        {
            Type[] children;
            if (s_children.TryGetValue(type, out children))
                foreach (Type c in children) set.Remove(c);
        }

        /// <summary>True for a lateral section and the inspections and observations of one.</summary>
        private static bool IsLateral(EntityObject record)
        {
            SECTION section = record as SECTION;
            if (section == null && record is SECINSP insp) section = insp.SECTION;
            if (section == null && record is SECOBS obs) section = obs.SECINSP?.SECTION;
            return section != null && section.V_OBJ_IsLateral == true;
        }
    }
}
