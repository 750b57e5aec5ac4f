using System;
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Standards
{
    /// <summary>An item of a list class.</summary>
    public partial class ListItem : TORLATIX.WinCan.Business.BaseObjects
    {
        public ListItem(TORLATIX.WinCan.Database.Database db, LIST record)
            : base(db, record)
        {
        }

        /// <summary>An empty item (filled by the catalog editor).</summary>
        public ListItem()
            : base(null, new LIST())
        {
        }

        public LIST Data => (LIST)Record;

        public Guid Key => PrimaryKey;

        /// <summary>The item's code.</summary>
        public string Item_ID => ColumnText("LIST_Item_ID") ?? "";

        public string Caption => Data?.LIST_Caption ?? Item_ID;

        /// <summary>The internal (exchange) value of the item.</summary>
        public string Internal => ColumnText("LIST_Internal");

        /// <summary>The extended (export) value of the item.</summary>
        public string ItemEx => ColumnText("LIST_ItemEx");

        /// <summary>Construction type of the item (ConstructionType as number).</summary>
        public int Construction => (int)ColumnNumber("LIST_Construction");

        public override string ToString() => Caption;
    }
}
