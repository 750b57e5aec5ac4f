/*
 * Once a catalog dataset is loaded, switching the main tab sets up and refreshes the grid editors
 * on the newly shown page. Each editor set-up is lazy: the first visit where its table exists in
 * CatalogBase and a catalog is selected creates its controls from a column array, sets its key
 * names, binds it to a table and adjusts chosen columns by array position, then sets
 * IsInitialized. Every visit then calls Requery with the current selections, nearest parent first
 * and the catalog last. Some column input sources are rebuilt on every visit after set-up, not
 * just once.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
///CONTRACT Description: UXD-C-025
///Form desc:Observation Catalog Editor
namespace TORLATIX.App.WinCan.VX.CONTENT_EDITORS
{
    public partial class ObservationCatalogEditor : UserControl
    {
        /// <summary>
        /// Handles indexes 0 to 3 only; any other index matches no case, so nothing happens.
        /// </summary>
        void tabMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no dataset loaded, no editor is touched, so switching tabs before a catalog
            // loads is harmless.
            if (CatalogBase != null)
            {
                switch (tabMain.SelectedIndex)
                {
                    case 0: //Observation Catalog
                        #region Observation Catalog

                        // Calls the inner tab's handler directly, with tabCatalog as sender, so
                        // the page refreshes as if the user had reselected it; Statistics then
                        // runs on every return to this tab.
                        tabCatalog_SelectedIndexChanged(tabCatalog, new EventArgs());
                        Statistics();
                        #endregion
                        break;
                    case 1: //Profile
                        #region Profile
                        // If the dataset lacks SCMPROFILE, the profile editor is neither built nor
                        // requeried, but the tabProfile2 handler below still runs.
                        if (CatalogBase.Tables.Contains("SCMPROFILE"))
                        {
                            // Set-up needs a selected catalog; if m_currentCatalog is null on a
                            // visit, set-up is put off to a later visit, while the Requery below
                            // is still called.
                            if (!editorProfile.IsInitialized && m_currentCatalog != null)
                            {
                                editorProfile.CreateControls(m_profileXCols);
                                // Parent and child keys use the same column, so profile rows match
                                // the catalog by CATALOG_UID alone.
                                editorProfile.ParentKeyName = "CATALOG_UID";
                                editorProfile.ChildKeyName = "CATALOG_UID";
                                // The third argument is the row filter passed to Bind, null here
                                // so no rows are filtered out; compare the EXTENSION_NO filters
                                // further down.
                                editorProfile.Bind(CatalogBase, "SCMPROFILE", null, "A00");


                                // Because the flag is set here, later visits skip this block and
                                // only requery; without it, CreateControls and Bind would run
                                // again on each tab switch.
                                editorProfile.IsInitialized = true;

                                // The index is a position in m_profileXCols, so reordering that
                                // array changes which column gets three input rows.
                                m_profileXCols[9].Input.SetInputRows(3);
                            }
                            // Profile rows hang directly off the catalog, so only the current
                            // catalog is passed.
                            editorProfile.Requery(m_currentCatalog);
                        }
                        // Runs whether or not the profile table exists, so the inner profile tab
                        // always refreshes.
                        tabProfile2_SelectedIndexChanged(tabProfile2, new EventArgs());
                        #endregion
                        break;
                    case 2: //Observation Definition
                        #region Observation Definition
                        #region Code Class
                        if (CatalogBase.Tables.Contains("SCMCODE_CLASS"))
                        {
                            // The same set-up appears again under Scoring & Rating; whichever tab
                            // is visited first builds editorObsClass, and IsInitialized stops the
                            // other from building it again.
                            if (!editorObsClass.IsInitialized && m_currentCatalog != null)
                            {
                                editorObsClass.CreateControls(m_codeClassCols);
                                editorObsClass.ParentKeyName = "CATALOG_UID";
                                editorObsClass.ChildKeyName = "SORT_ID";
                                editorObsClass.Bind(CatalogBase, "SCMCODE_CLASS", null, "A");


                                editorObsClass.IsInitialized = true;
                            }
                            // Requeried on each visit to this tab, so the code-class list follows
                            // the current catalog.
                            editorObsClass.Requery(m_currentCatalog);
                        }
                        #endregion //Code Class

                        #region Base Code
                        if (CatalogBase.Tables.Contains("SCMBASE_CODE"))
                        {
                            if (!editorObsBC.IsInitialized && m_currentCatalog != null)
                            {
                                editorObsBC.CreateControls(m_baseCodeCols);
                                // Base codes hang off a code class, so parent and child keys are
                                // both CLASS_UID.
                                editorObsBC.ParentKeyName = "CLASS_UID";
                                editorObsBC.ChildKeyName = "CLASS_UID";
                                editorObsBC.Bind(CatalogBase, "SCMBASE_CODE", null, "A03");


                                editorObsBC.IsInitialized = true;
                                // ListItems is assigned before SetComboList is called, and
                                // m_listConstruction is the same list given to the extension and
                                // rating columns.
                                m_baseCodeCols[10].ListItems = m_listConstruction;
                                m_baseCodeCols[10].SetComboList();
                                
                                // Indexes 7, 8 and 11 are positions in m_baseCodeCols; each gets a
                                // three-row input.
                                m_baseCodeCols[7].Input.SetInputRows(3);
                                m_baseCodeCols[8].Input.SetInputRows(3);
                                m_baseCodeCols[11].Input.SetInputRows(3);
                            }

                            // Passes the selected code class, then the catalog, so the grid
                            // follows the code-class selection.
                            editorObsBC.Requery(m_currentCodeClass, m_currentCatalog);

                            // This block sits outside the set-up guard, so on every visit after
                            // set-up the COMBO_PART input source is created again and column 9 is
                            // put back into bit-mask mode.
                            if (editorObsBC.IsInitialized)
                            {
                                CreateInputSource("COMBO_PART");
                                m_baseCodeCols[9].SetBitMask();
                                m_baseCodeCols[9].Input.BitMaskColumns = 1;
                                m_baseCodeCols[9].Input.ExpandBitMask(false);
                                m_baseCodeCols[9].Input.HideBitMaskButton();
                            }
                        }
                        #endregion //Base Code

                        #region Char Extension 1
                        // Extensions 1 and 2 both bind to SCMCH_EXTENSION. Each editor has its
                        // own EXTENSION_NO row filter passed to Bind.
                        if (CatalogBase.Tables.Contains("SCMCH_EXTENSION"))
                        {
                            if (!editorObsExt1.IsInitialized && m_currentCatalog != null)
                            {
                                // Extension 1 and 2 share SCMCH_EXTENSION but use separate column
                                // arrays, m_charExt1Cols and m_charExt2Cols, so their column
                                // tweaks are made separately.
                                editorObsExt1.CreateControls(m_charExt1Cols);
                                editorObsExt1.ParentKeyName = "CODE_UID";
                                editorObsExt1.ChildKeyName = "CODE_UID";
                                // With this filter, a row whose EXTENSION_NO is 1 shows here, one
                                // with 2 shows only in extension 2, and one with 3 shows in
                                // neither.
                                editorObsExt1.Bind(CatalogBase, "SCMCH_EXTENSION", "EXTENSION_NO=1", "A32");


                                editorObsExt1.IsInitialized = true;
                                // Here the construction list goes on index 11, one place higher
                                // than in m_baseCodeCols; the indexes belong to m_charExt1Cols
                                // alone.
                                m_charExt1Cols[11].ListItems = m_listConstruction;
                                m_charExt1Cols[11].SetComboList();

                                m_charExt1Cols[8].Input.SetInputRows(3);
                                m_charExt1Cols[9].Input.SetInputRows(3);
                                m_charExt1Cols[12].Input.SetInputRows(3);
                            }

                            // Extension 1 follows the selected base code, then the catalog.
                            editorObsExt1.Requery(m_currentBaseCode, m_currentCatalog);

                            if (editorObsExt1.IsInitialized)
                            {
                                // COMBO_PART is created in each of the base-code and both
                                // extension blocks, so one visit to this tab can create it up to
                                // three times.
                                CreateInputSource("COMBO_PART");
                                m_charExt1Cols[10].SetBitMask();
                                m_charExt1Cols[10].Input.BitMaskColumns = 1;
                                m_charExt1Cols[10].Input.ExpandBitMask(false);
                                m_charExt1Cols[10].Input.HideBitMaskButton();
                            }
                        }
                        #endregion //Char Extension 1

                        #region Char Extension 2
                        if (CatalogBase.Tables.Contains("SCMCH_EXTENSION"))
                        {
                            if (!editorObsExt2.IsInitialized && m_currentCatalog != null)
                            {
                                editorObsExt2.CreateControls(m_charExt2Cols);
                                editorObsExt2.ParentKeyName = "CODE_UID";
                                editorObsExt2.ChildKeyName = "CODE_UID";
                                // Same table and last argument as extension 1; only the
                                // EXTENSION_NO filter differs.
                                editorObsExt2.Bind(CatalogBase, "SCMCH_EXTENSION", "EXTENSION_NO=2", "A32");


                                editorObsExt2.IsInitialized = true;
                                m_charExt2Cols[11].ListItems = m_listConstruction;
                                m_charExt2Cols[11].SetComboList();

                                m_charExt2Cols[8].Input.SetInputRows(3);
                                m_charExt2Cols[9].Input.SetInputRows(3);
                                m_charExt2Cols[12].Input.SetInputRows(3);
                            }

                            // Passes three selections: the current extension-1 row, the base code
                            // and the catalog, although the key names set above are CODE_UID.
                            editorObsExt2.Requery(m_currentCharExt1, m_currentBaseCode, m_currentCatalog);

                            if (editorObsExt2.IsInitialized)
                            {
                                CreateInputSource("COMBO_PART");
                                m_charExt2Cols[10].SetBitMask();
                                m_charExt2Cols[10].Input.BitMaskColumns = 1;
                                m_charExt2Cols[10].Input.ExpandBitMask(false);
                                m_charExt2Cols[10].Input.HideBitMaskButton();
                            }
                        }
                        #endregion //Char Extension 2

                        #region Parameter Extension
                        if (CatalogBase.Tables.Contains("SCMPARAM_X"))
                        {
                            // Parameter rows hang off a character extension row, so both keys are
                            // CH_EXT_UID.
                            if (!editorObsParam.IsInitialized && m_currentCatalog != null)
                            {
                                editorObsParam.CreateControls(m_paramXCols);
                                editorObsParam.ParentKeyName = "CH_EXT_UID";
                                editorObsParam.ChildKeyName = "CH_EXT_UID";
                                // Both the row filter and the last argument are null, so no row
                                // filter is applied.
                                editorObsParam.Bind(CatalogBase, "SCMPARAM_X", null, null);


                                editorObsParam.IsInitialized = true;

                                // Columns 7 and 19 of m_paramXCols get the data-type and
                                // clock-type lists before their combo lists are built.
                                m_paramXCols[7].ListItems = m_listDataType;
                                m_paramXCols[19].ListItems = m_listClockType;

                                m_paramXCols[7].SetComboList();
                                m_paramXCols[19].SetComboList();
                            }

                            // Parameters follow the selected extension-1 row, then the catalog.
                            editorObsParam.Requery(m_currentCharExt1, m_currentCatalog);

                            if (editorObsParam.IsInitialized)
                            {
                                // Each input source is created just before its column is set up:
                                // GRASSET with column 21, DIMENSION with 22, COMBO with the
                                // bit-mask column 24; all of this repeats on every visit after
                                // set-up.
                                CreateInputSource("GRASSET");
                                m_paramXCols[21].SetComboList();

                                CreateInputSource("DIMENSION");
                                m_paramXCols[22].SetComboList();

                                CreateInputSource("COMBO");
                                m_paramXCols[24].SetBitMask();
                                m_paramXCols[24].Input.BitMaskColumns = 1;
                                m_paramXCols[24].Input.ExpandBitMask(false);
                                m_paramXCols[24].Input.HideBitMaskButton();
                            }
                        }
                        #endregion //Parameter Extension
                        #endregion //Observation Definition
                        break;
                    case 3: //Scoring & Rating
                        #region Scoring & Rating

                        #region Code Class
                        // Repeated here so this tab works even if Observation Definition was never
                        // opened; the score base-code grid below requeries by m_currentCodeClass.
                        if (CatalogBase.Tables.Contains("SCMCODE_CLASS"))
                        {
                            if (!editorObsClass.IsInitialized && m_currentCatalog != null)
                            {
                                editorObsClass.CreateControls(m_codeClassCols);
                                editorObsClass.ParentKeyName = "CATALOG_UID";
                                editorObsClass.ChildKeyName = "SORT_ID";
                                editorObsClass.Bind(CatalogBase, "SCMCODE_CLASS", null, "A");


                                editorObsClass.IsInitialized = true;
                            }
                            editorObsClass.Requery(m_currentCatalog);
                        }
                        #endregion //Code Class

                        #region Score Base-Code
                        if (CatalogBase.Tables.Contains("SCMBASE_CODE"))
                        {
                            // Binds the same SCMBASE_CODE table as editorObsBC, with its own
                            // column array m_scoreBCCols and no combo or bit-mask columns.
                            if (!editorScoringClass.IsInitialized && m_currentCatalog != null)
                            {
                                editorScoringClass.CreateControls(m_scoreBCCols);
                                editorScoringClass.ParentKeyName = "CLASS_UID";
                                editorScoringClass.ChildKeyName = "CLASS_UID";
                                // Same table, null filter and last argument as the base-code
                                // editor, so both grids can show the same rows.
                                editorScoringClass.Bind(CatalogBase, "SCMBASE_CODE", null, "A03");


                                editorScoringClass.IsInitialized = true;

                                m_scoreBCCols[7].Input.SetInputRows(3);
                                m_scoreBCCols[8].Input.SetInputRows(3);
                            }

                            editorScoringClass.Requery(m_currentCodeClass, m_currentCatalog);
                        }
                        #endregion //Score Base-Code

                        #region Rating
                        if (CatalogBase.Tables.Contains("SCMRATING"))
                        {
                            if (!editorRating.IsInitialized && m_currentCatalog != null)
                            {
                                editorRating.CreateControls(m_ratingCols);
                                // Ratings are keyed by ASSESSMENT_UID on both sides, not by
                                // catalog.
                                editorRating.ParentKeyName = "ASSESSMENT_UID";
                                editorRating.ChildKeyName = "ASSESSMENT_UID";
                                editorRating.Bind(CatalogBase, "SCMRATING", null, "A0B");


                                editorRating.IsInitialized = true;
                                // Four combo columns get their lists first and their combo lists
                                // are built after; column 13 becomes a five-row input.
                                m_ratingCols[4].ListItems = m_listReferenceID;
                                m_ratingCols[7].ListItems = m_listCodeExtension;
                                m_ratingCols[11].ListItems = m_listConstruction;
                                m_ratingCols[12].ListItems = m_listOperator;

                                m_ratingCols[4].SetComboList();
                                m_ratingCols[7].SetComboList();
                                m_ratingCols[11].SetComboList();
                                m_ratingCols[12].SetComboList();
                                m_ratingCols[13].Input.SetInputRows(5);
                            }

                            // The current score class comes first, then the catalog, the same as
                            // the other Requery calls.
                            editorRating.Requery(m_currentScoreClass, m_currentCatalog);

                            // Runs on every visit after set-up, rebuilding the OVRRATEIND source
                            // and the combo list of rating column 8.
                            if (editorRating.IsInitialized)
                            {
                                CreateInputSource("OVRRATEIND");
                                m_ratingCols[8].SetComboList();
                            }
                        }
                        #endregion //Rating
                        #region Rating Object
                        if (CatalogBase.Tables.Contains("RATING_OBJECT"))
                        {
                            // Rating objects, overrides and parameters each take CATALOG_UID as
                            // parent key and their own UID column as child key, and each is
                            // requeried with the catalog only.
                            if (!editorRatObj.IsInitialized && m_currentCatalog != null)
                            {
                                editorRatObj.CreateControls(m_ratObjCols);
                                editorRatObj.ParentKeyName = "CATALOG_UID";
                                editorRatObj.ChildKeyName = "RATING_OBJECT_UID";
                                editorRatObj.Bind(CatalogBase, "RATING_OBJECT", null, "A00");


                                editorRatObj.IsInitialized = true;
                                m_ratObjCols[2].ListItems = m_listReferenceID;
                                // m_listTargetType is shared with the rating override editor,
                                // which uses the same column positions, 2 and 4.
                                m_ratObjCols[4].ListItems = m_listTargetType;

                                m_ratObjCols[2].SetComboList();
                                m_ratObjCols[4].SetComboList();
                                m_ratObjCols[5].Input.SetInputRows(5);
                            }

                            // Refreshed from the current catalog alone on each visit, with no
                            // class or rating selection involved.
                            editorRatObj.Requery(m_currentCatalog);
                        }
                        #endregion //Rating Object
                        #region Rating Override
                        if (CatalogBase.Tables.Contains("SCMRATING_OVERRIDE"))
                        {
                            if (!editorRatOvr.IsInitialized && m_currentCatalog != null)
                            {
                                editorRatOvr.CreateControls(m_ratOvrCols);
                                editorRatOvr.ParentKeyName = "CATALOG_UID";
                                editorRatOvr.ChildKeyName = "OVERRIDE_UID";
                                // The last Bind argument, A0B, matches that of the rating and
                                // rating parameter editors.
                                editorRatOvr.Bind(CatalogBase, "SCMRATING_OVERRIDE", null, "A0B");


                                editorRatOvr.IsInitialized = true;
                                m_ratOvrCols[2].ListItems = m_listReferenceID;
                                m_ratOvrCols[4].ListItems = m_listTargetType;

                                m_ratOvrCols[2].SetComboList();
                                m_ratOvrCols[4].SetComboList();
                                m_ratOvrCols[5].Input.SetInputRows(5);
                                // Override columns 5 and 6 both become five-row inputs, as in the
                                // rating parameter editor below.
                                m_ratOvrCols[6].Input.SetInputRows(5);
                            }

                            editorRatOvr.Requery(m_currentCatalog);
                        }
                        #endregion //Rating Override
                        #region Rating Parameter
                        if (CatalogBase.Tables.Contains("RATING_PARAMETER"))
                        {
                            if (!editorRatParam.IsInitialized && m_currentCatalog != null)
                            {
                                editorRatParam.CreateControls(m_ratParamCols);
                                editorRatParam.ParentKeyName = "CATALOG_UID";
                                editorRatParam.ChildKeyName = "RATING_PARAMETER_UID";
                                // Binds RATING_PARAMETER with no row filter, so every row under
                                // the current catalog can show.
                                editorRatParam.Bind(CatalogBase, "RATING_PARAMETER", null, "A0B");


                                editorRatParam.IsInitialized = true;
                                m_ratParamCols[2].ListItems = m_listReferenceID;

                                // Only column 2 is a combo here, using the shared reference-ID
                                // list.
                                m_ratParamCols[2].SetComboList();
                                m_ratParamCols[5].Input.SetInputRows(5);
                                m_ratParamCols[6].Input.SetInputRows(5);
                            }

                            // Like the other catalog-level grids on this tab, it is requeried on
                            // every visit, even when set-up was put off.
                            editorRatParam.Requery(m_currentCatalog);
                        }
                        #endregion //Rating Parameter
                        #endregion //Scoring & Rating
                        break;
                }
            }
        }
    }
}
