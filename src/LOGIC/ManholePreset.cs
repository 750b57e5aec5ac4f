using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Xml;
using System.IO;
using System.Xml.Linq;
using TORLATIX.Core;

namespace TORLATIX.App.WinCan.VX.LOGIC
{
    /// <summary>
    /// Represents a manhole preset that can be implemented for a manhole object. This class is responsible for managing the preset names, inlet/outlet
    /// configuration and the different manhole components.
    /// </summary>
    public class ManholePreset
    {
        #region private member variables

        private string m_name;
        private int m_numInlets;
        private int m_numOutlets;
        private List<string> m_parts;
        private static string folderpath;

        #endregion private member variables


        #region properties
        /// <summary>
        /// Gets or sets the Name of the manhole preset.
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// Gets or sets the number of inlets in this manhole.
        /// </summary>
        public int NumberOfInlets
        {
            get { return m_numInlets; }
            set { m_numInlets = value; }
        }

        /// <summary>
        /// Gets or sets the number of outlets in this manhole.
        /// </summary>
        public int NumberOfOutlets
        {
            get { return m_numOutlets; }
            set { m_numOutlets = value; }
        }

        /// The parts by name: true while the part belongs to the preset.
        public PartSet ManholeParts { get { return new PartSet(this); } }

        public class PartSet
        {
            private readonly ManholePreset m_preset;
            public PartSet(ManholePreset preset) { m_preset = preset; }
            public bool this[string part]
            {
                get { return m_preset.m_parts.Contains(part); }
                set { if (value) m_preset.InsertPart(part); else m_preset.m_parts.Remove(part); }
            }
        }

        #endregion


        #region ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="ManholePreset"/> class.
        /// </summary>
        public ManholePreset()
        {
            m_name = string.Empty;
            m_numInlets = 0;
            m_numOutlets = 0;
            // The list is replaced right away, so a new preset always starts with an empty part
            // list and never a null one.
            m_parts = null;

            m_parts = new List<string>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ManholePreset"/> class, which automatically copies the name, inlets, outlets and parts from the given
        /// manhole preset as default value.
        /// </summary>
        /// <param name="template">The template.</param>
        public ManholePreset(ManholePreset template)
        {
            m_name = string.Empty;
            m_numInlets = 0;
            m_numOutlets = 0;
            m_parts = null;

            m_name = template.Name;
            m_numInlets = template.NumberOfInlets;
            m_numOutlets = template.NumberOfOutlets;
            m_parts = new List<string>();

            // The parts are copied one by one into a new list, so later changes to the template do
            // not affect this preset. InsertPart drops duplicates during the copy.
            var templateparts = template.GetAllParts();
            if (templateparts != null && templateparts.Count > 0)
            {
                foreach (string tpart in templateparts.ToArray())
                {
                    InsertPart(tpart);
                }
            }
        }

        #endregion ctor



        #region Methods

        /// <summary>
        /// Gets the number of available manhole components.
        /// </summary>
        /// <returns></returns>
        public int GetNumberOfParts()
        {
            return m_parts.Count;
        }

        /// <summary>
        /// Gets the manhole component at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public string GetPart(int index)
        {
            // A negative index is not caught here and makes the list indexer throw; an index past
            // the end returns an empty string instead.
            if (index < m_parts.Count) 
                return m_parts[index].ToString();

            return string.Empty;
        }

        /// <summary>
        /// Gets all manhole components.
        /// </summary>
        /// <returns></returns>
        public List<string> GetAllParts()
        {
            // This returns the internal list itself, so callers can change it directly and bypass
            // the duplicate check in InsertPart.
            return m_parts;
        }

        /// <summary>
        /// Clears all manhole parts.
        /// </summary>
        public void ClearAllParts()
        {
            if (m_parts != null && m_parts.Count > 0)
                m_parts.Clear();
        }

        /// <summary>
        /// Adds a manhole component. Check for dublicates.
        /// </summary>
        /// <param name="part">The part.</param>
        public void InsertPart(string part)
        {
            // Contains uses ordinal string equality, so parts that differ only in case are both
            // kept.
            if (!m_parts.Contains(part))
                m_parts.Add(part);
        }


        /// <summary>
        /// Converts this preset to an xml fragment.
        /// </summary>
        /// <returns></returns>
        private string ConvertToXML()
        {
            var text = UC._c6yhhX8xOvbax;

            // The name and each part are escaped so that characters such as < and & do not break
            // the XML that is loaded later.
            text += UC._cDohuMoOwZsNAa36 + SecurityElement.Escape(m_name) + UC._cRXWoAQinjVk;
            text += UC._cgnc39kC06UwEzRtZ + m_numInlets + UC._ciuYnT5jFGKKWGD;
            text += UC._c4e1TgOjbhr7QPSy + m_numOutlets + UC._cPOmgYYoIwa;

            text += UC._c4WFB9EJRiH8;
            if (m_parts != null && m_parts.Count > 0)
            {
                foreach(var part in m_parts)
                {
                    text += UC._cus1QSf49lpv;
                    text += UC._cDohuMoOwZsNAa36 + SecurityElement.Escape(part) + UC._cRXWoAQinjVk;
                    text += UC._c3ulfEq5mRF;
                }
            }
            text += UC._c7A48jlE6qDvG;
                
            text += UC._c7cT7Zgjxdfa;

            return text;
        }

        /// <summary>
        /// Writes the given manhole presets array to a xml file.
        /// </summary>
        /// <param name="presets">The presets.</param>
        public static void WriteToPresetsFile(ManholePreset[] presets)
        {
            if (!Directory.Exists(folderpath))
            {
                Directory.CreateDirectory(folderpath);
            }

            var filePath = Path.Combine(folderpath, UC._cSfmoePDz3nb2pHz);
            // File.CreateText truncates an existing file. If LoadXml throws below, the stream is
            // left open and the file stays empty; the next read then sees length zero and writes
            // the defaults again.
            var outStream = File.CreateText(filePath);

            var text = UC._cteJb1BHsrDwgubeD;
            text += UC._cZ2RX4IdzjvF;

            text += UC._cvfpLYU8a4ZhBptrc;
            foreach (var preset in presets)
                text += preset.ConvertToXML();
            text += UC._cRt4dfsMDyNmw3rSa;

            text += UC._cDPNnMg6ANIDSJNN7h;
            text += UC._cZ6KvbkbFzC0SeleJ;

            // The text is parsed before saving, so a malformed fragment fails here instead of
            // being written as broken XML.
            var doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(text);
            doc.Save(outStream);
            outStream.Close();
        }

        /// <summary>
        /// Reads all manhole presets from the presets xml file.
        /// </summary>
        public static List<ManholePreset> ReadFromPresetsFile()
        {
            List<ManholePreset> presets = new List<ManholePreset>();

            if (!Directory.Exists(folderpath))
            {
                Directory.CreateDirectory(folderpath);
            }

            var filePath = Path.Combine(folderpath, UC._cSfmoePDz3nb2pHz);

            //if file doesnt exist, create one with the default value
            if (!File.Exists(filePath))
            {
                // A missing file, an empty file and a file with no preset entries all lead to the
                // same default list, which is also written to disk.
                presets = WriteDefaultPresetFile();
                return presets;
            }

            //if file is empty, create one with the default value
            FileInfo info = new FileInfo(filePath);
            if (info.Length == 0)
            {
                presets = WriteDefaultPresetFile();
                return presets;
            }

            StreamReader stream = File.OpenText(filePath);
            // DTDs are ignored and no resolver is set, so external entities in the file are not
            // fetched.
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null, IgnoreWhitespace = true };
            XDocument doc;
            using (var reader = XmlReader.Create(stream, settings))
                doc = XDocument.Load(reader);
            stream.Close();

            if (doc == null)
                return null;

            var entries = doc.Descendants(UC._cB4mrfvCYNC);
            // Element(...).Value throws if a preset has no name, inlet or outlet element, and
            // Convert.ToInt32 throws on non-numeric counts, so a damaged file fails the whole read
            // instead of skipping one entry.
            var query = from p in entries
                        let Name = p.Element(UC._cpuidcawPEe).Value
                        let NumInlets = p.Element(UC._cmedyIl9cYS).Value
                        let NumOutlets = p.Element(UC._cNlMjJa1RP1).Value
                        let Parts = p.Descendants(UC._c4YhenCEngz)
                        select new
                        {
                            Name,
                            NumInlets,
                            NumOutlets,
                            Parts = from t in Parts
                                    let part = t.Element(UC._cpuidcawPEe).Value
                                    select new { part }
                        };


            foreach (var element in query)
            {
                ManholePreset preset = new ManholePreset();
                preset.Name = element.Name;
                preset.NumberOfInlets = Convert.ToInt32(element.NumInlets);
                preset.NumberOfOutlets = Convert.ToInt32(element.NumOutlets);

                foreach (var part in element.Parts)
                {
                    preset.InsertPart(part.part);
                }

                presets.Add(preset);
            }

            // The defaults replace the file even when it exists but holds no preset entries.
            if (presets.Count == 0)
            {
                presets = WriteDefaultPresetFile();
                return presets;
            }

            return presets;
        }


        /// <summary>
        /// Writes the default preset file.
        /// </summary>
        /// <returns></returns>
        private static List<ManholePreset> WriteDefaultPresetFile()
        {
            List<ManholePreset> presets = new List<ManholePreset>();

            var defpreset = new ManholePreset();
            // The default preset is one translated name with one inlet, one outlet and no parts.
            defpreset.Name = TORLATIX.Core.Translation.Txt("TORLATIX.App.WinCan.VX.LOGIC.ManholePreset", UC._cViChwxrpeKDCW9az, UC._cyA7E2NrASic2cRNA);
            defpreset.NumberOfInlets = 1;
            defpreset.NumberOfOutlets = 1;
            presets.Add(defpreset);

            WriteToPresetsFile(presets.ToArray());

            return presets;
        }



        #endregion methods

        /// <summary>
        /// Initializes the <see cref="ManholePreset"/> class.
        /// </summary>
        static ManholePreset()
        {
            // All presets share one folder under the application config path, fixed once per
            // process when the class is first used.
            folderpath = Path.Combine(TORLATIX.WinCan.Common.Application.Environment.ConfigPath, UC._cpCfOgR1yBUqopjd7);
        }
    }
}
