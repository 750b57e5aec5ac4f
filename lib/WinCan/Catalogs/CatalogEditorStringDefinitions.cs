using TORLATIX.Core;

namespace TORLATIX.WinCan.Catalogs
{
    /// <summary>File names, extensions and messages of the catalog editor's import and export.</summary>
    public static class CatalogEditorStringDefinitions
    {
        public const string StrFileNameExtensionXML = ".xml";
        public const string StrFileNameExtensionExcel = ".xls";

        // Schemas of the catalog versions 1-3, in the program's schema folder.
        public const string StrSchemaFileName1 = "StrSchemaFileName1";
        public const string StrSchemaFileName2 = "StrSchemaFileName2";
        public const string StrSchemaFileName3 = "StrSchemaFileName3";

        public static string StrImportCatalogSuccess => Translation.Txt("CatalogEditorStringDefinitions", "StrImportCatalogSuccess", "StrImportCatalogSuccess");
        public static string StrImportCatalogFailed => Translation.Txt("CatalogEditorStringDefinitions", "StrImportCatalogFailed", "StrImportCatalogFailed");
    }
}
