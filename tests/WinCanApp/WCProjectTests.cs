/*
 * Creates a throwaway project database in a temp folder per test and drives WCProject over it: new
 * objects, current-object tracking, deletion and lookup by key. NewProject creates and opens the
 * database and commits the project row. The test opens the project over it and closes it at the
 * end, and Dispose removes the folder.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Database;
using Xunit;

namespace Tests.WinCanApp
{
    /// <summary>The open project on a real project database: new records hang under their parent, deletion marks them, keys find them.</summary>
    public class WCProjectTests : IDisposable
    {
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "wcproject-tests-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // An IOException while deleting, such as a file still held open, is ignored so cleanup
            // cannot fail the test.
            try { Directory.Delete(m_folder, true); } catch (IOException) { }
        }

        private UserDatabase NewProject(string name)
        {
            ConnectionInfo info = new ConnectionInfo(DatabaseType.SQLCE) { DatabaseName = name };
            // The database is created in m_folder, opened with the default password, and given its
            // project row by SetProject and Commit before WCProject opens it.
            UserDatabase.Create(20, info, m_folder);
            UserDatabase udb = new UserDatabase(new DataConnector(new DataConnector(info), UserDatabase.DefaultPassword, true), false);
            udb.SetProject(Guid.NewGuid(), name, "", "", "", 7, 71, m_folder, "", "Master V1", "admin", Guid.Empty, Guid.Empty);
            udb.Commit();
            return udb;
        }

        [Fact]
        public void NewObjectsLinkToParentAndProject_DeleteMarksAndClearsCurrent_FindByKey()
        {
            using (UserDatabase udb = NewProject("P1"))
            {
                WCProject project = WCProject.OpenUserDatabase(null, udb);
                // Opening registers the project, so GetProject by its Id returns the same instance
                // until Close.
                Assert.Same(project, WCProject.GetProject(project.Id));

                SECTION sec = (SECTION)project.NewObject(typeof(SECTION), null, false);
                sec.OBJ_Key = "S1";
                SECINSP insp = (SECINSP)project.NewObject(typeof(SECINSP), sec, false);
                SECOBS o1 = (SECOBS)project.NewObject(typeof(SECOBS), insp, false);
                SECOBS o2 = (SECOBS)project.NewObject(typeof(SECOBS), insp, false);
                // Commit returns the number of saved changes, which must be positive.
                Assert.True(udb.Commit() > 0);

                Assert.Equal(project.Id, sec.OBJ_Project_FK);
                Assert.Same(sec, insp.SECTION);
                Assert.Equal(insp.INS_PK, o2.OBS_Inspection_FK);
                // Observations under one inspection get sort orders 1 and 2 in the order they were
                // created.
                Assert.Equal(1, o1.OBS_SortOrder);
                Assert.Equal(2, o2.OBS_SortOrder);

                project.SetCurrentObject(sec, false);
                project.SetCurrentObject(insp, false);
                Assert.Same(insp, project.GetCurrentObject(typeof(SECINSP)));
                project.SetCurrentObject(sec, false);
                project.SetCurrentObject(insp, false);
                // Making a different section current must clear the current inspection, which
                // belonged to the previous section.
                SECTION other = (SECTION)project.NewObject(typeof(SECTION), null, false);
                project.SetCurrentObject(other, false);
                Assert.Null(project.GetCurrentObject(typeof(SECINSP)));

                Assert.Same(o2, project.FindObjectByPk(o2.OBS_PK));
                // Deleting marks the observation with a Deleted time instead of removing it, and
                // listing the inspection's observations then returns only o1.
                Assert.True(project.DeleteObject(o2, true));
                Assert.NotNull(o2.OBS_Deleted);
                Assert.Single(new SecInspection(udb, insp).SECOBS());
                // An unknown key gives null and does not throw.
                Assert.Null(project.FindObjectByPk(Guid.NewGuid()));
                project.Close();
                Assert.Null(WCProject.GetProject(project.Id));
            }
        }
    }
}
