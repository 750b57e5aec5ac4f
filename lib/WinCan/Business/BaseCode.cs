using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Business
{
    /// <summary>A base code of a catalog (the main code of an observation).</summary>
    public partial class BaseCode : TORLATIX.WinCan.Business.BaseObjects
    {
        public BaseCode(TORLATIX.WinCan.Database.Database db, BASECODE record)
            : base(db, record)
        {
        }

        public BASECODE Data => (BASECODE)Record;
    }
}
