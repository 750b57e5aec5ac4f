using System;
using System.Collections.Generic;

namespace TORLATIX.Net
{
    /// <summary>
    /// The licence key: which modules, standards, countries and imports the program may use.
    /// The key (dongle or licence server) is read through KeyServer, whose stand-in finds none, so every check refuses.
    /// </summary>
    public class Net : IDisposable
    {
        public enum LicMode
        {
            None = 0,
            Valid, Read, Live, LicNet, Full, Free, Alone, Modular, Infinity, ENABLED,
            Viewer, View = Viewer, VIEWER = Viewer, VIEWER_MODE = Viewer,
            WinCanVX, WinCanAnalyst,
            VX_LICMODE_CONCURRENT, FLOATING = VX_LICMODE_CONCURRENT, SERVER, ClientReportsServerAtRuntime,
            VX_LICMODE_NONCONCURRENT,
        }

        public enum LicResult
        {
            REJECTED = 0,
            Accepted = 1, AccessGranted = 1, Ok = 1, Success = 1, OK_Licensed = 1, Licensed = 1, ModuleAvailable = 1,
            Valid = 1, Yes = 1, CheckedIn = 1,
        }

        public enum Modules
        {
            Section, Node, Lateral, LiveVideo, LiveVideoExtended, LiveAudio, Video1, Video2, VideoRecord, LaserScan,
            PhotoAssistant, Unfolding, Module_3D, Module_12k, AnalyseMan, CATALOG_EDITOR,
            ModUnfoldingTANSO, ModUnfoldingCheckKA, ModUnfoldingOrderGYR, ModScoring, ModReportManager,
            WinCanSX_Web, WinCanSX_DocCenter, WinCanVX_Inclination, WinCanMC_Connect, OSD_DEVICE_MELZERWIN_CUSTOM_USB_SCHOEN,
        }

        public enum Imports { Citi, CityWorks }

        public class Result
        {
            public Result(LicResult value, string message) { Value = value; Message = message; }
            public LicResult Value { get; }
            public string Message { get; }
        }

        public class LicenseInfo
        {
            public string Type { get; set; } = string.Empty;
            public string ExpDate { get; set; } = string.Empty;
            public string TotalTime { get; set; } = string.Empty;
        }

        public class Feature
        {
            public int Id { get; set; }
            public string Name { get; set; } = string.Empty;
            public LicenseInfo LicenseInfo { get; set; } = new LicenseInfo();
            /// <summary>A feature on the key is usable until its licence's expiry date (none: no end).</summary>
            public bool Usable => !DateTime.TryParse(LicenseInfo.ExpDate, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var end) || end.Date >= DateTime.Today;
        }

        // State of the key last checked, shared with the parts that have no key object at hand.
        public static string VXKeyId { get; set; } = string.Empty;
        public static LicMode VXKeyMode { get; set; } = LicMode.None;
        public static bool VXKeyIsDemo { get; set; }
        public static bool VXKeyDisconnected { get; set; }

        private KeyServer.KeyInfo m_key;
        private readonly HashSet<int> m_sessions = new HashSet<int>();

        public Net() : this(string.Empty) { }

        public Net(string keyId)
        {
            CheckKey(keyId);
        }

        public string KeyId { get; private set; } = string.Empty;
        public LicMode KeyMode => m_key == null ? LicMode.None : m_key.Mode;
        public bool IsDemo => m_key != null && m_key.IsDemo;
        public bool Disconnected => m_key == null;
        /// <summary>"HL" hardware key, "SL" software key; empty without a key.</summary>
        public string KeyType => m_key == null ? string.Empty : m_key.Type;
        public string KeyKeyType => KeyType;
        /// <summary>"local", "remote" or empty.</summary>
        public string KeyHost => m_key == null ? string.Empty : m_key.Host;
        public string KeyHostName => m_key == null ? string.Empty : m_key.HostName;
        public Dictionary<int, Feature> FeatureList { get; } = new Dictionary<int, Feature>();
        public Dictionary<int, List<int>> ProductFeatureList { get; } = new Dictionary<int, List<int>>();

        /// <summary>Looks for the key and reads its features. Without a key every later check refuses.</summary>
        public bool CheckKey(string keyId)
        {
            KeyId = keyId ?? string.Empty;
            FeatureList.Clear();
            ProductFeatureList.Clear();
            m_key = KeyServer.Open(KeyId);
            if (m_key == null) return false;
            foreach (var f in m_key.Features) FeatureList[f.Id] = f;
            return true;
        }

        private Result Check(Func<KeyServer.KeyInfo, bool> granted, string what)
        {
            if (m_key == null) return new Result(LicResult.REJECTED, "No licence key found (" + what + ").");
            return granted(m_key) ? new Result(LicResult.Accepted, string.Empty) : new Result(LicResult.REJECTED, "Not licensed: " + what);
        }

        public Result CheckModule(Modules module) => Check(k => k.Features.Exists(f => f.Id == (int)module), module.ToString());
        public Result CheckImport(Imports import) => Check(k => false, import.ToString());
        public Result CheckCountry(object country) => Check(k => k.Countries.Contains(Convert.ToString(country)), "country " + country);
        public Result CheckStandard(object country, object baseType, object customType) =>
            Check(k => k.Countries.Contains(Convert.ToString(country)), "standard " + country + "/" + baseType + "/" + customType);
        public Result CheckAnalyst() => Check(k => k.Mode == LicMode.WinCanAnalyst, "analyst");

        /// <summary>Takes a seat of the module; -1 when refused.</summary>
        public int LoginModule(Modules module)
        {
            if (CheckModule(module).Value != LicResult.Accepted) return -1;
            int id = KeyServer.Login(m_key, (int)module);
            if (id >= 0) m_sessions.Add(id);
            return id;
        }

        public void LogoutSession(int sessionId)
        {
            if (m_sessions.Remove(sessionId)) KeyServer.Logout(m_key, sessionId);
        }

        /// <summary>Applies a licence update file to the key; false (with the reason) without a key.</summary>
        public bool Update(string c2v, ref string message)
        {
            if (m_key == null) { message = "No licence key found."; return false; }
            return KeyServer.Update(m_key, c2v, ref message);
        }

        public void RemoveLocalKey()
        {
            if (m_key != null) KeyServer.Remove(m_key);
            m_key = null;
            FeatureList.Clear();
        }

        /// <summary>The machine fingerprint for a new licence; empty on failure.</summary>
        public string CreateFingerprint() => KeyServer.Fingerprint();

        /// <summary>The update request of the key; empty (and an empty key id) without a key.</summary>
        public string CreateUpdateC2V(ref string keyId)
        {
            keyId = m_key == null ? string.Empty : KeyId;
            return m_key == null ? string.Empty : KeyServer.UpdateRequest(m_key);
        }

        public void Dispose()
        {
            foreach (var s in new List<int>(m_sessions)) LogoutSession(s);
        }
    }
}
