using System;
using System.Linq;
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Business
{
    /// <summary>A deleted catalog record kept in the catalog's trash (so an import can restore it).</summary>
    public partial class CatTrash : BaseObjects
    {
        public CatTrash(TORLATIX.WinCan.Database.Database db, CATTRASH record)
            : base(db, record)
        {
        }

        /// <summary>An empty trash entry (filled by the catalog editor).</summary>
        public CatTrash()
            : base(null, new CATTRASH())
        {
        }

        public CATTRASH Data => (CATTRASH)Record;
    }

    public partial class Column
    {
        /// <summary>An empty data dictionary column (filled by the catalog editor).</summary>
        public Column()
            : base(null, new COL())
        {
        }
    }
}
