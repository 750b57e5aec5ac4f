/*
 * Wraps an OPERATOR record as a business object bound to a database; Data casts the base Record to
 * OPERATOR.
 */
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Business
{
    /// <summary>An operator of the project.</summary>
    public partial class _Operator : TORLATIX.WinCan.Business.BaseObjects
    {
        public _Operator(TORLATIX.WinCan.Database.Database db, OPERATOR record)
            : base(db, record)
        {
        }

        public OPERATOR Data => (OPERATOR)Record;
    }
}
