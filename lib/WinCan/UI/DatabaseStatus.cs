/*
 * Provides two media kind names and a dialog that shows, as plain monospace text, what a database
 * operation reported. ShowDialog builds the text before showing the dialog modally: the database
 * connector line, the method, the record type and key, then the current and the prior state, each
 * written out with ObjectState.Dump. Missing parts are left out, or shown as "-" for the two
 * states.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TORLATIX.Core.UI;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Database;

namespace TORLATIX.WinCan.UI
{
    /// <summary>Names of media (multimedia record) kinds.</summary>
    public static class ConstantsMM
    {
        /// <summary>
        /// Fixed strings, so callers compare against these constants rather than typing the names
        /// again.
        /// </summary>
        public const string Image = "Image";
        public const string Video = "Video";
    }

    /// <summary>Shows what a database operation reported: the method, the current and the previous state, the record.</summary>
    public class DatabaseStatus : BaseDialog
    {
        private readonly TextBox m_text = new TextBox();

        public DatabaseStatus(string title) : base(title)
        {
            ClientSize = new Size(600, 360);
            m_text.Multiline = true;
            m_text.ReadOnly = true;
            m_text.ScrollBars = ScrollBars.Both;
            m_text.WordWrap = false;
            m_text.Dock = DockStyle.Fill;
            // Monospace with no word wrap and both scroll bars, so long dumped lines are kept
            // whole and scroll sideways.
            m_text.Font = new Font(FontFamily.GenericMonospace, 9f);
            midPanel.Controls.Add(m_text);
            // Only the OK button remains, since the dialog only reports.
            ButtonCancelVisible = false;
        }

        /// <summary>
        /// The database line appears only when a connector exists, and the record line only when a
        /// record is given. A null state prints "-", and the record type prints as its class name.
        /// </summary>
        public DialogResult ShowDialog(TORLATIX.WinCan.Database.Database database, string fromMethod, ObjectState currentState, ObjectState priorState, BaseObjects record = null)
        {
            var sb = new StringBuilder();
            string nl = Environment.NewLine;
            if (database != null && database.Connector != null)
                sb.Append(TORLATIX.Core.Translation.Txt("DatabaseStatus", "Database", "Database")).Append(": ").Append(database.Connector).Append(nl);
            sb.Append(TORLATIX.Core.Translation.Txt("DatabaseStatus", "Method", "Method")).Append(": ").Append(fromMethod).Append(nl);
            if (record != null)
                sb.Append(TORLATIX.Core.Translation.Txt("DatabaseStatus", "Record", "Record")).Append(": ").Append(record.GetType().Name).Append(" ").Append(record.PrimaryKey).Append(nl);
            sb.Append(nl).Append(TORLATIX.Core.Translation.Txt("DatabaseStatus", "Current", "Current state")).Append(":").Append(nl);
            sb.Append(currentState == null ? "-" : currentState.Dump(nl)).Append(nl);
            sb.Append(nl).Append(TORLATIX.Core.Translation.Txt("DatabaseStatus", "Prior", "Prior state")).Append(":").Append(nl);
            sb.Append(priorState == null ? "-" : priorState.Dump(nl)).Append(nl);
            m_text.Text = sb.ToString();
            // Runs the dialog modally with the text just built and returns the result of the base
            // ShowDialog.
            return ShowDialog();
        }
    }
}
