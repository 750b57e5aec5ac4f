/*
 * Unit tests for the core library. They cover text lookup with default-text formatting, the static
 * message bus and its exception event, and persistent XML configuration with typed reads and
 * encoding. They also cover command-line parsing, project folder creation, version and value
 * helpers, the singleton VX filter with its stored queries and Entity SQL output, and the value
 * extension methods. Tests that subscribe to static events or change the singleton undo this in
 * finally, because that state is shared by every test in the process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.Core.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.VX.LOGIC.VXFilter;
using TORLATIX;
using Xunit;

namespace Tests.Core
{
    public class TranslationTests
    {
        [Fact]
        public void DefaultTextIsFormattedWithItsArguments()
        {
            // The default text is returned as a format string filled with the trailing arguments,
            // so "{0}" becomes "a.txt" and "X".
            Assert.Equal("Copying File a.txt", Translation.Alt("ctx", "Copying", "Copying File {0}", "a.txt"));
            Assert.Equal("Initializing X done...", Translation.Msg("ctx", "292", "Initializing {0} done...", "X"));
        }

        [Fact]
        public void TextThatDoesNotFitItsArgumentsStaysAsItIs()
        {
            // "broken {1" makes string.Format throw a FormatException, and the test expects the
            // raw text back instead of an error.
            Assert.Equal("broken {1", Translation.Txt("ctx", "k", "broken {1", "x"));
        }

        [Fact]
        public void ShortFormTakesKeyAndDefaultOrFormats()
        {
            // With two strings and no placeholder in the first, the second is returned as the
            // default text. With a "{0}" in the first, the second is used as its argument.
            Assert.Equal("Auto-Scoring executed.", Translation.Txt("Auto-Scoring completed!", "Auto-Scoring executed."));
            Assert.Equal("Manage - VX", Translation.Txt("Manage - {0}", "VX"));
        }

        [Fact]
        public void HiddenStringHelpersHandBackTheKey()
        {
            // Each helper takes a numeric id, and the test expects it to return that id written as
            // decimal text.
            Assert.Equal("26120", StringTable.Get(26120));
            Assert.Equal("168022", Txt.VX(168022));
            Assert.Equal("119636", 119636.ToTransString());
            Assert.Equal("4116", StringDecryptor.GetString(4116));
        }
    }

    public class MessagingTests
    {
        [Fact]
        public void SpreadMessageReachesEverySubscriber()
        {
            var got = new List<string>();
            // Handler a records args.Length, which shows that the single Guid passed to
            // SpreadMessage arrives as a one-element array.
            Messaging.NewMessageHandler a = (s, m, args) => got.Add("a:" + m + ":" + args.Length);
            Messaging.NewMessageHandler b = (s, m, args) => got.Add("b:" + m);
            Messaging.NewMessage += a;
            Messaging.NewMessage += b;
            try
            {
                // A null sender is accepted.
                Messaging.SpreadMessage(null, Messages.ProjectChanged, Guid.Empty);
            }
            finally
            {
                // NewMessage is static, so the handlers are removed in finally to keep them from
                // firing in other tests.
                Messaging.NewMessage -= a;
                Messaging.NewMessage -= b;
            }
            // The expected order shows subscribers run in the order they were added.
            Assert.Equal(new[] { "a:ProjectChanged:1", "b:ProjectChanged" }, got);
        }

        [Fact]
        public void AFailingSubscriberDoesNotStopTheMessage()
        {
            var got = new List<string>();
            ProgressNotificationInfo reported = null;
            // The failing handler is added first, so good only runs if SpreadMessage calls each
            // subscriber on its own and catches the exception.
            Messaging.NewMessageHandler bad = (s, m, args) => { throw new InvalidOperationException("boom"); };
            Messaging.NewMessageHandler good = (s, m, args) => got.Add(m.ToString());
            ProgressNotification.ProgressEventHandler onError = (s, e) => reported = e;
            Messaging.NewMessage += bad;
            Messaging.NewMessage += good;
            ProgressNotification.NewExceptionEvent += onError;
            try
            {
                Messaging.SpreadMessage(null, Messages.DATA_SAVED);
            }
            finally
            {
                Messaging.NewMessage -= bad;
                Messaging.NewMessage -= good;
                ProgressNotification.NewExceptionEvent -= onError;
            }
            Assert.Equal(new[] { "DATA_SAVED" }, got);
            Assert.NotNull(reported);
            // The thrown exception's message reaches subscribers of NewExceptionEvent through
            // TextTranslated.
            Assert.Contains("boom", reported.TextTranslated);
        }

        [Fact]
        public void RequestExecutionIsRefusedWhenOneSubscriberRefuses()
        {
            Messaging.ExecutionRequestedHandler yes = (s, t) => true;
            // This subscriber refuses only VideoRecording; RequestExecution returns true only when
            // every subscriber returns true.
            Messaging.ExecutionRequestedHandler no = (s, t) => t != ExecutionTopic.VideoRecording;
            Messaging.ExecutionRequested += yes;
            Messaging.ExecutionRequested += no;
            try
            {
                Assert.False(Messaging.RequestExecution(null, ExecutionTopic.VideoRecording));
                Assert.True(Messaging.RequestExecution(null, ExecutionTopic.Video_PlayStart));
            }
            finally
            {
                Messaging.ExecutionRequested -= yes;
                Messaging.ExecutionRequested -= no;
            }
        }

        [Fact]
        public void ErrorsReachTheExceptionEventWithTheirParameters()
        {
            ProgressNotificationInfo seen = null;
            ProgressNotification.ProgressEventHandler h = (s, e) => seen = e;
            ProgressNotification.NewExceptionEvent += h;
            try
            {
                // CreateException takes source, method name, number and a format text, and
                // TextParams fills that text's placeholders afterwards.
                TORLATIXGeneralException ex = ExceptionHandling.CreateException("src", "Open", 3, "File {0} missing");
                ex.TextParams = new object[] { "a.db" };
                ProgressNotification.ProgressException(this, ex);
            }
            finally
            {
                ProgressNotification.NewExceptionEvent -= h;
            }
            Assert.NotNull(seen);
            // The reported text is the method name, a colon, then the format text filled with
            // TextParams.
            Assert.Equal("Open: File a.db missing", seen.TextTranslated);
        }
    }

    public class ConfigTests
    {
        [Fact]
        public void ValuesSurviveSaveAndLoadWithTheirTypes()
        {
            string dir = Path.Combine(Path.GetTempPath(), "coretest-" + Guid.NewGuid().ToString("N"));
            try
            {
                var c = new BaseConfig(null, "test.xml", dir);
                // DontForceSave keeps values in memory. The second instance can read every value
                // only because the later Write call saved all of them to the file.
                c.Set("Main", "Width", ConfigControl.DontForceSave, 1.5f);
                c.Set("Main", "Flag", ConfigControl.DontForceSave, true);
                c.Set("NamingConvention", "Counter_1", ConfigControl.DontForceSave, "S_A", "1");
                c.Set("NamingConvention", "Counter_2", ConfigControl.Write, "U_B", "5");
                Assert.True(File.Exists(c.ConfigFileName));

                var d = new BaseConfig(null, "test.xml", dir);
                // Section and key are given in lower case here but were written in mixed case, so
                // lookups ignore case. The 1.5f float survives the round trip.
                Assert.Equal(1.5f, d.GetFirstFloat("main", "width", -1));
                Assert.True(d.GetFirstBool("Main", "Flag", false));
                // Asking for "Counter" returns both Counter_1 and Counter_2. With the last flag
                // true, each entry comes back as "key=values", and multiple values are joined by
                // "|".
                object[] withKeys = d.Get("NamingConvention", "Counter", null, false, false, true);
                Assert.Equal(new object[] { "Counter_1=S_A|1", "Counter_2=U_B|5" }, withKeys);
                Assert.Equal("fallback", d.GetFirstString("Main", "Missing", "fallback"));
                // A key that is not there gives an empty result, and Scalar turns it into the
                // default 0.
                Assert.Equal(0, BaseConfig.Scalar<int>(d.Get("Main", "Nothing", null, false, false), 0));
            }
            finally
            {
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void EncodedTextsDecodeBack()
        {
            string secret = "user\0pass";
            // Encoding changes the text, and Decode restores it exactly, including the embedded
            // NUL character.
            Assert.NotEqual(secret, BaseConfig.Encode(secret, true));
            Assert.Equal(secret, BaseConfig.Decode(BaseConfig.Encode(secret, true), true));
            // Decrypting with a null key returns the input unchanged.
            Assert.Equal("plain", CryptoLib.DecryptString("plain", null));
        }
    }

    public class CoreLibTests
    {
        [Fact]
        public void CommandLineSwitchesAreRead()
        {
            // Switches may start with "/" or "-", and values follow ":" or "=". A bare argument
            // sets Shell and ShellFile, and the return value is the Instance switch's value.
            string instance = CommandLine.Process(new[] { "/MaintScripts", "-DebugProductsRoot=/opt/x", "/Instance:B", "project.wcf" });
            Assert.Equal("B", instance);
            Assert.True(CommandLine.MaintScripts);
            Assert.False(CommandLine.MaintMode);
            Assert.Equal("/opt/x", CommandLine.DebugProductsRoot);
            Assert.True(CommandLine.Shell);
            Assert.Equal("project.wcf", CommandLine.ShellFile);
            // An empty argument list returns "" and clears MaintScripts, so every Process call
            // resets the static switches first.
            Assert.Equal("", CommandLine.Process(new string[0]));
            Assert.False(CommandLine.MaintScripts);
        }

        [Fact]
        public void ProjectFolderLayoutIsCreated()
        {
            string root = Path.Combine(Path.GetTempPath(), "v9-" + Guid.NewGuid().ToString("N"));
            try
            {
                var v9 = new V9FileStructure(root);
                // Create returns true after building the subfolders, and DatabasePath is the root
                // combined with DATABASE_SUBFOLDER.
                Assert.True(v9.Create());
                Assert.True(Directory.Exists(v9.DatabasePath));
                Assert.True(Directory.Exists(v9.MiscReportPath));
                Assert.True(Directory.Exists(v9.VideoSecPath));
                Assert.True(Directory.Exists(v9.VideoNodPath));
                Assert.Equal(Path.Combine(root, V9FileStructure.DATABASE_SUBFOLDER), v9.DatabasePath);
            }
            finally
            {
                if (Directory.Exists(root)) Directory.Delete(root, true);
            }
        }

        [Fact]
        public void VersionsCompareAndIncrease()
        {
            // Parts are compared as numbers: 10 > 9 makes "2.10.0" the greater version, though a
            // text compare would rank it lower. "1.0" is less than "1.0.1" because its missing
            // part counts as smaller.
            Assert.Equal(1, CoreLib.CompareVersion("2.10.0", "2.9.5"));
            Assert.Equal(-1, CoreLib.CompareVersion("1.0", "1.0.1"));
            // The four numbers are increments per part. Raising the minor part resets the lower
            // ones, so 1.2.3 becomes 1.3.0.
            Assert.Equal("1.2.4", CoreLib.IncVersion("1.2.3", 0, 0, 1, 0));
            Assert.Equal("1.3.0", CoreLib.IncVersion("1.2.3", 0, 1, 0, 0));
        }

        [Fact]
        public void ConversionsFallBackToTheDefault()
        {
            Assert.Equal(7, CoreLib.ToInt("x", 7));
            Assert.Equal(12, CoreLib.ToInt("12", 0));
            Assert.True(CoreLib.ToBool("1"));
            Assert.False(CoreLib.ToBool(DBNull.Value));
            Assert.Equal("[Name]", CoreLib.QFilter("Name"));
            // GenKey trims, upper-cases, and turns spaces and hyphens into underscores: " my key-1
            // " becomes "MY_KEY_1".
            Assert.Equal("MY_KEY_1", CoreLib.GenKey(" my key-1 ", false));
            // The ':' and '/' characters are each replaced by '_'.
            Assert.Equal("a_b_c", V9FileStructure.GetValidFolderAndFilename("a:b/c"));
        }
    }

    public class VXFilterTests
    {
        [Fact]
        public void UserFiltersAreKeptBetweenRuns()
        {
            string file = Path.Combine(Path.GetTempPath(), "vxfilter-" + Guid.NewGuid().ToString("N") + ".xml");
            // VXFilter is a single shared instance, so StorageFile is set back to null in finally.
            VXFilter f = VXFilter.Instance;
            try
            {
                // Setting StorageFile loads queries from that file. Assigning CurrentQuery saves
                // them, which is why the file exists straight away.
                f.StorageFile = file;
                var q = new VXFilterQueryDefinition { Name = "Long pipes " + Guid.NewGuid().ToString("N") };
                q.Conditions.Add(new VXFilterCondition { Column = "OBJ_Length", Operator = ">", Value = "50" });
                f.CurrentQuery = q;
                Assert.True(File.Exists(file));

                f.StorageFile = file;
                // The query is removed only in memory, and setting StorageFile again reloads the
                // file. The query comes back as a new object, which proves it was read from disk.
                f.Queries.RemoveAll(x => x.Name == q.Name);
                f.StorageFile = file;
                VXFilterQueryDefinition back = f.Queries.Single(x => x.Name == q.Name);
                Assert.NotSame(q, back);
                Assert.Equal("OBJ_Length", back.Conditions.Single().Column);
                Assert.Equal(">", back.Conditions.Single().Operator);
            }
            finally
            {
                f.StorageFile = null;
                if (File.Exists(file)) File.Delete(file);
            }
        }

        [Fact]
        public void ConditionsBecomeEntitySqlOnSectionsAndNodes()
        {
            var q = new VXFilterQueryDefinition { Name = "t1" };
            // The apostrophe is doubled inside the quoted literal, a numeric value stays unquoted,
            // and LIKE wraps its value in '%'. Conditions for the same target get parentheses and
            // an "it." prefix and are joined with AND.
            q.Conditions.Add(new VXFilterCondition { Target = VXFilterTarget.Section, Column = "OBJ_Key", Operator = "=", Value = "A'1" });
            q.Conditions.Add(new VXFilterCondition { Target = VXFilterTarget.Section, Column = "OBJ_Length", Operator = ">", Value = "10.5" });
            q.Conditions.Add(new VXFilterCondition { Target = VXFilterTarget.Node, Column = "OBJ_Key", Operator = "like", Value = "SH" });
            VXFilter f = VXFilter.Instance;
            f.StorageFile = null;
            f.CreateFilter(q);
            try
            {
                Assert.True(f.IsFilerActive);
                Assert.Equal("(it.OBJ_Key = 'A''1') AND (it.OBJ_Length > 10.5)", f.SectionConditions);
                Assert.Equal("(it.OBJ_Key LIKE '%SH%')", f.NodeConditions);
                Assert.Same(q, f.LastUserQuery);
            }
            finally
            {
                // ClearFilter turns the filter off and empties the condition strings, as the
                // asserts after the finally block show.
                f.ClearFilter();
            }
            Assert.False(f.IsFilerActive);
            Assert.Equal("", f.SectionConditions);
        }
    }
}

namespace Tests.Core
{
    public class ExtensionTests
    {
        [Fact]
        public void FlagsAndValuesConvert()
        {
            // The format text is split at the comma: the first part is used for true and the
            // second for false.
            Assert.Equal("Ja", true.ToString("Ja,Nein"));
            Assert.Equal("Nein", false.ToString("Ja,Nein"));
            Assert.Equal(3, ((object)"3").ToInt(0));
            // The comma is read as the decimal separator, and the value is rounded to 4 places, so
            // "1,23456" becomes 1.2346.
            Assert.Equal(1.2346, ((object)"1,23456").ToDouble(4, 0));
            // Text that cannot be parsed gives Guid.Empty instead of throwing.
            Assert.Equal(Guid.Empty, ((object)"nope").ToGuid());
            Assert.True("abc".EqualsCaseLess("ABC"));
            // A null date gives an empty string.
            Assert.Equal("", TORLATIX.ValueExtensions.ToShortDateString((DateTime?)null));
            Assert.True("FOREIGN KEY constraint failed".ContainsCaseLess("foreign key"));
        }
    }
}
