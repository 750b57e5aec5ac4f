/*
 * Builds a six-row form that edits a ConnectionInfo, and a dialog that shows the form and returns
 * the result. The Info setter fills the controls from a connection; the getter builds a new
 * ConnectionInfo from them each time it is read. UpdateEnabled switches the controls between file
 * databases (browse button only) and server databases (database name and login), and it runs on
 * every type or integrated-login change. ShowConnectionManager reads Info after OK, checks it and,
 * for a new file connection, creates the system database first.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Data;

namespace TORLATIX.WinCan.UI
{
    /// <summary>Edits a ConnectionInfo: database type, server or file, database, user and password.</summary>
    public class ConnectionPanel : UserControl
    {
        private readonly ComboBox m_type = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox m_server = new TextBox();
        private readonly Button m_browse = new Button { Text = "...", Width = 28 };
        private readonly TextBox m_database = new TextBox();
        private readonly TextBox m_user = new TextBox();
        private readonly TextBox m_password = new TextBox { UseSystemPasswordChar = true };
        private readonly CheckBox m_integrated = new CheckBox();

        public ConnectionPanel()
        {
            // Three columns: a fixed 130-pixel caption column, the editor column taking the rest,
            // and a 34-pixel column for the browse button.
            var grid = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 6, AutoSize = true };
            grid.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130));
            grid.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            grid.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 34));
            // The list order is the order offered to the user. The getter falls back to SQLite
            // when nothing is selected.
            foreach (var t in new[] { DatabaseType.SQLite, DatabaseType.SqlServerCe4, DatabaseType.SqlServer, DatabaseType.MySqlServer, DatabaseType.Oracle, DatabaseType.AccessDb })
                m_type.Items.Add(t);
            AddRow(grid, 0, Txt("Type", "Database type"), m_type);
            AddRow(grid, 1, Txt("Server", "Server or file"), m_server);
            // The browse button sits in the third column of the server row, beside the server or
            // file text box.
            grid.Controls.Add(m_browse, 2, 1);
            AddRow(grid, 2, Txt("Database", "Database"), m_database);
            AddRow(grid, 3, Txt("Integrated", "Windows login"), m_integrated);
            AddRow(grid, 4, Txt("User", "User"), m_user);
            AddRow(grid, 5, Txt("Password", "Password"), m_password);
            m_browse.Click += Browse_Click;
            m_type.SelectedIndexChanged += (s, e) => UpdateEnabled();
            m_integrated.CheckedChanged += (s, e) => UpdateEnabled();
            Controls.Add(grid);
            Size = new Size(460, 190);
            // Assigning null shows a default SQLite connection and sets the enabled states through
            // the setter.
            Info = null;
        }

        private static string Txt(string key, string text) { return TORLATIX.Core.Translation.Txt("ConnectionPanel", key, text); }

        private static void AddRow(TableLayoutPanel grid, int row, string caption, Control c)
        {
            c.Dock = DockStyle.Fill;
            grid.Controls.Add(new Label { Text = caption, TextAlign = ContentAlignment.MiddleLeft, Dock = DockStyle.Fill }, 0, row);
            grid.Controls.Add(c, 1, row);
        }

        /// <summary>
        /// Falls back to SQLite when nothing is selected or the item is not a DatabaseType.
        /// </summary>
        private DatabaseType SelectedType { get { return m_type.SelectedItem is DatabaseType ? (DatabaseType)m_type.SelectedItem : DatabaseType.SQLite; } }

        private bool IsFile { get { var t = SelectedType; return t == DatabaseType.SQLite || t == DatabaseType.SqlServerCe4 || t == DatabaseType.AccessDb; } }

        private void UpdateEnabled()
        {
            m_browse.Enabled = IsFile;
            m_database.Enabled = !IsFile;
            m_integrated.Enabled = !IsFile;
            // User and password are editable only for server types without integrated login.
            m_user.Enabled = m_password.Enabled = !IsFile && !m_integrated.Checked;
        }

        private void Browse_Click(object sender, EventArgs e)
        {
            // With OverwritePrompt and CheckFileExists off, the dialog accepts an existing file or
            // a new name without asking. Only the path is taken, and no file is created here.
            using (var dlg = new SaveFileDialog { OverwritePrompt = false, CheckFileExists = false, FileName = m_server.Text, Filter = "Database (*.db;*.sdf;*.mdb)|*.db;*.sdf;*.mdb|*.*|*.*" })
                if (dlg.ShowDialog(this) == DialogResult.OK) m_server.Text = dlg.FileName;
        }

        /// <summary>The connection shown; a new ConnectionInfo is handed out on every read.</summary>
        public ConnectionInfo Info
        {
            get
            {
                // A fresh object on each read, so changing it does not change the panel. Server
                // and database are trimmed; user and password are kept exactly as typed.
                var info = new ConnectionInfo(SelectedType)
                {
                    ServerOrPath = m_server.Text.Trim(),
                    DatabaseName = m_database.Text.Trim(),
                    UserName = m_user.Text,
                    Password = m_password.Text,
                };
                // For file types IntegratedSecurity is not set, so it keeps the ConnectionInfo
                // default.
                if (!IsFile) info.IntegratedSecurity = m_integrated.Checked;
                else if (info.ServerOrPath.Length > 0 && System.IO.Path.HasExtension(info.ServerOrPath))
                {
                    // a file: its folder and its name, as file connections are kept
                    info.DatabaseName = System.IO.Path.GetFileName(info.ServerOrPath);
                    // For example, "data\model.db" gives DatabaseName "model.db" and ServerOrPath
                    // set to the full path of the "data" folder, resolved against the current
                    // directory. A path without an extension is kept as typed.
                    info.ServerOrPath = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(info.ServerOrPath));
                }
                return info;
            }
            set
            {
                var info = value ?? new ConnectionInfo(DatabaseType.SQLite);
                // A type missing from the list is appended, so selecting it cannot fail.
                if (!m_type.Items.Contains(info.DatabaseType)) m_type.Items.Add(info.DatabaseType);
                // Selecting the type fires UpdateEnabled before the integrated box is set below,
                // which is why UpdateEnabled runs again at the end.
                m_type.SelectedItem = info.DatabaseType;
                m_server.Text = info.ServerOrPath ?? "";
                m_database.Text = info.DatabaseName ?? "";
                m_user.Text = info.UserName ?? "";
                m_password.Text = info.Password ?? "";
                m_integrated.Checked = info.IntegratedSecurity;
                UpdateEnabled();
            }
        }
    }

    /// <summary>Dialogs of the user interface library.</summary>
    public static class WinCanUI
    {
        /// <summary>Lets the user enter or change a connection; null when cancelled or invalid.</summary>
        public static ConnectionInfo ShowConnectionManager(bool newConnection, ConnectionInfo connection, IWin32Window owner, string title)
        {
            // The form is disposed at the end of the block, so the panel is read only after
            // ShowDialog returns and before the form is disposed.
            using (var form = new Form())
            {
                form.Text = string.IsNullOrEmpty(title) ? TORLATIX.Core.Translation.Txt("WinCanUI", "ConnectionManager", newConnection ? "New connection" : "Connection") : title;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
                form.MinimizeBox = form.MaximizeBox = false;
                form.ClientSize = new Size(480, 240);
                // A new connection always starts from the blank SQLite default, whatever
                // connection was passed.
                var panel = new ConnectionPanel { Dock = DockStyle.Top, Info = newConnection ? null : connection };
                var ok = new Button { Text = TORLATIX.Core.Translation.Txt("WinCanUI", "OK", "OK"), DialogResult = DialogResult.OK, Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Location = new Point(300, 205) };
                var cancel = new Button { Text = TORLATIX.Core.Translation.Txt("WinCanUI", "Cancel", "Cancel"), DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Location = new Point(390, 205) };
                form.Controls.Add(panel);
                form.Controls.Add(ok);
                form.Controls.Add(cancel);
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                // With no owner the dialog is centred on the screen, otherwise on its owner,
                // matching StartPosition above.
                DialogResult r = owner == null ? form.ShowDialog() : form.ShowDialog(owner);
                if (r != DialogResult.OK) return null;
                ConnectionInfo info = panel.Info;
                // An invalid entry returns null, just like Cancel, so the caller cannot tell the
                // two apart.
                if (!ConnectionInfo.IsValid(info)) return null;
                // A new connection to a database file that is not there yet gets a new system database (with its admin user) there.
                if (newConnection && info.IsFileDatabase && !System.IO.File.Exists(info.FilePath))
                    TORLATIX.WinCan.Database.SystemDatabase.Create(0, info, null);
                // Returned whether or not a system database was just created.
                return info;
            }
        }
    }
}
