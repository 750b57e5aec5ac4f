using System;
using System.IO;
using TORLATIX.App.WinCan.VX;
using TORLATIX.Data;
using TORLATIX.WinCan.Database;
using Xunit;

namespace Tests.Dialogs
{
    public class CallBackDispatcherTests
    {
        // M9: a BUILD_VERSION_DATABASE request creates the project database and its V9 folders, with no error text.
        [Fact]
        public void BuildVersionDatabaseCreatesProjectDatabase()
        {
            string folder = Path.Combine(Path.GetTempPath(), "cbd-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var info = new ConnectionInfo(DatabaseType.SQLCE) { DataSource = folder, DatabaseName = "P9" };
                object result = CallBackDispatcher.Dispatch(null, LogCall.BUILD_VERSION_DATABASE, 0, TORLATIX.WinCan.Data.WCSchemaType.USER, info, folder);
                Assert.Null(result);
                Assert.NotEmpty(Directory.GetFiles(folder, "P9*", SearchOption.AllDirectories));
            }
            finally { try { Directory.Delete(folder, true); } catch (Exception) { } }
        }
    }
}
