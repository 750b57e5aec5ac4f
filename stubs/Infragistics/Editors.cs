// Replaces Infragistics' controls: the editors (Infragistics.Win.UltraWinEditors, UltraCombo, masked edit) on standard WinForms controls.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// Infragistics editor and combo classes rebuilt on standard WinForms controls: TextBox,
    /// ComboBox, DateTimePicker, a painted Control and TrackBar. UltraCombo also keeps a hidden
    /// UltraGrid on the same data source to serve DisplayLayout and Rows.
    /// </summary>
    public enum TrackBarViewStyle { Default, Office2007, Office2010 }

    public class AutoRepeatEditorButton { }

    public class UltraTextEditor : TextBox, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        public UltraTextEditor() { TextChanged += (s, e) => ValueChanged?.Invoke(this, EventArgs.Empty); }
        public event EventHandler ValueChanged;
        internal object Value { get { return Text; } set { Text = Convert.ToString(value); } }
        internal Appearance Appearance { get; set; } = new Appearance();
    }

    /// <summary>A combo editor over ComboBox: items from DataSource or its ValueList; Value is the selected data value.</summary>
    public class UltraComboEditor : ComboBox, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        private readonly ValueList m_List = new ValueList();
        private bool m_Filling;

        public UltraComboEditor()
        {
            base.DropDownStyle = ComboBoxStyle.DropDownList;
            m_List.ValueListItems.Changed += (s, e) => FillFromValueList();
            SelectedIndexChanged += (s, e) => { if (!m_Filling) ValueChanged?.Invoke(this, EventArgs.Empty); };
        }

        public event EventHandler ValueChanged;
        internal ValueList ValueList { get { return m_List; } }
        public string DataMember { get; set; } = "";

        private DropDownStyle m_Style;
        public new DropDownStyle DropDownStyle
        {
            get { return m_Style; }
            // Any value, DropDownList included, leaves the box editable in this stub, whereas
            // Infragistics' DropDownList style limits entry to the list items.
            set { m_Style = value; base.DropDownStyle = ComboBoxStyle.DropDown; }
        }

        private Infragistics.Win.AutoCompleteMode m_Auto;
        public new Infragistics.Win.AutoCompleteMode AutoCompleteMode
        {
            get { return m_Auto; }
            set
            {
                m_Auto = value;
                if (base.DropDownStyle == ComboBoxStyle.DropDownList) return;
                base.AutoCompleteMode = value == Infragistics.Win.AutoCompleteMode.Suggest ? System.Windows.Forms.AutoCompleteMode.Suggest : System.Windows.Forms.AutoCompleteMode.None;
                if (base.AutoCompleteMode != System.Windows.Forms.AutoCompleteMode.None) AutoCompleteSource = AutoCompleteSource.ListItems;
            }
        }

        public object Value
        {
            get
            {
                if (DataSource != null) return string.IsNullOrEmpty(ValueMember) ? SelectedItem : SelectedValue;
                return (SelectedItem as ValueListItem)?.DataValue ?? (SelectedIndex < 0 && base.DropDownStyle != ComboBoxStyle.DropDownList ? Text : null);
            }
            set
            {
                if (DataSource != null)
                {
                    if (value == null) SelectedIndex = -1;
                    else if (!string.IsNullOrEmpty(ValueMember)) SelectedValue = value;
                    else SelectedItem = value;
                    return;
                }
                int idx = -1;
                for (int i = 0; i < Items.Count; i++) if (Items[i] is ValueListItem v && Equals(v.DataValue, value)) { idx = i; break; }
                SelectedIndex = idx;
                if (idx < 0 && value != null && base.DropDownStyle != ComboBoxStyle.DropDownList) Text = value.ToString();
            }
        }

        private void FillFromValueList()
        {
            if (DataSource != null) return;
            m_Filling = true;
            object v = Value;
            BeginUpdate();
            Items.Clear();
            foreach (ValueListItem i in m_List.ValueListItems) Items.Add(i);
            EndUpdate();
            m_Filling = false;
            if (v != null) Value = v;
        }
    }

    public class UltraDateTimeEditor : DateTimePicker, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        public UltraDateTimeEditor() { ValueChanged += (s, e) => { }; }
        public DateTime DateTime { get { return Value; } set { Value = value < MinDate ? MinDate : value; } }
        /// <summary>
        /// This property and SelectionStart only store their values in this stub, whereas in
        /// Infragistics they set when the drop-down button shows and where the caret sits.
        /// </summary>
        public ButtonDisplayStyle DropDownButtonDisplayStyle { get; set; }
        public int SelectionStart { get; set; }
        private string m_Mask;
        public string MaskInput
        {
            get { return m_Mask; }
            set
            {
                m_Mask = value;
                if (string.IsNullOrEmpty(value)) { Format = DateTimePickerFormat.Long; return; }
                Format = DateTimePickerFormat.Custom;
                CustomFormat = value.Replace("{date}", System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern).Replace("{time}", System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern);
                ShowUpDown = !value.Contains("d") && !value.Contains("{date}");
            }
        }
    }

    /// <summary>A colour swatch with the colour's name; a click opens the colour dialog.</summary>
    public class UltraColorPicker : Control, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        private Color m_Color = Color.Empty;
        public UltraColorPicker() { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true); Size = new Size(200, 21); }
        public Color Color
        {
            get { return m_Color; }
            set { if (m_Color == value) return; m_Color = value; base.Text = value.IsNamedColor ? value.Name : value.IsEmpty ? "" : string.Format("{0}, {1}, {2}", value.R, value.G, value.B); Invalidate(); }
        }
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; var c = Color.FromName(value ?? ""); if (c.IsKnownColor || c.A != 0) m_Color = c; Invalidate(); }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(Enabled ? SystemColors.Window : SystemColors.Control);
            var sw = new Rectangle(2, 2, Height - 5, Height - 5);
            using (var b = new SolidBrush(m_Color.IsEmpty ? Color.Transparent : m_Color)) e.Graphics.FillRectangle(b, sw);
            e.Graphics.DrawRectangle(Pens.Black, sw);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(sw.Right + 4, 0, Width - sw.Right - 4, Height), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (var dlg = new ColorDialog { Color = m_Color, FullOpen = true })
                if (dlg.ShowDialog(FindForm()) == DialogResult.OK) Color = dlg.Color;
        }
    }

    public class UltraTrackBar : TrackBar
    {
        public UltraTrackBar() { TickStyle = TickStyle.None; AutoSize = false; }
        public int MinValue { get { return Minimum; } set { Minimum = value; } }
        public int MaxValue { get { return Maximum; } set { Maximum = value; } }
        public object ValueObject { get { return Value; } set { Value = Math.Max(Minimum, Math.Min(Maximum, Convert.ToInt32(value))); } }
        /// <summary>
        /// Only stored in this stub; unlike Infragistics, it does not change how the track bar is
        /// drawn.
        /// </summary>
        public TrackBarViewStyle ViewStyle { get; set; }
    }
}

namespace Infragistics.Win.UltraWinMaskedEdit
{
    public class AlphaChar { }
}

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>Drop-down of a bound list's rows: a ComboBox showing the rows, with the grid object model (DisplayLayout, Rows) over the same data.</summary>
    public class UltraCombo : ComboBox, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        private readonly UltraGrid m_Grid = new UltraGrid { Visible = false, BindingContext = new BindingContext() };

        public UltraCombo()
        {
            base.DropDownStyle = ComboBoxStyle.DropDownList;
            SelectedIndexChanged += (s, e) =>
            {
                var row = SelectedIndex >= 0 && SelectedIndex < m_Grid.Rows.Count ? m_Grid.Rows[SelectedIndex] : null;
                RowSelected?.Invoke(this, new RowSelectedEventArgs(row));
            };
        }

        public event RowSelectedEventHandler RowSelected;
        public UltraGridLayout DisplayLayout { get { return m_Grid.DisplayLayout; } }
        public RowsCollection Rows { get { return m_Grid.Rows; } }
        /// <summary>
        /// Both display-style properties are only stored in this stub; unlike Infragistics, they
        /// never change how the combo is drawn.
        /// </summary>
        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
        public EditAreaDisplayStyle EditAreaDisplayStyle { get; set; }
        public bool ReadOnly { get { return !Enabled; } set { Enabled = !value; } }
        private UltraComboStyle m_Style;
        public new UltraComboStyle DropDownStyle { get { return m_Style; } set { m_Style = value; base.DropDownStyle = value == UltraComboStyle.DropDown ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList; } }
        public new object DataSource
        {
            get { return base.DataSource; }
            set
            {
                m_Grid.DataSource = value;
                base.DataSource = value is IListSource || value is IList ? value : null;
            }
        }
    }
}
