/*
 * Keeps a list grid (grdList) and an edit grid (grdEdit) inside one user control and moves the
 * user between them. The project is set first, then SetDataSourceType binds both grids to an
 * entity type, ChangeTemplate loads the column views, and SetDataSource or SetDataSource2 fills
 * the list. ShowEdit loads the current list record into grdEdit, and ShowList returns to the list.
 * The panel layout comes from ContainerGridMode together with the ListOnly and EditOnly flags. The
 * shared fields m_WCProject, m_Template, m_DataType and the prog view fields must be filled before
 * ShowEdit, which does nothing but refresh button states while m_Template is null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TORLATIX.Data;
using TORLATIX.Office;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Master;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTree;
using TORLATIX.WinCan.Database;
using TORLATIX.WinCan.Resources;
using TORLATIX.Net;
using TORLATIX.WinCan.Unfolding;
using TORLATIX.Core.UI;
using TORLATIX.WinCan.DrawGraph;

namespace TORLATIX.App.WinCan.VX
{
  public partial class GridContainer : UserControl
  {
    #region Events

    /// <summary>
    /// When the edit function is inactive in Live mode, the handler gives the cell's Tag a fixed
    /// string and returns before ListDoubleClickCell fires or any edit starts. In every other case
    /// it raises ListDoubleClickCell first and then edits. For SECOBS, LSOBS and NODOBS lists,
    /// editing starts only on one of the three info columns and only in Live mode. Any other data
    /// type edits on a double-click in any cell.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void grdList_DoubleClickCell(object sender, DoubleClickCellEventArgs e)
    {
      if (!FunctionEdit.IsActive)
      {
        if (TORLATIX.Net.Net.VXKeyMode == TORLATIX.Net.Net.LicMode.Live)
        {
          e.Cell.Tag = "420033003200440031003400300041002D00300032";
          return;
        }
      }

      if (ListDoubleClickCell != null) ListDoubleClickCell(sender, e);

      if (m_DataType.Equals(typeof (SECOBS)) || m_DataType.Equals(typeof (LSOBS)) || m_DataType.Equals(typeof (NODOBS)))
      {
        // The keys are compared upper-cased, so a column keyed "Seo_X_SeoInfo" matches as well.
        if (e.Cell.Column.Key.ToUpper().Equals("SEO_X_SEOINFO") || e.Cell.Column.Key.ToUpper().Equals("LSO_X_LOOINFO") || e.Cell.Column.Key.ToUpper().Equals("NDO_X_NODINFO"))
        {
          if (TORLATIX.Net.Net.VXKeyMode == TORLATIX.Net.Net.LicMode.Live) ExecuteEdit();
        }
      }
      else
      {
        ExecuteEdit();
      }
    }

    /// <summary>
    /// The context menu opens only when no cell editor is open, so a right-click inside an editing
    /// cell is left to the grid. grdEdit takes focus before the menu shows.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void grdEdit_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button.Equals(MouseButtons.Right))
      {
        if (GridEdit.ActiveCell == null || !GridEdit.ActiveCell.IsInEditMode)
        {
          grdEdit.Focus();
          contextMenuEdit.Show(grdEdit, e.Location);
        }
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void grdEdit_KeyDown(object sender, KeyEventArgs e)
    {
      // Key mapping runs only in Live mode. UISettings translates the pressed key into one of its
      // registered actions.
      if (TORLATIX.Net.Net.VXKeyMode == TORLATIX.Net.Net.LicMode.Live)
      {
        switch (UISettings.Current.CheckKeyboardEntryMapping(e))
        {
          // An open cell editor is closed and the key consumed, and with no active cell the key is
          // also consumed. An active cell that is not being edited lets the key pass on. In each
          // case the record edit is then cancelled if cmdEditCancel is enabled, so one press can
          // both close the cell and cancel the record.
          case UISettings.RegisteredKeyActions.Cancel:
            if (grdEdit.UltraGrid.ActiveCell != null && grdEdit.UltraGrid.ActiveCell.IsInEditMode)
            {
              grdEdit.UltraGrid.PerformAction(UltraGridAction.ExitEditMode);
              e.Handled = true;
              e.SuppressKeyPress = true;
            }
            else if (grdEdit.UltraGrid.ActiveCell == null)
            {
              e.Handled = true;
              e.SuppressKeyPress = true;
            }
            if (cmdEditCancel.Enabled) cmdEditCancel_Click(cmdEditCancel, new EventArgs());
            break;

          // Save consumes the key even when cmdEditSave is disabled and nothing is saved.
          case UISettings.RegisteredKeyActions.Save:
            if (cmdEditSave.Enabled) cmdEditSave_Click(cmdEditSave, new EventArgs());
            e.Handled = true;
            e.SuppressKeyPress = true;
            break;
        }
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void grdEdit_KeyPress(object sender, KeyPressEventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void grdEdit_AfterCellActivate(object sender, EventArgs e)
    {
    }

    #endregion

    #region Public properties & methods

    /// <summary>
    /// Set the WCProject handle which has been opened earlier
    /// </summary>
    /// <param name="project">Handle to the database-object</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetWCProject(WCProject project)
    {
      // SetDataSourceType, ChangeTemplate and ShowEdit all read this project to initialize data
      // sources and load templates, so it must be set before them.
      m_WCProject = project;
    }

    /// <summary>
    /// Returns the underlying list-grid (normally grdList)
    /// </summary>
    public Infragistics.Win.UltraWinGrid.UltraGrid GridList
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return grdList.UltraGrid; }
    }

    /// <summary>
    /// Returns the underlying editing-grid
    /// </summary>
    public Infragistics.Win.UltraWinGrid.UltraGrid GridEdit
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return grdEdit.UltraGrid; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public EntityObject[] CurrentListObjects()
    {
      // RefreshData falls back on this array when its BeforeRefreshData handler returns null.
      return grdList.CurrentVisibleObjects().ToArray();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public IEnumerable<Guid> CurrentListObjectIds()
    {
      return grdList.CurrentVisibleObjectIds();
    }

    /// <summary>
    /// Retrieve the current object from the list-view
    /// </summary>
    /// <returns>Object which represents the current dataset</returns>
    public object CurrentObject
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return grdList.CurrentObject; }
    }

    /// <summary>
    /// Returns the underlying type from the source (like SYSPROS ..)
    /// </summary>
    public System.Type CurrentDataType
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return m_DataType; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetCurrentRecord(Guid pk, bool dontActivateRow=false)
    {
      // The current DontFireRecordChange value is saved and restored, so a caller that had already
      // suppressed record changes keeps that setting. With dontActivateRow true, moving to pk
      // raises no record change.
      var n = grdList.DontFireRecordChange;
      grdList.DontFireRecordChange = dontActivateRow;
      grdList.CurrentObjectKey = pk;
      grdList.DontFireRecordChange = n;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateCurrentRecord(EntityObject recObject)
    {
    }

    /// <summary>
    /// Always show the list-area, even if the select-option has been called
    /// </summary>
    public bool ListOnly
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return m_ListOnly; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // Setting true clears EditOnly, so the two flags never hold true together. Setting false
        // changes only the flag and leaves the panels as they are.
        if (value == true)
        {
          m_EditOnly = false;
          // ShowList runs before m_ListOnly is assigned, but it reads only EditOnly, which is
          // already false here.
          ShowList();
        }
        m_ListOnly = value;
      }
    }

    /// <summary>
    /// Always show the edit-area, even when the select-option has been called
    /// </summary>
    public bool EditOnly
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return m_EditOnly; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // ShowEdit runs before m_EditOnly is assigned, so it still sees the old value. With no
        // current record ShowEdit falls back to ShowList, and in SwitchListEdit mode ShowList then
        // hides the edit panel unless EditOnly was already true.
        if (value == true)
        {
          m_ListOnly = false;
          if (!DesignMode) ShowEdit();
        }
        m_EditOnly = value;
      }
    }


    public GridContainer.GridMode ContainerGridMode
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return m_GridMode; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // WinForms lays out docked controls from the highest child index down, so the Fill panel
        // needs the lower index to get the space left over by the list. If pnlEdit is at index 1
        // and pnlList at index 0, the swap puts pnlEdit at 0 and pnlList at 1.
        m_GridMode = value;
        var edit_Index = Controls.IndexOf(pnlEdit);
        var list_Index = Controls.IndexOf(pnlList);

        switch (m_GridMode)
        {
          case GridMode.EditAboveList:
            if (edit_Index > list_Index)
            {
              Controls.SetChildIndex(pnlEdit, list_Index);
              Controls.SetChildIndex(pnlList, edit_Index);
            }

            // The list keeps a fixed height of 150 pixels below the edit area, and the edit area
            // fills the rest.
            pnlList.Dock = DockStyle.Bottom;
            pnlList.Height = 150;
            pnlEdit.Dock = DockStyle.Fill;
            break;

          case GridMode.ListAboveEdit:
            if (edit_Index > list_Index)
            {
              Controls.SetChildIndex(pnlEdit, list_Index);
              Controls.SetChildIndex(pnlList, edit_Index);
            }

            pnlList.Dock = DockStyle.Top;
            pnlList.Height = 150;
            pnlEdit.Dock = DockStyle.Fill;
            break;

          // Any other mode hides both panels and docks both as Fill, which leaves ShowList or
          // ShowEdit to make exactly one of them visible.
          default:
            pnlList.Visible = false;
            pnlEdit.Visible = false;
            pnlList.Dock = DockStyle.Fill;
            pnlEdit.Dock = DockStyle.Fill;
            break;
        }
      }
    }

    /// <summary>
    /// Set or retrieve the display color
    /// </summary>
    public Color Color
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return m_Color; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        m_Color = value;
      }
    }

    /// <summary>
    /// Turns on the option to use a wizard
    /// </summary>
    public bool WizardEnabled
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return m_WizardEnabled; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // Setting false does not hide the wizard items again.
        m_WizardEnabled = value;
        if (m_WizardEnabled == true)
        {
          contextMenuList_Wizard.Visible = true;
          cmdListWizard.Visible = true;
        }
      }
    }

    /// <summary>
    /// Sets the ToolBar and the ContextMenu into "Wizard Read only" mode if true.
    /// Default: false
    /// </summary>
    public bool WizardMode
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return m_WizardMode; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        m_WizardMode = value;
        // True hides all seven editing commands in both the context menu and the toolbar, and
        // setting false does not bring them back. Setting WizardEnabled to true afterwards shows
        // the wizard items again, so the order of these two setters matters.
        if (m_WizardMode == true)
        {
          contextMenuList_New.Visible    = false;
          contextMenuList_Wizard.Visible = false;
          contextMenuList_Edit.Visible   = false;
          contextMenuList_Cut.Visible    = false;
          contextMenuList_Copy.Visible   = false;
          contextMenuList_Paste.Visible  = false;
          contextMenuList_Delete.Visible = false;

          cmdListNew.Visible    = false;
          cmdListWizard.Visible = false;
          cmdListEdit.Visible   = false;
          cmdListCut.Visible    = false;
          cmdListCopy.Visible   = false;
          cmdListPaste.Visible  = false;
          cmdListDelete.Visible = false;
        }
      }
    }

    /// <summary>
    /// Name of programm view for the list. If this setting will be changed, some more function calls
    /// have to be executed to rebuilt the grid with the new view.
    /// (Views are stored in the db: (TPL SYSTPL/PRO SYSPROS/PV SYSV))
    /// </summary>
    public string ProgViewListName
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return m_ProgViewListName; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { m_ProgViewListName = value; }
    }

    /// <summary>
    /// Name of programm view for the edit-area. If this setting will be changed, some more function calls
    /// have to be executed to rebuilt the grid with the new view (Views are stored in the db: (TPL SYSTPL/PRO SYSPROS/PV SYSV))
    /// </summary>
    public string ProgViewEditName
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return m_ProgViewEditName; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { m_ProgViewEditName = value; }
    }


    /// <summary>
    /// Change over to the list view of the current data
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowList()
    {
      // Only SwitchListEdit swaps the panels. In the two split modes both panels keep their
      // current visibility.
      if (ContainerGridMode == GridMode.SwitchListEdit)
      {
        if (!EditOnly)
        {
          pnlEdit.Visible = false;
          pnlList.Visible = true;
        }
        grdList.Focus();
      }

      bool doAction = false;
      if (BeforeShowList != null)
      {
        // With no current record, BeforeShowList receives the data type instead of a record.
        object baseObj = grdList.CurrentObject;
        if (grdList.CurrentObject == null) baseObj = m_DataType;
        BeforeShowList(baseObj, out doAction);
      }
      GridList.Refresh();
      UpdateFunctionState();

      //Make the parent closable
      if (Parent != null && Parent.GetType().Equals(typeof (DockableWindow)))
      {
        var d = (DockableWindow) Parent;
        d.Pane.Settings.AllowClose = Super.BoolToInfragistics(true);
      }
    }

    /// <summary>
    /// Change over to the edit-view of the current data-object
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowEdit()
    {
      if (grdList == null || grdList.CurrentObject == null)
      {
        ShowList();
      }
      else ShowEdit(grdList.CurrentObject);
    }

    /// <summary>
    /// Change over to the edit-view of the current data-object
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowEdit(object record)
    {
      // A null record falls back to the list view, which is the same path ShowEdit() takes when
      // nothing is selected.
      if (record == null)
      {
        ShowList();
        return;
      }

      Type recordType = record.GetType();
      EntityObject edit = null;

      // Only an EntityObject or a direct subclass of it qualifies. A type two levels below
      // EntityObject matches no branch, so edit stays null and the call does nothing.
      if (recordType == typeof (EntityObject) ||
          (recordType.BaseType != null && recordType.BaseType == typeof (EntityObject)))
      {
        edit = ((EntityObject) record);
      }
      else if (recordType == typeof (BaseObjects) ||
               (recordType.BaseType != null && recordType.BaseType == typeof (BaseObjects)))
      {
        // A BaseObjects wrapper, or a direct subclass of it, is unwrapped by reading its Instance
        // property through reflection.
        edit = (EntityObject) recordType.GetProperty("Instance").GetValue(record, null);
      }


      if (edit != null) ShowEdit(edit);
    }

    /// <summary>
    /// Change over to the edit-view of the current data-object
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowEdit(EntityObject record)
    {
      bool doAction = false;

      // Without a template no edit view can be built, so only the button states are refreshed.
      if (m_Template == null)
      {
        UpdateFunctionState();
        return;
      }

      // The old visibility is kept so a BeforeShowEdit handler can veto the change. If it sets
      // doAction to true, both panels return to their earlier state and no record is loaded.
      bool oldListState = pnlList.Visible;
      bool oldEditState = pnlEdit.Visible;

      switch (ContainerGridMode)
      {
        case GridMode.SwitchListEdit:
          if (!ListOnly)
          {
            pnlList.Visible = false;
            pnlEdit.Visible = true;
          }
          break;

        default:
          pnlList.Visible = true;
          pnlEdit.Visible = true;
          break;
      }

      if (BeforeShowEdit != null) BeforeShowEdit(record, out doAction);
      if (doAction)
      {
        pnlList.Visible = oldListState;
        pnlEdit.Visible = oldEditState;
        UpdateFunctionState();
      }
      else
      {
        // The record's own type code picks the edit prog view before the grid is rebuilt.
        TrySetProgViewEditObjectType(GetRecordObjectType(record));

        // The edit grid is rebound and its columns are reloaded on every call. The view key is the
        // PV_Key of the edit view record when one exists, and otherwise the configured name.
        grdEdit.InitializeDataSource(m_WCProject, m_DataType);
        if (m_ProgViewEdit == null)
        {
          grdEdit.SetView(m_Template, m_WCProject.GetTemplate(m_Template.TPL_PK, m_ProgViewEditPk, false, m_ProgViewEditName), m_ProgViewEditName, Color.LightGray);
        }
        else
        {
          grdEdit.SetView(m_Template, m_WCProject.GetTemplate(m_Template.TPL_PK, m_ProgViewEditPk, false, m_ProgViewEditName), m_ProgViewEdit.PV_Key, Color.LightGray);
        }

        // Reference equality, not key equality, decides between new and existing. Only the exact
        // object held in m_TheNewRecord opens in new-record mode.
        if (ReferenceEquals(m_TheNewRecord, record)) grdEdit.NewRecord(record);
        else grdEdit.EditRecord(record);

        grdEdit.Focus();
        grdEdit.ActivateFirstEditableCell();

        UpdateFunctionState();

        //Make the parent unclosable
        if (Parent != null && Parent.GetType().Equals(typeof (DockableWindow)))
        {
          var d = (DockableWindow) Parent;
          d.Pane.Settings.AllowClose = Super.BoolToInfragistics(false);
        }

        // Outside Live mode the record is still loaded and shown, but the edit grid is disabled.
        if (TORLATIX.Net.Net.VXKeyMode != TORLATIX.Net.Net.LicMode.Live) grdEdit.Enabled = false;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private string GetRecordObjectType(EntityObject record)
    {
      // The result stays empty when no property matches.
      var recordType = "";

      var t = record.GetType();
      System.Reflection.PropertyInfo p;
      foreach (var v in t.GetProperties())
      {
        p = v;

        // The text from the first underscore onward is compared without case. "SEC_Kuerzel" gives
        // "_Kuerzel" and matches, and "A_B_KUERZEL" gives "_B_KUERZEL" and does not. A name
        // beginning with an underscore has index 0 and is skipped.
        if (p.Name.IndexOf("_") > 0)
        {
          if (p.Name.Substring(p.Name.IndexOf("_")).ToUpper().Equals("_OBJKUERZ") ||
            p.Name.Substring(p.Name.IndexOf("_")).ToUpper().Equals("_KUERZEL"))
          {
            // The first matching property in reflection order wins, and its value is turned into
            // the returned code.
            recordType = p.GetValue(record, null).ToString();
            break;
          }
        }
      }
      
      return recordType;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ChangeTemplate(SYSTPL template, bool forceReload = false)
    {
      TORLATIX.WinCan.Data.EF.USRCOL[] views;
      // Views reload only when forced, on first use, or when the template PK changes. Row
      // numbering is reapplied on every call.
      if (forceReload || m_Template == null || !m_Template.TPL_PK.Equals(template.TPL_PK))
      {
        m_Template = template;

        // Prog views are looked up again whenever either the list view or the edit view is still
        // missing.
        if (m_ProgViewList == null || m_ProgViewEdit == null) SetProgView();

        views = m_WCProject.GetTemplate(m_Template.TPL_PK, m_ProgViewListPk, false, "");
        grdList.SetView(m_Template, views, m_ProgViewListName, m_Color, forceReload: forceReload);

        // Outside EditOnly the edit grid's view is left for ShowEdit to load on demand.
        if (EditOnly)
        {
          views = m_WCProject.GetTemplate(m_Template.TPL_PK, m_ProgViewEditPk, false, "");
          grdEdit.SetView(m_Template, views, m_ProgViewEditName, Color.LightGray, forceReload: forceReload);
        }
      }

      ShowOrHideRowNumbers();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ShowOrHideRowNumbers()
    {
      // Only band-0 column keys without a dot that end in "_SEQUENCE" count. "SEC_Sequence" counts
      // and "NODE.SEC_SEQUENCE" does not.
      var hasSEQ = false;
      if (UISettings.Current.GeneralSettings_GridShowRowNumbers == true)
      {
        foreach (var grdColumn in GridList.DisplayLayout.Bands[0].Columns)
        {
          if (grdColumn.Key.ToUpper().EndsWith("_SEQUENCE") && !grdColumn.Key.Contains(".")) //GUID has the relationship: "TABLE.PK(_SEQUENCE)" -> must be hidden too
          {
            hasSEQ = true;
            grdColumn.Hidden = true;
          }
        }

        // Numbered row selectors replace the hidden sequence columns. With no such column the row
        // selector settings are left as they were.
        if (hasSEQ == true)
        {
          GridList.DisplayLayout.Override.RowSelectors = Super.BoolToInfragistics(true);
          GridList.DisplayLayout.Override.RowSelectorNumberStyle = RowSelectorNumberStyle.VisibleIndex;
          GridList.DisplayLayout.Override.RowSelectorHeaderStyle = RowSelectorHeaderStyle.ExtendFirstColumn;
        }
      }
      else
      {
        // With numbering switched off, the row selectors go away and any hidden sequence column is
        // shown again.
        GridList.DisplayLayout.Override.RowSelectors = Super.BoolToInfragistics(false);
        GridList.DisplayLayout.Override.RowSelectorHeaderStyle = RowSelectorHeaderStyle.None;

        foreach (var grdColumn in GridList.DisplayLayout.Bands[0].Columns)
        {
          if (grdColumn.Key.ToUpper().EndsWith("_SEQUENCE") && !grdColumn.Key.Contains(".")) //GUID has the relationship: "TABLE.PK(_SEQUENCE)" -> must be hidden too
          {
            if (grdColumn.Hidden)
            {
              grdColumn.Hidden = false;
            }
          }
        }
      }
    }

    /// <summary>
    /// Set the data source type for binding with the grid controller.
    /// Available choices are:
    /// 
    /// TORLATIX.WinCan.Business.Account
    /// TORLATIX.WinCan.Business.Main
    /// TORLATIX.WinCan.Business.Inspection
    /// TORLATIX.WinCan.Business.Node
    /// TORLATIX.WinCan.Business.Program
    /// TORLATIX.WinCan.Business.Template
    /// </summary>
    /// <param name="dataType">The type of data, which represents the views</param>
    /// <param name="keyField">The field on which  the default sort is made, as well the</param>
    /// <param name="relatedRecordType">Optional parameter, used to select records with the _INS_PK,...it will be resolved by "SECTION","NODE","PROFILE","INSPECTION". <see cref="M:TORLATIX.WinCan.Data.EF.RecordBase_PK.GetReferencedRecord(TORLATIX.WinCan.Business.WinCanDataContext,System.String,System.Guid,System.Object@)"/></param>
    /// <remarks></remarks>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetDataSourceType(System.Type dataType, string keyField, Type relatedRecordType = null, bool lateral = false)
    {
      // Registration happens once per instance. Later calls only change the type and key field.
      if (!m_InstanceSet) RegisterInstance(this, dataType, m_WCProject);

      m_Lateral = lateral;
      m_DataType = dataType;
      m_KeyField = keyField;
      RelatedRecordType = relatedRecordType;

      // In EditOnly mode the edit grid is bound at once, and otherwise ShowEdit binds it when the
      // record opens.
      if (EditOnly == true)
      {
        grdList.InitializeDataSource(m_WCProject, m_DataType);
        grdEdit.InitializeDataSource(m_WCProject, m_DataType);
      }
      else
      {
        grdList.InitializeDataSource(m_WCProject, m_DataType);
      }

      GridList.DisplayLayout.Bands[0].Override.SelectedRowAppearance.BackColor = UISettings.Current.GeneralColors_SelectedRecord;

      // The inspection combo appears for SECTION and NODE. This method never hides it again for
      // other types.
      if (dataType == typeof (SECTION) || dataType == typeof (NODE)) cboInspection.Visible = true;
    }

    /// <summary>
    /// Get the combobox on the button right part
    /// </summary>
    public UltraCombo InspectionComboGrid
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return cboInspection; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshData()
    {
      // Nothing is refreshed when there is no data source or no current record.
      if (m_DataSource != null)
      {
        EntityObject record = grdList.CurrentObject;
        if (record != null)
        {
          m_DontFireRecordChange = true;
          if (BeforeRefreshData != null)
          {
            // A null result from the handler replaces the source with the visible list objects, so
            // rows filtered out of view drop out of m_DataSource.
            EntityObject[] newDataSourceFromCustomEvent = BeforeRefreshData(this, m_DataType);
            if (newDataSourceFromCustomEvent == null) newDataSourceFromCustomEvent = CurrentListObjects();
            m_DataSource = newDataSourceFromCustomEvent;
          }

          // The previous record object is selected again with the grid's change event suppressed
          // and the old flag restored. m_DontFireRecordChange covers the whole reload.
          SetDataSource((object) m_DataSource);
          var fire = grdList.DontFireRecordChange;
          grdList.DontFireRecordChange = true;
          grdList.CurrentObject = record;
          grdList.DontFireRecordChange = fire;

          m_DontFireRecordChange = false;
        }
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetDataSource(EntityObject data)
    {
      // A null record becomes a list holding one null. SetDataSource then leaves IsLoadingData
      // unset, because the first entry is null.
      var dataList = new List<EntityObject>();
      dataList.Add(data);
      SetDataSource((object) dataList);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetDataSource(object data)
    {
      // Null becomes an empty list, which shows no rows and starts the no-records timer.
      if (data == null) data = new List< EntityObject>();
      // A single record (a new one handed on as object) is shown as a list of one.
      if (data is EntityObject) data = new List<EntityObject> { (EntityObject)data };
      // The no-records panel and timer are reset before every load, so a later non-empty load
      // clears an earlier empty state.
      panelNoRecords.Visible = false;
      TimerNoRecords_Stop_Dispose();

      // The type checks are exact: only List<EntityObject> and ObjectQuery<EntityObject> match.
      // Anything else must be an EntityObject[], or the cast throws InvalidCastException.
      if (data.GetType().Equals(typeof (List<EntityObject>)))
      {
        m_DataSource = ((List<EntityObject>) data).ToArray();
        // IsLoadingData is set here only when the source has records, and this method never resets
        // it.
        if (m_DataSource.Count() > 0 && m_DataSource[0] != null) IsLoadingData = true;
        grdList.ShowRecords((List<EntityObject>) data);
      }
      else if (data.GetType().Equals(typeof (ObjectQuery<EntityObject>)))
      {
        m_CurrentRecords = (ObjectQuery<EntityObject>) data;
        // Count() on an ObjectQuery runs a count query against the store before the rows are
        // shown.
        if (m_CurrentRecords.Count() > 0) IsLoadingData = true;
        grdList.ShowRecords(m_CurrentRecords);
      }
      else
      {
        m_DataSource = (EntityObject[]) data;
        if (m_DataSource.Count() > 0 && m_DataSource[0] != null) IsLoadingData = true;
        grdList.ShowRecords((EntityObject[])data);
      }

      GridList.Refresh();

      // An empty grid starts the 500 ms timer, whose tick goes to m_TimerNoRecords_Tick.
      if (GridList.Rows != null && GridList.Rows.Count < 1) TimerNoRecords_Create_Start();

      UpdateFunctionState();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void TimerNoRecords_Create_Start()
    {
      // The timer is created once and then reused until TimerNoRecords_Stop_Dispose sets it back
      // to null.
      if (m_TimerNoRecords == null)
      {
        m_TimerNoRecords = new System.Windows.Forms.Timer();
        m_TimerNoRecords.Interval = 500;
        m_TimerNoRecords.Tick += m_TimerNoRecords_Tick;
        m_TimerNoRecords.Enabled = true;
      }
      m_TimerNoRecords.Start();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void TimerNoRecords_Stop_Dispose()
    {
      if (m_TimerNoRecords != null)
      {
        m_TimerNoRecords.Stop();
        m_TimerNoRecords.Enabled = false;
        // The Tick handler is detached before disposal so a stopped timer cannot call it again.
        // Clearing the field makes the next start build a fresh timer.
        m_TimerNoRecords.Tick -= m_TimerNoRecords_Tick;
        m_TimerNoRecords.Dispose();
        m_TimerNoRecords = null;
      }
    }

    public bool UseNewGridDatasource
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return grdList.UseNewGridDatasource; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { grdList.UseNewGridDatasource = value; }
    }


    /// <summary>
    /// Loads rows through grdList.ShowRecords2 using the filter, order and join strings as given,
    /// without touching m_DataSource.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetDataSource2(string filter = "", string orderby = "", string joins = "")
    {
      panelNoRecords.Visible = false;
      TimerNoRecords_Stop_Dispose();

      grdList.ShowRecords2(filter, orderby, joins);

      // Unlike SetDataSource, this refreshes the function state only when no rows came back.
      if (GridList.Rows.Count < 1)
      {
        TimerNoRecords_Create_Start();
        UpdateFunctionState();
      }
    }

    #endregion
  }
}
