/*
 * Shows a list of text lines in a fixed-size dialog and copies them all on demand. ShowList binds
 * the list to the list box and selects its last entry; the selection handler then puts that
 * entry's full text into the label below. Because the form previews keys, Ctrl+C runs the copy
 * button, navigation and modifier keys are ignored, and any other key closes the dialog. The copy
 * handler joins the list that ShowList stored, so ShowList has to run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.App.WinCan.VX
{
    /// <summary>
    /// Dialog für die CloseDown-Nachricht mit "Details"
    /// </summary>
    public partial class NotificationList : Form
    {
        #region Private Klassenmitglieder und Konstanten

        private ToolTip m_ToolTip;

        /// <summary>
        /// Kept from ShowList so the copy handler joins the same entries that the list box
        /// displays.
        /// </summary>
        private IList<string> m_List;

        #endregion

        #region Dispose

        /// <summary>
        /// Set on the first Dispose call so later calls return at once and nothing is disposed
        /// twice.
        /// </summary>
        private bool IsDisposed_NotificationList;

        protected override void Dispose(bool disposing)
        {
            if (IsDisposed_NotificationList)
            {
                return;
            }
            else
            {
                IsDisposed_NotificationList = true;

                if (disposing)
                {
                    // Managed Resourcen aufräumen
                    if (this.m_ToolTip != null)
                    {
                        m_ToolTip.RemoveAll();
                        m_ToolTip.Dispose();
                        m_ToolTip = null;
                    }
                    if (components != null)
                        components.Dispose();
                }

                base.Dispose(disposing);
            }
        }

        #endregion

        #region Constructor

        public NotificationList()
        {
            // Created before InitializeLanguage runs, because that method attaches a tooltip to
            // the copy button.
            m_ToolTip = new ToolTip();
            components = null;
            InitializeComponent();
            if (!DesignMode)
            {
                InitializeLanguage();
                this.KeyDown += NotificationList_KeyDown;
                lstNotifications.SelectedIndexChanged += lstNotifications_SelectedIndexChanged;
                cmdOK.Text = ""; // Remove default text
            }
        }

        #endregion


        #region Private Methoden

        private void InitializeLanguage()
        {
            this.Text = TORLATIX.Core.Translation.Txt("TORLATIX.App.WinCan.VX.NotificationList", "Title", "Notifications List", null);
            m_ToolTip.SetToolTip(this.cmdCopyClipboard,
                TORLATIX.Core.Translation.Tip("TORLATIX.App.WinCan.VX.NotificationList", "btnCopyClip",
                "Copy all notifications to the clipboard.", null));
        }

        void lstNotifications_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // With no selection, as after an empty list, the label is cleared instead of calling
            // ToString on null.
            lblItem.Text = lstNotifications.SelectedItem == null ? string.Empty : lstNotifications.SelectedItem.ToString();
        }

        private void NotificationList_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // A C without exactly Ctrl still returns, so a plain C does not close the dialog.
                case Keys.C:
                    if (e.Control && !e.Alt && !e.Shift)
                    {
                        cmdCopyClipboard.PerformClick();
                    }
                    return;

                case Keys.Tab:
                case Keys.ShiftKey:
                case Keys.ControlKey:
                case Keys.Alt:
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                case Keys.PageUp:
                case Keys.PageDown:
                    return;
            }
            // Any key not handled above, such as Enter or a letter, closes the dialog.
            Close();
        }

        #endregion

        #region Public Methoden

        /// <summary>
        /// Zeigt die CloseDownNachricht als Liste in diesem Dialog an
        /// </summary>
        /// <param name="list"></param>
        public void ShowList(IList<string> list)
        {
            m_List = list;
            lstNotifications.DataSource = m_List;
            // Selecting the last entry fires the selection handler and fills the label; for an
            // empty list Count-1 is -1, which leaves nothing selected.
            lstNotifications.SelectedIndex = m_List.Count-1;
        }

        #endregion

        #region Events
#pragma warning disable 1591

        private void cmdCopyClipboard_Click(object sender, System.EventArgs e)
        {
            // Entries are joined with line breaks, so the entries "a" and "b" become two lines.
            string text = string.Join(Environment.NewLine, m_List.ToArray());
            // Clipboard.SetText rejects an empty string, so an empty list or one empty entry ends
            // here with no tooltip.
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            Clipboard.SetText(text, TextDataFormat.UnicodeText);
            m_ToolTip.Show(TORLATIX.Core.Translation.Tip("TORLATIX.App.WinCan.VX.NotificationList", "ClipDone",
                "The notifications list was successfully copied to the clipboard.", null), this, 5000);
        }
#pragma warning restore 1591
        #endregion
    }
}
