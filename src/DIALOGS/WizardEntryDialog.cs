/*
 * Offers a choice between linking to an existing object and creating a new one, in a small fixed
 * modal form with two radio buttons and OK/Cancel. The caller is expected to call Update with the
 * object type and current object, which applies the translated captions, then ShowDialog, then
 * read Selection. Selection stays NONE unless OK is clicked, when it records which radio button
 * was checked; Cancel and Escape close the form without changing it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.WinFormsControls;

namespace TORLATIX.App.WinCan.VX.DIALOGS
{
    public class WizardEntryDialog : Form
    {    
        #region Nested Types

        public enum ObjectWizardType
        {
            MANHOLE,
        }

        public enum WizardEntrySelection
        {
            NONE = -1,
            EXISTINGOBJ = 0,
            NEWOBJ = 1
        }

        #endregion

        #region Fields

        /// <summary>
        /// Key prefix passed to every Translation.Alt lookup in InitializeTranslation.
        /// </summary>
        private static string CLASS_NAME = "TORLATIX.App.WinCan.VX.DIALOGS.WizardEntryDialog";

        private WizardEntryDialog.WizardEntrySelection m_selection;
        private Type m_objectType;
        private object m_currentObject;
        private string m_currentObjectKey;
        /// <summary>
        /// Translated captions, filled once by InitializeTranslation and applied to the controls
        /// only in Update.
        /// </summary>
        private string m_okButton;
        private string m_cancelButton;
        private string m_manholeTitle;
        private string m_manholeExisting;
        private string m_manholeNew;

        private IContainer components;
        private ButtonCancel buttonCancel;
        private ButtonOK buttonOK;
        private RadioButton buttonExisting;
        private RadioButton buttonNew;

        #endregion

        #region Constructor

        public WizardEntryDialog()
        {
            this.m_selection = WizardEntryDialog.WizardEntrySelection.NEWOBJ;
            this.m_currentObject = null;
            this.components = null;
            this.Initialize();
        }

        #endregion

        #region Initialization

        private void Initialize()
        {
            this.InitializeComponent();
            // Only fills the caption fields and touches no control, so until Update runs the
            // controls keep the German texts set in InitializeComponent.
            this.InitializeTranslation();

            // Initialize variables
            this.buttonExisting.Checked = false;
            this.buttonNew.Checked = true;
            // Starts at NONE so that a caller can tell a dialog closed without OK apart from a
            // real choice, which only buttonOK_Click records.
            this.Selection = WizardEntrySelection.NONE;
            this.KeyDown += new KeyEventHandler(this.WizardEntryDialog_KeyDown);
        }

        private void InitializeTranslation()
        {
            this.m_okButton = Translation.Alt(CLASS_NAME, "Button_Ok", "Wählen");
            this.m_cancelButton = Translation.Alt(CLASS_NAME, "Button_Cancel", "Abbrechen");
            this.m_manholeTitle = Translation.Alt(CLASS_NAME, "Manhole_Title", "Schacht erfassen");
            this.m_manholeExisting = Translation.Alt(CLASS_NAME, "Manhole_Existing", "Verbinden mit Schacht");
            this.m_manholeNew = Translation.Alt(CLASS_NAME, "Manhole_New", "Neuen Schacht erfassen");
        }

        protected override void Dispose(bool disposing)
        {
            // The flag makes a second Dispose call return at once, so the handler removal and the
            // component disposal run only once.
            if (this.IsDisposed_WizEntDialog) return;
            this.IsDisposed_WizEntDialog = true;

            if (disposing)
            {
                this.KeyDown -= new KeyEventHandler(this.WizardEntryDialog_KeyDown);

                if (components != null) components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WizardEntryDialog));
            this.buttonExisting = new RadioButton();
            this.buttonNew = new RadioButton();
            this.buttonCancel = new ButtonCancel();
            this.buttonOK = new ButtonOK();
            this.SuspendLayout();
            // 
            // buttonExisting
            // 
            this.buttonExisting.AutoSize = true;
            this.buttonExisting.Location = new Point(51, 32);
            this.buttonExisting.Name = "buttonExisting";
            this.buttonExisting.Size = new Size(136, 21);
            this.buttonExisting.TabIndex = 5;
            this.buttonExisting.TabStop = true;
            this.buttonExisting.Text = "Bestehendes Objekt";
            this.buttonExisting.UseVisualStyleBackColor = true;
            this.buttonExisting.Click += new EventHandler(this.buttonExisting_Click);
            // 
            // buttonNew
            // 
            this.buttonNew.AutoSize = true;
            this.buttonNew.Checked = true;
            this.buttonNew.Location = new Point(51, 69);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new Size(158, 21);
            this.buttonNew.TabIndex = 6;
            this.buttonNew.TabStop = true;
            this.buttonNew.Text = "Neuen Schacht erfassen";
            this.buttonNew.UseVisualStyleBackColor = true;
            this.buttonNew.Click += new EventHandler(this.buttonNew_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Image = (Image)resources.GetObject("buttonCancel.Image");
            this.buttonCancel.Location = new Point(169, 115);
            this.buttonCancel.Margin = new Padding(3, 2, 3, 2);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(112, 48);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Abbrechen";
            this.buttonCancel.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Image = (Image)resources.GetObject("buttonOK.Image");
            this.buttonOK.Location = new Point(51, 115);
            this.buttonOK.Margin = new Padding(3, 2, 3, 2);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(112, 48);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "Wählen";
            this.buttonOK.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // WizardEntryDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(333, 181);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.buttonExisting);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WizardEntryDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "WizardEntryDialog";
            this.TopMost = true;
            this.KeyDown += new KeyEventHandler(this.WizardEntryDialog_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Further Interface Methods

        /// <summary>
        /// Only NODE has type-specific texts; for any other type the radio buttons and title keep
        /// their current text and only OK/Cancel are retitled. objectType must not be null, since
        /// Equals is called on it.
        /// </summary>
        public void Update(Type objectType, object currentObject)
        {
            this.m_objectType = objectType;
            this.m_currentObject = currentObject;

            if (this.m_objectType.Equals(typeof(NODE)))
            {
                NODE ndCurr = null;
                m_currentObjectKey = String.Empty;
                // With a null current object the key stays String.Empty and the cast below is
                // skipped.
                if (this.m_currentObject != null)
                {
                    ndCurr = (NODE)this.m_currentObject;
                    this.m_currentObjectKey = ndCurr.OBJ_Key;
                }

                this.buttonExisting.Text = this.m_manholeExisting + " (" + this.m_currentObjectKey;
                this.buttonNew.Text = this.m_manholeNew;
                this.Text = this.m_manholeTitle;
            }
            else
            {
            }

            this.buttonOK.Text = this.m_okButton;
            this.buttonCancel.Text = this.m_cancelButton;
        }
        
        #endregion

        #region Public Properties

        public WizardEntryDialog.WizardEntrySelection Selection
        {
            get;
            // Besides this class, other code in the same assembly can set this; the dialog sets it
            // in Initialize and buttonOK_Click.
            internal set;
        }

        public WizardEntryDialog.ObjectWizardType WizardType
        {
            get;
            set;
        }

        private bool IsDisposed_WizEntDialog
        {
            get;
            set;
        }

        #endregion

        #region EventHandler

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // buttonOK's DialogResult is OK, so the form closes after this handler and Selection
            // is already set when ShowDialog returns OK.
            if (this.buttonExisting.Checked)
                this.Selection = WizardEntrySelection.EXISTINGOBJ;
            else 
                this.Selection = WizardEntrySelection.NEWOBJ;
        }

        private void buttonExisting_Click(object sender, EventArgs e)
        {
            // Keeps the two radio buttons opposite each other; buttonNew_Click mirrors this for
            // the other button.
            this.buttonNew.Checked = !this.buttonExisting.Checked;
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            this.buttonExisting.Checked = !this.buttonNew.Checked;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Hides Form.ShowDialog with new, so a call through a Form-typed reference reaches the
        /// base method directly; this one just passes through.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            return base.ShowDialog();
        }

        #endregion

        #region EventHandler

        private void WizardEntryDialog_KeyDown(object sender, KeyEventArgs e)
        {
            // Closing a modal form this way gives DialogResult.Cancel and leaves Selection as it
            // was.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
        #endregion
    }
}
