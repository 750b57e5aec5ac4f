/*
 * Runs the generated entity context against the replacement provider with LINQ, Entity SQL, store
 * queries, navigation loading, updates and optimistic concurrency. The constructor builds a fresh
 * file per test from the embedded Project.sql schema. It seeds one project, two sections, one
 * inspection under the first section and three observations. Context opens a new context on the
 * same file each time, so two contexts see each other's saved changes. Dispose deletes the file
 * and its side files.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Objects;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using TORLATIX.WinCan.Data.EF;
using Xunit;

namespace Tests.SqlServerCe
{
    // The EF4 provider of the SQL Server Compact replacement, on the project's entity model over a SQLite file
    // made from the project schema that lib ships.
    public class SqlCeEntityTests : IDisposable
    {
        private readonly string file = Path.Combine(Path.GetTempPath(), "sqlce-ef-" + Guid.NewGuid().ToString("N") + ".sdf");
        /// <summary>
        /// The keys are fixed per instance so the tests can find seeded rows: s2 is the section
        /// marked deleted, and i1 hangs under s1.
        /// </summary>
        private readonly Guid project = Guid.NewGuid(), s1 = Guid.NewGuid(), s2 = Guid.NewGuid(), i1 = Guid.NewGuid();

        public SqlCeEntityTests()
        {
            string cs = "Data Source=" + file;
            new SqlCeEngine(cs).CreateDatabase();
            string schema;
            // The schema script is a manifest resource of the assembly that holds EntityContext,
            // and it runs as a single command holding all its statements.
            using (var s = typeof(EntityContext).Assembly.GetManifestResourceStream("TORLATIX.WinCan.Database.Schema.Project.sql"))
            using (var r = new StreamReader(s)) schema = r.ReadToEnd();
            using (var c = new SqlCeConnection(cs))
            {
                c.Open();
                new SqlCeCommand(schema, c).ExecuteNonQuery();
            }
            using (var ctx = Context())
            {
                ctx.PROJECT.AddObject(new PROJECT { PRJ_PK = project, PRJ_Key = "P" });
                // S1 has SortOrder 2 and S2 has SortOrder 1, so ordering by SortOrder puts S2
                // first while ordering by key puts S1 first. Only S2 carries a Deleted time.
                ctx.SECTION.AddObject(new SECTION { OBJ_PK = s1, OBJ_Project_FK = project, OBJ_Key = "S1", OBJ_Length = 12.5m, OBJ_SortOrder = 2 });
                ctx.SECTION.AddObject(new SECTION { OBJ_PK = s2, OBJ_Project_FK = project, OBJ_Key = "S2", OBJ_Length = 7m, OBJ_SortOrder = 1, OBJ_Deleted = new DateTime(2020, 1, 2, 3, 4, 5) });
                ctx.SECINSP.AddObject(new SECINSP { INS_PK = i1, INS_Section_FK = s1, INS_StartDate = new DateTime(2021, 6, 7) });
                for (int k = 0; k < 3; k++)
                    ctx.SECOBS.AddObject(new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Inspection_FK = i1, OBS_Distance = k * 1.5m, OBS_OpCode = "C" + k });
                // 1 project + 2 sections + 1 inspection + 3 observations = 7 saved entities.
                Assert.Equal(7, ctx.SaveChanges());
            }
        }

        public void Dispose()
        {
            foreach (var f in new[] { file, file + "-wal", file + "-shm" })
                if (File.Exists(f)) File.Delete(f);
        }

        private EntityContext Context() { return new EntityContext(EntityContext.ConnectionString("Data Source=" + file)); }

        [Fact]
        public void QueryShapes()
        {
            using (var ctx = Context())
            {
                var s = ctx.SECTION.Single(x => x.OBJ_PK == s2);
                Assert.Equal(7m, s.OBJ_Length);
                // Decimal and nullable datetime columns must read back with their exact values.
                Assert.Equal(new DateTime(2020, 1, 2, 3, 4, 5), s.OBJ_Deleted);
                Assert.Equal(new[] { "S2", "S1" }, ctx.SECTION.OrderBy(x => x.OBJ_SortOrder).Select(x => x.OBJ_Key).ToArray());
                // Ordered by key, skipping one and taking one gives the second key, S2.
                Assert.Equal("S2", ctx.SECTION.OrderBy(x => x.OBJ_Key).Skip(1).Take(1).Single().OBJ_Key);
                // Only S1 is both undeleted and has an inspection.
                Assert.Equal("S1", ctx.SECTION.Where(x => x.OBJ_Deleted == null && x.SECINSP.Any()).Single().OBJ_Key);
                // The lowercase key still finds S1, so key comparison in the store ignores case.
                Assert.Equal(1, ctx.SECTION.Count(x => x.OBJ_Key == "s1"));
                // Two navigation hops, from observation to inspection to section, must translate
                // into joins; all three observations sit under S1.
                Assert.Equal(3, ctx.SECOBS.Count(o => o.SECINSP.SECTION.OBJ_Key == "S1"));
                Assert.Equal(4.5m, ctx.SECOBS.Sum(o => o.OBS_Distance));
                // Ordered by key, S1 with one inspection comes first and S2 with none comes
                // second.
                var counts = ctx.SECTION.OrderBy(x => x.OBJ_Key).Select(x => new { x.OBJ_Key, N = x.SECINSP.Count() }).ToList();
                Assert.Equal(1, counts[0].N);
                Assert.Equal(0, counts[1].N);
                // Contains over a local list is translated into the query; the random second guid
                // matches nothing, so the count is 1.
                var keys = new List<Guid> { s1, Guid.NewGuid() };
                Assert.Equal(1, ctx.SECTION.Count(x => keys.Contains(x.OBJ_PK)));
                // Include must load all three observations along with the single inspection.
                Assert.Equal(3, ctx.SECINSP.Include("SECOBS").Single().SECOBS.Count);
                // A nested ordered FirstOrDefault per inspection must give C0.
                Assert.Equal("C0", ctx.SECINSP.Select(i => i.SECOBS.OrderBy(o => o.OBS_OpCode).FirstOrDefault()).Single().OBS_OpCode);
            }
        }

        [Fact]
        public void LoadFillsNavigationOnDemand()
        {
            using (var ctx = Context())
            {
                var s = ctx.SECTION.Single(x => x.OBJ_PK == s1);
                // The query does not fill navigation collections; IsLoaded stays false until Load
                // reads the one inspection.
                Assert.False(s.SECINSP.IsLoaded);
                s.SECINSP.Load();
                Assert.True(s.SECINSP.IsLoaded);
                Assert.Equal(i1, s.SECINSP.Single().INS_PK);
            }
        }

        [Fact]
        public void EntitySqlWithParameterAndStoreQuery()
        {
            using (var ctx = Context())
            {
                // @key in the Entity SQL binds to an ObjectParameter named without the @ prefix.
                var pks = ctx.CreateQuery<Guid>("SELECT VALUE s.OBJ_PK FROM SECTION AS s WHERE s.OBJ_Key = @key", new ObjectParameter("key", "S2")).ToList();
                Assert.Equal(new[] { s2 }, pks);
                // A guid literal written into Entity SQL as guid'...' must also be parsed.
                var node = ctx.CreateQuery<SECTION>("SELECT VALUE sec FROM SECTION AS sec WHERE sec.OBJ_PK = guid'" + s1 + "'", new ObjectParameter[0]).Single();
                Assert.Equal("S1", node.OBJ_Key);
                // ExecuteStoreQuery sends the SQL straight to the provider and maps its single
                // column to Guid.
                Assert.Equal(s1, ctx.ExecuteStoreQuery<Guid>("SELECT OBJ_PK FROM SECTION WHERE OBJ_Key = 'S1'").Single());
                // TOP 1 in store SQL must go through the dialect translation; descending key order
                // gives S2.
                Assert.Equal("S2", ctx.ExecuteStoreQuery<string>("SELECT TOP 1 OBJ_Key FROM SECTION ORDER BY OBJ_Key DESC").Single());
            }
        }

        [Fact]
        public void SaveChangesUpdatesAndDeletes()
        {
            using (var ctx = Context())
            {
                var s = ctx.SECTION.Single(x => x.OBJ_PK == s2);
                s.OBJ_Key = "S2b";
                s.OBJ_Deleted = null;
                ctx.DeleteObject(ctx.SECOBS.First(o => o.OBS_OpCode == "C0"));
                // One modified section plus one deleted observation makes 2 saved entries.
                Assert.Equal(2, ctx.SaveChanges());
            }
            // A second context reads from the file again, so the checks cannot be answered by the
            // first context's objects.
            using (var ctx = Context())
            {
                var s = ctx.SECTION.Single(x => x.OBJ_PK == s2);
                Assert.Equal("S2b", s.OBJ_Key);
                Assert.Null(s.OBJ_Deleted);
                // Three observations less the deleted C0 leaves 2.
                Assert.Equal(2, ctx.SECOBS.Count());
            }
        }

        [Fact]
        public void LostUpdateRaisesConcurrencyError()
        {
            using (var a = Context())
            using (var b = Context())
            {
                // Both contexts load the same observation, and a deletes it and saves first.
                var x = a.SECOBS.First();
                var y = b.SECOBS.Single(o => o.OBS_PK == x.OBS_PK);
                a.DeleteObject(x);
                a.SaveChanges();
                y.OBS_OpCode = "Z";
                // b's update finds no row to change, which must surface as
                // OptimisticConcurrencyException and not pass silently.
                Assert.Throws<OptimisticConcurrencyException>(() => b.SaveChanges());
            }
        }
    }
}
