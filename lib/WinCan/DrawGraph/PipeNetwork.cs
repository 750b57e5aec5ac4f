/*
 * Builds an in-memory graph of the project's manholes and pipes from database entities. Node
 * objects stand for manholes, Section objects for pipes, and each manhole entry becomes a
 * Connection tying its node to the section it refers to. Loading works all at once or one entity
 * at a time in either order. Adding a section re-links every existing connection to it. Adding a
 * manhole resolves its connections against the sections already loaded and re-points sections to
 * its node object. Both dictionaries are keyed by entity primary key.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects.DataClasses;
using System.Linq;
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.DrawGraph
{
    internal static class DrawValue
    {
        public static float ToFloat(object value, float def = 0f)
        {
            // Missing, DBNull or unconvertible values all give the default instead of throwing.
            if (value == null || value is DBNull) return def;
            try { return Convert.ToSingle(value); } catch { return def; }
        }

        /// <summary>Sizes above 10 are taken as millimetres and given in metres.</summary>
        public static float ToMetres(object value, float def)
        {
            float v = ToFloat(value, def);
            // 800 becomes 0.8 while 1.2 stays 1.2; exactly 10 is kept as 10.
            return v > 10f ? v / 1000f : v;
        }
    }

    /// <summary>An in- or outlet of a manhole: a node entry and the section it leads to.</summary>
    public class Connection
    {
        /// <summary>Clock position 1..12 around the manhole; negative when unknown.</summary>
        public int ClockPosition { get; set; } = -1;
        /// <summary>Height of the opening above the manhole bottom, in metres.</summary>
        public double Position { get; set; }
        /// <summary>True for an outlet (flow leaves the node), false for an inlet.</summary>
        public bool FlowFromNode { get; set; }
        public Section Section { get; set; }
        public Node Node { get; set; }
        public NODENTRY Entry { get; set; }
    }

    /// <summary>A manhole (or, for laterals, a section end) in the pipe network.</summary>
    public class Node
    {
        public const string TYPE_NODE = "NODE";
        public const string TYPE_SECTION = "SECTION";

        public Guid Key { get; set; }
        public string Name { get; set; }
        public string Type { get; set; } = TYPE_NODE;
        /// <summary>Diameter in metres.</summary>
        public float Width { get; set; } = 1.0f;
        /// <summary>Depth in metres.</summary>
        public float Height { get; set; }
        public NODE Data { get; set; }
        public List<Connection> InLets { get; } = new List<Connection>();
        public List<Connection> OutLets { get; } = new List<Connection>();

        /// <summary>
        /// Inlets come before outlets. The sequence is built anew on each enumeration, so it
        /// reflects later changes to either list.
        /// </summary>
        public IEnumerable<Connection> Connections { get { return InLets.Concat(OutLets); } }
    }

    /// <summary>A pipe between two nodes.</summary>
    public class Section
    {
        /// <summary>A pipe piece between two joints.</summary>
        public class Segment
        {
            public float Length { get; set; }
        }

        public Guid Key { get; set; }
        public string Name { get; set; }
        public float Length { get; set; }
        /// <summary>Width (first profile size); millimetres until a caller scales it.</summary>
        public float Width { get; set; }
        public float Height { get; set; }
        public Node FromNode { get; set; }
        public Node ToNode { get; set; }
        /// <summary>Direction of drawing: true when the from-node is the start, null when unknown.</summary>
        public bool? FromNodeIsStart { get; set; }
        /// <summary>For a lateral: the section it branches off.</summary>
        public Guid? SectionRefForLateral { get; set; }
        public SECTION Data { get; set; }
        public List<Segment> Segments { get; } = new List<Segment>();
    }

    /// <summary>The nodes and sections of a project, linked by their in- and outlets.</summary>
    public class PipeNetwork
    {
        public Dictionary<Guid, Node> AllNodes { get; } = new Dictionary<Guid, Node>();
        public Dictionary<Guid, Section> AllSections { get; } = new Dictionary<Guid, Section>();

        /// <summary>Clears the network and loads every node and section of the current project.</summary>
        public void InitializePipeNetwork()
        {
            AllNodes.Clear();
            AllSections.Clear();
            var db = TORLATIX.WinCan.Common.Application.Environment.UserDatabase;
            if (db == null) return;
            var entity = db.Entity;
            // Nodes load before sections, so their connections start without a section and receive
            // it when Link runs for each section.
            foreach (NODE n in entity.NODE.ToList())
                AddSingleManhole(n);
            foreach (SECTION s in entity.SECTION.ToList())
                AddSingleSection(s, null);
        }

        public void AddSingleSection(EntityObject theObject)
        {
            // Entities of any other type are ignored.
            if (theObject is SECTION) AddSingleSection((SECTION)theObject, null);
            else if (theObject is NODE) AddSingleManhole((NODE)theObject);
        }

        public Section AddSingleSection(SECTION section, bool? fromNodeIsStart)
        {
            if (section == null) return null;
            var s = new Section
            {
                Key = section.OBJ_PK,
                Name = section.OBJ_Key,
                Length = DrawValue.ToFloat(section.OBJ_Length),
                Width = DrawValue.ToFloat(section.OBJ_Size1),
                Height = DrawValue.ToFloat(section.OBJ_Size2),
                FromNodeIsStart = fromNodeIsStart,
                SectionRefForLateral = section.OBJ_Section_REF,
                Data = section,
            };
            // With no positive second size, the height equals the width.
            if (s.Height <= 0) s.Height = s.Width;

            // A section with positive length ends up with one segment spanning its whole length;
            // zero or negative length leaves none.
            float pipeLength = 0f;
            if (pipeLength > 0 && s.Length > 0)
            {
                for (float done = 0; done < s.Length; done += pipeLength)
                    s.Segments.Add(new Section.Segment { Length = Math.Min(pipeLength, s.Length - done) });
            }
            else if (s.Length > 0)
                s.Segments.Add(new Section.Segment { Length = s.Length });

            Guid? from = section.OBJ_FromNode_REF;
            Guid? to = section.OBJ_ToNode_REF;
            // Only the start end falls back to the lateral reference, so a lateral without a
            // from-node starts at its main section.
            s.FromNode = GetOrCreateNode(from, s.SectionRefForLateral);
            s.ToNode = GetOrCreateNode(to, null);
            // A section whose key is already present replaces the earlier one.
            AllSections[s.Key] = s;
            Link(s);
            return s;
        }

        public Node AddSingleManhole(NODE node)
        {
            if (node == null) return null;
            Node n;
            // An existing Node, possibly a placeholder from GetOrCreateNode, is reused and filled
            // in, so sections already pointing at it stay linked.
            if (!AllNodes.TryGetValue(node.OBJ_PK, out n))
            {
                n = new Node { Key = node.OBJ_PK };
                AllNodes[n.Key] = n;
            }
            n.Name = node.OBJ_Key;
            n.Type = Node.TYPE_NODE;
            n.Data = node;
            n.Width = DrawValue.ToMetres(node.OBJ_Size1, 1.0f);
            n.Height = DrawValue.ToFloat(node.OBJ_DepthToInvert);
            // Connections are rebuilt on every call, so reloading a manhole never duplicates them.
            n.InLets.Clear();
            n.OutLets.Clear();

            IEnumerable<NODENTRY> entries = Enumerable.Empty<NODENTRY>();
            try
            {
                // If the entries cannot be loaded, the manhole is kept with no connections.
                if (!node.NODENTRY.IsLoaded && node.EntityKey != null) node.NODENTRY.Load();
                entries = node.NODENTRY.ToList();
            }
            catch (InvalidOperationException) { }

            foreach (NODENTRY e in entries)
            {
                // Entries carrying any deletion mark are left out.
                if (e.NOE_Deleted != null) continue;
                // The clock position passes through float and is truncated, so 3.7 gives 3 and a
                // missing one gives -1. A missing drop gives position 0.
                var c = new Connection
                {
                    Node = n,
                    Entry = e,
                    ClockPosition = (int)DrawValue.ToFloat(e.NOE_ClockPosition, -1),
                    Position = DrawValue.ToFloat(e.NOE_Drop),
                    FlowFromNode = IsOutlet(e.NOE_Type),
                };
                Guid? sectionRef = e.NOE_Section_REF;
                Section s;
                // Only sections already loaded are linked here; sections added later get linked by
                // Link.
                if (sectionRef.HasValue && AllSections.TryGetValue(sectionRef.Value, out s)) c.Section = s;
                (c.FlowFromNode ? n.OutLets : n.InLets).Add(c);
            }
            foreach (var s in AllSections.Values)
            {
                // Sections holding another object with this key are pointed at this one.
                if (s.FromNode != null && s.FromNode.Key == n.Key) s.FromNode = n;
                if (s.ToNode != null && s.ToNode.Key == n.Key) s.ToNode = n;
            }
            return n;
        }

        /// <summary>Outlet types: "ABL" (Ablauf), "OUT", "O".</summary>
        private static bool IsOutlet(object type)
        {
            string t = Convert.ToString(type).Trim().ToUpperInvariant();
            if (t.Length == 0) return false;
            // Case and surrounding spaces are ignored; an empty or unlisted type counts as an
            // inlet.
            return t.StartsWith("ABL") || t.StartsWith("OUT") || t == "O" || t == "A" || t == "2";
        }

        private Node GetOrCreateNode(Guid? key, Guid? sectionRef)
        {
            Node n;
            if (key.HasValue)
            {
                if (!AllNodes.TryGetValue(key.Value, out n))
                {
                    n = new Node { Key = key.Value };
                    AllNodes[n.Key] = n;
                }
                return n;
            }
            if (sectionRef.HasValue)
            {
                Section main;
                AllSections.TryGetValue(sectionRef.Value, out main);
                // The section-type node is named after the main section only if that section is
                // already loaded. It is not stored in AllNodes, so every call returns a new
                // object.
                return new Node { Key = sectionRef.Value, Type = Node.TYPE_SECTION, Name = main != null ? main.Name : null };
            }
            // With neither key, that end stays null.
            return null;
        }

        private void Link(Section s)
        {
            // Walks every connection of every node, so each added section costs time in proportion
            // to all connections.
            foreach (var n in AllNodes.Values)
                foreach (var c in n.Connections)
                {
                    Guid? sectionRef = c.Entry == null ? null : c.Entry.NOE_Section_REF;
                    if (sectionRef.HasValue && sectionRef.Value == s.Key) c.Section = s;
                }
        }
    }
}
