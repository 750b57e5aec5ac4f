using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Business
{
    /// <summary>A point (coordinates) of a geo object.</summary>
    public partial class _Point : BaseObjects
    {
        public _Point(TORLATIX.WinCan.Database.Database db, POINT record)
            : base(db, record)
        {
        }

        public POINT Data => (POINT)Record;
    }
}
