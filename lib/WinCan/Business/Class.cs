using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Business
{
    /// <summary>A code class of a catalog: a group of base codes.</summary>
    public partial class Class : TORLATIX.WinCan.Business.BaseObjects
    {
        public Class(TORLATIX.WinCan.Database.Database db, CLASS record)
            : base(db, record)
        {
        }

        public CLASS Data => (CLASS)Record;
    }
}
