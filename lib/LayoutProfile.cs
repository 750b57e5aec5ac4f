/*
 * Keeps named screen layouts in a static registry and stores all of them in one XML file under the
 * user's application data folder. Every constructed profile joins the registry.
 * ReadFromConfiguration rebuilds the registry from the file and picks Current, and Save writes the
 * whole registry back. ApplySettingsToForm puts the current profile's stored docking layout and
 * bounds on a form, looked up by the form's Name. Both are kept as plain strings per form name and
 * are interpreted only when applied.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using Infragistics.Win.UltraWinDock;

namespace TORLATIX
{
    /// <summary>
    /// A named screen layout: per form its docking layout and place, and the font. Profiles are kept in one XML file;
    /// Current is the active one.
    /// </summary>
    public class LayoutProfile
    {
        public static string FileName = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "TORLATIX", "LayoutProfiles.xml");
        public const string DefaultName = "Default";

        private static readonly List<LayoutProfile> s_all = new List<LayoutProfile>();
        /// <summary>
        /// Docking layout XML per form name, handed to UltraDockManager.LoadFromXML when applied.
        /// </summary>
        private readonly Dictionary<string, string> m_dock = new Dictionary<string, string>();
        /// <summary>
        /// Bounds text per form name, parsed only when applied.
        /// </summary>
        private readonly Dictionary<string, string> m_place = new Dictionary<string, string>();

        /// <summary>
        /// Null until ReadFromConfiguration or Activate runs.
        /// </summary>
        public static LayoutProfile Current { get; private set; }
        /// <summary>
        /// Returns a copy, so callers can enumerate it while profiles are created or deleted.
        /// </summary>
        public static IEnumerable<LayoutProfile> All => s_all.ToArray();

        public LayoutProfile(string name, bool isLocked)
        {
            Name = name;
            IsLocked = isLocked;
            // Every profile joins the registry on construction; names are not checked for
            // duplicates.
            s_all.Add(this);
        }

        /// <summary>A new profile with the settings of another one.</summary>
        public LayoutProfile(string name, LayoutProfile copyFrom) : this(name, false)
        {
            if (copyFrom == null) return;
            Fontname = copyFrom.Fontname;
            Fontsize = copyFrom.Fontsize;
            // The dictionaries are copied entry by entry, so later changes to either profile do
            // not affect the other.
            foreach (var kv in copyFrom.m_dock) m_dock[kv.Key] = kv.Value;
            foreach (var kv in copyFrom.m_place) m_place[kv.Key] = kv.Value;
        }

        public string Name { get; set; }
        public bool IsLocked { get; set; }
        public string Fontname { get; set; } = "Microsoft Sans Serif";
        public float Fontsize { get; set; } = 8.25f;

        public static LayoutProfile GetByName(string name, bool ignoreCase)
        {
            var cmp = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            return s_all.FirstOrDefault(p => string.Equals(p.Name, name, cmp));
        }

        public bool IsCurrent => Current == this;

        public void Activate() { Current = this; }

        public void Delete()
        {
            s_all.Remove(this);
            // Deleting the current profile makes the first remaining one current, or none when the
            // registry is empty. The file is rewritten right away.
            if (Current == this) Current = s_all.FirstOrDefault();
            Save();
        }

        public void SetDockmanagerSettings(string formName, string dockXml) { m_dock[formName] = dockXml; }

        /// <summary>Place of a form as "x,y,width,height".</summary>
        public void SetFormLocationSize(string formName, string locationSize) { m_place[formName] = locationSize; }

        /// <summary>Writes all profiles to the file.</summary>
        public void Save()
        {
            // When no profile is current, this profile's name is written as the current one. The
            // font size uses the invariant culture, so it reads back the same on any locale.
            var doc = new XElement("LayoutProfiles", new XAttribute("Current", Current?.Name ?? Name),
                s_all.Select(p => new XElement("Profile",
                    new XAttribute("Name", p.Name), new XAttribute("Locked", p.IsLocked),
                    new XAttribute("Fontname", p.Fontname ?? ""), new XAttribute("Fontsize", p.Fontsize.ToString(CultureInfo.InvariantCulture)),
                    p.m_dock.Select(kv => new XElement("Dock", new XAttribute("Form", kv.Key), kv.Value)),
                    p.m_place.Select(kv => new XElement("Place", new XAttribute("Form", kv.Key), kv.Value)))));
            Directory.CreateDirectory(Path.GetDirectoryName(FileName));
            doc.Save(FileName);
        }

        /// <summary>Loads the profiles from the file; without one there is a single unlocked default profile.</summary>
        public static void ReadFromConfiguration()
        {
            // Starts from an empty registry, so profiles created earlier are dropped.
            s_all.Clear();
            Current = null;
            string current = null;
            if (File.Exists(FileName))
            {
                try
                {
                    var doc = XElement.Load(FileName);
                    current = (string)doc.Attribute("Current");
                    foreach (var e in doc.Elements("Profile"))
                    {
                        var p = new LayoutProfile((string)e.Attribute("Name"), (bool?)e.Attribute("Locked") ?? false);
                        p.Fontname = (string)e.Attribute("Fontname") ?? p.Fontname;
                        float size;
                        // An unreadable size keeps the 8.25 default.
                        if (float.TryParse((string)e.Attribute("Fontsize"), NumberStyles.Float, CultureInfo.InvariantCulture, out size)) p.Fontsize = size;
                        foreach (var d in e.Elements("Dock")) p.m_dock[(string)d.Attribute("Form")] = d.Value;
                        foreach (var d in e.Elements("Place")) p.m_place[(string)d.Attribute("Form")] = d.Value;
                    }
                }
                catch (Exception) { s_all.Clear(); }
            }
            // A missing file, or a malformed one whose profiles were cleared in the catch, leaves
            // the registry empty. A single unlocked Default profile is then created.
            if (s_all.Count == 0) new LayoutProfile(DefaultName, false);
            // The saved current name is matched ignoring case; an unknown or missing name selects
            // the first profile.
            Current = GetByName(current, true) ?? s_all[0];
        }

        /// <summary>Puts the form's saved docking layout and place of the current profile on it.</summary>
        public static void ApplySettingsToForm(Form form, UltraDockManager dockManager)
        {
            var p = Current;
            if (p == null || form == null) return;
            string xml, place;
            // The docking layout is applied only when a manager is given and a non-empty layout is
            // stored. A layout the manager rejects is ignored.
            if (dockManager != null && p.m_dock.TryGetValue(form.Name, out xml) && !string.IsNullOrEmpty(xml))
            {
                try
                {
                    using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(xml))) dockManager.LoadFromXML(ms);
                }
                catch (Exception) { }
            }
            if (p.m_place.TryGetValue(form.Name, out place))
            {
                // Parts that are not integers become -1. Example: "10,20,800,600" sets the bounds,
                // while "10,20,0,600" or a text with only three parts leaves the form where it is.
                var v = place.Split(',').Select(s => { int i; return int.TryParse(s, out i) ? i : -1; }).ToArray();
                if (v.Length == 4 && v[2] > 0 && v[3] > 0)
                    form.Bounds = new Rectangle(v[0], v[1], v[2], v[3]);
            }
        }

        public override string ToString() => Name;
    }
}
