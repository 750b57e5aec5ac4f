using System;
using System.IO;
using System.Linq;
using Infragistics.Win.UltraWinToolbars;
using TORLATIX.App.WinCan.VX;
using TORLATIX.WinCan.Data.EF;
using Xunit;
using WApp = TORLATIX.WinCan.Common.Application;

namespace Tests.Dialogs
{
    /// <summary>The peer programs the main window starts (their stand-in, built beside the program) and what goes
    /// over the pipes to them and back.</summary>
    public class PeerProgramTests
    {
        /// <summary>The main window shown (its editors are MDI children), its load and login already behind it.</summary>
        static MainForm Main()
        {
            var form = MainFormJobsTests.NewMainForm();
            WApp.Environment.SetProgramRoot(Path.GetDirectoryName(typeof(MainForm).Assembly.Location));
            string reports = Path.Combine(WApp.Environment.DataRoot, "Data", "WCReport");
            if (Directory.Exists(reports)) foreach (var f in Directory.GetFiles(reports, "WinCanMap0-*.txt")) File.Delete(f);
            if (!form.Visible)
            {
                foreach (var h in new[] { "MainForm_Load", "MainForm_Shown" })
                    typeof(System.Windows.Forms.Form).GetEvent(h.Substring(9)).RemoveEventHandler(form, Delegate.CreateDelegate(typeof(EventHandler), form,
                        typeof(MainForm).GetMethod(h, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)));
                form.Show();
            }
            return form;
        }

        static void Click(MainForm form, string key) => Modal.Field<UltraToolbarsManager>(form, "tlbrManager").Tools[key].PerformClick();

        /// <summary>The reports the map sent back (message 2801 on the main window's pipe, one file a message), once
        /// one of them satisfies the condition.</summary>
        static string MapReport(Func<string, bool> until)
        {
            string dir = Path.Combine(WApp.Environment.DataRoot, "Data", "WCReport"), text = "";
            for (int i = 0; i < 20 && !until(text); i++)
            {
                Tests.Grids.ProjectSession.Pump(300);
                // the queue of pipe messages is worked off when the program is idle
                typeof(NamedPipeMessage).GetMethod("ApplicationIdleEventMessageHandler", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                    .Invoke(null, new object[] { null, EventArgs.Empty });
                text = Directory.Exists(dir) ? string.Join("\n", Directory.GetFiles(dir, "WinCanMap0-*.txt").Select(File.ReadAllText)) : "";
            }
            return text;
        }

        /// <summary>The section editor opened as the program opens it, listing two sections, S-1 current.</summary>
        static SectionForm Sections(MainForm form, Tests.Grids.ProjectSession session)
        {
            var ctx = session.Project.UserDatabase.Entity;
            Guid n1 = Guid.NewGuid(), n2 = Guid.NewGuid();
            ctx.NODE.AddObject(new NODE { OBJ_PK = n1, OBJ_Project_FK = session.Project.Id, OBJ_Key = "MH-1" });
            ctx.NODE.AddObject(new NODE { OBJ_PK = n2, OBJ_Project_FK = session.Project.Id, OBJ_Key = "MH-2" });
            foreach (var key in new[] { "S-1", "S-2" })
                ctx.SECTION.AddObject(new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = session.Project.Id, OBJ_Key = key, OBJ_FromNode_REF = n1, OBJ_ToNode_REF = n2 });
            ctx.SaveChanges();
            var sections = new SectionForm(session.Project) { MdiParent = form };
            session.Project.SectionForm = sections;
            sections.Show();
            DateTime end = DateTime.Now.AddSeconds(20);
            while (sections.IsLoading && DateTime.Now < end) Tests.Grids.ProjectSession.Pump(50);
            return sections;
        }

        // D6: "WinCanMap" starts the map, finds its pipe (Super.GetWinCanMapPipes) and sends it the project network (1301).
        // D9: a section picked in the editor's grid is selected on the map.
        [Fact]
        public void MapStartsGetsTheNetworkAndFollowsThePickedSection()
        {
            var form = Main();
            using (var session = new Tests.Grids.ProjectSession(true))
            {
                var sections = Sections(form, session);
                Click(form, "WinCanMap");
                Assert.Equal(new[] { "WinCanMap0" }, Super.GetWinCanMapPipes().Cast<string>().ToArray());
                Assert.Contains("<UpdateDataSet>", MapReport(t => t.Contains("<UpdateDataSet>")));

                var s2 = session.Project.UserDatabase.Entity.SECTION.First(s => s.OBJ_Key == "S-2");
                Tests.Grids.ProjectSession.Grid(sections, "GridSections").SetCurrentRecord(s2.OBJ_PK);
                Assert.Contains("TEXT=Section=S-2", MapReport(t => t.Contains("TEXT=Section=S-2")));
            }
        }
        // D8: a query file naming a theme file starts the map if needed and sends it the file's themes.
        [Fact]
        public void ThemedMapGetsTheThemes()
        {
            var form = Main();
            using (var session = new Tests.Grids.ProjectSession(true))
            {
                File.WriteAllText(Path.Combine(session.Folder, "theme.txt"), "head\nline2\nTheme A\nTheme B\n");
                string query = Path.Combine(session.Folder, "theme.xml");
                File.WriteAllText(query, "<queries><query><title>T</title><File>theme.txt</File><function>ProjectREHAB</function></query></queries>");
                form.RunFunction_ExecuteThemedMap(query);
                string report = MapReport(t => t.Contains("Theme B"));
                Assert.Contains("Theme A", report);
                Assert.Contains("Theme B", report);
            }
        }

        // D5: "WinCan3D" with the section editor active starts the 3D view, which links to the program's pipe.
        [Fact]
        public void Win3DStartsAndLinksToThePipe()
        {
            var form = Main();
            using (var session = new Tests.Grids.ProjectSession(true))
            {
                Sections(form, session);
                Click(form, "WinCan3D");
                var pipe = (TORLATIX.AsyncPipes.NamedPipeStreamServer)typeof(WinCan3DInteraction)
                    .GetField("m_pipe", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
                for (int i = 0; i < 50 && !pipe.IsConnected; i++) System.Threading.Thread.Sleep(100);
                Assert.True(pipe.IsConnected);
            }
        }
    }
}
