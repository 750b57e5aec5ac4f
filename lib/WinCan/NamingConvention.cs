using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using TORLATIX.Core;
using TORLATIX.WinCan.Business;

namespace TORLATIX.WinCan
{
    /// <summary>
    /// Rules that compose the names of new objects (projects, sections, laterals, nodes, metas) from
    /// parts: fixed text, a counter, or a field of an object. Kept in the program configuration.
    /// </summary>
    public class NamingConvention : IDisposable
    {
        private static readonly string[] s_objects = { "PROJECT", "SECTION", "LATERAL", "NODE", "META" };

        private readonly BaseConfig m_config;
        private readonly string m_section;

        public NamingConvention(BaseConfig config, string section)
        {
            m_config = config;
            m_section = string.IsNullOrEmpty(section) ? "NamingConvention" : section;
        }

        /// <summary>The object a naming tab stands for: 0 project, 1 section, 2 lateral, 3 node, 4 meta.</summary>
        public static string NamingObject(int index)
        {
            return index >= 0 && index < s_objects.Length ? s_objects[index] : "";
        }

        private static string Key(string cls, string obj, string name) => cls + "_" + obj + "_" + name;

        /// <summary>The stored rule of a class, object and name; a rule with one empty part list when none is stored.</summary>
        public Naming GetNaming(string cls, string obj, string name)
        {
            Naming naming = new Naming(cls, obj, name);
            List<Composition> parts = new List<Composition>();
            object[] values = m_config?.GetValues(m_section, Key(cls, obj, name));
            if (values != null)
                foreach (object v in values)
                {
                    Composition c = Composition.Parse(Convert.ToString(v, CultureInfo.InvariantCulture));
                    if (c != null) parts.Add(c);
                }
            naming.Composition[name ?? ""] = parts;
            return naming;
        }

        /// <summary>Stores the rule.</summary>
        public void SetNaming(Naming naming)
        {
            if (m_config == null || naming == null) return;
            List<Composition> parts;
            if (!naming.Composition.TryGetValue(naming.Name ?? "", out parts)) parts = naming.Composition.Values.FirstOrDefault() ?? new List<Composition>();
            m_config.Set(m_section, Key(naming.Class, naming.Object, naming.Name), ConfigControl.DontForceSave, parts.Select(p => (object)p.ToString()).ToArray());
            m_config.Save();
        }

        /// <summary>The stored range of a counter (values: name, start, stop, step); 1, 9999, 1 when it is not stored.</summary>
        public bool GetNamingCounter(string counter, out int start, out int stop, out int step)
        {
            start = 1;
            stop = 9999;
            step = 1;
            if (m_config == null) return false;
            foreach (string key in m_config.Keys("NamingConvention").Where(k => k.StartsWith("Counter_", StringComparison.OrdinalIgnoreCase)))
            {
                object[] v = m_config.GetValues("NamingConvention", key);
                if (v == null || v.Length < 4 || !string.Equals(Convert.ToString(v[0]), counter, StringComparison.OrdinalIgnoreCase)) continue;
                start = TORLATIX.Core.Core.CoreLib.ToInt(v[1], start);
                stop = TORLATIX.Core.Core.CoreLib.ToInt(v[2], stop);
                step = TORLATIX.Core.Core.CoreLib.ToInt(v[3], step);
                return true;
            }
            return false;
        }

        public void Dispose()
        {
        }

        /// <summary>A naming rule: for each name, its parts in order.</summary>
        public class Naming : IDisposable
        {
            public Naming(string cls, string obj, string name)
            {
                Class = cls;
                Object = obj;
                Name = name;
            }

            public string Class { get; }
            public string Object { get; }
            public string Name { get; }

            public Dictionary<string, List<Composition>> Composition { get; } = new Dictionary<string, List<Composition>>();

            /// <summary>
            /// The name the rule gives: enabled parts joined in order. TEXT parts give their text,
            /// COUNTER parts their start value (padded to the width of the stop value), other parts
            /// the field named by their text of the first object of their type (or of the first object).
            /// </summary>
            public string Compose(string name, BaseObjects[] objects)
            {
                List<Composition> parts;
                if (!Composition.TryGetValue(name ?? "", out parts)) parts = Composition.Values.FirstOrDefault();
                if (parts == null) return "";
                StringBuilder sb = new StringBuilder();
                foreach (Composition part in parts.Where(p => p.Enabled))
                {
                    string type = (part.Type ?? "").ToUpperInvariant();
                    if (type == "TEXT" || type == "CONSTANT")
                    {
                        sb.Append(part.Text);
                    }
                    else if (type == "COUNTER")
                    {
                        int width = Math.Max(1, part.Stop.ToString(CultureInfo.InvariantCulture).Length);
                        sb.Append(part.Start.ToString(CultureInfo.InvariantCulture).PadLeft(width, '0'));
                    }
                    else
                    {
                        BaseObjects obj = objects?.FirstOrDefault(o => o?.Record != null && o.Record.GetType().Name.Equals(type, StringComparison.OrdinalIgnoreCase))
                                          ?? objects?.FirstOrDefault(o => o?.Record != null);
                        if (obj != null && !string.IsNullOrEmpty(part.Text)) sb.Append(Convert.ToString(obj[part.Text], CultureInfo.InvariantCulture));
                    }
                }
                return sb.ToString();
            }

            public void Dispose()
            {
            }
        }

        /// <summary>One part of a name.</summary>
        public class Composition
        {
            public Composition(string type, string text, bool enabled, int position)
            {
                Type = type;
                Text = text;
                Enabled = enabled;
                Position = position;
            }

            public string Type { get; set; }
            public string Text { get; set; }
            public bool Enabled { get; set; }
            public int Position { get; set; }
            public string Counter { get; set; } = "";
            public int Start { get; set; } = 1;
            public int Stop { get; set; } = 9999;
            public int Step { get; set; } = 1;

            public override string ToString()
            {
                return string.Join("|", Type, Text, Enabled ? "1" : "0", Position.ToString(CultureInfo.InvariantCulture), Counter,
                    Start.ToString(CultureInfo.InvariantCulture), Stop.ToString(CultureInfo.InvariantCulture), Step.ToString(CultureInfo.InvariantCulture));
            }

            internal static Composition Parse(string text)
            {
                if (string.IsNullOrEmpty(text)) return null;
                string[] p = text.Split('|');
                if (p.Length < 3) return null;
                Composition c = new Composition(p[0], p[1], p[2] == "1", p.Length > 3 ? TORLATIX.Core.Core.CoreLib.ToInt(p[3], 0) : 0);
                if (p.Length > 4) c.Counter = p[4];
                if (p.Length > 5) c.Start = TORLATIX.Core.Core.CoreLib.ToInt(p[5], 1);
                if (p.Length > 6) c.Stop = TORLATIX.Core.Core.CoreLib.ToInt(p[6], 9999);
                if (p.Length > 7) c.Step = TORLATIX.Core.Core.CoreLib.ToInt(p[7], 1);
                return c;
            }
        }
    }
}
