using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Business
{
    /// <summary>A project registered in the system database.</summary>
    public partial class ProjectDir : BaseObjects
    {
        public ProjectDir(TORLATIX.WinCan.Database.Database db, PROJDIR record)
            : base(db, record)
        {
        }

        public PROJDIR Data => (PROJDIR)Record;
    }
}
