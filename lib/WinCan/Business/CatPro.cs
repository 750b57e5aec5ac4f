using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Business
{
    /// <summary>A profile of a catalog (its name format).</summary>
    public partial class CatPro : BaseObjects
    {
        public CatPro(TORLATIX.WinCan.Database.Database db, CATPRO record)
            : base(db, record)
        {
        }

        public CATPRO Data => (CATPRO)Record;
    }
}
