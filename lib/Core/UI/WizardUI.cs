/*
 * Builds a fixed-layout wizard form in code and drives step navigation through a grid whose rows
 * hold each step's title, hidden panel name and index. A subclass overrides FillStepsTable to add
 * rows with AddPanel and calls Init, which resets state and shows step 0. GoToStep clamps the
 * target, records the row's panel name in m_currentPanel, and calls HideAllPanels and then
 * ShowPanel, which subclasses extend for their own panels. The button and menu handlers are
 * virtual, and protected helpers fill the summary grid, move the progress bar and show the final
 * message with a file link.
 */
namespace TORLATIX.Core.UI
{
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using TORLATIX.Core;

    /// <summary>
    /// The step-by-step wizard window: a title band, the list of steps on the left, the panel of
    /// the current step at (200, 104), and Back / Next / Finish / Cancel below. The base keeps the
    /// Summary step (a table of settings and values) and the final message; a subclass shows its
    /// own step panels in ShowPanel.
    /// </summary>
    public class WizardUI : Form
    {
        /// <summary>
        /// ShowPanel compares m_currentPanel with this value, so a step added with this panel name
        /// shows the summary.
        /// </summary>
        public const string PANEL_SUMMARY = "Summary";
        /// <summary>
        /// Upper bound of the progress bar; SetProgressBarValues reapplies it and UpdateProgressBar
        /// clamps to it.
        /// </summary>
        public const int PROGRESS_MAX = 999;

        protected string m_mainTitle = "";
        protected string m_wizardTitle = "";
        protected string m_wizardSubtitle = "";
        protected string m_finishText = "";
        protected string m_projectLogFile = "";
        protected string m_currentPanel = "";
        /// <summary>
        /// Index of the current row in m_steps, kept within 0 .. row count - 1 by GoToStep.
        /// </summary>
        protected int m_step;
        protected bool m_advanced;
        /// <summary>
        /// Set when the summary panel is shown; it keeps Next enabled on the last step and is
        /// cleared by Init and SetAllPanelLoadPermissionToFalse.
        /// </summary>
        protected bool m_panSummaryOnLoaded;

        protected DataGridView m_steps;
        protected DataGridView m_summary;
        protected Label lblTitle;
        protected Label lblSubtitle;
        protected Label lblStatus;
        protected ProgressBar progressBar;
        protected Button btnBack;
        protected Button btnNext;
        protected Button btnFinish;
        protected Button btnCancel;
        protected Panel panSummary;
        protected Panel panFinished;
        protected MenuStrip menuStrip;
        protected ToolStripMenuItem expertModeToolStripMenuItem;
        protected ToolStripMenuItem settingsToolStripMenuItem1;

        private readonly TextBox m_presetName = new TextBox();
        private readonly Button m_savePreset = new Button();
        private readonly Label m_finishLabel = new Label();
        private readonly LinkLabel m_link = new LinkLabel();
        /// <summary>
        /// Called by the save-preset button with this form as sender; while null, the button stays
        /// hidden.
        /// </summary>
        private EventHandler m_savePresetHandler;

        public WizardUI()
        {
            SuspendLayout();
            ClientSize = new Size(994, 667);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;

            menuStrip = new MenuStrip { Name = "menuStrip" };
            ToolStripMenuItem options = new ToolStripMenuItem("Options");
            expertModeToolStripMenuItem = new ToolStripMenuItem("Expert mode") { CheckOnClick = true };
            settingsToolStripMenuItem1 = new ToolStripMenuItem("Settings");
            // Each event goes through a lambda that calls the virtual handler, so a subclass
            // override runs without rewiring the event.
            expertModeToolStripMenuItem.Click += (s, e) => expertModeToolStripMenuItem_Click(s, e);
            settingsToolStripMenuItem1.Click += (s, e) => settingsToolStripMenuItem1_Click(s, e);
            options.DropDownItems.AddRange(new ToolStripItem[] { expertModeToolStripMenuItem, settingsToolStripMenuItem1 });
            menuStrip.Items.Add(options);

            Panel band = new Panel { BackColor = Color.White, Location = new Point(0, 24), Size = new Size(994, 76), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            lblTitle = new Label { Location = new Point(12, 8), AutoSize = true, Font = new Font(Font.FontFamily, 12f, FontStyle.Bold) };
            lblSubtitle = new Label { Location = new Point(14, 40), AutoSize = true };
            band.Controls.AddRange(new Control[] { lblTitle, lblSubtitle });

            m_steps = NewGrid("m_steps", new Point(8, 104), new Size(184, 480));
            m_steps.Columns.Add("Step", "Step");
            m_steps.Columns.Add("Name", "Name");
            // The hidden Name column carries the panel name GoToStep reads into m_currentPanel;
            // only the Step column is seen.
            m_steps.Columns["Name"].Visible = false;
            m_steps.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;

            panSummary = new Panel { Name = PANEL_SUMMARY, Location = new Point(200, 104), Size = new Size(786, 480), Visible = false };
            m_summary = NewGrid("m_summary", new Point(0, 0), new Size(786, 440));
            m_summary.Columns.Add("Setting", "Setting");
            m_summary.Columns.Add("Value", "Value");
            m_summary.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Label presetLabel = new Label { Text = "Preset", Location = new Point(0, 452), AutoSize = true };
            m_presetName.SetBounds(60, 448, 300, 22);
            m_savePreset.Text = "Save preset";
            m_savePreset.SetBounds(370, 446, 120, 26);
            m_savePreset.Visible = false;
            // The handler is read at click time, so SetSavePresetEvent can change it after
            // construction.
            m_savePreset.Click += (s, e) => { if (m_savePresetHandler != null) m_savePresetHandler(this, e); };
            panSummary.Controls.AddRange(new Control[] { m_summary, presetLabel, m_presetName, m_savePreset });

            panFinished = new Panel { Name = "Finished", Location = new Point(200, 104), Size = new Size(786, 480), Visible = false };
            m_finishLabel.SetBounds(0, 0, 786, 60);
            m_link.SetBounds(0, 70, 786, 24);
            m_link.LinkClicked += (s, e) => OpenLinkFile();
            panFinished.Controls.AddRange(new Control[] { m_finishLabel, m_link });

            lblStatus = new Label { Name = "lblStatus", Location = new Point(8, 594), Size = new Size(600, 20), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            progressBar = new ProgressBar { Location = new Point(8, 616), Size = new Size(420, 20), Minimum = 0, Maximum = PROGRESS_MAX, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            btnBack = NewButton("btnBack", "< Back", 552);
            btnNext = NewButton("btnNext", "Next >", 660);
            btnFinish = NewButton("btnFinish", "Finish", 768);
            btnCancel = NewButton("btnCancel", "Cancel", 876);
            btnBack.Click += (s, e) => btnBack_Click(s, e);
            btnNext.Click += (s, e) => btnNext_Click(s, e);
            btnFinish.Click += (s, e) => btnFinish_Click(s, e);
            btnCancel.Click += (s, e) => btnCancel_Click(s, e);

            Controls.AddRange(new Control[] { band, m_steps, panSummary, panFinished, lblStatus, progressBar, btnBack, btnNext, btnFinish, btnCancel, menuStrip });
            MainMenuStrip = menuStrip;
            // Esc triggers the Cancel button, which sets DialogResult.Cancel and closes the form.
            CancelButton = btnCancel;
            ResumeLayout(false);
            PerformLayout();
        }

        private static DataGridView NewGrid(string name, Point location, Size size)
        {
            return new DataGridView
            {
                Name = name, Location = location, Size = size, ReadOnly = true, AllowUserToAddRows = false,
                AllowUserToDeleteRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, BackgroundColor = SystemColors.Window, BorderStyle = BorderStyle.None,
            };
        }

        private static Button NewButton(string name, string text, int x)
        {
            return new Button { Name = name, Text = text, Location = new Point(x, 612), Size = new Size(100, 28), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, UseVisualStyleBackColor = true };
        }

        /// <summary>File the final message links to (e.g. the log of the run).</summary>
        public string LinkFilePath { get; set; }

        /// <summary>Builds the titles and steps and shows the first step.</summary>
        protected virtual void Init()
        {
            // Order matters: titles first, old rows cleared before FillStepsTable adds new ones,
            // and the summary flag reset before GoToStep(0), so Next is enabled only by position.
            SetDefaultTitles();
            m_steps.Rows.Clear();
            FillStepsTable();
            m_step = 0;
            m_panSummaryOnLoaded = false;
            GoToStep(0);
        }

        protected virtual void SetDefaultTitles()
        {
            Text = m_mainTitle;
            lblTitle.Text = m_wizardTitle;
            lblSubtitle.Text = m_wizardSubtitle;
        }

        protected virtual void FillStepsTable()
        {
        }

        /// <summary>Adds a step: its position, level (indent), title, panel name and whether it can be chosen yet.</summary>
        protected void AddPanel(int index, int level, string title, string panelName, bool enabled)
        {
            // Indents three spaces per level above 1, so levels 0 and 1 get none and level 3 gets
            // six spaces.
            string text = new string(' ', Math.Max(0, level - 1) * 3) + (title ?? "");
            // The panel name goes into the hidden column and the index into the row's Tag.
            int row = m_steps.Rows.Add(text, panelName);
            m_steps.Rows[row].Tag = index;
            // Colour is the only effect: GoToStep does not check it and switches the row to normal
            // text once it is reached.
            m_steps.Rows[row].DefaultCellStyle.ForeColor = enabled ? SystemColors.ControlText : SystemColors.GrayText;
        }

        protected virtual void HideAllPanels()
        {
            // Only the base panels are reset here; an override hides the subclass's own panels.
            panSummary.Visible = false;
            panSummary.Enabled = false;
            panFinished.Visible = false;
        }

        /// <summary>Shows the panels the base keeps (Summary); a subclass shows its own.</summary>
        protected virtual void ShowPanel()
        {
            if (m_currentPanel == PANEL_SUMMARY)
            {
                panSummary.Visible = true;
                panSummary.Enabled = true;
                panSummary.BringToFront();
                m_panSummaryOnLoaded = true;
            }
        }

        private void GoToStep(int step)
        {
            // With no rows there is nothing to show, and m_step and m_currentPanel keep their old
            // values.
            if (m_steps.Rows.Count == 0) return;
            // Clamps to the row range, e.g. Back at step 0 asks for -1 and stays at 0; Next on the
            // last of 5 rows asks for 5 and stays at 4.
            m_step = Math.Max(0, Math.Min(m_steps.Rows.Count - 1, step));
            // Convert.ToString turns a null cell into an empty string, which matches no panel.
            m_currentPanel = Convert.ToString(m_steps.Rows[m_step].Cells["Name"].Value);
            m_steps.ClearSelection();
            m_steps.Rows[m_step].Selected = true;
            m_steps.Rows[m_step].DefaultCellStyle.ForeColor = SystemColors.ControlText;
            HideAllPanels();
            ShowPanel();
            // Back is disabled only on the first row.
            btnBack.Enabled = m_step > 0;
            // On the summary, Next runs the job (a subclass acts on m_panSummaryOnLoaded).
            btnNext.Enabled = m_step < m_steps.Rows.Count - 1 || m_panSummaryOnLoaded;
        }

        protected virtual void btnBack_Click(object sender, EventArgs e)
        {
            GoToStep(m_step - 1);
        }

        protected virtual void btnNext_Click(object sender, EventArgs e)
        {
            GoToStep(m_step + 1);
        }

        protected virtual void btnFinish_Click(object sender, EventArgs e)
        {
            // The base only clears the status line; anything more comes from an override.
            lblStatus.Text = "";
        }

        protected virtual void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modal form on its own; Close also covers a form shown
            // without ShowDialog.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected virtual void expertModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_advanced = !m_advanced;
            // CheckOnClick has already flipped the check mark before Click runs; assigning it from
            // the flag keeps the two in step even if they had drifted apart.
            expertModeToolStripMenuItem.Checked = m_advanced;
        }

        protected virtual void settingsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
        }

        protected void SetPropertiesBtnNext(bool visible, bool enabled)
        {
            // Both properties are set; a later GoToStep recomputes Enabled but never Visible, so a
            // hidden Next stays hidden.
            btnNext.Visible = visible;
            btnNext.Enabled = enabled;
        }

        protected void SetPropertiesBtnFinish(bool visible, bool enabled)
        {
            btnFinish.Visible = visible;
            btnFinish.Enabled = enabled;
        }

        protected void SetAllButtonEnable()
        {
            // Enables all four buttons regardless of step; the next GoToStep recomputes Back and
            // Next.
            btnBack.Enabled = true;
            btnNext.Enabled = true;
            btnFinish.Enabled = true;
            btnCancel.Enabled = true;
        }

        /// <summary>Lets every panel fill itself again the next time it is shown.</summary>
        protected void SetAllPanelLoadPermissionToFalse()
        {
            // Only the summary flag exists in the base; once it is cleared, Next on the last step
            // is disabled again until the summary is shown.
            m_panSummaryOnLoaded = false;
        }

        protected void AddInfoToSummaryTable(string setting, string value)
        {
            // Rows are appended; nothing in this class clears m_summary, so refilling it needs its
            // rows cleared first.
            m_summary.Rows.Add(setting ?? "", value ?? "");
        }

        protected void SetProgressBarValues()
        {
            // Restores the 0 .. 999 range and empties the bar before a run.
            progressBar.Minimum = 0;
            progressBar.Maximum = PROGRESS_MAX;
            progressBar.Value = 0;
        }

        /// <summary>Moves the progress bar (0 .. 999; larger values fill it).</summary>
        protected void UpdateProgressBar(object sender, int value)
        {
            // Clamps instead of letting ProgressBar.Value throw ArgumentOutOfRangeException, so
            // 1200 shows as 999 and -5 as 0; sender is not used.
            progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, value));
            // Refresh repaints at once, so the bar moves even while the UI thread is busy with the
            // job.
            progressBar.Refresh();
        }

        /// <summary>Shows the final message (m_finishText) with a link to LinkFilePath.</summary>
        protected void SetSuccessfulMessage()
        {
            HideAllPanels();
            m_finishLabel.Text = m_finishText;
            // LinkFilePath takes precedence when set, otherwise m_projectLogFile; the link is
            // hidden when both are empty.
            string file = !string.IsNullOrEmpty(LinkFilePath) ? LinkFilePath : m_projectLogFile;
            m_link.Text = file ?? "";
            m_link.Visible = !string.IsNullOrEmpty(file);
            panFinished.Visible = true;
            panFinished.BringToFront();
        }

        private void OpenLinkFile()
        {
            string file = m_link.Text;
            // Opens only a file that exists at click time; the link text is the path itself.
            if (string.IsNullOrEmpty(file) || !File.Exists(file)) return;
            try
            {
                Process.Start(file);
            }
            catch (Exception ex)
            {
                // A failure to open the file is passed to ProgressNotification.ProgressException
                // with this form.
                ProgressNotification.ProgressException(this, ex);
            }
        }

        protected void SetPresetName(string name)
        {
            m_presetName.Text = name ?? "";
        }

        protected string GetPresetName()
        {
            return m_presetName.Text;
        }

        /// <summary>Shows the save-preset button on the summary step, calling the given handler.</summary>
        public void SetSavePresetEvent(EventHandler handler)
        {
            m_savePresetHandler = handler;
            // Passing null removes the handler and hides the button again.
            m_savePreset.Visible = handler != null;
        }
    }
}
