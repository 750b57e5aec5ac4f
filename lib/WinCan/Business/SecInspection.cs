using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Business
{
    /// <summary>An inspection of a section with its observations.</summary>
    public partial class SecInspection : BaseObjects
    {
        public SecInspection(TORLATIX.WinCan.Database.Database db, SECINSP record)
            : base(db, record)
        {
        }

        public SECINSP Data => (SECINSP)Record;
    }
}
