/*
 * Switches the observation catalog editor's sub-grids when tabs change and handles their toolbar
 * buttons. The two tab handlers set up each grid only once, guarded by its IsInitialized flag:
 * they create its controls, set its parent and child key names, bind it to a CatalogBase table and
 * fill its combo and bit-mask columns. They then requery the grid on every visit, passing the
 * current parent rows held in the m_current... fields. The button handlers run the copy routines
 * under a wait cursor and report failures through the shared m_copyErrCounter. They also add
 * parameters, or toggle the m_editorProfileSize and m_editorObsSize fields that decide which grid
 * SizeProfileTab and SizeObservationTab enlarge.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Database;
using TORLATIX.WinCan.CONTENT_EDITORS;
using TORLATIX.WinCan.DataExchange; 
using TORLATIX.WinCan.DataExchange.EF; 
using TORLATIX.WinCan.Master;

	#region Using directives

using TORLATIX.WinCan.MASKS;
using TORLATIX.WinCan.VISUAL_EDITORS;	
using TORLATIX.WinCan.BMZ;
using TORLATIX.WinCan.CatalogHandling;
using TORLATIX.Core.IO;
using EF = TORLATIX.WinCan.Data.EF;

	#endregion
namespace TORLATIX.App.WinCan.VX.CONTENT_EDITORS
{
	#region Class Summary

    public partial class ObservationCatalogEditor : UserControl
	{
        /// <summary>
        /// Does nothing while CatalogBase is null. For each tab, a grid is touched only if the
        /// dataset contains its table, so a catalog without that table leaves the grid unbound and
        /// unqueried. Setup runs once per grid, but Requery runs on every selection so the grid
        /// follows the current parent row.
        /// </summary>
        private void tabCatalog_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CatalogBase != null)
            {

                // Index 0 is the catalog directory, index 1 holds the product parameter and
                // product type grids, and index 2 holds the code types. Any other index falls to
                // default and does nothing.
                switch (tabCatalog.SelectedIndex)
                {
                    case 0:
                        if (CatalogBase.Tables.Contains(EF.CATDIR.TABLENAME))
                        {
                            // Runs one time only. IsInitialized is set right after Bind, so later
                            // visits skip straight to Requery and keep the column setup below.
                            if (!editorCatalog.IsInitialized)
                            {
                                editorCatalog.CreateControls(m_catalogCols);
                                // Null keys make the catalog directory the top-level grid, with no
                                // parent filter, which matches the Requery(null) call below.
                                editorCatalog.ParentKeyName = null;
                                editorCatalog.ChildKeyName = null;
                                editorCatalog.Bind(CatalogBase, CATDIR.TABLENAME, null, EF.CATDIR.SORT);
                                editorCatalog.IsInitialized = true;



                                // Each column first gets its ListItems here. The SetComboList
                                // calls further down run only after every source is assigned.
                                m_catalogCols[(int)CATDIR.F.FBBART_ID].ListItems = SystemDatabase.CreateTypeSource(DBTYPE.FrmBild, true, null);
                                m_catalogCols[(int)CATDIR.F.STYLE_TYPEID].ListItems = SystemDatabase.CreateTypeSource(DBTYPE.Style, true, null);





                                // Each catalog type name becomes an AdvancedItem whose single
                                // display text and value are the same string.
                                string[] types = SystemDatabase.CatalogBaseTypes("", "", 0, 0, false);

                                List<AdvancedItem> itemsDATATYPE = new List<AdvancedItem>();
                                foreach (string name in types) itemsDATATYPE.Add( new AdvancedItem( new string[] { name }, name ) );
                                m_catalogCols[(int)CATDIR.F.CATALOGTYPE].ListItems = itemsDATATYPE;

                                // Builds a sorted list of distinct CODE_FILE values. For example,
                                // CATDIR rows with CODE_FILE "b", "a", "b" give the groups a and
                                // b, so cds is ["a", "b"].
                                var cds = SystemDatabase.CATDIRS("", "", 0, 0).GroupBy(cd => cd.CODE_FILE).OrderBy(g =>g.Key).Select(g => g.Key).ToArray();

                                List<AdvancedItem> items = new List<AdvancedItem>();
                                foreach (string name in cds) items.Add(new AdvancedItem(new string[] { name }, name));

                                m_catalogCols[(int)CATDIR.F.PICTUREFNAME].ListItems = items;
                                
                                // OBJECTTYPE and MASKSTYLE reuse list fields built ahead of time
                                // instead of querying SystemDatabase again.
                                m_catalogCols[(int)CATDIR.F.OBJECTTYPE].ListItems = m_listObjectType;
                                m_catalogCols[(int)CATDIR.F.MASKSTYLE].ListItems = m_maskStyleFlag;



                                m_catalogCols[(int)CATDIR.F.FBBART_ID].SetComboList();
                                m_catalogCols[(int)CATDIR.F.STYLE_TYPEID].SetComboList();
                                m_catalogCols[(int)CATDIR.F.CATALOGTYPE].SetComboList();
                                m_catalogCols[(int)CATDIR.F.PICTUREFNAME].SetComboList();
                                
                                m_catalogCols[(int)CATDIR.F.OBJECTTYPE].SetComboList();

                                // MASKSTYLE is shown as a bit mask editor, not a combo, so it gets
                                // SetBitMask instead of SetComboList.
                                m_catalogCols[(int)CATDIR.F.MASKSTYLE].SetBitMask();


                                // The longer text fields get three-line inputs.
                                m_catalogCols[(int)CATDIR.F.INFORMATION].Input.SetInputRows(3);
                                m_catalogCols[(int)CATDIR.F.L_FORMULA].Input.SetInputRows(3);
                                m_catalogCols[(int)CATDIR.F.L_PATH2FILE].Input.SetInputRows(3);
                            }
                            // Passing null means no parent rows, because this grid is the root of
                            // the hierarchy.
                            editorCatalog.Requery(null);

                            // This runs after Requery on every visit, not only the first, so the
                            // MASKSTYLE bit mask is collapsed and its button hidden each time the
                            // tab is shown.
                            if (editorCatalog.IsInitialized)
                            {
                                m_catalogCols[(int)CATDIR.F.MASKSTYLE].Input.ExpandBitMask(false);
                                m_catalogCols[(int)CATDIR.F.MASKSTYLE].Input.HideBitMaskButton();
                            }
                        }
                        break;

                    // Tab 1 fills two grids in order: the product parameters of the current
                    // catalog, then the product types.
                    case 1:
                        if (CatalogBase.Tables.Contains(EF.PRODUCT.TABLENAME))
                        {
                            // Setup also waits for a selected catalog. With m_currentCatalog null,
                            // the grid stays uninitialized, but Requery still runs with a
                            // one-element array holding null.
                            if (!editorParameter.IsInitialized && m_currentCatalog != null)
                            {
                                editorParameter.CreateControls(m_paramCols);
                                // The keys link each product row to the catalog directory node it
                                // belongs to, so Requery can filter by the catalog row passed in.
                                editorParameter.ParentKeyName = CATDIR.PRODUCT._NODEID;
                                editorParameter.ChildKeyName = EF.PRODUCT.CatalogDirectory.F.ID;
                                editorParameter.Bind(CatalogBase, EF.PRODUCT.TABLENAME, null, EF.PRODUCT.SORT);
                                editorParameter.IsInitialized = true;
                                m_paramCols[(int)PRODUCT.F.DATATYPE].ListItems = m_listDataType;
                                m_paramCols[(int)PRODUCT.F.UNIT].ListItems = m_listUnit;

                                m_paramCols[(int)PRODUCT.F.DATATYPE].SetComboList();
                                m_paramCols[(int)PRODUCT.F.UNIT].SetComboList();

                                m_paramCols[(int)PRODUCT.F.WARNING].Input.SetInputRows(3);

                            }
                            // The current catalog row is the parent filter for the parameter rows.
                            editorParameter.Requery(new DataRow[] { m_currentCatalog });

                            if (editorParameter.IsInitialized)
                            {
                                // Rebuilds the PRODUCTTYPE input source on every visit, before
                                // FLAGS is set up as a bit mask. FLAGS is then collapsed and its
                                // button hidden.
                                CreateInputSource(EF.PRODUCTTYPE.TABLENAME);                                
                                m_paramCols[(int)PRODUCT.F.FLAGS].SetBitMask();
                                m_paramCols[(int)PRODUCT.F.FLAGS].Input.ExpandBitMask(false);
                                m_paramCols[(int)PRODUCT.F.FLAGS].Input.HideBitMaskButton();

                            }
                        }
                        if (CatalogBase.Tables.Contains(EF.PRODUCTTYPE.TABLENAME))
                        {
                            if (!editorParamType.IsInitialized && m_currentCatalog != null)
                            {
                                // This grid binds before CreateControls, an order no other grid
                                // here uses. It has no key names, yet Requery still receives the
                                // current catalog row.
                                editorParamType.Bind(CatalogBase, EF.PRODUCTTYPE.TABLENAME, null, EF.PRODUCTTYPE.SORT);                                
                                editorParamType.CreateControls(m_paramTypeCols);
                                editorParamType.ParentKeyName = null;
                                editorParamType.ChildKeyName = null;
                                editorParamType.IsInitialized = true;
                                // FLAGANZEIGEN uses the same m_listFlagType source as the code
                                // type FLAG column on tab 2.
                                m_paramTypeCols[(int)PRODUCTTYPE.F.FLAGANZEIGEN].ListItems = m_listFlagType;
                                m_paramTypeCols[(int)PRODUCTTYPE.F.FLAGANZEIGEN].SetComboList();                                
                            }
                            editorParamType.Requery(new DataRow[] { m_currentCatalog });
                        }                        
                        break;

                    // The code type rows are keyed to the catalog directory node the same way as
                    // the product rows, and are requeried with the current catalog.
                    case 2:
                        // Code 
                        if (CatalogBase.Tables.Contains(EF.CODETYPE.TABLENAME))
                        {
                            if (!editorCodeType.IsInitialized && m_currentCatalog != null)
                            {
                                editorCodeType.CreateControls(m_codeTypeCols);
                                editorCodeType.ParentKeyName = CATDIR.PRODUCT._NODEID;
                                editorCodeType.ChildKeyName = CODETYPE.CatalogDirectory.F.ID;
                                editorCodeType.Bind(CatalogBase, EF.CODETYPE.TABLENAME, null, EF.CODETYPE.SORT);
                                editorCodeType.IsInitialized = true;
                                m_codeTypeCols[(int)CODETYPE.F.FLAG].ListItems = m_listFlagType;
                                m_codeTypeCols[(int)CODETYPE.F.FLAG].SetComboList();
                            }
                            editorCodeType.Requery(new DataRow[] { m_currentCatalog });
                        }
                        break;
                    default: break;
                }
            }
        }

        /// <summary>
        /// Same pattern as tabCatalog, but for the profile sub-tabs. Index 0 holds list classes and
        /// their list items. Index 1 holds DAT, its columns and the list items of the selected
        /// column's list class.
        /// </summary>
        private void tabProfile2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CatalogBase != null)
            {

                switch (tabProfile2.SelectedIndex)
                {
                    case 0:         // Listclass                        
                        // The setup guard checks m_currentCatalog, but the list class rows are
                        // filtered by m_currentProfile, the parent row passed to Requery below.
                        if (CatalogBase.Tables.Contains(EF.LISTCLASS.TABLENAME))
                        {
                            if (!editorListClass.IsInitialized && m_currentCatalog != null)
                            {
                                editorListClass.CreateControls(m_listClassCols);
                                editorListClass.ParentKeyName = EF.PRODUCT.CatalogDirectory._NODEID;
                                editorListClass.ChildKeyName = EF.LISTCLASS.PRODUCT.F.DIRID;
                                editorListClass.Bind(CatalogBase, EF.LISTCLASS.TABLENAME, null, EF.LISTCLASS.SORT);
                                editorListClass.IsInitialized = true;
                                // MARKER_FLAG gets its flag list before SetBitMask. The later
                                // ExpandBitMask and HideBitMaskButton calls run on every visit.
                                m_listClassCols[(int)LISTCLASS.F.MARKER_FLAG].ListItems = m_maskListClassTypeFlag;                                
                                m_listClassCols[(int)LISTCLASS.F.MARKER_FLAG].SetBitMask();
                            }
                            editorListClass.Requery(new DataRow[] { m_currentProfile });
                            if (editorListClass.IsInitialized)
                            {
                                m_listClassCols[(int)LISTCLASS.F.MARKER_FLAG].Input.ExpandBitMask(false);
                                m_listClassCols[(int)LISTCLASS.F.MARKER_FLAG].Input.HideBitMaskButton();
                            }
                        }

                        // List items hang under a list class through KL_ID and are requeried with
                        // m_currentListClass. This grid therefore depends on the list class
                        // selection made in the grid above.
                        if (CatalogBase.Tables.Contains(EF.LISTITEM.TABLENAME))
                        {
                            if (!editorListItem.IsInitialized && m_currentCatalog != null)
                            {
                                editorListItem.CreateControls(m_listItemCols);
                                editorListItem.ParentKeyName = EF.LISTCLASS._NODEID;
                                editorListItem.ChildKeyName = EF.LISTITEM.TNLISTCLASS.F.KL_ID;
                                editorListItem.Bind(CatalogBase, EF.LISTITEM.TABLENAME, null, EF.LISTITEM.SORT);
                                editorListItem.IsInitialized = true;
                                m_listItemCols[(int)LISTITEM.F.OPERATOR_NAME].ListItems = m_listOperator;
                                m_listItemCols[(int)LISTITEM.F.PROPOSETYPE].ListItems = m_listConstruction;

                                m_listItemCols[(int)LISTITEM.F.OPERATOR_NAME].SetComboList();
                                m_listItemCols[(int)LISTITEM.F.PROPOSETYPE].SetComboList();
                                m_listItemCols[(int)LISTITEM.F.L_EXPLANATION].Input.SetInputRows(3);
                            }
                            editorListItem.Requery(new DataRow[] { m_currentListClass });
                            if (editorListItem.IsInitialized)
                            {
                                // Rebuilds the PRODUCT input source on each visit, right before
                                // HIGHLIGHT_AREA's combo list is set.
                                CreateInputSource(EF.PRODUCT.TABLENAME);
                                m_listItemCols[(int)LISTITEM.F.HIGHLIGHT_AREA].SetComboList();                                
                            }
                        }
                        break;

                    // Tab 1 fills three grids in order: DAT, then columns, then column list items.
                    case 1: // DAT
                        if (CatalogBase.Tables.Contains(EF.DAT.TABLENAME))
                        {
                            if (!editorDAT.IsInitialized && m_currentCatalog != null)
                            {
                                editorDAT.CreateControls(m_datCols);
                                editorDAT.ParentKeyName = null;
                                editorDAT.ChildKeyName = null;
                                // DAT binds with a view name as its third argument and has no key
                                // names. It is still requeried with the current profile row.
                                editorDAT.Bind(CatalogBase, EF.DAT.TABLENAME, EF.DAT.CatalogDirectory.ViewName, EF.DAT.SORT);
                                editorDAT.IsInitialized = true;
                            }
                            editorDAT.Requery(new DataRow[] { m_currentProfile });
                        }                        
                        if (CatalogBase.Tables.Contains(EF.COLUMN.TABLENAME))
                        {
                            if (!editorColumn.IsInitialized && m_currentCatalog != null)
                            {
                                editorColumn.CreateControls(m_columnCols);
                                // Columns are the only grid here requeried with two parent rows:
                                // the current profile and the current DAT row.
                                editorColumn.ParentKeyName = EF.COLUMN.PRODUCT.F.DIRCATALOGID;
                                editorColumn.ChildKeyName = EF.COLUMN.JOIN_CLASS_DAT.F.KD_ID;
                                editorColumn.Bind(CatalogBase, EF.COLUMN.TABLENAME, null, EF.COLUMN.SORT);
                                editorColumn.IsInitialized = true;
                                m_columnCols[(int)EF.COLUMN.F.DATATYPE].ListItems = m_listDataType;
                                m_columnCols[(int)EF.COLUMN.F.UNIT].ListItems = m_listUnit;
                                m_columnCols[(int)EF.COLUMN.F.DATATYPE].SetComboList();
                                m_columnCols[(int)EF.COLUMN.F.UNIT].SetComboList();
                            }
                            editorColumn.Requery(new DataRow[] { m_currentProfile, m_currentDAT });
                            if (editorColumn.IsInitialized)
                            {
                                // ADD INPUT_SOURCE
                                CreateInputSource(EF.DAT.TABLENAME);                                
                                m_columnCols[(int)EF.COLUMN.F.JOIN_CLASS_DAT_ID].SetComboList();
                                m_columnCols[(int)EF.COLUMN.F.BMZ_JOIN_CLASS_DAT_BMZ_ID].SetComboList();
                                // ADD INPUT_SOURCE                                
                                CreateInputSource(EF.LISTCLASS.TABLENAME);                                
                                m_columnCols[(int)EF.COLUMN.F.BMZ_JOIN_CLASS_DAT_LC_ID].SetComboList();
                            }
                        }
                        // A second grid on the same LISTITEM table, with the same keys as
                        // editorListItem. It is filtered by m_currentColumnLC instead of
                        // m_currentListClass, so the two grids can show different list classes.
                        if (CatalogBase.Tables.Contains(EF.LISTITEM.TABLENAME))
                        {
                            if (!editorColumnList.IsInitialized && m_currentCatalog != null)
                            {
                                editorColumnList.CreateControls(m_columnListCols);
                                editorColumnList.ParentKeyName = EF.LISTCLASS._NODEID;
                                editorColumnList.ChildKeyName = EF.LISTITEM.TNLISTCLASS.F.KL_ID;
                                editorColumnList.Bind(CatalogBase, EF.LISTITEM.TABLENAME, null, EF.LISTITEM.SORT);
                                editorColumnList.IsInitialized = true;


                                m_columnListCols[(int)LISTITEM.F.OPERATOR_NAME].ListItems = m_listOperator;
                                m_columnListCols[(int)LISTITEM.F.PROPOSETYPE].ListItems = m_listConstruction;
                                
                                m_columnListCols[(int)LISTITEM.F.OPERATOR_NAME].SetComboList();
                                m_columnListCols[(int)LISTITEM.F.PROPOSETYPE].SetComboList();

                                m_columnListCols[(int)LISTITEM.F.L_EXPLANATION].Input.SetInputRows(3);
                            }
                            editorColumnList.Requery(new DataRow[] { m_currentColumnLC });
                        }                        
                        break;

                    default: break;
                }
            }
        }

        /// <summary>
        /// Fires the catalog current-changed handler with the first CATDIR row when the catalog
        /// grid is not the page being shown, meaning the main tab or the catalog sub-tab is not 0.
        /// FirstOrDefault passes null when the table has no rows. CatalogBase is used here without
        /// a null check.
        /// </summary>
        private void RefreshCurrentCatalog()
        {
            if(tabMain.SelectedIndex != 0 || tabCatalog.SelectedIndex != 0)
            {
                editorCatalog_OnCurrentChanged(editorCatalog, CatalogBase.Tables[CATDIR.TABLENAME].Select().FirstOrDefault());
            }            
        }        

        private void editorProfile_OnToolStripButtonClick(object sender, ToolStripButton button)
        {
            // Only toolButtonCopy2 is handled. Other buttons on this grid fall through with no
            // effect.
            if (button == editorProfile.toolButtonCopy2)
            {
                // The counter is reset before the copy and read after it. A count above zero shows
                // the number of failures with a Hand icon, and zero shows the success message.
                m_copyErrCounter = 0;                
                Cursor.Current = Cursors.WaitCursor;
                CopyProfile(editorProfile.CurrentRow);                
                Cursor.Current = Cursors.Default;

                if (m_copyErrCounter > 0) MessageBox.Show(m_copyErrCounter + " Profile wurde(n) nicht kopiert!!", "Profildaten kopieren", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                else MessageBox.Show("Profildaten wurden kopiert!!", "Profildaten kopieren", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }        

        /// <summary>
        /// m_editorProfileSize is shared by three grids: 1 means DAT, 2 means columns, 3 means
        /// column list, and 0 is the normal layout. Pressing the same grid's button twice returns
        /// to 0. For example, state 2 followed by the DAT button gives 1, and pressing it again
        /// gives 0.
        /// </summary>
        private void editorDAT_OnToolStripButtonClick(object sender, ToolStripButton button)
        {
            if (button == editorDAT.toolButtonSize)
            {
                if (m_editorProfileSize == 1)
                {
                    m_editorProfileSize = 0;
                }
                else
                {
                    m_editorProfileSize = 1;
                }

                SizeProfileTab();
            }
        }  

        /// <summary>
        /// Uses state 2 in the shared m_editorProfileSize. It toggles between 2 and 0, and replaces
        /// any other grid's state.
        /// </summary>
        private void editorColumn_OnToolStripButtonClick(object sender, ToolStripButton button)
        {
            if (button == editorColumn.toolButtonSize)
            {
                if (m_editorProfileSize == 2)
                {
                    m_editorProfileSize = 0;
                }
                else
                {
                    m_editorProfileSize = 2;
                }

                SizeProfileTab();
            }
        }

        /// <summary>
        /// Uses state 3 in the shared m_editorProfileSize. It toggles between 3 and 0.
        /// </summary>
        private void editorColumnList_OnToolStripButtonClick(object sender, ToolStripButton button)
        {
            if (button == editorColumnList.toolButtonSize)
            {
                if (m_editorProfileSize == 3)
                {
                    m_editorProfileSize = 0;
                }
                else
                {
                    m_editorProfileSize = 3;
                }

                SizeProfileTab();
            }
        }                

        private void editorListClass_OnToolStripButtonClick(object sender, ToolStripButton button)
        {
            // Copies the current list class row, passing the current profile row as the second
            // argument. m_copyErrCounter is reset first so that only this run's failures are
            // reported.
            if (button == editorListClass.toolButtonCopy2)
            {
                m_copyErrCounter = 0;                
                
                Cursor.Current = Cursors.WaitCursor;
                CopyListClass(editorListClass.CurrentRow, editorProfile.CurrentRow);                
                Cursor.Current = Cursors.Default;

                if (m_copyErrCounter > 0) MessageBox.Show(m_copyErrCounter + " Feststellungsgruppe(n) wurde(n) nicht kopiert!!", "Feststellungsgruppe kopieren", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                else MessageBox.Show("Feststellungsgruppendaten wurden kopiert!!", "Feststellungsgruppe kopieren", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Handles copy and size for the observation class grid. m_editorObsSize is shared by four
        /// grids: 1 is class, 2 is base code, 3 is extension 1, 4 is extension 2, and 0 is the
        /// normal layout.
        /// </summary>
        private void editorObsClass_ToolStripButtonClick(object sender, ToolStripButton button)
        {
            if (button == editorObsClass.toolButtonCopy2)
            {
                m_copyErrCounter = 0;
                
                Cursor.Current = Cursors.WaitCursor;
                // Passes the current class row along with the current catalog row.
                CopyCodeClass(editorObsClass.CurrentRow, editorCatalog.CurrentRow);                
                Cursor.Current = Cursors.Default;

                if (m_copyErrCounter > 0) MessageBox.Show(m_copyErrCounter + " Beobachtunggruppe(n)/foundklasse(n) wurde(n) nicht kopiert!!", "Beobachtunggruppe/foundklasse kopieren", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                else MessageBox.Show("Beobachtunggruppen/foundklassen wurde kopiert!!", "Beobachtunggruppe/foundklasse kopieren", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (button == editorObsClass.toolButtonSize)
            {
                if (m_editorObsSize == 1)
                {
                    m_editorObsSize = 0;
                }
                else
                {
                    m_editorObsSize = 1;
                }

                SizeObservationTab();
            }
        }

        /// <summary>
        /// Besides copy and size (state 2), the add button calls AddParam with 1. The extension
        /// grids use 2 and 3.
        /// </summary>
        private void editorObsBC_ToolStripButtonClick(object sender, ToolStripButton button)
        {
            if (button == editorObsBC.toolButtonCopy2)
            {
                m_copyErrCounter = 0;
                
                Cursor.Current = Cursors.WaitCursor;
                // The copy takes the whole chain of current rows, from base code up through class
                // to catalog.
                CopyBaseCode(editorObsBC.CurrentRow, editorObsClass.CurrentRow, editorCatalog.CurrentRow);                
                Cursor.Current = Cursors.Default;

                if (m_copyErrCounter > 0) MessageBox.Show(m_copyErrCounter + " Beobachtungsdaten wurde(n) nicht kopiert!!", "Beobachtungsdaten kopieren", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                else MessageBox.Show("Beobachtungsdaten wurden kopiert!!", "Beobachtungsdaten kopieren", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (button == editorObsBC.toolButtonAdd)
            {
                AddParam(1);
            }
            else if (button == editorObsBC.toolButtonSize)
            {
                if (m_editorObsSize == 2)
                {
                    m_editorObsSize = 0;
                }
                else
                {
                    m_editorObsSize = 2;
                }

                SizeObservationTab();
            }
        }

        /// <summary>
        /// Extension 1 grid: copy with its base code and catalog rows, AddParam(2), and size state
        /// 3.
        /// </summary>
        private void editorObsExt1_ToolStripButtonClick(object sender, ToolStripButton button)
        {
            if (button == editorObsExt1.toolButtonCopy2)
            {
                m_copyErrCounter = 0;
                
                Cursor.Current = Cursors.WaitCursor;
                CopyExtension1(editorObsExt1.CurrentRow, editorObsBC.CurrentRow, editorCatalog.CurrentRow);                
                Cursor.Current = Cursors.Default;

                if (m_copyErrCounter > 0) MessageBox.Show(m_copyErrCounter + " Option(en) wurde(n) nicht kopiert!!", "Option kopieren", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                else MessageBox.Show("Option wurde kopiert!!", "Option kopieren", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (button == editorObsExt1.toolButtonAdd)
            {
                AddParam(2);
            }
            else if (button == editorObsExt1.toolButtonSize)
            {
                if (m_editorObsSize == 3)
                {
                    m_editorObsSize = 0;
                }
                else
                {
                    m_editorObsSize = 3;
                }

                SizeObservationTab();
            }
        }

        /// <summary>
        /// Extension 2 grid: copy with its four-row chain of Ext1, base code and catalog rows,
        /// AddParam(3), and size state 4. A second press returns m_editorObsSize to 0.
        /// </summary>
        private void editorObsExt2_ToolStripButtonClick(object sender, ToolStripButton button)
        {
            if (button == editorObsExt2.toolButtonCopy2)
            {
                m_copyErrCounter = 0;
                
                Cursor.Current = Cursors.WaitCursor;
                CopyExtension2(editorObsExt2.CurrentRow, editorObsExt1.CurrentRow, editorObsBC.CurrentRow, editorCatalog.CurrentRow);                
                Cursor.Current = Cursors.Default;

                if (m_copyErrCounter > 0) MessageBox.Show(m_copyErrCounter + " Vorkommen wurde(n) nicht kopiert!!", "Vorkommen kopieren", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                else MessageBox.Show("Vorkommen wurde kopiert!!", "Vorkommen kopieren", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (button == editorObsExt2.toolButtonAdd)
            {
                AddParam(3);
            }
            else if (button == editorObsExt2.toolButtonSize)
            {
                if (m_editorObsSize == 4)
                {
                    m_editorObsSize = 0;
                }
                else
                {
                    m_editorObsSize = 4;
                }

                SizeObservationTab();
            }
        }        
    }
    #endregion    
}
