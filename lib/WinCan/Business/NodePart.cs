using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Business
{
    /// <summary>A part of a node (cover, shaft, channel, ...).</summary>
    public partial class NodePart : BaseObjects
    {
        public NodePart(TORLATIX.WinCan.Database.Database db, NODPART record)
            : base(db, record)
        {
        }

        public NODPART Data => (NODPART)Record;
    }
}
