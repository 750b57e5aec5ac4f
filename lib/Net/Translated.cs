using TORLATIX.Core;

namespace TORLATIX.Net
{
    /// <summary>Questions and hints of the data grids, in the current language (default texts given here).</summary>
    public static class Translated
    {
        private const string Ctx = "TORLATIX.Net.Translated";

        public static string QSureDeleteRecord => Translation.Txt(Ctx, "QSureDeleteRecord", "Do you really want to delete this record?");
        public static string QCancelChangesOnThisRecord => Translation.Txt(Ctx, "QCancelChangesOnThisRecord", "Do you want to discard the changes of this record?");
        public static string HStrayOnlyCableProtection => Translation.Txt(Ctx, "HStrayOnlyCableProtection", "(no sections)");
        public static string HStrayOnlyWinCanModule => Translation.Txt(Ctx, "HStrayOnlyWinCanModule", "(no cable protection pipes)");

        /// <summary>Why a node can't be deleted: the sections (first list) and cable protection pipes (second list) still joined to it.</summary>
        public static string QStrayObjectsFormat(string sections, string cableProtection) =>
            Translation.Txt(Ctx, "QStrayObjectsFormat", "The node can't be deleted while objects are joined to it.\n\nSections:\n{0}\n\nCable protection pipes:\n{1}", sections, cableProtection);

        public static string QDeleteThisValueForAll(string column) => Translation.Txt(Ctx, "QDeleteThisValueForAll", "Delete the value of '{0}' in all records", column);
        public static string QDeleteLateralReferenceForAll(string column) => Translation.Txt(Ctx, "QDeleteLateralReferenceForAll", "Delete the lateral reference of '{0}' in all records", column);
    }
}
