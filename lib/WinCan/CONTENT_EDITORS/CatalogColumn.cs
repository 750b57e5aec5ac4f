using System;

namespace TORLATIX.WinCan.CONTENT_EDITORS
{
    /// <summary>
    /// A column a catalog editor shows: field name, caption, input type and flags, the width in the grid
    /// (0 hidden, -1 automatic) and the input length.
    /// </summary>
    public class CatalogColumn
    {
        public const int FLAG_READONLY = 1;
        public const int FLAG_MANDATORY = 2;
        public const int FLAG_BUTTON = 4;

        private BaseInput m_input;

        public CatalogColumn(string name, string caption, int type, int flags, int options, int gridWidth, int inputLength)
        {
            Name = name;
            Caption = caption;
            Type = type;
            Flags = flags;
            Options = options;
            GridWidth = gridWidth;
            InputLength = inputLength;
        }

        public string Name { get; set; }
        public string Caption { get; set; }
        public int Type { get; set; }
        public int Flags { get; set; }
        public int Options { get; set; }
        public int GridWidth { get; set; }
        public int InputLength { get; set; }
        public bool Visible { get { return GridWidth != 0; } }
        public bool ReadOnly { get { return (Flags & FLAG_READONLY) != 0; } }
        public bool isEditable { get { return !ReadOnly; } }

        /// <summary>The value given to the column (a new catalog's values), else the input's value.</summary>
        public object Value
        {
            get { return m_value ?? (m_input != null ? m_input.Value : null); }
            set { m_value = value; if (m_input != null) m_input.Value = value; }
        }
        private object m_value;

        /// <summary>Items for a list input (a DataTable of value and text, or any list).</summary>
        public object ListItems { get; set; }

        /// <summary>The input control of this column in its editor.</summary>
        public BaseInput Input
        {
            get
            {
                if (m_input == null)
                {
                    m_input = new BaseInput { Name = Name, Caption = string.IsNullOrEmpty(Caption) ? Name : Caption, MaxLength = InputLength };
                    m_input.ReadOnly = ReadOnly;
                    m_input.ButtonVisible = (Flags & FLAG_BUTTON) != 0;
                }
                return m_input;
            }
        }

        public void SetComboList()
        {
            Input.SetComboList(ListItems);
        }

        public void SetBitMask()
        {
            Input.SetBitMask(ListItems);
        }

        public void Clear()
        {
            ListItems = null;
            if (m_input != null) m_input.Clear();
        }

        public override string ToString() { return Name; }
    }
}
