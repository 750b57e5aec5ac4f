namespace TORLATIX.Core
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.Reflection;

    /// <summary>Facts about the running program shared by the logging and configuration helpers.</summary>
    public static class clsCore
    {
        /// <summary>Kinds of classes a log entry can come from.</summary>
        public enum enmClassTypes
        {
            Unknown,
            Form,
            Control,
            Class,
            EVENTARGS,
            Module,
        }

        /// <summary>The name of the running program (its entry assembly, else its process).</summary>
        public static string RunningAppName
        {
            get
            {
                Assembly entry = Assembly.GetEntryAssembly();
                if (entry != null) return entry.GetName().Name;
                return Process.GetCurrentProcess().ProcessName;
            }
        }
    }

    /// <summary>Encryption of protected catalog texts (comments, formulas).</summary>
    public static class CatalogCrypto
    {
        private const string Passphrase = "TORLATIX.Catalog";

        public static string EnCrypt(string text)
        {
            return TORLATIX.Core.Core.CryptoLib.EncryptString(text, Passphrase);
        }

        /// <summary>The plain text; a text that isn't encrypted comes back unchanged.</summary>
        public static string DeCrypt(string text)
        {
            return TORLATIX.Core.Core.CryptoLib.DecryptString(text, Passphrase);
        }
    }

    /// <summary>Hidden-string helper: a text named only by its number hands back the number.</summary>
    public static class StringDecryptor
    {
        public static string GetString(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }
    }

    /// <summary>Hidden-string helper: a text named only by its number hands back the number.</summary>
    public static class EncryptedStrings
    {
        public static string Get(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }
    }
}

namespace TORLATIX.Core
{
    /// <summary>Password encryption as an object (the same cipher as CryptoLib).</summary>
    public class CryptoCoder
    {
        public string EncryptString(string text, string passphrase)
        {
            return TORLATIX.Core.Core.CryptoLib.EncryptString(text, passphrase);
        }

        public string DecryptString(string text, string passphrase)
        {
            return TORLATIX.Core.Core.CryptoLib.DecryptString(text, passphrase);
        }
    }
}
