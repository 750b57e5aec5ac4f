namespace TORLATIX.Core.UI
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using TORLATIX.Core;

    /// <summary>
    /// The common dialog: a head (logo, title, remarks), a middle panel for the content and a
    /// foot with OK, Cancel, help and two free buttons.
    /// </summary>
    public class BaseDialog : Form
    {
        protected TopPanel topPanel;
        protected Panel midPanel;
        protected BottomPanel bottomPanel;
        protected ErrorProvider errorProvider;
        protected ToolTip toolTip;
        protected IContainer baseComponents;

        protected BaseConfig m_config;
        protected ShowMode m_showMode = ShowMode.Modal;
        protected PresetMode m_presetMode = PresetMode.None;

        public BaseDialog()
        {
            baseComponents = new Container();
            errorProvider = new ErrorProvider(baseComponents) { ContainerControl = this };
            toolTip = new ToolTip(baseComponents);
            topPanel = new TopPanel { Name = "topPanel", Dock = DockStyle.Top, Height = 64 };
            midPanel = new Panel { Name = "midPanel", Dock = DockStyle.Fill };
            bottomPanel = new BottomPanel { Name = "bottomPanel", Dock = DockStyle.Bottom, Height = 64 };
            SuspendLayout();
            Controls.Add(midPanel);
            Controls.Add(bottomPanel);
            Controls.Add(topPanel);
            bottomPanel.OKButton.Click += (s, e) => bottomPanel_ButtonOK_Click(s, e);
            bottomPanel.CancelButton.Click += (s, e) => bottomPanel_ButtonCancel_Click(s, e);
            bottomPanel.S1Button.Click += (s, e) => bottomPanel_Button1_Click(s, e);
            bottomPanel.S2Button.Click += (s, e) => bottomPanel_Button2_Click(s, e);
            bottomPanel.HelpButton.Click += (s, e) => bottomPanel_ButtonHelp_Click(s, e);
            AcceptButton = bottomPanel.OKButton;
            CancelButton = bottomPanel.CancelButton;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            ResumeLayout(false);
        }

        public BaseDialog(string title)
            : this()
        {
            Title = title;
        }

        /// <summary>The window title; the head shows it too.</summary>
        [DefaultValue("")]
        public string Title
        {
            get { return Text; }
            set { Text = value ?? ""; topPanel.Title = Text; }
        }

        public string TopTitle
        {
            get { return topPanel.Title; }
            set { topPanel.Title = value; }
        }

        public string TopRemarks
        {
            get { return topPanel.Remarks; }
            set { topPanel.Remarks = value; }
        }

        [DefaultValue(null)]
        public Image TopLogo
        {
            get { return topPanel.Logo; }
            set { topPanel.Logo = value; }
        }

        [DefaultValue(true)]
        public bool TopPanelVisible
        {
            get { return topPanel.Visible; }
            set { topPanel.Visible = value; }
        }

        [DefaultValue(true)]
        public bool MidPanelVisible
        {
            get { return midPanel.Visible; }
            set { midPanel.Visible = value; }
        }

        [DefaultValue(true)]
        public bool BottomPanelVisible
        {
            get { return bottomPanel.Visible; }
            set { bottomPanel.Visible = value; }
        }

        [DefaultValue(true)]
        public bool ButtonOKVisible
        {
            get { return bottomPanel.OKButton.Visible; }
            set { bottomPanel.OKButton.Visible = value; }
        }

        [DefaultValue(true)]
        public bool ButtonCancelVisible
        {
            get { return bottomPanel.CancelButton.Visible; }
            set { bottomPanel.CancelButton.Visible = value; }
        }

        [DefaultValue(true)]
        public bool ButtonHelpVisible
        {
            get { return bottomPanel.HelpButton.Visible; }
            set { bottomPanel.HelpButton.Visible = value; }
        }

        public string ButtonOKText
        {
            get { return bottomPanel.OKButton.Text; }
            set { bottomPanel.OKButton.Text = value; }
        }

        public string ButtonCancelText
        {
            get { return bottomPanel.CancelButton.Text; }
            set { bottomPanel.CancelButton.Text = value; }
        }

        [DefaultValue(null)]
        public Image ButtonOKImage
        {
            get { return bottomPanel.OKButton.Image; }
            set { bottomPanel.OKButton.Image = value; }
        }

        [DefaultValue(null)]
        public Image ButtonCancelImage
        {
            get { return bottomPanel.CancelButton.Image; }
            set { bottomPanel.CancelButton.Image = value; }
        }

        /// <summary>Text of the second free button; a text makes the button visible.</summary>
        public string Button2Text
        {
            get { return bottomPanel.S2Button.Text; }
            set { bottomPanel.S2Button.Text = value; bottomPanel.S2Button.Visible = !string.IsNullOrEmpty(value); }
        }

        [DefaultValue(null)]
        public Image Button2Image
        {
            get { return bottomPanel.S2Button.Image; }
            set { bottomPanel.S2Button.Image = value; }
        }

        public string Button1Text
        {
            get { return bottomPanel.S1Button.Text; }
            set { bottomPanel.S1Button.Text = value; bottomPanel.S1Button.Visible = !string.IsNullOrEmpty(value); }
        }

        public ShowMode CurrentShowMode
        {
            get { return m_showMode; }
        }

        public PresetMode CurrentPresetMode
        {
            get { return m_presetMode; }
        }

        /// <summary>Shows the dialog: Normal and Async show it without waiting (result None), the other modes wait for it.</summary>
        public virtual DialogResult ShowDialog(ShowMode showMode, PresetMode presetMode, BaseConfig config = null)
        {
            m_showMode = showMode;
            m_presetMode = presetMode;
            m_config = config;
            switch (showMode)
            {
                case ShowMode.ASSIGNED_SCREEN_CENTER:
                    StartPosition = FormStartPosition.CenterScreen;
                    break;
                case ShowMode.PARENT_FORM_CENTER:
                case ShowMode.CENTER_OWNER_CENTER:
                    StartPosition = FormStartPosition.CenterParent;
                    break;
            }
            if (showMode == ShowMode.Normal || showMode == ShowMode.Async)
            {
                Show();
                return DialogResult.None;
            }
            return ShowDialog();
        }

        /// <summary>A text of this dialog, in the current language (the text itself: no language files ship).</summary>
        protected string Txt(string text)
        {
            return Translation.Txt(GetType().FullName, text, text);
        }

        protected string Txt(string group, string text)
        {
            return Translation.Txt(GetType().FullName + "." + group, text, text);
        }

        /// <summary>A tooltip text of this dialog.</summary>
        protected string Tip(string text)
        {
            return Translation.Tip(GetType().FullName, text, text);
        }

        protected string Tip(string group, string text)
        {
            return Translation.Tip(GetType().FullName + "." + group, text, text);
        }

        protected virtual void bottomPanel_ButtonOK_Click(object sender, EventArgs e)
        {
        }

        protected virtual void bottomPanel_ButtonCancel_Click(object sender, EventArgs e)
        {
        }

        protected virtual void bottomPanel_Button1_Click(object sender, EventArgs e)
        {
        }

        protected virtual void bottomPanel_Button2_Click(object sender, EventArgs e)
        {
        }

        protected virtual void bottomPanel_ButtonHelp_Click(object sender, EventArgs e)
        {
            OnHelpRequested(new HelpEventArgs(Cursor.Position));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && baseComponents != null)
            {
                baseComponents.Dispose();
                baseComponents = null;
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>A small dialog that asks for one line of text (or a password).</summary>
    public class BaseInputBox : Form
    {
        private readonly Label m_prompt = new Label();
        private readonly Label m_remarks = new Label();
        private readonly TextBox m_input = new TextBox();
        private readonly ButtonOK m_ok = new ButtonOK();
        private readonly ButtonCancel m_cancel = new ButtonCancel();

        public BaseInputBox()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 150);
            m_prompt.SetBounds(12, 10, 396, 40);
            m_input.SetBounds(12, 54, 396, 22);
            m_remarks.SetBounds(12, 80, 396, 20);
            m_ok.SetBounds(202, 108, 100, 32);
            m_cancel.SetBounds(308, 108, 100, 32);
            Controls.AddRange(new Control[] { m_prompt, m_input, m_remarks, m_ok, m_cancel });
            AcceptButton = m_ok;
            CancelButton = m_cancel;
        }

        /// <summary>The text entered.</summary>
        public string Input
        {
            get { return m_input.Text; }
            set { m_input.Text = value ?? ""; }
        }

        public void SetPasswordInput()
        {
            m_input.UseSystemPasswordChar = true;
        }

        public DialogResult ShowDialog(string title, string prompt, string defaultValue, string remarks)
        {
            Text = title ?? "";
            m_prompt.Text = prompt ?? "";
            m_remarks.Text = remarks ?? "";
            Input = defaultValue;
            m_input.SelectAll();
            return ShowDialog();
        }
    }
}
