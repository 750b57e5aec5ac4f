using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Business
{
    /// <summary>An extended parameter of a catalog code.</summary>
    public partial class ParamX : BaseObjects
    {
        public ParamX(TORLATIX.WinCan.Database.Database db, PARAMX record)
            : base(db, record)
        {
        }

        /// <summary>An empty record (filled by the catalog editor).</summary>
        public ParamX()
            : base(null, new PARAMX())
        {
        }

        public PARAMX Data => (PARAMX)Record;
    }
}
