/*
 * Holds the shared helpers. CoreLib converts loosely typed values, DBNull included, to bool,
 * numbers, dates, SQL literals, colors, keys and version strings, and waits while the window
 * message loop keeps running. CryptoLib encrypts and decrypts texts with AES under a key derived
 * from a passphrase. CommandLine parses the process arguments into a static switch table that the
 * rest of the program reads through Has and Get. Because that table is static, Process must run
 * before Has, Get or its properties mean anything, and each call replaces the previous result.
 */
namespace TORLATIX.Core.Core
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>Small conversions and helpers shared by every module.</summary>
    public static class CoreLib
    {
        public static string ComputerName()
        {
            return Environment.MachineName;
        }

        /// <summary>Lets pending window messages run.</summary>
        public static void DoEvents()
        {
            // Runs the messages queued on the calling thread before returning, so event handlers
            // may run in the middle of the caller's work.
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>Waits the given milliseconds while the window messages keep running.</summary>
        public static void Wait(int milliseconds)
        {
            // Uses the wall clock, so the wait ends at a fixed time rather than after a number of
            // loops.
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                System.Windows.Forms.Application.DoEvents();
                // Sleeps at most 10 ms per round and less near the end, never a negative amount;
                // example: Wait(25) sleeps about 10, 10 and 5 ms, running messages between the
                // sleeps.
                Thread.Sleep(Math.Max(0, Math.Min(10, (int)(end - DateTime.Now).TotalMilliseconds)));
            }
        }

        /// <summary>true for true, non-zero numbers and "true"/"yes"/"y"/"x"/"1"/"-1".</summary>
        public static bool ToBool(object value)
        {
            if (value == null || value is DBNull) return false;
            if (value is bool) return (bool)value;
            string s = Convert.ToString(value, CultureInfo.InvariantCulture).Trim();
            if (s.Length == 0) return false;
            double d;
            // Any number is read first: "0" and "0.0" give false, while "-1" and "2" give true.
            if (double.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out d)) return d != 0;
            switch (s.ToLowerInvariant())
            {
                // Matching is case-insensitive after trimming; any other word, such as "no", gives
                // false.
                case "true": case "yes": case "y": case "x": case "ja": case "j": case "on": return true;
                default: return false;
            }
        }

        public static int ToInt(object value, int defaultValue)
        {
            long l = ToLong(value, defaultValue);
            // A value outside the int range gives the default rather than wrapping, so
            // "3000000000" yields defaultValue.
            return l > int.MaxValue || l < int.MinValue ? defaultValue : (int)l;
        }

        public static long ToLong(object value, long defaultValue)
        {
            if (value == null || value is DBNull) return defaultValue;
            if (value is bool) return (bool)value ? 1 : 0;
            string s = Convert.ToString(value, CultureInfo.InvariantCulture).Trim();
            long l;
            // Integer text is tried first so large longs keep full precision.
            if (long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out l)) return l;
            double d;
            // Decimal text is truncated toward zero, so "2.9" gives 2 and "-2.9" gives -2; the
            // range check keeps the cast from overflowing.
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d) && d >= long.MinValue && d <= long.MaxValue) return (long)d;
            return defaultValue;
        }

        public static DateTime? ToDateTime(object value, DateTime? defaultValue)
        {
            if (value == null || value is DBNull) return defaultValue;
            if (value is DateTime) return (DateTime)value;
            DateTime dt;
            string s = Convert.ToString(value, CultureInfo.InvariantCulture);
            // The invariant culture is tried before the machine's culture, so a text both can read
            // is taken the invariant way.
            if (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt)) return dt;
            if (DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out dt)) return dt;
            return defaultValue;
        }

        /// <summary>A date as an SQL literal ('yyyy-MM-dd HH:mm:ss.fff'), NULL for no date.</summary>
        public static string ToSqlDate(object value, int databaseType)
        {
            DateTime? dt = ToDateTime(value, null);
            if (!dt.HasValue) return "NULL";
            // Example output: a quoted "yyyy-MM-dd HH:mm:ss.fff" text with milliseconds; a value
            // that isn't a date gives the unquoted word NULL.
            return "'" + dt.Value.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "'";
        }

        /// <summary>A color from a name, "#RRGGBB", "A,R,G,B", "R,G,B" or an ARGB number.</summary>
        public static Color ToColor(string value)
        {
            if (string.IsNullOrEmpty(value)) return Color.Empty;
            value = value.Trim();
            try
            {
                // Commas and semicolons both separate parts: three parts are R,G,B and four are
                // A,R,G,B with alpha first.
                string[] parts = value.Split(',', ';');
                if (parts.Length == 3) return Color.FromArgb(int.Parse(parts[0].Trim()), int.Parse(parts[1].Trim()), int.Parse(parts[2].Trim()));
                if (parts.Length == 4) return Color.FromArgb(int.Parse(parts[0].Trim()), int.Parse(parts[1].Trim()), int.Parse(parts[2].Trim()), int.Parse(parts[3].Trim()));
                int argb;
                // A single integer is taken as a packed ARGB value.
                if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out argb)) return Color.FromArgb(argb);
                // Anything else goes to the HTML color parser, which accepts "#RRGGBB" and named
                // colors.
                return ColorTranslator.FromHtml(value);
            }
            catch (Exception)
            {
                // Any parse failure, including a part above 255, gives Color.Empty instead of an
                // exception.
                return Color.Empty;
            }
        }

        /// <summary>A column name quoted for a filter expression: [Name].</summary>
        public static string QFilter(string name)
        {
            // Closing brackets are doubled so a name containing ']' stays one column; null gives
            // "[]".
            return "[" + (name ?? "").Replace("]", "]]") + "]";
        }

        /// <summary>A key made from a text: letters, digits and '_' only, upper case unless keepCase.</summary>
        public static string GenKey(string text, bool keepCase)
        {
            if (text == null) return "";
            StringBuilder sb = new StringBuilder();
            foreach (char c in text.Trim())
            {
                // Only ASCII letters and digits are kept; space, '_' and '-' become '_', and every
                // other character is dropped. Example: "Pipe-Size 2" gives "PIPE_SIZE_2".
                if (char.IsLetterOrDigit(c) && c < 128) sb.Append(c);
                else if (c == ' ' || c == '_' || c == '-') sb.Append('_');
            }
            string key = sb.ToString();
            return keepCase ? key : key.ToUpperInvariant();
        }

        /// <summary>Raises the parts of a version "a.b.c.d" by the given steps; a raised part resets the parts after it.</summary>
        public static string IncVersion(string version, int major, int minor, int build, int revision)
        {
            // Missing or non-numeric parts count as 0.
            int[] parts = ParseVersion(version, 4);
            int[] inc = new int[] { major, minor, build, revision };
            for (int i = 0; i < 4; i++)
            {
                if (inc[i] == 0) continue;
                parts[i] += inc[i];
                for (int j = i + 1; j < 4; j++) if (inc[j] == 0) parts[j] = 0;
            }
            // The result keeps as many parts as the input had, at least three and at most four, so
            // "1.2" raised by build 1 gives "1.2.1".
            int count = Math.Max(3, string.IsNullOrEmpty(version) ? 3 : version.Split('.').Length);
            string[] s = new string[Math.Min(4, count)];
            for (int i = 0; i < s.Length; i++) s[i] = parts[i].ToString(CultureInfo.InvariantCulture);
            return string.Join(".", s);
        }

        /// <summary>1 when a is newer than b, -1 when older, 0 when equal.</summary>
        public static int CompareVersion(string a, string b)
        {
            int[] pa = ParseVersion(a, 4);
            int[] pb = ParseVersion(b, 4);
            for (int i = 0; i < 4; i++)
            {
                if (pa[i] > pb[i]) return 1;
                if (pa[i] < pb[i]) return -1;
            }
            return 0;
        }

        private static int[] ParseVersion(string version, int length)
        {
            int[] parts = new int[length];
            if (string.IsNullOrEmpty(version)) return parts;
            // Dots and commas both separate parts; parts beyond the requested length are ignored.
            string[] s = version.Trim().Split('.', ',');
            for (int i = 0; i < Math.Min(length, s.Length); i++) parts[i] = ToInt(s[i], 0);
            return parts;
        }
    }

    /// <summary>Symmetric encryption of stored passwords (AES, Base64 text).</summary>
    public static class CryptoLib
    {
        private const string DefaultPassphrase = "TORLATIX.Core.CryptoLib";

        private static Aes CreateAes(string passphrase)
        {
            byte[] salt = Encoding.UTF8.GetBytes("TORLATIX.Salt");
            // An empty passphrase falls back to the built-in one; the derivation runs 1000
            // iterations over the passphrase and a fixed salt.
            Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(string.IsNullOrEmpty(passphrase) ? DefaultPassphrase : passphrase, salt, 1000);
            Aes aes = Aes.Create();
            aes.Key = derive.GetBytes(32);
            // Key (32 bytes, AES-256) and IV (the next 16 bytes) come from the same derived
            // stream, so the same passphrase always rebuilds both, which lets DecryptString
            // reverse EncryptString without storing them.
            aes.IV = derive.GetBytes(16);
            return aes;
        }

        public static string EncryptString(string text)
        {
            return EncryptString(text, null);
        }

        public static string EncryptString(string text, string passphrase)
        {
            // Null and empty text give "" instead of a ciphertext.
            if (string.IsNullOrEmpty(text)) return "";
            using (Aes aes = CreateAes(passphrase))
            using (ICryptoTransform enc = aes.CreateEncryptor())
            {
                byte[] data = Encoding.UTF8.GetBytes(text);
                // The cipher bytes are returned as Base64 text, the form DecryptString expects.
                return Convert.ToBase64String(enc.TransformFinalBlock(data, 0, data.Length));
            }
        }

        /// <summary>The plain text; a text that isn't an encrypted one comes back unchanged.</summary>
        public static string DecryptString(string text, string passphrase)
        {
            if (string.IsNullOrEmpty(text)) return "";
            try
            {
                byte[] data = Convert.FromBase64String(text);
                using (Aes aes = CreateAes(passphrase))
                using (ICryptoTransform dec = aes.CreateDecryptor())
                    return Encoding.UTF8.GetString(dec.TransformFinalBlock(data, 0, data.Length));
            }
            catch (FormatException)
            {
                // Text that isn't Base64 comes back unchanged.
                return text;
            }
            catch (CryptographicException)
            {
                // A wrong passphrase or bad padding also returns the input unchanged, so a caller
                // can't tell plain text from a failed decryption.
                return text;
            }
        }

        public static string DecryptString(string text)
        {
            return DecryptString(text, null);
        }
    }

    /// <summary>
    /// The program's command line: switches as /Name, /Name:value, -Name=value. Process keeps them
    /// and hands back the instance name (the /Instance: switch, else "") that the start mutex uses.
    /// </summary>
    public static class CommandLine
    {
        /// <summary>
        /// Switch name to value, ignoring case; a switch given twice keeps its last value.
        /// </summary>
        private static readonly Dictionary<string, string> m_switches = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public static string[] Arguments { get; private set; } = new string[0];

        /// <summary>A project file (.wcf) given on the command line to open at start.</summary>
        public static bool Shell { get; set; }
        public static string ShellFile { get; set; } = "";
        public static bool MaintScripts { get; set; }
        public static bool MaintMode { get; set; }
        public static bool MaintCatalog { get; set; }
        public static string DebugProductsRoot { get; set; } = "";
        public static string Instance { get; private set; } = "";

        public static string Process(string[] args)
        {
            // Each call starts over; the properties set below are recomputed from the new
            // arguments.
            m_switches.Clear();
            Arguments = args ?? new string[0];
            Shell = false;
            ShellFile = "";
            foreach (string raw in Arguments)
            {
                if (string.IsNullOrEmpty(raw)) continue;
                string arg = raw.Trim().Trim('"');
                // An argument beginning with '/' or '-' is a switch unless it names an existing
                // file, so a rooted path that exists is taken as the file to open.
                if (arg.Length > 1 && (arg[0] == '/' || arg[0] == '-') && !File.Exists(arg))
                {
                    // All leading '/' and '-' are stripped, so "--Name" and "/Name" are the same
                    // switch.
                    string body = arg.TrimStart('/', '-');
                    // Only the first ':' or '=' separates name from value: "/Path:C:\x" gives name
                    // Path and value "C:\x", and "-Debug" gives an empty value.
                    int sep = body.IndexOfAny(new char[] { ':', '=' });
                    string name = sep < 0 ? body : body.Substring(0, sep);
                    string value = sep < 0 ? "" : body.Substring(sep + 1).Trim('"');
                    m_switches[name] = value;
                }
                else if (!Shell)
                {
                    Shell = true;
                    ShellFile = arg;
                }
            }
            MaintScripts = Has("MaintScripts") || Has("Scripts");
            MaintMode = Has("MaintMode") || Has("Maint") || Has("Master");
            MaintCatalog = Has("MaintCatalog") || Has("Catalog");
            // Get gives "" for a switch without a value, so "/DebugProductsRoot" alone yields ""
            // and ProductsRoot isn't consulted.
            DebugProductsRoot = Get("DebugProductsRoot") ?? Get("ProductsRoot") ?? "";
            Instance = Get("Instance") ?? "";
            // "" when no /Instance switch was given.
            return Instance;
        }

        public static bool Has(string name)
        {
            return m_switches.ContainsKey(name);
        }

        /// <summary>The value of a switch, "" for a switch without value, null when absent.</summary>
        public static string Get(string name)
        {
            string value;
            return m_switches.TryGetValue(name, out value) ? value : null;
        }
    }
}
