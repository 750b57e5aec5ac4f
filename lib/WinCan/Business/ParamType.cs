using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Business
{
    /// <summary>A parameter type of a catalog.</summary>
    public partial class ParamType : BaseObjects
    {
        public ParamType(TORLATIX.WinCan.Database.Database db, PT record)
            : base(db, record)
        {
        }

        /// <summary>An empty record (filled by the catalog editor).</summary>
        public ParamType()
            : base(null, new PT())
        {
        }

        public PT Data => (PT)Record;
    }
}
