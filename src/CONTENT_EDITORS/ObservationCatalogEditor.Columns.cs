/*
 * InitializeColumns fills each sub-editor's column list through Cols. Cols turns each name into a
 * CatalogColumn with one of two fixed settings, chosen by whether the name ends in "_PK". The
 * order of the names is the column index that other code reads, so inserting, removing or
 * reordering a name shifts every index after it. All these fields are assigned here.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.WinCan.CONTENT_EDITORS;

namespace TORLATIX.App.WinCan.VX.CONTENT_EDITORS
{
    // The columns of each sub-editor, by the positions the other parts read (CATDIR.F, PRODUCT.F, COLUMN.F,
    // LISTITEM.F and the e*Col enums, and the plain indexes of CreateInputSource, ClearEditor and the tab handlers).
    // Names are those of the catalog tables; a key column (_PK) is hidden and read-only.
    public partial class ObservationCatalogEditor
    {
        /// <summary>
        /// Only the "_PK" suffix decides, with a case-sensitive match; the position in the list
        /// does not. A key name gets FLAG_READONLY with the numbers 0, 0 and 40; every other name
        /// gets no flags with 0, 100 and 255.
        /// </summary>
        private static List<CatalogColumn> Cols(params string[] names)
        {
            return names.Select(n => n.EndsWith("_PK") ? new CatalogColumn(n, null, 0, CatalogColumn.FLAG_READONLY, 0, 0, 40)
                : new CatalogColumn(n, null, 0, 0, 0, 100, 255)).ToList();
        }

        private void InitializeColumns()
        {
            // 18 columns: CDIR_Key sits at index 1 and CODE_FILE at index 9.
            m_catalogCols = Cols("CDIR_PK", "CDIR_Key", "CDIR_BaseType", "CDIR_ObjectType", "CDIR_FrmBild", "CDIR_StyleType",
                "CDIR_Description", "CDIR_Country", "CDIR_MaskStyle", "CODE_FILE", "CDIR_Information", "CDIR_Formula",
                "CDIR_Language", "CDIR_CreationDate", "CDIR_Version", "CDIR_Path", "CDIR_Path2File", "CDIR_CustomType");
            // LOG_UID does not end in "_PK", so it gets the ordinary settings and is not
            // read-only.
            m_catLogCols = Cols("LOG_UID", "LOG_DATETIME_TIM8", "LOG_USER_VC30", "LOG_WORKSTATION_VC30", "LOG_TYPE_VC12", "LOG_STATUS_VC3", "LOG_KEY_VC30", "LOG_MEMO_VC50");
            m_catTrashCols = Cols("TRA_PK", "TRA_Table", "TRA_Record_REF", "TRA_Deleted");
            m_codeClassCols = Cols("CLASS_PK", "CLASS_Key", "CLASS_Catalog_REF", "CLASS_Text");
            m_baseCodeCols = Cols("BC_PK", "BC_Catalog_REF", "BC_Class_REF", "BC_Code", "BC_Item", "BC_Text", "BC_ObsText",
                "BC_Memo", "BC_Info", "BC_TypeMask", "BC_Construction", "BC_Remark", "BC_Deleted");
            // m_charExt2Cols uses the same names, but each Cols call creates new CatalogColumn
            // objects, so the two sub-editors share no column instances.
            m_charExt1Cols = Cols("CE_PK", "CE_BaseCode_REF", "CE_Code", "CE_Item", "CE_Text", "CE_ObsText", "CE_No", "CE_Deleted",
                "CE_Memo", "CE_Info", "CE_TypeMask", "CE_Construction", "CE_Remark");
            m_charExt2Cols = Cols("CE_PK", "CE_BaseCode_REF", "CE_Code", "CE_Item", "CE_Text", "CE_ObsText", "CE_No", "CE_Deleted",
                "CE_Memo", "CE_Info", "CE_TypeMask", "CE_Construction", "CE_Remark");
            // 25 columns: the key at 0 and PX_TypeMask at 24.
            m_paramXCols = Cols("PARAMX_PK", "PX_Param_REF", "PX_Code_REF", "PX_No", "PX_Name", "PX_Caption", "PX_Placeholder",
                "PX_DataType", "PX_Unit", "PX_Min", "PX_Max", "PX_Default", "PX_Mandatory", "PX_AppendixRating", "PX_AppendixFormula",
                "PX_Format", "PX_Precision", "PX_Steps", "PX_Text", "PX_ClockType", "PX_Memo", "PX_Column_ID", "PX_ListClass_ID",
                "PX_SortOrder", "PX_TypeMask");
            m_paramCols = Cols("PARAM_PK", "PARAM_Column_ID", "PARAM_Caption", "PARAM_Unit", "PARAM_DataType", "PARAM_BaseCode_REF",
                "PARAM_Min", "PARAM_Max", "PARAM_Default", "PARAM_Warning", "PARAM_TypeMask");
            m_paramTypeCols = Cols("PT_PK", "PT_Key", "PT_Text", "PT_Flag");
            m_codeTypeCols = Cols("CT_PK", "CT_Key", "CT_Text", "CT_Flag");
            m_profileXCols = Cols("PRO_PK", "PRO_Key", "PRO_Format", "PRO_Description", "PRO_Catalog_REF", "PRO_IsStart",
                "PRO_Version", "PRO_Date", "PRO_Deleted", "PRO_Memo");
            m_listClassCols = Cols("LC_PK", "LC_Key", "LC_FileName", "LC_Text", "LC_MarkerFlag");
            // m_columnListCols repeats these 18 names as separate objects, with LIST_Param_ID at
            // index 17 in both lists.
            m_listItemCols = Cols("LIST_PK", "LIST_Class_REF", "LIST_Key", "LIST_Caption", "LIST_Text", "LIST_Value", "LIST_SortOrder",
                "LIST_Operator", "LIST_ProposeType", "LIST_Explanation", "LIST_Min", "LIST_Max", "LIST_Default", "LIST_Formula",
                "LIST_Grade", "LIST_Score", "LIST_Color", "LIST_Param_ID");
            m_datCols = Cols("DAT_PK", "DAT_Key", "DAT_Text", "DAT_Profile_REF");
            // The key is COLM_PK while the other names use the COL_ prefix. There are 27 columns,
            // with COL_Dat2_REF last at index 26.
            m_columnCols = Cols("COLM_PK", "COL_Key", "COL_Caption", "COL_Dat_REF", "COL_DataType", "COL_Unit", "COL_RangeFrom",
                "COL_RangeTo", "COL_Precision", "COL_Steps", "COL_Default", "COL_Mandatory", "COL_Format", "COL_SortOrder", "COL_Text",
                "COL_Memo", "COL_Formula", "COL_Min", "COL_Max", "COL_Width", "COL_Visible", "COL_ReadOnly", "COL_Group", "COL_Flags",
                "COL_Profile_REF", "COL_ListClass_REF", "COL_Dat2_REF");
            m_columnListCols = Cols("LIST_PK", "LIST_Class_REF", "LIST_Key", "LIST_Caption", "LIST_Text", "LIST_Value", "LIST_SortOrder",
                "LIST_Operator", "LIST_ProposeType", "LIST_Explanation", "LIST_Min", "LIST_Max", "LIST_Default", "LIST_Formula",
                "LIST_Grade", "LIST_Score", "LIST_Color", "LIST_Param_ID");
            // A subset of the BC_ names in a different order from m_baseCodeCols, so the same name
            // has a different index in each list. BC_Code is at 3 in m_baseCodeCols and at 2 here.
            m_scoreBCCols = Cols("BC_PK", "BC_Class_REF", "BC_Code", "BC_Text", "BC_ScoreClass", "BC_Grade", "BC_Score",
                "BC_GradeFormula", "BC_ScoreFormula");
            m_ratingCols = Cols("RAT_PK", "RAT_BaseCode_REF", "RAT_Key", "RAT_Text", "RAT_Reference_ID", "RAT_Class", "RAT_CodeMask",
                "RAT_CodeExtension", "RAT_NodePart", "RAT_GradeFormula", "RAT_ScoreFormula", "RAT_Construction", "RAT_Operator", "RAT_Memo");
            // These three lists all have Key, Reference_ID and Text at indexes 1 to 3.
            m_ratObjCols = Cols("RO_PK", "RO_Key", "RO_Reference_ID", "RO_Text", "RO_TargetType", "RO_Formula");
            m_ratOvrCols = Cols("ROV_PK", "ROV_Key", "ROV_Reference_ID", "ROV_Text", "ROV_TargetType", "ROV_Condition", "ROV_Formula");
            m_ratParamCols = Cols("RP_PK", "RP_Key", "RP_Reference_ID", "RP_Text", "RP_Param", "RP_Condition", "RP_Formula");
        }
    }
}
