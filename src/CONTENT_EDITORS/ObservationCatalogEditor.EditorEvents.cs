/*
 * Keeps the catalog editor's child grid editors in step: when a row becomes current or a lookup
 * table is saved, the dependent editors are re-queried and their combo or bit-mask inputs are
 * rebuilt. The current row of each level is kept in a shared m_current… field, so later handlers
 * such as RequeryObsParam, editorObsParam_OnUpdate and editor_CreateLog can read the selection
 * without asking the grids. A dependent editor is re-queried or rebound only when its
 * IsInitialized is true. Log and trash entries are appended to CatalogBase tables and committed at
 * once, and the properties hold the configuration and data set these handlers depend on.
 */
#define BOLD_IES
#define FONT_NAME_CHG
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TORLATIX.Core.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.IEs;
using TORLATIX.WinCan.CONTENT_EDITORS;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Database;
using TORLATIX.WinCan.Standards;
using TORLATIX.WinCan.WinFormsControls;
using TORLATIX.WinCan;
using Font = System.Drawing.Font;

namespace TORLATIX.App.WinCan.VX.CONTENT_EDITORS
{
    public partial class ObservationCatalogEditor : UserControl
    {
        #region Current row handling

        #region S'action "Prepare relation window with other editors"
        /// <summary>
        /// S'action "Prepare relation window with other editors"
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RequeryObsParam()
        {
            // The appendix list is rebuilt on every call. Clearing it first keeps rows from an
            // earlier base code out of it, and when no catalog or base code is current it stays
            // empty.
            m_appendix.Clear();
            if (m_currentCatalog != null && m_currentBaseCode != null)
            {
                // The filter text is built from STR fragments around the current catalog name and
                // base-code name. The second argument sorts the matches by the obs-param number
                // column, so the appendix entries keep that order.
                DataRow[] rows = CatalogBase.Tables[STR.tab_TAB_OBSPARAM].Select(STR.SpFs + m_currentCatalog[STR.col_TAB_CATALOG_NAME] + STR.SpRnd + m_currentBaseCode[STR.col_TAB_OBSPARAM_NAME] + STR.SpBrc, STR.col_TAB_OBSPARAM_NO);
                foreach (var row in rows)
                {
                    // Concatenating with STR.Emt turns each cell into a string, so a DBNull cell
                    // never reaches CodeMask or Formula as DBNull.
                    m_appendix.Add(new BaseCatalogEditor.AppendixRating {CodeMask = STR.Emt + row[STR.col_TAB_OBSPARAM_APPENDIXRATING_NAME], Formula = STR.Emt + row[STR.col_TAB_OBSPARAM_APPENDIXFORMULA_NAME]});
                }
            }

            // The deepest selected level decides who owns the parameters: extension 2 before
            // extension 1 before base code. Only that owning editor shows the delete button and
            // gets the appendix list. The other two hide delete and get a null appendix.
            if (m_currentCharExt2 != null)
            {
                // ReSharper disable once StringLiteralTypo
                editorObsParam.ParentKeyName = STR.col_STANDARDW_OBS_FK;
                // The key names must be set before Requery, because the parameter editor filters
                // its rows by these parent and child columns.
                editorObsParam.ChildKeyName = STR.col_STANDARDW_PAR_FK;
                // The parents are passed in a fixed order, the owning observation row first and
                // the catalog second.
                editorObsParam.Requery(new[] {m_currentCharExt2, m_currentCatalog});

                // ParameterParent links the parameter editor to the observation editor that owns
                // its rows at this level.
                editorObsParam.ParameterParent = editorObsExt2;

                // This mirrors the precedence above, so that only the owning level can delete and
                // edit appendix ratings.
                editorObsExt2.ViewToolButtons(BaseCatalogEditor.TB_DELETE);
                editorObsExt2.SetAppendix(m_appendix);

                editorObsExt1.HideToolButtons(BaseCatalogEditor.TB_DELETE);
                editorObsExt1.SetAppendix(null);

                editorObsBC.HideToolButtons(BaseCatalogEditor.TB_DELETE);
                editorObsBC.SetAppendix(null);
            }
            else if (m_currentCharExt1 != null)
            {
                // ReSharper disable once StringLiteralTypo
                editorObsParam.ParentKeyName = STR.col_STANDARDW_OBS_FK;
                editorObsParam.ChildKeyName = STR.col_STANDARDW_PAR_FK;
                // Same sequence as the extension 2 branch, with extension 1 as the owner.
                editorObsParam.Requery(new[] {m_currentCharExt1, m_currentCatalog});

                // Extension 1 becomes the owner, so the parameter editor is linked to
                // editorObsExt1.
                editorObsParam.ParameterParent = editorObsExt1;

                editorObsExt2.HideToolButtons(BaseCatalogEditor.TB_DELETE);
                editorObsExt2.SetAppendix(null);

                editorObsExt1.ViewToolButtons(BaseCatalogEditor.TB_DELETE);
                editorObsExt1.SetAppendix(m_appendix);

                editorObsBC.HideToolButtons(BaseCatalogEditor.TB_DELETE);
                editorObsBC.SetAppendix(null);
            }
            else if (m_currentBaseCode != null)
            {
                // At base-code level the parent column is the XML foreign key rather than the OBS
                // foreign key used for the extension levels.
                editorObsParam.ParentKeyName = STR.col_STANDARDW_XML_FK;
                editorObsParam.ChildKeyName = STR.col_STANDARDW_PAR_FK;
                editorObsParam.Requery(new[] {m_currentBaseCode, m_currentCatalog});

                // The base-code editor becomes the parameter owner when neither extension level
                // has a current row.
                editorObsParam.ParameterParent = editorObsBC;

                editorObsExt2.HideToolButtons(BaseCatalogEditor.TB_DELETE);
                editorObsExt2.SetAppendix(null);

                editorObsExt1.HideToolButtons(BaseCatalogEditor.TB_DELETE);
                editorObsExt1.SetAppendix(null);

                editorObsBC.ViewToolButtons(BaseCatalogEditor.TB_DELETE);
                editorObsBC.SetAppendix(m_appendix);
            }
            else
            {
                // With no observation row current, the parameter editor is emptied and detached
                // from any owner. All three editors lose the delete button and the appendix, and
                // m_appendix is empty anyway because no base code is set.
                editorObsParam.Requery(null);
                editorObsParam.ParameterParent = null;

                editorObsExt2.HideToolButtons(BaseCatalogEditor.TB_DELETE);
                editorObsExt2.SetAppendix(null);

                editorObsExt1.HideToolButtons(BaseCatalogEditor.TB_DELETE);
                editorObsExt1.SetAppendix(null);

                editorObsBC.HideToolButtons(BaseCatalogEditor.TB_DELETE);
                editorObsBC.SetAppendix(null);
            }
        }
        #endregion S'action "Prepare relation window with other editors"

        #region Editor 'Profil' ===> Editeurs 'Liste de classes'+'Index'
        /// <summary>
        /// Editor 'Profil' ===> Editeurs 'Liste de classes'+'Index'
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void editorProfile_OnCurrentChanged(object sender, DataRow row)
        {
            // The row is stored even when it is null, so the dependent re-queries and later
            // handlers see the cleared selection. The title and style are refreshed only for a
            // real row.
            m_currentProfile = row;
            if (row != null)
                SetTitleAndStyle();

            // The cached list-class list and the column editor's list-class input are reset before
            // CreateInputSource is called for the list-class table. editorListClass_OnUpdate
            // repeats the same reset-and-rebuild sequence.
            m_listListClass = null;
            m_columnCols[(int)eColCol.TAB_COLUMN_LISTCLASS_FK]
                .Clear();
            // ReSharper disable once StringLiteralTypo
            CreateInputSource(STR.tab_TAB_LISTCLASS);

            // The row may be null here, and it is passed on as the single parent of the list-class
            // editor.
            if (editorListClass.IsInitialized)
            {
                editorListClass.Requery(new[] {row});
            }

            if (editorDAT.IsInitialized)
            {
                // The data-index editor is filtered by the same profile row.
                editorDAT.Requery(new[] {row});
            }

            if (editorColumn.IsInitialized)
            {
                // The column editor takes two parents in the order [profile, data index], the same
                // order editorDAT_OnCurrentChanged uses.
                editorColumn.Requery(new[] {row, m_currentDAT});
                // The combo is rebound after the re-query so the list-class input picks up the
                // source just rebuilt by CreateInputSource.
                m_columnCols[(int)eColCol.TAB_COLUMN_LISTCLASS_FK]
                    .SetComboList();
            }
        }
        #endregion Editor 'Profil' ===> Editeurs 'Liste de classes'+'Index'

        #region Editor 'Liste de classes' ===> Editeurs 'Ligne de liste de classes'
        /// <summary>
        /// Editor 'Liste de classes' ===> Editeurs 'Ligne de liste de classes'
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void editorListClass_OnCurrentChanged(object sender, DataRow row)
        {
            // The list-class row is stored for other handlers, and the list-item editor is
            // filtered by it.
            m_currentListClass = row;
            if (editorListItem.IsInitialized)
            {
                // ReSharper disable once PossibleNullReferenceException
                editorListItem.Requery(new[] {row});
            }
        }
        #endregion Editor 'Liste de classes' ===> Editeurs 'Ligne de liste de classes'

        #region Editor 'Index' ===> Editeurs 'Colonne'
        /// <summary>
        /// Editor 'Index' ===> Editeurs 'Colonne'
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void editorDAT_OnCurrentChanged(object sender, DataRow row)
        {
            // Only the data-index slot changes. The profile is taken from m_currentProfile so the
            // [profile, data index] parent order matches editorProfile_OnCurrentChanged.
            m_currentDAT = row;
            if (editorColumn.IsInitialized)
            {
                // ReSharper disable once PossibleNullReferenceException
                editorColumn.Requery(new[] {m_currentProfile, row});
            }
        }
        #endregion Editor 'Index' ===> Editeurs 'Colonne'

        #region Editor 'Colonne' ===> Editeurs 'Colonne liste'
        /// <summary>
        /// Editor 'Colonne' ===> Editeurs 'Colonne liste'
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void editorColumn_OnCurrentChanged(object sender, DataRow row)
        {
        }

        /// <summary>
        /// Editor 'Colonne' ===> Editeurs 'Colonne liste'
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void editorColumn_OnInputValueChanged(object sender, BaseInput input, DataRow row)
        {
            // Only a change of the list-class foreign-key input is handled. Changes to any other
            // column input are ignored.
            if (input.Name == STR.col_TAB_COLUMN_LISTCLASS_FK)
            {
                // The field is reset first, so it stays null when the column-list editor is not
                // initialized or the input value is null.
                m_currentColumnLC = null;

                if (editorColumnList.IsInitialized)
                {
                    // ReSharper disable once PossibleNullReferenceException
                    if (input.Value != null)
                    {
                        // The input value is concatenated into the filter text. FirstOrDefault
                        // yields null when no list-class row has that key, and the column-list
                        // editor then receives a null parent.
                        m_currentColumnLC = CatalogBase.Tables[STR.tab_TAB_LISTCLASS].Select(STR.col_TAB_LISTCLASS_KEY + STR.Equ + input.Value + STR.SpBrc)
                            .FirstOrDefault();
                    }

                    // The parent array always has one element, which may be null, so an unmatched
                    // or empty value leaves the column list with no parent row.
                    editorColumnList.Requery(new[] {m_currentColumnLC});
                }
            }
        }
        #endregion Editor 'Colonne' ===> Editeurs 'Colonne liste'

        #region Editor 'Notation' ===> Editeur 'Barème'
        /// <summary>
        /// Editor 'Notation' ===> Editeur 'Barème'
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void editorScoringClass_OnCurrentChanged(object sender, DataRow row)
        {
            // The scoring-class row is stored before the rating editor is touched.
            m_currentScoreClass = row;
            if (editorRating.IsInitialized)
            {
                // Changing the scoring class always switches off the remove-score-class mode, and
                // its menu item is unchecked so the UI matches. The menu item may not exist, hence
                // the null check.
                RemoveScoreClass(false);
                if (RemoveScoreClassMenuItem != null)
                    RemoveScoreClassMenuItem.Checked = false;
                // The rating editor is filtered by the scoring class and the current catalog, in
                // that order.
                editorRating.Requery(new[] {row, m_currentCatalog});
            }
        }

        #endregion Editor 'Notation' ===> Editeur 'Barème'

        #region Editor Parameter : Maschera bit-map aggiornamento index
        /// <summary>
        /// Editor Parameter : Maschera bit-map aggiornamento index
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void editorParameter_OnUpdate(object sender, DataRow row, int options)
        {
            // When a parameter row is saved, its editable values are copied into every obs-param
            // row that refers to it through the parameter foreign key.
            if (row != null)
            {
                DataRow[] rowsx = CatalogBase.Tables[STR.tab_TAB_OBSPARAM]
                    .Select(STR.col_STANDARDW_PAR_FK + STR.Equ + row[STR.col_TAB_PARAMETER_KEY] + STR.SpBrc);
                foreach (DataRow rowx in rowsx)
                {
                    // The copy goes column by column, using the same name in both tables, and only
                    // for m_paramXCols entries marked isEditable. Each such name must therefore
                    // exist in the parameter table as well.
                    foreach (var col in m_paramXCols.Where(col => col.isEditable))
                    {
                        rowx[col.Name] = row[col.Name];
                    }

                    // Each updated obs-param row is accepted at once, so the copied values do not
                    // show up as pending edits of that table.
                    rowx.AcceptChanges();
                }
            }

            // The parameter lookup behind the list-item parameter combo is rebuilt even when row
            // is null, so renamed or removed parameters reach the combo.
            m_listParamID = null;
            m_listItemCols[(int)eListItemCol.TAB_LISTITEM_PARAM_FK]
                .Clear();
            // ReSharper disable once StringLiteralTypo
            CreateInputSource(STR.tab_TAB_PARAMETER);

            if (editorListItem.IsInitialized)
            {
                m_listItemCols[(int)eListItemCol.TAB_LISTITEM_PARAM_FK]
                    .SetComboList();
            }
        }
        #endregion Editor Parameter : Maschera bit-map aggiornamento index
        
        #region Editor Tipo di Parametri : Maschera bit-map aggiornamento index
        /// <summary>
        /// Editor Tipo di Parametri : Maschera bit-map aggiornamento index
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void editorParamType_OnUpdate(object sender, DataRow row, int options)
        {
            // The whole refresh depends on the parameter editor being initialized. When it is not,
            // the obs-param type-mask input is not rebuilt either.
            if (editorParameter.IsInitialized)
            {
                // The cached type-mask flags and both type-mask inputs are reset before
                // CreateInputSource reloads the parameter-type table.
                m_maskParamTypeFlag = null;
                m_paramCols[(int)eParamCol.TAB_PARAMETER_TYPEMASK_INT]
                    .Clear();
                m_paramXCols[(int)eObsParamCol.TAB_OBSPARAM_TYPEMASK_INT]
                    .Clear();
                // ReSharper disable once StringLiteralTypo
                CreateInputSource(STR.tab_TAB_PARAMTYPE);
                if (editorParameter.IsInitialized)
                {
                    // SetBitMask rebinds the input to the reloaded flags. The mask is then shown
                    // collapsed, with its expand button hidden.
                    m_paramCols[(int) eParamCol.TAB_PARAMETER_TYPEMASK_INT]
                        .SetBitMask();
                    m_paramCols[(int)eParamCol.TAB_PARAMETER_TYPEMASK_INT].Input.ExpandBitMask(false);
                    m_paramCols[(int)eParamCol.TAB_PARAMETER_TYPEMASK_INT].Input.HideBitMaskButton();
                }

                if (editorObsParam.IsInitialized)
                {
                    m_paramXCols[(int) eObsParamCol.TAB_OBSPARAM_TYPEMASK_INT]
                        .SetBitMask();
                    // The obs-param mask is laid out in a single column, unlike the parameter
                    // editor's mask, which keeps its default layout.
                    m_paramXCols[(int)eObsParamCol.TAB_OBSPARAM_TYPEMASK_INT].Input.BitMaskColumns = 1;
                    m_paramXCols[(int)eObsParamCol.TAB_OBSPARAM_TYPEMASK_INT].Input.ExpandBitMask(false);
                    m_paramXCols[(int)eObsParamCol.TAB_OBSPARAM_TYPEMASK_INT].Input.HideBitMaskButton();
                }
            }
        }
        #endregion Editor Tipo di Parametri : Maschera bit-map aggiornamento index
        
        #region Editor Tipo di Codici : Maschera bit-map aggiornamento index
        /// <summary>
        /// Editor Tipo di Codici : Maschera bit-map aggiornamento index
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void editorCodeType_OnUpdate(object sender, DataRow row, int options)
        {
            // This refresh depends on a current catalog rather than on an editor being
            // initialized, so nothing is rebuilt until a catalog is selected.
            if (m_currentCatalog != null)
            {
                // All three observation levels share the code-type flags, so the cache and each
                // level's type-mask input are reset together before the code-type table is
                // reloaded.
                m_maskCodeTypeFlag = null;
                m_baseCodeCols[(int)eBaseCodeCol.TAB_BASECODE_TYPEMASK_INT]
                    .Clear();
                m_charExt1Cols[(int)eChar1Col.TAB_CHAREXT1_TYPEMASK_INT]
                    .Clear();
                m_charExt2Cols[(int)eChar2Col.TAB_CHAREXT2_TYPEMASK_INT]
                    .Clear();
                // ReSharper disable once StringLiteralTypo
                CreateInputSource(STR.tab_TAB_CODETYPE);

                // Each level's mask is rebound only if its editor is initialized, and it is shown
                // as a one-column, collapsed mask with no expand button.
                if (editorObsBC.IsInitialized)
                {
                    // ReSharper disable once PossibleNullReferenceException
                    m_baseCodeCols[(int) eBaseCodeCol.TAB_BASECODE_TYPEMASK_INT]
                        .SetBitMask();
                    // ReSharper disable once PossibleNullReferenceException
                    m_baseCodeCols[(int)eBaseCodeCol.TAB_BASECODE_TYPEMASK_INT].Input.BitMaskColumns = 1;
                    m_baseCodeCols[(int)eBaseCodeCol.TAB_BASECODE_TYPEMASK_INT].Input.ExpandBitMask(false);
                    m_baseCodeCols[(int)eBaseCodeCol.TAB_BASECODE_TYPEMASK_INT].Input.HideBitMaskButton();
                }

                // Same rebinding for the extension 1 editor's type mask.
                if (editorObsExt1.IsInitialized)
                {
                    // ReSharper disable once PossibleNullReferenceException
                    m_charExt1Cols[(int) eChar1Col.TAB_CHAREXT1_TYPEMASK_INT]
                        .SetBitMask();
                    // ReSharper disable once PossibleNullReferenceException
                    m_charExt1Cols[(int)eChar1Col.TAB_CHAREXT1_TYPEMASK_INT].Input.BitMaskColumns = 1;
                    m_charExt1Cols[(int)eChar1Col.TAB_CHAREXT1_TYPEMASK_INT].Input.ExpandBitMask(false);
                    m_charExt1Cols[(int)eChar1Col.TAB_CHAREXT1_TYPEMASK_INT].Input.HideBitMaskButton();
                }

                // Same rebinding for the extension 2 editor's type mask.
                if (editorObsExt2.IsInitialized)
                {
                    // ReSharper disable once PossibleNullReferenceException
                    m_charExt2Cols[(int) eChar2Col.TAB_CHAREXT2_TYPEMASK_INT]
                        .SetBitMask();
                    // ReSharper disable once PossibleNullReferenceException
                    m_charExt2Cols[(int)eChar2Col.TAB_CHAREXT2_TYPEMASK_INT].Input.BitMaskColumns = 1;
                    m_charExt2Cols[(int)eChar2Col.TAB_CHAREXT2_TYPEMASK_INT].Input.ExpandBitMask(false);
                    m_charExt2Cols[(int)eChar2Col.TAB_CHAREXT2_TYPEMASK_INT].Input.HideBitMaskButton();
                }
            }
        }
        #endregion Editor Tipo di Codici : Maschera bit-map aggiornamento index

        #region Editor 'Index data' : Lista indici per aggiornamento input
        /// <summary>
        /// Editor 'Index data' : Lista indici per aggiornamento input
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void editorDAT_OnUpdate(object sender, DataRow row, int options)
        {
            // Both data-index foreign-key inputs of the column editor are cleared and later
            // rebound from the single source that CreateInputSource rebuilds.
            m_listDAT = null;
            m_columnCols[(int)eColCol.TAB_COLUMN_DATAINDEX_FK]
                .Clear();
            m_columnCols[(int)eColCol.TAB_COLUMN_DATAINDEX2_FK]
                .Clear();
            // ReSharper disable once StringLiteralTypo
            CreateInputSource(STR.tab_TAB_DATAINDEX);
            // The rebinding happens only if the column editor exists. Otherwise the inputs stay
            // cleared until the next rebuild.
            if (editorColumn.IsInitialized)
            {
                m_columnCols[(int)eColCol.TAB_COLUMN_DATAINDEX_FK]
                    .SetComboList();
                m_columnCols[(int)eColCol.TAB_COLUMN_DATAINDEX2_FK]
                    .SetComboList();
            }
        }
        #endregion Editor 'Index data' : Lista indici per aggiornamento input

        #region Editor 'Liste di classe' : Lista indici per aggiornamento input
        /// <summary>
        /// Editor 'Liste di classe' : Lista indici per aggiornamento input
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void editorListClass_OnUpdate(object sender, DataRow row, int options)
        {
            // Same reset-and-rebuild sequence as in editorProfile_OnCurrentChanged, but without
            // re-querying any editor.
            m_listListClass = null;
            m_columnCols[(int)eColCol.TAB_COLUMN_LISTCLASS_FK]
                .Clear();
            // ReSharper disable once StringLiteralTypo
            CreateInputSource(STR.tab_TAB_LISTCLASS);

            if (editorColumn.IsInitialized)
            {
                m_columnCols[(int)eColCol.TAB_COLUMN_LISTCLASS_FK]
                    .SetComboList();
            }
        }
        #endregion Editor 'Liste di classe' : Lista indici per aggiornamento input

        #region Editor 'Osservazioni parametri' : Elimina parametri a fondo scala
        /// <summary>
        /// Editor 'Osservazioni parametri' : Elimina parametri a fondo scala
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void editorObsParam_OnUpdate(object sender, DataRow row, int options)
        {
            // A null row means there is nothing whose placeholder could be removed.
            if (row != null)
            {
                // The text input is picked with the same deepest-level precedence as
                // RequeryObsParam: extension 2, then extension 1, then base code.
                BaseInput input = null;
                if (m_currentCharExt2 != null)
                {
                    input = m_charExt2Cols[(int) eChar2Col.TAB_CHAREXT2_TEXT_1_VC50]
                        .Input;
                }
                else if (m_currentCharExt1 != null)
                {
                    input = m_charExt1Cols[(int) eChar1Col.TAB_CHAREXT1_TEXT_1_VC50]
                        .Input;
                }
                else if (m_currentBaseCode != null)
                {
                    input = m_baseCodeCols[(int) eBaseCodeCol.TAB_BASECODE_TEXT_1_VC50]
                        .Input;
                }

                // Removal happens only when automatic placeholder deletion is enabled, options
                // equals 2, and the chosen input has text.
                if (m_autoDeletePH && options == 2 && input != null && !string.IsNullOrEmpty(input.Text))
                {
                    // string.Replace removes every occurrence of the row's placeholder. For
                    // example, text "A XY B XY" with placeholder "XY" becomes "A  B ", and the
                    // surrounding spaces are kept.
                    input.Text = input.Text.Replace(STR.Emt + row[STR.col_TAB_OBSPARAM_PLACEHOLDER_VC3], STR.Emt);
                }
            }
        }
        #endregion Editor 'Osservazioni parametri' : Elimina parametri a fondo scala

        /// <summary>
        /// Only state 1 is forwarded to OnDirty, always with the value 1. Any other state from a
        /// child editor is not passed on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void editor_OnDirty(object sender, int state)
        {
            if (state == 1)
                OnDirty?.Invoke(sender, 1);
        }

        /// <summary>
        /// Appends one entry to the catalog's log table, filling in the current catalog, user,
        /// workstation and timestamp, and commits it to the table at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void editor_CreateLog(object sender, string key, string type = STR.UKN, string status = STR.UKN, string memo = null)
        {
            // Any exception while the row is built or added is caught, so a failed log entry never
            // stops the calling edit.
            try
            {
                DataRow logRow = CatalogBase.Tables[STR.tab_TAB_LOG]
                    .NewRow();
                logRow[STR.col_TAB_LOG_UID] = Guid.NewGuid();
                // The catalog version comes from the first header row, and only if the header
                // table has a version column and at least one row.
                if (CatalogBase.Tables[STR.tab_TAB_CATALOG_HEADER].Columns.Contains(STR.col_Catalog_Version_VC20) && CatalogBase.Tables[STR.tab_TAB_CATALOG_HEADER].Rows.Count > 0)
                    logRow[STR.col_TAB_CATALOG_VERSION_VC20_FK] = CatalogBase.Tables[STR.tab_TAB_CATALOG_HEADER].Rows[0][STR.col_Catalog_Version_VC20];
                // The current catalog name is written into both the catalog foreign key and,
                // further down, the XML foreign key. Both stay unset when no catalog is current.
                if (m_currentCatalog != null)
                    logRow[STR.col_TAB_LOG_CATALOG_FK] = m_currentCatalog[STR.col_TAB_CATALOG_NAME];
                if (!string.IsNullOrEmpty(key))
                    logRow[STR.col_TAB_LOG_KEY_VC30] = key;
                // The type is written even when it is empty, while key, status and memo are
                // written only when they are non-empty.
                logRow[STR.col_TAB_LOG_TYPE_VC12] = type;
                if (!string.IsNullOrEmpty(status))
                    logRow[STR.col_TAB_LOG_STATUS_VC3] = status;
                logRow[STR.col_TAB_LOG_DATETIME_TIM8] = DateTime.Now;
                logRow[STR.col_TAB_LOG_USER_VC30] = UserName;
                logRow[STR.col_TAB_LOG_WORKSTATION_VC30] = WorkstationName;
                if (!string.IsNullOrEmpty(memo))
                    logRow[STR.col_TAB_LOG_MEMO_VC50] = memo;
                if (m_currentCatalog != null)
                    logRow[STR.col_TAB_LOG_XML_FK] = m_currentCatalog[STR.col_TAB_CATALOG_NAME];

                // The sort index is the row count before the add plus one. For example, with 7
                // rows already present the new entry gets 8.
                logRow[STR.col_TAB_LOG_SORTINDEX_INT4] = CatalogBase.Tables[STR.tab_TAB_LOG].Rows.Count + 1;
                // The bitmask is stored as a decimal zero.
                logRow[STR.col_TAB_LOG_BITMASK_INT4] = 0m;
                logRow[STR.col_TAB_LOG_TIMESTAMP_NLO] = TimeStamp();
                CatalogBase.Tables[STR.tab_TAB_LOG].Rows.Add(logRow);
                // AcceptChanges commits the new row inside the DataTable, so it is not treated as
                // a pending insert.
                CatalogBase.Tables[STR.tab_TAB_LOG].AcceptChanges();
            }
            catch (Exception)
            {
                // RejectChanges rolls back all pending changes of the log table, not only this
                // entry.
                CatalogBase.Tables[STR.tab_TAB_LOG].RejectChanges();
            }
        }

        /// <summary>
        /// Records a deleted item in the trash table and adds deletedItems to the on-screen
        /// deletion counter. The counter is updated even if the trash row cannot be written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void editor_CreateTrash(object sender, string type = STR.UKN, string status = STR.UKN, object undoPoint = null, string memo = null, string table = null, object record_REF = null, int deletedItems = 0)
        {
            // The referenced table's id is looked up in SystemDatabase only when a table name is
            // given, and it stays null otherwise.
            Guid? table_REF = null;
            try
            {
                if (!string.IsNullOrEmpty(table))
                {
                    // Single quotes in the table name are doubled before it is embedded in the
                    // query text. For example, a'b becomes a''b.
                    TABLEDIR[] tables = SystemDatabase.TABLEDIRS(STR.CmdTableNames + table.Replace("'", "''") + STR.WebNameBrc, STR.Emt, 0, 0);
                    // The TD_UID of the first returned table entry is taken.
                    table_REF = tables.Select(t => t.TD_UID)
                        .FirstOrDefault();
                }
            }
            catch (Exception)
            {
                // A failed lookup only drops the table reference, and the trash row is still
                // written below.
                table_REF = null;
            }

            try
            {
                DataRow logRow = CatalogBase.Tables[STR.tab_STANDARDW_TRASH]
                    .NewRow();
                logRow[STR.col_STANDARDW_TRASH_UID] = Guid.NewGuid();
                logRow[STR.col_STANDARDW_TRASH_TYPE] = type;
                // The undo point is stored as given, even when it is null.
                logRow[STR.col_STANDARDW_TRASH_UNDO] = undoPoint;
                logRow[STR.col_STANDARDW_TRASH_USER] = UserName;
                logRow[STR.col_STANDARDW_TRASH_HOST] = WorkstationName;
                if (!string.IsNullOrEmpty(status))
                    logRow[STR.col_STANDARDW_TRASH_STATE] = status;
                // An explicit memo wins. Without one, the memo is built from the table name and
                // the record reference placed between STR fragments, and with neither it is left
                // unset.
                if (!string.IsNullOrEmpty(memo))
                    logRow[STR.col_STANDARDW_TRASH_MEMO] = memo;
                else if (!string.IsNullOrEmpty(table))
                    logRow[STR.col_STANDARDW_TRASH_MEMO] = table + STR.SpBrcFr1 + record_REF + STR.SpBrcNxt1;
                if (table_REF != null)
                    logRow[STR.col_STANDARDW_TRASH_FK] = table_REF;
                if (record_REF != null)
                    logRow[STR.col_STANDARDW_TRASH_REF] = record_REF;
                if (m_currentCatalog != null)
                    logRow[STR.col_STANDARDW_XML_FK] = m_currentCatalog[STR.col_TAB_CATALOG_NAME];
                logRow[STR.col_STANDARDW_TRASH_BITMASK] = 0m;
                logRow[STR.col_STANDARDW_TRASH_TIMESTAMP] = TimeStamp();
                CatalogBase.Tables[STR.tab_STANDARDW_TRASH]
                    .Rows.Add(logRow);
                // The trash row is committed inside the DataTable at once, the same way the log
                // entry is in editor_CreateLog.
                CatalogBase.Tables[STR.tab_STANDARDW_TRASH]
                    .AcceptChanges();
            }
            catch (Exception)
            {
                // On failure, all pending changes of the trash table are rolled back.
                CatalogBase.Tables[STR.tab_STANDARDW_TRASH]
                    .RejectChanges();
            }

            // Text that cannot be parsed counts as 0. For example, "3" with deletedItems 2 shows
            // "5".
            int nofItems = CoreLib.ToInt(textNoOfDeletedItems.Text, 0);
            textNoOfDeletedItems.Text = (nofItems + deletedItems) + STR.Emt;
        }
        #endregion  Current row handling









        #region Properties

        /// <summary>
        /// SystemDatabase
        /// </summary>
        public SystemDatabase SystemDatabase
        {
            // editor_CreateTrash uses this to resolve table ids, so it must be assigned before a
            // trash entry with a table name is created.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_systemDatabase;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_systemDatabase = value;
            }
        }

        /// <summary>
        /// ProgramConfig
        /// </summary>
        public ProgramConfig ProgramConfig
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_programConfig;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_programConfig = value;
            }
        }

        /// <summary>
        /// Utente Corrente
        /// </summary>
        public string UserName
        {
            // Written into every log and trash entry as the acting user.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_userName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_userName = value;
            }
        }

        /// <summary>
        /// Nome Workstation Corrente
        /// </summary>
        public string WorkstationName
        {
            // Written into every log and trash entry as the host.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_workstationName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_workstationName = value;
            }
        }

        /// <summary>
        /// Directory catalogo corrente
        /// </summary>
        public string CatalogPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_catalogPath;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_catalogPath = value;
            }
        }

        /// <summary>
        /// Directory Schema
        /// </summary>
        public string SchemaPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_schemaPath;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_schemaPath = value;
            }
        }

        /// <summary>
        /// Directory Lingua
        /// </summary>
        public string MemoPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_memoPath;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_memoPath = value;
            }
        }

        /// <summary>
        /// Schema di default
        /// </summary>
        public string DefaultSchema
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_defaultSchema;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_defaultSchema = value;
            }
        }


        /// <summary>
        /// Base di dati catalogo corrente
        /// </summary>
        public CatalogBase CatalogBase
        {
            // Every handler here reads its tables from this data set, so it must be assigned
            // before any editor event fires.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_catalogBase;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_catalogBase = value;
            }
        }
        #endregion
    }
}
