/*
 * Supplies the catalog editors' protocol texts from the program's translation table under the
 * "EditorsTranslator" section, each property looking its text up on every read.
 */
using TORLATIX.Core;

namespace TORLATIX.WinCan
{
    /// <summary>Texts of the catalog editors' check protocol, looked up by key (a key without a text hands back the key).</summary>
    public static class EditorsTranslator
    {
        /// <summary>
        /// The key doubles as the fallback, so LOG_CODE reads "LOG_CODE" when no translation
        /// exists.
        /// </summary>
        public static string translateText(string key)
        {
            return Translation.Txt("EditorsTranslator", key, key);
        }

        /// <summary>
        /// Expression-bodied, so the lookup runs on every access instead of being stored once.
        /// </summary>
        public static string LOG_CHECK_ERROR => translateText("LOG_CHECK_ERROR");
        public static string LOG_CODE => translateText("LOG_CODE");
        public static string LOG_COLOR => translateText("LOG_COLOR");
        public static string LOG_COLUMN_GROUP => translateText("LOG_COLUMN_GROUP");
        public static string LOG_COLUMN_NAME => translateText("LOG_COLUMN_NAME");
        public static string LOG_LIST_ERROR => translateText("LOG_LIST_ERROR");
        public static string LOG_TEXT => translateText("LOG_TEXT");
        public static string LOG_TYPE => translateText("LOG_TYPE");
        public static string LOG_UNIT => translateText("LOG_UNIT");
        public static string LOG_XML_VALUE => translateText("LOG_XML_VALUE");
    }
}
