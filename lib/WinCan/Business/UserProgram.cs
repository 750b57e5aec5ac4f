using System;
using System.Linq;
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Business
{
    /// <summary>The running program as the system database knows it: the owner of its program views.</summary>
    public class UserProgram
    {
        public UserProgram(Guid programId)
        {
            ProgramID = programId;
        }

        public Guid ProgramID { get; }

        /// <summary>
        /// A new program view of this program over the named table (TABLEDIR key), added to the system
        /// database and saved when commit is set; an empty object when no system database is open.
        /// </summary>
        public ProgView NewProgView(string key, string tableName, bool commit)
        {
            TORLATIX.WinCan.Database.SystemDatabase db = Common.Application.Environment.SystemDatabase;
            if (db == null) return new ProgView(null, null);
            PROGVIEW view = new PROGVIEW { PV_PK = Guid.NewGuid(), PV_Key = key };
            TABLEDIR table = db.Entity.TABLEDIR.ToList().FirstOrDefault(t => string.Equals(t.TDIR_Key, tableName, StringComparison.OrdinalIgnoreCase));
            if (table != null) view.PV_Table_REF = table.TDIR_PK;
            view.SetValue("PV_UserProgram_REF", ProgramID);
            db.InsertRecord(view);
            if (commit) db.Commit();
            return new ProgView(db, view);
        }
    }
}
