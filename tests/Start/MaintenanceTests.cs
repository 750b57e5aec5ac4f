using System;
using System.IO;
using TORLATIX.App.WinCan.VX;
using TORLATIX.Data;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Database;
using Xunit;
using WApp = TORLATIX.WinCan.Common.Application;

namespace Tests.Start
{
    /// <summary>What the program does at start besides the login: maintenance switches and pending updates.</summary>
    public class MaintenanceTests
    {
        // The /MaintScripts start switch (Shared.Maintenance, run by Program.Main after the command line) has
        // CallBackDispatcher write the master's schemas and the system database's script; a misspelt switch does nothing.
        [Fact]
        public void MaintScriptsWritesSchemasAndScripts()
        {
            string schema = Path.Combine(WApp.Environment.SchemaPath, "Project.sql"), script = Path.Combine(WApp.Environment.ScriptPath, "System.sql");
            File.Delete(schema);
            File.Delete(script);
            try
            {
                foreach (string sw in new[] { "/MaintScript", "/MaintScripts" })
                {
                    TORLATIX.Core.Core.CommandLine.Process(new[] { sw });
                    TORLATIX.App.WinCan.SHARED.Shared.Maintenance();
                    Assert.Equal(sw == "/MaintScripts", File.Exists(schema) && File.Exists(script));
                }
            }
            finally { TORLATIX.Core.Core.CommandLine.Process(new string[0]); }
        }

        // A templates update (a system database the program made) in a folder that update.wcf lists is applied at
        // start only while HasNew is set: each configured connection's global tables are backed up beside it and
        // refilled from it, the folder is marked installed and HasNew cleared.
        [Fact]
        public void TemplatesUpdateAppliedAtStart()
        {
            MainForm main = StartSession.LoggedIn();
            ConnectionInfo target = StartSession.NewSystemDatabase(), update;
            WinCan.SaveLoginConnectionInfo(target, null, false);
            string folder = "T" + Guid.NewGuid().ToString("N"), dir = Path.Combine(WApp.Environment.UpdatePath, folder);
            string file = Path.Combine(WApp.Environment.UpdatePath, "update.wcf");
            SystemDatabase.Create(0, update = new ConnectionInfo(DatabaseType.SQLCE) { ServerOrPath = dir, DatabaseName = "Templates.Update.wcf" }, null);
            // a global table row of the update, which the applied update copies into the connection
            using (var c = new DataConnector(update)) c.ExecuteCommand("INSERT INTO [assets] ([ID], [Name]) VALUES ('" + Guid.NewGuid() + "', 'A1')", out Exception ex);
            try
            {
                foreach (bool hasNew in new[] { false, true })
                {
                    File.WriteAllText(file, "<?xml version=\"1.0\"?><WinCanUpdateFile><Created><FileType>WinCanVXUpdate</FileType></Created><WinCanUpdate><HasNew>"
                        + hasNew + "</HasNew><Folder>" + folder + "</Folder></WinCanUpdate></WinCanUpdateFile>");
                    typeof(MainForm).GetMethod("ProceedUpdates", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(main, null);
                    string text = File.ReadAllText(file);
                    Assert.Equal(hasNew, text.Contains("is_installed=\"True\""));
                    Assert.Equal(hasNew, Directory.Exists(Path.Combine(dir, "GlobalTables")) && Directory.GetFiles(Path.Combine(dir, "GlobalTables"), "*.wcgt").Length > 0);
                    Assert.Contains("<HasNew>False", text);
                    using (var c = new DataConnector(target)) Assert.Equal(hasNew ? 1 : 0, c.ExecuteCommand("UPDATE [assets] SET [Name] = [Name] WHERE [Name] = 'A1'", out Exception ex));
                }
            }
            finally { File.Delete(file); }
        }
    }
}
