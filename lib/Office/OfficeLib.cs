/*
 * Moves DataTables to and from Excel's XML spreadsheet format with LINQ to XML, without Excel
 * itself. On export, TablesOf gathers the tables from the source object. WriteWorkbook then turns
 * each table into a worksheet whose first row holds the column names and whose cells are all text
 * formatted by Text. On import, one worksheet is read back: its first row gives the column names
 * and every later row becomes string values, so any types written on export come back as strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Xml.Linq;

namespace TORLATIX.Office
{
    /// <summary>Excel export and import: each table is a worksheet of an Excel XML workbook (SpreadsheetML), the first row holds the column names.</summary>
    public class OfficeLib
    {
        /// <summary>
        /// All workbook elements and attributes use this namespace. WriteWorkbook declares it with
        /// the ss prefix, and import matches elements only in this namespace.
        /// </summary>
        private static readonly XNamespace SS = "urn:schemas-microsoft-com:office:spreadsheet";

        /// <summary>Writes the tables of a DataSet, a DataTable, or an object with a Tables property; false on failure.</summary>
        public bool ExportToExcel(object source, string targetFilePath)
        {
            // Any failure, from reading the source to writing the file, is turned into false
            // rather than thrown.
            try
            {
                var tables = TablesOf(source).ToList();
                // With no tables, no file is written.
                if (tables.Count == 0) return false;
                WriteWorkbook(tables, targetFilePath);
                return true;
            }
            catch (Exception) { return false; }
        }

        /// <summary>The named worksheet as a table of strings; an empty table when the file has no such sheet.</summary>
        public DataTable ImportFromExcel(string sourceFilePath, string sheetName)
        {
            var table = new DataTable(sheetName);
            var doc = XDocument.Load(sourceFilePath);
            // Takes the first worksheet whose name matches, ignoring case; errors from Load
            // propagate because nothing here catches them.
            var sheet = doc.Root.Elements(SS + "Worksheet").FirstOrDefault(e => string.Equals((string)e.Attribute(SS + "Name"), sheetName, StringComparison.OrdinalIgnoreCase));
            if (sheet == null) return table;
            bool header = true;
            // Descendants finds rows anywhere under the worksheet, in document order; a sheet
            // without rows yields a table without columns.
            foreach (var row in sheet.Descendants(SS + "Row"))
            {
                var values = new List<string>();
                foreach (var c in row.Elements(SS + "Cell"))
                {
                    // The Index attribute is the 1-based column of a cell that follows skipped
                    // cells. Padding with empty strings keeps later values in their columns: a
                    // cell "A" followed by one with Index 4 gives "A", "", "", then that cell's
                    // value.
                    var idx = (int?)c.Attribute(SS + "Index");
                    while (idx.HasValue && values.Count < idx.Value - 1) values.Add("");
                    values.Add(c.Element(SS + "Data")?.Value ?? "");
                }
                if (header)
                {
                    // A header that repeats a column name makes Columns.Add throw.
                    foreach (var v in values) table.Columns.Add(v, typeof(string));
                    header = false;
                    continue;
                }
                var dr = table.NewRow();
                // Cells beyond the header's width are dropped, and columns without a cell stay
                // DBNull.
                for (int i = 0; i < values.Count && i < table.Columns.Count; i++) dr[i] = values[i];
                table.Rows.Add(dr);
            }
            return table;
        }

        private static IEnumerable<DataTable> TablesOf(object source)
        {
            // Accepts a single table, a DataSet's tables, or any object with a public enumerable
            // Tables property, keeping only its DataTable items; null gives no tables.
            if (source is DataTable) return new[] { (DataTable)source };
            if (source is DataSet) return ((DataSet)source).Tables.Cast<DataTable>();
            var tables = source?.GetType().GetProperty("Tables")?.GetValue(source, null) as IEnumerable;
            return tables == null ? Enumerable.Empty<DataTable>() : tables.OfType<DataTable>();
        }



        private static string Text(object v)
        {
            // Null and DBNull become empty cells. Dates and numbers use the invariant culture so
            // the file reads the same on every machine, e.g. 3.5 stays "3.5" rather than "3,5".
            if (v == null || v == DBNull.Value) return "";
            if (v is DateTime) return ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            return v is IFormattable ? ((IFormattable)v).ToString(null, CultureInfo.InvariantCulture) : v.ToString();
        }

        private static void WriteWorkbook(List<DataTable> tables, string path)
        {
            var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            var root = new XElement(SS + "Workbook", new XAttribute(XNamespace.Xmlns + "ss", SS.NamespaceName));
            for (int i = 0; i < tables.Count; i++)
            {
                var t = tables[i];
                // Characters Excel forbids in sheet names are removed and the rest is cut to its
                // 31-character limit; an unnamed table becomes Sheet plus its 1-based position. A
                // name already taken, ignoring case, is cut to 28 characters and given "_" and the
                // table's index, so a second table "Data" at index 1 becomes "Data_1".
                var name = new string((string.IsNullOrEmpty(t.TableName) ? "Sheet" + (i + 1) : t.TableName).Where(c => "[]:*?/\\".IndexOf(c) < 0).Take(31).ToArray());
                while (!names.Add(name)) name = name.Substring(0, Math.Min(name.Length, 28)) + "_" + i;
                var rows = new List<IEnumerable<string>> { t.Columns.Cast<DataColumn>().Select(c => c.ColumnName) };
                // Deleted rows are skipped because reading ItemArray of a deleted row throws.
                rows.AddRange(t.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted).Select(r => r.ItemArray.Select(Text)));
                root.Add(new XElement(SS + "Worksheet", new XAttribute(SS + "Name", name),
                    new XElement(SS + "Table", rows.Select(r => new XElement(SS + "Row",
                        r.Select(v => new XElement(SS + "Cell", new XElement(SS + "Data", new XAttribute(SS + "Type", "String"), v))))))));
            }
            // The mso-application instruction marks the XML as an Excel workbook so it opens in
            // Excel; Save overwrites an existing file.
            new XDocument(new XProcessingInstruction("mso-application", "progid=\"Excel.Sheet\""), root).Save(path);
        }
    }
}
