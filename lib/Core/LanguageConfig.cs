namespace TORLATIX.Core
{
    /// <summary>Settings of the running program that texts in the databases are chosen by.</summary>
    public static class Config
    {
        /// <summary>The current language of the program (the locale of localized descriptions).</summary>
        public static string LANGUAGE { get { return Translation.CurrentLanguage; } }
    }
}
