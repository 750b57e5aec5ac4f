/*
 * Builds validation rules for the current section inspection from the section template columns and
 * the loaded inspection catalog. Each rule is appended to codecriteria.xml, two folders above the
 * working directory, as its own rule element followed by a line break. CreateRulesFromCatalog
 * sorts catalog op-code parameters into mandatory and range groups. It then passes a running rule
 * ID first through CreateRulesFromCatalog_Template for each template column and then through the
 * observation helpers for each group. A final pass rewrites the file without lines starting with
 * REMOVE, so it must run after every writer.
 */
using System.Linq;
#region *** USING ***
using System;
using System.IO;
using System.Collections.Generic;
using System.Data.Entity;

using C = TORLATIX.WinCan.Constants;
using TORLATIX.Tech;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Capture;
using TORLATIX.WinCan.Controls;
using TORLATIX.WinCan.Data;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Master;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.WinCan.Standards;
using TORLATIX.WinCan.WebIntegration;

using System.Xml;
using TORLATIX.WinCan.DataExchange.V1;

using TORLATIX.Data;

#endregion
namespace TORLATIX.App.WinCan.VX
{
	public partial class SectionForm : FormBase
	{
        /// <summary>
        /// Writes every rule in a fixed order: template columns from ID 101 upward, then catalog
        /// mandatory groups, then catalog range groups from ID 201 upward, then strips REMOVE lines
        /// from the output file.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CreateRulesFromCatalog()
        {
            // The current inspection must carry a catalog reference, because .Value throws on an
            // empty nullable, and that catalog must already be in LoadedCatalogs, or the indexer
            // throws.
            var catalog = CatalogHelper.LoadedCatalogs[((SECINSP)CurrentInspection).INS_Catalog_REF.Value];

            var opcodes = catalog.OpCodes.Where(x => x.Level >= 4);

            var profile = catalog.Catalog.StartProfile();
            var groups = profile.Columns().Where(x => x.Key == "CutIn").GroupBy(x => x.TheGroup.Name).Select(x => x.Key).ToList();

            Dictionary<OpCodeParamRange, List<CatalogHelper.OpCode>> mandatoryFieldRanges = new Dictionary<OpCodeParamRange, List<CatalogHelper.OpCode>>();
            Dictionary<OpCodeParamRange, List<CatalogHelper.OpCode>> paramRanges = new Dictionary<OpCodeParamRange, List<CatalogHelper.OpCode>>();

            OpCodeParamRange work;

            // Walks every op code, not only the level-filtered ones, and groups op codes under the
            // range key of each qualifying parameter, so op codes whose parameters share a key
            // become one rule.
            foreach (var opc in catalog.OpCodes)
            {
                foreach (var par in opc.Parameters)
                {

                    // Both bounds must be positive; a parameter whose RangeFrom or RangeTo is zero
                    // or negative gets no range rule.
                    if (par.RangeFrom > 0 && par.RangeTo > 0)
                    {
                        work = OpCodeParamRange.GetOrCreate(par);
                        // The first op code seen for a key creates its list, and later ones with
                        // an equal key are appended to it.
                        if (!paramRanges.ContainsKey(work))
                        {
                            paramRanges.Add(work, new List<CatalogHelper.OpCode>());
                        }
                        paramRanges[work].Add(opc);
                    }

                    // A parameter can be both mandatory and ranged, so the same key may appear in
                    // both dictionaries and yield two rules.
                    if (par.Mandatory)
                    {
                        work = OpCodeParamRange.GetOrCreate(par);
                        if (!mandatoryFieldRanges.ContainsKey(work))
                        {
                            mandatoryFieldRanges.Add(work, new List<CatalogHelper.OpCode>());
                        }
                        mandatoryFieldRanges[work].Add(opc);
                    }
                }
            }

            // Template rules take IDs 101, 102 and so on, because the helper increments before
            // writing and returns the last ID used.
            int ruleId = 100;

            var templateCols = TORLATIX.WinCan.UserCache.All[m_WCProject.UserDatabase].GetTemplateUSRCOL(m_WCProject.CurrentTemplateSection.TPL_PK);
            // Columns without a catalog reference come before catalog-bound ones, each group
            // sorted by COL_Group_No, which fixes the ID each rule receives.
            var albionTemplateCols = templateCols.Where(r => r.COL_Catalog_REF == null).OrderBy(r => r.COL_Group_No).ToList();
            var catalogTemplateCols = templateCols.Where(r => r.COL_Catalog_REF != null).OrderBy(r => r.COL_Group_No).ToList();

            var orderedTemplateColumns = new List<USRCOL>();
            orderedTemplateColumns.AddRange(albionTemplateCols);
            orderedTemplateColumns.AddRange(catalogTemplateCols);

            foreach (var templateCol in orderedTemplateColumns)
            {
                ruleId = CreateRulesFromCatalog_Template(templateCol, ruleId);
            }

            // Catalog rules restart at a fixed base, so with two mandatory groups and one range
            // group they get IDs 201, 202 and 203.
            ruleId = 200;

            foreach (var mf in mandatoryFieldRanges)
            {
                ruleId++;
                // The last argument lists the group's op-code codes joined by commas, for example
                // "BAB,BAC".
                CreateRulesFromCatalog_ObservationMandatoryFields(ruleId, mf.Key.TheParam.Column_ID, mf.Value, string.Join(",", mf.Value.Select(x => x.Code)));
            }

            foreach (var pr in paramRanges)
            {
                ruleId++;
                CreateRulesFromCatalog_Ranges(ruleId, pr.Key.TheParam.Column_ID, pr.Key.TheParam, pr.Value);
            }


            // The rules file is renamed to a temporary name and copied back line by line;
            // File.Move requires that codecriteriaIN.xml does not already exist.
            File.Move("..\\..\\codecriteria.xml", "..\\..\\codecriteriaIN.xml");
            StreamReader readFile = new StreamReader("..\\..\\codecriteriaIN.xml");
            StreamWriter writeFile = new StreamWriter("..\\..\\codecriteria.xml");
            while (!readFile.EndOfStream)
            {
                string line = readFile.ReadLine();
                // The prefix check is case-sensitive, and matching lines are dropped from the
                // rewritten file.
                if (!line.StartsWith("REMOVE"))
                {
                    writeFile.WriteLine(line);
                }
            }
            // Both streams are closed before the temporary file is deleted; otherwise the delete
            // would hit a file still open for reading.
            readFile.Close(); readFile.Dispose(); readFile = null;
            writeFile.Close(); writeFile.Dispose(); writeFile = null;
            File.Delete("..\\..\\codecriteriaIN.xml");

        }

        /// <summary>
        /// Appends at most one rule for a template column and returns the rule ID, incremented only
        /// when a rule was written. Mandatory columns get a MANDATORY check plus a value-list or
        /// range check. Optional columns with a value list get MANDATORY plus INLIST, and other
        /// optional columns with both range bounds get a RANGE check alone.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int CreateRulesFromCatalog_Template(USRCOL tplCol, int ruleId)
        {
            List<string> values = new List<string>();

            // Only data sources whose name contains "Text" are read as value lists; their items
            // become the allowed values for INLIST.
            if (tplCol.COL_DataSource != null && tplCol.COL_DataSource.Contains("Text"))
            {
                var list = TORLATIX.WinCan.UserCache.All[m_WCProject.UserDatabase].GetValueListItem(tplCol.COL_DataSource);

                foreach (var item in list.ValueListItems)
                {
                    // Uses the item's data value and falls back to its display text when that is
                    // null, so items with only a caption still count as allowed values.
                    values.Add((item.DataValue is null? item.DisplayText : item.DataValue).ToString());
                }
            }

            // COL_Mandatory is nullable, and null is treated as not mandatory.
            if (tplCol.COL_Mandatory == true)
            {
                ruleId++;

                XmlDocument xml = new XmlDocument();
                XmlElement element = xml.CreateElement("rule");

                element.SetAttribute("ID", ruleId.ToString());
                element.SetAttribute("name", "Pflichteingabe: " + tplCol.COL_Caption + " (" + tplCol.COL_Bound_Column + ")");

                XmlElement query = xml.CreateElement("query");
                query.SetAttribute("ID", tplCol.COL_Bound_Column);
                query.SetAttribute("type", "MANDATORY");
                element.AppendChild(query);

                // A value list takes precedence over a range, so a mandatory column with both gets
                // an INLIST check and no RANGE check.
                if (values.Count > 0)
                {
                    query = xml.CreateElement("query");
                    query.SetAttribute("ID", tplCol.COL_Bound_Column);
                    query.SetAttribute("type", "INLIST");
                    query.SetAttribute("value", string.Join(",", values));
                    element.AppendChild(query);
                }
                else
                {
                    if (tplCol.COL_RangeFrom != null && tplCol.COL_RangeTo != null)
                    {
                        query = xml.CreateElement("query");
                        query.SetAttribute("ID", tplCol.COL_Bound_Column);
                        query.SetAttribute("type", "RANGE");
                        query.SetAttribute("from", tplCol.COL_RangeFrom.ToString());
                        query.SetAttribute("to", tplCol.COL_RangeTo.ToString());
                        // A step is written only when it is set and positive; zero or null leaves
                        // the range without a step attribute.
                        if (tplCol.COL_Steps != null && tplCol.COL_Steps > 0)
                        {
                            query.SetAttribute("step", tplCol.COL_Steps.ToString());
                        }

                        element.AppendChild(query);
                    }
                }

                XmlElement remarks = xml.CreateElement("remarks");
                remarks.SetAttribute("language", "DE");
                remarks.InnerText = "Falsche oder fehlende Eingabe im Feld '" + tplCol.COL_Caption + "'.";
                element.AppendChild(remarks);

                xml.AppendChild(element);

                // Opens the file in append mode for each rule, so rules accumulate across calls,
                // and each saved document is followed by a line break.
                StreamWriter sw = new StreamWriter("..\\..\\codecriteria.xml", true);
                xml.Save(sw);
                sw.WriteLine();
                sw.Close(); sw.Dispose(); sw = null;
            }
            else if (values.Count > 0)
            {
                // Reached only for optional columns with a value list; the value check makes the
                // field count as required.
                ruleId++;

                XmlDocument xml = new XmlDocument();
                XmlElement element = xml.CreateElement("rule");

                element.SetAttribute("ID", ruleId.ToString());
                element.SetAttribute("name", "Required input: " + tplCol.COL_Caption + " (" + tplCol.COL_Bound_Column + ")");

                XmlElement query = xml.CreateElement("query");
                query.SetAttribute("ID", tplCol.COL_Bound_Column);
                query.SetAttribute("type", "MANDATORY");
                element.AppendChild(query);

                if (values.Count > 0)
                {
                    query = xml.CreateElement("query");
                    query.SetAttribute("ID", tplCol.COL_Bound_Column);
                    query.SetAttribute("type", "INLIST");
                    query.SetAttribute("value", string.Join(",", values));
                    element.AppendChild(query);
                }

                XmlElement remarks = xml.CreateElement("remarks");
                remarks.SetAttribute("language", "DE");
                remarks.InnerText = "Wrong input or missing value on field '" + tplCol.COL_Caption + "'.";
                element.AppendChild(remarks);

                xml.AppendChild(element);

                StreamWriter sw = new StreamWriter("..\\..\\codecriteria.xml", true);
                xml.Save(sw);
                sw.WriteLine();
                sw.Close(); sw.Dispose(); sw = null;

            }
            else
            {
                // With neither a value list nor both range bounds, an optional column produces no
                // rule and the ID is returned unchanged.
                if (tplCol.COL_RangeFrom != null && tplCol.COL_RangeTo != null)
                {
                    ruleId++;

                    XmlDocument xml = new XmlDocument();
                    XmlElement element = xml.CreateElement("rule");

                    element.SetAttribute("ID", ruleId.ToString());
                    element.SetAttribute("name", "Required input: " + tplCol.COL_Caption + " (" + tplCol.COL_Bound_Column + ")");

                    XmlElement query = xml.CreateElement("query");
                    query.SetAttribute("ID", tplCol.COL_Bound_Column);
                    query.SetAttribute("type", "RANGE");
                    query.SetAttribute("from", tplCol.COL_RangeFrom.ToString());
                    query.SetAttribute("to", tplCol.COL_RangeTo.ToString());
                    if (tplCol.COL_Steps != null && tplCol.COL_Steps > 0)
                    {
                        query.SetAttribute("step", tplCol.COL_Steps.ToString());
                    }

                    element.AppendChild(query);

                    XmlElement remarks = xml.CreateElement("remarks");
                    remarks.SetAttribute("language", "DE");
                    remarks.InnerText = "Wrong input or missing value on field '" + tplCol.COL_Caption + "'.";
                    element.AppendChild(remarks);

                    xml.AppendChild(element);

                    StreamWriter sw = new StreamWriter("..\\..\\codecriteria.xml", true);
                    xml.Save(sw);
                    sw.WriteLine();
                    sw.Close(); sw.Dispose(); sw = null;
                }
            }

            // The caller passes this value into the next call, so IDs stay consecutive across
            // template columns.
            return ruleId;
        }

    }
}
