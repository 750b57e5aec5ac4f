using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Standards;

namespace TORLATIX.WinCan.Business
{
    public abstract partial class BaseObjects
    {
        /// <summary>How a record is inserted (flags).</summary>
        [Flags]
        public enum InsertOptions
        {
            None = 0,
            Default = 0,
            KeepKeys = 1
        }

        /// <summary>How a record is updated (flags).</summary>
        [Flags]
        public enum UpdateOptions
        {
            None = 0,
            Default = 0,
            NoLog = 1
        }

        /// <summary>How a record is deleted (flags): Hard removes it for good, FastInsert skips the log.</summary>
        [Flags]
        public enum DeleteOptions
        {
            None = 0,
            Default = 0,
            Hard = 1,
            FastInsert = 2
        }

        protected string ColumnText(string column)
        {
            object v = Record == null ? null : this[column];
            return v == null ? null : Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        protected long ColumnNumber(string column)
        {
            object v = Record == null ? null : this[column];
            return v == null ? 0 : Convert.ToInt64(v, CultureInfo.InvariantCulture);
        }
    }

    public partial class Column
    {
        /// <summary>Stores a text in a column of a record: as text where the column holds text, else the number given.</summary>
        internal static void SetText(RecordBase record, string column, string text, object number)
        {
            System.Reflection.PropertyInfo p = record.GetType().GetProperty(column);
            if (p == null) return;
            record.SetValue(column, p.PropertyType == typeof(string) ? (object)text : number);
        }
    }

    public partial class BaseCode
    {
        /// <summary>An empty base code (filled by the catalog editor).</summary>
        public BaseCode()
            : base(null, new BASECODE())
        {
        }

        /// <summary>The characterisations of the code as business objects, by code or in stored order.</summary>
        public CharExt[] CharExts(CatalogSortOrder order) => Sort(CHAREXTS().Select(c => new CharExt(Database, c)), order);

        /// <summary>The parameters of the code.</summary>
        public Param[] Params(CatalogSortOrder order) => Parameters().Select(p => new Param(Database, p)).OrderBy(p => p.Column_ID, StringComparer.OrdinalIgnoreCase).ToArray();

        internal static CharExt[] Sort(IEnumerable<CharExt> items, CatalogSortOrder order)
            => order == CatalogSortOrder.BY_CODE ? items.OrderBy(c => c.Code, StringComparer.OrdinalIgnoreCase).ToArray() : items.ToArray();
        public Guid Key => PrimaryKey;
        public string Code => ColumnText("BC_Code") ?? "";
        /// <summary>The code's text.</summary>
        public string Item => ColumnText("BC_Text") ?? "";
        /// <summary>The text an observation of this code gets (null: the code's text).</summary>
        public string ObsText => ColumnText("BC_ObsText");
        public string Remarks => ColumnText("BC_Remarks") ?? "";
        public long TypeFlags => ColumnNumber("BC_TypeFlags");
        /// <summary>A virtual code only groups others and cannot be entered.</summary>
        public bool IsVirtual => ColumnNumber("BC_Virtual") != 0;

        /// <summary>The characterisations of the code.</summary>
        public CHAREXT[] CHAREXTS()
        {
            if (Database == null) return new CHAREXT[0];
            Guid key = PrimaryKey;
            return Database.Entity.CHAREXT.ToList().Where(c => key.Equals(c.GetValue("CE_BaseCode_REF"))).ToArray();
        }

        public CharExt Cast(CHAREXT record) => record == null ? null : new CharExt(Database, record);

        /// <summary>The parameters of the code.</summary>
        public PARAM[] Parameters()
        {
            if (Database == null) return new PARAM[0];
            Guid key = PrimaryKey;
            return Database.Entity.PARAM.ToList().Where(p => key.Equals(p.GetValue("PARAM_BaseCode_REF"))).ToArray();
        }

        /// <summary>A new characterisation of the code (added to the database).</summary>
        public CharExt NewCharExt(string code, bool commit)
        {
            CHAREXT ce = new CHAREXT { CE_PK = Guid.NewGuid() };
            ce.SetValue("CE_Code", code);
            ce.SetValue("CE_BaseCode_REF", PrimaryKey);
            Database.InsertRecord(ce);
            if (commit) Database.Commit();
            return new CharExt(Database, ce);
        }
    }

    public partial class CharExt
    {
        /// <summary>An empty characterisation (filled by the catalog editor).</summary>
        public CharExt()
            : base(null, new CHAREXT())
        {
        }

        public CharExt[] CharExts(CatalogSortOrder order) => BaseCode.Sort(CHAREXTS().Select(c => new CharExt(Database, c)), order);

        public Param[] Params(CatalogSortOrder order) => Parameters().Select(p => new Param(Database, p)).OrderBy(p => p.Column_ID, StringComparer.OrdinalIgnoreCase).ToArray();
        public Guid Key => PrimaryKey;
        public string Code => ColumnText("CE_Code") ?? "";
        public string Item => ColumnText("CE_Text") ?? "";
        public string ObsText => ColumnText("CE_ObsText");
        public string Remarks => ColumnText("CE_Remarks") ?? "";
        public long TypeFlags => ColumnNumber("CE_TypeFlags");

        public static CharExt Cast(CHAREXT record) => record == null ? null : new CharExt(null, record);

        /// <summary>The characterisations below this one.</summary>
        public CHAREXT[] CHAREXTS()
        {
            if (Database == null) return new CHAREXT[0];
            Guid key = PrimaryKey;
            return Database.Entity.CHAREXT.ToList().Where(c => key.Equals(c.GetValue("CE_Parent_FK"))).ToArray();
        }

        public PARAM[] Parameters()
        {
            if (Database == null) return new PARAM[0];
            Guid key = PrimaryKey;
            return Database.Entity.PARAM.ToList().Where(p => key.Equals(p.GetValue("PARAM_CharExt_FK"))).ToArray();
        }

        public CharExt NewCharExt(string code, bool commit)
        {
            CHAREXT ce = new CHAREXT { CE_PK = Guid.NewGuid() };
            ce.SetValue("CE_Code", code);
            ce.SetValue("CE_Parent_FK", PrimaryKey);
            Database.InsertRecord(ce);
            if (commit) Database.Commit();
            return new CharExt(Database, ce);
        }
    }

    public partial class Class
    {
        /// <summary>An empty code class (filled by the catalog editor).</summary>
        public Class()
            : base(null, new CLASS())
        {
        }

        public Guid Key => PrimaryKey;

        /// <summary>The class's code and text.</summary>
        public string Code => ColumnText("CLASS_Key") ?? "";
        public string Item => ColumnText("CLASS_Text") ?? Code;
        public string Remarks => ColumnText("CLASS_Remarks") ?? "";

        /// <summary>The base codes of the class.</summary>
        public BASECODE[] BASECODES()
        {
            if (Database == null) return new BASECODE[0];
            Guid key = PrimaryKey;
            return Database.Entity.BASECODE.ToList().Where(b => key.Equals(b.GetValue("BC_Class_REF"))).ToArray();
        }

        public BaseCode Cast(BASECODE record) => record == null ? null : new BaseCode(Database, record);

        /// <summary>The base codes of the class as business objects, by code or in stored order.</summary>
        public BaseCode[] BaseCodes(bool includeVirtual, CatalogSortOrder order)
        {
            List<BaseCode> list = BASECODES().Select(b => new BaseCode(Database, b)).Where(b => includeVirtual || !b.IsVirtual).ToList();
            if (order == CatalogSortOrder.BY_CODE) list = list.OrderBy(b => b.Code, StringComparer.OrdinalIgnoreCase).ToList();
            return list.ToArray();
        }

        /// <summary>A new base code of the class (added to the database).</summary>
        public BaseCode NewBaseCode(string code, bool commit = false)
        {
            BASECODE bc = new BASECODE { BC_PK = Guid.NewGuid() };
            bc.SetValue("BC_Code", code);
            bc.SetValue("BC_Class_REF", PrimaryKey);
            Database.InsertRecord(bc);
            if (commit) Database.Commit();
            return new BaseCode(Database, bc);
        }
    }

    public partial class ListClass
    {
        /// <summary>An empty list class (filled by the catalog editor).</summary>
        public ListClass()
            : base(null, new LC())
        {
        }

        /// <summary>The name of the list class (Material, Shape, ...).</summary>
        public string Class_ID => ColumnText("LC_Class_ID") ?? ColumnText("LC_Key") ?? "";

        /// <summary>The items of the list class whose caption contains the filter (all for an empty filter).</summary>
        public LIST[] LISTITEMS(string filter)
        {
            if (Database == null) return new LIST[0];
            Guid key = PrimaryKey;
            return Database.Entity.LIST.ToList()
                .Where(l => key.Equals(l.GetValue("LIST_ListClass_FK")) && (string.IsNullOrEmpty(filter) || (l.LIST_Caption ?? "").IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0))
                .ToArray();
        }

        /// <summary>The items of the list class, by code or in stored order.</summary>
        public ListItem[] ListItems(CatalogSortOrder order = CatalogSortOrder.BY_CODE)
        {
            List<ListItem> items = LISTITEMS("").Select(l => new ListItem(Database, l)).ToList();
            if (order == CatalogSortOrder.BY_CODE) items = items.OrderBy(i => i.Item_ID, StringComparer.OrdinalIgnoreCase).ToList();
            return items.ToArray();
        }

        /// <summary>A new item of the list class (added to the database).</summary>
        public ListItem NewListItem(string itemId, string caption)
        {
            LIST l = new LIST { LIST_PK = Guid.NewGuid(), LIST_Caption = caption };
            l.SetValue("LIST_Item_ID", itemId);
            l.SetValue("LIST_ListClass_FK", PrimaryKey);
            Database.InsertRecord(l);
            return new ListItem(Database, l);
        }
    }
}

namespace TORLATIX.WinCan.Business
{
    public partial class CatPro
    {
        /// <summary>An empty profile (filled by the catalog editor).</summary>
        public CatPro()
            : base(null, new CATPRO())
        {
        }

        /// <summary>A new data dictionary column of the profile's catalog (added to the database).</summary>
        public Column NewColumn(int number, string name, string param, bool commit)
        {
            COL c = new COL { COLM_PK = Guid.NewGuid() };
            c.SetValue("COLM_Number", number);
            c.SetValue("COLM_Name", name);
            c.SetValue("COLM_Param", param);
            c.SetValue("COLM_Profile_FK", PrimaryKey);
            Database.InsertRecord(c);
            if (commit) Database.Commit();
            return new Column(Database, c);
        }

        /// <summary>A new list class of the profile's catalog (added to the database).</summary>
        public ListClass NewListClass(string classId, string key)
        {
            LC lc = new LC { LC_PK = Guid.NewGuid() };
            lc.SetValue("LC_Class_ID", classId);
            lc.SetValue("LC_Key", key);
            lc.SetValue("LC_Profile_FK", PrimaryKey);
            Database.InsertRecord(lc);
            return new ListClass(Database, lc);
        }
    }
}
