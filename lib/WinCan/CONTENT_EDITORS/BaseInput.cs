/*
 * Lays out one editor row as a caption label on the left, optional buttons on the right and one
 * fill editor, which is a text box, a drop-down list or a checked bit list. SetComboList,
 * SetBitMask and Clear swap the fill editor through ReplaceEditor, and Value, Text, IsComboList
 * and IsBitMask read or write whichever editor is current. Writes from the Value setter and Clear
 * set m_setting, so Changed drops the text and list events they cause. Check changes in the bit
 * list are reported through BeginInvoke. Height is recomputed for multi-line text and for the
 * opened or closed bit list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.WinCan.CONTENT_EDITORS
{
    /// <summary>
    /// One input line of a catalog editor: a caption and a text box, a combo list or a bit-mask check list,
    /// with an optional button ("...") at the right.
    /// </summary>
    public class BaseInput : UserControl
    {
        private readonly Label m_label = new Label();
        private readonly TextBox m_text = new TextBox();
        private readonly ComboBox m_combo = new ComboBox();
        /// <summary>
        /// All three editors live as long as the control, but only the one held in m_editor is in
        /// Controls at a time.
        /// </summary>
        private readonly CheckedListBox m_bits = new CheckedListBox();
        private readonly Button m_bitButton = new Button();
        private readonly Button m_button = new Button();
        /// <summary>
        /// The editor currently in Controls; every Value and Text branch compares against it. It
        /// starts as the text box.
        /// </summary>
        private Control m_editor;
        /// <summary>
        /// Kept even while another editor is active, so the ± button toggles from the last state
        /// and SetBitMask always reopens the list.
        /// </summary>
        private bool m_bitsExpanded = true;
        /// <summary>
        /// True while the control writes into an editor itself; Changed returns early while it is
        /// set.
        /// </summary>
        private bool m_setting;

        public event EventHandler ValueChanged;
        public event EventHandler ButtonClick;

        public BaseInput()
        {
            Height = 24;
            m_label.Dock = DockStyle.Left;
            m_label.Width = 140;
            m_label.TextAlign = ContentAlignment.MiddleLeft;
            m_button.Dock = DockStyle.Right;
            m_button.Width = 24;
            m_button.Text = "...";
            m_button.Visible = false;
            // Raised with this control as sender, not the inner button.
            m_button.Click += (s, e) => { var h = ButtonClick; if (h != null) h(this, EventArgs.Empty); };
            m_bitButton.Dock = DockStyle.Right;
            m_bitButton.Width = 24;
            m_bitButton.Text = "±";
            m_bitButton.Visible = false;
            m_bitButton.Click += (s, e) => ExpandBitMask(!m_bitsExpanded);
            m_text.Dock = DockStyle.Fill;
            m_combo.Dock = DockStyle.Fill;
            m_combo.DropDownStyle = ComboBoxStyle.DropDownList;
            m_bits.Dock = DockStyle.Fill;
            m_bits.CheckOnClick = true;
            m_text.TextChanged += (s, e) => Changed();
            m_combo.SelectedIndexChanged += (s, e) => Changed();
            // ItemCheck fires before the new check is in CheckedIndices, so the notice is deferred
            // and Value then reads the updated mask.
            m_bits.ItemCheck += (s, e) => BeginInvokeChanged();
            // The text box is added first, putting it at the front of the z-order so docking lays
            // it out last and it fills what the label and buttons leave.
            Controls.Add(m_text);
            Controls.Add(m_bitButton);
            Controls.Add(m_button);
            Controls.Add(m_label);
            m_editor = m_text;
        }

        private void BeginInvokeChanged()
        {
            // BeginInvoke needs a window handle, so without one Changed runs at once, before the
            // check state is applied.
            if (IsHandleCreated) BeginInvoke(new Action(Changed)); else Changed();
        }

        private void Changed()
        {
            if (m_setting) return;
            var h = ValueChanged;
            if (h != null) h(this, EventArgs.Empty);
        }

        public string Caption { get { return m_label.Text; } set { m_label.Text = value; } }
        public bool ButtonVisible { get { return m_button.Visible; } set { m_button.Visible = value; } }
        /// <summary>
        /// The getter reports only the text box flag; the setter also disables the list and bit
        /// editors.
        /// </summary>
        public bool ReadOnly { get { return m_text.ReadOnly; } set { m_text.ReadOnly = value; m_combo.Enabled = m_bits.Enabled = !value; } }
        /// <summary>
        /// Zero or negative values are ignored and the previous limit stays.
        /// </summary>
        public int MaxLength { get { return m_text.MaxLength; } set { if (value > 0) m_text.MaxLength = value; } }
        public bool IsComboList { get { return m_editor == m_combo; } }
        public bool IsBitMask { get { return m_editor == m_bits; } }

        /// <summary>Number of columns the bit-mask list is laid out in.</summary>
        public int BitMaskColumns
        {
            // Example: list width 300 and column width 100 give 3 columns; a list that is not
            // multi-column counts as 1, and the Max calls guard against zero.
            get { return m_bits.MultiColumn ? Math.Max(1, m_bits.Width / Math.Max(1, m_bits.ColumnWidth)) : 1; }
            // Example: 3 columns on a 300-wide list give a column width of 100, never under 40; a
            // value of 1 or less switches multi-column off.
            set { m_bits.MultiColumn = value > 1; if (value > 1) m_bits.ColumnWidth = Math.Max(40, m_bits.Width / value); }
        }

        public override string Text
        {
            // For the list and bit editors this is Value as invariant text, so a mask with bits 0
            // and 2 reads "5"; the setter always goes through Value.
            get { return m_editor == m_text ? m_text.Text : Convert.ToString(Value, CultureInfo.InvariantCulture); }
            set { Value = value; }
        }

        /// <summary>The value: the text, the selected list value, or the sum of the checked bits.</summary>
        public object Value
        {
            get
            {
                // SelectedValue is set when the list is bound with a ValueMember, otherwise the
                // item itself is returned; with nothing selected the result is null.
                if (m_editor == m_combo) return m_combo.SelectedValue ?? m_combo.SelectedItem;
                if (m_editor == m_bits)
                {
                    long mask = 0;
                    // Checked index i sets bit i, so checked items 0 and 2 give 1 + 4 = 5.
                    foreach (int i in m_bits.CheckedIndices) mask |= 1L << i;
                    return mask;
                }
                return m_text.Text;
            }
            set
            {
                m_setting = true;
                try
                {
                    if (m_editor == m_combo)
                    {
                        // Null or DBNull clears the selection in every mode.
                        if (value == null || value is DBNull) m_combo.SelectedIndex = -1;
                        else if (!string.IsNullOrEmpty(m_combo.ValueMember)) m_combo.SelectedValue = value;
                        else m_combo.SelectedItem = value;
                    }
                    else if (m_editor == m_bits)
                    {
                        long mask = 0;
                        // The value is read as invariant text and parsed; null, DBNull or text
                        // that does not parse leaves the mask 0 and unchecks every item. "6"
                        // checks items 1 and 2.
                        if (value != null && !(value is DBNull)) long.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), out mask);
                        for (int i = 0; i < m_bits.Items.Count; i++) m_bits.SetItemChecked(i, (mask & (1L << i)) != 0);
                    }
                    else
                        m_text.Text = value == null || value is DBNull ? "" : Convert.ToString(value, CultureInfo.CurrentCulture);
                }
                finally { m_setting = false; }
            }
        }

        /// <summary>Makes the text box multi-line with the given number of rows.</summary>
        public void SetInputRows(int rows)
        {
            // One row or less keeps a single-line box; the scroll bars are only set when going
            // multi-line.
            m_text.Multiline = rows > 1;
            if (rows > 1) m_text.ScrollBars = ScrollBars.Vertical;
            // Example: font height 13 and 4 rows give 4 * 15 + 6 = 66 pixels; the row never gets
            // lower than 24.
            Height = Math.Max(24, rows * (m_text.Font.Height + 2) + 6);
        }

        public void SetComboList(object items)
        {
            ReplaceEditor(m_combo);
            // A bound list rejects changes to Items, so the data source is dropped before Items
            // are cleared.
            m_combo.DataSource = null;
            m_combo.Items.Clear();
            var table = items as DataTable;
            if (table != null && table.Columns.Count > 0)
            {
                // Column 0 is the stored value and column 1 the shown text; a one-column table
                // uses column 0 for both.
                m_combo.ValueMember = table.Columns[0].ColumnName;
                m_combo.DisplayMember = table.Columns[table.Columns.Count > 1 ? 1 : 0].ColumnName;
                m_combo.DataSource = table;
            }
            else if (items is IEnumerable && !(items is string))
                foreach (var o in (IEnumerable)items) m_combo.Items.Add(o);
            // Input that is neither a table nor a non-string sequence leaves the list empty;
            // nothing starts selected.
            m_combo.SelectedIndex = -1;
        }

        public void SetBitMask(object items)
        {
            ReplaceEditor(m_bits);
            m_bits.Items.Clear();
            // Table rows show their second column, or their first if there is only one; other
            // sequences add their items; any other input gives 32 items "Bit 0" to "Bit 31".
            if (items is DataTable)
                foreach (DataRow r in ((DataTable)items).Rows) m_bits.Items.Add(Convert.ToString(r[((DataTable)items).Columns.Count > 1 ? 1 : 0]));
            else if (items is IEnumerable && !(items is string))
                foreach (var o in (IEnumerable)items) m_bits.Items.Add(o);
            else
                for (int i = 0; i < 32; i++) m_bits.Items.Add("Bit " + i);
            m_bitButton.Visible = true;
            ExpandBitMask(true);
        }

        /// <summary>Shows the bit-mask list open (all bits) or closed to one line.</summary>
        public void ExpandBitMask(bool expand)
        {
            m_bitsExpanded = expand;
            if (m_editor != m_bits) return;
            // Example: item height 15, 8 items, 1 column: 15 * 9 / 1 + 8 = 143; 32 items give 503,
            // capped at 200. Closed, the row is 24 high.
            Height = expand ? Math.Max(24, Math.Min(200, m_bits.ItemHeight * (m_bits.Items.Count + 1) / Math.Max(1, BitMaskColumns) + 8)) : 24;
        }

        public void HideBitMaskButton()
        {
            // SetBitMask shows the button again.
            m_bitButton.Visible = false;
        }

        /// <summary>Empties the input and makes it a plain text box again.</summary>
        public void Clear()
        {
            // ReadOnly, MaxLength and the multi-line setting of the text box are left as they
            // were.
            ReplaceEditor(m_text);
            m_combo.DataSource = null;
            m_combo.Items.Clear();
            m_bits.Items.Clear();
            m_bitButton.Visible = false;
            m_setting = true;
            m_text.Text = "";
            m_setting = false;
            Height = 24;
        }

        private void ReplaceEditor(Control editor)
        {
            // Choosing the active editor again is a no-op, so repeated calls do not re-add it.
            if (m_editor == editor) return;
            Controls.Remove(m_editor);
            m_editor = editor;
            Controls.Add(editor);
            // Bringing the new editor to the front keeps it docked last, as set up in the
            // constructor.
            editor.BringToFront();
        }
    }
}
