// Obfuscated string table of ManholePreset. The texts are hidden; each name hands back its own key.
namespace TORLATIX.App.WinCan.VX.UC { }

namespace TORLATIX.App.WinCan.VX.LOGIC
{
    /// <summary>
    /// Holds string constants whose values are exactly their own identifiers. A caller passing one
    /// of them gets back the key text itself. A constant's name and value must therefore change
    /// together, or lookups by that key stop matching.
    /// </summary>
    internal static class UC
    {
        internal const string _c3ulfEq5mRF = "_c3ulfEq5mRF";
        internal const string _c4WFB9EJRiH8 = "_c4WFB9EJRiH8";
        internal const string _c4YhenCEngz = "_c4YhenCEngz";
        internal const string _c4e1TgOjbhr7QPSy = "_c4e1TgOjbhr7QPSy";
        internal const string _c6yhhX8xOvbax = "_c6yhhX8xOvbax";
        internal const string _c7A48jlE6qDvG = "_c7A48jlE6qDvG";
        internal const string _c7cT7Zgjxdfa = "_c7cT7Zgjxdfa";
        internal const string _cB4mrfvCYNC = "_cB4mrfvCYNC";
        internal const string _cDPNnMg6ANIDSJNN7h = "_cDPNnMg6ANIDSJNN7h";
        internal const string _cDohuMoOwZsNAa36 = "_cDohuMoOwZsNAa36";
        internal const string _cNlMjJa1RP1 = "_cNlMjJa1RP1";
        internal const string _cPOmgYYoIwa = "_cPOmgYYoIwa";
        internal const string _cRXWoAQinjVk = "_cRXWoAQinjVk";
        internal const string _cRt4dfsMDyNmw3rSa = "_cRt4dfsMDyNmw3rSa";
        internal const string _cSfmoePDz3nb2pHz = "_cSfmoePDz3nb2pHz";
        internal const string _cViChwxrpeKDCW9az = "_cViChwxrpeKDCW9az";
        internal const string _cZ2RX4IdzjvF = "_cZ2RX4IdzjvF";
        internal const string _cZ6KvbkbFzC0SeleJ = "_cZ6KvbkbFzC0SeleJ";
        internal const string _cgnc39kC06UwEzRtZ = "_cgnc39kC06UwEzRtZ";
        internal const string _ciuYnT5jFGKKWGD = "_ciuYnT5jFGKKWGD";
        internal const string _cmedyIl9cYS = "_cmedyIl9cYS";
        internal const string _cpCfOgR1yBUqopjd7 = "_cpCfOgR1yBUqopjd7";
        internal const string _cpuidcawPEe = "_cpuidcawPEe";
        internal const string _cteJb1BHsrDwgubeD = "_cteJb1BHsrDwgubeD";
        internal const string _cus1QSf49lpv = "_cus1QSf49lpv";
        internal const string _cvfpLYU8a4ZhBptrc = "_cvfpLYU8a4ZhBptrc";
        internal const string _cyA7E2NrASic2cRNA = "_cyA7E2NrASic2cRNA";
    }
}
