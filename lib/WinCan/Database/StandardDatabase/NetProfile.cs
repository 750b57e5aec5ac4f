/*
 * Maps each catalog data-set table, named by a nested static class, to its stored name through a
 * TABLENAME constant, so callers write for example NetProfile.CatalogHead.TABLENAME instead of a
 * string literal. Several stored names differ from their class names, so a table name cannot be
 * derived from the class name.
 */
namespace TORLATIX.WinCan.Database.StandardDatabase
{
    /// <summary>Names of the tables of a catalog (network profile) data set: those the catalog editor holds go by the editor's names
    /// (as its Excel export writes them); the others the set has no table for.</summary>
    public static class NetProfile
    {
        public static class CatalogTrash { public const string TABLENAME = "CatalogTrash"; }
        /// <summary>
        /// Here the class and table names part ways: CatalogLogger is stored as "CatalogLog",
        /// CatalogHead as "Catalog", CatalogCodeScore as "BaseCode" and CatalogClass as
        /// "CodeClass".
        /// </summary>
        public static class CatalogLogger { public const string TABLENAME = "CatalogLog"; }
        public static class CatalogHead { public const string TABLENAME = "Catalog"; }
        public static class CatalogCodeScore { public const string TABLENAME = "BaseCode"; }
        public static class CatalogClass { public const string TABLENAME = "CodeClass"; }
        public static class CatalogObject { public const string TABLENAME = "CatalogObject"; }
        /// <summary>
        /// CatalogExtended is stored as "Extension" and, further down, CatalogColumn as "Column",
        /// without the Catalog prefix.
        /// </summary>
        public static class CatalogExtended { public const string TABLENAME = "Extension"; }
        public static class CatalogOvalisation { public const string TABLENAME = "CatalogOvalisation"; }
        public static class CatalogXypoint { public const string TABLENAME = "CatalogXypoint"; }
        public static class CatalogLink { public const string TABLENAME = "CatalogLink"; }
        public static class CatalogRequired { public const string TABLENAME = "CatalogRequired"; }
        public static class CatalogText { public const string TABLENAME = "CatalogText"; }
        public static class CatalogColumn { public const string TABLENAME = "Column"; }
        public static class CatalogProcedure { public const string TABLENAME = "CatalogProcedure"; }
        public static class CatalogEquipment { public const string TABLENAME = "CatalogEquipment"; }
        public static class CatalogOperator { public const string TABLENAME = "CatalogOperator"; }
        public static class CatalogVehicle { public const string TABLENAME = "CatalogVehicle"; }
        /// <summary>
        /// The rating header drops its suffix: RatingHead is stored as "Rating", beside
        /// "RatingItem" and "RatingResult".
        /// </summary>
        public static class RatingHead { public const string TABLENAME = "Rating"; }
        public static class RatingItem { public const string TABLENAME = "RatingItem"; }
        public static class RatingResult { public const string TABLENAME = "RatingResult"; }
    }
}
