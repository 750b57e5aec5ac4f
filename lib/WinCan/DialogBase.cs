using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.WinCan
{
    /// <summary>
    /// Base of the program's dialogs: a title band on top, the content in the middle and a button
    /// row at the bottom (open file, delete, help, save, OK, cancel; derived dialogs hide what they
    /// do not need). OK and Cancel close the dialog with their result.
    /// </summary>
    public class DialogBase : Form
    {
        protected Panel panelTop;
        protected Panel panelContent;
        protected Panel panelBottom;
        protected Label labelTitle;
        protected Button cmdOpenFile;
        protected Button cmdDelete;
        protected Button cmdHelp;
        protected Button cmdSave;
        protected Button cmdOk;
        protected Button cmdCancel;

        public DialogBase()
        {
            panelTop = new Panel { Dock = DockStyle.Top, Height = 36, BackColor = Color.White, Name = "panelTop" };
            labelTitle = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, Font = new Font(Font.FontFamily, 11f, FontStyle.Bold), Padding = new Padding(8, 0, 0, 0) };
            panelTop.Controls.Add(labelTitle);
            panelContent = new Panel { Dock = DockStyle.Fill, Name = "panelContent" };
            panelBottom = new Panel { Dock = DockStyle.Bottom, Height = 40, Name = "panelBottom" };
            cmdOpenFile = NewButton("cmdOpenFile", "Open...", 2);
            cmdDelete = NewButton("cmdDelete", "Delete", 100);
            cmdHelp = NewButton("cmdHelp", "Help", 200);
            cmdSave = NewButton("cmdSave", "Save", 300);
            cmdOk = NewButton("cmdOk", "OK", 400);
            cmdCancel = NewButton("cmdCancel", "Cancel", 500);
            cmdOk.DialogResult = DialogResult.OK;
            cmdCancel.DialogResult = DialogResult.Cancel;
            panelBottom.Controls.AddRange(new Control[] { cmdOpenFile, cmdDelete, cmdHelp, cmdSave, cmdOk, cmdCancel });
            Controls.Add(panelContent);
            Controls.Add(panelTop);
            Controls.Add(panelBottom);
            AcceptButton = cmdOk;
            CancelButton = cmdCancel;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }

        private static Button NewButton(string name, string text, int x)
        {
            return new Button { Name = name, Text = text, Location = new Point(x, 4), Size = new Size(94, 32) };
        }

        /// <summary>Text of the title band (and of the window).</summary>
        public string Title
        {
            get { return labelTitle.Text; }
            set
            {
                labelTitle.Text = value;
                Text = value;
            }
        }
    }
}
