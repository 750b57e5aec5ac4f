namespace TORLATIX.WinCan.Data.EF
{
    // Tables of a catalog data set as the catalog editor shows them: the table name, the sort order of its
    // rows (empty: stored order), its editor columns by position (F) and the key columns of its relations.

    public static class PRODUCT
    {
        public const string TABLENAME = "PRODUCT";
        public const string SORT = "";

        public enum F
        {
            DATATYPE, UNIT, WARNING, FLAGS,
        }

        public static class CatalogDirectory
        {
            public const string _NODEID = "NODEID";

            public static class F
            {
                public const string ID = "ID";
            }
        }
    }

    public static class PRODUCTTYPE
    {
        public const string TABLENAME = "PRODUCTTYPE";
        public const string SORT = "";

        public enum F
        {
            FLAGANZEIGEN,
        }
    }

    public static class CODETYPE
    {
        public const string TABLENAME = "CODETYPE";
        public const string SORT = "";

        public enum F
        {
            FLAG,
        }

        public static class CatalogDirectory
        {
            public static class F
            {
                public const string ID = "ID";
            }
        }
    }

    public static class LISTCLASS
    {
        public const string TABLENAME = "LISTCLASS";
        public const string SORT = "";
        public const string _NODEID = "NODEID";

        public enum F
        {
            MARKER_FLAG,
        }

        public static class PRODUCT
        {
            public static class F
            {
                public const string DIRID = "DIRID";
            }
        }
    }

    public static class LISTITEM
    {
        public const string TABLENAME = "LISTITEM";
        public const string SORT = "";

        public enum F
        {
            OPERATOR_NAME, PROPOSETYPE, L_EXPLANATION, HIGHLIGHT_AREA,
        }

        public static class TNLISTCLASS
        {
            public static class F
            {
                public const string KL_ID = "KL_ID";
            }
        }
    }

    public static class COLUMN
    {
        public const string TABLENAME = "COLUMN";
        public const string SORT = "";

        public enum F
        {
            DATATYPE, UNIT, JOIN_CLASS_DAT_ID, BMZ_JOIN_CLASS_DAT_BMZ_ID, BMZ_JOIN_CLASS_DAT_LC_ID,
        }

        public static class PRODUCT
        {
            public static class F
            {
                public const string DIRCATALOGID = "DIRCATALOGID";
            }
        }

        public static class JOIN_CLASS_DAT
        {
            public static class F
            {
                public const string KD_ID = "KD_ID";
            }
        }
    }
}
