// Stands in for the report center and report designer, a reporting program of their own: plain windows that
// show the objects they were given.
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using TORLATIX.WinCan.APPS;

namespace TORLATIX.WinCan.Reporting.UI
{
    public class ReportCenter : Form
    {
        /// <param name="docItems">XML with the ids of the objects to report on (root attribute PRJ_PK for the whole project).</param>
        /// <param name="moduleTags">XML &lt;Module Name="SEC|LAT|NOD"/&gt;.</param>
        public ReportCenter(string docItems, string moduleTags, object userCache, bool isStatistics)
        {
            DocItems = docItems; ModuleTags = moduleTags; IsStatistics = isStatistics;
            var list = new ListBox();
            foreach (var line in Describe(docItems)) list.Items.Add(line);
            ModuleForm.Build(this, isStatistics ? "Statistics" : "Report center",
                "Objects handed to the reports (" + ModuleTags + "). The report engine is a program of its own and is not installed.", list, false);
        }

        public string DocItems { get; }
        public string ModuleTags { get; }
        public bool IsStatistics { get; }

        internal static string[] Describe(string xml)
        {
            try
            {
                var root = XElement.Parse(xml);
                return new[] { root.Name.LocalName + " " + string.Join(" ", root.Attributes().Select(a => a.Name + "=" + a.Value)) }
                    .Concat(root.Descendants().Select(e => e.Name.LocalName + " " + string.Join(" ", e.Attributes().Select(a => a.Name + "=" + a.Value)))).ToArray();
            }
            catch (Exception) { return new[] { xml ?? "" }; }
        }
    }

    public class ReportDesign : Form
    {
        public ReportDesign(string dataList)
        {
            DataList = dataList;
            var list = new ListBox();
            foreach (var line in ReportCenter.Describe(dataList)) list.Items.Add(line);
            ModuleForm.Build(this, "Report designer", "Data handed to the designer. The report designer is a program of its own and is not installed.", list, false);
        }

        public string DataList { get; }
    }
}
