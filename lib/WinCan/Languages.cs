namespace TORLATIX.WinCan
{
    /// <summary>Texts named only by number: no language table ships, so the number itself is the text.</summary>
    public static class Languages
    {
        public static string Get(int id)
        {
            return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
