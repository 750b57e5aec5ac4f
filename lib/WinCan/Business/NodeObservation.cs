/*
 * Wraps a NODOBS record as a business object bound to a database; Data casts the base Record to
 * NODOBS.
 */
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Business
{
    /// <summary>An observation of a node inspection.</summary>
    public partial class NodeObservation : BaseObjects
    {
        public NodeObservation(TORLATIX.WinCan.Database.Database db, NODOBS record)
            : base(db, record)
        {
        }

        public NODOBS Data => (NODOBS)Record;
    }
}
