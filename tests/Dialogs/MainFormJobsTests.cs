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

        // Z4: the "Filter" button applies the predefined query chosen in the combos; CLEAR_FILTER (M8) unchecks it.
        [Fact]
        public void PredefinedFilterOnAndCleared()
        {
            var form = NewMainForm();
            VXFilter.Instance.StorageFile = null;
            var q = new VXFilterQueryDefinition { Name = "Big pipes", Predefined = true };
            q.Conditions.Add(new VXFilterCondition { Target = VXFilterTarget.Section, Column = "SEC_Width", Operator = ">", Value = "500" });
            VXFilter.Instance.Queries.Add(q);
            var names = (ComboBoxTool)Tool(form, VXActions.AvailableUserDefindedFilters);
            names.ValueList.ValueListItems.Add("Big pipes", "Big pipes");
            names.SelectedIndex = 0;
            var values = (ComboBoxTool)Tool(form, VXActions.FilterValues);
            values.ValueList.ValueListItems.Add("all", "all");
            values.SelectedIndex = 0;
            ((StateButtonTool)Tool(form, VXActions.ApplyFilter)).Checked = true;
            Modal.Call(form, "ApplyFilter", true);
            Assert.True(VXFilter.Instance.IsFilerActive);
            Assert.Equal("(it.SEC_Width > 500)", VXFilter.Instance.SectionConditions);
            Messaging.SpreadMessage(null, Messages.CLEAR_FILTER);
            Assert.False(((StateButtonTool)Tool(form, VXActions.ApplyFilter)).Checked);
            VXFilter.Instance.ClearFilter();
        }
    
        // Z5: edit the user filter in VXFilterDialog (prefilled with the last user query), then "ApplyFilter" applies it.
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
                }
        }
    
        // R5: a predefined query file (function ProjectREHAB: sections with a shape) narrows the section list.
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
    
        // Z7: the Tools tab filter combo lists the ShowInQAT queries and applies the one picked by name.
        [Fact]
        public void ToolsTabComboAppliesQueryByName()
        {
            var form = NewMainForm();
            VXFilter.Instance.StorageFile = null;
            var q = new VXFilterQueryDefinition { Name = "Concrete", Predefined = true, ShowInQAT = true };
            q.Conditions.Add(new VXFilterCondition { Target = VXFilterTarget.Node, Column = "OBJ_Material", Operator = "=", Value = "Concrete" });
            VXFilter.Instance.Queries.Add(q);
            VXFilter.Instance.ClearFilter();
            var manager = Modal.Field<UltraToolbarsManager>(form, "tlbrManager");
            if (!manager.Tools.Exists("160364"))
                Modal.Call(form, "InitializeMenuTools", manager.Ribbon.Tabs.Add("toolsTest", "Tools"));
            var combo = (ComboBoxTool)manager.Tools["160364"];
            if (!combo.ValueList.ValueListItems.Cast<ValueListItem>().Any(i => i.DisplayText == "Concrete"))
                combo.ValueList.ValueListItems.Add(new ValueListItem { DisplayText = "Concrete", DataValue = "Concrete" }); // the menu was built before this query
            combo.SelectedIndex = combo.ValueList.ValueListItems.Cast<ValueListItem>().ToList().FindIndex(i => i.DisplayText == "Concrete");
            Assert.True(VXFilter.Instance.IsFilerActive);
            Assert.Equal("(it.OBJ_Material = 'Concrete')", VXFilter.Instance.NodeConditions);
            VXFilter.Instance.ClearFilter();
        }
    
        // R1 (from behind the ModScoring licence check): the scoring wizard steps job -> options -> summary,
        // and Next on the summary runs the scoring and writes the protocol of the chosen job.
        [Fact]
        public void ScoringWizardRunsAndWritesProtocol()
        {
            NewMainForm();
            using (var session = new Tests.Grids.ProjectSession())
            {
                var ctx = session.Project.UserDatabase.Entity;
                ctx.JOB.AddObject(new TORLATIX.WinCan.Data.EF.JOB { JOB_PK = Guid.NewGuid(), JOB_Key = "J1", JOB_Number = "77" });
                ctx.SaveChanges();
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
                Assert.StartsWith("77|J1|", summary);
                Assert.Contains("Job 'J1'", System.IO.File.ReadAllText(log));
            }
        }
    
        // M2: messages written into the main window's pipe are queued and handled when the program is idle (two of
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
    
        // M3: the viewer asks the MQ server for the current project; the main window's MQ timer answers with its key.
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
    
        // M8: DISABLE_END_APPLICATION on the message bus disables the ribbon but End, Options and Help; ENABLE_ turns it back on.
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
    
        // Z6: with a project open, "CreateUserFilterPeak" opens the user filter dialog on the peak topic.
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
    
        // Z1: "restore hidden windows" lists the editor's hidden dock panes; the ticked one is shown again on OK.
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
    
        // Logs in an administrator of the session's system database, as the login wizard does.
        static void LoginAdmin()
        {
            var sys = TORLATIX.WinCan.Common.Application.Environment.SystemDatabase;
            var group = new TORLATIX.WinCan.Data.EF.USERGROUP { UG_PK = Guid.NewGuid(), UG_Key = "Admins", UG_Level = (int)TORLATIX.WinCan.URights.ADMIN };
            sys.Entity.USERGROUP.AddObject(group);
            sys.Entity.USER.AddObject(new TORLATIX.WinCan.Data.EF.USER { USER_PK = Guid.NewGuid(), USER_Key = "boss", USER_Password = "pw", USER_Group_FK = group.UG_PK });
            sys.Entity.SaveChanges();
            Assert.True(TORLATIX.WinCan.Common.Application.Login(sys.FindUserByKey("boss"), "pw"));
        }

        // Z10: an administrator's "UserManager" opens the user administration.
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

        // Z11: an administrator's "DirectoryManager" opens the project directory administration.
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
