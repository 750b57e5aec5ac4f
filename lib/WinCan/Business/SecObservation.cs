/*
 * Wraps a SECOBS record as a business object bound to a database; Data casts the base Record to
 * SECOBS.
 */
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Business
{
    /// <summary>An observation of a section inspection.</summary>
    public partial class SecObservation : BaseObjects
    {
        public SecObservation(TORLATIX.WinCan.Database.Database db, SECOBS record)
            : base(db, record)
        {
        }

        public SECOBS Data => (SECOBS)Record;
    }
}
