using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace TORLATIX.WinCan.DataExchange.DbToXml.GeoDb
{
    /// <summary>
    /// Tells how a geodatabase export is configured: a config file "&lt;geodatabase&gt;.xml" beside it whose
    /// &lt;FeatureClass Name=".."/&gt; entries name the classes (ExtendedConfig), or none (SimpleConfig: the class comes from the template).
    /// </summary>
    public class GeodatabaseLoaderFactory
    {
        public enum ConfigFileType { None, SimpleConfig, ExtendedConfig }

        public GeodatabaseLoaderFactory(object settings) { Settings = settings; }

        public object Settings { get; }

        public static string ConfigFileOf(string geodatabase) => geodatabase.TrimEnd('/', '\\') + ".xml";

        public ConfigFileType GetConfigType(string geodatabase)
        {
            if (string.IsNullOrWhiteSpace(geodatabase)) return ConfigFileType.None;
            return File.Exists(ConfigFileOf(geodatabase)) ? ConfigFileType.ExtendedConfig : ConfigFileType.SimpleConfig;
        }

        public IEnumerable<string> GetFeatureClasses(string geodatabase)
        {
            if (GetConfigType(geodatabase) != ConfigFileType.ExtendedConfig) return Enumerable.Empty<string>();
            try
            {
                return XElement.Load(ConfigFileOf(geodatabase)).Descendants("FeatureClass").Select(e => (string)e.Attribute("Name")).Where(n => n != null).ToList();
            }
            catch (Exception) { return Enumerable.Empty<string>(); }
        }
    }
}
