using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Business
{
    /// <summary>A media file (picture, video, scan) of a section observation.</summary>
    public partial class SecObsMM : BaseObjects
    {
        public SecObsMM(TORLATIX.WinCan.Database.Database db, SECOBSMM record)
            : base(db, record)
        {
        }

        public SECOBSMM Data => (SECOBSMM)Record;
    }
}
