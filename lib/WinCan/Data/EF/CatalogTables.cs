/*
 * These constants name catalog tables, their row sort order, editor column positions and the key
 * columns of their relations, so that editor code can use symbols instead of literals. Each
 * top-level static class describes one table; its enum F gives column positions, and nested
 * classes named after a related table hold the key column names for that relation. Every member is
 * a compile-time constant, so its value is copied into each calling assembly at build time. A
 * changed value takes effect there only after that assembly is recompiled.
 */
namespace TORLATIX.WinCan.Data.EF
{
    // Tables of a catalog data set as the catalog editor shows them: the table name, the sort order of its
    // rows (empty: stored order), its editor columns by position (F, as ObservationCatalogEditor's column lists hold them) and the key columns of its relations.

    public static class PRODUCT
    {
        public const string TABLENAME = "PRODUCT";
        public const string SORT = "";

        /// <summary>
        /// Positions are neither ascending nor contiguous, and the same name can sit at different
        /// positions in different tables. Cast to int to use one as an index: (int)PRODUCT.F.UNIT
        /// is 3, while (int)COLUMN.F.UNIT is 5.
        /// </summary>
        public enum F
        {
            DATATYPE = 4, UNIT = 3, WARNING = 9, FLAGS = 10,
        }

        public static class CatalogDirectory
        {
            public const string _NODEID = "NODEID";

            /// <summary>
            /// Inside CatalogDirectory this nested F hides PRODUCT's enum F, so F.ID there names
            /// the string. From outside, PRODUCT.F is the enum and PRODUCT.CatalogDirectory.F is
            /// the string holder.
            /// </summary>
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
            FLAGANZEIGEN = 3,
        }
    }

    public static class CODETYPE
    {
        public const string TABLENAME = "CODETYPE";
        public const string SORT = "";

        public enum F
        {
            FLAG = 3,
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
            MARKER_FLAG = 4,
        }

        /// <summary>
        /// Within LISTCLASS this nested PRODUCT hides the namespace-level PRODUCT class, so
        /// PRODUCT.F written there resolves to this string holder. Reaching the top-level table
        /// from inside LISTCLASS needs a qualified name.
        /// </summary>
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
            OPERATOR_NAME = 7, PROPOSETYPE = 8, L_EXPLANATION = 9, HIGHLIGHT_AREA = 17,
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
            /// <summary>
            /// The join positions share one enum with the type columns; 25 and 26 are the highest
            /// positions named anywhere among these tables.
            /// </summary>
            DATATYPE = 4, UNIT = 5, JOIN_CLASS_DAT_ID = 3, BMZ_JOIN_CLASS_DAT_BMZ_ID = 26, BMZ_JOIN_CLASS_DAT_LC_ID = 25,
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
