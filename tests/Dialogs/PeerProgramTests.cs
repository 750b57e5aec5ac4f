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
            for (int i = 0; i < 60 && !until(text); i++)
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
            form.RunFunction_SectionEditor();
            var sections = (SectionForm)session.Project.SectionForm;
            DateTime end = DateTime.Now.AddSeconds(20);
            while (sections.IsLoading && DateTime.Now < end) Tests.Grids.ProjectSession.Pump(50);
            return sections;
        }

        // "WinCanMap" starts the map, finds its pipe (Super.GetWinCanMapPipes) and sends it the project network (1301).
        // A section picked in the editor's grid is selected on the map.
        [Fact]
        public void MapStartsGetsTheNetworkAndFollowsThePickedSection()
        {
            var form = Main();
            using (var session = new Tests.Grids.ProjectSession())
            {
                var sections = Sections(form, session);
                Click(form, "WinCanMap");
                Assert.Equal(new[] { "WinCanMap0" }, Super.GetWinCanMapPipes().Cast<string>().ToArray());
                Assert.Contains("<UpdateDataSet>", MapReport(t => t.Contains("<UpdateDataSet>")));

                var s2 = session.Project.UserDatabase.Entity.SECTION.First(s => s.OBJ_Key == "S-2");
                Tests.Grids.ProjectSession.Grid(sections, "GridSections").SetCurrentRecord(s2.OBJ_PK);
                Assert.Contains("TEXT=Section=S-2", MapReport(t => t.Contains("TEXT=Section=S-2")));

                // nodes to show on the map are named by the node key
                Super.SendMessageToMap_SelectNode(session.Project.UserDatabase.Entity.NODE.Where(n => n.OBJ_Key == "MH-1").ToList<System.Data.Objects.DataClasses.EntityObject>());
                Assert.Contains("Node.OBJ_Key = 'MH-1'", MapReport(t => t.Contains("'MH-1'")));
            }
        }
        // "ShowSelection" with the section editor active sends the map every section the editor's grid lists.
        [Fact]
        public void MapShowsTheSectionsTheEditorLists()
        {
            var form = Main();
            using (var session = new Tests.Grids.ProjectSession())
            {
                Sections(form, session);
                Click(form, "WinCanMap");
                Click(form, "ShowSelection");
                string report = MapReport(t => t.Contains("PIP_SELECT_ELEMENT_ENC"));
                foreach (var s in session.Project.UserDatabase.Entity.SECTION.ToList())
                    Assert.Contains("GUID=" + s.OBJ_PK, report);
            }
        }
        // A query file naming a theme file starts the map if needed and sends it the file's themes.
        [Fact]
        public void ThemedMapGetsTheThemes()
        {
            var form = Main();
            using (var session = new Tests.Grids.ProjectSession())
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

        // "WinCan3D" with the section editor active starts the 3D view, which links to the program's pipe.
        [Fact]
        public void Win3DStartsAndLinksToThePipe()
        {
            var form = Main();
            using (var session = new Tests.Grids.ProjectSession())
            {
                var sections = Sections(form, session);
                Click(form, "WinCan3D");
                var pipe = (TORLATIX.AsyncPipes.NamedPipeStreamServer)typeof(WinCan3DInteraction)
                    .GetField("m_pipe", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
                for (int i = 0; i < 50 && !pipe.IsConnected; i++) System.Threading.Thread.Sleep(100);
                Assert.True(pipe.IsConnected);

                // a section (without a declination) passed on to a linked 3D view is exported as well-formed XML
                var ins = PickObservation(sections, session, "SCAN", "s1.scan").SECINSP;
                var link = typeof(WinCan3DInteraction).GetField("m_cWinCan3D", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
                link.SetValue(null, new object());
                try { WinCan3DInteraction.ChangeObject(ins.SECTION); } finally { link.SetValue(null, null); }
                System.Xml.Linq.XDocument.Load(Path.Combine(session.Project.ProjectPath, "3DView", "{" + ins.INS_PK.ToString().ToUpper() + "}.xml"));
            }
        }
        /// <summary>Whether a program of this machine runs from the file (the stand-ins end with the test run).</summary>
        static bool Runs(string exe)
        {
            for (int i = 0; i < 150; i++, System.Threading.Thread.Sleep(100))
                foreach (var d in Directory.GetDirectories("/proc"))
                    try { if (File.ReadAllText(Path.Combine(d, "cmdline")).Contains(exe)) return true; } catch (Exception) { }
            return false;
        }

        // The viewer item of the explorer group starts the viewer program.
        [Fact]
        public void ExplorerItemStartsTheViewer()
        {
            var form = Main();
            var bar = Modal.Field<global::Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar>(form, "tlbrModules");
            bar.ActiveGroup = bar.Groups[TORLATIX.App.WinCan.ExplorerBarActions.GoToVX];
            var list = bar.Controls.OfType<System.Windows.Forms.ListBox>().First();
            list.SelectedIndex = 0;
            typeof(System.Windows.Forms.Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(list, new object[] { EventArgs.Empty });
            Assert.True(Runs(Path.Combine(WApp.Environment.ProgramRoot, "VXViewer.exe")));
        }

        /// <summary>S-1 with an inspection and an observation with one media file, the current ones of the editor.</summary>
        static SECOBS PickObservation(SectionForm sections, Tests.Grids.ProjectSession session, string type, string file)
        {
            var p = session.Project;
            var s1 = p.UserDatabase.Entity.SECTION.First(s => s.OBJ_Key == "S-1");
            s1.OBJ_Size1 = 300;
            p.StartAddingNewMainObject();
            var ins = (SECINSP)p.NewObject(typeof(SECINSP), s1, false);
            var obs = (SECOBS)p.NewObject(typeof(SECOBS), ins, false);
            obs.OBS_Distance = 5m;
            obs.SECOBSMM.Add(new SECOBSMM { OMM_PK = Guid.NewGuid(), OMM_Type = type, OMM_FilePath = "Scan", OMM_FileName = file });
            p.EndAddingNewMainObject_Save();
            // picked as the editor's grids pick them (SectionForm.RecordChange.cs Grid_AfterRecordChange), whose listing is the grids' part
            foreach (var record in new System.Data.Objects.DataClasses.EntityObject[] { s1, ins, obs }) p.SetCurrentObject(record, false);
            FormBase.ActiveForm.CurrentMainObject = s1;
            FormBase.ActiveForm.CurrentInspection = ins;
            FormBase.ActiveForm.CurrentObservation = obs;
            Assert.Equal(obs, FormBase.ActiveForm.CurrentObservation);
            return obs;
        }

        // "LaserScan" on a laser-scanned observation with a video picture starts the laser scan program.
        [Fact]
        public void LaserScanStartsForAScannedObservation()
        {
            var form = Main();
            using (var session = new Tests.Grids.ProjectSession())
            {
                var sections = Sections(form, session);
                var obs = PickObservation(sections, session, TORLATIX.WinCan.UI.ConstantsMM.Image, "scan_01.jpg");
                obs.V_OBS_LaserScan = true;
                Click(form, "LaserScan");
                Assert.True(Runs(Path.Combine(WApp.Environment.ProgramRoot, "ScanEx", "ScanEx_VX.exe")));
            }
        }

        // A section line the map sends back (2302) ties the section to the manholes it names at its two ends.
        [Fact]
        public void MapLineLinksTheSectionToItsManholes()
        {
            using (var session = new Tests.Grids.ProjectSession())
            {
                var ctx = session.Project.UserDatabase.Entity;
                var sec = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = session.Project.Id, OBJ_Key = "S-9" };
                ctx.SECTION.AddObject(sec);
                ctx.SaveChanges();
                var doc = new System.Xml.XmlDocument();
                doc.LoadXml("<message><id>2302</id><Id>S-9</Id><lineArr><line><POINTDATA1_NODE_IN>MH-A</POINTDATA1_NODE_IN><POINTDATA1_NODE_OUT>MH-B</POINTDATA1_NODE_OUT></line></lineArr></message>");
                NamedPipeMessage.WinCanMapVX.ProceedMessage(2302, doc.DocumentElement);
                Assert.Equal("MH-A", ctx.NODE.Single(n => n.OBJ_PK == sec.OBJ_FromNode_REF).OBJ_Key);
                Assert.Equal("MH-B", ctx.NODE.Single(n => n.OBJ_PK == sec.OBJ_ToNode_REF).OBJ_Key);
            }
        }
        // A shaft the map selects by its shaft ID (2401) becomes the project's current manhole.
        [Fact]
        public void MapSelectsTheShaftItNames()
        {
            using (var session = new Tests.Grids.ProjectSession())
            {
                var node = new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = session.Project.Id, OBJ_Key = "MH-1" };
                session.Project.UserDatabase.Entity.NODE.AddObject(node);
                session.Project.UserDatabase.Entity.SaveChanges();
                var doc = new System.Xml.XmlDocument();
                doc.LoadXml("<message><id>2401</id><ShaftID>MH-1</ShaftID></message>");
                NamedPipeMessage.WinCanMapVX.ProceedMessage(2401, doc.DocumentElement);
                Assert.Same(node, session.Project.GetCurrentObject(typeof(NODE)));
            }
        }

        // "ScanEx" on an observation with a scan, its inspection's pictures in the project's ScanEx folder, starts
        // the scan viewer, which reports its start on the program's scan pipe.
        [Fact]
        public void ScanViewerStartsAndReportsOnThePipe()
        {
            var form = Main();
            using (var session = new Tests.Grids.ProjectSession())
            {
                var sections = Sections(form, session);
                Directory.CreateDirectory(Path.Combine(session.Project.ProjectPath, "Scan"));
                File.WriteAllText(Path.Combine(session.Project.ProjectPath, "Scan", "s1.scan"), "");
                var obs = PickObservation(sections, session, "SCAN", "s1.scan");
                obs.V_OBS_Scan = true;
                Directory.CreateDirectory(Path.Combine(session.Project.Directory.ModuleScanExPath, "Bilder_" + obs.SECINSP.INS_PK));
                Click(form, "ScanEx");
                var field = (Func<string, object>)(n => typeof(ScanExInteraction).GetField(n, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null));
                Assert.True((bool)field("m_isOpenFromVX"));
                for (int i = 0; i < 200 && (bool)field("m_isScanExLoading"); i++) System.Threading.Thread.Sleep(100);
                Assert.False((bool)field("m_isScanExLoading"));
                Assert.True(((TORLATIX.AsyncPipes.NamedPipeStreamServer)field("m_pipe")).IsConnected);

                // a scan asked for while a graphic is locked in the running viewer sends no load, and leaves none
                // pending (the viewer is found running by its process name, which Mono doesn't give the stand-in:
                // a program of that name stands in for it meanwhile)
                string viewer = Path.Combine(session.Folder, "ScanEx");
                File.Copy("/bin/sleep", viewer);
                using (var seen = System.Diagnostics.Process.Start(viewer, "30"))
                {
                    Assert.True(Runs(viewer));
                    ScanExInteraction.Lock(obs.OBS_PK);
                    ScanExInteraction.LoadScan(obs);
                    ScanExInteraction.Unlock();
                    seen.Kill();
                }
                Assert.False((bool)field("m_isLoading"));

                // stopped and started again, the interface listens to the distance again (once)
                obs.V_OBS_Scan = false;
                var listens = (Func<int>)(() => ((Delegate)typeof(TORLATIX.App.WinCan.VX.PIPEGRAPH.WCMediator).GetField("DistanceChanged", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .GetValue(TORLATIX.App.WinCan.VX.PIPEGRAPH.WCMediator.GetInstance()))?.GetInvocationList().Count(d => d.Method.DeclaringType == typeof(ScanExInteraction)) ?? 0);
                ScanExInteraction.StopInterface();
                ScanExInteraction.StartInterface();
                Assert.Equal(1, listens());
                // closed and started again, it has a pipe again
                ScanExInteraction.Close();
                ScanExInteraction.StartInterface();
                Assert.NotNull(field("m_pipe"));
                Assert.Equal(1, listens());
            }
        }
        // The program's side: a photo sent to the photo assistant starts it when it doesn't answer yet.
        [Fact]
        public void PhotoAssistantStartsForAPhoto()
        {
            var form = Main();
            using (var session = new Tests.Grids.ProjectSession())
            {
                var sections = Sections(form, session);
                PickObservation(sections, session, TORLATIX.WinCan.UI.ConstantsMM.Image, "photo_01.jpg");
                form.RunFunction_PhotoAssistant(Path.Combine(session.Folder, "photo_01.jpg"));
                Assert.True(Runs(Path.Combine(WApp.Environment.ProgramRoot, "PhotoAssistant", "TORLATIX.PhotoAssistant.exe")));
            }
        }
    }
}
