namespace TORLATIX.WinCan.CONTENT_EDITORS
{
    // Editor columns of the observation catalog editor's grids, by position in each editor's column list.

    public enum eColCol
    {
        TAB_COLUMN_LISTCLASS_FK = 25,
        TAB_COLUMN_DATAINDEX_FK = 3,
        TAB_COLUMN_DATAINDEX2_FK = 26,
    }

    public enum eListItemCol
    {
        TAB_LISTITEM_PARAM_FK = 17,
    }

    public enum eBaseCodeCol
    {
        TAB_BASECODE_TEXT_1_VC50 = 6,
        TAB_BASECODE_TYPEMASK_INT = 9,
    }

    public enum eChar1Col
    {
        TAB_CHAREXT1_TEXT_1_VC50 = 5,
        TAB_CHAREXT1_TYPEMASK_INT = 10,
    }

    public enum eChar2Col
    {
        TAB_CHAREXT2_TEXT_0_VC50 = 4,
        TAB_CHAREXT2_TEXT_1_VC50 = 5,
        TAB_CHAREXT2_TYPEMASK_INT = 10,
    }

    public enum eObsParamCol
    {
        TAB_OBSPARAM_TYPEMASK_INT = 24,
    }

    public enum eParamCol
    {
        TAB_PARAMETER_TYPEMASK_INT = 10,
    }
}

namespace TORLATIX.WinCan.CONTENT_EDITORS
{
    /// <summary>Column names of the catalog rows the editor works on.</summary>
    public static class CatColumns
    {
        /// <summary>The Guid key of a catalog row (read as a Guid by the save).</summary>
        public const string ColName_ID = "CDIR_PK";
    }
}
