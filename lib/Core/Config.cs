/*
 * Keeps a program's settings in memory as sections of keys, each key mapping to an array of
 * values, and mirrors them to an XML file. The constructor works out the file path and loads the
 * file once. Get and the GetFirst readers look values up. Set and Store change the in-memory maps
 * and mark them dirty, and they save at once only for the write-through controls. Section and key
 * names compare without regard to case, and m_keyOrder records per section the order in which keys
 * were first stored, so Save writes them and Get walks numbered families in that order. Save and
 * Load round-trip nested arrays and typed scalars through Value and List elements.
 */
namespace TORLATIX.Core
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Xml.Linq;

    /// <summary>
    /// How a setting is written: the editor that shows it, the scope it belongs to, and whether
    /// it goes to the file at once (Write, Yes, w, check) or only on the next Save (DontForceSave).
    /// </summary>
    public enum ConfigControl
    {
        None = 0,
        /// <summary>
        /// Write, Yes, w and check are the four values WritesAtOnce treats as saving immediately;
        /// every other value, None included, leaves a change in memory until Save is called.
        /// </summary>
        Write,
        Yes,
        w,
        check,
        DontForceSave,
        /// <summary>
        /// AppendEntries makes Set add the new values after the ones already stored instead of
        /// replacing them.
        /// </summary>
        AppendEntries,
        Both,
        independent,
        Settings,
        SystemSettings,
        User,
        userSet,
        UserDefined,
        UserDefinedColor,
        UserLoginColor,
        FreedomWorkstation,
        SplitterPositions,
        SpinEditor,
        SwitchButton,
    }

    /// <summary>
    /// A settings file: sections of keys, each key holding a list of values, kept as XML.
    /// </summary>
    public class BaseConfig : IDisposable
    {
        /// <summary>
        /// Section read by GetFirstCommonBool.
        /// </summary>
        public const string COMMON_SECTION = "COMMON";
        /// <summary>
        /// Section used by GetGeometry and SetGeometry for window positions.
        /// </summary>
        public const string GEOMETRY_SECTION = "GEOMETRY";

        /// <summary>
        /// Section name to key name to values; both levels ignore case, so "Common" and "COMMON"
        /// are one section and one key can't be stored twice under different casing.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, object[]>> m_sections =
            new Dictionary<string, Dictionary<string, object[]>>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Per section, the keys in the order they were first stored; Store keeps it in step with
        /// m_sections, and Save and Get iterate it rather than the dictionary so the file order
        /// stays stable.
        /// </summary>
        private readonly Dictionary<string, List<string>> m_keyOrder = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Set by Store and Remove, cleared by Load and by a successful Save.
        /// </summary>
        private bool m_dirty;

        /// <summary>
        /// Example: programId "Viewer", no file name and no directory give "Viewer.xml" resolved
        /// against the current directory; a file name "settings" becomes "settings.xml".
        /// </summary>
        public BaseConfig(string programId, string fileName, string directory)
        {
            ProgramId = programId ?? "";
            // Without a file name the name comes from the program id, or "Config" when the program
            // id is empty as well.
            if (string.IsNullOrEmpty(fileName)) fileName = (string.IsNullOrEmpty(programId) ? "Config" : programId) + ".xml";
            // A name without an extension gets .xml; a name with any other extension keeps it.
            if (Path.GetExtension(fileName) == "") fileName += ".xml";
            // Without a directory the name is made absolute against the process's current
            // directory; with one it is joined to that directory.
            ConfigFileName = string.IsNullOrEmpty(directory) ? Path.GetFullPath(fileName) : Path.Combine(directory, fileName);
            // Loading in the constructor means an instance is filled from disk before any read; a
            // missing or unreadable file leaves it empty.
            Load();
        }

        public string ProgramId { get; private set; }

        public string ConfigFileName { get; private set; }

        public bool IsDirty
        {
            get { return m_dirty; }
        }

        // ---- reading ----

        /// <summary>The values of a key, null when the key is absent.</summary>
        public object[] GetValues(string section, string key)
        {
            // Returns the stored array itself, so changing its items changes the settings without
            // marking them dirty.
            Dictionary<string, object[]> keys;
            object[] values;
            if (section != null && key != null && m_sections.TryGetValue(section, out keys) && keys.TryGetValue(key, out values))
                return values;
            return null;
        }

        public bool Contains(string section, string key)
        {
            return GetValues(section, key) != null;
        }

        /// <summary>
        /// The values of a key. A key kept as a numbered family (Key_1, Key_2, ...) gives one item
        /// per member, as "Key_n=value" when withKeys is set. An absent key gives the default value
        /// (stored when createDefault, written at once when saveDefault); no default gives no values.
        /// </summary>
        public object[] Get(string section, string key, object defaultValue, bool createDefault, bool saveDefault, bool withKeys = false)
        {
            // Example: with Color_1 = "red" and Color_2 = ["a","b"] and no plain Color key, Get
            // gives ["red", ["a","b"]]; with withKeys it gives ["Color_1=red", "Color_2=a|b"].
            object[] values = GetValues(section, key);
            // A direct hit wins outright unless key names are asked for.
            if (values != null && !withKeys) return values;
            List<object> family = new List<object>();
            // With withKeys the key's own values, when present, come first as Key=a|b.
            if (values != null) family.Add(key + "=" + Join(values));
            Dictionary<string, object[]> keys;
            if (m_sections.TryGetValue(section ?? "", out keys))
            {
                // Any key that begins with the key name and an underscore counts as a member, not
                // only numbered ones, and members come out in stored order rather than by number.
                foreach (string k in m_keyOrder[section])
                {
                    if (!k.StartsWith(key + "_", StringComparison.OrdinalIgnoreCase)) continue;
                    object[] v = keys[k];
                    // Without withKeys a one-value member is unwrapped to that value, while a
                    // member with several values stays a nested array.
                    if (withKeys) family.Add(k + "=" + Join(v));
                    else family.Add(v.Length == 1 ? v[0] : v);
                }
            }
            if (family.Count > 0) return family.ToArray();
            // With nothing found and no default the result is an empty array, never null.
            if (defaultValue == null) return new object[0];
            // A list default such as "a|b" or an array is split into separate values without
            // trimming or dropping empty ones; any other default becomes a single value.
            object[] def = IsList(defaultValue) ? Expand(defaultValue, false, false) : new object[] { defaultValue };
            if (createDefault)
            {
                Store(section, key, def);
                // saveDefault only matters together with createDefault, since nothing is stored
                // otherwise.
                if (saveDefault) Save();
            }
            return def;
        }

        public string GetFirstString(string section, string key, string defaultValue)
        {
            object v = First(section, key);
            // Converts with the invariant culture, so a stored 1.5 reads as "1.5" on every
            // machine.
            return v == null ? defaultValue : Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        public bool GetFirstBool(string section, string key, bool defaultValue)
        {
            object v = First(section, key);
            // An empty text counts as absent and gives the default; any other value goes through
            // ToBool, so "no" or "abc" give false.
            return v == null || (v is string && (string)v == "") ? defaultValue : TORLATIX.Core.Core.CoreLib.ToBool(v);
        }

        public int GetFirstInt(string section, string key, int defaultValue)
        {
            // ToInt gives the default for an absent, non-numeric or out-of-range value.
            return TORLATIX.Core.Core.CoreLib.ToInt(First(section, key), defaultValue);
        }

        public float GetFirstFloat(string section, string key, float defaultValue)
        {
            object v = First(section, key);
            if (v == null) return defaultValue;
            // Values stored with a numeric type convert directly; text is parsed with the
            // invariant culture, so "2.5" reads as 2.5 whatever the machine's culture.
            if (v is float || v is double || v is int || v is long || v is decimal) return Convert.ToSingle(v, CultureInfo.InvariantCulture);
            float f;
            return float.TryParse(Convert.ToString(v, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : defaultValue;
        }

        public DateTime? GetFirstDateTime(string section, string key)
        {
            object v = First(section, key);
            if (v is DateTime) return (DateTime)v;
            DateTime dt;
            // Round-trip parsing keeps the Kind of the "O" format that WriteList writes; text that
            // isn't a date gives null.
            if (v != null && DateTime.TryParse(Convert.ToString(v, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out dt)) return dt;
            return null;
        }

        public bool GetFirstCommonBool(string key, bool defaultValue)
        {
            return GetFirstBool(COMMON_SECTION, key, defaultValue);
        }

        /// <summary>The stored positions (splitters, sizes) of a window, empty when none are stored.</summary>
        public object[] GetGeometry(string name)
        {
            // Returns the stored array itself, or a fresh empty array when the window has no
            // entry.
            return GetValues(GEOMETRY_SECTION, name) ?? new object[0];
        }

        public void SetGeometry(string name, ConfigControl control, params object[] values)
        {
            // Whether this saves at once depends on control, as in Set.
            Set(GEOMETRY_SECTION, name, control, values);
        }

        private object First(string section, string key)
        {
            object[] v = GetValues(section, key);
            // Null both for an absent key and for a key holding an empty array.
            return v == null || v.Length == 0 ? null : v[0];
        }

        // ---- writing ----

        /// <summary>Stores the values of a key; AppendEntries adds them to the values already there.</summary>
        public void Set(string section, string key, ConfigControl control, params object[] values)
        {
            // A null params array is stored as one null value, which Save writes as a Null
            // element.
            if (values == null) values = new object[] { null };
            if (control == ConfigControl.AppendEntries)
            {
                object[] old = GetValues(section, key);
                // Example: stored [1,2] and new [3] give [1,2,3]; without stored values the new
                // ones are kept as they are.
                if (old != null) values = old.Concat(values).ToArray();
            }
            Store(section, key, values);
            // The result of Save is ignored here, so a failed write keeps the change in memory and
            // IsDirty stays true.
            if (WritesAtOnce(control)) Save();
        }

        public void Remove(string section, string key)
        {
            Dictionary<string, object[]> keys;
            // Only a key that was actually removed touches the order list and the dirty flag; an
            // absent section or key changes nothing.
            if (m_sections.TryGetValue(section, out keys) && keys.Remove(key))
            {
                // The match ignores case, like the dictionary comparer, so the order list can't
                // keep a stale entry.
                m_keyOrder[section].RemoveAll(k => string.Equals(k, key, StringComparison.OrdinalIgnoreCase));
                m_dirty = true;
            }
        }

        protected static bool WritesAtOnce(ConfigControl control)
        {
            return control == ConfigControl.Write || control == ConfigControl.Yes || control == ConfigControl.w || control == ConfigControl.check;
        }

        protected void Store(string section, string key, object[] values)
        {
            Dictionary<string, object[]> keys;
            // A new section gets both its key map and its order list, so the two dictionaries
            // always hold the same section names.
            if (!m_sections.TryGetValue(section, out keys))
            {
                keys = new Dictionary<string, object[]>(StringComparer.OrdinalIgnoreCase);
                m_sections[section] = keys;
                m_keyOrder[section] = new List<string>();
            }
            // Replacing an existing key keeps its first position in the order.
            if (!keys.ContainsKey(key)) m_keyOrder[section].Add(key);
            keys[key] = values;
            m_dirty = true;
        }

        public IEnumerable<string> Sections
        {
            // Returns a copy, so a caller may Store or Remove while enumerating it.
            get { return m_sections.Keys.ToList(); }
        }

        public IEnumerable<string> Keys(string section)
        {
            List<string> order;
            // Returns a copy of the order, or an empty list for an unknown section.
            return m_keyOrder.TryGetValue(section, out order) ? order.ToList() : new List<string>();
        }

        // ---- file ----

        /// <summary>Writes the settings to the file; false when it can't be written.</summary>
        public virtual bool Save()
        {
            try
            {
                // Creates the folder first so a first save into a new directory succeeds.
                string dir = Path.GetDirectoryName(ConfigFileName);
                if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
                // Layout: a Configuration root with a Program attribute, Section elements named by
                // Name, and Key elements holding Value and List children.
                XElement root = new XElement("Configuration", new XAttribute("Program", ProgramId));
                foreach (KeyValuePair<string, Dictionary<string, object[]>> s in m_sections)
                {
                    XElement section = new XElement("Section", new XAttribute("Name", s.Key));
                    foreach (string k in m_keyOrder[s.Key])
                        section.Add(WriteList(new XElement("Key", new XAttribute("Name", k)), s.Value[k]));
                    root.Add(section);
                }
                // Writes the whole document and replaces the file's previous content.
                new XDocument(root).Save(ConfigFileName);
                // Cleared only after the write succeeded; only I/O and access errors become false,
                // and other exceptions reach the caller.
                m_dirty = false;
            }
            catch (IOException) { return false; }
            catch (UnauthorizedAccessException) { return false; }
            return true;
        }

        private void Load()
        {
            // A missing file leaves the settings empty; the first Save creates it.
            if (!File.Exists(ConfigFileName)) return;
            XDocument doc;
            try
            {
                doc = XDocument.Load(ConfigFileName);
            }
            catch (Exception)
            {
                // A file that can't be read or parsed is ignored, and the settings start empty
                // until a Save overwrites it.
                return;
            }
            foreach (XElement s in doc.Root.Elements("Section"))
                foreach (XElement k in s.Elements("Key"))
                    Store((string)s.Attribute("Name") ?? "", (string)k.Attribute("Name") ?? "", ReadList(k));
            // Store marks every loaded key dirty, so the flag is cleared once the whole file has
            // been read.
            m_dirty = false;
        }

        private static XElement WriteList(XElement parent, object[] values)
        {
            foreach (object v in values)
            {
                // Nested arrays become List elements, recursively to any depth, which ReadList
                // turns back into nested arrays.
                if (v is object[])
                {
                    parent.Add(WriteList(new XElement("List"), (object[])v));
                    continue;
                }
                XElement e = new XElement("Value");
                if (v == null)
                    e.SetAttributeValue("Null", "1");
                else
                {
                    // Type holds the short runtime type name, which ReadList maps back for the
                    // types in its switch; any other type is written as invariant text and read
                    // back as a string.
                    e.SetAttributeValue("Type", v.GetType().Name);
                    // DateTime uses the round-trip format so its precision and Kind survive; other
                    // values use invariant text, so decimals always use a dot.
                    e.Value = v is DateTime ? ((DateTime)v).ToString("O", CultureInfo.InvariantCulture) : Convert.ToString(v, CultureInfo.InvariantCulture);
                }
                parent.Add(e);
            }
            return parent;
        }

        private static object[] ReadList(XElement parent)
        {
            List<object> list = new List<object>();
            foreach (XElement e in parent.Elements())
            {
                // A List element becomes a nested object array in the same position.
                if (e.Name == "List") { list.Add(ReadList(e)); continue; }
                if ((string)e.Attribute("Null") == "1") { list.Add(null); continue; }
                string text = e.Value;
                try
                {
                    // A missing or unknown Type gives the text unchanged.
                    switch ((string)e.Attribute("Type"))
                    {
                        case "Boolean": list.Add(bool.Parse(text)); break;
                        case "Int32": list.Add(int.Parse(text, CultureInfo.InvariantCulture)); break;
                        case "Int64": list.Add(long.Parse(text, CultureInfo.InvariantCulture)); break;
                        case "Single": list.Add(float.Parse(text, CultureInfo.InvariantCulture)); break;
                        case "Double": list.Add(double.Parse(text, CultureInfo.InvariantCulture)); break;
                        case "Decimal": list.Add(decimal.Parse(text, CultureInfo.InvariantCulture)); break;
                        case "DateTime": list.Add(DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind)); break;
                        case "Guid": list.Add(new Guid(text)); break;
                        default: list.Add(text); break;
                    }
                }
                catch (FormatException)
                {
                    // Text that doesn't parse as its declared type is kept as a string rather than
                    // failing the whole load.
                    list.Add(text);
                }
            }
            return list.ToArray();
        }

        public void Dispose()
        {
            // Dispose(bool) does nothing in this class; it is the hook a derived config overrides.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        // ---- static helpers ----

        /// <summary>The first value of a Get result converted to T, default(T) when there is none.</summary>
        public static T Scalar<T>(object[] values, int index)
        {
            // Example: Scalar<int>(["7"], 0) converts the text to 7, Scalar<int>(["x"], 0) fails
            // the conversion and gives 0, and an index outside the array gives 0 without throwing.
            if (values == null || index < 0 || index >= values.Length || values[index] == null) return default(T);
            object v = values[index];
            if (v is T) return (T)v;
            try
            {
                // bool goes through ToBool rather than ChangeType, so "yes" and "1" both give
                // true.
                if (typeof(T) == typeof(bool)) return (T)(object)TORLATIX.Core.Core.CoreLib.ToBool(v);
                if (typeof(T) == typeof(string)) return (T)(object)Convert.ToString(v, CultureInfo.InvariantCulture);
                return (T)Convert.ChangeType(v, typeof(T), CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return default(T);
            }
        }

        /// <summary>True for a value that holds several values (an array or list, or a '|'-separated text).</summary>
        public static bool IsList(object value)
        {
            // A string is itself enumerable over its characters, so strings are handled first:
            // text counts as a list only when it contains '|', and null never counts.
            if (value == null || value is string) return value is string && ((string)value).Contains("|");
            return value is IEnumerable;
        }

        /// <summary>The values of a list value; trim trims texts, skipEmpty leaves out empty ones.</summary>
        public static object[] Expand(object value, bool trim, bool skipEmpty)
        {
            // Example: " a | |b" with trim and skipEmpty gives ["a","b"]; a value that is neither
            // text nor enumerable comes back as a one-item array.
            IEnumerable items = value is string ? ((string)value).Split('|') : value as IEnumerable;
            if (items == null) return new object[] { value };
            List<object> list = new List<object>();
            foreach (object o in items)
            {
                object v = trim && o is string ? ((string)o).Trim() : o;
                if (skipEmpty && (v == null || (v is string && (string)v == ""))) continue;
                list.Add(v);
            }
            return list.ToArray();
        }

        private static string Join(object[] values)
        {
            // Nested arrays are flattened with the same separator, so [1,[2,3]] gives "1|2|3".
            return string.Join("|", values.Select(v => v is object[] ? Join((object[])v) : Convert.ToString(v, CultureInfo.InvariantCulture)));
        }

        /// <summary>Makes a text safe to keep in a settings file; crypt encrypts it.</summary>
        public static string Encode(string text, bool crypt)
        {
            if (text == null) return "";
            if (crypt) return TORLATIX.Core.Core.CryptoLib.EncryptString(text, null);
            // Without crypt the text is only Base64 of its UTF-8 bytes, which Decode reverses.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        public static string Decode(string text, bool crypt)
        {
            // Null and empty input both give "".
            if (string.IsNullOrEmpty(text)) return "";
            if (crypt) return TORLATIX.Core.Core.CryptoLib.DecryptString(text, null);
            try
            {
                return Encoding.UTF8.GetString(Convert.FromBase64String(text));
            }
            catch (FormatException)
            {
                // Text that isn't valid Base64 comes back as it is.
                return text;
            }
        }
    }
}
