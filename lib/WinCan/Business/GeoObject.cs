using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Business
{
    /// <summary>A geo object (line, polygon) of a section or node with its points.</summary>
    public partial class GeoObject : TORLATIX.WinCan.Business.BaseObjects
    {
        public GeoObject(TORLATIX.WinCan.Database.Database db, GEOOBJ record)
            : base(db, record)
        {
        }

        public GEOOBJ Data => (GEOOBJ)Record;
    }
}
