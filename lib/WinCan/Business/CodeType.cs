using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Business
{
    /// <summary>A code type of a catalog.</summary>
    public partial class CodeType : BaseObjects
    {
        public CodeType(TORLATIX.WinCan.Database.Database db, CT record)
            : base(db, record)
        {
        }

        /// <summary>An empty record (filled by the catalog editor).</summary>
        public CodeType()
            : base(null, new CT())
        {
        }

        public CT Data => (CT)Record;
    }
}
