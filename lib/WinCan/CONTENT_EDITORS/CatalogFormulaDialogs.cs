/*
 * Holds the catalog editor's formula dialogs and its text search. CatalogEditorEditFormula shows
 * formula boxes beside the current profile's column names. Once shown, it fills any still-empty
 * box from the rating row, and it inserts a double-clicked column name in brackets into the box
 * entered last. CatalogEditorEditCodeMask adds a text-mask fallback for the first box.
 * CatalogEditorTextSearch scans the string columns of a catalog held as a DataSet and raises OnGo
 * with the row the user picks.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core.UI;
using TORLATIX.WinCan.Standards;

namespace TORLATIX.WinCan.CONTENT_EDITORS
{
    public delegate void CatalogEditorTextSearch_OnGo(object sender, DataRow row);

    /// <summary>Edits the formulas of a rating (grade and score, or one expression) of the current profile.</summary>
    public class CatalogEditorEditFormula : BaseDialog
    {
        public TextBox textFormula = new TextBox();
        public TextBox textGradeFormula = new TextBox();
        public TextBox textScoreFormula = new TextBox();
        private readonly ListBox m_columns = new ListBox();

        public CatalogEditorEditFormula(string title) : base(title)
        {
            ClientSize = new Size(600, 420);
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 4 };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 70));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30));
            Add(layout, 0, TORLATIX.Core.Translation.Txt("CatalogEditorEditFormula", "Formula", "Formula"), textFormula);
            Add(layout, 1, TORLATIX.Core.Translation.Txt("CatalogEditorEditFormula", "Grade", "Grade formula"), textGradeFormula);
            Add(layout, 2, TORLATIX.Core.Translation.Txt("CatalogEditorEditFormula", "Score", "Score formula"), textScoreFormula);
            m_columns.Dock = DockStyle.Fill;
            m_columns.DoubleClick += (s, e) => Insert();
            layout.Controls.Add(m_columns, 1, 0);
            layout.SetRowSpan(m_columns, 4);
            midPanel.Controls.Add(layout);
            // Filling waits for Shown so that CatalogBase, CurrentProfile and RatingFormula, which
            // are assigned after construction, are in place; values assigned after the dialog
            // appears are not picked up.
            Shown += (s, e) => Fill();
        }

        /// <summary>
        /// Box that last received focus and the target of Insert; it stays null until any box is
        /// entered, and Insert then uses textFormula.
        /// </summary>
        private TextBox m_last;

        private void Add(TableLayoutPanel layout, int row, string caption, TextBox box)
        {
            var panel = new Panel { Dock = DockStyle.Fill, Height = 90 };
            box.Multiline = true;
            box.ScrollBars = ScrollBars.Vertical;
            box.Dock = DockStyle.Fill;
            box.Enter += (s, e) => m_last = box;
            panel.Controls.Add(box);
            // Because the label is added after the box, it is docked first and keeps the top 18
            // pixels, leaving the rest to the Fill box.
            panel.Controls.Add(new Label { Text = caption, Dock = DockStyle.Top, Height = 18 });
            layout.Controls.Add(panel, 0, row);
        }

        public CatalogBase CatalogBase { get; set; }
        public DataRow CurrentProfile { get; set; }
        public DataRow RatingFormula { get; set; }

        /// <summary>Offers the column names of the profile as operands and fills the boxes from the rating row.</summary>
        private void Fill()
        {
            m_columns.Items.Clear();
            // Operands are the columns of the table the profile row belongs to; without a profile
            // the list stays empty.
            DataTable t = CurrentProfile != null ? CurrentProfile.Table : null;
            if (t != null) foreach (DataColumn c in t.Columns) m_columns.Items.Add(c.ColumnName);
            if (RatingFormula == null) return;
            SetFrom(textGradeFormula, "FORMULA_GRADE");
            SetFrom(textScoreFormula, "FORMULA_SCORE");
            // textFormula takes the first of these columns that holds a non-empty value. Example:
            // FORMULA_OBJ is DBNull and FORMULA_OVR is "A+B", so the box gets "A+B" and
            // FORMULA_PARAM is never read.
            foreach (string name in new[] { "FORMULA_OBJ", "FORMULA_OVR", "FORMULA_PARAM" })
                if (string.IsNullOrEmpty(textFormula.Text)) SetFrom(textFormula, name);
        }

        protected void SetFrom(TextBox box, string column)
        {
            // Copies only when the rating row has the column, the value is not DBNull and the box
            // is still empty, so text placed by the caller is never overwritten.
            if (RatingFormula != null && RatingFormula.Table.Columns.Contains(column) && !(RatingFormula[column] is DBNull) && string.IsNullOrEmpty(box.Text))
                box.Text = Convert.ToString(RatingFormula[column]);
        }

        private void Insert()
        {
            var box = m_last ?? textFormula;
            if (m_columns.SelectedItem == null) return;
            // Replaces the selection, or inserts at the caret, with the bracketed column name, so
            // choosing DEPTH gives "[DEPTH]"; focus then returns to the box for further typing.
            box.SelectedText = "[" + m_columns.SelectedItem + "]";
            box.Focus();
        }
    }

    /// <summary>Edits the code mask of a rating: the codes it applies to, with their grade and score formulas.</summary>
    public class CatalogEditorEditCodeMask : CatalogEditorEditFormula
    {
        public TextBox textTextCodeMask { get { return textFormula; } }

        public CatalogEditorEditCodeMask(string title) : base(title)
        {
            // This handler is subscribed after the base constructor's Fill handler, so it runs
            // second and fills textFormula only when none of FORMULA_OBJ, FORMULA_OVR or
            // FORMULA_PARAM supplied text.
            Shown += (s, e) => SetFrom(textFormula, "FORMULA_TEXT_MASK");
        }
    }

    /// <summary>Finds a text in every table of the catalog; Go hands the chosen row to OnGo.</summary>
    public class CatalogEditorTextSearch : Form
    {
        private readonly TextBox m_text = new TextBox();
        private readonly Button m_search = new Button();
        private readonly Button m_go = new Button();
        private readonly ListBox m_results = new ListBox();

        public event CatalogEditorTextSearch_OnGo OnGo;

        public CatalogEditorTextSearch()
        {
            Text = TORLATIX.Core.Translation.Txt("CatalogEditorTextSearch", "Title", "Search text");
            ClientSize = new Size(460, 360);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            var top = new Panel { Dock = DockStyle.Top, Height = 30 };
            m_search.Text = TORLATIX.Core.Translation.Txt("CatalogEditorTextSearch", "Search", "Search");
            m_search.Dock = DockStyle.Right;
            m_text.Dock = DockStyle.Fill;
            top.Controls.Add(m_text);
            top.Controls.Add(m_search);
            m_go.Text = TORLATIX.Core.Translation.Txt("CatalogEditorTextSearch", "Go", "Go to");
            m_go.Dock = DockStyle.Bottom;
            m_results.Dock = DockStyle.Fill;
            m_results.IntegralHeight = false;
            Controls.Add(m_results);
            Controls.Add(m_go);
            Controls.Add(top);
            AcceptButton = m_search;
            m_search.Click += (s, e) => Search();
            m_go.Click += (s, e) => Go();
            m_results.DoubleClick += (s, e) => Go();
        }

        public CatalogBase CatalogBase { get; set; }

        private class Hit
        {
            public DataRow Row;
            public string Text;
            public override string ToString() { return Text; }
        }

        private void Search()
        {
            m_results.Items.Clear();
            // The cast through object yields a DataSet only when the CatalogBase instance is one;
            // otherwise ds is null and the search ends without results.
            DataSet ds = (object)CatalogBase as DataSet;
            string text = m_text.Text.Trim();
            if (ds == null || text.Length == 0) return;
            foreach (DataTable t in ds.Tables)
                foreach (DataRow r in t.Rows)
                {
                    // A deleted row's values can't be read without an exception, so such rows are
                    // skipped.
                    if (r.RowState == DataRowState.Deleted) continue;
                    // Only string columns are compared, ignoring case under the current culture,
                    // and only the first matching column is reported, so each row gives at most
                    // one hit; "pipe" found in column NAME of table T is listed as "T / NAME: "
                    // followed by the value.
                    DataColumn c = t.Columns.Cast<DataColumn>().FirstOrDefault(col => col.DataType == typeof(string) && !(r[col] is DBNull)
                        && ((string)r[col]).IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0);
                    if (c != null) m_results.Items.Add(new Hit { Row = r, Text = t.TableName + " / " + c.ColumnName + ": " + r[c] });
                }
        }

        private void Go()
        {
            var hit = m_results.SelectedItem as Hit;
            // The local copy keeps a handler that is removed after the null test from causing a
            // call through null.
            var h = OnGo;
            if (hit != null && h != null) h(this, hit.Row);
        }
    }
}
