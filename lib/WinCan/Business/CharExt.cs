/*
 * Wraps a CHAREXT record as a business object bound to a database; Data casts the base Record back
 * to CHAREXT.
 */
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Business
{
    /// <summary>A characterisation (extension) of a base code.</summary>
    public partial class CharExt : TORLATIX.WinCan.Business.BaseObjects
    {
        public CharExt(TORLATIX.WinCan.Database.Database db, CHAREXT record)
            : base(db, record)
        {
        }

        public CHAREXT Data => (CHAREXT)Record;
    }
}
