using System;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.WinCan.Business;
using static TORLATIX.WinCan.Common.Application;
using TORLATIX.WinCan.Database;
using TORLATIX.WinCan.MessageEvents;
using static TORLATIX.WinCan.Common;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.WinCan.Business.Interfaces;
using TORLATIX.WinCan.WinFormsControls.UI.Inspection;
using TORLATIX.WinCan.Transfer.UI;
using TORLATIX.WinCan.Conversion;
using System.Data.SqlServerCe;
using TORLATIX.WinCan.WinFormsControls;
using TORLATIX.WinCan.Reporting.UI;
using SW = System.Windows;
using TORLATIX.WinCan.WinFormsControls.UI.Inspection.ATS;
using TORLATIX.Data;
using TORLATIX.WinCan.Material;

namespace TORLATIX.App.WinCan.VX
{
    /// <summary>
    /// Example form that sets up the system database with a default mandator, user group, users and rights.
    /// </summary>
    public class SystemExample : System.Windows.Forms.Form
    {

        #region member variables

        private DataConnector m_sysConnection;
        private SystemDatabase m_sysDatabase;
        private System.ComponentModel.IContainer components;

        #endregion member variables

        #region ctor

        public SystemExample()
        {
            InitializeComponent();
        }

        #endregion Ctor

        #region Private methods

        /// <summary>
        /// Analyze Database Error
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="fromMethod">From Method</param>
        /// <param name="currentState">Current State</param>
        /// <param name="priorState">Prior State</param>
        private void AnalyzeError(Object sender, string fromMethod, ObjectState currentState, ObjectState priorState)
        {
            // The message is built from the sender, method, exceptions and state dump, and it is
            // shown to the user here.
            string message = sender.ToString() + EP._cAx7OH32MR4EBqX2f0 + fromMethod + EP._cSgOPLXXhq + currentState.Exception + EP._cIdcNcdnyGE + currentState.InnerException + EP._cWmlVB1pMZA + currentState.Dump(EP._cWmlVB1pMZA);
            MessageBox.Show(this, message);
        }

        #endregion private methods

        private void SystemExample_Load(object sender, EventArgs e)
        {
            TORLATIX.Data.DataConnector.SchemaResourcePath = EP._cGOLwDIT2VEN93VNvc;
            TORLATIX.Data.DataConnector.MetaResourcePath = EP._cboxASmUAK0x;
            m_sysConnection = new DataConnector(new DataConnector(DatabaseType.SqlServerCompact40, EP._cDoQST0J4RjZHo1ucSV, EP._cDv1Cb8rqNJ, null, null, true, false, null), EP._cDv1Cb8rqNJ, true);

            // The database is disposed when this block ends, so every insert, update and commit
            // below must stay inside it.
            using (m_sysDatabase = new SystemDatabase(m_sysConnection, false))
            {
                // Do default error handling
                m_sysDatabase.OnError += new TORLATIX.WinCan.Database.Database_OnError(AnalyzeError);

                // Each insert passes CreationMode.KeepAll and the result is cast back to its
                // concrete type, because later steps build on the inserted objects rather than the
                // unsaved ones.
                Mandator mandator = (Mandator)m_sysDatabase.Insert(m_sysDatabase.NewMandator(EP._ccYJa5BNnHv, true), CreationMode.KeepAll);

                // Create a user group.
                UserGroup group = (UserGroup)m_sysDatabase.Insert(m_sysDatabase.NewUserGroup(EP._cUp2MCnBBXV, 2, EP._cc1e3g3oe9sV, true), CreationMode.KeepAll);

                // All three users are created through the group, so the group must be inserted
                // first.
                User admin = (User)m_sysDatabase.Insert(group.NewUser(EP._ceFG4DcbjX9g, EP._cPCE9oTJQNsv, EP._cJJCKiayjKxe, true), CreationMode.KeepAll);
                User user = (User)m_sysDatabase.Insert(group.NewUser(EP._cLXuDio97iG4, EP._cNhUvvaiumAd, EP._ciKZpJYKGLai, true), CreationMode.KeepAll);
                User guest = (User)m_sysDatabase.Insert(group.NewUser(EP._cZcDfUPbHx0p, EP._ceX2WsA40ejZ, EP._ccQwytaaH8x3, true), CreationMode.KeepAll);


                // Create three UGRights
                UGRights right1 = (UGRights)m_sysDatabase.Insert(group.NewUGRights(EP._cl8BQixLWRQTT, EP._cuyOsWBpCdposUcFVQC, true), CreationMode.KeepAll); ;
                UGRights right2 = (UGRights)m_sysDatabase.Insert(group.NewUGRights(EP._cqVTC2ipJxw3Wd, EP._ctCLgdLlSUFi7WWMer, true), CreationMode.KeepAll);
                UGRights right3 = (UGRights)m_sysDatabase.Insert(group.NewUGRights(EP._cUYZt6lyWI, EP._cjXmTLMQhF, true), CreationMode.KeepAll);

                // The rights are committed before the third one is changed, so its flag update is
                // applied to an already stored record.
                m_sysDatabase.Commit();

                // Update third right.
                right3.Data.UGR_AllowAdd = true;
                right3.Data.UGR_AllowDelete = false;
                right3.Data.UGR_AllowEdit = true;
                right3.Data.UGR_AllowView = true;
                m_sysDatabase.Update(right3);

                // Find default project dir
                ProjectDir myProjectDir = m_sysDatabase.FindProjectDirByKey(EP._cSY31DzOZIU);

                // We have to add the user, system doesn't do it automaticly (The entries are not tied in the DAL relationships)
                ProjectUX myPUX = (ProjectUX)m_sysDatabase.Insert(myProjectDir.AddUser(guest), CreationMode.KeepAll);
                // The project link is committed before the meta directory is looked up and linked
                // to the same guest user.
                m_sysDatabase.Commit();

                // Create default Meta
                MetaDir myMetaDir = m_sysDatabase.FindMetaDirByKey(EP._cUUBAtFxDE4);
                // The guest user must already be inserted, since it owns the new meta link.
                MetaUX myMUX = (MetaUX)m_sysDatabase.Insert(guest.AddMetaDir(myMetaDir), CreationMode.KeepAll);

                m_sysDatabase.Commit();

                // Assign the mandator to the project dir
                myProjectDir.SetMandator(mandator);
                m_sysDatabase.Update(myProjectDir);

                m_sysDatabase.Commit();
            }
        }

        #region Methods of Form

        #region Overide Methods of Form

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion Overide Methods of Form

        #endregion Methods of Form


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SystemExample
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = EP._cN40EwBxvixil5HJIgUX;
            this.Text = EP._cN40EwBxvixil5HJIgUX;
            this.Load += new System.EventHandler(this.SystemExample_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }

}
