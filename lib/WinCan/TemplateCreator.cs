using System;
using System.Collections.Generic;
using System.Data.Objects.DataClasses;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Database;

namespace TORLATIX.WinCan
{
    /// <summary>Copies template columns (and report layouts held with them) from a template database into project databases.</summary>
    public class TemplateCreator
    {
        public SystemDatabase SystemDatabase { get; set; }

        /// <summary>
        /// Copies the template columns of the source into every checked target: an open project
        /// (item value = project key) or, given a connection, the database it names. Columns the
        /// target already has (same key) are kept. False when a target could not be written.
        /// </summary>
        public bool DistributeToUser(UserDatabase source, List<AdvancedItem> targets, ConnectionInfo connection = null)
        {
            if (source == null || targets == null) return false;
            List<USRCOL> columns = source.Entity.USRCOL.ToList();
            bool ok = true;
            foreach (AdvancedItem item in targets.Where(t => t != null && t.Checked))
            {
                UserDatabase target = null;
                bool own = false;
                try
                {
                    if (item.Value is Guid pk) target = WCProject.GetProject(pk)?.UserDatabase;
                    if (target == null && connection != null)
                    {
                        target = new UserDatabase(new DataConnector(connection));
                        own = true;
                    }
                    if (target == null)
                    {
                        ok = false;
                        continue;
                    }
                    HashSet<Guid> present = new HashSet<Guid>(target.Entity.USRCOL.Select(c => c.COL_PK));
                    foreach (USRCOL col in columns.Where(c => !present.Contains(c.COL_PK)))
                        target.InsertRecord(Copy(col));
                    target.Commit();
                }
                catch (Exception)
                {
                    ok = false;
                }
                finally
                {
                    if (own) target?.Dispose();
                }
            }
            return ok;
        }

        /// <summary>
        /// Copies the columns of a system template into the project database as the project's
        /// template columns of the view (same keys; columns already there are kept). commit saves at once.
        /// </summary>
        public bool CopyTemplateToUser(TORLATIX.WinCan.Business.SysTemplate template, TORLATIX.WinCan.Business.ProgView view, UserDatabase target, bool commit)
        {
            if (template?.Data == null || target == null) return false;
            HashSet<Guid> present = new HashSet<Guid>(target.Entity.USRCOL.Select(c => c.COL_PK));
            Guid? pv = view?.Data?.PV_PK;
            foreach (SYSCOL sys in template.Data.SYSCOL.ToList())
            {
                // only the columns of the view (when one is given), based on their system column and not yet derived
                if (present.Contains(sys.COL_PK) || (pv.HasValue && sys.COL_ProgView_FK.HasValue && sys.COL_ProgView_FK != pv)) continue;
                USRCOL col = new USRCOL { COL_PK = sys.COL_PK, COL_Bound_Column = sys.COL_Bound_Column, COL_Bound_TableDir_REF = sys.COL_Bound_TableDir_REF, COL_Caption = sys.COL_Caption,
                    COL_SortOrder = sys.COL_SortOrder, COL_ProgView_FK = pv ?? sys.COL_ProgView_FK ?? Guid.Empty, COL_BasedOn_REF = sys.COL_PK, COL_Modified = false };
                col.SetValue("COL_Template_FK", template.Data.TPL_PK);
                target.InsertRecord(col);
            }
            if (commit) target.Commit();
            return true;
        }

        /// <summary>A detached copy of a record with the same column values.</summary>
        private static T Copy<T>(T record) where T : RecordBase, new()
        {
            T copy = new T();
            foreach (var p in typeof(T).GetProperties().Where(p => p.CanWrite && p.GetIndexParameters().Length == 0
                     && (p.PropertyType.IsValueType || p.PropertyType == typeof(string))))
                p.SetValue(copy, p.GetValue(record, null), null);
            return copy;
        }
    }
}
