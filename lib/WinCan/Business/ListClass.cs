using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Business
{
    /// <summary>A list class of a catalog: the items a parameter can take.</summary>
    public partial class ListClass : TORLATIX.WinCan.Business.BaseObjects
    {
        public ListClass(TORLATIX.WinCan.Database.Database db, LC record)
            : base(db, record)
        {
        }

        public LC Data => (LC)Record;
    }
}
