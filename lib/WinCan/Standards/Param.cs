using System;
using System.Globalization;
using System.Linq;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Standards
{
    /// <summary>
    /// A parameter of a catalog code: the observation column it fills, its caption, unit, type,
    /// range and presentation. Columns the record does not carry read as empty.
    /// </summary>
    public partial class Param : BaseObjects
    {
        public Param(TORLATIX.WinCan.Database.Database db, PARAM record)
            : base(db, record)
        {
        }

        /// <summary>An empty parameter (filled by the catalog editor).</summary>
        public Param()
            : base(null, new PARAM())
        {
        }

        public PARAM Data => (PARAM)Record;

        private string Text(string column)
        {
            object v = Record == null ? null : this[column];
            return v == null ? null : Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        private decimal? Number(string column)
        {
            object v = Record == null ? null : this[column];
            return v == null ? (decimal?)null : Convert.ToDecimal(v, CultureInfo.InvariantCulture);
        }

        /// <summary>The observation column the parameter fills (OBS_Q1_Value, ...).</summary>
        public string Column_ID => Text("PARAM_Column_ID") ?? "";
        public string Caption => Text("PARAM_Caption") ?? Column_ID;
        public string DataType => Text("PARAM_DataType") ?? "";
        public string Default => Text("PARAM_Default");
        public string DisplayFmt => Text("PARAM_DisplayFmt") ?? "";
        public string Placeholder => Text("PARAM_Placeholder") ?? "";
        public string Prefix => Text("PARAM_Prefix") ?? "";
        public string Suffix => Text("PARAM_Suffix") ?? "";
        public string Unit => Text("PARAM_Unit") ?? "";
        public string ListClass_ID => Text("PARAM_ListClass_ID");
        public decimal RangeFrom => Number("PARAM_RangeFrom") ?? 0m;
        public decimal RangeTo => Number("PARAM_RangeTo") ?? 0m;
        public int? Steps => (int?)Number("PARAM_Steps");
        public bool Mandatory => (Number("PARAM_Mandatory") ?? 0) != 0;
        public bool Visible => (Number("PARAM_Visible") ?? 1) != 0;

        /// <summary>The list class of the parameter's values in the profile's catalog, null when the parameter takes free values.</summary>
        public ListClass ListClass(CatalogProfile profile)
        {
            if (string.IsNullOrEmpty(ListClass_ID) || profile == null) return null;
            return profile.ListClasses().FirstOrDefault(l => string.Equals(l.Class_ID, ListClass_ID, StringComparison.OrdinalIgnoreCase));
        }
    }
}
