/*
 * Unit tests for the catalog editor's building blocks. The LogCall tests check that each step-name
 * constant nests under one group prefix, so a prefix check can sort steps into creation and build
 * groups. The settings tests check that clsConfiguration writes a value at once so a second
 * instance reads it back, and that LoginProperties reads a connection from a named section. The
 * last test checks the null fallback helper. Tests that touch disk work in a GUID-named folder and
 * delete it in finally.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.Data.Classes;
using TORLATIX.WinCan.Database;
using Xunit;

namespace Tests.CatalogEditor
{
    public class LogCallTests
    {
        [Fact]
        public void EveryStepStartsWithTheGroupTheDispatcherPicksItBy()
        {
            // Both creation steps must begin with CREATE_DATABASE, so a StartsWith check on that
            // prefix selects exactly these steps.
            Assert.StartsWith(LogCall.CREATE_DATABASE, LogCall.CREATE_VERSION_DATABASE);
            Assert.StartsWith(LogCall.CREATE_DATABASE, LogCall.CREATE_VERSION_DATABASE_INTERACTIVE);
            // The build steps start with BUILD_DATABASE but never with CREATE_DATABASE, so the
            // creation prefix check can never pick up a build step.
            foreach (string step in new[] { LogCall.BUILD_VERSION_DATABASE, LogCall.INITIALIZE_DATABASE, LogCall.CREATE_VERSION_NUMBER, LogCall.CLEAN_UP_MARKED })
            {
                Assert.StartsWith(LogCall.BUILD_DATABASE, step);
                Assert.False(step.StartsWith(LogCall.CREATE_DATABASE));
            }
            // APPLY_USER_TEMPLATE matches neither prefix, so it falls outside both groups.
            Assert.False(LogCall.APPLY_USER_TEMPLATE.StartsWith(LogCall.CREATE_DATABASE) || LogCall.APPLY_USER_TEMPLATE.StartsWith(LogCall.BUILD_DATABASE));
        }

        [Fact]
        public void StepsAreDistinct()
        {
            string[] steps = { LogCall.CREATE_VERSION_DATABASE, LogCall.CREATE_VERSION_DATABASE_INTERACTIVE, LogCall.BUILD_VERSION_DATABASE,
                LogCall.INITIALIZE_DATABASE, LogCall.CREATE_VERSION_NUMBER, LogCall.CLEAN_UP_MARKED, LogCall.APPLY_USER_TEMPLATE };
            // The Distinct count equals the array length only when no two steps share the same
            // string; one duplicate would make two steps indistinguishable.
            Assert.Equal(steps.Length, steps.Distinct().Count());
        }
    }

    public class CatalogSettingsTests
    {
        [Fact]
        public void ConfigurationSetIsWrittenAtOnceAndReadByAnotherInstance()
        {
            // The "N" format gives 32 hex digits with no dashes, so each run gets its own folder
            // and runs never share files.
            string folder = "TestsCatalog" + Guid.NewGuid().ToString("N");
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), folder);
            try
            {
                clsConfiguration writer = new clsConfiguration("Writer", "CURRENT");
                writer.AppNameGlobal = folder;
                // No save call follows, so the reader sees this value only if Set writes it
                // through to disk immediately.
                writer.Set("CURRENT", "AUTOSTART", true);

                clsConfiguration reader = new clsConfiguration("Reader", "CURRENT");
                reader.AppNameGlobal = folder;
                Assert.True(reader.GetBool("CURRENT", "AUTOSTART", false));
                // A key that was never written returns the default passed in.
                Assert.False(reader.GetBool("CURRENT", "MISSING", false));
                // The file is named after the configuration set given to the constructor and sits
                // under the roaming application data folder plus the app name.
                Assert.True(File.Exists(Path.Combine(path, "CURRENT.xml")));
            }
            finally
            {
                if (Directory.Exists(path)) Directory.Delete(path, true);
            }
        }

        [Fact]
        public void LoginIsLoadedFromItsSectionAndMissingOneIsNotValid()
        {
            string dir = Path.Combine(Path.GetTempPath(), "TestsCatalog" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                using (BaseConfig config = new BaseConfig("Test", "Login.xml", dir))
                {
                    // Values are stored as text, so the enum goes in through ToString and
                    // LoadFromConfig must parse it back into a DatabaseType.
                    config.Set("DefaultCatalogConnection", "DatabaseType", ConfigControl.Write, DatabaseType.SqlServer.ToString());
                    config.Set("DefaultCatalogConnection", "ServerOrPath", ConfigControl.Write, "localhost");
                    config.Set("DefaultCatalogConnection", "DatabaseName", ConfigControl.Write, "Catalogs");

                    ConnectionInfo info = LoginProperties.LoadFromConfig(config, "DefaultCatalogConnection");
                    Assert.Equal(DatabaseType.SqlServer, info.DatabaseType);
                    Assert.Equal("localhost", info.ServerOrPath);
                    Assert.Equal("Catalogs", info.DatabaseName);

                    // A section that was never written still yields a ConnectionInfo, which
                    // IsValid then rejects.
                    Assert.False(ConnectionInfo.IsValid(LoginProperties.LoadFromConfig(config, "OtherUser")));
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void NoNullFallsBackOnNullAndDBNullOnly()
        {
            Assert.Equal("x", SpecialFeatures.NoNull(DBNull.Value, "x"));
            Assert.Equal("x", SpecialFeatures.NoNull(null, "x"));
            // An empty string counts as a real value, so the fallback is not used.
            Assert.Equal("", SpecialFeatures.NoNull("", "x"));
        }
    }
}
