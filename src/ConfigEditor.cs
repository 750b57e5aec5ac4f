/*
 * Shows the application configuration in a property page and keeps the OK button disabled until an
 * editable node is picked. ShowDialog stores the show mode, preset mode and config, runs the
 * page's preset calls, binds the page to the global application configuration and then opens the
 * form. The form's Load handler builds the page's tree afterwards, so the data source is already
 * set by then.
 */
#region Using directives
using System;
using System.Windows.Forms;

using TORLATIX.Core;
using TORLATIX.Core.UI;

using static TORLATIX.WinCan.Common;

using TORLATIX.WinCan.Interfaces;
using RESOURCEPOOL = TORLATIX.Core.UI.RESOURCEPOOL;
#endregion



namespace TORLATIX.App.WinCan.VX
{                           
    public class ConfigEditor : BaseDialog                       
    {                      

        #region Fields

        private System.ComponentModel.IContainer components;
        private BasePropertyPage basePropertyPage;
        #endregion

        #region Methods

        private void InitializeResources()
        {
            TopLogo = RESOURCEPOOL.ImageResources.DialogIcon48x48( "Axis_sysprops.ico");
            ButtonOKImage = RESOURCEPOOL.ImageResources.ButtonIcon32x32("Axis_apply32x32.ico");
            // With DialogResult None, clicking OK does not close the dialog by itself.
            bottomPanel.OKButton.DialogResult = DialogResult.None;
            bottomPanel.OKButton.Enabled = false;

        }

        public ConfigEditor()       
        {                           
            InitializeComponent();

            InitializeResources();
            
        }
        public ConfigEditor(string title) :
            base(title)
        {
            InitializeComponent();

            InitializeResources();
        }
        public override DialogResult ShowDialog(ShowMode showMode, PresetMode presetMode, BaseConfig config = null)
        {
            m_showMode = showMode;
            m_presetMode = presetMode;
            m_config = config;
             

            // The three preset calls run before DataSource is assigned, so on the first show the
            // page is preset while DataSource is still the null set in InitializeComponent.
            basePropertyPage.BeforePreset(this.Title);
            basePropertyPage.Preset();
            basePropertyPage.AfterPreset();

            // The page is bound to the global configuration. The config argument is only kept in
            // m_config.
            basePropertyPage.DataSource = (BaseConfig) TORLATIX.WinCan.Common.Application.Configuration;

            // The no-argument base ShowDialog opens the form modally, and Load fires from there.
            return base.ShowDialog();
            
        }

        #endregion

        #region Events

        private void ConfigDialog_Load(object sender, EventArgs e)
        {
            // The tree is built here, after ShowDialog has assigned DataSource.
            basePropertyPage.BuildTree();
        }
      
        #endregion

        private void basePropertyPage_KeyNodeSelected(object sender, TORLATIX.Core.UI.BasePropertyEventArgs e)
        {
            
        }

        private void basePropertyPage_NodeError(object sender, TORLATIX.Core.UI.BasePropertyEventArgs e)
        {
            
        }

        private void basePropertyPage_SectionNodeSelected(object sender, TORLATIX.Core.UI.BasePropertyEventArgs e)
        {
            
        }

        private void basePropertyPage_EditNodeSelected(object sender, TORLATIX.Core.UI.BasePropertyEventArgs e)
        {
            // Once an edit node has been selected, OK stays enabled for this instance, because
            // nothing here disables it again.
            bottomPanel.OKButton.Enabled = true;
        }

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.basePropertyPage = new BasePropertyPage();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Size = new System.Drawing.Size(1002, 64);
            this.topPanel.Title = "";
            // 
            // midPanel
            // 
            this.midPanel.Size = new System.Drawing.Size(1002, 513);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Location = new System.Drawing.Point(0, 577);
            this.bottomPanel.Size = new System.Drawing.Size(1002, 64);
            // 
            // basePropertyPage
            // 
            this.basePropertyPage.AdvancedList_SelectedIndexChanged = null;
            this.basePropertyPage.DataSource = null;
            this.basePropertyPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.basePropertyPage.Location = new System.Drawing.Point(0, 64);
            this.basePropertyPage.Name = "basePropertyPage";
            this.basePropertyPage.Size = new System.Drawing.Size(1002, 513);
            this.basePropertyPage.TabIndex = 4;
            this.basePropertyPage.SectionNodeSelected += new System.EventHandler<TORLATIX.Core.UI.BasePropertyEventArgs>(this.basePropertyPage_SectionNodeSelected);
            this.basePropertyPage.KeyNodeSelected += new System.EventHandler<TORLATIX.Core.UI.BasePropertyEventArgs>(this.basePropertyPage_KeyNodeSelected);
            this.basePropertyPage.EditNodeSelected += new System.EventHandler<TORLATIX.Core.UI.BasePropertyEventArgs>(this.basePropertyPage_EditNodeSelected);
            this.basePropertyPage.NodeError += new System.EventHandler<TORLATIX.Core.UI.BasePropertyEventArgs>(this.basePropertyPage_NodeError);
            // 
            // ConfigDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BottomPanelVisible = true;
            this.ButtonCancelText = "Abbrechen";
            this.ButtonCancelVisible = true;
            this.ButtonHelpVisible = true;
            this.ButtonOKText = "Übernehmen";
            this.ButtonOKVisible = true;
            this.ClientSize = new System.Drawing.Size(1002, 641);
            this.Controls.Add(this.basePropertyPage);
            this.MidPanelVisible = true;
            this.Name = "ConfigDialog";
            this.Text = "";
            this.TopPanelVisible = true;
            this.TopTitle = "";
            this.Load += new System.EventHandler(this.ConfigDialog_Load);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.midPanel, 0);
            this.Controls.SetChildIndex(this.basePropertyPage, 0);
            this.ResumeLayout(false);

        }
        #endregion

        protected override void bottomPanel_ButtonOK_Click(object sender, EventArgs e)
        {
            
        }

        protected override void bottomPanel_ButtonCancel_Click(object sender, EventArgs e)
        {
            
        }
    }
}
