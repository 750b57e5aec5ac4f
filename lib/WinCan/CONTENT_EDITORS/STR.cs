using System;

namespace TORLATIX.WinCan.CONTENT_EDITORS
{
    /// <summary>Table and column names of the catalog editor's data set, and the pieces its row filters are built from.</summary>
    public static class STR
    {
        /// <summary>Empty text: concatenating onto it turns a DBNull cell into "".</summary>
        public const string Emt = "";
        /// <summary>Status or type of a log or trash entry that is not known.</summary>
        public const string UKN = "UKN";
        // Filter pieces: COLUMN = 'value' [AND COLUMN = 'value'].
        public const string Equ = " = '";
        public const string SpBrc = "'";
        public const string SpFs = col_TAB_CATALOG_NAME + " = '";
        public const string SpRnd = "' AND " + col_TAB_OBSPARAM_NAME + " = '";
        // Lookup of a table directory entry by its key.
        public const string CmdTableNames = "TDIR_Key = '";
        public const string WebNameBrc = "'";
        // Memo of a trash entry: TABLE (record).
        public const string SpBrcFr1 = " (";
        public const string SpBrcNxt1 = ")";

        public const string col_Catalog_Version_VC20 = "Catalog_Version_VC20";
        public const string col_STANDARDW_OBS_FK = "STANDARDW_OBS_FK";
        public const string col_STANDARDW_PAR_FK = "STANDARDW_PAR_FK";
        public const string col_STANDARDW_TRASH_BITMASK = "STANDARDW_TRASH_BITMASK";
        public const string col_STANDARDW_TRASH_FK = "STANDARDW_TRASH_FK";
        public const string col_STANDARDW_TRASH_HOST = "STANDARDW_TRASH_HOST";
        public const string col_STANDARDW_TRASH_MEMO = "STANDARDW_TRASH_MEMO";
        public const string col_STANDARDW_TRASH_REF = "STANDARDW_TRASH_REF";
        public const string col_STANDARDW_TRASH_STATE = "STANDARDW_TRASH_STATE";
        public const string col_STANDARDW_TRASH_TIMESTAMP = "STANDARDW_TRASH_TIMESTAMP";
        public const string col_STANDARDW_TRASH_TYPE = "STANDARDW_TRASH_TYPE";
        public const string col_STANDARDW_TRASH_UID = "STANDARDW_TRASH_UID";
        public const string col_STANDARDW_TRASH_UNDO = "STANDARDW_TRASH_UNDO";
        public const string col_STANDARDW_TRASH_USER = "STANDARDW_TRASH_USER";
        public const string col_STANDARDW_XML_FK = "STANDARDW_XML_FK";
        public const string col_TAB_CATALOG_NAME = "CATALOG_NAME";
        public const string col_TAB_CATALOG_VERSION_VC20_FK = "CATALOG_VERSION_VC20_FK";
        public const string col_TAB_COLUMN_LISTCLASS_FK = "COLUMN_LISTCLASS_FK";
        public const string col_TAB_LISTCLASS_KEY = "LISTCLASS_KEY";
        // The log is the table the log grid lists, delete log marks and the Excel import reads (CatalogLog): its line key, time and
        // workstation go by the names those read (the grid sorts by Created and filters by Station).
        public const string col_TAB_LOG_BITMASK_INT4 = "LOG_BITMASK_INT4";
        public const string col_TAB_LOG_CATALOG_FK = "LOG_CATALOG_FK";
        public const string col_TAB_LOG_DATETIME_TIM8 = "Created";
        public const string col_TAB_LOG_KEY_VC30 = "LOG_KEY_VC30";
        public const string col_TAB_LOG_MEMO_VC50 = "LOG_MEMO_VC50";
        public const string col_TAB_LOG_SORTINDEX_INT4 = "LOG_SORTINDEX_INT4";
        public const string col_TAB_LOG_STATUS_VC3 = "LOG_STATUS_VC3";
        public const string col_TAB_LOG_TIMESTAMP_NLO = "LOG_TIMESTAMP_NLO";
        public const string col_TAB_LOG_TYPE_VC12 = "LOG_TYPE_VC12";
        public const string col_TAB_LOG_UID = Database.CatalogDatabase.COLUMN_NAME_CAT_LOG_GUID_REF;
        public const string col_TAB_LOG_USER_VC30 = "LOG_USER_VC30";
        public const string col_TAB_LOG_WORKSTATION_VC30 = nameof(CatalogTable.Station);
        public const string col_TAB_LOG_XML_FK = "LOG_XML_FK";
        public const string col_TAB_OBSPARAM_APPENDIXFORMULA_NAME = "OBSPARAM_APPENDIXFORMULA_NAME";
        public const string col_TAB_OBSPARAM_APPENDIXRATING_NAME = "OBSPARAM_APPENDIXRATING_NAME";
        public const string col_TAB_OBSPARAM_NAME = "OBSPARAM_NAME";
        public const string col_TAB_OBSPARAM_NO = "OBSPARAM_NO";
        public const string col_TAB_OBSPARAM_PLACEHOLDER_VC3 = "OBSPARAM_PLACEHOLDER_VC3";
        public const string col_TAB_PARAMETER_KEY = "PARAMETER_KEY";
        public const string tab_STANDARDW_TRASH = "STANDARDW_TRASH";
        public const string tab_TAB_CATALOG_HEADER = "TAB_CATALOG_HEADER";
        public const string tab_TAB_CODETYPE = "TAB_CODETYPE";
        public const string tab_TAB_DATAINDEX = "TAB_DATAINDEX";
        public const string tab_TAB_LISTCLASS = "TAB_LISTCLASS";
        public const string tab_TAB_LOG = Database.StandardDatabase.NetProfile.CatalogLogger.TABLENAME;
        public const string tab_TAB_OBSPARAM = "TAB_OBSPARAM";
        public const string tab_TAB_PARAMETER = "TAB_PARAMETER";
        public const string tab_TAB_PARAMTYPE = "TAB_PARAMTYPE";
    }
}
