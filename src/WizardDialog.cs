/*
 * Provides a wizard window on top of WizardUI that shows caller-supplied panels as steps and hands
 * the final run to a VXWizardPanels object. Callers use it in order: AddStep for each panel,
 * SetTitles, Prepare to reparent and hide the panels and run Init, then Run to store the wizard
 * and show the dialog modally. Overrides tie the panels to the base step table through each
 * panel's Name, which is matched against m_currentPanel. Expert mode toggles visibility of every
 * nested control whose name starts with "PX-".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using static TORLATIX.WinCan.Common;

namespace TORLATIX.App.WinCan.VX
{
  public class WizardDialog : WizardUI
  {
    /// <summary>
    /// Index is the step count at the time of adding, so the first step is 0.
    /// </summary>
    private class Step
    {
      public Step(Control panel, String title, Int32 index)
      {
        Panel = panel;
        // Anchoring all four sides makes the panel resize with the dialog.
        Panel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        Title = title;
        Index = index;
      }
      public Int32 Index { get; set; }

      public Control Panel { get; set; }
      public String Title { get; set; }
    }

    private List<Step> m_Steps;
    private VXWizardPanels m_Wizard;
    private Object m_owner;
    private Boolean m_ExpertModeActive;
    private IContainer components = null;

    public WizardDialog(Object owner)
    {
      m_Steps = new List<Step>();
      m_Wizard = null;
      m_owner = null;
      m_ExpertModeActive = false;

      Initialize();

      m_owner = owner;
    }

    private void Initialize()
    {
      InitializeComponent();
    }

    protected override void FillStepsTable()
    {
      base.FillStepsTable();

      foreach (Step s in m_Steps)
      {
        // Each panel is registered under its Name, and ShowPanel later finds it by matching that
        // Name against m_currentPanel.
        AddPanel (s.Index, 1, s.Title, s.Panel.Name, true);
      }
    }

    protected override void HideAllPanels()
    {
      base.HideAllPanels();

      foreach (Step s in m_Steps)
      {
        s.Panel.Visible = false;
        s.Panel.Enabled = false;
      }
    }

    protected override void ShowPanel()
    {
      base.ShowPanel();

      // Returns the first panel with that Name; if none matches, only the base handling applies.
      Step s = m_Steps.Where(item => item.Panel.Name.Equals(m_currentPanel)).FirstOrDefault();

      if (s == null)
        return;

      s.Panel.Location = new Point(200, 104);
      s.Panel.Visible = true;
      s.Panel.Enabled = true;
      s.Panel.Focus();

      // m_Wizard is null until Run, so calls made during Prepare skip the state refresh.
      if (m_Wizard != null)
      {
        m_Wizard.UpdateWizardState();
      }
    }

    protected override void SetDefaultTitles()
    {
      base.SetDefaultTitles();
    }

    protected override void expertModeToolStripMenuItem_Click(object sender, EventArgs e)
    {
      base.expertModeToolStripMenuItem_Click(sender, e);

      ToggleExpertMode(m_advanced);
    }

    protected override void btnNext_Click(object sender, EventArgs e)
    {
      // Once the summary panel is loaded, Next does not advance; it re-enables all buttons and
      // clears the panel load permissions.
      if (!m_panSummaryOnLoaded)
        base.btnNext_Click(sender, e);
      else
      {
        SetAllButtonEnable();
        SetAllPanelLoadPermissionToFalse();
      }
    }

    protected override void btnFinish_Click(Object sender, EventArgs e)
    {
      base.btnFinish_Click (sender, e);

      // Locks navigation, every step panel and the menu while Execute runs, so inputs cannot
      // change mid-run.
      DisablePreviousStep();
      DisableNextStep();
      DisableFinish();
      DisableCancelStep();

      foreach (Step s in m_Steps)
      {
        s.Panel.Enabled = false;
      }
      this.MainMenuStrip.Enabled = false;

      // Requires Run to have set m_Wizard.
      VXWizardPanels.WizardExecuteResult res = m_Wizard.Execute();

      // SuccessAndExit closes; Failed restores Cancel and Finish and re-shows the current panel,
      // which re-enables it. Back and Next stay disabled, and any other result leaves the dialog
      // locked.
      if (res == VXWizardPanels.WizardExecuteResult.SuccessAndExit)
      {
        this.Close();
      }
      else if (res == VXWizardPanels.WizardExecuteResult.Failed)
      {
        EnableCancelStep();
        EnableFinish();
        ShowPanel();
      }
    }

    public void AddStep(Control panel, String title)
    {
      // The order of AddStep calls fixes the step order.
      m_Steps.Add(new Step(panel, title, m_Steps.Count));
    }

    public void SetTitles(String title, String subTitle)
    {
      // For example, title "Export" gives "Export - TORLATIX WinCan V " followed by the
      // application version.
      m_mainTitle = String.Format("{0} - TORLATIX WinCan V {1}", title, TORLATIX.WinCan.Common.Application.Version);
      m_wizardTitle = title;
      m_wizardSubtitle = subTitle;
    }

    public void Prepare()
    {
      foreach (Step s in m_Steps)
      {
        // A panel can belong to only one parent, so it is detached before being added to this
        // dialog.
        if (s.Panel.Parent != null)
          s.Panel.Parent.Controls.Remove(s.Panel);

        Controls.Add (s.Panel);
        s.Panel.Visible = false;
        s.Panel.Enabled = false;
      }

      // Starts with "PX-" controls hidden; the ShowPanel call inside runs before m_Wizard exists.
      ToggleExpertMode(false);

      Init();
    }

    public void Run(VXWizardPanels wizard)
    {
      m_Wizard = wizard;

      ShowDialog();
    }

    public void EnableCancelStep()
    {
      btnCancel.Enabled = true;
    }

    public void DisableCancelStep()
    {
      btnCancel.Enabled = false;
    }

    public void EnablePreviousStep()
    {
      btnBack.Enabled = true;
    }

    public void DisablePreviousStep()
    {
      btnBack.Enabled = false;
    }

    public void EnableNextStep()
    {
      btnNext.Enabled = true;
    }

    public void DisableNextStep()
    {
      btnNext.Enabled = false;
    }

    public void EnableFinish()
    {
      btnFinish.Enabled = true;
      // Making Finish the AcceptButton lets Enter trigger it; DisableFinish clears it.
      AcceptButton = btnFinish;
    }

    public void DisableFinish()
    {
      AcceptButton = null;
      btnFinish.Enabled = false;
    }

    public void ToggleExpertMode(Boolean active)
    {
      m_ExpertModeActive = active;

      foreach (Step s in m_Steps)
      {
        ToggleExpertModeRecursive(s.Panel, active);
      }

      ShowPanel();
    }

    private void ToggleExpertModeRecursive(Control ctrl, Boolean active)
    {
      // Only "PX-" controls change visibility, but their descendants are still visited.
      if (ctrl.Name.StartsWith("PX-"))
      {
        ctrl.Visible = active;
      }

      foreach (Control c in ctrl.Controls)
      {
        ToggleExpertModeRecursive(c, active);
      }
    }

    public Boolean ExpertModeActive
    {
      get { return m_ExpertModeActive; }
    }

    public Boolean IsLastStep()
    {
      // m_steps is the base step table, not the m_Steps list; the last row index is Count - 1.
      if (m_step == m_steps.Rows.Count - 1) return true; else return false;
    }

    public void ClearSummaryTable()
    {
      // The summary rows are cleared only when the summary panel is loaded.
      if (m_panSummaryOnLoaded)
        m_summary.Rows.Clear();
    }

    public void AddInfoToSummaryTable(String setting, String value)
    {
      base.AddInfoToSummaryTable(setting, value);
    }

    public void SetPresetName(String name)
    {
      base.SetPresetName(name);
    }

    public String GetPresetName()
    {
      return base.GetPresetName();
    }

    public void SetSavePresetEvent(EventHandler handle)
    {
      base.SetSavePresetEvent(handle);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // WizardDialog
      // 
      this.AutoScaleMode = AutoScaleMode.None;
      this.ClientSize = new Size(994, 667);
      this.Name = "WizardDialog";
      this.Text = "WizardDialog";
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
