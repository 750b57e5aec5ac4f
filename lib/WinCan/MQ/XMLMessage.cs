/*
 * Builds an XML text step by step in a StringBuilder, and reads an ID back out of such text. A
 * start tag is left without its closing '>' so that attributes can still follow it. The next start
 * tag, end tag or EndMessage closes it. EndMessage stops further start tags, and ToString gives
 * the text built so far.
 */
using System;
using System.Globalization;
using System.Security;
using System.Text;
using System.Xml;

namespace TORLATIX.WinCan.MQ
{
    /// <summary>Builds the XML body of a queue message: nested tags, the entity id as ID, fields as attributes.</summary>
    public class XMLMessage
    {
        private readonly StringBuilder m_text;
        /// <summary>
        /// True while the last start tag still lacks its '&gt;'. WriteAttribute is allowed only
        /// while this is true.
        /// </summary>
        private bool m_tagOpen;
        private bool m_ended;

        public XMLMessage(int capacity) { m_text = new StringBuilder(capacity); }

        /// <summary>A message &lt;command&gt;&lt;tag ID="id"/&gt;&lt;/command&gt;.</summary>
        public static XMLMessage ForID(string command, string tag, Guid id)
        {
            // ForID("select", "pipe", g) gives <select><pipe ID="g"></pipe></select>. The tag is
            // written as a start and end pair, and the Guid appears in its default hyphenated
            // form.
            var m = new XMLMessage(200);
            m.WriteStartTag(command);
            m.WriteStartTag(tag, id);
            m.WriteEndTag(tag);
            m.WriteEndTag(command);
            m.EndMessage();
            return m;
        }

        /// <summary>The first ID attribute in the message, or Guid.Empty.</summary>
        public static Guid GetID(string xml)
        {
            try
            {
                using (var r = XmlReader.Create(new System.IO.StringReader(xml)))
                    while (r.Read())
                    {
                        Guid g;
                        // Streams through the elements and stops at the first one whose ID parses
                        // as a Guid. An ID that does not parse is skipped, and the search goes on.
                        var id = r.NodeType == XmlNodeType.Element ? r.GetAttribute("ID") : null;
                        if (id != null && Guid.TryParse(id, out g)) return g;
                    }
            }
            catch (XmlException) { }
            return Guid.Empty;
        }

        private void CloseOpenTag()
        {
            if (m_tagOpen) { m_text.Append('>'); m_tagOpen = false; }
        }

        public void WriteStartTag(string tag)
        {
            if (m_ended) throw new InvalidOperationException("Message already ended.");
            CloseOpenTag();
            m_text.Append('<').Append(tag);
            m_tagOpen = true;
        }

        public void WriteStartTag(string tag, object id)
        {
            WriteStartTag(tag);
            WriteAttribute("ID", id);
        }

        /// <summary>Adds an attribute to the tag just started; null values are left out.</summary>
        public void WriteAttribute(string name, object value)
        {
            if (!m_tagOpen) throw new InvalidOperationException("No open tag for attribute " + name);
            if (value == null) return;
            // Formattable values use the invariant culture, so 1.5 is written "1.5" in any locale.
            // DateTime uses the round-trip "o" format, and other formattable types use their
            // default format.
            string s = value is IFormattable f ? f.ToString(value is DateTime ? "o" : null, CultureInfo.InvariantCulture) : value.ToString();
            // Escape replaces the XML special characters, so a value holding a quote cannot end
            // the attribute early.
            m_text.Append(' ').Append(name).Append("=\"").Append(SecurityElement.Escape(s)).Append('"');
        }

        public void WriteEndTag(string tag)
        {
            CloseOpenTag();
            m_text.Append("</").Append(tag).Append('>');
        }

        public void EndMessage()
        {
            CloseOpenTag();
            m_ended = true;
        }

        public override string ToString() => m_text.ToString();
    }
}
