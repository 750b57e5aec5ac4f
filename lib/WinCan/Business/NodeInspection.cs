using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Business
{
    /// <summary>An inspection of a node with its observations.</summary>
    public partial class NodeInspection : BaseObjects
    {
        public NodeInspection(TORLATIX.WinCan.Database.Database db, NODINSP record)
            : base(db, record)
        {
        }

        public NODINSP Data => (NODINSP)Record;
    }
}
