/*
 * Integration tests for project databases stored as SQL Server Compact .sdf files in a temporary
 * folder. Each test creates a database from the schema with UserDatabase.Create and writes through
 * the business objects (NewSection, Insert, Cast, Commit). Several tests then reopen the file
 * through a new connection and read it back via the entity model, filter strings or key lookups.
 * Dispose deletes the folder and swallows an IOException, so a file that is still locked does not
 * fail the run.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Database;
using Xunit;

namespace Tests.Data
{
    /// <summary>A new project database is created from the shipped schema, filled and queried through the entity model.</summary>
    public class ProjectDatabaseTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so each test gets its own uniquely named
        /// folder and never shares database files.
        /// </summary>
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "data-tests-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            try { Directory.Delete(m_folder, true); } catch (IOException) { }
        }

        /// <summary>
        /// Creates "&lt;name&gt;.sdf" in the folder, opens it, and writes one project row; Commit
        /// returning 1 confirms that exactly one row was written. The connector wraps a plain
        /// connector with UserDatabase.DefaultPassword and true. The caller owns and disposes the
        /// returned database.
        /// </summary>
        private UserDatabase NewProject(string name)
        {
            ConnectionInfo info = new ConnectionInfo(DatabaseType.SQLCE) { DatabaseName = name };
            UserDatabase.Create(20, info, m_folder);
            Assert.True(File.Exists(Path.Combine(m_folder, name + ".sdf")));
            UserDatabase udb = new UserDatabase(new DataConnector(new DataConnector(info), UserDatabase.DefaultPassword, true), false);
            udb.SetProject(Guid.NewGuid(), name, "", "", "", 7, 71, m_folder, "", "Master V1", "admin", Guid.Empty, Guid.Empty);
            Assert.Equal(1, udb.Commit());
            return udb;
        }

        [Fact]
        public void NewProjectIsFilledAndQueriedThroughTheEntityModel()
        {
            using (UserDatabase udb = NewProject("Demo"))
            {
                Assert.Contains("WCUSER", udb.Connector.BrowseTables());
                Assert.NotEqual(Guid.Empty, udb.OriginGUID());

                Section sec = udb.NewSection("S1", null, false);
                // A length of 33.5 is chosen to be above 30, so the later "OBJ_Length > 30" query
                // finds this section.
                sec.Data.OBJ_Length = 33.5m;
                udb.Insert(sec);
                SecInspection insp = udb.Cast(new SECINSP { INS_PK = Guid.NewGuid(), INS_Key = "I1", INS_StartDate = new DateTime(2026, 12, 1), SECTION = sec.Data });
                udb.Insert(insp);
                // Adds three observations at 0, 12.5 and 30; only the one at 12.5 gets "BAB". With
                // the section and the inspection, these make the five rows Commit reports: 1 + 1 +
                // 3.
                foreach (decimal d in new[] { 0m, 12.5m, 30m })
                    insp.Data.SECOBS.Add(new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Distance = d, OBS_OpCode = d == 12.5m ? "BAB" : "BDB" });
                Assert.Equal(5, udb.Commit());
                Assert.True(udb.CurrentState.Executed);
            }

            // Reopens the file by folder and file name with the plain constructor, which is enough
            // to read back the project written above.
            ConnectionInfo info = new ConnectionInfo(DatabaseType.SQLCE) { ServerOrPath = m_folder, DatabaseName = "Demo.sdf" };
            using (UserDatabase udb = new UserDatabase(new DataConnector(info)))
            {
                Assert.Equal("Demo", udb.CurrentProject().Data.PRJ_Key);
                var longSections = udb.Entity.SECTION.Where(s => s.OBJ_Length > 30 && s.OBJ_Deleted == null).ToList();
                Assert.Single(longSections);
                Assert.Equal(udb.CurrentProject().Data.PRJ_PK, longSections[0].OBJ_Project_FK);

                SECINSP insp = udb.Entity.SECINSP.Include("SECOBS").Single(i => i.SECTION.OBJ_Key == "S1");
                Assert.Equal(new[] { 0m, 12.5m, 30m }, insp.SECOBS.OrderBy(o => o.OBS_Distance).Select(o => o.OBS_Distance.Value).ToArray());
                // The stored code is "BAB" but the query uses "bab" and still counts 1, so
                // comparisons on this column ignore case.
                Assert.Equal(1, udb.Entity.SECOBS.Count(o => o.OBS_OpCode == "bab"));

                Section found = udb.FindSectionByKey("S1");
                Assert.True(BaseObjects.IsFound(found));
                // Exercises two filter forms: a bracketed SQL-style condition with the key
                // upper-cased, and the "column:value" form. The expected sum of 2 is one
                // inspection of the section plus one section keyed S1.
                Assert.Single(udb.SECTIONS("[OBJ_PK] = '" + found.PrimaryKey.ToString().ToUpperInvariant() + "'", ""));
                Assert.Equal(2, udb.SECINSPS("INS_Section_FK = '" + found.PrimaryKey + "'", "").Length
                                + udb.SECTIONS("OBJ_Key:S1", "").Length);
            }
        }

        [Fact]
        public void DeleteMarksAndUndeleteRestoresASection()
        {
            using (UserDatabase udb = NewProject("Marks"))
            {
                // Here NewSection is passed true and no Insert call follows, yet the section is
                // saved by Commit and can be deleted.
                Section sec = udb.NewSection("S2", null, true);
                udb.Commit();
                // Delete only marks the row. Afterwards no section has a null OBJ_Deleted, and
                // FindSectionByKey returns an object that is not valid. UndoDelete followed by
                // Commit makes it valid again.
                Assert.True(udb.Delete(sec));
                udb.Commit();
                Assert.Empty(udb.Entity.SECTION.Where(s => s.OBJ_Deleted == null));
                Assert.False(BaseObjects.IsValid(udb.FindSectionByKey("S2")));
                udb.UndoDelete(sec);
                udb.Commit();
                Assert.True(BaseObjects.IsValid(udb.FindSectionByKey("S2")));
            }
        }

        [Fact]
        public void LostUpdateIsReportedAndRollbackForgetsChanges()
        {
            using (UserDatabase udb = NewProject("Roll"))
            {
                Section sec = udb.NewSection("S3", null, true);
                udb.Commit();
                sec.Data.OBJ_Key = "changed";
                udb.Update(sec);
                // Rollback discards the pending key change and also restores the in-memory object
                // to "S3".
                udb.Rollback();
                Assert.Equal("S3", sec.Data.OBJ_Key);

                // A second section with an existing primary key makes the commit fail. Commit
                // reports this by returning 0 and leaving CurrentState.Executed false, not by
                // throwing to the test.
                udb.Insert(new Section(udb, new SECTION { OBJ_PK = sec.PrimaryKey, OBJ_Key = "dup" }));
                Assert.Equal(0, udb.Commit());
                Assert.False(udb.CurrentState.Executed);
            }
        }
    
        [Fact]
        public void NewProjectFindsItsMetaDatabaseAgain()
        {
            // The meta database is created in the same folder first. Its origin GUID is kept so
            // the test can show the reopened project attaches this very database.
            ConnectionInfo meta = new ConnectionInfo(DatabaseType.SQLCE) { DatabaseName = "DemoMeta" };
            MetaDatabase.Create(20, meta, m_folder);
            Guid metaOrigin;
            using (MetaDatabase mdb = new MetaDatabase(new DataConnector(meta), false))
            using (UserDatabase udb = NewProject("WithMeta"))
            {
                metaOrigin = mdb.OriginGUID();
                // SetMetaDbInfo records the meta connection in the project, and Commit(true) saves
                // it before both databases are disposed.
                udb.SetMetaDbInfo(mdb.Connector, null);
                udb.Commit(true);
            }
            ConnectionInfo info = new ConnectionInfo(DatabaseType.SQLCE) { ServerOrPath = m_folder, DatabaseName = "WithMeta" };
            using (UserDatabase udb = new UserDatabase(new DataConnector(info)))
            {
                // AttachMetaDb reconnects using only the stored info. Its Text and the matching
                // origin GUID show the link survived the reopen, and the attached meta database
                // then accepts and commits a new operator.
                Assert.Equal("1.0", udb.AttachMetaDb().Text);
                Assert.Equal(metaOrigin, udb.MetaDatabase.OriginGUID());
                udb.MetaDatabase.Insert(udb.MetaDatabase.NewOperator("O1", "Operator", "O", "Administrator", "*", false));
                Assert.Equal(1, udb.MetaDatabase.Commit(true));
                Assert.Equal("Operator", udb.MetaDatabase.Entity.OPERATOR.Single().OP_Name);
            }
        }
    }
}
