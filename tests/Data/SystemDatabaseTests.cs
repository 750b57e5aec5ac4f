/*
 * Integration tests for the system and catalog databases created from the schema in a temporary
 * folder. They check the seeded contents: an ADMIN user, a "Survey" template with its catalog and
 * columns, and the base codes. They also cover filter queries, error reporting, and registering
 * project databases in the system database. Objects are created through New… and Insert, saved by
 * Commit (whose result counts written rows), and read back through fresh connections. Dispose
 * removes the folder and ignores an IOException.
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
    /// <summary>The shipped system and catalog data: a user to log in with, a template, observation codes; registering projects.</summary>
    public class SystemDatabaseTests : IDisposable
    {
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "data-tests-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            try { Directory.Delete(m_folder, true); } catch (IOException) { }
        }

        /// <summary>
        /// Names only the database; the folder is passed separately to each Create call.
        /// </summary>
        private ConnectionInfo Info(string name)
        {
            return new ConnectionInfo(DatabaseType.SQLCE) { DatabaseName = name };
        }

        [Fact]
        public void NewSystemDatabaseHoldsAdminUserAndSurveyTemplate()
        {
            ConnectionInfo info = Info("WinCan");
            SystemDatabase.Create(4096, info, m_folder);
            using (SystemDatabase sys = new SystemDatabase(new DataConnector(new DataConnector(info), "WCSYS", true), false))
            {
                // A key lookup finds the seeded "ADMIN" user, but returns null rather than an
                // empty object for an unknown key.
                User admin = sys.FindUserByKey("ADMIN");
                Assert.True(BaseObjects.IsFound(admin));
                Assert.Null(sys.FindUserByKey("nobody"));
                SYSTPL tpl = sys.SYSTPLS("", "", 0, 0).Single(t => t.TPL_Key == "Survey");
                // The template points to its catalog through TPL_Catalog_REF. The catalog
                // directory yields a connection to "Catalog.sdf", which is opened as a separate
                // database to count that catalog's six base codes.
                CatalogDir cat = sys.FindCatalogDirByPK(tpl.TPL_Catalog_REF.Value);
                Assert.Equal("Catalog.sdf", cat.GetConnection().DatabaseName);
                using (CatalogDatabase codes = new CatalogDatabase(new DataConnector(cat.GetConnection())))
                    Assert.Equal(6, codes.BASECODES("[BC_Catalog_REF] = '" + cat.PrimaryKey + "'", "BC_Code", 0, 0).Length);
                // The "Survey" template owns four column rows in SYSCOL.
                Assert.Equal(4, sys.Entity.SYSCOL.Count(c => c.COL_Template_FK == tpl.TPL_PK));
                Assert.NotEqual(Guid.Empty, sys.OriginGUID());
            }
        }

        [Fact]
        public void NewCatalogDatabaseHoldsObservationCodes()
        {
            ConnectionInfo info = Info("Catalog");
            CatalogDatabase.Create(20, info, m_folder);
            using (CatalogDatabase cat = new CatalogDatabase(new DataConnector(info)))
            {
                // BASECODES takes a filter, a sort column and two numeric arguments, here 0 and 0.
                // An empty filter returns every code.
                Assert.Contains("BAB", cat.BASECODES("", "BC_Code", 0, 0).Select(b => b.BC_Code));
                // The LIKE filter "BD%" matches exactly two codes.
                Assert.Equal(2, cat.BASECODES("BC_Code LIKE 'BD%'", "", 0, 0).Length);
                Assert.Equal("EN13508-2", cat.FindCatalogByPK(cat.CATALOGS("", "", 0, 0)[0].CTL_PK).Data.CTL_Key);
                // A filter naming an unknown column returns an empty array instead of throwing,
                // and leaves CurrentState.Executed false. That flag is how a caller tells a failed
                // query from one with no matches.
                Assert.Empty(cat.BASECODES("NO_SUCH_COLUMN = 1", "", 0, 0));
                Assert.False(cat.CurrentState.Executed);
            }
        }

        [Fact]
        public void RegisteredProjectIsKeyedByItsProjectIdentifier()
        {
            ConnectionInfo sysInfo = Info("WinCan");
            SystemDatabase.Create(4096, sysInfo, m_folder);
            ConnectionInfo prjInfo = Info("P1");
            // The project is created in subfolder "P1", so the registered path asserted below must
            // be that subfolder, not the system folder.
            UserDatabase.Create(20, prjInfo, Path.Combine(m_folder, "P1"));
            Guid pk = Guid.NewGuid();
            using (UserDatabase udb = new UserDatabase(new DataConnector(prjInfo)))
            {
                // pk is kept so the directory entry can be found by it afterwards; registration
                // keys the entry with the project's own identifier.
                udb.SetProject(pk, "P1", "", "", "", 7, 71, m_folder, "", "Master V1", "admin", Guid.Empty, Guid.Empty);
                udb.Commit();
            }
            using (SystemDatabase sys = new SystemDatabase(new DataConnector(sysInfo)))
            {
                sys.RegisterUserDb(prjInfo, "User project");
                Assert.Equal(2, sys.Commit()); // the directory entry and its description
                ProjectDir dir = sys.FindProjectDirByPK(pk);
                Assert.Equal("P1", dir.Data.PDIR_Key);
                Assert.Equal(Path.Combine(m_folder, "P1"), dir.Data.PDIR_ServerOrPath);
            }
        }
    
        [Fact]
        public void SystemSetUpAsInTheSystemExample()
        {
            ConnectionInfo info = Info("WinCan");
            SystemDatabase.Create(4096, info, m_folder);
            using (SystemDatabase sys = new SystemDatabase(new DataConnector(new DataConnector(info), "WCSYS", true), false))
            {
                // Each Insert with CreationMode.KeepAll returns the inserted object, which is cast
                // back to its type. The four inserts give Commit's result of 4.
                Mandator mandator = (Mandator)sys.Insert(sys.NewMandator("M1", true), CreationMode.KeepAll);
                UserGroup group = (UserGroup)sys.Insert(sys.NewUserGroup("Surveyors", 2, "Surveyors", true), CreationMode.KeepAll);
                User guest = (User)sys.Insert(group.NewUser("guest", "pw", "Guest", true), CreationMode.KeepAll);
                UGRights right = (UGRights)sys.Insert(group.NewUGRights("VIEW", "View only", true), CreationMode.KeepAll);
                Assert.Equal(4, sys.Commit());

                right.Data.UGR_AllowDelete = false;
                sys.Update(right);
                // RegisterUserDb returns the new directory entry for a project built by
                // NewProjectInfo. The guest link and the mandator are attached to that entry
                // before the same commit.
                ProjectDir dir = sys.RegisterUserDb(NewProjectInfo("P2"), "User project");
                ProjectUX link = (ProjectUX)sys.Insert(dir.AddUser(guest), CreationMode.KeepAll);
                dir.SetMandator(mandator);
                sys.Update(dir);
                Assert.Equal(4, sys.Commit()); // with the project's description row
            }
            using (SystemDatabase sys = new SystemDatabase(new DataConnector(info)))
            {
                // Reading through a plain reopened connector shows the rights change persisted.
                // PROJDIRSByUser lists only the directories linked to a user, so the guest sees P2
                // and admin, who was never linked, sees none.
                Assert.False(sys.Entity.UGRIGHTS.Single(r => r.UGR_Key == "VIEW").UGR_AllowDelete);
                User guest = sys.FindUserByKey("guest");
                Assert.Equal("P2", sys.PROJDIRSByUser(guest).Single().PDIR_Key);
                Assert.Empty(sys.PROJDIRSByUser(sys.FindUserByKey("admin")));
            }
        }

        /// <summary>
        /// Creates a project database in its own subfolder, gives it one project row, and returns
        /// its connection info for registration.
        /// </summary>
        private ConnectionInfo NewProjectInfo(string name)
        {
            ConnectionInfo info = Info(name);
            UserDatabase.Create(20, info, Path.Combine(m_folder, name));
            using (UserDatabase udb = new UserDatabase(new DataConnector(info)))
            {
                udb.SetProject(Guid.NewGuid(), name, "", "", "", 7, 71, m_folder, "", "Master V1", "admin", Guid.Empty, Guid.Empty);
                udb.Commit();
            }
            return info;
        }
    }
}
