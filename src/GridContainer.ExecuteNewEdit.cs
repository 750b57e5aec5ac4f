/*
 * Runs the grid's record commands: wizard, new, edit, cut, copy and paste. Node records use
 * special dialogs when the current template key contains EN124, EN13598 or L003. Other types go
 * through the grid's own ShowEdit or the parent form's observation dialogs. A record created by
 * ExecuteWizard or ExecuteNew is first made the grid's current object and passed to OnNewRecord.
 * It is then kept in m_TheNewRecord while it is being edited. Cut and copy put the current object
 * on ClipboardLikeObject, and paste hands the first clipboard entry to OnFunctionCall.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Data.Objects.DataClasses;
using System.Windows.Forms;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.App.WinCan.VX.DIALOGS;
using TORLATIX.App.WinCan.VX.LOGIC;
using TORLATIX.Core;

namespace TORLATIX.App.WinCan.VX
{
    public partial class GridContainer : UserControl
    {
        #region methods

        /// <summary>
        /// Works only on NODE grids. The entry dialog decides between creating a node and editing
        /// CurrentObject. A new node goes through VXWizardPanels and then ManholeWizardDialog, and
        /// cancelling either one rolls it back through contextMenuEdit_Cancel_Click. If both
        /// dialogs succeed, the node becomes the current object, is broadcast, and the node form is
        /// refreshed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExecuteWizard()
        {
            // Grids of any other data type ignore the command silently.
            if (!m_DataType.Equals(typeof(NODE)))
                return;

            DialogResult res = DialogResult.None;

            NODE objNode = null;
            NODINSP objNodinsp = null;
            ManholePreset wizPreset = null;

            WizardEntryDialog.WizardEntrySelection wzsel = WizardEntryDialog.WizardEntrySelection.NONE;
            using (WizardEntryDialog dlg = new WizardEntryDialog())
            {
                dlg.Update(m_DataType, CurrentObject);
                res = dlg.ShowDialog();
                wzsel = dlg.Selection;
            }

            // Any selection other than NEWOBJ or NONE is treated as editing the node that is
            // already selected.
            bool bNewObject = (wzsel == WizardEntryDialog.WizardEntrySelection.NEWOBJ);

            // A cancelled dialog or a NONE selection stops before any record is created, so
            // nothing has to be rolled back.
            if (res != DialogResult.OK || wzsel == WizardEntryDialog.WizardEntrySelection.NONE)
                return;

            // The shared parts list is filled only while it is empty, so later wizard runs reuse
            // it.
            if (ManholeWizardDialog.AllManholeParts.Count() < 1)
                ManholeWizardDialog.FillAllManholeParts();

            if (bNewObject)
            {
                panelNoRecords.Visible = false;

                List<string> requiredParts = new List<string>();

                // The template is recognised by substring, so a key such as "XY-EN124-A" also
                // matches. For other templates the wizard gets an empty required-parts list.
                if (WCProject.CurrentProject.CurrentTemplateNode.TPL_Key.Contains("EN124") ||
                    WCProject.CurrentProject.CurrentTemplateNode.TPL_Key.Contains("EN13598") ||
                    WCProject.CurrentProject.CurrentTemplateNode.TPL_Key.Contains("L003"))
                {
                    requiredParts.AddRange(
                        new string[] { "NODSHAF","NODSHAC","NODSHAB","NODSHAY","NODSHAK","NODSHAG","NODSHAD" });
                }

                bool bPropagate;

                EntityObject newRecord = null;

                // StartAddingNewMainObject is called before NewObject here, in the same order as
                // in ExecuteNew.
                m_WCProject.StartAddingNewMainObject();
                if (this.RelatedRecordType != null)
                {
                    // The parent is the project's current object of RelatedRecordType. When no
                    // related type is set, the node is created without a parent.
                    newRecord = m_WCProject.NewObject(m_DataType, m_WCProject.GetCurrentObject(RelatedRecordType, m_Lateral), m_Lateral);
                }
                else
                {
                    newRecord = m_WCProject.NewObject(m_DataType, null, m_Lateral);
                }

                objNode = (NODE)newRecord;

                // if there isn't an INSP attached to the newly created NODE, load the central object
                if (!objNode.NODINSP.IsLoaded)
                {
                    objNode.NODINSP.Load();
                }

                // set the variable
                objNodinsp = objNode.NODINSP.FirstOrDefault();

                grdList.CurrentObject = newRecord;

                // OnNewRecord is notified before the wizard so listeners see the record while it is still
                // being filled.
                if (OnNewRecord != null)
                    OnNewRecord(newRecord, out bPropagate);

                // m_TheNewRecord is cleared only in the success branch at the end. The cancel
                // paths leave it to contextMenuEdit_Cancel_Click.
                m_TheNewRecord = newRecord;

                bool flag = false;

                using (VXWizardPanels dlg = new VXWizardPanels())
                {
                    dlg.WCProject = m_WCProject;
                    dlg.Template = m_Template;
                    dlg.CurrentObject = objNode;
                    dlg.RequiredParts = requiredParts;

                    // CurrentPreset is read whatever Run returns, and it is later passed to
                    // ManholeWizardDialog. On the edit path wizPreset stays null.
                    flag = dlg.Run(VXWizardPanels.Wizards.NODENEW);

                    wizPreset = dlg.CurrentPreset;

                }

                // A false result from the wizard abandons the new node. The loading box stays
                // visible while the cancel handler runs.
                if (!flag)
                {
                    TORLATIX.WinCan.SplashScreen.LoadingBoxGateway.Show(TORLATIX.WinCan.WCProject.MainForm);
                    contextMenuEdit_Cancel_Click(this, EventArgs.Empty);
                    TORLATIX.WinCan.SplashScreen.LoadingBoxGateway.Close();
                    return;
                }

            }
            else
            {
                // The cast assumes the grid's current object is a NODE.
                objNode = (NODE)CurrentObject;
                
                // if there isn't an INSP attached to the newly created NODE, load the central object
                if (!objNode.NODINSP.IsLoaded)
                {
                    objNode.NODINSP.Load();
                }

                // set the variable
                objNodinsp = objNode.NODINSP.FirstOrDefault();

                // if there isn't an INSP attached to the newly created NODE, create it
                if (objNodinsp == null)
                {
                    // An existing node without an inspection gets one here. Cancelling later does
                    // not remove it, because the rollback only applies to new objects.
                    objNodinsp = (NODINSP)m_WCProject.NewObject(typeof(NODINSP), objNode, false);
                }
            }

            using (ManholeWizardDialog dlg = new ManholeWizardDialog())
            {
                TORLATIX.WinCan.SplashScreen.LoadingBoxGateway.Show(TORLATIX.WinCan.WCProject.MainForm);
                dlg.CurrentPreset = wizPreset;
                dlg.StartPosition = FormStartPosition.Manual;
                // The dialog is placed 30 px in from the working area's corner and sized from the
                // full screen bounds. For example, a 1920x1080 screen gives a dialog of 1860x1020.
                dlg.Location = new Point(Screen.FromControl(this).WorkingArea.X + 30, Screen.FromControl(this).WorkingArea.Y + 30);
                dlg.Size = new System.Drawing.Size(Screen.FromControl(this).Bounds.Width - 60, Screen.FromControl(this).Bounds.Height - 60);
                // EditNode runs while the loading box is shown. The box is closed before the modal
                // ShowDialog opens.
                dlg.EditNode(objNode, objNodinsp, m_Template, bNewObject);
                TORLATIX.WinCan.SplashScreen.LoadingBoxGateway.Close();
                res = dlg.ShowDialog();
            }

            // Only a new node is rolled back on cancel. For an existing node the else branch runs
            // even when the dialog was not confirmed.
            if (bNewObject && res != DialogResult.OK)
            {
                TORLATIX.WinCan.SplashScreen.LoadingBoxGateway.Show(TORLATIX.WinCan.WCProject.MainForm);
                contextMenuEdit_Cancel_Click(this, EventArgs.Empty);
                TORLATIX.WinCan.SplashScreen.LoadingBoxGateway.Close();
            }
            else
            {
                grdList.CurrentObject = objNode;
                // The project's current object is set before the broadcast and the form refresh,
                // so both read the edited node.
                m_WCProject.SetCurrentObject(grdList.CurrentObject, false);

                TORLATIX.Core.Messaging.SpreadMessage(this, TORLATIX.Core.Messages.CurrentObjectChanged, grdList.CurrentObject, grdList.CurrentObject.GetType());

                NodeForm targ = (NodeForm)WCProject.CurrentProject.NodeForm;
                targ.GetGridContainer(typeof(NODE)).ResetCachedValues();
                // The object passed here is read back from the project, so it is the node that was
                // just set at 162.
                targ.FireAfterRecordChangeEvent(m_WCProject.GetCurrentObject(typeof(NODE), false));

                m_TheNewRecord = null;

            }
        }

        /// <summary>
        /// How a record is created depends on m_DataType. Observations go to the parent form, and
        /// SECINSP records come from NewInspectionDialog. Nodes under the three standard templates
        /// go to ManholeEntryDialog. Every other type is created by NewObject, shown in the grid
        /// and opened in ShowEdit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExecuteNew()
        {
            panelNoRecords.Visible = false;

            bool bPropagate = false;

            EntityObject newRecord = null;

            m_WCProject.StartAddingNewMainObject();

            // On the observation path no record is created here, and m_TheNewRecord is left
            // unchanged.
            if (m_DataType.Equals(typeof(SECOBS)) || m_DataType.Equals(typeof(NODOBS)))
            {
                ((FormBase)this.ParentForm).ObservationDialogNew(false);
            }
            else
            {
                // Both values come from the parent form, which must be a FormBase.
                if (m_DataType == typeof(SECINSP))
                {
                    SECTION currentSection = (SECTION)((FormBase)this.ParentForm).CurrentMainObject;
                    SECINSP currentSectionInspection = (SECINSP)((FormBase)this.ParentForm).CurrentInspection;
                    using (NewInspectionDialog frm = new NewInspectionDialog(currentSection, currentSectionInspection))
                    {
                        // StartAddingNewMainObject has already been called when a cancel returns
                        // here.
                        if (frm.ShowDialog() != DialogResult.OK)
                        {
                            // inspection creation has been cancelled
                            return;
                        }

                        // This is the only branch that sets newRecord before the null check below.
                        newRecord = frm.NewInspection;

                    }
                }
                else if (m_DataType == typeof(NODE) &&
                    (WCProject.CurrentProject.CurrentTemplateNode.TPL_Key.Contains("EN124") ||
                    WCProject.CurrentProject.CurrentTemplateNode.TPL_Key.Contains("EN13598") ||
                    WCProject.CurrentProject.CurrentTemplateNode.TPL_Key.Contains("L003")))
                {

                    NODE objNode = null;
                    NODINSP objNodinsp = null;

                    if (this.RelatedRecordType != null)
                    {
                        newRecord = m_WCProject.NewObject(m_DataType, m_WCProject.GetCurrentObject(RelatedRecordType, m_Lateral), m_Lateral);
                    }
                    else
                    {
                        newRecord = m_WCProject.NewObject(m_DataType, null, m_Lateral);
                    }

                    objNode = (NODE)newRecord;

                    // if there isn't an INSP attached to the newly created NODE, load the central object
                    if (!objNode.NODINSP.IsLoaded)
                    {
                        objNode.NODINSP.Load();
                    }

                    // set the variable
                    objNodinsp = objNode.NODINSP.FirstOrDefault();

                    // For these standards the new node is edited in the entry dialog and the
                    // method returns early, so the grid current object, OnNewRecord and m_TheNewRecord are
                    // never set on this path.
                    ManholeEntryDialog manholeObjekt = new ManholeEntryDialog();
                    manholeObjekt.StartPosition = FormStartPosition.CenterParent;
                    manholeObjekt.Size = new System.Drawing.Size(Super.TheMainForm.ClientSize.Width - 60, Super.TheMainForm.ClientSize.Height - 60);
                    manholeObjekt.EditNode(objNode, objNodinsp, m_Template);
                    manholeObjekt.ShowDialog();

                    return;
                }

                // Types other than SECINSP are created here, with the same parent rule as in
                // ExecuteWizard.
                if (newRecord == null)
                {
                    if (this.RelatedRecordType != null)
                    {
                        newRecord = m_WCProject.NewObject(m_DataType, m_WCProject.GetCurrentObject(RelatedRecordType, m_Lateral), m_Lateral);
                    }
                    else
                    {
                        newRecord = m_WCProject.NewObject(m_DataType, null, m_Lateral);
                    }
                }

                // Default keys are applied after the record is created but before the grid and OnNewRecord
                // see it, so both observe the defaulted key.
                if(m_DataType == typeof(NODENTRY) &&
                    (WCProject.CurrentProject.CurrentTemplateNode.TPL_Key.Contains("EN124") ||
                    WCProject.CurrentProject.CurrentTemplateNode.TPL_Key.Contains("EN13598") ||
                    WCProject.CurrentProject.CurrentTemplateNode.TPL_Key.Contains("L003")))
                {
                    // The defaults are taken from the project's current NODE, which is assumed to
                    // exist.
                    NODE objNode = (NODE)WCProject.CurrentProject.GetCurrentObject(typeof(NODE), false);

                    if (!objNode.NODENTRY.IsLoaded)
                        objNode.NODENTRY.Load();

                    // This counts entries whose key starts with "E" or "-E" and does not contain
                    // "IN". For example, with keys "EIRE", "E1" and "EIN2", the count is 2.
                    int count = objNode.NODENTRY.Where(en => (en.NOE_Key.StartsWith("E") || en.NOE_Key.StartsWith("-E")) && !en.NOE_Key.Contains("IN")).Count();

                    // With at most one matching entry, the new entry gets key "EIRE" and clock
                    // position 6. Otherwise its key becomes the count as text, so a count of 2
                    // gives "2".
                    if (count <= 1)
                    {
                        NODENTRY entry = (NODENTRY)newRecord;

                        entry.NOE_ClockPosition = 6;
                        entry.NOE_Key = "EIRE";
                    }
                    else
                    {
                        NODENTRY entry = (NODENTRY)newRecord;

                        entry.NOE_Key = count.ToString();
                    }
                }

                grdList.CurrentObject = newRecord;

                if (OnNewRecord != null)
                    OnNewRecord(newRecord, out bPropagate);

                m_TheNewRecord = newRecord;

                // The editor opens on the new record after listeners have been notified and
                // m_TheNewRecord has been set.
                ShowEdit(newRecord);
            }
        }

        /// <summary>
        /// Observations go to the parent form's edit dialog, and nodes under the three standard
        /// templates open in ManholeEntryDialog. Everything else goes through ShowEdit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExecuteEdit()
        {
            if (m_DataType.Equals(typeof(SECOBS)) || m_DataType.Equals(typeof(NODOBS)))
            {
                ((FormBase)this.ParentForm).ObservationDialogEdit(false);
            }
            else if (m_DataType == typeof(NODE) &&
                    (WCProject.CurrentProject.CurrentTemplateNode.TPL_Key.Contains("EN124") ||
                    WCProject.CurrentProject.CurrentTemplateNode.TPL_Key.Contains("EN13598") ||
                    WCProject.CurrentProject.CurrentTemplateNode.TPL_Key.Contains("L003")))
            {
                NODE objNode = null;
                NODINSP objNodinfo = null;

                // The cast assumes the grid's current object is a NODE.
                objNode = (NODE)CurrentObject;

                // if there isn't an INSP attached to the newly created NODE, load the central object
                if (!objNode.NODINSP.IsLoaded)
                {
                    objNode.NODINSP.Load();
                }

                // set the variable
                objNodinfo = objNode.NODINSP.FirstOrDefault();

                // if there isn't an INSP attached to the newly created NODE, create it
                if (objNodinfo == null)
                {
                    // An inspection is created for a node that has none, so the dialog always
                    // receives a NODINSP.
                    objNodinfo = (NODINSP)m_WCProject.NewObject(typeof(NODINSP), objNode, false);
                }

                ManholeEntryDialog frm = new ManholeEntryDialog();
                frm.StartPosition = FormStartPosition.CenterParent;
                // The size comes from the main form's client area minus 60 px in each direction.
                frm.Size = new System.Drawing.Size(Super.TheMainForm.ClientSize.Width - 60, Super.TheMainForm.ClientSize.Height - 60);
                frm.EditNode(objNode, objNodinfo, this.m_Template);
                frm.ShowDialog();
            }
            else
            {
                // m_ListOnly blocks only the generic editor. The observation and manhole paths
                // above ignore it.
                if (m_ListOnly)
                    return;

                ShowEdit();
            }
        }

        /// <summary>
        /// With no current object, nothing is cut and the function state is not refreshed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExecuteCut()
        {
            if (this.CurrentObject == null)
                return;

            ClipboardLikeObject cbCut = ClipboardLikeObject.CreateCutObject(this.CurrentObject);
            // The owning project is stored under the WCProject type key together with the
            // clipboard entry.
            cbCut.References.Add(typeof(WCProject), m_WCProject);
            // The description reads like "[full type name]; object text; in [project key]".
            cbCut.Information = string.Format("[{0}]; {1}; in [{2}]", this.CurrentObject.GetType().ToString(), this.CurrentObject.ToString(), m_WCProject.ThisProject.PRJ_Key);

            // The function state is refreshed once the clipboard has changed.
            UpdateFunctionState();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExecuteCopy()
        {
            if (this.CurrentObject == null)
                return;

            // Works like ExecuteCut, but the entry is created with CreateCopyObject.
            ClipboardLikeObject cbCopy = ClipboardLikeObject.CreateCopyObject(this.CurrentObject);
            cbCopy.References.Add(typeof(WCProject), m_WCProject);
            cbCopy.Information = string.Format("[{0}]; {1}; in [{2}]", this.CurrentObject.GetType().ToString(), this.CurrentObject.ToString(), m_WCProject.ThisProject.PRJ_Key);

            UpdateFunctionState();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExecutePaste()
        {
            // Nothing is pasted when the clipboard is empty; without a FunctionCall handler the first entry
            // stays on the clipboard and only the function state is refreshed.
            if (ClipboardLikeObject.Objects.Count < 1)
                return;

            // The paste is described as a call to m_FunctionPaste on an existing record, not a new
            // one.
            if (OnFunctionCall != null)
            {
                Functions.FunctionCallEventArgs fcea = new Functions.FunctionCallEventArgs();
                fcea.IsNewRecord = false;
                fcea.Record = ClipboardLikeObject.Objects[0];
                fcea.Function = m_FunctionPaste;

                // The entry is taken off the clipboard before the handler runs, so the handler
                // receives it through fcea.Record only.
                ClipboardLikeObject.Objects.Remove(ClipboardLikeObject.Objects[0]);

                OnFunctionCall(this, fcea);
            }

            // This refresh also runs when no handler is attached.
            UpdateFunctionState();
        }

        #endregion methods
    }
}
