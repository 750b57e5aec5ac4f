using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Business
{
    /// <summary>A participant of a job in a role.</summary>
    public partial class JobPX : BaseObjects
    {
        public JobPX(TORLATIX.WinCan.Database.Database db, JOBPX record)
            : base(db, record)
        {
        }

        public JOBPX Data => (JOBPX)Record;
    }
}
