/*
 * Lets the user look up catalog observation codes by typing into an upper-cased text box and pick
 * one from a list grid. Each text change rebuilds m_DTOpCodes from the catalog, binds it to
 * dataGridList and sorts it by Element. Shortcut codes stored in configuration under a
 * catalog-specific key are added as extra rows with IdOpCode Guid.Empty and an Element like
 * "01\ABC". Choosing a row by double-click or Enter hands the code to m_ObsDialog. A second grid
 * lists open continuous defects that the dialog can close. LoadFromCatalogHelper must run before
 * any typing or shortcut call, since those paths use m_CatalogHelper and m_DTOpCodes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Objects.DataClasses;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Common;
using TORLATIX.ValvaRia.Data.Functions;
using TORLATIX.ValvaRia.Database;
using TORLATIX.WinCan.Standards;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan;

namespace TORLATIX.App.WinCan.VX.OBS_CONTROLS
{
    public partial class Search1 : UserControl, ISearch
    {
        /// <summary>
        /// Assigned by LoadFromCatalogHelper, and only once the catalog reports IsReady.
        /// </summary>
        CatalogHelper m_CatalogHelper = null;

        /// <summary>
        /// Table bound to dataGridList. Each text change replaces it with a fresh copy, and
        /// UpdateShortcutEntries adds or removes its Guid.Empty shortcut rows.
        /// </summary>
        DataTable m_DTOpCodes = null;

        /// <summary>
        /// Receives OpenCode and CloseOpenContDefect calls. Only the dialog-taking constructor
        /// assigns it.
        /// </summary>
        ObservationEntryDialog m_ObsDialog = null;
        /// <summary>
        /// Comma-separated shortcut codes as last read from or written to configuration.
        /// </summary>
        string m_ShortcutEntries = "";

        #region Construktion / Initialisierung

        public Search1()
        {
            Initialize();
        }

        public Search1(ObservationEntryDialog obsDlg)
        {
            m_ObsDialog = obsDlg;
            Initialize();
        }

        private void Initialize()
        {
            InitializeComponent();
            // Handlers are attached only at run time, so the designer host never runs the search
            // logic.
            if (!DesignMode)
            {
                InitializeEventHandlers();
            }
        }

        private void InitializeEventHandlers()
        {
            dataGridList.CellDoubleClick += dataGridList_CellDoubleClick;
            dataGridList.CellFormatting += dataGridList_CellFormatting;

            txtOpCode.TextChanged += txtOpCode_TextChanged;
            txtOpCode.KeyDown += txtOpCode_KeyDown;

            gridContDefects.DoubleClick += gridContDefects_DoubleClick;
            gridContDefects.KeyPress += gridContDefects_KeyPress;
        }
        #endregion

        /// <summary>
        /// A null font leaves all three controls unchanged.
        /// </summary>
        public void SetProfileFont(Font font)
        {
            if (font == null)
                return;

            txtOpCode.Font = font;
            gridContDefects.Font = font;
            dataGridList.Font = font;
        }

        #region Dispose

        /// <summary>
        /// Makes Dispose run its body only once.
        /// </summary>
        private bool IsDisposed_Search1 { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (IsDisposed_Search1)
                return;
            IsDisposed_Search1 = true;
            // References are dropped on both the disposing and the finalizer path. Handlers are
            // detached only when disposing.
            m_CatalogHelper = null;
            m_DTOpCodes = null;
            m_ObsDialog = null;

            if (disposing)
            {
                dataGridList.CellDoubleClick -= dataGridList_CellDoubleClick;
                dataGridList.CellFormatting -= dataGridList_CellFormatting;

                txtOpCode.TextChanged -= txtOpCode_TextChanged;
                txtOpCode.KeyDown -= txtOpCode_KeyDown;

                gridContDefects.DoubleClick -= gridContDefects_DoubleClick;
                gridContDefects.KeyPress -= gridContDefects_KeyPress;

                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Events

        void dataGridList_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var dgv = (sender as DataGridView);
            // Mono's grid also formats cells while it drops its bound columns on rebinding.
            if (!dgv.Columns.Contains("Element")) return;
            if ((dgv.Rows[e.RowIndex].Cells["Element"].Value as string).Contains("\\"))
            {
                    e.CellStyle.BackColor = Color.Ivory;
            }
        }

        private void gridContDefects_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter acts like a double-click on the defect grid.
            if (e.KeyChar == '\r')
            {
                CloseContDefect();
            }
        }

        private void gridContDefects_DoubleClick(object sender, EventArgs e)
        {
            CloseContDefect();
        }

        private void CloseContDefect()
        {
            if (gridContDefects.SelectedRows == null || gridContDefects.SelectedRows.Count == 0)
                return;

            // The bound item comes from the list passed to SetContDefects and is cast to
            // EntityObject before going to the dialog.
            EntityObject entity = (EntityObject)gridContDefects.SelectedRows[0].DataBoundItem;
            m_ObsDialog.CloseOpenContDefect(entity);
        }

        /// <summary>
        /// Event beim Klick auf die Auflistung der Treffer der Titelsuche
        /// </summary>
        private void dataGridList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            string code = dataGridList.Rows[e.RowIndex].Cells["Element"].Value.ToString();
            // A shortcut row such as "03\ABC" opens "ABC" by code alone, because its IdOpCode is
            // Guid.Empty. Catalog rows also pass their own IdOpCode.
            if (code.Contains("\\"))
            {
                code = code.Substring(code.IndexOf("\\") + 1);
                m_ObsDialog.OpenCode(code);
            }
            else
                m_ObsDialog.OpenCode(code, (Guid?)dataGridList.Rows[e.RowIndex].Cells["IdOpCode"].Value);
        }

        /// <summary>
        /// Lets the arrow keys and Enter drive the list while focus stays in the text box. With no
        /// rows it does nothing. Otherwise it reads the current selection from SelectedRows[0].
        /// </summary>
        private void txtOpCode_KeyDown(object sender, KeyEventArgs e)
        {
            int selIndex = 0;

            if (dataGridList.Rows.Count == 0)
                return;

            selIndex = dataGridList.SelectedRows[0].Index;

            if (e.KeyCode.Equals(Keys.Up) && !e.Shift && !e.Alt && !e.Control)
            {
                // Wraps around: Up on row 0 selects the last row.
                selIndex--;
                if (selIndex < 0)
                {
                    selIndex = (dataGridList.Rows.Count - 1);
                }
                dataGridList.Rows[selIndex].Selected = true;

                // Scrolls when the new row lies outside the visible window. Example: first
                // displayed 10 with 5 rows shown, so selIndex 16 > 15 makes row 16 the first
                // displayed.
                if (selIndex < dataGridList.FirstDisplayedScrollingRowIndex ||
                    selIndex > dataGridList.FirstDisplayedScrollingRowIndex + dataGridList.DisplayedRowCount(false))
                {
                    dataGridList.FirstDisplayedScrollingRowIndex = selIndex;
                }
                // Suppressing the key keeps the arrow from moving the caret in the text box.
                e.SuppressKeyPress = true;
                e.Handled = true;
            }
            else if (e.KeyCode.Equals(Keys.Down) && !e.Shift && !e.Alt && !e.Control)
            {
                selIndex++;
                if (selIndex > (dataGridList.Rows.Count - 1))
                {
                    // Down on the last row wraps to row 0.
                    selIndex = 0;
                }
                dataGridList.Rows[selIndex].Selected = true;

                if (selIndex < dataGridList.FirstDisplayedScrollingRowIndex ||
                    selIndex > dataGridList.FirstDisplayedScrollingRowIndex + dataGridList.DisplayedRowCount(false))
                {
                    dataGridList.FirstDisplayedScrollingRowIndex = selIndex;
                }
                e.SuppressKeyPress = true;
                e.Handled = true;
            }
            else if (e.KeyCode.Equals(Keys.Return))
            {
                if (dataGridList.SelectedRows.Count > 0)
                {
                    // Enter opens the selected row exactly as a double-click would.
                    string code = dataGridList.Rows[dataGridList.SelectedRows[0].Index].Cells["Element"].Value.ToString();
                    if (code.Contains("\\"))
                    {
                        code = code.Substring(code.IndexOf("\\") + 1);
                        m_ObsDialog.OpenCode(code);
                    }
                    else
                        m_ObsDialog.OpenCode(code, (Guid?)dataGridList.Rows[dataGridList.SelectedRows[0].Index].Cells["IdOpCode"].Value);

                    e.SuppressKeyPress = true;
                    e.Handled = true;
                }
            }
        }

        private void txtOpCode_TextChanged(object sender, EventArgs e)
        {
            int dummy_intValue = -1;
            string text = txtOpCode.Text;

            // Catalog codes are first matched by case-insensitive prefix against the whole typed
            // text.
            var items = m_CatalogHelper.OpCodes_FindAll(item => item.Code != null && item.Code.StartsWith(text, StringComparison.OrdinalIgnoreCase));

            // Numeric text also chooses a shortcut by its 1-based position. Typing "2" lists codes
            // starting with "2" plus only the second shortcut.
            if (int.TryParse(text, out dummy_intValue))
            {
                m_DTOpCodes = items.CopyEntityObjectToDataTable();

                UpdateShortcutEntries(dummy_intValue);
            }
            else
            {
                if (items.Count() == 0)
                {
                    // With no prefix match, the first character is dropped and the rest is
                    // searched anywhere in the description. "XPIPE" searches "PIPE". A single
                    // unmatched character leaves "", which matches every description and also
                    // brings back all shortcuts below.
                    text = text.Substring(1);
                    items = m_CatalogHelper.OpCodes_FindAll(item => item.Text.IndexOf(text, 0, StringComparison.InvariantCultureIgnoreCase) >= 0);
                }

                // The new table holds no shortcut rows, so for other non-numeric text the
                // shortcuts stay hidden.
                m_DTOpCodes = items.CopyEntityObjectToDataTable();

                if (text == "")
                {
                    UpdateShortcutEntries();
                }
            }

            dataGridList.DataSource = m_DTOpCodes;
            // Rebinding resets the sort, so it is applied again after each change.
            dataGridList.Sort(dataGridList.Columns["Element"], System.ComponentModel.ListSortDirection.Ascending);
        }

        #endregion

        #region Set Objects

        public void LoadFromCatalogHelper(CatalogHelper catalog)
        {
            // Blocks the calling thread in 100 ms steps until the catalog is ready.
            while (!catalog.IsReady)
            {
                Thread.Sleep(100);
            }

            m_CatalogHelper = catalog;

            // Loads shortcuts before the table is built, because the configuration key depends on
            // the catalog just assigned.
            LoadShortcutEntries();

            var items = m_CatalogHelper.OpCodes;
            m_DTOpCodes = items.CopyEntityObjectToDataTable();

            dataGridList.DataSource = m_DTOpCodes;

            // Hides every generated column except Element and Description. IdOpCode stays in the
            // data for the open handlers.
            for (int i = 0; i < dataGridList.Columns.Count; i++)
            {
                if (!dataGridList.Columns[i].Name.Equals("Element") && !dataGridList.Columns[i].Name.Equals("Description"))
                {
                    dataGridList.Columns[i].Visible = false;
                }
            }

            // Adds all shortcut rows, since no filter text exists yet.
            UpdateShortcutEntries();
            dataGridList.Sort(dataGridList.Columns["Element"], System.ComponentModel.ListSortDirection.Ascending);
        }
        public void SetContDefects(List<Object> contDefects)
        {
            // The grid is hidden first and shown again only when the list has at least one entry.
            gridContDefects.Visible = false;
            if (contDefects.Count > 0)
            {
                gridContDefects.AutoGenerateColumns = false;
                gridContDefects.DataSource = contDefects;
                gridContDefects.BackgroundColor = UISettings.Current.GeneralColors_OpenContDefect;
                // Selection colour is each channel of the defect colour scaled to 66%. R 200
                // becomes 132.
                gridContDefects.RowsDefaultCellStyle.SelectionBackColor = Color.FromArgb((int)(UISettings.Current.GeneralColors_OpenContDefect.R * 0.66), (int)(UISettings.Current.GeneralColors_OpenContDefect.G * 0.66), (int)(UISettings.Current.GeneralColors_OpenContDefect.B * 0.66));

                DataGridViewTextBoxColumn colContDefect = new DataGridViewTextBoxColumn();
                colContDefect.DataPropertyName = "distance";
                colContDefect.DefaultCellStyle = new DataGridViewCellStyle() { Format = "0.0" };
                gridContDefects.Columns.Add(colContDefect);

                colContDefect = new DataGridViewTextBoxColumn();
                colContDefect.DefaultCellStyle = new DataGridViewCellStyle() { Format = "0.00", Alignment = DataGridViewContentAlignment.MiddleRight };
                // Only the first item's type decides whether the second column binds durchmesser
                // or winkel.
                if (contDefects[0].GetType() == typeof(NODOBS))
                {
                    colContDefect.DataPropertyName = "durchmesser";
                }
                else
                {
                    colContDefect.DataPropertyName = "winkel";
                }
                gridContDefects.Columns.Add(colContDefect);

                colContDefect = new DataGridViewTextBoxColumn();
                colContDefect.DataPropertyName = "material";
                gridContDefects.Columns.Add(colContDefect);

                colContDefect = new DataGridViewTextBoxColumn();
                colContDefect.DataPropertyName = "art";
                gridContDefects.Columns.Add(colContDefect);

                gridContDefects.Visible = true;
                gridContDefects.Refresh();
            }
        }

        #endregion

        #region Shortcuts
        string ShorcutIniKey()
        {
            // Each combination of base type, custom type, country and language keeps its own
            // shortcut list.
            return
                 String.Format(@"Shortcuts\{0}\{1}\{2}\{3}",
                    m_CatalogHelper.Catalog.BaseType,
                    m_CatalogHelper.Catalog.CustomType,
                    m_CatalogHelper.Catalog.Country,
                    m_CatalogHelper.Catalog.Language);
        }

        void ModifyShortcutList(Action<List<String>> modify)
        {
            var key = ShorcutIniKey();
            // Re-reads the stored value rather than trusting m_ShortcutEntries, then applies the
            // change, saves the joined list and refreshes the shortcut rows.
            m_ShortcutEntries = TORLATIX.ValvaRia.Common.Application.Configuration.GetFirstSettingString(key, "");

            // Empty entries from doubled or trailing commas are dropped here and so vanish on
            // save.
            var lst = m_ShortcutEntries.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();

            modify(lst);

            m_ShortcutEntries = String.Join(",", lst);

            TORLATIX.ValvaRia.Common.Application.Configuration.SetSetting(key, TORLATIX.Core.ConfigControl.check, new object[] { m_ShortcutEntries });

            UpdateShortcutEntries();
        }

        public void AddNewShortcut(String code)
        {
            ModifyShortcutList(lst =>
            {
                // A code already present is not added twice.
                if (lst.IndexOf(code) == -1)
                    lst.Add(code);
            });
        }

        public void RemoveShortcut(String code)
        {
            ModifyShortcutList(
                lst =>
                {
                    // Only the first occurrence is removed. An absent code still causes a save and
                    // refresh.
                    lst.Remove(code);
                });
        }

        public void ShortcutMoveUp(String code)
        {
            ModifyShortcutList(
                lst =>
                {
                    ListUpDown(lst, code, -1);
                });
        }

        public void ShortcutMoveDown(String code)
        {
            ModifyShortcutList(
                lst =>
                {
                    ListUpDown(lst, code, 1);
                });
        }

        /// <summary>
        /// Moves code by deltaIndex with clamping. In [A,B,C], moving C up gives [A,C,B]. Moving A
        /// up keeps index 0. Moving C down gives 3, clamped to Count 2, so C stays last.
        /// </summary>
        void ListUpDown(List<String> lst, String code, int deltaIndex)
        {
            var index = lst.IndexOf(code);
            if (index == -1)
                return;

            lst.RemoveAt(index);
            index += deltaIndex;

            index = Math.Min(index, lst.Count);
            index = Math.Max(index, 0);

            lst.Insert(index, code);
        }

        void LoadShortcutEntries()
        {
            var key = ShorcutIniKey();
            // Only reads the list. Rows are built later by UpdateShortcutEntries.
            m_ShortcutEntries = TORLATIX.ValvaRia.Common.Application.Configuration.GetFirstSettingString(key, "");
        }

        /// <summary>
        /// Rebuilds the shortcut rows in m_DTOpCodes. With selectEntry -1 it adds every entry.
        /// Otherwise it adds only the entry at that 1-based position.
        /// </summary>
        void UpdateShortcutEntries(int selectEntry = -1)
        {
            int idx = 0;

            // Existing shortcut rows are removed first, so repeated calls never duplicate them.
            var rows = m_DTOpCodes.Select("IdOpCode = '" + Guid.Empty.ToString() + "'");
            foreach (var row in rows)
            {
                m_DTOpCodes.Rows.Remove(row);
            }

            foreach (var entry in m_ShortcutEntries.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // idx counts every entry, even skipped ones, so a shortcut keeps its number under
                // filtering.
                idx++;
                if (selectEntry != -1 && selectEntry != idx)
                {
                    continue;
                }

                String entryText = "";

                // The description is taken from the op code, else the base code, else the
                // character extension. It stays empty if none match.
                var opcode = m_CatalogHelper.GetOpCode(entry);
                if (opcode != null)
                {
                    entryText = opcode.Text;
                }
                else
                {
                    var basecode = m_CatalogHelper.Catalog.BaseCodeByCode(entry);
                    if (basecode != null)
                    {
                        entryText = basecode.Item;
                    }
                    else
                    {
                        var charExt = m_CatalogHelper.Catalog.CharExtByCode(entry);
                        if (charExt != null)
                        {
                            entryText = charExt.Item;
                        }
                    }
                }

                var dr = m_DTOpCodes.NewRow();
                // Index 3 and entry "ABC" produce "03\ABC". The backslash marks the row for
                // highlighting and for code extraction.
                dr.SetField("Element", String.Format("{0:00}\\{1}", idx, entry));
                dr.SetField("IdOpCode", Guid.Empty);
                dr.SetField("Description", entryText);
                m_DTOpCodes.Rows.Add(dr);
            }
        }
        #endregion
    }
}
