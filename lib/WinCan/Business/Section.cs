using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Business
{
    /// <summary>A pipe section (or a lateral) of the project.</summary>
    public partial class Section : BaseObjects
    {
        public Section(TORLATIX.WinCan.Database.Database db, SECTION record)
            : base(db, record)
        {
        }

        public SECTION Data => (SECTION)Record;
    }
}
