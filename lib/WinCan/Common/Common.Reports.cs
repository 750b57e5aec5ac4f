using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using TORLATIX.Core;

namespace TORLATIX.WinCan
{
    public static partial class Common
    {
        /// <summary>The name under which media of that kind are kept (OMM type text).</summary>
        public static string GetOMMTypeDescription(ALLOWEDOMMTYPE type)
        {
            switch (type)
            {
                case ALLOWEDOMMTYPE.Fotofile: return "FOTO";
                case ALLOWEDOMMTYPE.FilmOMM: return "FILM";
                default: return "PROGRAM";
            }
        }

        /// <summary>
        /// Notes in the report folder of a project which catalog and template pairs (sections, nodes,
        /// laterals) the project's reports use, with the project's country and language
        /// (ReportTemplates.xml; pairs already listed are kept once).
        /// </summary>
        public static void PrepareReportTemplates(string reportPath, string country, string language,
            Guid? sectionCatalog, Guid? sectionTemplate, Guid? nodeCatalog, Guid? nodeTemplate, Guid? lateralCatalog, Guid? lateralTemplate)
        {
            if (string.IsNullOrEmpty(reportPath)) return;
            Directory.CreateDirectory(reportPath);
            string file = Path.Combine(reportPath, "ReportTemplates.xml");
            XElement root = File.Exists(file) ? XElement.Load(file) : new XElement("ReportTemplates");
            root.SetAttributeValue("Country", country ?? "");
            root.SetAttributeValue("Language", language ?? "");
            Add(root, "SECTION", sectionCatalog, sectionTemplate);
            Add(root, "NODE", nodeCatalog, nodeTemplate);
            Add(root, "LATERAL", lateralCatalog, lateralTemplate);
            root.Save(file);
        }

        private static void Add(XElement root, string obj, Guid? catalog, Guid? template)
        {
            if (catalog == null && template == null) return;
            string c = catalog?.ToString("D") ?? "", t = template?.ToString("D") ?? "";
            if (root.Elements("Template").Any(e => (string)e.Attribute("Object") == obj && (string)e.Attribute("Catalog") == c && (string)e.Attribute("Template") == t)) return;
            root.Add(new XElement("Template", new XAttribute("Object", obj), new XAttribute("Catalog", c), new XAttribute("Template", t)));
        }

        /// <summary>Records that this workstation runs the program (name and mode) in the common settings.</summary>
        public static void RegisterProgram(string name, int mode)
        {
            Application.Configuration?.SetCommon("REGISTERED_PROGRAM", ConfigControl.DontForceSave, name, mode, Application.WorkstationID.ToString("D"));
        }

        /// <summary>Default texts of new records.</summary>
        public static class Translation_DefaultValues
        {
            public static string DefJOBJobName_Txt => TORLATIX.Core.Translation.Txt("TORLATIX.WinCan.Common", "DefJOBJobName", "Job", new object[0]);
            public static string DefJOBJobCode_Txt => TORLATIX.Core.Translation.Txt("TORLATIX.WinCan.Common", "DefJOBJobCode", "001", new object[0]);
        }
    }
}
