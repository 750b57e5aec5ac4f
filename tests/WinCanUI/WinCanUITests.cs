/*
 * Checks several WinCan pieces through their public behaviour. Numeric text box validation covers
 * range, emptiness and text that is not a number. The zero-point default covers several kinds of
 * argument. Adding a section to a `PipeNetwork` is checked to link it to shared node objects. The
 * schema generator is checked to upgrade a partial SQLite database, and `ManholeDraw` to register
 * clickable regions for inlets. Each test builds its own objects. The database test uses a unique
 * temporary file and deletes it afterwards.
 */
using System;
using System.Data.Common;
using System.IO;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.WinCan.Data;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.DrawGraph;
using TORLATIX.WinCan.Master;
using TORLATIX.WinCan.WinFormsControls;
using Xunit;

namespace Tests.WinCanUI
{
    public class WinCanUITests
    {
        [Fact]
        public void NumericTextBox_ChecksRangeAndEmptiness()
        {
            var box = new TextBoxValidateNumeric { MinValue = 0, MaxValue = 10 };
            box.Text = "";
            // The argument decides whether empty text is rejected: empty passes with false and
            // fails with true.
            Assert.True(box.IsValid(false));
            Assert.False(box.IsValid(true));
            // 11 is above `MaxValue` 10, so the box is invalid even though emptiness is not
            // required.
            box.Text = "11";
            Assert.False(box.IsValid(false));
            box.Text = "5";
            Assert.True(box.IsValid(true));
            box.Text = "abc";
            Assert.False(box.IsValid(false));
        }

        [Fact]
        public void ZeroPoint_IsBottomUnlessTop()
        {
            // Null and "B" give true. Only "T" and the integer 1 give false.
            Assert.True(ManholeDraw.ZeroPointBottom_Default(null));
            Assert.True(ManholeDraw.ZeroPointBottom_Default("B"));
            Assert.False(ManholeDraw.ZeroPointBottom_Default("T"));
            Assert.False(ManholeDraw.ZeroPointBottom_Default(1));
        }

        [Fact]
        public void PipeNetwork_LinksSectionToItsNodes()
        {
            var from = Guid.NewGuid();
            var to = Guid.NewGuid();
            var network = new PipeNetwork();
            // The length is a decimal here and is expected back as the float 12.5 on `Section`.
            var section = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "S1", OBJ_Length = 12.5m, OBJ_FromNode_REF = from, OBJ_ToNode_REF = to };
            Section s = network.AddSingleSection(section, true);
            Assert.Equal(12.5f, s.Length);
            // `Assert.Same` shows the section holds the very node instances registered in
            // `AllNodes` under the two keys.
            Assert.Same(network.AllNodes[from], s.FromNode);
            Assert.Same(network.AllNodes[to], s.ToNode);
            // The segments must split the full length, e.g. 12.5 in total, compared to three
            // decimal places.
            Assert.Equal(12.5f, s.Segments.Sum(g => g.Length), 3);
            Assert.True(network.AllSections.ContainsKey(section.OBJ_PK));
        }

        [Fact]
        public void Generator_UpdateAddsMissingTablesAndColumns()
        {
            // A GUID in the name keeps concurrent runs from sharing one database file.
            string file = Path.Combine(Path.GetTempPath(), "wui-gen-" + Guid.NewGuid().ToString("N") + ".db");
            try
            {
                var info = new ConnectionInfo(DatabaseType.SQLite) { ServerOrPath = file };
                using (var connector = new DataConnector(info))
                {
                    connector.CreateDatabase();
                    connector.Open();
                    using (DbCommand cmd = connector.Connection.CreateCommand())
                    {
                        // `SYSTPL` exists with only its key column, so the update must add columns
                        // to an existing table rather than create it.
                        cmd.CommandText = "CREATE TABLE [SYSTPL] ([TPL_PK] uniqueidentifier NOT NULL PRIMARY KEY)";
                        cmd.ExecuteNonQuery();
                    }
                    var g = new Generator();
                    string error;
                    // `LoadFromPriority` returns the priority it actually loaded, which must be
                    // the internal one requested.
                    Assert.Equal(MasterPriorityType.Internal, g.LoadFromPriority(MasterPriorityType.Internal, out error));
                    Assert.True(g.CreateUpdate(WCSchemaType.SYS, DatabaseType.SQLite, connector));
                    var tables = connector.BrowseTables();
                    Assert.Contains(tables, t => string.Equals(t, "SYSCOL", StringComparison.OrdinalIgnoreCase));
                    using (DbCommand cmd = connector.Connection.CreateCommand())
                    {
                        // This query throws if `TPL_Key` was not added; the scalar result itself
                        // is not checked.
                        cmd.CommandText = "SELECT [TPL_Key] FROM [SYSTPL]";
                        cmd.ExecuteScalar();
                    }
                    connector.Close();
                }
            }
            finally
            {
                // A failed delete is swallowed so that cleanup cannot hide the test's own outcome.
                try { File.Delete(file); } catch (IOException) { }
            }
        }
    }
}

namespace Tests.WinCanUI
{
    public class ManholeDrawTests
    {
        [Fact]
        public void DrawManhole_MarksTheInletsAsClickableRegions()
        {
            using (var bmp = new System.Drawing.Bitmap(400, 300))
            using (var g = System.Drawing.Graphics.FromImage(bmp))
            {
                // The client rectangle matches the 400×300 bitmap, which puts the drawing's centre
                // at (200,150).
                var graphics = new WCGraphicsWinForms(g) { m_clientRectangle = new System.Drawing.Rectangle(0, 0, 400, 300) };
                var node = new Node { Key = Guid.NewGuid(), Name = "N1", Width = 1f, Height = 3f };
                var section = new Section { Key = Guid.NewGuid(), Name = "S1" };
                // `ClockPosition` 3 places the inlet to the right of the circle, where the scan
                // below looks.
                node.InLets.Add(new Connection { ClockPosition = 3, Position = 0.5, Section = section });
                new ManholeDraw(graphics, true, true).DrawManhole(node, true, false);
                // top view: the inlet at 3 o'clock lies right of the circle's centre (200,150)
                int hits = 0;
                for (int x = 200; x < 400; x++)
                {
                    var region = graphics.GetHighLightRegion(x, 150);
                    if (region != null && Equals(region.Tag, section.Key)) hits++;
                }
                Assert.True(hits > 0);
                // The corner point lies outside anything drawn, so no region is found there.
                Assert.Null(graphics.GetHighLightRegion(5, 5));
            }
        }
    }
}
