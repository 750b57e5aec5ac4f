/*
 * Shows a project's key, path and meta-database in a header control, with the path as a clickable
 * link and the meta-database label opening a meta form. UpdateGraph fills the labels from the
 * stored project, and lblMetaDB_Click opens that project's form. Both rely on the stored project,
 * so UpdateGraph must be called once with a project before either runs.
 */
using TORLATIX.Core;
using TORLATIX.WinCan;
using System;
using System.Windows.Forms;

namespace TORLATIX.App.WinCan.VX.PROJECTGRAPH
{
    public class VisualProject : System.Windows.Forms.UserControl
    {
        private TORLATIX.WinCan.WCProject m_WCProject;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblPathLabel;
        private System.Windows.Forms.Label lblProjectName;

        private System.Windows.Forms.Label lblMetaDB;
        private System.Windows.Forms.Label lblMetaDBLabel;
        private System.Windows.Forms.LinkLabel lblProjectPath;

        #region Constructor, calling initialization code / Destructor

        /// <summary>
        /// Constructor, calling initialization code
        /// </summary>
        public VisualProject()
            : base()
        {
            this.m_WCProject = null;
            this.components = null;
            this.InitializeComponent();

            // Captions are translated and click handlers attached only outside the designer.
            if (!this.DesignMode)
            {
                this.Initialize();

                this.lblProjectPath.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblProjectPath_LinkClicked);
                this.lblMetaDB.Click += (lblMetaDB_Click);
            }
        }

        private void lblMetaDB_Click(object sender, EventArgs e)
        {
            // The meta form is created once per project and kept on the project object, so later
            // clicks reuse it; the wait cursor covers its construction and first Show.
            if (this.m_WCProject.MetaForm == null)
            {
                this.Cursor = Cursors.AppStarting;
                this.m_WCProject.MetaForm = new MetaForm(this.m_WCProject);
                ((MetaForm)this.m_WCProject.MetaForm).MdiParent = Super.TheMainForm;
                ((MetaForm)this.m_WCProject.MetaForm).Show();
                this.Cursor = Cursors.Default;
            }
            // Runs on every click, which brings an already open form to the front.
            Super.TheMainForm.OpenOrActivateMdiChild((Form)m_WCProject.MetaForm);
        }

        private void lblProjectPath_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // The path text is handed to the shell, which opens it with its default handler, such
            // as a file browser for a folder.
            System.Diagnostics.Process.Start(this.lblProjectPath.Text);
        }

        #endregion

        #region Methods

        //--------------------------------------------------------------------------
        private void Initialize()
        {
            this.InitializeLanguage();
        }

        //--------------------------------------------------------------------------
        private void InitializeLanguage()
        {
            this.lblPathLabel.Text = Core.Translation.Txt("TORLATIX.App.WinCan.VX.PROJECTGRAPH.VisualProject", "lblPathLabel", "Pfad...", new object[0]);
            this.lblMetaDBLabel.Text = Core.Translation.Txt("TORLATIX.App.WinCan.VX.PROJECTGRAPH.VisualProject", "lblMetaDBLabel", "Meta-Datenbank...", new object[0]);
        }

        //--------------------------------------------------------------------------
        public void UpdateGraph(TORLATIX.WinCan.WCProject wcProject = null)
        {
            // A null argument keeps the stored project, so the labels can be refreshed without
            // passing it again.
            if (wcProject != null)
            {
                m_WCProject = wcProject;
            }

            
            this.lblProjectName.Text = this.m_WCProject.ThisProject.PRJ_Key;
            // Shows the database followed by its location in brackets; for example, database Meta
            // on server SRV gives "Meta (SRV)".
            this.lblMetaDB.Text = this.m_WCProject.ThisProject.PRJ_MetaDatabase + " (" + this.m_WCProject.ThisProject.PRJ_MetaServerOrPath + ")";
            this.lblProjectPath.Text = this.m_WCProject.ThisProject.PRJ_Path;
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components, when there are any, before the base control
            // releases its children.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblPathLabel = new System.Windows.Forms.Label();
            this.lblProjectName = new System.Windows.Forms.Label();
            this.lblMetaDB = new System.Windows.Forms.Label();
            this.lblMetaDBLabel = new System.Windows.Forms.Label();
            this.lblProjectPath = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // lblPathLabel
            // 
            this.lblPathLabel.Location = new System.Drawing.Point(6, 49);
            this.lblPathLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPathLabel.Name = "lblPathLabel";
            this.lblPathLabel.Size = new System.Drawing.Size(96, 15);
            this.lblPathLabel.TabIndex = 4;
            this.lblPathLabel.Text = "...";
            // 
            // lblProjectName
            // 
            this.lblProjectName.Font = new System.Drawing.Font("Microsoft Sans Serif", 22.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProjectName.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblProjectName.Location = new System.Drawing.Point(3, 6);
            this.lblProjectName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblProjectName.Name = "lblProjectName";
            this.lblProjectName.Size = new System.Drawing.Size(603, 39);
            this.lblProjectName.TabIndex = 3;
            this.lblProjectName.Text = "Project";
            // 
            // lblMetaDB
            // 
            this.lblMetaDB.AutoSize = true;
            this.lblMetaDB.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblMetaDB.Location = new System.Drawing.Point(102, 68);
            this.lblMetaDB.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMetaDB.Name = "lblMetaDB";
            this.lblMetaDB.Size = new System.Drawing.Size(67, 13);
            this.lblMetaDB.TabIndex = 7;
            this.lblMetaDB.Text = "...";
            // 
            // lblMetaDBLabel
            // 
            this.lblMetaDBLabel.Location = new System.Drawing.Point(6, 68);
            this.lblMetaDBLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMetaDBLabel.Name = "lblMetaDBLabel";
            this.lblMetaDBLabel.Size = new System.Drawing.Size(96, 15);
            this.lblMetaDBLabel.TabIndex = 6;
            this.lblMetaDBLabel.Text = "...";
            // 
            // lblProjectPath
            // 
            this.lblProjectPath.AutoSize = true;
            this.lblProjectPath.LinkColor = System.Drawing.Color.MediumBlue;
            this.lblProjectPath.Location = new System.Drawing.Point(102, 52);
            this.lblProjectPath.Name = "lblProjectPath";
            this.lblProjectPath.Size = new System.Drawing.Size(55, 13);
            this.lblProjectPath.TabIndex = 8;
            this.lblProjectPath.TabStop = true;
            this.lblProjectPath.Text = "Project Path";
            // 
            // VisualProject
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblProjectPath);
            this.Controls.Add(this.lblMetaDB);
            this.Controls.Add(this.lblMetaDBLabel);
            this.Controls.Add(this.lblPathLabel);
            this.Controls.Add(this.lblProjectName);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "VisualProject";
            this.Size = new System.Drawing.Size(610, 144);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
