/*
 * Shows a form where one user filter is edited as a name box plus a grid with one row per
 * condition. Each row picks its target, column and operator from lists and takes a free-text
 * value. The column list comes from VXFilter.Instance.GetColumns when the dialog is built, so it
 * depends on the data provider and the current template at that moment. On OK the rows are read
 * back into a definition exposed through Filter; the dialog itself never applies or saves it.
 */
namespace TORLATIX.Core.VX.LOGIC.VXFilter
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using TORLATIX.Core;
    using TORLATIX.Core.UI;

    /// <summary>Edits a user filter: its name and its conditions (target, column, operator, value).</summary>
    public class VXFilterDialog : Form
    {
        private readonly TextBox m_name = new TextBox();
        private readonly DataGridView m_grid = new DataGridView();
        /// <summary>
        /// The definition passed in. A user definition is edited in place on OK; a predefined one
        /// is left unchanged.
        /// </summary>
        private readonly VXFilterQueryDefinition m_source;

        public VXFilterDialog(VXFilterQueryDefinition query)
        {
            m_source = query;
            Text = Translation.Txt("TORLATIX.Core.VX.LOGIC.VXFilter.VXFilterDialog", "Title", "User defined filter");
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(640, 400);
            MinimizeBox = false;
            ShowInTaskbar = false;

            Label nameLabel = new Label { Text = Translation.Txt("TORLATIX.Core.VX.LOGIC.VXFilter.VXFilterDialog", "Name", "Name"), Location = new Point(12, 15), AutoSize = true };
            m_name.SetBounds(80, 12, 548, 22);
            m_name.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            m_grid.SetBounds(12, 44, 616, 300);
            m_grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_grid.AllowUserToAddRows = true;
            m_grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            // Target cells hold enum names as text, and Ok_Click parses them back.
            DataGridViewComboBoxColumn target = new DataGridViewComboBoxColumn { Name = "Target", HeaderText = "Object", DataSource = Enum.GetNames(typeof(VXFilterTarget)) };
            DataGridViewComboBoxColumn column = new DataGridViewComboBoxColumn { Name = "Column", HeaderText = "Column" };
            List<VXFilterTemplateColumn> columns = VXFilter.Instance.GetColumns();
            // Column codes without blanks or duplicates; captions are not shown in the list.
            List<string> codes = columns.Select(c => c.Code).Where(c => !string.IsNullOrEmpty(c)).Distinct().ToList();
            // Columns named by existing conditions but missing from the template are added,
            // because a combo box cell whose value is not in its list raises a DataGridView data
            // error.
            if (query != null)
                foreach (VXFilterCondition c in query.Conditions)
                    if (!string.IsNullOrEmpty(c.Column) && !codes.Contains(c.Column)) codes.Add(c.Column);
            column.DataSource = codes;
            // The same operators VXFilter accepts, so a picked value passes its normalisation
            // unchanged.
            DataGridViewComboBoxColumn op = new DataGridViewComboBoxColumn { Name = "Operator", HeaderText = "Operator", DataSource = new[] { "=", "<>", "<", "<=", ">", ">=", "LIKE", "NOT LIKE", "IS NULL", "IS NOT NULL" } };
            DataGridViewTextBoxColumn value = new DataGridViewTextBoxColumn { Name = "Value", HeaderText = "Value" };
            m_grid.Columns.AddRange(new DataGridViewColumn[] { target, column, op, value });

            ButtonOK ok = new ButtonOK { Location = new Point(422, 356), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            ButtonCancel cancel = new ButtonCancel { Location = new Point(528, 356), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            ok.Click += Ok_Click;
            Controls.AddRange(new Control[] { nameLabel, m_name, m_grid, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;

            if (query != null)
            {
                m_name.Text = query.Name;
                foreach (VXFilterCondition c in query.Conditions)
                    m_grid.Rows.Add(c.Target.ToString(), c.Column, c.Operator, c.Value);
            }
        }

        /// <summary>The edited filter after OK; null when the dialog was cancelled or nothing was entered.</summary>
        public VXFilterQueryDefinition Filter { get; private set; }

        private void Ok_Click(object sender, EventArgs e)
        {
            // Commits the cell still being edited, so its value is read below.
            m_grid.EndEdit();
            // A null or predefined source yields a new definition. A user source is the same
            // instance that may already sit in VXFilter's list, so its edits show there without
            // re-adding it.
            VXFilterQueryDefinition q = m_source != null && !m_source.Predefined ? m_source : new VXFilterQueryDefinition();
            q.Name = m_name.Text.Trim();
            // Conditions are rebuilt from the grid, so deleted rows drop their conditions.
            q.Conditions.Clear();
            foreach (DataGridViewRow row in m_grid.Rows)
            {
                // Skips the empty row used for adding.
                if (row.IsNewRow) continue;
                string column = Convert.ToString(row.Cells["Column"].Value);
                // Rows without a column are ignored, whatever else they hold.
                if (string.IsNullOrEmpty(column)) continue;
                VXFilterTarget target;
                // An unreadable target defaults to Section.
                if (!Enum.TryParse(Convert.ToString(row.Cells["Target"].Value), out target)) target = VXFilterTarget.Section;
                q.Conditions.Add(new VXFilterCondition
                {
                    Target = target,
                    Column = column,
                    Operator = Convert.ToString(row.Cells["Operator"].Value) is string o && o != "" ? o : "=",
                    Value = Convert.ToString(row.Cells["Value"].Value),
                });
            }
            // When nothing was entered, the dialog still closes with OK, but Filter stays null.
            if (q.Name == "" && q.Conditions.Count == 0)
            {
                Filter = null;
                DialogResult = DialogResult.OK;
                return;
            }
            // A filter with conditions but no name gets a translated default name.
            if (q.Name == "") q.Name = Translation.Txt("TORLATIX.Core.VX.LOGIC.VXFilter.VXFilterDialog", "Unnamed", "User filter");
            Filter = q;
            DialogResult = DialogResult.OK;
        }
    }
}
