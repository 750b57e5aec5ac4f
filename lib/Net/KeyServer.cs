// Stands in for the licence key (dongle) and the licence server, which can't be had: no key is ever found,
// so Open hands back null and every licence check refuses. No setting, start or date changes that.
using System;
using System.Collections.Generic;

namespace TORLATIX.Net
{
    internal static class KeyServer
    {
        internal class KeyInfo
        {
            public Net.LicMode Mode;
            public bool IsDemo;
            public string Type = string.Empty, Host = string.Empty, HostName = string.Empty;
            public List<Net.Feature> Features = new List<Net.Feature>();
            public HashSet<string> Countries = new HashSet<string>();
        }

        /// <summary>Looks for the key with this id, locally and on the licence server: there is none.</summary>
        internal static KeyInfo Open(string keyId) => null;

        internal static int Login(KeyInfo key, int feature) => -1;
        internal static void Logout(KeyInfo key, int session) { }
        internal static bool Update(KeyInfo key, string c2v, ref string message) { message = "No licence key found."; return false; }
        internal static void Remove(KeyInfo key) { }
        internal static string Fingerprint() => string.Empty;
        internal static string UpdateRequest(KeyInfo key) => string.Empty;
    }
}
