using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Business
{
    /// <summary>A column of a catalog's data dictionary.</summary>
    public partial class Column : TORLATIX.WinCan.Business.BaseObjects
    {
        public Column(TORLATIX.WinCan.Database.Database db, COL record)
            : base(db, record)
        {
        }

        public COL Data => (COL)Record;
    }
}
