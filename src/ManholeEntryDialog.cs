/*
 * A Windows Forms dialog that edits one manhole record (NODE), one inspection (NODINSP) and eight
 * part records (NODPART) through ten GridContainer editors spread over two tabs. After
 * construction the caller calls EditNode. It applies a template to every grid, sizes the
 * top-docked grids, binds the node and the inspection, and loads or creates one part per part type
 * before binding each to its grid. OK validates in one of three ways, then saves all ten grids in
 * a fixed order and closes. Cancel or Escape closes without saving. A Template_Select message
 * stores the chosen template key on the inspection and arms a short timer whose tick reapplies
 * that template to every grid.
 */
#region ***** Using ******************************************************************************

using System;
using System.ComponentModel;
using System.Data;
using System.Data.Objects.DataClasses;
using System.Windows.Forms;
using System.Linq;

using Infragistics.Win.UltraWinGrid;

using TORLATIX;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Master;
using TORLATIX.WinCan.WinFormsControls;
using TORLATIX.Core.UI;
using TORLATIX.WinCan.Database;

#endregion

namespace TORLATIX.App.WinCan.VX
{
  public class ManholeEntryDialog : Form
  {
    #region ***** Fields ********************************************************************

    /// <summary>
    /// Captured from the current project at construction and handed to every grid through
    /// SetWCProject.
    /// </summary>
    WCProject m_WCProject;

    /// <summary>
    /// Editor for the manhole record; it fills the left panel of the first tab.
    /// </summary>
    GridContainer m_GridNODE = null;
    /// <summary>
    /// Editor for the inspection record; EditNode binds m_EditNODINSP to it, and Template_Select
    /// rebinds it after changing the template key.
    /// </summary>
    GridContainer m_GridNODINSP = null;

    /// <summary>
    /// Part editors. Grid 1 shows COV, 2 BEN, 3 CHA, 4 CHN, 5 ACC, 6 SHA, 7 TAP and 8 TOP, so the
    /// numbering does not follow the order of the part fields below.
    /// </summary>
    GridContainer m_GridNODPART1 = null;
    GridContainer m_GridNODPART2 = null;
    GridContainer m_GridNODPART3 = null;
    GridContainer m_GridNODPART4 = null;
    GridContainer m_GridNODPART5 = null;
    GridContainer m_GridNODPART6 = null;
    GridContainer m_GridNODPART7 = null;
    GridContainer m_GridNODPART8 = null;

    /// <summary>
    /// Set by EditNode; the timer tick applies a freshly looked-up template to the grids without
    /// changing this field.
    /// </summary>
    SYSTPL m_Template = null;

    /// <summary>
    /// Node and inspection being edited. Both stay null until EditNode runs, and the message
    /// handler and EditNode dereference them.
    /// </summary>
    NODE m_EditNODE = null;
    NODINSP m_EditNODINSP = null;
    /// <summary>
    /// One part per part type. Each is either loaded through the node's matching
    /// V_OBJ_NODPART_*_REF key or created new with its NOP_Type set.
    /// </summary>
    NODPART m_NODPART_ACC = null;
    NODPART m_NODPART_BEN = null;
    NODPART m_NODPART_CHA = null;
    NODPART m_NODPART_CHN = null;
    NODPART m_NODPART_COV = null;
    NODPART m_NODPART_SHA = null;
    NODPART m_NODPART_TAP = null;
    NODPART m_NODPART_TOP = null;

    /// <summary>
    /// Makes Dispose run its body once; later calls do nothing.
    /// </summary>
    bool IsDisposed_ManholeEntryDialog;

    /// <summary>
    /// Non-null only from a Template_Select message until that timer's first tick or until Dispose.
    /// </summary>
    System.Windows.Forms.Timer m_TimerTemplateSelect;

    #endregion

    #region ***** Constructors and destructors ******************************************************

    public ManholeEntryDialog()
    {
      // The project is read once here. Every grid created later uses this instance, even if the
      // current project changes while the dialog is open.
      m_WCProject = WCProject.CurrentProject;

      m_GridNODE = null;
      m_GridNODINSP = null;

      m_GridNODPART1 = null;
      m_GridNODPART2 = null;
      m_GridNODPART3 = null;
      m_GridNODPART4 = null;
      m_GridNODPART5 = null;
      m_GridNODPART6 = null;
      m_GridNODPART7 = null;
      m_GridNODPART8 = null;

      m_Template = null;

      m_EditNODE = null;
      m_EditNODINSP = null;
      m_NODPART_ACC = null;
      m_NODPART_BEN = null;
      m_NODPART_CHA = null;
      m_NODPART_CHN = null;
      m_NODPART_COV = null;
      m_NODPART_SHA = null;
      m_NODPART_TAP = null;
      m_NODPART_TOP = null;

      m_TimerTemplateSelect = null;

      // Cleared before InitializeComponent so Dispose sees null if component creation fails before
      // assigning it.
      components = null;

      // Builds the controls and the grids now, so EditNode can be called right after construction.
      Initialize();
    }

    #endregion

    #region ***** Initialization ******************************************************************

    private void Initialize()
    {
      InitializeComponent();

      // The language, grid and handler setup runs only at run time; in the designer only the
      // designer layout is built.
      if (!this.DesignMode)
      {
        // The designer gives the buttons DialogResult OK and Cancel and disables OK. Resetting
        // these here means a click no longer ends a modal dialog by itself. Closing goes only
        // through the click handlers, so OK can keep the dialog open when validation fails.
        this.cmdOk.Text = "";
        this.cmdCancel.Text = "";
        this.cmdOk.Enabled = true;
        this.cmdCancel.Enabled = true;

        // With no AcceptButton, Enter inside a grid cell does not trigger OK.
        this.AcceptButton = null;
        this.cmdOk.DialogResult = DialogResult.None;
        this.cmdCancel.DialogResult = DialogResult.None;

        InitializeLanguage();
        InitializeGrids();
        InitializeEventHandlers();
      }
    }

    //----------------------------------------------------------------------------------------------

    private void InitializeLanguage()
    {
      // The title is the translated caption followed by the application version in brackets.
      this.Text = TORLATIX.Core.Translation.Txt("TORLATIX.App.WinCan.VX.ManholeEntryDialog", "", "Manhole Entry", new object[0]) + " [" + TORLATIX.WinCan.Common.Application.Version + "]"; 
    }

    //----------------------------------------------------------------------------------------------

    private void InitializeEventHandlers()
    {
      this.cmdOk.Click += new EventHandler(cmdOk_Click);
      this.cmdCancel.Click += new EventHandler(cmdCancel_Click);
      // Messaging.NewMessage is removed again in Dispose, so a disposed dialog no longer receives
      // Template_Select messages.
      Messaging.NewMessage += Messaging_NewMessage;

      // KeyPreview is set in the designer, so this handler sees keys before the focused grid does.
      this.KeyDown += new KeyEventHandler(ManholeEntryDialog_KeyDown);
    }

    //----------------------------------------------------------------------------------------------

    protected override void Dispose(bool disposing)
    {
      // Guarded by the flag so a second Dispose skips both the unhooking and base.Dispose.
      if (!this.IsDisposed_ManholeEntryDialog)
      {
        IsDisposed_ManholeEntryDialog = true;

        if (disposing)
        {
          // Removing a new delegate instance works because delegate equality compares target and
          // method, not the instance.
          this.cmdOk.Click -= new EventHandler(cmdOk_Click);
          this.cmdCancel.Click -= new EventHandler(cmdCancel_Click);
          Messaging.NewMessage -= Messaging_NewMessage;

          this.KeyDown -= new KeyEventHandler(ManholeEntryDialog_KeyDown);

          // Stops and drops a pending template timer so its tick cannot run against a disposed
          // form.
          this.TimerTemplateSelect_Stop_Dispose();

          if (components != null)
          {
            components.Dispose();
          }
        }

        base.Dispose(disposing);
      }
    }

    #endregion

    #region ***** Handlers for ManholeEntryDialog *********************************************

    /// <summary>
    /// Ctrl+1 and Ctrl+2 (digit row or numpad) switch tabs, and plain Escape cancels. Any extra
    /// modifier, such as Ctrl+Shift+1, matches no branch and does nothing.
    /// </summary>
    private void ManholeEntryDialog_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.Control && !e.Alt && !e.Shift && (e.KeyCode == Keys.D1 || e.KeyCode == Keys.NumPad1))
      {
        this.tabControl1.SelectTab(this.tabPage1);
      }
      else if (e.Control && !e.Alt && !e.Shift && (e.KeyCode == Keys.D2 || e.KeyCode == Keys.NumPad2))
      {
        this.tabControl1.SelectTab(this.tabPage2);
      }
      else if (!e.Control && !e.Alt && !e.Shift && e.KeyCode == Keys.Escape)
      {
        // Escape goes through the same handler as the Cancel button, so it closes without saving.
        cmdCancel_Click(this.cmdCancel, new EventArgs());
      }
    }

    #endregion

    #region ***** Handlers for Messages and Timer ********************************************

    /// <summary>
    /// Every message other than Template_Select is ignored. For Template_Select, args[0] must be a
    /// boxed Guid or the casts below throw.
    /// </summary>
    void Messaging_NewMessage(object sender, Messages message, params object[] args)
    {
      if (message == Messages.Template_Select)
      {
        // This depends on EditNode having set m_EditNODINSP; before that this line throws.
        this.m_EditNODINSP.INS_Template_REF = (Guid)args[0];

        // Rebinds the inspection so the grid shows the new template key, then puts the grid back
        // into edit mode.
        this.m_GridNODINSP.SetDataSource(this.m_EditNODINSP);
        this.m_GridNODINSP.GridEdit.PerformAction(UltraGridAction.EnterEditMode);

        // The timer is replaced on every Template_Select, and the earlier one is stopped and
        // disposed first, so only the newest timer's Tag is read.
        this.TimerTemplateSelect_Stop_Dispose();
        m_TimerTemplateSelect = new System.Windows.Forms.Timer();
        // The key travels in Tag because the tick handler has no other way to receive it. Applying
        // the template is deferred by 100 ms to a later pass of the UI message loop, after this
        // handler has returned.
        m_TimerTemplateSelect.Tag = (Guid)args[0];
        m_TimerTemplateSelect.Interval = 100;
        m_TimerTemplateSelect.Tick += new EventHandler(m_TimerTemplateSelect_Tick);
        m_TimerTemplateSelect.Enabled = true;
        m_TimerTemplateSelect.Start();  
      }
    }

    //----------------------------------------------------------------------------------------------

    void m_TimerTemplateSelect_Tick(object sender, EventArgs e)
    {
      // Tag must be read before the stop-and-dispose call below, because that call sets the field
      // to null.
      Guid tplPk = (Guid)m_TimerTemplateSelect.Tag;

      // Disposing on the first tick makes the timer fire once.
      this.TimerTemplateSelect_Stop_Dispose();

      // FirstOrDefault gives null when no SYSTPL row has this key, and that null is then passed to
      // every grid.
      SYSTPL template = TORLATIX.WinCan.WCProject.CurrentProject.SystemDatabase.Entity.SYSTPL.Where(n => n.TPL_PK == tplPk).FirstOrDefault();

      // The same template is applied to all ten grids, as EditNode does. Unlike EditNode, this
      // does not recompute grid heights or rebind data.
      this.m_GridNODE.ChangeTemplate(template, false);
      this.m_GridNODINSP.ChangeTemplate(template, false);
      this.m_GridNODPART1.ChangeTemplate(template, false);
      this.m_GridNODPART2.ChangeTemplate(template, false);
      this.m_GridNODPART3.ChangeTemplate(template, false);
      this.m_GridNODPART4.ChangeTemplate(template, false);
      this.m_GridNODPART5.ChangeTemplate(template, false);
      this.m_GridNODPART6.ChangeTemplate(template, false);
      this.m_GridNODPART7.ChangeTemplate(template, false);
      this.m_GridNODPART8.ChangeTemplate(template, false);
    }

    #endregion

    #region ***** Methods for ManholeEntryDialog ***********************************************

    /// <summary>
    /// Does nothing when no timer exists, and sets the field to null afterwards, so repeated calls
    /// are harmless.
    /// </summary>
    private void TimerTemplateSelect_Stop_Dispose()
    {
      if (m_TimerTemplateSelect != null)
      {
        m_TimerTemplateSelect.Stop();
        m_TimerTemplateSelect.Enabled = false;
        m_TimerTemplateSelect.Tick -= new EventHandler(m_TimerTemplateSelect_Tick);
        m_TimerTemplateSelect.Dispose();
        m_TimerTemplateSelect = null;
      }
    }

    #endregion

    #region ***** Handlers for GridContainer ************************************************

    void cmdCancel_Click(object sender, EventArgs e)
    {
      // Closes without calling ExecuteSave on any grid.
      this.Close();
    }

    //----------------------------------------------------------------------------------------------

    void cmdOk_Click(object sender, EventArgs e)
    {
      // Stays false unless the chosen validation path succeeds. It is only used in the two paths
      // that check fields before saving.
      bool ok = false;

      // When the common config flag Validation_In is true (false if missing), all grids are saved
      // straight away and none of the checks below run.
      if (((BaseConfig)TORLATIX.WinCan.Common.Application.Configuration).GetFirstCommonBool("Validation_In", false))
      {
        m_GridNODE.ExecuteSave(true, true);
        m_GridNODINSP.ExecuteSave(true, true);

        m_GridNODPART1.ExecuteSave(true, true);
        m_GridNODPART2.ExecuteSave(true, true);
        m_GridNODPART3.ExecuteSave(true, true);
        m_GridNODPART4.ExecuteSave(true, true);
        m_GridNODPART5.ExecuteSave(true, true);
        m_GridNODPART6.ExecuteSave(true, true);
        m_GridNODPART7.ExecuteSave(true, true);
        m_GridNODPART8.ExecuteSave(true, true);

        this.Close();
      }
      else
      {
        // Reads INS_Type from the inspection grid's first row and upper-cases it, so "Pipe-In"
        // matches "PIPE-IN". A null or DBNull value becomes an empty string and takes the
        // ValidateEditRecord path.
        string inspectionType = Convert.ToString(this.m_GridNODINSP.GridEdit.Rows[0].Cells["INS_Type"].Value).ToUpper();

        // These six inspection types use the required-field check on the node and inspection rows.
        // Every other type, including an empty one, is validated by the grids themselves.
        if (inspectionType == "ENTRY" || inspectionType == "IN" || inspectionType == "OUT" || inspectionType == "PIPE-ENTRY" || inspectionType == "PIPE-IN" || inspectionType == "PIPE-OUT")
        {
          ok = true;

          // Only empty (null or DBNull) cells are checked, and the key match is a case-insensitive
          // substring. For example, an empty "NOD_Material" cell sets ok to false and stops the
          // loop, while a filled one is skipped. Any longer key that contains one of these names
          // also counts as required.
          foreach (UltraGridCell cell in this.m_GridNODE.GridEdit.Rows[0].Cells)
          {
            if (cell.Value == null || cell.Value == DBNull.Value)
            {
              if (cell.Column.Key.ToUpper().Contains("NOD_Type".ToUpper()))
              {
                ok = false;
                break;
              }

              if (cell.Column.Key.ToUpper().Contains("NOD_Material".ToUpper()))
              {
                ok = false;
                break;
              }

              if (cell.Column.Key.ToUpper().Contains("NOD_Lining".ToUpper()))
              {
                ok = false;
                break;
              }

              if (cell.Column.Key.ToUpper().Contains("NOD_BuildStart".ToUpper()))
              {
                ok = false;
                break;
              }

              if (cell.Column.Key.ToUpper().Contains("NOD_Shape".ToUpper()))
              {
                ok = false;
                break;
              }
            }
          }

          // The inspection row is checked only when the node row passed, so one failure shows one
          // message.
          if (ok)
          {
            // Same rule as for the node row: an empty cell whose key contains INS_ID or
            // INS_Value1, INS_Value2 or INS_Value3, ignoring case, fails the check.
            foreach (UltraGridCell cell in this.m_GridNODINSP.GridEdit.Rows[0].Cells)
            {
              if (cell.Value == null || cell.Value == DBNull.Value)
              {
                if (cell.Column.Key.ToUpper().Contains("INS_ID".ToUpper()))
                {
                  ok = false;
                  break;
                }

                if (cell.Column.Key.ToUpper().Contains("INS_Value1".ToUpper()))
                {
                  ok = false;
                  break;
                }

                if (cell.Column.Key.ToUpper().Contains("INS_Value2".ToUpper()))
                {
                  ok = false;
                  break;
                }

                if (cell.Column.Key.ToUpper().Contains("INS_Value3".ToUpper()))
                {
                  ok = false;
                  break;
                }
              }
            }
          }

          if (!ok)
          {
            // The German message asks the user to fill the important fields marked in orange.
            // Because OK's DialogResult is None, the dialog stays open for correction.
            MessageBox.Show("Bitte wichtige Felder füllen (siehe orange).", TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          }
          else
          {
            // Saves in the fixed order node, inspection, then parts 1 to 8.
            m_GridNODE.ExecuteSave(true, true);
            m_GridNODINSP.ExecuteSave(true, true);

            m_GridNODPART1.ExecuteSave(true, true);
            m_GridNODPART2.ExecuteSave(true, true);
            m_GridNODPART3.ExecuteSave(true, true);
            m_GridNODPART4.ExecuteSave(true, true);
            m_GridNODPART5.ExecuteSave(true, true);
            m_GridNODPART6.ExecuteSave(true, true);
            m_GridNODPART7.ExecuteSave(true, true);
            m_GridNODPART8.ExecuteSave(true, true);

            this.Close();
          }
        }
        else
        {
          // Each grid is validated only if every grid before it passed, so the chain stops at the
          // first failure. In that case ok stays false and the dialog stays open, and this method
          // shows no message of its own.
          if (m_GridNODE.ValidateEditRecord(null, false))
          {
            if (m_GridNODINSP.ValidateEditRecord(null, false))
            {
              if (m_GridNODPART1.ValidateEditRecord(null, false))
              {
                if (m_GridNODPART2.ValidateEditRecord(null, false))
                {
                  if (m_GridNODPART3.ValidateEditRecord(null, false))
                  {
                    if (m_GridNODPART4.ValidateEditRecord(null, false))
                    {
                      if (m_GridNODPART5.ValidateEditRecord(null, false))
                      {
                        if (m_GridNODPART6.ValidateEditRecord(null, false))
                        {
                          if (m_GridNODPART7.ValidateEditRecord(null, false))
                          {
                            if (m_GridNODPART8.ValidateEditRecord(null, false))
                            {
                              ok = true;
                            }
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }

          if (ok)
          {
            // This path passes false as the first ExecuteSave argument, where the other two paths
            // pass true.
            m_GridNODE.ExecuteSave(false, true);
            m_GridNODINSP.ExecuteSave(false, true);

            m_GridNODPART1.ExecuteSave(false, true);
            m_GridNODPART2.ExecuteSave(false, true);
            m_GridNODPART3.ExecuteSave(false, true);
            m_GridNODPART4.ExecuteSave(false, true);
            m_GridNODPART5.ExecuteSave(false, true);
            m_GridNODPART6.ExecuteSave(false, true);
            m_GridNODPART7.ExecuteSave(false, true);
            m_GridNODPART8.ExecuteSave(false, true);

            this.Close();
          }
        }
      }
    }

    #endregion

    #region ***** Methods for GridContainer ************************************************

    /// <summary>
    /// Tab 1 holds the node, inspection and cover grids, each filling its panel. Tab 2 holds the
    /// other seven parts as top-docked grids: BEN, CHA and CHN in the left panel, ACC and SHA in
    /// the middle panel, and TAP and TOP in the right panel.
    /// </summary>
    private void InitializeGrids()
    {
      this.m_GridNODE = AddNewGridContainer(this.splitContainer1Tab1.Panel1, true);
      // Child grids name NODE as their parent type. The part grids share the list view
      // MANHOLE_PART_ALL and differ only in their edit view.
      this.m_GridNODE.SetDataSourceType(typeof(NODE), "NODE", null, false);
      this.m_GridNODE.ProgViewEditName = "NODE_02";
      this.m_GridNODE.ProgViewListName = "NODE_01";

      this.m_GridNODINSP = AddNewGridContainer(this.splitContainer2Tab1.Panel1, true);
      this.m_GridNODINSP.SetDataSourceType(typeof(NODINSP), "NODINSP", typeof(NODE), false);
      this.m_GridNODINSP.ProgViewEditName = "MANHOLE_INSPECTION";
      this.m_GridNODINSP.ProgViewListName = "MANHOLE_INSPECTION";

      this.m_GridNODPART1 = AddNewGridContainer(this.splitContainer2Tab1.Panel2, true);
      this.m_GridNODPART1.SetDataSourceType(typeof(NODPART), "NODPART", typeof(NODE), false);
      this.m_GridNODPART1.ProgViewEditName = "MANHOLE_PART_COV";
      this.m_GridNODPART1.ProgViewListName = "MANHOLE_PART_ALL";

      this.m_GridNODPART2 = AddNewGridContainer(this.splitContainer1Tab2.Panel1);
      this.m_GridNODPART2.SetDataSourceType(typeof(NODPART), "NODPART", typeof(NODE), false);
      this.m_GridNODPART2.ProgViewEditName = "MANHOLE_PART_BEN";
      this.m_GridNODPART2.ProgViewListName = "MANHOLE_PART_ALL";

      this.m_GridNODPART3 = AddNewGridContainer(this.splitContainer1Tab2.Panel1);
      this.m_GridNODPART3.SetDataSourceType(typeof(NODPART), "NODPART", typeof(NODE), false);
      this.m_GridNODPART3.ProgViewEditName = "MANHOLE_PART_CHA";
      this.m_GridNODPART3.ProgViewListName = "MANHOLE_PART_ALL";

      this.m_GridNODPART4 = AddNewGridContainer(this.splitContainer1Tab2.Panel1);
      this.m_GridNODPART4.SetDataSourceType(typeof(NODPART), "NODPART", typeof(NODE), false);
      this.m_GridNODPART4.ProgViewEditName = "MANHOLE_PART_CHN";
      this.m_GridNODPART4.ProgViewListName = "MANHOLE_PART_ALL";

      this.m_GridNODPART5 = AddNewGridContainer(this.splitContainer2Tab2.Panel1);
      this.m_GridNODPART5.SetDataSourceType(typeof(NODPART), "NODPART", typeof(NODE), false);
      this.m_GridNODPART5.ProgViewEditName = "MANHOLE_PART_ACC";
      this.m_GridNODPART5.ProgViewListName = "MANHOLE_PART_ALL";

      this.m_GridNODPART6 = AddNewGridContainer(this.splitContainer2Tab2.Panel1);
      this.m_GridNODPART6.SetDataSourceType(typeof(NODPART), "NODPART", typeof(NODE), false);
      this.m_GridNODPART6.ProgViewEditName = "MANHOLE_PART_SHA";
      this.m_GridNODPART6.ProgViewListName = "MANHOLE_PART_ALL";

      this.m_GridNODPART7 = AddNewGridContainer(this.splitContainer2Tab2.Panel2);
      this.m_GridNODPART7.SetDataSourceType(typeof(NODPART), "NODPART", typeof(NODE), false);
      this.m_GridNODPART7.ProgViewEditName = "MANHOLE_PART_TAP";
      this.m_GridNODPART7.ProgViewListName = "MANHOLE_PART_ALL";

      this.m_GridNODPART8 = AddNewGridContainer(this.splitContainer2Tab2.Panel2);
      this.m_GridNODPART8.SetDataSourceType(typeof(NODPART), "NODPART", typeof(NODE), false);
      this.m_GridNODPART8.ProgViewEditName = "MANHOLE_PART_TOP";
      this.m_GridNODPART8.ProgViewListName = "MANHOLE_PART_ALL";

      // Links the ten grids into a ring through NextGridContainer, from the node through the
      // inspection and parts 1 to 8, and back to the node.
      this.m_GridNODE.NextGridContainer = m_GridNODINSP;
      this.m_GridNODINSP.NextGridContainer = m_GridNODPART1;
      this.m_GridNODPART1.NextGridContainer = m_GridNODPART2;
      this.m_GridNODPART2.NextGridContainer = m_GridNODPART3;
      this.m_GridNODPART3.NextGridContainer = m_GridNODPART4;
      this.m_GridNODPART4.NextGridContainer = m_GridNODPART5;
      this.m_GridNODPART5.NextGridContainer = m_GridNODPART6;
      this.m_GridNODPART6.NextGridContainer = m_GridNODPART7;
      this.m_GridNODPART7.NextGridContainer = m_GridNODPART8;
      this.m_GridNODPART8.NextGridContainer = m_GridNODE;
    }

    //----------------------------------------------------------------------------------------------

    private GridContainer AddNewGridContainer(Control intoContainer, bool dockStyleFill = false)
    {
      // Every grid is created edit-only, with its vertical scrollbar hidden.
      GridContainer grid = new GridContainer();

      grid.VerticalScroll.Visible = false;
      grid.EditOnly = true;
      grid.ListOnly = false;

      intoContainer.Controls.Add(grid);
      // Index 0 puts each new grid at the front of the z-order. WinForms docks from the back of
      // the collection, so top-docked grids stack from top to bottom in the order they were added.
      intoContainer.Controls.SetChildIndex(grid, 0);

      if (dockStyleFill)
      {
        grid.Dock = DockStyle.Fill;
      }
      else
      {
        // The height of 200 is only a starting value; EditNode replaces it with
        // CalculateEditControlHeight.
        grid.Dock = DockStyle.Top;
        grid.Height = 200;
      }
      grid.Visible = true;

      grid.SetWCProject(this.m_WCProject);

      // Every grid shares the same handler set, so each handler receives events from all ten
      // grids.
      grid.BeforeRecordChange += new GridContainer.RecordChangeHandler(Grid_BeforeRecordChange);
      grid.AfterRecordChange += new GridContainer.RecordChangeHandler(Grid_AfterRecordChange);
      grid.FunctionCall += new GridContainer.FunctionCallHandler(Grid_FunctionCall);
      grid.SwitchToEdit += new GridContainer.RecordChangeHandler(Grid_SwitchToEdit);
      grid.SwitchToList += new GridContainer.RecordChangeHandler(Grid_SwitchToList);

      grid.DoubleClickCell += new DoubleClickCellEventHandler(Grid_DoubleClickCell);
      grid.RequestRefreshData += new GridContainer.RequestRefreshDataHandler(Grid_RequestRefreshData);

      return grid;
    }

    //----------------------------------------------------------------------------------------------

    private void Grid_BeforeRecordChange(object record, out bool cancelBeforeRowChange)
    {
      // This handler never cancels a record change. It only shows the wait cursor when the record
      // is one of the six manhole entity types listed.
      cancelBeforeRowChange = false;

      // A null record would throw here.
      Type recordType = record.GetType();

      if (recordType.Equals(typeof(NODE)))
      {
        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
      }
      else if (recordType.Equals(typeof(NODBLDG)))
      {
        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
      }
      else if (recordType.Equals(typeof(NODPART)))
      {
        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
      }
      else if (recordType.Equals(typeof(NODENTRY)))
      {
        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
      }
      else if (recordType.Equals(typeof(NODINSP)))
      {
        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
      }
      else if (recordType.Equals(typeof(NODOBS)))
      {
        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
      }
    }

    //----------------------------------------------------------------------------------------------

    private void Grid_AfterRecordChange(object record, out bool cancelBeforeRowChange)
    {
      // The after-change, switch-to-list and switch-to-edit handlers likewise always let the
      // change go ahead.
      cancelBeforeRowChange = false;
    }

    //----------------------------------------------------------------------------------------------

    private void Grid_SwitchToList(object record, out bool cancelBeforeRowChange)
    {
      cancelBeforeRowChange = false;
    }

    //----------------------------------------------------------------------------------------------

    private void Grid_SwitchToEdit(object record, out bool cancelBeforeRowChange)
    {
      cancelBeforeRowChange = false;
    }

    //----------------------------------------------------------------------------------------------

    private void Grid_FunctionCall(object sender, Functions.FunctionCallEventArgs e)
    {
    }

    //----------------------------------------------------------------------------------------------

    private void Grid_DoubleClickCell(object sender, DoubleClickCellEventArgs e)
    {
    }

    //----------------------------------------------------------------------------------------------

    private EntityObject[] Grid_RequestRefreshData(GridContainer container, Type type)
    {
      return QueryDataForGrid(container);
    }

    //----------------------------------------------------------------------------------------------

    EntityObject[] QueryDataForGrid(GridContainer container)
    {
      EntityObject[] retVal = null;

      return retVal;
    }


    #endregion

    #region ***** Edit NODE ********************************************************************

    /// <summary>
    /// The node must not be null, since its reference keys are read below. The steps run in this
    /// order: apply the template with layout suspended, size the grids, resume and refresh, bind
    /// the node and inspection, resolve the parts, then bind the parts.
    /// </summary>
    public void EditNode(NODE node, NODINSP nodInsp, SYSTPL template)
    {
      m_Template = template;
      m_EditNODE = node;
      m_EditNODINSP = nodInsp;

      this.SuspendLayout();

      // Templates are applied before the heights are calculated, so CalculateEditControlHeight
      // measures the layout that the template produces.
      this.m_GridNODE.ChangeTemplate(template, false);
      this.m_GridNODINSP.ChangeTemplate(template, false);

      this.m_GridNODPART1.ChangeTemplate(template, false);
      this.m_GridNODPART2.ChangeTemplate(template, false);
      this.m_GridNODPART3.ChangeTemplate(template, false);
      this.m_GridNODPART4.ChangeTemplate(template, false);
      this.m_GridNODPART5.ChangeTemplate(template, false);
      this.m_GridNODPART6.ChangeTemplate(template, false);
      this.m_GridNODPART7.ChangeTemplate(template, false);
      this.m_GridNODPART8.ChangeTemplate(template, false);

      // Only top-docked grids take a calculated height. With the docking set in InitializeGrids,
      // the node, inspection and part-1 grids are Fill, so their branches below change nothing.
      if (this.m_GridNODPART8.Dock != DockStyle.Fill)
      {
        this.m_GridNODPART8.Height = this.m_GridNODPART8.CalculateEditControlHeight();
      }
      if (this.m_GridNODPART7.Dock != DockStyle.Fill)
      {
        this.m_GridNODPART7.Height = this.m_GridNODPART7.CalculateEditControlHeight();
      }
      if (this.m_GridNODPART6.Dock != DockStyle.Fill)
      {
        this.m_GridNODPART6.Height = this.m_GridNODPART6.CalculateEditControlHeight();
      }
      if (this.m_GridNODPART5.Dock != DockStyle.Fill)
      {
        this.m_GridNODPART5.Height = this.m_GridNODPART5.CalculateEditControlHeight();
      }
      if (this.m_GridNODPART4.Dock != DockStyle.Fill)
      {
        this.m_GridNODPART4.Height = this.m_GridNODPART4.CalculateEditControlHeight();
      }
      if (this.m_GridNODPART3.Dock != DockStyle.Fill)
      {
        this.m_GridNODPART3.Height = this.m_GridNODPART3.CalculateEditControlHeight();
      }
      if (this.m_GridNODPART2.Dock != DockStyle.Fill)
      {
        this.m_GridNODPART2.Height = this.m_GridNODPART2.CalculateEditControlHeight();
      }
      if (this.m_GridNODPART1.Dock != DockStyle.Fill)
      {
        this.m_GridNODPART1.Height = this.m_GridNODPART1.CalculateEditControlHeight();
      }


      if (this.m_GridNODINSP.Dock != DockStyle.Fill)
      {
        this.m_GridNODINSP.Height = this.m_GridNODINSP.CalculateEditControlHeight();
      }

      if (this.m_GridNODE.Dock != DockStyle.Fill)
      {
        // The node grid would be 40 pixels shorter than its calculated height if it were ever
        // docked to the top.
        this.m_GridNODE.Height = this.m_GridNODE.CalculateEditControlHeight() - 40;
      }

      this.ResumeLayout();
      this.Refresh();

      // The node and inspection are bound after ResumeLayout and Refresh, so the grids are already
      // sized when they receive their data.
      this.m_GridNODE.SetDataSource(m_EditNODE);
      this.m_GridNODINSP.SetDataSource(m_EditNODINSP);

      // Each part whose reference key is set is looked up by primary key in the user database. If
      // no row matches, FirstOrDefault leaves the field null, and a new part is created below.
      if (m_EditNODE.V_OBJ_NODPART_ACC_REF != null)
      {
        m_NODPART_ACC = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Entity.NODPART.Where(n => n.NOP_PK == (Guid?)m_EditNODE.V_OBJ_NODPART_ACC_REF).FirstOrDefault();
      }

      if (m_EditNODE.V_OBJ_NODPART_BEN_REF != null)
      {
        m_NODPART_BEN = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Entity.NODPART.Where(n => n.NOP_PK == (Guid?)m_EditNODE.V_OBJ_NODPART_BEN_REF).FirstOrDefault();
      }

      if (m_EditNODE.V_OBJ_NODPART_CHA_REF != null)
      {
        m_NODPART_CHA = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Entity.NODPART.Where(n => n.NOP_PK == (Guid?)m_EditNODE.V_OBJ_NODPART_CHA_REF).FirstOrDefault();
      }

      if (m_EditNODE.V_OBJ_NODPART_CHN_REF != null)
      {
        m_NODPART_CHN = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Entity.NODPART.Where(n => n.NOP_PK == (Guid?)m_EditNODE.V_OBJ_NODPART_CHN_REF).FirstOrDefault();
      }

      if (m_EditNODE.V_OBJ_NODPART_COV_REF != null)
      {
        m_NODPART_COV = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Entity.NODPART.Where(n => n.NOP_PK == (Guid?)m_EditNODE.V_OBJ_NODPART_COV_REF).FirstOrDefault();
      }

      if (m_EditNODE.V_OBJ_NODPART_SHA_REF != null)
      {
        m_NODPART_SHA = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Entity.NODPART.Where(n => n.NOP_PK == (Guid?)m_EditNODE.V_OBJ_NODPART_SHA_REF).FirstOrDefault();
      }

      if (m_EditNODE.V_OBJ_NODPART_TAP_REF != null)
      {
        m_NODPART_TAP = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Entity.NODPART.Where(n => n.NOP_PK == (Guid?)m_EditNODE.V_OBJ_NODPART_TAP_REF).FirstOrDefault();
      }

      if (m_EditNODE.V_OBJ_NODPART_TOP_REF != null)
      {
        m_NODPART_TOP = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Entity.NODPART.Where(n => n.NOP_PK == (Guid?)m_EditNODE.V_OBJ_NODPART_TOP_REF).FirstOrDefault();
      }

      // The part fields are not cleared at the start of this method. On a second call, a part
      // whose reference is null keeps the object from the previous call instead of getting a new
      // one.
      if (m_NODPART_ACC == null)
      {
        // Each new part is created with m_EditNODE as its parent and tagged with its type string.
        // The TAP field gets "STEPS", while the others use the name of their own part.
        m_NODPART_ACC = (NODPART)TORLATIX.WinCan.WCProject.CurrentProject.NewObject(typeof(NODPART), m_EditNODE, false);
        m_NODPART_ACC.NOP_Type = "ACCESS";
      }

      if (m_NODPART_BEN == null)
      {
        m_NODPART_BEN = (NODPART)TORLATIX.WinCan.WCProject.CurrentProject.NewObject(typeof(NODPART), m_EditNODE, false);
        m_NODPART_BEN.NOP_Type = "BENCH";
      }

      if (m_NODPART_CHA == null)
      {
        m_NODPART_CHA = (NODPART)TORLATIX.WinCan.WCProject.CurrentProject.NewObject(typeof(NODPART), m_EditNODE, false);
        m_NODPART_CHA.NOP_Type = "CHANNEL";
      }

      if (m_NODPART_CHN == null)
      {
        m_NODPART_CHN = (NODPART)TORLATIX.WinCan.WCProject.CurrentProject.NewObject(typeof(NODPART), m_EditNODE, false);
        m_NODPART_CHN.NOP_Type = "CHIMNEY";
      }

      if (m_NODPART_COV == null)
      {
        m_NODPART_COV = (NODPART)TORLATIX.WinCan.WCProject.CurrentProject.NewObject(typeof(NODPART), m_EditNODE, false);
        m_NODPART_COV.NOP_Type = "COVER";
      }

      if (m_NODPART_SHA == null)
      {
        m_NODPART_SHA = (NODPART)TORLATIX.WinCan.WCProject.CurrentProject.NewObject(typeof(NODPART), m_EditNODE, false);
        m_NODPART_SHA.NOP_Type = "SHAFT";
      }

      if (m_NODPART_TAP == null)
      {
        m_NODPART_TAP = (NODPART)TORLATIX.WinCan.WCProject.CurrentProject.NewObject(typeof(NODPART), m_EditNODE, false);
        m_NODPART_TAP.NOP_Type = "STEPS";
      }

      if (m_NODPART_TOP == null)
      {
        m_NODPART_TOP = (NODPART)TORLATIX.WinCan.WCProject.CurrentProject.NewObject(typeof(NODPART), m_EditNODE, false);
        m_NODPART_TOP.NOP_Type = "TOP";
      }

      // Binds the parts in the same order as the edit views chosen in InitializeGrids; for
      // example, grid 1 uses the MANHOLE_PART_COV view and receives the COVER part.
      m_GridNODPART1.SetDataSource(m_NODPART_COV);
      m_GridNODPART2.SetDataSource(m_NODPART_BEN);
      m_GridNODPART3.SetDataSource(m_NODPART_CHA);
      m_GridNODPART4.SetDataSource(m_NODPART_CHN);

      m_GridNODPART5.SetDataSource(m_NODPART_ACC);
      m_GridNODPART6.SetDataSource(m_NODPART_SHA);
      m_GridNODPART7.SetDataSource(m_NODPART_TAP);
      m_GridNODPART8.SetDataSource(m_NODPART_TOP);
    }

    #endregion

    #region ***** Windows Form Designer generated code ****************************************

    /// <summary>
    /// Disposed in Dispose only when it is not null.
    /// </summary>
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Horizontal split: the upper panel holds the tabs, and the fixed lower panel holds the OK and
    /// Cancel buttons.
    /// </summary>
    private System.Windows.Forms.SplitContainer splitMain;
    private System.Windows.Forms.Panel panel1;
    private TORLATIX.Core.UI.ButtonCancel cmdCancel;
    private TORLATIX.Core.UI.ButtonOK cmdOk;
    private System.Windows.Forms.TabControl tabControl1;
    private System.Windows.Forms.TabPage tabPage1;
    private System.Windows.Forms.SplitContainer splitContainer1Tab1;
    private System.Windows.Forms.SplitContainer splitContainer2Tab1;
    private System.Windows.Forms.TabPage tabPage2;
    private System.Windows.Forms.SplitContainer splitContainer1Tab2;
    private System.Windows.Forms.SplitContainer splitContainer2Tab2;

    /// <summary>
    /// Designer layout. It gives OK and Cancel the DialogResults OK and Cancel and starts OK
    /// disabled; Initialize resets all of this afterwards. It also sets KeyPreview, which the
    /// keyboard shortcuts rely on.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManholeEntryDialog));
      this.splitMain = new System.Windows.Forms.SplitContainer();
      this.panel1 = new System.Windows.Forms.Panel();
      this.cmdCancel = new TORLATIX.Core.UI.ButtonCancel();
      this.cmdOk = new TORLATIX.Core.UI.ButtonOK();
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.tabPage1 = new System.Windows.Forms.TabPage();
      this.tabPage2 = new System.Windows.Forms.TabPage();
      this.splitContainer1Tab1 = new System.Windows.Forms.SplitContainer();
      this.splitContainer2Tab1 = new System.Windows.Forms.SplitContainer();
      this.splitContainer1Tab2 = new System.Windows.Forms.SplitContainer();
      this.splitContainer2Tab2 = new System.Windows.Forms.SplitContainer();
      ((System.ComponentModel.ISupportInitialize)(this.splitMain)).BeginInit();
      this.splitMain.Panel1.SuspendLayout();
      this.splitMain.Panel2.SuspendLayout();
      this.splitMain.SuspendLayout();
      this.panel1.SuspendLayout();
      this.tabControl1.SuspendLayout();
      this.tabPage1.SuspendLayout();
      this.tabPage2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer1Tab1)).BeginInit();
      this.splitContainer1Tab1.Panel2.SuspendLayout();
      this.splitContainer1Tab1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer2Tab1)).BeginInit();
      this.splitContainer2Tab1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer1Tab2)).BeginInit();
      this.splitContainer1Tab2.Panel2.SuspendLayout();
      this.splitContainer1Tab2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer2Tab2)).BeginInit();
      this.splitContainer2Tab2.SuspendLayout();
      this.SuspendLayout();
      // 
      // splitMain
      // 
      this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
      this.splitMain.IsSplitterFixed = true;
      this.splitMain.Location = new System.Drawing.Point(0, 0);
      this.splitMain.Name = "splitMain";
      this.splitMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
      this.splitMain.Panel1.Controls.Add(this.tabControl1);
      this.splitMain.Panel1.Padding = new System.Windows.Forms.Padding(6);
      this.splitMain.Panel2.Controls.Add(this.panel1);
      this.splitMain.Size = new System.Drawing.Size(977, 619);
      this.splitMain.SplitterDistance = 559;
      this.splitMain.TabIndex = 0;
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.cmdCancel);
      this.panel1.Controls.Add(this.cmdOk);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
      this.panel1.Location = new System.Drawing.Point(793, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(184, 56);
      this.panel1.TabIndex = 8;
      // 
      // cmdCancel
      // 
      this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cmdCancel.Image = ((System.Drawing.Image)(resources.GetObject("cmdCancel.Image")));
      this.cmdCancel.Location = new System.Drawing.Point(98, 10);
      this.cmdCancel.Margin = new System.Windows.Forms.Padding(2);
      this.cmdCancel.Name = "cmdCancel";
      this.cmdCancel.Size = new System.Drawing.Size(78, 36);
      this.cmdCancel.TabIndex = 9;
      this.cmdCancel.Text = "";
      this.cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.cmdCancel.UseVisualStyleBackColor = true;
      // 
      // cmdOk
      // 
      this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.cmdOk.Enabled = false;
      this.cmdOk.Image = ((System.Drawing.Image)(resources.GetObject("cmdOk.Image")));
      this.cmdOk.Location = new System.Drawing.Point(20, 10);
      this.cmdOk.Margin = new System.Windows.Forms.Padding(2);
      this.cmdOk.Name = "cmdOk";
      this.cmdOk.Size = new System.Drawing.Size(75, 36);
      this.cmdOk.TabIndex = 8;
      this.cmdOk.Text = "";
      this.cmdOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.cmdOk.UseVisualStyleBackColor = true;
      // 
      // tabControl1
      // 
      this.tabControl1.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
      this.tabControl1.Controls.Add(this.tabPage1);
      this.tabControl1.Controls.Add(this.tabPage2);
      this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabControl1.Location = new System.Drawing.Point(6, 6);
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      this.tabControl1.Size = new System.Drawing.Size(965, 547);
      this.tabControl1.TabIndex = 0;
      // 
      // tabPage1
      // 
      this.tabPage1.Controls.Add(this.splitContainer1Tab1);
      this.tabPage1.Location = new System.Drawing.Point(4, 25);
      this.tabPage1.Name = "tabPage1";
      this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage1.Size = new System.Drawing.Size(957, 518);
      this.tabPage1.TabIndex = 0;
      this.tabPage1.Text = "";
      // 
      // tabPage2
      // 
      this.tabPage2.Controls.Add(this.splitContainer1Tab2);
      this.tabPage2.Location = new System.Drawing.Point(4, 25);
      this.tabPage2.Name = "tabPage2";
      this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage2.Size = new System.Drawing.Size(957, 518);
      this.tabPage2.TabIndex = 1;
      this.tabPage2.Text = "";
      // 
      // splitContainer1Tab1
      // 
      this.splitContainer1Tab1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainer1Tab1.Location = new System.Drawing.Point(3, 3);
      this.splitContainer1Tab1.Name = "splitContainer1Tab1";
      this.splitContainer1Tab1.Panel2.Controls.Add(this.splitContainer2Tab1);
      this.splitContainer1Tab1.Size = new System.Drawing.Size(951, 512);
      this.splitContainer1Tab1.SplitterDistance = 269;
      this.splitContainer1Tab1.TabIndex = 0;
      // 
      // splitContainer2Tab1
      // 
      this.splitContainer2Tab1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainer2Tab1.Location = new System.Drawing.Point(0, 0);
      this.splitContainer2Tab1.Name = "splitContainer2Tab1";
      this.splitContainer2Tab1.Size = new System.Drawing.Size(678, 512);
      this.splitContainer2Tab1.SplitterDistance = 328;
      this.splitContainer2Tab1.TabIndex = 0;
      // 
      // splitContainer1Tab2
      // 
      this.splitContainer1Tab2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainer1Tab2.Location = new System.Drawing.Point(3, 3);
      this.splitContainer1Tab2.Name = "splitContainer1Tab2";
      this.splitContainer1Tab2.Panel2.Controls.Add(this.splitContainer2Tab2);
      this.splitContainer1Tab2.Size = new System.Drawing.Size(951, 512);
      this.splitContainer1Tab2.SplitterDistance = 285;
      this.splitContainer1Tab2.TabIndex = 0;
      // 
      // splitContainer2Tab2
      // 
      this.splitContainer2Tab2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainer2Tab2.Location = new System.Drawing.Point(0, 0);
      this.splitContainer2Tab2.Name = "splitContainer2Tab2";
      this.splitContainer2Tab2.Size = new System.Drawing.Size(662, 512);
      this.splitContainer2Tab2.SplitterDistance = 314;
      this.splitContainer2Tab2.TabIndex = 0;
      // 
      // ManholeEntryDialog
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(977, 619);
      this.Controls.Add(this.splitMain);
      this.KeyPreview = true;
      this.Name = "ManholeEntryDialog";
      this.Text = "ManholeEntryDialog";
      this.splitMain.Panel1.ResumeLayout(false);
      this.splitMain.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitMain)).EndInit();
      this.splitMain.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      this.tabControl1.ResumeLayout(false);
      this.tabPage1.ResumeLayout(false);
      this.tabPage2.ResumeLayout(false);
      this.splitContainer1Tab1.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer1Tab1)).EndInit();
      this.splitContainer1Tab1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer2Tab1)).EndInit();
      this.splitContainer2Tab1.ResumeLayout(false);
      this.splitContainer1Tab2.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer1Tab2)).EndInit();
      this.splitContainer1Tab2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer2Tab2)).EndInit();
      this.splitContainer2Tab2.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion
  }
}
