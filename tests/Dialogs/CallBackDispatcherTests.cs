/*
 * Tests for the dispatcher that answers database callbacks. Called directly, it builds a project
 * database. Subscribed to the static Database.OnDispatcher event, it receives a
 * BUILD_VERSION_DATABASE request for each database created, in creation order. Each test works in
 * a uniquely named temporary folder.
 */
using System;
using System.IO;
using TORLATIX.App.WinCan.VX;
using TORLATIX.Data;
using TORLATIX.WinCan.Data;
using TORLATIX.WinCan.Database;
using Xunit;

namespace Tests.Dialogs
{
    public class CallBackDispatcherTests
    {
        // A BUILD_VERSION_DATABASE request creates the project database and its V9 folders, with no error text.
        [Fact]
        public void BuildVersionDatabaseCreatesProjectDatabase()
        {
            string folder = Path.Combine(Path.GetTempPath(), "cbd-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var info = new ConnectionInfo(DatabaseType.SQLCE) { DataSource = folder, DatabaseName = "P9" };
                // Passes the request code, 0, the USER schema type, the connection and the target
                // folder. A null result means no error text came back.
                object result = CallBackDispatcher.Dispatch(null, LogCall.BUILD_VERSION_DATABASE, 0, TORLATIX.WinCan.Data.WCSchemaType.USER, info, folder);
                Assert.Null(result);
                // Any file whose name starts with "P9", anywhere under the folder, counts as the
                // created database.
                Assert.NotEmpty(Directory.GetFiles(folder, "P9*", SearchOption.AllDirectories));
            }
            finally { try { Directory.Delete(folder, true); } catch (Exception) { } }
        }

        // Creating a system and a project database raises Database.OnDispatcher, and CallBackDispatcher (as
        // Program.Init subscribes it) builds each to the master: the project gets its V9 folders.
        [Fact]
        public void CreatingDatabasesReachesTheDispatcher()
        {
            string folder = Path.Combine(Path.GetTempPath(), "cbd-" + Guid.NewGuid().ToString("N"));
            var seen = new System.Collections.Generic.List<object>();
            // The spy records the first parameter of each build request, which is the schema type.
            // It returns null so it never reports an error itself.
            Database_OnDispatcher spy = (s, d, m, p) => { if (d == LogCall.BUILD_VERSION_DATABASE) seen.Add(p[0]); return null; };
            Database.OnDispatcher += spy;
            CallBackDispatcher.Init();
            try
            {
                // Creating the system database produces two requests, SYS then CATALOG, and the
                // project database one, USER. Together they give the three-element order asserted
                // below.
                SystemDatabase.Create(0, new ConnectionInfo(DatabaseType.SQLCE) { ServerOrPath = folder, DatabaseName = "S.sdf" }, null);
                UserDatabase.Create(0, new ConnectionInfo(DatabaseType.SQLCE) { DatabaseName = "P.sdf" }, Path.Combine(folder, "Prj", "DB"));
            }
            finally { Database.OnDispatcher -= spy; Database.OnDispatcher -= CallBackDispatcher.Dispatch; }
            Assert.Equal(new object[] { WCSchemaType.SYS, WCSchemaType.CATALOG, WCSchemaType.USER }, seen);
            // The project database sits in Prj\DB, and the dispatcher has made a "Video" folder
            // beside it under Prj.
            Assert.True(Directory.Exists(Path.Combine(folder, "Prj", "Video")));
        }
    }
}
