/*
 * Hosts a template editor with three sections: template data, a list of columns per program view,
 * and detail editors for one column. When the navigator's current entry changes, Content_Current
 * loads the template into templateEditor. Picking a program view in comboProgramView sets
 * m_currentProgView, and FillColumnGrid then binds the grid to system columns (SYSCOL) or project
 * columns (USRCOL). Which set is used follows m_containsType, and the tab strip sets that value. A
 * change of current grid row loads the matching records into columnEditorSystem and, when a user
 * database exists, into columnEditorProject. Column add, insert, paste, move and delete write to
 * the database and commit at once, and COL_SortOrder is renumbered from row order. The m_onLoad
 * flag stops resize and splitter handlers from acting or saving geometry while the code itself
 * moves layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.UI;
using TORLATIX.WinCan.DataExchange.UI;
using static TORLATIX.WinCan.Common;
using TORLATIX.WinCan.Controls;
using TORLATIX.WinCan.CONTENT_EDITORS;
using TORLATIX.WinCan.Database;
using TORLATIX.WinCan.BuildIn;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.Core;
using TORLATIX.Core.Core;
using TORLATIX.Core.UI;
using TORLATIX.Data;
using RESOURCEPOOL = TORLATIX.Core.UI.RESOURCEPOOL;

namespace TORLATIX.App.WinCan.VX.CONTENT_EDITORS
{
  /// <summary>
  /// Content editor for templates. It keeps the current template and program view, writes column
  /// changes straight to the system or user database, and shares one binding of the grid between
  /// both column kinds.
  /// </summary>
  public class TemplateContentEditor : BaseContentEditor, IDocumentEditor
  {
    /// <summary>
    /// Hidden flag column. It must stay the first grid column because columnGridEditor_RowPrePaint
    /// reads Cells[0] as a bool to paint the row Bisque, the colour of labelNEW.
    /// </summary>
    private System.Windows.Forms.DataGridViewCheckBoxColumn V_COL_IsStandalone = new System.Windows.Forms.DataGridViewCheckBoxColumn();
    /// <summary>
    /// Hidden flag column. It must stay the second grid column because columnGridEditor_RowPrePaint
    /// reads Cells[1] as a bool to paint the row LightCyan, the colour of labelDERI.
    /// </summary>
    private System.Windows.Forms.DataGridViewCheckBoxColumn COL_Modified = new System.Windows.Forms.DataGridViewCheckBoxColumn();
    private System.Windows.Forms.DataGridViewTextBoxColumn COL_Caption = new System.Windows.Forms.DataGridViewTextBoxColumn();
    private System.Windows.Forms.DataGridViewTextBoxColumn COL_Bound_Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
    private System.Windows.Forms.DataGridViewCheckBoxColumn COL_Visible = new System.Windows.Forms.DataGridViewCheckBoxColumn();
    private System.Windows.Forms.DataGridViewCheckBoxColumn COL_ReadOnly = new System.Windows.Forms.DataGridViewCheckBoxColumn();
    private System.Windows.Forms.DataGridViewCheckBoxColumn COL_Mandatory = new System.Windows.Forms.DataGridViewCheckBoxColumn();
    private System.Windows.Forms.DataGridViewCheckBoxColumn COL_ValueTransfer = new System.Windows.Forms.DataGridViewCheckBoxColumn();
    private System.Windows.Forms.DataGridViewCheckBoxColumn V_COL_HasValueList = new System.Windows.Forms.DataGridViewCheckBoxColumn();
    private System.Windows.Forms.DataGridViewTextBoxColumn COL_SortOrder = new System.Windows.Forms.DataGridViewTextBoxColumn();

    /// <summary>
    /// Selects which column kind the grid holds: 1 means system columns in m_systemDatabase, 2
    /// means project columns in m_userDatabase. tabColumns_SelectedIndexChanged sets it to the tab
    /// index plus one, so the second tab, created only when a user database exists, gives 2.
    /// </summary>
    private int m_containsType = 1;
    /// <summary>
    /// Template chosen in the navigator, or null until Content_Current finds one. Every column
    /// operation checks it before writing.
    /// </summary>
    private SysTemplate m_currentTemplate = null;
    /// <summary>
    /// Program view chosen in comboProgramView. Together with m_currentTemplate it forms the key of
    /// every column record created, filtered or pasted here.
    /// </summary>
    private ProgView m_currentProgView = null;
    /// <summary>
    /// Copies template columns into the user database. FillColumnGrid calls it before it reads
    /// working project columns. Show creates it, so it is null before Show.
    /// </summary>
    private TemplateCreator m_templateCeator = null;
    /// <summary>
    /// Single-row clipboard for system columns, set by CopyColumn and read by PasteColumn. It holds
    /// the grid's bound item itself, so later edits to that row are visible when it is pasted.
    /// </summary>
    private SYSCOL m_copy1SysColumn = null;
    /// <summary>
    /// Single-row clipboard for project columns, set by CopyColumn and read by PasteColumn when
    /// m_containsType is 2.
    /// </summary>
    private USRCOL m_copy1UsrColumn = null;
    /// <summary>
    /// Every system column of one template and program view, captured by contextMenuCopy_Click and
    /// pasted as a batch by contextMenuPaste_Click.
    /// </summary>
    private SYSCOL[] m_copyColumns = null;

    /// <summary>
    /// Project tab. Show adds it only when a user database exists, and it is the only way
    /// m_containsType can become 2.
    /// </summary>
    private TabPage m_tabPage2 = null;
    /// <summary>
    /// Grid cell background taken at the end of CreateColumnGridEditor. RowPrePaint restores it for
    /// rows with neither flag column set, because rows keep their own DefaultCellStyle once it has
    /// been coloured.
    /// </summary>
    private System.Drawing.Color m_gridDefaultBackColor = System.Drawing.Color.White;

    /// <summary>
    /// Extra items for the Templates menu. The constructor creates them, and they all go to
    /// Content_MenuStripItem_Click, which tells them apart by comparing sender.
    /// </summary>
    private System.Windows.Forms.ToolStripMenuItem m_menuItemAssignCatalogs;
    private System.Windows.Forms.ToolStripMenuItem m_menuItemEditProgView;
    private System.Windows.Forms.ToolStripMenuItem m_menuItemEditSymbols;
    private System.Windows.Forms.ToolStripMenuItem m_menuItemEditClassification;
    private System.Windows.Forms.ToolStripMenuItem m_menuItemDistribute;
    private System.Windows.Forms.ToolStripMenuItem m_menuItemToggleExpertMode;

    #region Constructors and Destructors

    public TemplateContentEditor()
        : base()
    {
      // The designer-created controls must exist before any of the setup below touches them.
      InitializeComponent();
      SuspendLayout();

      // The grid stays hidden until Show has bound the editors and set its docking.
      columnGridEditor.Visible = false;
      
      buttonShowHideTemplate.ImageList = RESOURCEPOOL.ImageResources.ArrowsIconsList_16x16;
      // Both show/hide buttons start with the collapse image. The click handlers switch between
      // collapse and expand as the splitter moves.
      buttonShowHideTemplate.ImageKey = "SPLIT_COLLAPSE.png";

      buttonShowHideColumns.ImageList = RESOURCEPOOL.ImageResources.ArrowsIconsList_16x16;
      buttonShowHideColumns.ImageKey = "SPLIT_COLLAPSE.png";

      menuStrip.Visible = true;
      menuStripItem1.Text = TORLATIX.Core.Translation.Txt("TemplateContentEditor", "84C2C6CF", "&Templates");
      menuStripItem1.Image = RESOURCEPOOL.ImageResources.ButtonIcon32x32("TYPE_TEMPLATE_16x16.bmp");

      menuStripItem11.Text = TORLATIX.Core.Translation.Txt("TemplateContentEditor", "5710F156", "&Template management...");
      menuStripItem11.Image = RESOURCEPOOL.ImageResources.ButtonIcon32x32("TYPE_TEMPLATE_16x16.bmp");

      menuStripItem12.Text = TORLATIX.Core.Translation.Txt("TemplateContentEditor", "AC1337B7", "&Delete template...");
      menuStripItem12.Image = RESOURCEPOOL.ImageResources.ButtonIcon32x32("EDIT_DELETE.png");

      menuStripItem13.Text = TORLATIX.Core.Translation.Txt("TemplateContentEditor", "0392E74E", "E&xport template...");
      menuStripItem13.Image = RESOURCEPOOL.ImageResources.ButtonIcon32x32("IMPORT_EXPORT.png");
      menuStripItem13.ShortcutKeys = Keys.Control | Keys.Enter;
      menuStripItem13.ShowShortcutKeys = true;

      // This separator divides the menu items defined elsewhere from the ones appended here.
      menuStripItem1.DropDownItems.Add(new ToolStripSeparator());

      m_menuItemAssignCatalogs = new System.Windows.Forms.ToolStripMenuItem(TORLATIX.Core.Translation.Txt("TemplateContentEditor", "F09DFEC8", "Assign &catalogs..."));
      m_menuItemAssignCatalogs.Click += new EventHandler(Content_MenuStripItem_Click);
      menuStripItem1.DropDownItems.Add(m_menuItemAssignCatalogs);

      m_menuItemEditProgView = new System.Windows.Forms.ToolStripMenuItem(TORLATIX.Core.Translation.Txt("TemplateContentEditor", "E3DC18E2", "&Edit template program view..."));
      m_menuItemEditProgView.Image = RESOURCEPOOL.ImageResources.ButtonIcon32x32("TYPE_VIEW_16x16.bmp");
      m_menuItemEditProgView.Click += new EventHandler(Content_MenuStripItem_Click);
      menuStripItem1.DropDownItems.Add(m_menuItemEditProgView);

      m_menuItemEditSymbols = new System.Windows.Forms.ToolStripMenuItem(TORLATIX.Core.Translation.Txt("TemplateContentEditor", "5D7E85A5", "Assign &symbols..."));
      m_menuItemEditSymbols.Click += new EventHandler(Content_MenuStripItem_Click);
      menuStripItem1.DropDownItems.Add(m_menuItemEditSymbols);

      m_menuItemEditClassification = new System.Windows.Forms.ToolStripMenuItem(TORLATIX.Core.Translation.Txt("TemplateContentEditor", "E36BDAE2", "Assign &classification..."));
      m_menuItemEditClassification.Click += new EventHandler(Content_MenuStripItem_Click);
      menuStripItem1.DropDownItems.Add(m_menuItemEditClassification);

      m_menuItemDistribute = new System.Windows.Forms.ToolStripMenuItem(TORLATIX.Core.Translation.Txt("TemplateContentEditor", "4E10F06F", "Distribute &settings..."));
      m_menuItemDistribute.Image = RESOURCEPOOL.ImageResources.ButtonIcon32x32("NETWORK.png");
      m_menuItemDistribute.Click += new EventHandler(Content_MenuStripItem_Click);
      menuStripItem1.DropDownItems.Add(m_menuItemDistribute);

      menuStripItem1.DropDownItems.Add(new ToolStripSeparator());

      m_menuItemToggleExpertMode = new System.Windows.Forms.ToolStripMenuItem(TORLATIX.Core.Translation.Txt("TemplateContentEditor", "8320B371", "&Toggle expert mode"));
      m_menuItemToggleExpertMode.Click += new EventHandler(Content_MenuStripItem_Click);
      menuStripItem1.DropDownItems.Add(m_menuItemToggleExpertMode);



      comboProgramView.ImageList = RESOURCEPOOL.ImageResources.TYPE_VIEWTYPE_16x16;



      bindingNavigator.Visible = false;

      // Tells each column editor which kind it shows: 1 for the system editor, 2 for the project
      // editor, the same codes as m_containsType.
      columnEditorSystem.ContainsType = 1;
      columnEditorProject.ContainsType = 2;

      labelTemplateInformation.Text = TORLATIX.Core.Translation.Txt("TemplateContentEditor", "D1C3E63F", "Template information");
      labelProgramView.Text = TORLATIX.Core.Translation.Txt("TemplateContentEditor", "E44F5327", "Program view");
      labelSystemColumn.Text = TORLATIX.Core.Translation.Txt("TemplateContentEditor", "20C51F0D", "System column");
      labelProjectColumn.Text = TORLATIX.Core.Translation.Txt("TemplateContentEditor", "A64A22B6", "Project column");

      CreateTemplateEditor();
      // Adds the grid columns and captures the default cell colour. It must run after
      // InitializeComponent has created columnGridEditor.
      CreateColumnGridEditor();

      // Layout was suspended above so that the many property changes cause no repeated layout
      // passes. Passing false skips an immediate layout.
      ResumeLayout(false);
    }

    private void CreateTemplateEditor()
    {
    }

    /// <summary>
    /// Builds the column grid. The order of the Add calls fixes the cell indexes: RowPrePaint
    /// expects the two hidden flag columns at index 0 and 1. Each DataPropertyName names a property
    /// of the bound SYSCOL or USRCOL items. Every column is read-only because column data is edited
    /// in the column editors, not in the grid.
    /// </summary>
    private void CreateColumnGridEditor()
    {
      tabPage1.Text = TORLATIX.Core.Translation.Txt("TemplateContentEditor", "D44FB998", "&Columns");

      V_COL_IsStandalone.DataPropertyName = "V_COL_IsStandalone";
      V_COL_IsStandalone.HeaderText = "";
      V_COL_IsStandalone.Name = "V_COL_IsStandalone";
      V_COL_IsStandalone.Width = 5;
      V_COL_IsStandalone.Visible = false;
      columnGridEditor.Grid.Columns.Add(V_COL_IsStandalone);

      COL_Modified.DataPropertyName = "COL_Modified";
      COL_Modified.HeaderText = "";
      COL_Modified.Name = "COL_Modified";
      COL_Modified.Width = 5;
      COL_Modified.Visible = false;
      columnGridEditor.Grid.Columns.Add(COL_Modified);

      // The Caption column is bound to COL_Name_ID, and its Name is COL_Name_ID too, not the field
      // name.
      COL_Caption.DataPropertyName = "COL_Name_ID";
      COL_Caption.HeaderText = TORLATIX.Core.Translation.Txt("TemplateContentEditor", "2F6F3470", "Caption");
      COL_Caption.Name = "COL_Name_ID";
      COL_Caption.Width = 200;
      COL_Caption.ReadOnly = true;
      columnGridEditor.Grid.Columns.Add(COL_Caption);

      COL_Bound_Column.DataPropertyName = "COL_Bound_Column";
      COL_Bound_Column.HeaderText = TORLATIX.Core.Translation.Txt("TemplateContentEditor", "59C1A879", "Column");
      COL_Bound_Column.Name = "COL_Bound_Column";
      COL_Bound_Column.Width = 200;
      COL_Bound_Column.ReadOnly = true;
      columnGridEditor.Grid.Columns.Add(COL_Bound_Column);

      COL_Visible.DataPropertyName = "COL_Visible";
      COL_Visible.HeaderText = TORLATIX.Core.Translation.Txt("TemplateContentEditor", "83BFA70A", "Vi.");
      COL_Visible.Name = "COL_Visible";
      COL_Visible.Width = 25;
      COL_Visible.ReadOnly = true;
      columnGridEditor.Grid.Columns.Add(COL_Visible);

      COL_ReadOnly.DataPropertyName = "COL_ReadOnly";
      COL_ReadOnly.HeaderText = TORLATIX.Core.Translation.Txt("TemplateContentEditor", "81FADCB3", "RO");
      COL_ReadOnly.Name = "COL_ReadOnly";
      COL_ReadOnly.Width = 25;
      COL_ReadOnly.ReadOnly = true;
      columnGridEditor.Grid.Columns.Add(COL_ReadOnly);

      COL_Mandatory.DataPropertyName = "COL_Mandatory";
      COL_Mandatory.HeaderText = TORLATIX.Core.Translation.Txt("TemplateContentEditor", "8BAA74F7", "Man.");
      COL_Mandatory.Name = "COL_Mandatory";
      COL_Mandatory.Width = 25;
      COL_Mandatory.ReadOnly = true;
      columnGridEditor.Grid.Columns.Add(COL_Mandatory);

      COL_ValueTransfer.DataPropertyName = "COL_ValueTransfer";
      COL_ValueTransfer.HeaderText = TORLATIX.Core.Translation.Txt("TemplateContentEditor", "2E504C96", "Val.");
      COL_ValueTransfer.Name = "COL_ValueTransfer";
      COL_ValueTransfer.Width = 25;
      COL_ValueTransfer.ReadOnly = true;
      columnGridEditor.Grid.Columns.Add(COL_ValueTransfer);

      V_COL_HasValueList.DataPropertyName = "V_COL_HasValueList";
      V_COL_HasValueList.HeaderText = TORLATIX.Core.Translation.Txt("TemplateContentEditor", "A36C26D9", "Val.L.");
      V_COL_HasValueList.Name = "V_COL_HasValueList";
      V_COL_HasValueList.Width = 25;
      V_COL_HasValueList.ReadOnly = true;
      columnGridEditor.Grid.Columns.Add(V_COL_HasValueList);

      COL_SortOrder.DataPropertyName = "COL_SortOrder";
      COL_SortOrder.HeaderText = TORLATIX.Core.Translation.Txt("TemplateContentEditor", "E3E810A8", "Sort");
      COL_SortOrder.Name = "COL_SortOrder";
      COL_SortOrder.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
      COL_SortOrder.Width = 100;
      COL_SortOrder.ReadOnly = true;
      // Sort order is hidden. Row position shows the order, and ReOrder writes it back into
      // COL_SortOrder.
      COL_SortOrder.Visible = false;
      columnGridEditor.Grid.Columns.Add(COL_SortOrder);

      columnGridEditor.ControlsSpecial3 = TORLATIX.Core.Translation.Txt("TemplateContentEditor", "64348D9A", "&Paste");
      // The fourth special control has no text until CopyColumn sets it, after something has been
      // copied.
      columnGridEditor.ControlsSpecial4 = "";
      // The grid's own add and delete are off. Rows come only from the context-menu handlers,
      // which also create or delete the database records.
      columnGridEditor.ControlsAddAllowed = true;
      columnGridEditor.ControlsInsertAllowed = true;
      columnGridEditor.ControlsDeleteAllowed = true;
      columnGridEditor.GridAddAllowed = false;
      columnGridEditor.GridDeletellowed = false;
      columnGridEditor.CellReadOnly = true;

      contextMenuEdit.Text = TORLATIX.Core.Translation.Txt("TemplateContentEditor", "E9253367", "&Edit...");
      contextMenuNew.Text = TORLATIX.Core.Translation.Txt("TemplateContentEditor", "717A49A5", "&New...");
      contextMenuDelete.Text = TORLATIX.Core.Translation.Txt("TemplateContentEditor", "866DB8CE", "&Remove");
      contextMenuCopy.Text = TORLATIX.Core.Translation.Txt("TemplateContentEditor", "65CDD59A", "Copy &column");
      contextMenuPaste.Text = TORLATIX.Core.Translation.Txt("TemplateContentEditor", "2565BB02", "&Paste column");

      // Read after the columns are set up, so RowPrePaint later restores exactly this colour.
      m_gridDefaultBackColor = columnGridEditor.Grid.DefaultCellStyle.BackColor;
    }

    #endregion

    #region Functions

    #region Base

    /// <summary>
    /// Binds a column editor to the given database, builds its controls and subscribes the shared
    /// navigator handlers. tabColumns_SelectedIndexChanged calls this only while editor.Created is
    /// false. Setting Created last therefore keeps the handlers from being subscribed twice.
    /// </summary>
    private void ShowColumnEditor(TemplateColumnEditor editor, Database database)
    {
      editor.SystemDatabase = m_systemDatabase;
      editor.UserDatabase = m_userDatabase;

      editor.DataBinding = new DataBindingMethod(database, "");
      editor.CreateControls(Guid.Empty, Guid.Empty);
      editor.ShowControls(true);
      // ProgView is given after CreateControls, once the editor's controls exist.
      editor.ProgView = m_currentProgView;

      editor.Navigator_CurrentChanged += new EventHandler<DataBindingEventArgs>(Navigator_CurrentChanged);
      editor.Navigator_AddingNew += new EventHandler<DataBindingEventArgs>(Navigator_AddingNew);
      editor.Navigator_Delete += new EventHandler<DataBindingEventArgs>(Navigator_Delete);
      editor.Navigator_DataError += new EventHandler<DataBindingEventArgs>(Navigator_DataError);
      editor.TemplateColumnEditor_SplitterMoved += new EventHandler<SplitterEventArgs>(TemplateColumnEditor_SplitterMoved);

      editor.Created = true;
    }

    /// <summary>
    /// Builds the template editor on the system database, fills the program view combo and creates
    /// the project tab when a user database exists. While m_onLoad is true, resize and geometry
    /// handlers return early during this setup.
    /// </summary>
    public override void Show()
    {
      m_onLoad = true;
      m_dataSource = new DataBindingSource();

      templateEditor.SystemDatabase = m_systemDatabase;
      templateEditor.DataBinding = new DataBindingMethod(m_systemDatabase, "");
      templateEditor.CreateControls(Guid.Empty, Guid.Empty);
      templateEditor.ShowControls(true);

      // The template editor's binding joins this content editor's binding source.
      m_dataSource.Add(templateEditor.DataBinding);

      templateEditor.Navigator_CurrentChanged += new EventHandler<DataBindingEventArgs>(Navigator_CurrentChanged);
      templateEditor.Navigator_AddingNew += new EventHandler<DataBindingEventArgs>(Navigator_AddingNew);
      templateEditor.Navigator_Delete += new EventHandler<DataBindingEventArgs>(Navigator_Delete);
      templateEditor.Navigator_DataError += new EventHandler<DataBindingEventArgs>(Navigator_DataError);

      templateEditor.Created = true;

      // The combo is filled and then left with nothing selected, so no columns load until the user
      // picks a program view.
      int currentIndex = FillProgramViewCombo(null);
      comboProgramView.SelectedIndex = -1;
      comboProgramView.SelectedIndexChanged += new EventHandler(comboProgramView_SelectedIndexChanged);

      // Without a user database there is only the System tab, and m_containsType stays 1.
      if (m_userDatabase != null)
      {
        m_tabPage2 = new TabPage();
        m_tabPage2.Location = new System.Drawing.Point(4, 29);
        m_tabPage2.Name = "m_tabPage2";
        m_tabPage2.Padding = new System.Windows.Forms.Padding(3);
        m_tabPage2.Size = new System.Drawing.Size(385, 0);
        m_tabPage2.TabIndex = 1;
        m_tabPage2.Text = TORLATIX.Core.Translation.Txt("TemplateContentEditor", "95A697D2", "Project");
        m_tabPage2.UseVisualStyleBackColor = true;
        tabColumns.Controls.Add(m_tabPage2);
      }

      m_templateCeator = new TemplateCreator();
      m_templateCeator.SystemDatabase = m_systemDatabase;

      // The menu check mark starts from the system editor's expert mode. The project editor has
      // the same ExpertMode setting in the designer.
      m_menuItemToggleExpertMode.Checked = columnEditorSystem.ExpertMode;

      // Setting Dock to None and then back to Fill makes the grid lay itself out again inside its
      // panel.
      columnGridEditor.Dock = DockStyle.None;
      columnGridEditor.Dock = DockStyle.Fill;
      m_onLoad = false;
      columnGridEditor.Visible = true;

      base.Show();
    }

    /// <summary>
    /// Restores stored splitter positions with m_onLoad set, so the SplitterMoved handlers raised
    /// by these assignments do not save them back. It then realigns the header buttons, which the
    /// resize handler skipped during loading.
    /// </summary>
    public override void MakeGeometry()
    {
      m_onLoad = true;
      GetGeometry();
      m_onLoad = false;

      TemplateContentEditor_Resize(this, null);
    }

    /// <summary>
    /// Reads the stored positions as an array in the order main, template, column, the same order
    /// SetGeometry writes. A missing entry stays 0, and a value is applied only when it is greater
    /// than that splitter's Panel1MinSize. Example: a stored array {300, 200} sets splitMain to 300
    /// and splitTemplate to 200, and leaves splitColumn as the designer set it.
    /// </summary>
    private void GetGeometry()
    {
      int mainDistance = 0;
      int templateDistance = 0;
      int columnDistance = 0;

      object[] varSplitterPositions = ((BaseConfig)Common.Application.Configuration).GetGeometry(this.Name);
      if (varSplitterPositions.Length > 2)
        columnDistance = CoreLib.ToInt(varSplitterPositions[2], 0);
      if (varSplitterPositions.Length > 1)
        templateDistance = CoreLib.ToInt(varSplitterPositions[1], 0);
      if (varSplitterPositions.Length > 0)
        mainDistance = CoreLib.ToInt(varSplitterPositions[0], 0);

      SuspendLayout();
      templateEditor.SuspendLayout();
      columnGridEditor.SuspendLayout();

      // Column editors are suspended only once they are created. On the System tab the project
      // editor may never be created.
      if (columnEditorSystem.Created)
        columnEditorSystem.SuspendLayout();
      if (columnEditorProject.Created)
        columnEditorProject.SuspendLayout();
      // A SplitterDistance assignment can throw when the value does not fit the container's
      // current size. The empty catch ignores that, and the assignments after the failing one are
      // not made.
      try
      {
        if (mainDistance > splitMain.Panel1MinSize) splitMain.SplitterDistance = mainDistance;
        if (templateDistance > splitTemplate.Panel1MinSize) splitTemplate.SplitterDistance = templateDistance;
        if (columnDistance > splitColumn.Panel1MinSize) splitColumn.SplitterDistance = columnDistance;
      }
      catch { }

      // Layout is resumed in reverse order of suspension, without a forced layout pass.
      if (columnEditorProject.Created)
        columnEditorProject.ResumeLayout(false);
      if (columnEditorSystem.Created)
        columnEditorSystem.ResumeLayout(false);
      columnGridEditor.ResumeLayout(false);
      templateEditor.ResumeLayout(false);
      ResumeLayout(false);
    }

    /// <summary>
    /// Stores the three splitter distances and saves the configuration right away. Nothing is
    /// written while m_onLoad is set, so layout changes made in code are not persisted.
    /// </summary>
    private void SetGeometry()
    {
      if (!m_onLoad)
      {
        int mainDistance = splitMain.SplitterDistance;
        int templateDistance = splitTemplate.SplitterDistance;
        int columnDistance = splitColumn.SplitterDistance;
        ((BaseConfig)Common.Application.Configuration).SetGeometry(this.Name, ConfigControl.SplitterPositions, mainDistance, templateDistance, columnDistance);
        ((BaseConfig)Common.Application.Configuration).Save();
      }
    }

    private void splitter_SplitterMoved(object sender, SplitterEventArgs e)
    {
      // Only splitMain changes the width of the header labels, so only it needs the header buttons
      // realigned. Every splitter saves geometry.
      if (sender == splitMain) TemplateContentEditor_Resize(sender, null);
      SetGeometry();
    }

    #endregion


    #region Events

    /// <summary>
    /// Keeps each show/hide button at the right edge of its header label. Example: a label 393 wide
    /// and a button 27 wide put the button's Left at 366. Skipped during loading because the labels
    /// may not have their final width yet.
    /// </summary>
    private void TemplateContentEditor_Resize(object sender, EventArgs e)
    {
      if (!m_onLoad)
      {
        buttonShowHideTemplate.Left = labelTemplateInformation.Width - buttonShowHideTemplate.Width;
        buttonShowHideColumns.Left = labelSystemColumn.Width - buttonShowHideColumns.Width;
      }
    }

    /// <summary>
    /// Keeps the detail splitters of the system and project column editors at the same distance, so
    /// matching rows line up side by side. buttonShowHideColumns_Click also calls it directly.
    /// </summary>
    private void TemplateColumnEditor_SplitterMoved(object sender, SplitterEventArgs e)
    {
      if (sender == columnEditorSystem)
      {
        columnEditorProject.splitDetail.SplitterDistance = columnEditorSystem.splitDetail.SplitterDistance;
      }
      else if (sender == columnEditorProject)
      {
        columnEditorSystem.splitDetail.SplitterDistance = columnEditorProject.splitDetail.SplitterDistance;
      }
    }

    /// <summary>
    /// Switches the template section between collapsed, 60 pixels, and half the height of
    /// splitMain. Example: a height of 551 restores the splitter to 275. m_onLoad keeps this
    /// temporary state out of the saved geometry.
    /// </summary>
    private void buttonShowHideTemplate_Click(object sender, EventArgs e)
    {
      m_onLoad = true;

      // A distance of 60 or less counts as collapsed, including a position the user dragged small.
      if (splitTemplate.SplitterDistance <= 60)
      {
        splitTemplate.SplitterDistance = splitMain.Height / 2;
        buttonShowHideTemplate.ImageKey = "SPLIT_COLLAPSE.png";
      }
      else
      {
        splitTemplate.SplitterDistance = 60;
        buttonShowHideTemplate.ImageKey = "SPLIT_EXPAND.png";
      }

      m_onLoad = false;
    }

    /// <summary>
    /// Switches the system editor's detail splitter between 25 pixels and half of splitMain's
    /// height minus 30. Example: a height of 551 gives 245. It then calls the sync handler with the
    /// system editor as sender so the project editor follows.
    /// </summary>
    private void buttonShowHideColumns_Click(object sender, EventArgs e)
    {
      if (columnEditorSystem.splitDetail.SplitterDistance <= 25)
      {
        columnEditorSystem.splitDetail.SplitterDistance = splitMain.Height / 2 - 30;
        buttonShowHideColumns.ImageKey = "SPLIT_COLLAPSE.png";
      }
      else
      {
        columnEditorSystem.splitDetail.SplitterDistance = 25;
        buttonShowHideColumns.ImageKey = "SPLIT_EXPAND.png";
      }
      TemplateColumnEditor_SplitterMoved(columnEditorSystem, null);
    }

    private void buttonShowHide_MouseHover(object sender, EventArgs e)
    {
      if (sender == buttonShowHideTemplate) toolTip.SetToolTip(buttonShowHideTemplate, TORLATIX.Core.Translation.Tip("TemplateContentEditor", "C136E033", "Show/hide template editor"));
      else if (sender == buttonShowHideColumns) toolTip.SetToolTip(buttonShowHideColumns, TORLATIX.Core.Translation.Tip("TemplateContentEditor", "F59CF02A", "Show/hide column editor"));
    }


    /// <summary>
    /// Commits pending changes whenever focus enters a section, then marks that section's header
    /// with the active caption colour. The combo and the grid share the Program view header.
    /// </summary>
    private void editor_Enter(object sender, EventArgs e)
    {
      Save();

      if (sender == templateEditor) labelTemplateInformation.BackColor = SystemColors.ActiveCaption;
      else if (sender == comboProgramView || sender == columnGridEditor) labelProgramView.BackColor = SystemColors.ActiveCaption;
      else if (sender == columnEditorSystem) labelSystemColumn.BackColor = SystemColors.ActiveCaption;
      else if (sender == columnEditorProject) labelProjectColumn.BackColor = SystemColors.ActiveCaption;
    }

    /// <summary>
    /// Commits again when focus leaves a section, and puts its header back to the inactive caption
    /// colour.
    /// </summary>
    private void editor_Leave(object sender, EventArgs e)
    {
      Save();

      if (sender == templateEditor) labelTemplateInformation.BackColor = SystemColors.InactiveCaption;
      else if (sender == comboProgramView || sender == columnGridEditor) labelProgramView.BackColor = SystemColors.InactiveCaption;
      else if (sender == columnEditorSystem) labelSystemColumn.BackColor = SystemColors.InactiveCaption;
      else if (sender == columnEditorProject) labelProjectColumn.BackColor = SystemColors.InactiveCaption;
    }
    #endregion

    #region Base


    #region Transfer

    /// <summary>
    /// Appends a new column record for the current template and program view. The record is bound
    /// to the program view's default table when that table is valid, and to no table otherwise.
    /// Grid events are off during the change, so adding to the binding does not reload the editors
    /// half way. When the database reports that a matching record already exists, nothing is
    /// inserted and that record's row is selected instead.
    /// </summary>
    public void AddNewColumn()
    {
      columnGridEditor.PerformEvents = false;
      int newColumnIndex = -1;

      if (m_currentTemplate != null && m_currentProgView != null)
      {
        TableDir mainTable = m_currentProgView.DefaultTableDir();
        Guid? tableFk = null;
        if (mainTable.IsValid())
          tableFk = mainTable.PrimaryKey;

        // Project mode needs a user database. Without one the method changes nothing and only
        // turns grid events back on.
        if (m_containsType == 2)
        {
          if (m_userDatabase != null)
          {
            UserColumn nusc = m_userDatabase.NewUserColumn(m_currentTemplate.PrimaryKey, m_currentProgView.PrimaryKey, tableFk, "", "", true);
            if (nusc.IsValid())
            {
              if (!nusc.Found)
              {
                // New project columns are marked modified, so columnGridEditor_CurrentChanged
                // enables the project editor for them.
                nusc.Data.COL_Modified = true;
                // The record is committed before ReOrder so that renumbering works on stored data,
                // and the renumbering is committed separately.
                m_userDatabase.Insert(nusc, 1);
                m_userDatabase.Commit();

                columnGridEditor.Binding.Add(nusc.Data);
                // ReOrder writes each item's list position into COL_SortOrder, so sort order
                // follows grid row order.
                m_userDatabase.ReOrder((IEnumerable<USRCOL>)columnGridEditor.Binding.DataSource, "COL_SortOrder", typeof(UserColumn));
                m_userDatabase.Commit();
                // A new column is always last, so the row to select is Count - 1.
                newColumnIndex = columnGridEditor.Binding.Count - 1;
              }
              else
                newColumnIndex = (nusc.Data.COL_SortOrder.Value - 1);
            }
            else
              throw new Exception(TORLATIX.Core.Translation.Msg("TemplateContentEditor", "7505C90E", "Failed to get a valid user colum instance. Invalid data!"));
          }
        }
        else if (m_containsType == 1)
        {
          SysColumn nusc = m_systemDatabase.NewSysColumn(m_currentTemplate.PrimaryKey, m_currentProgView.PrimaryKey, tableFk, "", "", true);
          if (nusc.IsValid())
          {
            if (!nusc.Found)
            {
              m_systemDatabase.Insert(nusc, 1);
              m_systemDatabase.Commit();

              columnGridEditor.Binding.Add(nusc.Data);
              m_systemDatabase.ReOrder((IEnumerable<SYSCOL>)columnGridEditor.Binding.DataSource, "COL_SortOrder", typeof(SysColumn));
              m_systemDatabase.Commit();
              newColumnIndex = columnGridEditor.Binding.Count - 1;
            }
            else
              newColumnIndex = (((SYSCOL)nusc.Data).COL_SortOrder.Value - 1);
          }
          else
            throw new Exception(TORLATIX.Core.Translation.Msg("TemplateContentEditor", "0FD922E3", "Failed to get a valid system colum instance. Invalid data!"));
        }
      }

      columnGridEditor.PerformEvents = true;

      // With at most one row, setting Position below cannot move the current item and may raise no
      // change event, so the editors are loaded by calling the handler directly.
      if (columnGridEditor.Binding.Count < 2)
        columnGridEditor_CurrentChanged(columnGridEditor.Binding, new EventArgs());

      // The index from an existing record's sort order can lie outside the list. The check keeps
      // Position valid.
      if (newColumnIndex >= 0 && newColumnIndex < columnGridEditor.Binding.Count)
        columnGridEditor.Binding.Position = newColumnIndex;
    }

    /// <summary>
    /// Like AddNewColumn, but it needs a current row and inserts the new record at that row's
    /// position. The rows from there on move down one and ReOrder renumbers them. Example: with the
    /// current row at 2, the new column becomes row 2 and the old row 2 becomes row 3.
    /// </summary>
    public void InsertColumn()
    {
      columnGridEditor.PerformEvents = false;

      int newColumnIndex = -1;
      if (m_currentTemplate != null && m_currentProgView != null && columnGridEditor.Binding.Current != null)
      {
        TableDir mainTable = m_currentProgView.DefaultTableDir();
        Guid? tableFk = null;
        if (mainTable.IsValid())
          tableFk = mainTable.PrimaryKey;

        if (m_containsType == 2)
        {
          if (m_userDatabase != null)
          {
            UserColumn nusc = m_userDatabase.NewUserColumn(m_currentTemplate.PrimaryKey, m_currentProgView.PrimaryKey, tableFk, "", "", true);
            if (nusc.IsValid())
            {
              // The insert point is the current position, with 0 used when the position is out of
              // range.
              newColumnIndex = columnGridEditor.Binding.Position;
              if (newColumnIndex < 0 || newColumnIndex >= columnGridEditor.Binding.Count)
                newColumnIndex = 0;

              if (!nusc.Found)
              {
                nusc.Data.COL_Modified = true;
                m_userDatabase.Insert(nusc, 1);
                m_userDatabase.Commit();

                columnGridEditor.Binding.Insert(newColumnIndex, nusc.Data);
                m_userDatabase.ReOrder((IEnumerable<USRCOL>)columnGridEditor.Binding.DataSource, "COL_SortOrder", typeof(UserColumn));
                m_userDatabase.Commit();
              }
              else
                newColumnIndex = (nusc.Data.COL_SortOrder.Value - 1);
            }
            else
              throw new Exception(TORLATIX.Core.Translation.Msg("TemplateContentEditor", "96B146EA", "Failed to get a valid user colum instance. Invalid data!"));
          }
        }
        else if (m_containsType == 1)
        {
          SysColumn nusc = m_systemDatabase.NewSysColumn(m_currentTemplate.PrimaryKey, m_currentProgView.PrimaryKey, tableFk, "", "", true);
          if (nusc.IsValid())
          {
            newColumnIndex = columnGridEditor.Binding.Position;
            if (newColumnIndex < 0 || newColumnIndex >= columnGridEditor.Binding.Count)
              newColumnIndex = 0;

            if (!nusc.Found)
            {
              m_systemDatabase.Insert(nusc, 1);
              m_systemDatabase.Commit();

              columnGridEditor.Binding.Insert(newColumnIndex, nusc.Data);
              m_systemDatabase.ReOrder((IEnumerable<SYSCOL>)columnGridEditor.Binding.DataSource, "COL_SortOrder", typeof(SysColumn));
              m_systemDatabase.Commit();
            }
            else
              newColumnIndex = (((SYSCOL)nusc.Data).COL_SortOrder.Value - 1);
          }
          else
            throw new Exception(TORLATIX.Core.Translation.Msg("TemplateContentEditor", "18EE2039", "Failed to get a valid system colum instance. Invalid data!"));
        }
      }

      columnGridEditor.PerformEvents = true;

      if (columnGridEditor.Binding.Count < 2)
        columnGridEditor_CurrentChanged(columnGridEditor.Binding, new EventArgs());
      if (newColumnIndex >= 0 && newColumnIndex < columnGridEditor.Binding.Count)
        columnGridEditor.Binding.Position = newColumnIndex;
    }

    /// <summary>
    /// Deletes the current row's record from the database of the active column kind, commits, and
    /// removes the row from the grid. Cast wraps the bound data item in its business object so it
    /// can be passed to Delete.
    /// </summary>
    public void DeleteColumn()
    {
      object columnData = columnGridEditor.Binding.Current;
      if (columnData != null)
      {
        BaseObjects colBase;
        if (m_containsType == 2)
        {
          if (m_userDatabase != null)
          {
            colBase = m_userDatabase.Cast((USRCOL)columnData);
            if (colBase.IsValid())
            {
              m_userDatabase.Delete(colBase, 2);
              m_userDatabase.Commit();
            }
          }
        }
        else if (m_containsType == 1)
        {
          colBase = m_systemDatabase.Cast((SYSCOL)columnData);
          if (colBase.IsValid())
          {
            m_systemDatabase.Delete(colBase, 2);
            m_systemDatabase.Commit();
          }
        }

        columnGridEditor.Binding.Remove(columnData);
      }
    }

    /// <summary>
    /// Turns the current project column into a derivative. It sets COL_Modified on the item bound
    /// to the project editor, pushes the change with UpdateData and enables that editor for
    /// editing. When the column names a data source and its source type converts to less than
    /// 65536, the system lists whose LI_PK equals that source are copied into the user database,
    /// and then the editor's list item grid is refilled.
    /// </summary>
    public void CreateDerivative()
    {
      if (columnGridEditor.Binding.Current != null && m_userDatabase != null)
      {
        USRCOL userColumn = (USRCOL)columnGridEditor.Binding.Current;
        UserColumn uc = (UserColumn)columnEditorProject.DataBinding.DataItem;
        if (uc.IsValid())
        {
          uc.Data.COL_Modified = true;
          columnEditorProject.Modfied = true;
          columnEditorProject.UpdateData();
          columnEditorProject.Enabled = true;
          columnGridEditor.Grid.InvalidateRow(columnGridEditor.Grid.CurrentRow.Index);

          if (!string.IsNullOrEmpty(userColumn.COL_DataSource) && userColumn.COL_DataSourceType.ToInt(0) < 65536)
          {
            // Single quotes in the key are doubled so the value stays one SQL string literal in
            // the filter.
            SYSLIST[] sl = m_systemDatabase.SYSLISTS("LI_PK = '" + userColumn.COL_DataSource.Replace("'", "''") + "'", "", 0, 0);
            m_userDatabase.CopyUserList(sl);
            m_userDatabase.Commit();
          }

          columnEditorProject.FillListItemGrid(true);
        }
        else
          throw new Exception(TORLATIX.Core.Translation.Msg("TemplateContentEditor", "CE6962A7", "Failed to get a valid user colum instance. Invalid data!"));
      }
    }

    /// <summary>
    /// Clears COL_Modified on the current project column and disables the project editor. Lists
    /// copied by CreateDerivative stay in the user database.
    /// </summary>
    public void RemoveDerivative()
    {
      if (columnGridEditor.Binding.Current != null && m_userDatabase != null)
      {
        USRCOL userColumn = (USRCOL)columnGridEditor.Binding.Current;
        UserColumn uc = (UserColumn)columnEditorProject.DataBinding.DataItem;
        if (uc.IsValid())
        {
          uc.Data.COL_Modified = false;
          columnEditorProject.Modfied = true;
          columnEditorProject.UpdateData();
          columnEditorProject.Enabled = false;
          // The row is repainted so RowPrePaint applies the colour for the new flag state.
          columnGridEditor.Grid.InvalidateRow(columnGridEditor.Grid.CurrentRow.Index);
        }
      }
    }

    /// <summary>
    /// Remembers the current row for PasteColumn in the clipboard field of the active kind. It
    /// stores the reference only, then gives the fourth special control a Paste label.
    /// </summary>
    public void CopyColumn()
    {
      object columnData = columnGridEditor.Binding.Current;
      if (columnData != null)
      {
        if (m_containsType == 2)
        {
          m_copy1UsrColumn = (USRCOL)columnData;
        }
        else if (m_containsType == 1)
        {
          m_copy1SysColumn = (SYSCOL)columnData;
        }
        columnGridEditor.ControlsSpecial4 = TORLATIX.Core.Translation.Txt("TemplateContentEditor", "0BA3E5D9", "&Paste");
      }
    }

    /// <summary>
    /// Inserts a copy of the remembered column at the current row, with its template and program
    /// view keys changed to the current ones. A copy is not made when a column with the same bound
    /// table and bound column already exists for this template and program view. In that case the
    /// copied column's own sort order decides which row is selected. Nothing happens when the
    /// clipboard for the active kind is empty.
    /// </summary>
    public void PasteColumn()
    {
      columnGridEditor.PerformEvents = false;
      int newColumnIndex = -1;
      if (m_currentTemplate != null && m_currentProgView != null && columnGridEditor.Binding.Current != null)
      {
        newColumnIndex = columnGridEditor.Binding.Position;
        if (newColumnIndex < 0 || newColumnIndex >= columnGridEditor.Binding.Count)
          newColumnIndex = 0;

        if (m_containsType == 2)
        {
          if (m_userDatabase != null)
          {
            if (m_copy1UsrColumn != null)
            {
              UserColumn col = m_userDatabase.Cast(m_copy1UsrColumn);
              if (col.IsValid())
              {
                UserColumn fcol = m_userDatabase.FindUserColumnByTemplateAndProgViewAndBinding(m_currentTemplate.PrimaryKey, m_currentProgView.PrimaryKey, col.Data.COL_Bound_TableDir_REF, col.Data.COL_Bound_Column);
                if (!fcol.IsFound())
                {
                  // Copy(null) builds a new record. Only the two foreign keys are rewritten, and
                  // the other fields come from the source.
                  UserColumn ncol = (UserColumn)col.Copy(null);
                  ncol.Data.COL_ProgView_FK = m_currentProgView.PrimaryKey;
                  ncol.Data.COL_Template_FK = m_currentTemplate.PrimaryKey;
                  m_userDatabase.Insert(ncol, 1);
                  m_userDatabase.Commit();

                  columnGridEditor.Binding.Insert(newColumnIndex, ncol.Data);
                  m_userDatabase.ReOrder((IEnumerable<USRCOL>)columnGridEditor.Binding.DataSource, "COL_SortOrder", typeof(UserColumn));
                  m_userDatabase.Commit();
                }
                else
                  newColumnIndex = (col.Data.COL_SortOrder.Value - 1);
              }
              else
                throw new Exception(TORLATIX.Core.Translation.Msg("TemplateContentEditor", "40CA80C1", "Failed to get a valid user colum instance. Invalid data!"));
            }
          }
        }
        else if (m_containsType == 1)
        {
          if (m_copy1SysColumn != null)
          {
            SysColumn col = m_systemDatabase.Cast(m_copy1SysColumn);
            if (col.IsValid())
            {
              SysColumn fcol = SystemDatabase.FindSysColumnByTemplateAndProgViewAndBinding(m_currentTemplate.PrimaryKey, m_currentProgView.PrimaryKey, col.Data.COL_Bound_TableDir_REF, col.Data.COL_Bound_Column);
              if (!fcol.IsFound())
              {
                SysColumn ncol = (SysColumn)col.Copy(null);
                ncol.Data.COL_ProgView_FK = m_currentProgView.PrimaryKey;
                ncol.Data.COL_Template_FK = m_currentTemplate.PrimaryKey;
                m_systemDatabase.Insert(ncol, 1);
                m_systemDatabase.Commit();

                columnGridEditor.Binding.Insert(newColumnIndex, ncol.Data);
                m_systemDatabase.ReOrder((IEnumerable<SYSCOL>)columnGridEditor.Binding.DataSource, "COL_SortOrder", typeof(SysColumn));
                m_systemDatabase.Commit();
              }
              else
                newColumnIndex = (((SYSCOL)col.Data).COL_SortOrder.Value - 1);
            }
            else
              throw new Exception(TORLATIX.Core.Translation.Msg("TemplateContentEditor", "4FC1870D", "Failed to get a valid system colum instance. Invalid data!"));
          }
        }
      }

      columnGridEditor.PerformEvents = true;

      if (columnGridEditor.Binding.Count < 2)
        columnGridEditor_CurrentChanged(columnGridEditor.Binding, new EventArgs());
      if (newColumnIndex >= 0 && newColumnIndex < columnGridEditor.Binding.Count)
        columnGridEditor.Binding.Position = newColumnIndex;
    }

    /// <summary>
    /// Moves a bound item to toIndex by removing and reinserting it, then renumbers COL_SortOrder
    /// and commits. T is the bound data type, and transport picks the database: UserColumn means
    /// the user database (skipped when there is none), anything else the system database. Example:
    /// in 5 rows, moving row 1 to index 3 removes it (4 rows left) and inserts it as the fourth
    /// row.
    /// </summary>
    private void MoveColumn<T>(object data, int toIndex, Type transport)
    {
      columnGridEditor.PerformEvents = false;

      T mCol = (T)data;
      columnGridEditor.Binding.Remove(mCol);
      columnGridEditor.Binding.Insert(toIndex, mCol);

      if (transport.Equals(typeof(UserColumn)))
      {
        if (m_userDatabase != null)
        {
          m_userDatabase.ReOrder((IEnumerable<T>)columnGridEditor.Binding.DataSource, "COL_SortOrder", transport);
          m_userDatabase.Commit();
        }
      }
      else
      {
        m_systemDatabase.ReOrder((IEnumerable<T>)columnGridEditor.Binding.DataSource, "COL_SortOrder", transport);
        m_systemDatabase.Commit();
      }

      columnGridEditor.PerformEvents = true;
    }
    #endregion


    #endregion

    #region Events

    private void columnGridEditor_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {
    }

    private void columnGridEditor_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
    {
    }

    private void columnGridEditor_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
    {
    }

    /// <summary>
    /// Colours rows on the project tab only. Rows with the first flag (cell 0) become Bisque, rows
    /// with the modified flag (cell 1) become LightCyan, and all other rows get the default colour
    /// back. These match the NEW, DERI and ORIG legend labels shown in that mode.
    /// </summary>
    private void columnGridEditor_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
    {
      if (m_containsType == 2)
      {
        if ((bool)columnGridEditor.Grid.Rows[e.RowIndex].Cells[0].Value)
          columnGridEditor.Grid.Rows[e.RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.Bisque;
        else if ((bool)columnGridEditor.Grid.Rows[e.RowIndex].Cells[1].Value)
          columnGridEditor.Grid.Rows[e.RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.LightCyan;
        else
          columnGridEditor.Grid.Rows[e.RowIndex].DefaultCellStyle.BackColor = m_gridDefaultBackColor;
      }
    }

    private void columnGridEditor_ContextMenuClick(object sender, ContextMenuArgs e)
    {
      // Pending edits are committed before any structural change, so nothing unsaved is lost when
      // rows are rebuilt.
      Save();

      // Item numbers 1 to 7 come from the grid editor's context menu: add, insert, delete, create
      // derivative, remove derivative, copy, paste.
      switch (e.ContextItem)
      {
        case 1: AddNewColumn(); break;
        case 2: InsertColumn(); break;
        case 3: DeleteColumn(); break;
        case 4: CreateDerivative(); break;
        case 5: RemoveDerivative(); break;
        case 6: CopyColumn(); break;
        case 7: PasteColumn(); break;
      }
    }

    private void columnGridEditor_AddingNew(object sender, AddingNewEventArgs e)
    {
    }

    /// <summary>
    /// Loads the column editors for the new current row. Nothing happens while reordering is
    /// enabled. For a project column, the system editor shows the system column with the same
    /// primary key, and it is disabled and cleared when none exists. The project editor shows the
    /// project record itself, editable only when COL_Modified is set. For a system column only the
    /// system editor is loaded. Each editor gets a one-entry navigator list holding the row's key.
    /// </summary>
    private void columnGridEditor_CurrentChanged(object sender, EventArgs e)
    {
      if (!columnGridEditor.EnableReorder)
      {
        BaseObjects columnBase;
        BindingSource src = (BindingSource)sender;
        if (src.Current != null)
        {
          List<NavigatorObjects> tNav = new List<NavigatorObjects>(0);
          if (src.Current.GetType().Equals(typeof(USRCOL)))
          {
            USRCOL userColData = (USRCOL)src.Current;
            tNav.Add(new NavigatorObjects(userColData.COL_PK));

            // A project column is matched to its system original by the same COL_PK.
            columnBase = m_systemDatabase.FindSysColumnByPK(userColData.COL_PK);
            if (columnBase.IsFound())
            {
              columnEditorSystem.DataBinding.DataItem = columnBase;
              columnEditorSystem.UpdateControls(true);
              columnEditorSystem.NavigatorSource = tNav;
              columnEditorSystem.SysTemplate = m_currentTemplate;
              columnEditorSystem.Enabled = true;
              columnEditorSystem.Modfied = false;
            }
            else
            {
              columnEditorSystem.Enabled = false;
              columnEditorSystem.ClearInputs();
            }

            if (m_userDatabase != null)
            {
              columnBase = m_userDatabase.Cast(userColData);
              columnEditorProject.DataBinding.DataItem = columnBase;
              columnEditorProject.UpdateControls(true);
              columnEditorProject.NavigatorSource = tNav;
              columnEditorProject.SysTemplate = m_currentTemplate;
              if (userColData.COL_Modified.ToBool())
                columnEditorProject.Enabled = true;
              else
                columnEditorProject.Enabled = false;
              columnEditorProject.Modfied = false;

              USRLIST[] lis = (columnBase as UserColumn).GetWorkingList(m_systemDatabase);
            }
            else
            {
              columnEditorProject.Enabled = false;
              columnEditorProject.ClearInputs();
            }
          }
          else if (src.Current.GetType().Equals(typeof(SYSCOL)))
          {
            SYSCOL sysColData = (SYSCOL)src.Current;
            tNav.Add(new NavigatorObjects(sysColData.COL_PK));

            columnBase = m_systemDatabase.Cast(sysColData);
            columnEditorSystem.DataBinding.DataItem = columnBase;
            columnEditorSystem.UpdateControls(true);
            columnEditorSystem.NavigatorSource = tNav;
            columnEditorSystem.SysTemplate = m_currentTemplate;
            columnEditorSystem.Enabled = true;
            columnEditorSystem.Modfied = false;
          }
        }
      }
    }

    private void columnGridEditor_PositionChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Moves a dragged row to the row under the drop point and selects that row. The drop point
    /// comes in screen coordinates and is converted to grid client coordinates before hit testing.
    /// A drop outside any row does nothing. The data type in the drag payload decides which
    /// database is renumbered.
    /// </summary>
    private void columnGridEditor_DragDrop(object sender, DragEventArgs e)
    {
      Point p = columnGridEditor.Grid.PointToClient(new Point(e.X, e.Y));
      DataGridView.HitTestInfo hit = columnGridEditor.Grid.HitTest(p.X, p.Y);
      if (hit.RowIndex < 0) return;
      if (e.Data.GetDataPresent(typeof(USRCOL)))
        MoveColumn<USRCOL>(e.Data.GetData(typeof(USRCOL)), hit.RowIndex, typeof(UserColumn));
      else if (e.Data.GetDataPresent(typeof(SYSCOL)))
        MoveColumn<SYSCOL>(e.Data.GetData(typeof(SYSCOL)), hit.RowIndex, typeof(SysColumn));
      columnGridEditor.Binding.Position = hit.RowIndex;
    }

    /// <summary>
    /// Moves a row one step up (Direction 1) or down (Direction 2) when it is not already at that
    /// end. Example: moving row 3 up changes e.Index to 2 before MoveColumn. A down move is allowed
    /// only while the index is below Rows.Count - 1.
    /// </summary>
    private void columnGridEditor_RowMove(object sender, RowMoveArgs e)
    {
      if ((e.Direction == 1 && e.Index > 0) || (e.Direction == 2 && e.Index < columnGridEditor.Grid.Rows.Count - 1))
      {
        if (e.Direction == 1)
          e.Index = e.Index - 1;
        else
          e.Index = e.Index + 1;

        if (e.DataItem.GetType().Equals(typeof(USRCOL)))
          MoveColumn<USRCOL>(e.DataItem, e.Index, typeof(UserColumn));
        else if (e.DataItem.GetType().Equals(typeof(SYSCOL)))
          MoveColumn<SYSCOL>(e.DataItem, e.Index, typeof(SysColumn));
      }

      // After an upward request the binding also steps one row up, so that the moved row becomes
      // the selection again.
      if (e.Direction == 1)
        columnGridEditor.Binding.MovePrevious();
    }

    private void columnGridEditor_EnableReorderChanged(object sender, EventArgs e)
    {
    }

    #endregion

    #region Base


    /// <summary>
    /// Loads the short navigator list of templates from the system database, filtered by criteria.
    /// Assigning NavigatorSource drives Content_Current for the selected entry.
    /// </summary>
    public override void FillData(string criteria = null)
    {
      List<NavigatorObjects> ln = m_systemDatabase.SYSTPLNavigatorShortList(criteria, "The list of metafiles is empty", 0, 0).ToList();

      NavigatorSource = ln;
    }

    /// <summary>
    /// Rebinds the grid to the columns of the current template and program view, or clears it when
    /// either is invalid. In project mode the template is first copied into the user database, and
    /// the working column list is then taken from both databases. With gotoFirst set, the binding
    /// goes to the last row while events are off and back to the first row with events on. That
    /// forces a real position change, so CurrentChanged loads the editors. Example: with 5 columns
    /// the position goes to 4 silently, then to 0 with an event.
    /// </summary>
    private void FillColumnGrid(bool gotoFirst)
    {
      int nrOfColumns = 0;
      if (m_currentTemplate.IsValid() && m_currentProgView.IsValid())
      {
        columnGridEditor.PerformEvents = false;

        if (m_containsType == 2)
        {
          if (m_userDatabase != null)
          {
            m_templateCeator.CopyTemplateToUser(m_currentTemplate, m_currentProgView, m_userDatabase, false);
            // The same list goes to the project editor and to the grid, so both work on the same
            // USRCOL items.
            List<USRCOL> workColumns = m_systemDatabase.GetWorkingTemplate(m_currentTemplate.PrimaryKey, m_currentProgView.PrimaryKey, m_userDatabase, false).ToList();

            columnEditorProject.ProgView = m_currentProgView;
            columnEditorProject.UsrColumns = workColumns;
            columnGridEditor.Binding.DataSource = workColumns;
            nrOfColumns = workColumns.Count;
            // With no rows there is no current item to load, so both editors are disabled and
            // cleared explicitly.
            if (nrOfColumns <= 0)
            {
              columnEditorProject.Enabled = false;
              columnEditorProject.ClearInputs();
              columnEditorSystem.Enabled = false;
              columnEditorSystem.ClearInputs();
            }
          }
          else
            gotoFirst = false;
        }
        else if (m_containsType == 1)
        {
          // Selects the system columns whose template and program view foreign keys both match the
          // current ones.
          string filter = "(" + ESQL.EqualGUID("COL_Template_FK") + " = '" + m_currentTemplate.PrimaryKey +
            "' AND " + ESQL.EqualGUID("COL_ProgView_FK") + " = '" + m_currentProgView.PrimaryKey + "')";
          List<SYSCOL> sysColumns = m_systemDatabase.SYSCOLS(filter, "", 0, 0).ToList();
          columnEditorSystem.ProgView = m_currentProgView;
          columnEditorSystem.SysColumns = sysColumns;
          columnGridEditor.Binding.DataSource = sysColumns;
          nrOfColumns = sysColumns.Count;
          if (nrOfColumns <= 0)
          {
            columnEditorSystem.Enabled = false;
            columnEditorSystem.ClearInputs();
          }
        }

        if (gotoFirst)
          columnGridEditor.Binding.MoveLast();
        columnGridEditor.PerformEvents = true;

        if (gotoFirst)
        {
          if (nrOfColumns > 1)
            columnGridEditor.Binding.MoveFirst();
          else
            columnGridEditor_CurrentChanged(columnGridEditor.Binding, new EventArgs());
        }
      }
      else
        columnGridEditor.Binding.Clear();
    }

    /// <summary>
    /// Fills comboProgramView with the program views that belong to the running program's ID. Each
    /// item carries the display text, the PV_PK key (read back as SelectedValue) and the view type.
    /// </summary>
    private int FillProgramViewCombo(Guid? current)
    {
      int index = -1;
      int idx = 1;
      PROGVIEW[] sysProgViews = m_systemDatabase.PROGVIEWS(ESQL.EqualGUID("PV_UserProgram_REF") + " = '" + Common.Application.ProgramID + "'", "", 0, 0);

      List<AdvancedItem> items = sysProgViews.Select(r => new AdvancedItem(new string[] { r.Display }, r.PV_PK, r.PV_Type, null)).ToList();

      comboProgramView.DataSource = items;

      return index;
    }

    /// <summary>
    /// Switches the grid between system and project columns and loads them, once a program view is
    /// selected. Project mode creates any missing column editors and shows the legend labels. It
    /// expands the project panel and labels the derivative special controls. System mode hides the
    /// project panel and clears those labels. Reordering is turned off so CurrentChanged reloads
    /// the editors.
    /// </summary>
    private void tabColumns_SelectedIndexChanged(object sender, EventArgs e)
    {
      m_containsType = tabColumns.SelectedIndex + 1;

      if (comboProgramView.SelectedValue != null)
      {
        columnGridEditor.EnableReorder = false;
        if (m_containsType == 2)
        {
          // User
          if (!columnEditorSystem.Created)
            ShowColumnEditor(columnEditorSystem, m_systemDatabase);

          if (m_userDatabase != null)
          {
            labelORIG.Visible = labelDERI.Visible = labelNEW.Visible = true;

            if (!columnEditorProject.Created)
              ShowColumnEditor(columnEditorProject, m_userDatabase);
            splitColumn.Panel2Collapsed = false;
            TemplateContentEditor_Resize(this, null);
            columnGridEditor.ControlsSpecial1 = TORLATIX.Core.Translation.Txt("TemplateContentEditor", "C4333CB2", "Create &derivative");
            columnGridEditor.ControlsSpecial2 = TORLATIX.Core.Translation.Txt("TemplateContentEditor", "866DB8CE", "&Remove");
            m_onLoad = true;
            // Nudging the splitter one pixel and back, with m_onLoad set, makes the newly shown
            // project panel lay itself out without saving a changed geometry.
            splitColumn.SplitterDistance = splitColumn.SplitterDistance - 1;
            splitColumn.SplitterDistance = splitColumn.SplitterDistance + 1;
            m_onLoad = false;
          }
        }
        else if (m_containsType == 1)
        {
          // System
          labelORIG.Visible = labelDERI.Visible = labelNEW.Visible = false;

          if (!columnEditorSystem.Created)
            ShowColumnEditor(columnEditorSystem, m_systemDatabase);
          splitColumn.Panel2Collapsed = true;
          columnGridEditor.ControlsSpecial1 = "";
          columnGridEditor.ControlsSpecial2 = "";
        }

        FillColumnGrid(true);
      }
    }

    /// <summary>
    /// Resolves the chosen program view and reloads the grid. The first time no column editor
    /// exists yet, so the tab handler runs instead to create them before it fills the grid. Changes
    /// made by code while m_onLoad is set are ignored.
    /// </summary>
    private void comboProgramView_SelectedIndexChanged(object sender, EventArgs e)
    {
      columnGridEditor.EnableReorder = false;
      if (!m_onLoad)
      {
        if (comboProgramView.SelectedValue != null)
        {
          m_currentProgView = m_systemDatabase.FindProgViewByPK((Guid)comboProgramView.SelectedValue);
          if (!columnEditorSystem.Created)
            tabColumns_SelectedIndexChanged(tabColumns, new EventArgs());
          else
            FillColumnGrid(true);
        }
      }
    }

    /// <summary>
    /// Ctrl plus digits 1 to 7 move focus between sections, and Ctrl+Enter saves. 6 and 7 act only
    /// on the project tab. 5 and 7 also pass the key on to the column editor. Combinations with Alt
    /// are ignored.
    /// </summary>
    public override void PerformKey(object sender, KeyEventArgs e)
    {
      if (e.Control && !e.Alt)
      {
        if (e.KeyCode == Keys.D1)
        { templateEditor.Focus(); }
        else if (e.KeyCode == Keys.D2)
        {
          comboProgramView.Focus();
        }
        else if (e.KeyCode == Keys.D3)
        {
          columnGridEditor.Focus();
        }
        else if (e.KeyCode == Keys.D4)
        {
          columnEditorSystem.Focus();
        }
        else if (e.KeyCode == Keys.D5)
        {
          columnEditorSystem.Focus();
          columnEditorSystem.PerformKey(sender, e);
        }
        else if (e.KeyCode == Keys.D6 && m_containsType == 2)
        {
          columnEditorProject.Focus();
        }
        else if (e.KeyCode == Keys.D7 && m_containsType == 2)
        {
          columnEditorProject.Focus();
          columnEditorProject.PerformKey(sender, e);
        }
        else if (e.KeyCode == Keys.Return)
        {
          Save();
        }
      }
    }

    /// <summary>
    /// Pushes control values of all editors into their bound objects and commits the system
    /// database, then the user database. A commit whose state is not executed is rolled back and
    /// sets the count to zero. A failure on the user side therefore zeroes the system count too.
    /// Example: 2 system rows and 1 user row give 3 and show the bubble. If the user commit fails
    /// the total is 0 and no bubble appears, though the system commit stands.
    /// </summary>
    public override void Save()
    {
      base.Save();

      // If current changes not updated first
      templateEditor.UpdateData();
      columnEditorSystem.UpdateData();

      int result = m_systemDatabase.Commit();

      if (!m_systemDatabase.CurrentState.Executed)
      {
        m_systemDatabase.Rollback();
        result = 0;
      }

      if (m_userDatabase != null)
      {
        columnEditorProject.UpdateData();

        result += m_userDatabase.Commit();

        if (!m_userDatabase.CurrentState.Executed)
        {
          m_userDatabase.Rollback();
          result = 0;
        }
      }

      if (result > 0)
      {
        InfoBubble ib = new InfoBubble(TORLATIX.Core.Translation.Msg("TemplateContentEditor", "40995421", "Metafile changes saved"));
        ib.Show();
      }
    }

    /// <summary>
    /// Deletes the current template, commits, and leaves every section empty and disabled until
    /// another template is chosen. Column editors are reset only if they were ever created.
    /// </summary>
    public void Delete()
    {
      if (m_currentTemplate.IsValid())
      {
        m_systemDatabase.Delete(m_currentTemplate, 1);
        m_systemDatabase.Commit();

        NavigatorSource = null;

        templateEditor.DataBinding.DataItem = null;
        templateEditor.NavigatorSource = null;
        templateEditor.ClearInputs();
        templateEditor.Modfied = false;
        templateEditor.Enabled = false;

        columnGridEditor.DataSource = null;
        columnGridEditor.Enabled = false;
        comboProgramView.Enabled = false;

        if (columnEditorSystem.Created)
        {
          columnEditorSystem.DataBinding.DataItem = null;
          columnEditorSystem.NavigatorSource = null;
          columnEditorSystem.ClearInputs();
          columnEditorSystem.Modfied = false;
          columnEditorSystem.Enabled = false;
        }

        if (columnEditorProject.Created)
        {
          columnEditorProject.DataBinding.DataItem = null;
          columnEditorProject.NavigatorSource = null;
          columnEditorProject.ClearInputs();
          columnEditorProject.Modfied = false;
          columnEditorProject.Enabled = false;
        }
      }
    }


    /// <summary>
    /// Loads the template selected in the navigator into the template editor and enables the column
    /// sections. The current template and all catalog databases are cleared first, so a template
    /// without a catalog does not keep the previous one's catalog. A catalog database is opened
    /// only when the template has a catalog reference and a BasedOn reference and the catalog's
    /// connection is valid. One instance is shared by the three editors and m_catalogDatabase. An
    /// unknown key throws.
    /// </summary>
    protected override void Content_Current(object sender, EventArgs e)
    {
      base.Content_Current(sender, e);

      if (m_performEvents)
      {
        m_currentTemplate = null;

        columnEditorProject.CatalogDatabase = columnEditorSystem.CatalogDatabase = templateEditor.CatalogDatabase = null;

        BindingSource src = (BindingSource)sender;
        NavigatorObjects ncurrent = (NavigatorObjects)src.Current;

        if (ncurrent != null)
        {
          m_currentTemplate = m_systemDatabase.FindSysTemplateByPK(ncurrent.Value);
          if (!m_currentTemplate.IsValid())
            throw new Exception("Failed to get a valid template. Invalid data!");

          List<NavigatorObjects> ni = new List<NavigatorObjects>();
          ni.Add(ncurrent);

          templateEditor.DataBinding.DataItem = m_currentTemplate;
          templateEditor.UpdateControls(true);

          if (m_currentTemplate.Data.TPL_Catalog_REF.HasValue)
          {
            CatalogDir cat = m_systemDatabase.FindCatalogDirByPK(m_currentTemplate.Data.TPL_Catalog_REF.Value);
            if (cat.IsValid())
            {
              ConnectionInfo cnf = cat.GetConnection();
              if (m_currentTemplate.Data.TPL_BasedOn_REF.HasValue && cnf.IsValid())
              {
                // A connector built on the catalog's connection opens the named metafile database.
                DataConnector dc = new DataConnector(new DataConnector(cnf), "TransferMetaData.metafile.db", true);
                columnEditorProject.CatalogDatabase = m_catalogDatabase = columnEditorSystem.CatalogDatabase = templateEditor.CatalogDatabase = 
                  new TORLATIX.WinCan.Database.CatalogDatabase(dc, false);
              }
            }
          }

          templateEditor.NavigatorSource = ni;
          templateEditor.Modfied = false;
          templateEditor.Enabled = true;

          columnGridEditor.Enabled = true;
          comboProgramView.Enabled = true;
        }
      }
    }


    /// <summary>
    /// A navigation in the template editor reloads the column grid. Navigations in the column
    /// editors need no action here.
    /// </summary>
    private void Navigator_CurrentChanged(object sender, DataBindingEventArgs e)
    {
      if (sender == templateEditor)
      {
        FillColumnGrid(true);
      }
      else if (sender == columnEditorSystem)
      {
      }
      else if (sender == columnEditorProject)
      {
      }
    }

    protected override void Content_Adding(object sender, System.ComponentModel.AddingNewEventArgs e)
    {
      // A new item requested through the content binding is created by the template editor.
      templateEditor.PerformAddingNew(sender, e);
    }

    private void Navigator_AddingNew(object sender, DataBindingEventArgs e)
    {
      if (sender == templateEditor)
      {
      }
      else if (sender == columnEditorSystem)
      {
      }
      else if (sender == columnEditorProject)
      {
      }
    }

    protected override void Content_ListChanged(object sender, ListChangedEventArgs e)
    {
    }

    private void Navigator_Delete(object sender, DataBindingEventArgs e)
    {
      if (sender == templateEditor)
      {
      }
      else if (sender == columnEditorSystem)
      {
      }
      else if (sender == columnEditorProject)
      {
      }
    }

    protected override void Content_DataError(object sender, BindingManagerDataErrorEventArgs e)
    {
    }

    private void Navigator_DataError(object sender, DataBindingEventArgs e)
    {
      if (sender == templateEditor)
      {
      }
      else if (sender == columnEditorSystem)
      {
      }
      else if (sender == columnEditorProject)
      {
      }
    }

    /// <summary>
    /// Handles every Templates menu item by comparing sender. Template management and delete save
    /// first and refresh the navigator tree when they succeed. Delete asks for confirmation with No
    /// as the default button. The assign dialogs need a valid template, and Distribute needs a user
    /// database. Expert mode is toggled in the system editor, whose result sets the check mark, and
    /// in the project editor too when it exists.
    /// </summary>
    protected override void Content_MenuStripItem_Click(object sender, EventArgs e)
    {
      base.Content_MenuStripItem_Click(sender, e);

      if (sender == menuStripItem11)
      {
        TemplateManager frm = new TemplateManager(Common.Application.Title);
        frm.SysTemplate = m_currentTemplate;
        frm.UserDatabase = m_userDatabase;
        if (frm.ShowDialog(ShowMode.UserInteraction, PresetMode.Default, Common.Application.Configuration) == DialogResult.OK)
        {
          Save();
          if (NavigatorTree != null)
            NavigatorTree.RefreshTree();
        }
      }
      else if (sender == menuStripItem12)
      {
        if (m_currentTemplate.IsValid())
        {
          if (MessageBox.Show(TORLATIX.Core.Translation.Msg("TemplateContentEditor", "8A0BE9F7", "Are you sure to delete this template?"), Common.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
          {
            Save();
            Delete();

            if (NavigatorTree != null)
              NavigatorTree.RefreshTree();
          }
        }
        else
          MBLib.InfoMsg(TORLATIX.Core.Translation.Msg("TemplateContentEditor", "024094A1", "No template selected"));
      }
      else if (sender == menuStripItem13)
      {
        // Export is handed on as a message with the current template. This editor does not run it.
        Messaging.SpreadMessage(this, Messages.Export, m_currentTemplate);
      }
      else if (sender == m_menuItemAssignCatalogs)
      {
        if (m_currentTemplate.IsValid())
        {
          TemplateAssignCatalog frm = new TemplateAssignCatalog(Common.Application.Title);
          frm.SysTemplate = m_currentTemplate;

          if (frm.ShowDialog(ShowMode.UserInteraction, PresetMode.Default, Common.Application.Configuration) == DialogResult.OK)
          {
          }
        }
        else
          MBLib.InfoMsg(TORLATIX.Core.Translation.Msg("TemplateContentEditor", "0F804E45", "No template selected"));
      }
      else if (sender == m_menuItemEditProgView)
      {
        // Editing the program view reuses the combo's context-menu handler.
        contextMenuEdit.PerformClick();
      }
      else if (sender == m_menuItemEditSymbols)
      {
        if (m_currentTemplate.IsValid())
        {
          TemplateAssignSymbols frm = new TemplateAssignSymbols(Common.Application.Title);
          frm.SysTemplate = m_currentTemplate;
          frm.UserDatabase = m_userDatabase;

          if (frm.ShowDialog(ShowMode.UserInteraction, PresetMode.Default, Common.Application.Configuration) == DialogResult.OK)
          {
          }
        }
        else
          MBLib.InfoMsg(TORLATIX.Core.Translation.Msg("TemplateContentEditor", "0F804E45", "No template selected"));
      }
      else if (sender == m_menuItemEditClassification)
      {
        if (m_currentTemplate.IsValid())
        {
          TemplateAssignClassification frm = new TemplateAssignClassification(Common.Application.Title);
          frm.SysTemplate = m_currentTemplate;
          frm.UserDatabase = m_userDatabase;

          if (frm.ShowDialog(ShowMode.UserInteraction, PresetMode.Default, Common.Application.Configuration) == DialogResult.OK)
          {
          }
        }
        else
          MBLib.InfoMsg(TORLATIX.Core.Translation.Msg("TemplateContentEditor", "0F804E45", "No template selected"));
      }
      else if (sender == m_menuItemDistribute)
      {
        if (m_userDatabase != null)
        {
          TemplateDistribute frm = new TemplateDistribute(Common.Application.Title);
          frm.SysTemplate = m_currentTemplate;
          frm.UserDatabase = m_userDatabase;
          if (frm.ShowDialog(ShowMode.UserInteraction, PresetMode.Default, Common.Application.Configuration) == DialogResult.OK)
          {
          }
        }
        else
          MBLib.InfoMsg(TORLATIX.Core.Translation.Msg("TemplateContentEditor", "1E9B3550", "User database required"));
      }
      else if (sender == m_menuItemToggleExpertMode)
      {
        m_menuItemToggleExpertMode.Checked = columnEditorSystem.ToggleExpertMode();
        if (columnEditorProject.Created)
          columnEditorProject.ToggleExpertMode();
      }
    }

    /// <summary>
    /// Opens the properties of the current program view. After OK the combo is refilled under
    /// m_onLoad so that the changing list does not trigger a reload. Selecting the view again
    /// afterwards then runs the selection handler once, with m_onLoad cleared, to reload its
    /// columns.
    /// </summary>
    private void contextMenuEdit_Click(object sender, EventArgs e)
    {
      if (m_currentProgView.IsValid())
      {
        ProgramViewProperties frm = new ProgramViewProperties(Common.Application.Title);
        frm.ProgramView = m_currentProgView;

        if (frm.ShowDialog(ShowMode.UserInteraction, PresetMode.Default, Common.Application.Configuration) == DialogResult.OK)
        {
          m_onLoad = true;
          int index = FillProgramViewCombo(null);
          m_onLoad = false;
          comboProgramView.SelectedValue = m_currentProgView.PrimaryKey;
        }
      }
      else
        MBLib.InfoMsg(TORLATIX.Core.Translation.Msg("TemplateContentEditor", "2E613101", "No proramview selected"));
    }

    private void contextMenuNew_Click(object sender, EventArgs e)
    {
      // Creates a new program view record with a placeholder name and opens its properties. After
      // OK it is selected the same way as in contextMenuEdit_Click.
      ProgView nprv = Common.Application.Program.NewProgView("<NEW PROGRAM VIEW>", "SewPipe2", true);
      if (nprv.IsValid())
      {
        ProgramViewProperties frm = new ProgramViewProperties(Common.Application.Title);
        frm.ProgramView = nprv;

        if (frm.ShowDialog(ShowMode.UserInteraction, PresetMode.Default, Common.Application.Configuration) == DialogResult.OK)
        {
          m_onLoad = true;
          int index = FillProgramViewCombo(null);
          m_onLoad = false;
          comboProgramView.SelectedValue = nprv.PrimaryKey;
        }
      }
    }

    /// <summary>
    /// Deletes the current program view, refills the combo and leaves it with nothing selected,
    /// then refreshes the grid.
    /// </summary>
    private void contextMenuDelete_Click(object sender, EventArgs e)
    {
      if (m_currentProgView.IsValid())
      {
        m_systemDatabase.Delete(m_currentProgView, 1);
        m_systemDatabase.Commit();

        m_onLoad = true;
        int index = FillProgramViewCombo(null);
        m_onLoad = false;
        comboProgramView.SelectedIndex = -1;

        FillColumnGrid(true);
      }
    }

    /// <summary>
    /// Captures every system column of the current template and program view for a batch paste and
    /// enables the paste item.
    /// </summary>
    private void contextMenuCopy_Click(object sender, EventArgs e)
    {
      if (m_currentTemplate.IsValid() && m_currentProgView.IsValid())
      {
        string filter = "(" + ESQL.EqualGUID("COL_Template_FK") + " = '" + m_currentTemplate.PrimaryKey +
          "' AND " + ESQL.EqualGUID("COL_ProgView_FK") + " = '" + m_currentProgView.PrimaryKey + "')";
        m_copyColumns = m_systemDatabase.SYSCOLS(filter, "", 0, 0);

        contextMenuCopy.Checked = true;
        contextMenuPaste.Enabled = true;
        MessageBox.Show("Columns saved to clipboard", Common.Application.Title, MessageBoxButtons.OK);
      }
    }

    /// <summary>
    /// After confirmation, clones each captured column into the current template and program view.
    /// Any column already present with the same bound table and column is skipped. total counts
    /// every captured column and copied counts the inserted ones. Example: 5 captured with 2
    /// already present gives total 5 and copied 3. Inserts bypass sort-order assignment, run in one
    /// commit, and are followed by Clear. The handler then reruns the selection so the grid
    /// reloads.
    /// </summary>
    private void contextMenuPaste_Click(object sender, EventArgs e)
    {
      int total = 0;
      int copied = 0;
      if (MessageBox.Show("Would you like to paste column?", Common.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
      {
        if (m_currentTemplate.IsValid() && m_currentProgView.IsValid() && m_copyColumns != null)
        {
          foreach (SYSCOL scol in m_copyColumns)
          {
            SysColumn col = m_systemDatabase.Cast(scol);
            SysColumn ncol = (SysColumn)col.Copy(null);
            ncol.Data.COL_Template_FK = m_currentTemplate.PrimaryKey;
            ncol.Data.COL_ProgView_FK = m_currentProgView.PrimaryKey;

            SysColumn alreadyCol = m_systemDatabase.FindSysColumnByTemplateAndProgViewAndBinding(m_currentTemplate.PrimaryKey, m_currentProgView.PrimaryKey, scol.COL_Bound_TableDir_REF, scol.COL_Bound_Column);
            if (!alreadyCol.IsFound())
            {
              ncol.BypassSortOrder = true;
              m_systemDatabase.Insert(ncol, 1);
              copied++;
            }
            total++;
          }
          m_systemDatabase.Commit();
          m_systemDatabase.Clear();
        }
      }

      MessageBox.Show("Total: " + total + " Columns copied, " + copied + " already exists, " + (total - copied) + " ready to copy!", Common.Application.Title, MessageBoxButtons.OK);
      comboProgramView_SelectedIndexChanged(comboProgramView, new EventArgs());
    }

    #endregion
    #endregion

    #region Methods

    /// <summary>
    /// Hides object.GetType without the new keyword. Calls made through a TemplateContentEditor
    /// reference get this method, and calls through object or a base reference use the runtime
    /// type.
    /// </summary>
    public Type GetType()
    {
      return typeof(TemplateContentEditor);
    }

    #endregion

    #region Component Designer generated code

    /// <summary>
    /// Container for the context menu and tooltip. Dispose releases it.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.SplitContainer splitMain;
    private System.Windows.Forms.SplitContainer splitTemplate;
    private TemplateEditor templateEditor;
    private System.Windows.Forms.Label labelTemplateInformation;
    private System.Windows.Forms.SplitContainer splitColumn;
    private System.Windows.Forms.Label labelSystemColumn;
    private System.Windows.Forms.Label labelProjectColumn;
    private System.Windows.Forms.Label labelProgramView;
    private BaseGridEditor columnGridEditor;
    private AdvancedCombo comboProgramView;
    private TemplateColumnEditor columnEditorSystem;
    private TemplateColumnEditor columnEditorProject;
    private System.Windows.Forms.ContextMenuStrip contextMenu;
    private System.Windows.Forms.ToolStripMenuItem contextMenuEdit;
    private System.Windows.Forms.ToolStripMenuItem contextMenuNew;
    private System.Windows.Forms.Button buttonShowHideTemplate;
    private System.Windows.Forms.Button buttonShowHideColumns;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Label labelORIG;
    private System.Windows.Forms.Label labelDERI;
    private System.Windows.Forms.Label labelNEW;
    private System.Windows.Forms.TabControl tabColumns;
    private System.Windows.Forms.TabPage tabPage1;
    private System.Windows.Forms.ToolStripMenuItem contextMenuDelete;
    private System.Windows.Forms.ToolTip toolTip;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem contextMenuCopy;
    private System.Windows.Forms.ToolStripMenuItem contextMenuPaste;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the control tree. splitMain holds the template section and, below it, the program
    /// view header, combo, tab strip and column grid on the left, and splitColumn with the system
    /// and project column editors on the right. The project panel starts collapsed. All event
    /// handlers of this editor are wired here, including the splitters, the grid events and focus
    /// tracking for each section.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemplateContentEditor));
      this.splitMain = new System.Windows.Forms.SplitContainer();
      this.splitTemplate = new System.Windows.Forms.SplitContainer();
      this.buttonShowHideTemplate = new System.Windows.Forms.Button();
      this.templateEditor = new TemplateEditor();
      this.labelTemplateInformation = new System.Windows.Forms.Label();
      this.columnGridEditor = new BaseGridEditor();
      this.panel1 = new System.Windows.Forms.Panel();
      this.labelORIG = new System.Windows.Forms.Label();
      this.labelDERI = new System.Windows.Forms.Label();
      this.labelNEW = new System.Windows.Forms.Label();
      this.tabColumns = new System.Windows.Forms.TabControl();
      this.tabPage1 = new System.Windows.Forms.TabPage();
      this.comboProgramView = new AdvancedCombo();
      this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.contextMenuEdit = new System.Windows.Forms.ToolStripMenuItem();
      this.contextMenuNew = new System.Windows.Forms.ToolStripMenuItem();
      this.contextMenuDelete = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.contextMenuCopy = new System.Windows.Forms.ToolStripMenuItem();
      this.contextMenuPaste = new System.Windows.Forms.ToolStripMenuItem();
      this.labelProgramView = new System.Windows.Forms.Label();
      this.splitColumn = new System.Windows.Forms.SplitContainer();
      this.buttonShowHideColumns = new System.Windows.Forms.Button();
      this.columnEditorSystem = new TemplateColumnEditor();
      this.labelSystemColumn = new System.Windows.Forms.Label();
      this.columnEditorProject = new TemplateColumnEditor();
      this.labelProjectColumn = new System.Windows.Forms.Label();
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.splitMain)).BeginInit();
      this.splitMain.Panel1.SuspendLayout();
      this.splitMain.Panel2.SuspendLayout();
      this.splitMain.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitTemplate)).BeginInit();
      this.splitTemplate.Panel1.SuspendLayout();
      this.splitTemplate.Panel2.SuspendLayout();
      this.splitTemplate.SuspendLayout();
      this.panel1.SuspendLayout();
      this.tabColumns.SuspendLayout();
      this.contextMenu.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitColumn)).BeginInit();
      this.splitColumn.Panel1.SuspendLayout();
      this.splitColumn.Panel2.SuspendLayout();
      this.splitColumn.SuspendLayout();
      this.SuspendLayout();
      // 
      // splitMain
      // 
      this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitMain.Location = new System.Drawing.Point(0, 24);
      this.splitMain.Name = "splitMain";
      this.splitMain.Panel1.Controls.Add(this.splitTemplate);
      this.splitMain.Panel2.Controls.Add(this.splitColumn);
      this.splitMain.Size = new System.Drawing.Size(800, 551);
      this.splitMain.SplitterDistance = 393;
      this.splitMain.TabIndex = 3;
      this.splitMain.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter_SplitterMoved);
      // 
      // splitTemplate
      // 
      this.splitTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitTemplate.Location = new System.Drawing.Point(0, 0);
      this.splitTemplate.Name = "splitTemplate";
      this.splitTemplate.Orientation = System.Windows.Forms.Orientation.Horizontal;
      this.splitTemplate.Panel1.Controls.Add(this.buttonShowHideTemplate);
      this.splitTemplate.Panel1.Controls.Add(this.templateEditor);
      this.splitTemplate.Panel1.Controls.Add(this.labelTemplateInformation);
      this.splitTemplate.Panel2.Controls.Add(this.columnGridEditor);
      this.splitTemplate.Panel2.Controls.Add(this.panel1);
      this.splitTemplate.Panel2.Controls.Add(this.comboProgramView);
      this.splitTemplate.Panel2.Controls.Add(this.labelProgramView);
      this.splitTemplate.Size = new System.Drawing.Size(393, 551);
      this.splitTemplate.SplitterDistance = 242;
      this.splitTemplate.TabIndex = 0;
      this.splitTemplate.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter_SplitterMoved);
      // 
      // buttonShowHideTemplate
      // 
      this.buttonShowHideTemplate.Location = new System.Drawing.Point(320, 0);
      this.buttonShowHideTemplate.Margin = new System.Windows.Forms.Padding(2);
      this.buttonShowHideTemplate.Name = "buttonShowHideTemplate";
      this.buttonShowHideTemplate.Size = new System.Drawing.Size(27, 24);
      this.buttonShowHideTemplate.TabIndex = 4;
      this.buttonShowHideTemplate.UseVisualStyleBackColor = true;
      this.buttonShowHideTemplate.Click += new System.EventHandler(this.buttonShowHideTemplate_Click);
      this.buttonShowHideTemplate.MouseHover += new System.EventHandler(this.buttonShowHide_MouseHover);
      // 
      // templateEditor
      // 
      this.templateEditor.AllowDelete = true;
      this.templateEditor.AllowNew = true;
      this.templateEditor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.templateEditor.CatalogDatabase = null;
      this.templateEditor.CurrentObject = ((BaseObjects)(resources.GetObject("templateEditor.CurrentObject")));
      this.templateEditor.CurrentProject = null;
      this.templateEditor.DataBinding = null;
      this.templateEditor.Dock = System.Windows.Forms.DockStyle.Fill;
      this.templateEditor.Enabled = false;
      this.templateEditor.Location = new System.Drawing.Point(0, 24);
      this.templateEditor.Margin = new System.Windows.Forms.Padding(4);
      this.templateEditor.MetaDatabase = null;
      this.templateEditor.Modfied = false;
      this.templateEditor.Name = "templateEditor";
      this.templateEditor.NavigatorSource = null;
      this.templateEditor.NavigatorVisible = false;
      this.templateEditor.PreviousObject = null;
      this.templateEditor.Size = new System.Drawing.Size(393, 218);
      this.templateEditor.SystemDatabase = null;
      this.templateEditor.TabIndex = 1;
      this.templateEditor.ToolStripVisible = false;
      this.templateEditor.UserDatabase = null;
      this.templateEditor.Enter += new System.EventHandler(this.editor_Enter);
      this.templateEditor.Leave += new System.EventHandler(this.editor_Leave);
      // 
      // labelTemplateInformation
      // 
      this.labelTemplateInformation.BackColor = System.Drawing.SystemColors.InactiveCaption;
      this.labelTemplateInformation.Dock = System.Windows.Forms.DockStyle.Top;
      this.labelTemplateInformation.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelTemplateInformation.Location = new System.Drawing.Point(0, 0);
      this.labelTemplateInformation.Name = "labelTemplateInformation";
      this.labelTemplateInformation.Size = new System.Drawing.Size(393, 24);
      this.labelTemplateInformation.TabIndex = 0;
      this.labelTemplateInformation.Text = "Template information";
      this.labelTemplateInformation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // columnGridEditor
      // 
      this.columnGridEditor.AdvancedList_SelectedIndexChanged = null;
      this.columnGridEditor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.columnGridEditor.ButtonCells = null;
      this.columnGridEditor.CellReadOnly = false;
      this.columnGridEditor.ControlsAddAllowed = true;
      this.columnGridEditor.ControlsDeleteAllowed = true;
      this.columnGridEditor.ControlsInsertAllowed = true;
      this.columnGridEditor.ControlsSpecial1 = "";
      this.columnGridEditor.ControlsSpecial2 = "";
      this.columnGridEditor.ControlsSpecial3 = "";
      this.columnGridEditor.ControlsSpecial4 = "";
      this.columnGridEditor.DataSource = null;
      this.columnGridEditor.Dock = System.Windows.Forms.DockStyle.Fill;
      this.columnGridEditor.Enabled = false;
      this.columnGridEditor.EnableReorder = false;
      this.columnGridEditor.GridAddAllowed = false;
      this.columnGridEditor.GridDeletellowed = false;
      this.columnGridEditor.Location = new System.Drawing.Point(0, 79);
      this.columnGridEditor.Margin = new System.Windows.Forms.Padding(0);
      this.columnGridEditor.Name = "columnGridEditor";
      this.columnGridEditor.NavigatorVisible = false;
      this.columnGridEditor.Orientation = System.Windows.Forms.Orientation.Horizontal;
      this.columnGridEditor.PerformEvents = true;
      this.columnGridEditor.RowSortingAllowed = true;
      this.columnGridEditor.Size = new System.Drawing.Size(393, 226);
      this.columnGridEditor.TabIndex = 3;
      this.columnGridEditor.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.columnGridEditor_DataError);
      this.columnGridEditor.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.columnGridEditor_RowsAdded);
      this.columnGridEditor.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.columnGridEditor_RowsRemoved);
      this.columnGridEditor.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.columnGridEditor_RowPrePaint);
      this.columnGridEditor.AddingNew += new System.ComponentModel.AddingNewEventHandler(this.columnGridEditor_AddingNew);
      this.columnGridEditor.CurrentChanged += new System.EventHandler(this.columnGridEditor_CurrentChanged);
      this.columnGridEditor.PositionChanged += new System.EventHandler(this.columnGridEditor_PositionChanged);
      this.columnGridEditor.DragDrop += new System.Windows.Forms.DragEventHandler(this.columnGridEditor_DragDrop);
      this.columnGridEditor.ContextMenuClick += new System.EventHandler<ContextMenuArgs>(this.columnGridEditor_ContextMenuClick);
      this.columnGridEditor.RowMove += new System.EventHandler<RowMoveArgs>(this.columnGridEditor_RowMove);
      this.columnGridEditor.EnableReorderChanged += new System.EventHandler(this.columnGridEditor_EnableReorderChanged);
      this.columnGridEditor.Enter += new System.EventHandler(this.editor_Enter);
      this.columnGridEditor.Leave += new System.EventHandler(this.editor_Leave);
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.labelORIG);
      this.panel1.Controls.Add(this.labelDERI);
      this.panel1.Controls.Add(this.labelNEW);
      this.panel1.Controls.Add(this.tabColumns);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel1.Location = new System.Drawing.Point(0, 47);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(393, 32);
      this.panel1.TabIndex = 4;
      // 
      // labelORIG
      // 
      this.labelORIG.BackColor = System.Drawing.Color.White;
      this.labelORIG.Dock = System.Windows.Forms.DockStyle.Right;
      this.labelORIG.Location = new System.Drawing.Point(225, 0);
      this.labelORIG.Name = "labelORIG";
      this.labelORIG.Size = new System.Drawing.Size(56, 32);
      this.labelORIG.TabIndex = 6;
      this.labelORIG.Text = "ORIG";
      this.labelORIG.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.labelORIG.Visible = false;
      // 
      // labelDERI
      // 
      this.labelDERI.BackColor = System.Drawing.Color.LightCyan;
      this.labelDERI.Dock = System.Windows.Forms.DockStyle.Right;
      this.labelDERI.Location = new System.Drawing.Point(281, 0);
      this.labelDERI.Name = "labelDERI";
      this.labelDERI.Size = new System.Drawing.Size(56, 32);
      this.labelDERI.TabIndex = 5;
      this.labelDERI.Text = "DERI";
      this.labelDERI.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.labelDERI.Visible = false;
      // 
      // labelNEW
      // 
      this.labelNEW.BackColor = System.Drawing.Color.Bisque;
      this.labelNEW.Dock = System.Windows.Forms.DockStyle.Right;
      this.labelNEW.Location = new System.Drawing.Point(337, 0);
      this.labelNEW.Name = "labelNEW";
      this.labelNEW.Size = new System.Drawing.Size(56, 32);
      this.labelNEW.TabIndex = 4;
      this.labelNEW.Text = "NEW";
      this.labelNEW.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.labelNEW.Visible = false;
      // 
      // tabColumns
      // 
      this.tabColumns.Appearance = System.Windows.Forms.TabAppearance.Buttons;
      this.tabColumns.Controls.Add(this.tabPage1);
      this.tabColumns.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabColumns.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tabColumns.ItemSize = new System.Drawing.Size(89, 25);
      this.tabColumns.Location = new System.Drawing.Point(0, 0);
      this.tabColumns.Name = "tabColumns";
      this.tabColumns.SelectedIndex = 0;
      this.tabColumns.Size = new System.Drawing.Size(393, 32);
      this.tabColumns.TabIndex = 3;
      this.tabColumns.SelectedIndexChanged += new System.EventHandler(this.tabColumns_SelectedIndexChanged);
      // 
      // tabPage1
      // 
      this.tabPage1.Location = new System.Drawing.Point(4, 29);
      this.tabPage1.Name = "tabPage1";
      this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage1.Size = new System.Drawing.Size(385, 0);
      this.tabPage1.TabIndex = 0;
      this.tabPage1.Text = "System";
      this.tabPage1.UseVisualStyleBackColor = true;
      // 
      // comboProgramView
      // 
      this.comboProgramView.ContextMenuStrip = this.contextMenu;
      this.comboProgramView.DisplayMember = "Display";
      this.comboProgramView.Dock = System.Windows.Forms.DockStyle.Top;
      this.comboProgramView.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.comboProgramView.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboProgramView.Enabled = false;
      this.comboProgramView.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.comboProgramView.FormattingEnabled = true;
      this.comboProgramView.ImageList = null;
      this.comboProgramView.Location = new System.Drawing.Point(0, 24);
      this.comboProgramView.Name = "comboProgramView";
      this.comboProgramView.SelectedDisplay = "";
      this.comboProgramView.Size = new System.Drawing.Size(393, 23);
      this.comboProgramView.TabIndex = 1;
      this.comboProgramView.ValueMember = "Value";
      this.comboProgramView.SelectedIndexChanged += new System.EventHandler(this.comboProgramView_SelectedIndexChanged);
      this.comboProgramView.Enter += new System.EventHandler(this.editor_Enter);
      this.comboProgramView.Leave += new System.EventHandler(this.editor_Leave);
      // 
      // contextMenu
      // 
      this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuEdit,
            this.contextMenuNew,
            this.contextMenuDelete,
            this.toolStripSeparator1,
            this.contextMenuCopy,
            this.contextMenuPaste});
      this.contextMenu.Name = "contextMenu";
      this.contextMenu.Size = new System.Drawing.Size(108, 120);
      // 
      // contextMenuEdit
      // 
      this.contextMenuEdit.Name = "contextMenuEdit";
      this.contextMenuEdit.Size = new System.Drawing.Size(107, 22);
      this.contextMenuEdit.Text = "Edit...";
      this.contextMenuEdit.Click += new System.EventHandler(this.contextMenuEdit_Click);
      // 
      // contextMenuNew
      // 
      this.contextMenuNew.Name = "contextMenuNew";
      this.contextMenuNew.Size = new System.Drawing.Size(107, 22);
      this.contextMenuNew.Text = "New...";
      this.contextMenuNew.Click += new System.EventHandler(this.contextMenuNew_Click);
      // 
      // contextMenuDelete
      // 
      this.contextMenuDelete.Name = "contextMenuDelete";
      this.contextMenuDelete.Size = new System.Drawing.Size(107, 22);
      this.contextMenuDelete.Text = "Delete";
      this.contextMenuDelete.Click += new System.EventHandler(this.contextMenuDelete_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(104, 6);
      // 
      // contextMenuCopy
      // 
      this.contextMenuCopy.Name = "contextMenuCopy";
      this.contextMenuCopy.Size = new System.Drawing.Size(107, 22);
      this.contextMenuCopy.Text = "&Paste";
      this.contextMenuCopy.Click += new System.EventHandler(this.contextMenuCopy_Click);
      // 
      // contextMenuPaste
      // 
      this.contextMenuPaste.Enabled = false;
      this.contextMenuPaste.Name = "contextMenuPaste";
      this.contextMenuPaste.Size = new System.Drawing.Size(107, 22);
      this.contextMenuPaste.Text = "&Paste";
      this.contextMenuPaste.Click += new System.EventHandler(this.contextMenuPaste_Click);
      // 
      // labelProgramView
      // 
      this.labelProgramView.BackColor = System.Drawing.SystemColors.InactiveCaption;
      this.labelProgramView.Dock = System.Windows.Forms.DockStyle.Top;
      this.labelProgramView.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelProgramView.Location = new System.Drawing.Point(0, 0);
      this.labelProgramView.Name = "labelProgramView";
      this.labelProgramView.Size = new System.Drawing.Size(393, 24);
      this.labelProgramView.TabIndex = 0;
      this.labelProgramView.Text = "Program view";
      this.labelProgramView.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // splitColumn
      // 
      this.splitColumn.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitColumn.Location = new System.Drawing.Point(0, 0);
      this.splitColumn.Name = "splitColumn";
      this.splitColumn.Panel1.Controls.Add(this.buttonShowHideColumns);
      this.splitColumn.Panel1.Controls.Add(this.columnEditorSystem);
      this.splitColumn.Panel1.Controls.Add(this.labelSystemColumn);
      this.splitColumn.Panel2.Controls.Add(this.columnEditorProject);
      this.splitColumn.Panel2.Controls.Add(this.labelProjectColumn);
      this.splitColumn.Panel2Collapsed = true;
      this.splitColumn.Size = new System.Drawing.Size(403, 551);
      this.splitColumn.SplitterDistance = 234;
      this.splitColumn.TabIndex = 0;
      this.splitColumn.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter_SplitterMoved);
      // 
      // buttonShowHideColumns
      // 
      this.buttonShowHideColumns.Location = new System.Drawing.Point(320, 0);
      this.buttonShowHideColumns.Margin = new System.Windows.Forms.Padding(2);
      this.buttonShowHideColumns.Name = "buttonShowHideColumns";
      this.buttonShowHideColumns.Size = new System.Drawing.Size(27, 24);
      this.buttonShowHideColumns.TabIndex = 5;
      this.buttonShowHideColumns.UseVisualStyleBackColor = true;
      this.buttonShowHideColumns.Click += new System.EventHandler(this.buttonShowHideColumns_Click);
      this.buttonShowHideColumns.MouseHover += new System.EventHandler(this.buttonShowHide_MouseHover);
      // 
      // columnEditorSystem
      // 
      this.columnEditorSystem.AllowDelete = true;
      this.columnEditorSystem.AllowNew = true;
      this.columnEditorSystem.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.columnEditorSystem.CatalogDatabase = null;
      this.columnEditorSystem.ContainsType = 0;
      this.columnEditorSystem.CurrentObject = ((BaseObjects)(resources.GetObject("columnEditorSystem.CurrentObject")));
      this.columnEditorSystem.CurrentProject = null;
      this.columnEditorSystem.DataBinding = null;
      this.columnEditorSystem.Dock = System.Windows.Forms.DockStyle.Fill;
      this.columnEditorSystem.Enabled = false;
      this.columnEditorSystem.ExpertMode = true;
      this.columnEditorSystem.Location = new System.Drawing.Point(0, 24);
      this.columnEditorSystem.Margin = new System.Windows.Forms.Padding(4);
      this.columnEditorSystem.MetaDatabase = null;
      this.columnEditorSystem.Modfied = false;
      this.columnEditorSystem.Name = "columnEditorSystem";
      this.columnEditorSystem.NavigatorSource = null;
      this.columnEditorSystem.NavigatorVisible = false;
      this.columnEditorSystem.PreviousObject = null;
      this.columnEditorSystem.ProgView = null;
      this.columnEditorSystem.Size = new System.Drawing.Size(403, 527);
      this.columnEditorSystem.SysColumns = null;
      this.columnEditorSystem.SystemDatabase = null;
      this.columnEditorSystem.SysTemplate = null;
      this.columnEditorSystem.TabIndex = 1;
      this.columnEditorSystem.ToolStripVisible = false;
      this.columnEditorSystem.UserDatabase = null;
      this.columnEditorSystem.UsrColumns = null;
      this.columnEditorSystem.Enter += new System.EventHandler(this.editor_Enter);
      this.columnEditorSystem.Leave += new System.EventHandler(this.editor_Leave);
      // 
      // labelSystemColumn
      // 
      this.labelSystemColumn.BackColor = System.Drawing.SystemColors.InactiveCaption;
      this.labelSystemColumn.Dock = System.Windows.Forms.DockStyle.Top;
      this.labelSystemColumn.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelSystemColumn.Location = new System.Drawing.Point(0, 0);
      this.labelSystemColumn.Name = "labelSystemColumn";
      this.labelSystemColumn.Size = new System.Drawing.Size(403, 24);
      this.labelSystemColumn.TabIndex = 0;
      this.labelSystemColumn.Text = "System column";
      this.labelSystemColumn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // columnEditorProject
      // 
      this.columnEditorProject.AllowDelete = true;
      this.columnEditorProject.AllowNew = true;
      this.columnEditorProject.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.columnEditorProject.CatalogDatabase = null;
      this.columnEditorProject.ContainsType = 0;
      this.columnEditorProject.CurrentObject = ((BaseObjects)(resources.GetObject("columnEditorProject.CurrentObject")));
      this.columnEditorProject.CurrentProject = null;
      this.columnEditorProject.DataBinding = null;
      this.columnEditorProject.Dock = System.Windows.Forms.DockStyle.Fill;
      this.columnEditorProject.Enabled = false;
      this.columnEditorProject.ExpertMode = true;
      this.columnEditorProject.Location = new System.Drawing.Point(0, 24);
      this.columnEditorProject.Margin = new System.Windows.Forms.Padding(4);
      this.columnEditorProject.MetaDatabase = null;
      this.columnEditorProject.Modfied = false;
      this.columnEditorProject.Name = "columnEditorProject";
      this.columnEditorProject.NavigatorSource = null;
      this.columnEditorProject.NavigatorVisible = false;
      this.columnEditorProject.PreviousObject = null;
      this.columnEditorProject.ProgView = null;
      this.columnEditorProject.Size = new System.Drawing.Size(96, 76);
      this.columnEditorProject.SysColumns = null;
      this.columnEditorProject.SystemDatabase = null;
      this.columnEditorProject.SysTemplate = null;
      this.columnEditorProject.TabIndex = 2;
      this.columnEditorProject.ToolStripVisible = false;
      this.columnEditorProject.UserDatabase = null;
      this.columnEditorProject.UsrColumns = null;
      this.columnEditorProject.Enter += new System.EventHandler(this.editor_Enter);
      this.columnEditorProject.Leave += new System.EventHandler(this.editor_Leave);
      // 
      // labelProjectColumn
      // 
      this.labelProjectColumn.BackColor = System.Drawing.SystemColors.InactiveCaption;
      this.labelProjectColumn.Dock = System.Windows.Forms.DockStyle.Top;
      this.labelProjectColumn.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelProjectColumn.Location = new System.Drawing.Point(0, 0);
      this.labelProjectColumn.Name = "labelProjectColumn";
      this.labelProjectColumn.Size = new System.Drawing.Size(96, 24);
      this.labelProjectColumn.TabIndex = 0;
      this.labelProjectColumn.Text = "Project column";
      this.labelProjectColumn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // TemplateContentEditor
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.Controls.Add(this.splitMain);
      this.Margin = new System.Windows.Forms.Padding(4);
      this.Name = "TemplateContentEditor";
      this.Resize += new System.EventHandler(this.TemplateContentEditor_Resize);
      this.Controls.SetChildIndex(this.splitMain, 0);
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
      this.splitMain.Panel1.ResumeLayout(false);
      this.splitMain.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitMain)).EndInit();
      this.splitMain.ResumeLayout(false);
      this.splitTemplate.Panel1.ResumeLayout(false);
      this.splitTemplate.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitTemplate)).EndInit();
      this.splitTemplate.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      this.tabColumns.ResumeLayout(false);
      this.contextMenu.ResumeLayout(false);
      this.splitColumn.Panel1.ResumeLayout(false);
      this.splitColumn.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitColumn)).EndInit();
      this.splitColumn.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
  }
}
