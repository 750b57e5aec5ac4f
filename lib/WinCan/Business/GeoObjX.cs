using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Business
{
    /// <summary>A link between a geo object and a record.</summary>
    public partial class GeoObjX : TORLATIX.WinCan.Business.BaseObjects
    {
        public GeoObjX(TORLATIX.WinCan.Database.Database db, GEOOBJX record)
            : base(db, record)
        {
        }

        public GEOOBJX Data => (GEOOBJX)Record;
    }
}
