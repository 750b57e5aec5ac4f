namespace TORLATIX.WinCan.Database.Data
{
    /// <summary>Texts of the language table, named by group and number. No language table ships: the key is handed back as text.</summary>
    public static class Language
    {
        public static string Get(int group, int number)
        {
            return group + "." + number;
        }
    }
}
