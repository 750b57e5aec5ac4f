using System;
using System.Linq;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using TORLATIX.App.WinCan;
using TORLATIX.App.WinCan.VX;
using TORLATIX.Core;
using TORLATIX.Core.VX.LOGIC.VXFilter;
using Xunit;

namespace Tests.Dialogs
{
    public class MainFormJobsTests
    {
        static ToolBase Tool(MainForm f, string key) =>
            Modal.Field<UltraToolbarsManager>(f, "tlbrManager").Ribbon.Tabs["rbMVP"].Groups["rbFilter"].Tools[key];

        // The one main window of the test run (its MQ sockets and pipe are per process).
        internal static MainForm NewMainForm() => Tests.Grids.ProjectSession.Main;

        // The shipped predefined filters are offered; choosing one lists the materials of the open project's
        // sections, "Filter" refuses it without a value and applies it with one; CLEAR_FILTER unchecks it.
        [Fact]
        public void PredefinedFilterOnAndCleared()
        {
            var form = NewMainForm();
            using (var session = new Tests.Grids.ProjectSession())
            {
                var udb = session.Project.UserDatabase;
                foreach (string m in new[] { "PVC", "Concrete" })
                    udb.Entity.SECTION.AddObject(new TORLATIX.WinCan.Data.EF.SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = session.Project.ThisProject.PRJ_PK, OBJ_Key = m, OBJ_Material = m });
                udb.Entity.SaveChanges();
                var values = (ComboBoxTool)Tool(form, VXActions.FilterValues);
                var apply = (StateButtonTool)Tool(form, VXActions.ApplyFilter);
                ((ComboBoxTool)Tool(form, VXActions.AvailableUserDefindedFilters)).Value = "Material";
                Assert.Equal(new[] { "Concrete", "PVC" }, values.ValueList.ValueListItems.Cast<ValueListItem>().Select(i => i.DisplayText));
                apply.Checked = true;
                Modal.Call(form, "ApplyFilter", false);
                Assert.False(apply.Checked || VXFilter.Instance.IsFilerActive);
                values.SelectedIndex = 1;
                apply.Checked = true;
                Modal.Call(form, "ApplyFilter", true);
                Assert.True(VXFilter.Instance.IsFilerActive);
                Assert.Equal("(it.OBJ_Material IS NOT NULL)", VXFilter.Instance.SectionConditions);
                Messaging.SpreadMessage(null, Messages.CLEAR_FILTER);
                Assert.False(apply.Checked);
                VXFilter.Instance.ClearFilter();
            }
        }
    
        // Edit the user filter in VXFilterDialog (prefilled with the last user query), then "ApplyFilter" applies it.
        [Fact]
        public void EditUserFilterThenApply()
        {
            var form = NewMainForm();
            using (var session = new Tests.Grids.ProjectSession())
            {
                VXFilter.Instance.StorageFile = null;
                var q = new VXFilterQueryDefinition { Name = "old" };
                q.Conditions.Add(new VXFilterCondition { Target = VXFilterTarget.Section, Column = "SEC_Street", Operator = "LIKE", Value = "Main" });
                VXFilter.Instance.CurrentQuery = q;
                Modal.When<VXFilterDialog>(d =>
                {
                    d.Controls.OfType<System.Windows.Forms.TextBox>().First().Text = "Main street";
                    d.Controls.OfType<TORLATIX.Core.UI.ButtonOK>().First().PerformClick();
                });
                Modal.Call(form, "EditUserFilter");
                Assert.Equal("Main street", VXFilter.Instance.CurrentQuery.Name);
                ((StateButtonTool)Tool(form, VXActions.ApplyFilterToMasterData)).Checked = true;
                Modal.Call(form, "ApplyUserFilter");
                Assert.True(VXFilter.Instance.IsFilerActive);
                Assert.Equal("(it.SEC_Street LIKE '%Main%')", VXFilter.Instance.SectionConditions);
                VXFilter.Instance.ClearFilter();

                // a condition on the meta database finds its keys there, a name with an apostrophe included
                var meta = session.Project.UserDatabase.MetaDatabase.Entity;
                Guid oneil = Guid.NewGuid(), smith = Guid.NewGuid();
                meta.OPERATOR.AddObject(new TORLATIX.WinCan.Data.EF.OPERATOR { OP_PK = oneil, OP_Name = "O'Neil" });
                meta.OPERATOR.AddObject(new TORLATIX.WinCan.Data.EF.OPERATOR { OP_PK = smith, OP_Name = "Smith" });
                meta.SaveChanges();
                VXFilter.Instance.CurrentQuery.Conditions[0] = new VXFilterCondition { Target = VXFilterTarget.Section, MetaTable = "OPERATOR", MetaPrimaryKey = "OP_PK", MetaReference = "OBJ_PK", Column = "OP_Name", Operator = "NOT LIKE", Value = "O'Neil" };
                Modal.Call(form, "ApplyUserFilter");
                Assert.Equal("(it.OBJ_PK IN {GUID '" + smith + "'})", VXFilter.Instance.SectionConditions);
                VXFilter.Instance.ClearFilter();
                }
        }
    
        // A predefined query file (function ProjectREHAB: sections with a shape) narrows the section list.
        [Fact]
        public void PredefinedQueryNarrowsSectionList()
        {
            var form = NewMainForm();
            using (var session = new Tests.Grids.ProjectSession())
            {
                var ctx = session.Project.UserDatabase.Entity;
                ctx.SECTION.AddObject(new TORLATIX.WinCan.Data.EF.SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = session.Project.Id, OBJ_Key = "S-1", OBJ_Shape = "Circular" });
                ctx.SECTION.AddObject(new TORLATIX.WinCan.Data.EF.SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = session.Project.Id, OBJ_Key = "S-2" });
                ctx.SaveChanges();
                var sections = session.NewSectionForm();
                Tests.Grids.ProjectSession.Pump();
                sections.CurrentTemplate = new TORLATIX.WinCan.Data.EF.SYSTPL { TPL_Key = "T1" };
                sections.RefreshSECList();
                Tests.Grids.ProjectSession.Pump();
                var grid = Tests.Grids.ProjectSession.Grid(sections, "GridSections");
                string file = System.IO.Path.Combine(session.Folder, "q.xml");
                System.IO.File.WriteAllText(file, "<queries><query><title>Shapes</title><function>ProjectREHAB</function></query></queries>");
                form.RunFunction_ExecuteQuery(file);
                var shown = Modal.Field<TORLATIX.WinCan.GridList>(grid, "grdList").CurrentVisibleObjects();
                Assert.Equal(new[] { "S-1" }, shown.Select(o => ((TORLATIX.WinCan.Data.EF.SECTION)o).OBJ_Key).ToArray());
            }
        }
    
        // The Tools tab filter combo lists the shipped query shown there (ShowInQAT) and applies it when picked; the
        // prompt option beside it is set.
        [Fact]
        public void ToolsTabComboAppliesQueryByName()
        {
            var form = NewMainForm();
            VXFilter.Instance.ClearFilter();
            var manager = Modal.Field<UltraToolbarsManager>(form, "tlbrManager");
            if (!manager.Tools.Exists("160364"))
                Modal.Call(form, "InitializeMenuTools", manager.Ribbon.Tabs.Add("toolsTest", "Tools"));
            var combo = (ComboBoxTool)manager.Tools["160364"];
            Assert.Equal(new[] { "Material" }, combo.ValueList.ValueListItems.Cast<ValueListItem>().Select(i => i.DisplayText));
            combo.SelectedIndex = 0;
            Assert.True(VXFilter.Instance.IsFilerActive);
            Assert.Equal("Material", VXFilter.Instance.CurrentQuery.Name);
            Assert.Equal("(it.OBJ_Material IS NOT NULL)", VXFilter.Instance.SectionConditions);
            VXFilter.Instance.ClearFilter();
            ((ComboBoxTool)manager.Tools["160492"]).Value = true;   // the prompt option beside it
            Assert.True(VXFilter.Instance.MamComboPromptVisible);
        }
    
        // From behind the ModScoring licence check: the scoring wizard steps job -> options -> summary,
        // and Next on the summary runs the scoring and writes the protocol of the chosen job.
        [Fact]
        public void ScoringWizardRunsAndWritesProtocol()
        {
            NewMainForm();
            using (var session = new Tests.Grids.ProjectSession())
            {
                var job = session.Project.UserDatabase.Entity.JOB.First(); // the project wizard's default job
                string log = null, summary = null;
                Modal.When<TORLATIX.App.WinCan.VX.DIALOGS.RatingDialog>(d =>
                {
                    var next = Modal.Field<System.Windows.Forms.Button>(d, "btnNext");
                    next.PerformClick();
                    next.PerformClick();
                    summary = string.Join("|", Modal.Field<System.Windows.Forms.DataGridView>(d, "m_summary").Rows.Cast<System.Windows.Forms.DataGridViewRow>().Select(r => r.Cells[1].Value));
                    next.PerformClick();
                    log = d.LinkFilePath;
                    d.Close();
                });
                new TORLATIX.App.WinCan.VX.DIALOGS.RatingDialog().ShowDialog();
                Assert.StartsWith(job.JOB_Number + "|" + job.JOB_Key + "|", summary);
                Assert.Contains("Job '" + job.JOB_Key + "'", System.IO.File.ReadAllText(log));
            }
        }
    
        // Messages written into the main window's pipe are queued and handled when the program is idle (two of
        // them under a progress box); 2801 writes the map's report TXT.
        [Fact]
        public void PipeMessage2801WritesReportWhenIdle()
        {
            NewMainForm();
            string project = "pipe-test-" + Guid.NewGuid().ToString("N");
            using (var c = new System.IO.Pipes.NamedPipeClientStream(".", "WinCanNamedPipe", System.IO.Pipes.PipeDirection.Out))
            {
                c.Connect(3000);
                var b = System.Text.Encoding.UTF8.GetBytes("<messages><message><id>2403</id></message><message><id>2801</id><project>" + project + "</project><message>Line A</message></message></messages>");
                c.Write(b, 0, b.Length);
            }
            Modal.RunLoop(1500);
            string file = System.IO.Path.Combine(TORLATIX.WinCan.Common.Application.Environment.DataRoot, "Data", "WCReport", project + ".txt");
            Assert.Equal(new[] { project, "", "Line A" }, System.IO.File.ReadAllLines(file));
            System.IO.File.Delete(file);
        }
    
        // The viewer asks the MQ server for the current project; the main window's MQ timer answers with its key.
        [Fact]
        public void MQServerAnswersCurrentProject()
        {
            var form = NewMainForm();
            using (var session = new Tests.Grids.ProjectSession())
            {
                var handler = typeof(MainForm).Assembly.GetType("TORLATIX.App.WinCan.VX.MQHandler");
                var router = Modal.Field<TORLATIX.WinCan.MQ.MQSocket>(handler.GetMethod("GetInstance").Invoke(null, null), "m_replyRouter");
                using (var viewer = new TORLATIX.WinCan.MQ.MQPeer("tcp://localhost:" + router.LocalEndPoint.Port))
                for (int n = 0; n < 2; n++) // asked twice: the second reply is read after the first one's polls
                {
                    string path = session.Project.Id + "/121288";
                    viewer.Send(path);
                    TORLATIX.WinCan.MQ.MQMessage reply = null;
                    for (int i = 0; i < 50 && reply == null; i++)
                    {
                        System.Threading.Thread.Sleep(20);
                        Modal.Call(form, "mqtimer1_Tick", form, EventArgs.Empty);
                        reply = viewer.Receive(20);
                    }
                    Assert.NotNull(reply);
                    Assert.Equal(path, reply.frames[0].ToString());
                    Assert.Contains(session.Project.Id.ToString(), reply.frames[1].ToString(), StringComparison.OrdinalIgnoreCase);
                }
            }
        }
    
        // DISABLE_END_APPLICATION on the message bus disables the ribbon but End, Options and Help; ENABLE_ turns it back on.
        [Fact]
        public void MessageBusDisablesAndEnablesRibbon()
        {
            var form = NewMainForm();
            var manager = Modal.Field<UltraToolbarsManager>(form, "tlbrManager");
            Messaging.SpreadMessage(null, Messages.DISABLE_END_APPLICATION);
            Assert.False(manager.Tools["OpenProject"].SharedProps.Enabled);
            Assert.True(manager.Ribbon.ApplicationMenu2010.NavigationMenu.Tools["End"].SharedProps.Enabled);
            Messaging.SpreadMessage(null, Messages.ENABLE_END_APPLICATION);
            Assert.True(manager.Tools["OpenProject"].SharedProps.Enabled);
        }
    
        // With a project open, "CreateUserFilterPeak" opens the user filter dialog on the peak topic.
        [Fact]
        public void CreatePeakUserFilterOpensDialog()
        {
            var form = NewMainForm();
            using (var session = new Tests.Grids.ProjectSession())
            {
                TORLATIX.WinCan.UserFilter.FilterTopic? topic = null;
                Modal.When<TORLATIX.WinCan.UserFilter.FilterDialogXXX>(d => { topic = d.Topic; d.Close(); });
                Modal.Field<UltraToolbarsManager>(form, "tlbrManager").Tools["CreateUserFilterPeak"].PerformClick();
                Assert.Equal(TORLATIX.WinCan.UserFilter.FilterTopic.Peak, topic);
            }
        }
    
        // "restore hidden windows" lists the editor's hidden dock panes; the ticked one is shown again on OK.
        [Fact]
        public void HiddenWindowIsShownAgain()
        {
            NewMainForm();
            using (var session = new Tests.Grids.ProjectSession())
            {
                var sections = session.NewSectionForm();
                Tests.Grids.ProjectSession.Pump();
                var pane = sections.DockManager.ControlPanes.First();
                pane.Close();
                Assert.False(pane.IsVisible);
                Modal.When<TORLATIX.App.ValvaRia.VX.ShowHiddenWindowsDialog>(d =>
                {
                    var list = Modal.Field<System.Windows.Forms.CheckedListBox>(d, "lstWindows");
                    list.SetItemChecked(0, true);
                    Modal.Field<System.Windows.Forms.Button>(d, "buttonOK1").PerformClick();
                });
                Super.DockmanagerShowHiddenWindows(sections);
                Assert.True(pane.IsVisible);
            }
        }
    
        // Logs in the administrator shipped in a new system database, as the login wizard does.
        static void LoginAdmin()
        {
            var sys = TORLATIX.WinCan.Common.Application.Environment.SystemDatabase;
            Assert.True(TORLATIX.WinCan.Common.Application.Login(sys.FindUserByKey("admin"), "admin"));
        }

        // An administrator's "UserManager" opens the user administration.
        [Fact]
        public void AdminOpensUserManager()
        {
            var form = NewMainForm();
            using (var session = new Tests.Grids.ProjectSession())
            {
                LoginAdmin();
                bool shown = false;
                Modal.When<TORLATIX.WinCan.DataExchange.UI.Forms.UserManager>(d => { shown = true; d.Close(); });
                Modal.Field<UltraToolbarsManager>(form, "tlbrManager").Tools["UserManager"].PerformClick();
                TORLATIX.WinCan.Common.Application.Logout();
                Assert.True(shown);
            }
        }

        // An administrator's "DirectoryManager" opens the project directory administration.
        [Fact]
        public void AdminOpensDirectoryManager()
        {
            var form = NewMainForm();
            using (var session = new Tests.Grids.ProjectSession())
            {
                LoginAdmin();
                bool shown = false;
                Modal.When<TORLATIX.WinCan.DataExchange.UI.Forms.DirectoryManager>(d => { shown = true; d.Close(); });
                Modal.Field<UltraToolbarsManager>(form, "tlbrManager").Tools["DirectoryManager"].PerformClick();
                TORLATIX.WinCan.Common.Application.Logout();
                Assert.True(shown);
            }
        }
    }
}
