using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Business
{
    /// <summary>A meta database registered in the system database.</summary>
    public partial class MetaDir : TORLATIX.WinCan.Business.BaseObjects
    {
        public MetaDir(TORLATIX.WinCan.Database.Database db, METADIR record)
            : base(db, record)
        {
        }

        public METADIR Data => (METADIR)Record;
    }
}
