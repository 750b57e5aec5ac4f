using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Business
{
    /// <summary>A node (manhole, structure) of the project.</summary>
    public partial class Node : BaseObjects
    {
        public Node(TORLATIX.WinCan.Database.Database db, NODE record)
            : base(db, record)
        {
        }

        public NODE Data => (NODE)Record;
    }
}
