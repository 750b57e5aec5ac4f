using System;
using System.Drawing;
using Infragistics.Win.UltraWinGrid;

namespace TORLATIX.WinCan
{
    /// <summary>One column of a record being edited in a grid: its stored value, the pending value and its header.</summary>
    public class GridColumn
    {
        public GridColumn(string name, object valueOriginal, object valueNew, bool valueChanged, UltraGridColumn column = null)
        {
            Name = name;
            ValueOriginal = valueOriginal;
            ValueNew = valueNew;
            ValueChanged = valueChanged;
            Column = column;
            Header = name;
            MappingName = column?.Key ?? name;
        }

        /// <summary>Header name of the column.</summary>
        public string Name { get; }

        /// <summary>Header key of the column (its name unless set).</summary>
        public string Header { get; set; }

        /// <summary>The record property (database column) the column shows.</summary>
        public string MappingName { get; set; }

        public object ValueOriginal { get; }

        public object ValueNew { get; set; }

        /// <summary>True when the cell was edited (ValueNew holds the value to be saved).</summary>
        public bool ValueChanged { get; set; }

        public UltraGridColumn Column { get; }

        /// <summary>The database field the column shows.</summary>
        public GridColumnBinding Database { get; set; } = new GridColumnBinding();

        /// <summary>Colours the column header: "r,g,b" (missing parts 255), null resets the default colour.</summary>
        public void SetHeaderColor(string rgb)
        {
            if (Column == null) return;
            Column.Header.Appearance.BackColor = ParseColor(rgb);
        }

        internal static Color ParseColor(string rgb)
        {
            if (string.IsNullOrEmpty(rgb)) return Color.Empty;
            string[] parts = rgb.Split(',');
            int[] c = { 255, 255, 255 };
            for (int i = 0; i < 3 && i < parts.Length; i++)
            {
                int v;
                if (int.TryParse(parts[i].Trim(), out v)) c[i] = Math.Max(0, Math.Min(255, v));
            }
            return Color.FromArgb(c[0], c[1], c[2]);
        }
    }

    /// <summary>Where a grid column's value is stored.</summary>
    public class GridColumnBinding
    {
        public DbField Field { get; set; } = new DbField(-1, "", "");
    }
}
