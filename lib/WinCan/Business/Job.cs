using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Business
{
    /// <summary>A job (order) of the project: the inspections done under it and its participants.</summary>
    public partial class Job : BaseObjects
    {
        public Job(TORLATIX.WinCan.Database.Database db, JOB record)
            : base(db, record)
        {
        }

        public JOB Data => (JOB)Record;
    }
}
