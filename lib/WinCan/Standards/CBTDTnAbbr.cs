namespace TORLATIX.WinCan.Standards
{
    /// <summary>Three-letter abbreviations of the catalog object kinds (section, lateral, node).</summary>
    public static class CBTDTnAbbr
    {
        public const string CBTDT0Section = "SEC";
        public const string CBTDT2Lateral = "LAT";
        public const string CBTDT3Node = "NOD";
    }
}
