using System;
using System.Globalization;

namespace TORLATIX.WinCan.MQData
{
    /// <summary>Base of the objects exchanged with the viewer programs; m_xmltag names the element (and the 3D layer).</summary>
    public class WCEntity
    {
        public string m_xmltag;

        /// <summary>Reads a number written with '.' or ','; NaN when there is none.</summary>
        public static double StringToDoubleInvariant(string text)
        {
            double d;
            if (string.IsNullOrWhiteSpace(text)) return double.NaN;
            return double.TryParse(text.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : double.NaN;
        }
    }
}
