namespace TORLATIX.WinCan.CONTENT_EDITORS
{
    /// <summary>Message texts of the catalog editor, named by key only: each hands back its own key.</summary>
    public static class Resources
    {
        public static string B_FEHLER => "B_FEHLER";
        public static string B_HACH => "B_HACH";
        public static string B_INTACH => "B_INTACH";
    }
}
