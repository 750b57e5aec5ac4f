using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Business
{
    /// <summary>A data array type of a catalog.</summary>
    public partial class DataArrayType : BaseObjects
    {
        public DataArrayType(TORLATIX.WinCan.Database.Database db, DAT record)
            : base(db, record)
        {
        }

        /// <summary>An empty record (filled by the catalog editor).</summary>
        public DataArrayType()
            : base(null, new DAT())
        {
        }

        public DAT Data => (DAT)Record;
    }
}
