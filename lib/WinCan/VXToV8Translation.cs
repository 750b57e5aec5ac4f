namespace TORLATIX.WinCan
{
    /// <summary>Routes translation requests of the VX layer to the V8 translation of the program.</summary>
    public static class VXToV8Translation
    {
        /// <summary>
        /// Translates a VX text. No V8 language table ships, so there is no translation: null tells
        /// the caller to use its default text formatted with the arguments.
        /// </summary>
        public static string IFaceV8Translation(string context, string key, string defaultText, object[] args)
        {
            return null;
        }
    }
}
