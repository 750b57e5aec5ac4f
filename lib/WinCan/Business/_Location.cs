using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Business
{
    /// <summary>A location (site) of the project.</summary>
    public partial class _Location : BaseObjects
    {
        public _Location(TORLATIX.WinCan.Database.Database db, LOCATION record)
            : base(db, record)
        {
        }

        /// <summary>An empty record (filled by the catalog editor).</summary>
        public _Location()
            : base(null, new LOCATION())
        {
        }

        public LOCATION Data => (LOCATION)Record;
    }
}
