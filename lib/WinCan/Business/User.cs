using System;
using System.Linq;
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Business
{
    /// <summary>A user of the program (system database).</summary>
    public partial class User : BaseObjects
    {
        public User(TORLATIX.WinCan.Database.Database db, USER record)
            : base(db, record)
        {
        }

        public USER Data => (USER)Record;

        /// <summary>The login name.</summary>
        public string UserName => Data?.USER_Key;

        /// <summary>Rights level (URights) of the user's group; 0 without a record or group.</summary>
        public int UserLevel
        {
            get
            {
                Guid? group = Data?.USER_Group_FK;
                if (group == null || Database == null) return 0;
                Guid key = group.Value;
                return Database.Entity.USERGROUP.Where(g => g.UG_PK == key).Select(g => g.UG_Level).FirstOrDefault() ?? 0;
            }
        }

        /// <summary>True when the password matches the user's (an empty password matches none stored).</summary>
        public bool CheckPassword(string password)
        {
            if (Data == null) return false;
            return string.Equals(Data.USER_Password ?? string.Empty, password ?? string.Empty, StringComparison.Ordinal);
        }
    }
}
