/*
 * A small form that collects a filter name and a grid of condition rows. On OK it turns them into
 * a VXFilterQueryDefinition, which Filter exposes. The OK handler closes the form with
 * DialogResult.OK only when BuildFilter succeeds. Cancel closes without setting Filter, so callers
 * should read Filter only after ShowDialog returns OK.
 */
using System;
using System.Windows.Forms;
using TORLATIX.Core.VX.LOGIC.VXFilter;

namespace TORLATIX.WinCan.UserFilter
{
    /// <summary>
    /// In the shown code the topic sets the dialog caption and is kept in Topic.
    /// </summary>
    public enum FilterTopic { Color, Peak, Section }

    /// <summary>Makes a new user filter of a topic: its name and its conditions (column, operator, value).</summary>
    public class FilterDialogXXX : Form
    {
        private readonly TextBox m_name = new TextBox { Dock = DockStyle.Top };
        private readonly DataGridView m_grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = true };

        public FilterDialogXXX(FilterTopic topic)
        {
            Topic = topic;
            Text = "New " + topic + " filter";
            Width = 560; Height = 400;
            StartPosition = FormStartPosition.CenterParent;
            m_grid.Columns.Add("Column", "Column");
            m_grid.Columns.Add("Operator", "Operator");
            m_grid.Columns.Add("Value", "Value");
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
            var ok = new Button { Text = "OK" };
            // A failed BuildFilter leaves the form open so the user can correct the input.
            ok.Click += (s, e) => { if (BuildFilter()) { DialogResult = DialogResult.OK; Close(); } };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            buttons.Controls.Add(ok); buttons.Controls.Add(cancel);
            CancelButton = cancel;
            // WinForms docks the last-added controls first. Adding the Fill grid first and the
            // Label after the name box puts the label above the name box, and lets the grid take
            // the space that is left.
            Controls.Add(m_grid);
            Controls.Add(m_name);
            Controls.Add(new Label { Text = "Name", Dock = DockStyle.Top });
            Controls.Add(buttons);
        }

        public FilterTopic Topic { get; }

        /// <summary>The filter made, after OK.</summary>
        public VXFilterQueryDefinition Filter { get; private set; }

        private bool BuildFilter()
        {
            // A blank or whitespace-only name shows a message and keeps the dialog open.
            if (m_name.Text.Trim().Length == 0) { MessageBox.Show(this, "The filter needs a name."); return false; }
            // Every build gets a fresh QueryID, so two filters with the same name still differ.
            var q = new VXFilterQueryDefinition { Name = m_name.Text.Trim(), QueryID = Guid.NewGuid().ToString() };
            foreach (DataGridViewRow r in m_grid.Rows)
            {
                // The placeholder new row and rows with no column are skipped. A missing operator
                // becomes "=", and a missing value becomes "" through Convert.ToString.
                if (r.IsNewRow || r.Cells[0].Value == null) continue;
                q.Conditions.Add(new VXFilterCondition { Column = Convert.ToString(r.Cells[0].Value), Operator = Convert.ToString(r.Cells[1].Value ?? "="), Value = Convert.ToString(r.Cells[2].Value) });
            }
            Filter = q;
            return true;
        }
    }
}
