namespace TORLATIX.WinCan
{
    /// <summary>Fixed names of project folders and catalog file suffixes.</summary>
    public static class StrConst
    {
        // Suffixes of catalog file names (three characters each; the object-type filter replaces them).
        public const string CoProjectsMS = ".MS";
        public const string CoProjectsDE = ".DE";
        public const string CoProjectsSE = ".SE";

        // Media folders of a project, with one sub-folder per object kind.
        public const string cPROJECTPHOTOFOLDER = "Photo";
        public const string cPROJECTVIDEOFOLDER = "Video";
        public const string cPLURALLaterals = "Laterals";
    }
}
