using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Business
{
    /// <summary>The project record of a project database.</summary>
    public partial class Project : BaseObjects
    {
        public Project(TORLATIX.WinCan.Database.Database db, PROJECT record)
            : base(db, record)
        {
        }

        public PROJECT Data => (PROJECT)Record;
    }
}
