/*
 * Holds a fixed set of string constants whose values are exactly their own identifiers, so code
 * that reads one of them gets the identifier itself back as text.
 */
namespace TORLATIX.WinCan.Database
{
    /// <summary>Hidden strings of the system database example: each hands back its own key.</summary>
    public static class EP
    {
        /// <summary>
        /// Each value is const, so it is copied into every assembly that references it when that
        /// assembly is compiled. Renaming a constant therefore also means changing its value to
        /// match and rebuilding the callers, or a caller's compiled text and the identifier drift
        /// apart. Every entry below follows this same pattern of value equal to name.
        /// </summary>
        public const string _cAx7OH32MR4EBqX2f0 = "_cAx7OH32MR4EBqX2f0";
        public const string _cDoQST0J4RjZHo1ucSV = "_cDoQST0J4RjZHo1ucSV";
        public const string _cDv1Cb8rqNJ = "_cDv1Cb8rqNJ";
        public const string _cGOLwDIT2VEN93VNvc = "_cGOLwDIT2VEN93VNvc";
        public const string _cIdcNcdnyGE = "_cIdcNcdnyGE";
        public const string _cJJCKiayjKxe = "_cJJCKiayjKxe";
        public const string _cLXuDio97iG4 = "_cLXuDio97iG4";
        public const string _cN40EwBxvixil5HJIgUX = "_cN40EwBxvixil5HJIgUX";
        public const string _cNhUvvaiumAd = "_cNhUvvaiumAd";
        public const string _cPCE9oTJQNsv = "_cPCE9oTJQNsv";
        public const string _cSY31DzOZIU = "_cSY31DzOZIU";
        public const string _cSgOPLXXhq = "_cSgOPLXXhq";
        public const string _cUUBAtFxDE4 = "_cUUBAtFxDE4";
        public const string _cUYZt6lyWI = "_cUYZt6lyWI";
        public const string _cUp2MCnBBXV = "_cUp2MCnBBXV";
        public const string _cWmlVB1pMZA = "_cWmlVB1pMZA";
        public const string _cZcDfUPbHx0p = "_cZcDfUPbHx0p";
        public const string _cboxASmUAK0x = "_cboxASmUAK0x";
        public const string _cc1e3g3oe9sV = "_cc1e3g3oe9sV";
        public const string _ccQwytaaH8x3 = "_ccQwytaaH8x3";
        public const string _ccYJa5BNnHv = "_ccYJa5BNnHv";
        public const string _ceFG4DcbjX9g = "_ceFG4DcbjX9g";
        public const string _ceX2WsA40ejZ = "_ceX2WsA40ejZ";
        public const string _ciKZpJYKGLai = "_ciKZpJYKGLai";
        public const string _cjXmTLMQhF = "_cjXmTLMQhF";
        public const string _cl8BQixLWRQTT = "_cl8BQixLWRQTT";
        public const string _cqVTC2ipJxw3Wd = "_cqVTC2ipJxw3Wd";
        public const string _ctCLgdLlSUFi7WWMer = "_ctCLgdLlSUFi7WWMer";
        public const string _cuyOsWBpCdposUcFVQC = "_cuyOsWBpCdposUcFVQC";
    }
}
