using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Business
{
    /// <summary>A media file (picture, video, scan) of a node observation.</summary>
    public partial class NodeObsMM : BaseObjects
    {
        public NodeObsMM(TORLATIX.WinCan.Database.Database db, NODOBSMM record)
            : base(db, record)
        {
        }

        public NODOBSMM Data => (NODOBSMM)Record;
    }
}
