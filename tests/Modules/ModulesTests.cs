/*
 * Covers several modules with standalone tests: licence checks with no key, a router and publish
 * socket pair over TCP, XML message building, two named pipe servers, spreadsheet export and
 * import of a DataSet, and solid and vector geometry. No test shares state with another. Pipe
 * names and temporary file names get fresh GUIDs.
 */
using System;
using System.Data;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Text;
using System.Threading;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using TORLATIX.AsyncPipes;
using TORLATIX.Office;
using TORLATIX.ScanExplorer.Messages;
using TORLATIX.WinCan.MQ;
using Xunit;
using NetKey = TORLATIX.Net.Net;

namespace Tests.Modules
{
    public class LicenceTests
    {
        [Fact]
        public void WithoutKeyEveryCheckRefuses()
        {
            // The same string is given to the constructor and to CheckKey, and the check still
            // fails. With no key, every module, standard and import check refuses, LoginModule
            // returns zero or less, and Update rejects the given XML.
            var key = new NetKey("12345");
            Assert.False(key.CheckKey("12345"));
            Assert.Equal(NetKey.LicMode.None, key.KeyMode);
            foreach (NetKey.Modules m in Enum.GetValues(typeof(NetKey.Modules)))
            {
                Assert.Equal(NetKey.LicResult.REJECTED, key.CheckModule(m).Value);
                Assert.True(key.LoginModule(m) <= 0);
            }
            Assert.NotEqual(NetKey.LicResult.Accepted, key.CheckStandard("CH", "VSA", "").Value);
            Assert.NotEqual(NetKey.LicResult.Accepted, key.CheckImport(NetKey.Imports.Citi).Value);
            string msg = null;
            Assert.False(key.Update("<c2v/>", ref msg));
            Assert.Empty(key.FeatureList);
        }
    }

    public class QueueTests
    {
        [Fact]
        public void RouterAnswersTheAskingPeerAndPublishFollowsSubscriptions()
        {
            using (var ctx = new MQContext())
            {
                var router = ctx.CreateRouter();
                // Port 0 lets the system choose a free port; the peers connect to the port read
                // back from LocalEndPoint.
                router.Bind("tcp://*:0");
                var pub = ctx.CreatePublish();
                pub.Bind("tcp://*:0");
                using (var peer = new MQPeer("tcp://localhost:" + router.LocalEndPoint.Port))
                using (var sub = new MQPeer("tcp://localhost:" + pub.LocalEndPoint.Port))
                {
                    peer.Send(Guid.Empty + "/CMD", "<x/>");
                    MQMessage req = null;
                    // Receive is polled up to 100 times at 20 ms intervals, about two seconds,
                    // until a message arrives.
                    for (int i = 0; i < 100 && router.Receive(ref req) != MQSocket.ReceiveResult.Success; i++) Thread.Sleep(20);
                    Assert.NotNull(req);
                    // Frame 0 is the sending peer's identity, and the reply carries it back as its
                    // first frame so the router can address that peer. Frame 1 holds the path the
                    // peer sent, split at the slash.
                    Assert.Equal(3, req.frames.Length);
                    Assert.Equal(new[] { Guid.Empty.ToString(), "CMD" }, MQMessageUtil.SplitPath(req.frames[1].ToString()));
                    var reply = new MQMessage();
                    reply.AddFrame(req.frames[0]);
                    reply.AddFrame("answer");
                    Assert.Equal(MQSocket.SendResult.Success, router.Send_Retry(reply, 1));
                    Assert.Equal("answer", peer.Receive(2000).frames[0].ToString());

                    sub.Subscribe("P1/");
                    // About a second of HandleSubscriptions calls lets the publisher register the
                    // P1/ subscription before anything is sent. The P2 message matches no
                    // subscription, so the first message received is the P1 one, with its path
                    // joined by slashes.
                    for (int i = 0; i < 50; i++) { pub.HandleSubscriptions(); Thread.Sleep(20); }
                    pub.Send(MQMessageUtil.CreateMQMessage("P2", "a", "b", "no"));
                    pub.Send(MQMessageUtil.CreateMQMessage("P1", "a", "b", "yes"));
                    var got = sub.Receive(2000);
                    Assert.Equal("P1/a/b", got.frames[0].ToString());
                    Assert.Equal("yes", got.frames[1].ToString());
                }
            }
        }

        [Fact]
        public void XmlMessageCarriesTheId()
        {
            var id = Guid.NewGuid();
            var m = new XMLMessage(100);
            m.WriteStartTag("CMD");
            m.WriteStartTag("SECTION", id);
            // The value holds characters that must be escaped in XML, and parsing the result must
            // give back the same text. A null attribute must not be written at all.
            m.WriteAttribute("KEY", "a<b\"c");
            m.WriteAttribute("NONE", null);
            m.WriteEndTag("SECTION");
            m.WriteEndTag("CMD");
            m.EndMessage();
            Assert.Equal(id, XMLMessage.GetID(m.ToString()));
            Assert.DoesNotContain("NONE", m.ToString());
            Assert.Equal("a<b\"c", System.Xml.Linq.XElement.Parse(m.ToString()).Element("SECTION").Attribute("KEY").Value);
        }
    }

    public class PipeTests
    {
        [Fact]
        public void MessagesGoBothWaysOverTheNamedPipe()
        {
            // Eight hex digits of a fresh GUID keep the pipe name unique to this run.
            var name = "modules_test_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var server = new NamedPipeStreamServer(name))
            {
                GenericMessage received = null;
                var done = new ManualResetEvent(false);
                server.MessageReceived += (s, a) => { received = (GenericMessage)MessageSerializers.DeserializeMessage(a.Message); done.Set(); };
                using (var client = new NamedPipeClientStream(".", name, PipeDirection.InOut))
                {
                    client.Connect(3000);
                    var data = MessageSerializers.SerializeMessage(new GenericMessage(GenericMessage.SAVE_OBS_MESSAGE_FROM_EXP, "1;2;ä"));
                    // The server reads each message as a 4-byte length from BitConverter followed
                    // by that many bytes. Its reply uses the same framing, so "hi" arrives with
                    // length 2.
                    client.Write(BitConverter.GetBytes(data.Length), 0, 4);
                    client.Write(data, 0, data.Length);
                    client.Flush();
                    Assert.True(done.WaitOne(3000));
                    Assert.Equal(GenericMessage.SAVE_OBS_MESSAGE_FROM_EXP, received.MessageType);
                    Assert.Equal("1;2;ä", received.Parameters);

                    // The server may not yet report the connection when the first message has
                    // arrived, so this loop waits up to about a second.
                    for (int i = 0; i < 50 && !server.IsConnected; i++) Thread.Sleep(20);
                    Assert.True(server.SendMessage(Encoding.UTF8.GetBytes("hi")));
                    var head = new byte[4];
                    Assert.Equal(4, client.Read(head, 0, 4));
                    Assert.Equal(2, BitConverter.ToInt32(head, 0));
                }
            }
            // Bytes without a separator cannot be turned back into a message and throw
            // FormatException.
            Assert.Throws<FormatException>(() => MessageSerializers.DeserializeMessage(Encoding.UTF8.GetBytes("no separator")));
        }

        [Fact]
        public void InterprocessServerHandsOnEachClientText()
        {
            var name = "modules_ips_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var server = new InterprocessServer(name);
            string got = null;
            var done = new ManualResetEvent(false);
            server.NewClientMessage += m => { got = m; done.Set(); };
            server.Run();
            try
            {
                using (var c = new NamedPipeClientStream(".", name, PipeDirection.Out))
                {
                    c.Connect(3000);
                    // Unlike the stream server above, this server gets raw UTF-8 text with no
                    // length prefix, and it passes the whole text to NewClientMessage.
                    var b = Encoding.UTF8.GetBytes("{caller-guid}");
                    c.Write(b, 0, b.Length);
                }
                Assert.True(done.WaitOne(3000));
                Assert.Equal("{caller-guid}", got);
            }
            finally { server.Stop(); }
        }
    }

    public class OfficeTests
    {
        [Fact]
        public void ExcelExportReadsBack()
        {
            var ds = new DataSet();
            var t = ds.Tables.Add("CODES");
            t.Columns.Add("ID", typeof(Guid)); t.Columns.Add("TEXT", typeof(string)); t.Columns.Add("N", typeof(double));
            var id = Guid.NewGuid();
            t.Rows.Add(id, "Riss <längs>", 1.5);
            ds.Tables.Add("OTHER").Columns.Add("X");
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            try
            {
                Assert.True(new OfficeLib().ExportToExcel(ds, file));
                // The sheet is requested as "codes" while the table is named CODES, so the lookup
                // ignores case. Values come back as strings: the GUID in its text form and 1.5 as
                // "1.5". A missing sheet yields an empty table.
                var back = new OfficeLib().ImportFromExcel(file, "codes");
                Assert.Equal(new[] { "ID", "TEXT", "N" }, back.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                Assert.Single(back.Rows.Cast<DataRow>());
                Assert.Equal(id.ToString(), back.Rows[0]["ID"]);
                Assert.Equal("Riss <längs>", back.Rows[0]["TEXT"]);
                Assert.Equal("1.5", back.Rows[0]["N"]);
                Assert.Empty(new OfficeLib().ImportFromExcel(file, "missing").Rows.Cast<DataRow>());
            }
            finally { File.Delete(file); }
            // Anything other than a DataSet makes the export return false rather than throw.
            Assert.False(new OfficeLib().ExportToExcel(new object(), file));
        }
    }

    public class GeometryTests
    {
        [Fact]
        public void SolidsMoveAndAreHitForReal()
        {
            var box = Solid.CreateBox(2, 2, 2);
            // Shifting the 2-unit box by -1 on each axis makes it span -1 to 1, and a quarter turn
            // about Z leaves that extent unchanged.
            box.Translate(-1, -1, -1);
            box.Rotate(Math.PI / 2, Vector3D.AxisZ);
            // The segment runs along X from 5 to -5 at y 0.3, z 0.1, so it crosses the faces at x
            // 1 and then x -1. The second segment, at y 5, misses the box.
            var hits = box.FindClosestTriangle(new Identity(), new Segment3D(new Point3D(5, 0.3, 0.1), new Point3D(-5, 0.3, 0.1)));
            Assert.Equal(2, hits.Count);
            Assert.Equal(1.0, hits[0].IntersectionPoint.X, 6);
            Assert.Equal(-1.0, hits[1].IntersectionPoint.X, 6);
            Assert.Empty(box.FindClosestTriangle(new Identity(), new Segment3D(new Point3D(5, 5, 0), new Point3D(4, 5, 0))));

            var line = new Line(new Point3D(1, 0, 0), new Point3D(2, 0, 0));
            // A quarter turn about Z takes the start point (1, 0, 0) to (0, 1, 0).
            line.Rotate(Math.PI / 2, Vector3D.AxisZ);
            Assert.Equal(0.0, line.StartPoint.X, 9); Assert.Equal(1.0, line.StartPoint.Y, 9);
            var c = Vector3D.Cross(Vector3D.AxisX, Vector3D.AxisY);
            Assert.Equal(1.0, c.Z, 9);
            Assert.Equal(25.0, Point3D.DistanceSquared(new Point3D(0, 0, 0), new Point3D(3, 4, 0)), 9);
            // Two unit boxes, one shifted five along X, do not overlap, so Intersection returns
            // null.
            Assert.Null(Solid.Intersection(Solid.CreateBox(1, 1, 1), new SolidCopy(Solid.CreateBox(1, 1, 1), 5)));
        }

        private class SolidCopy : Solid
        {
            /// <summary>
            /// Builds on Solid's copy constructor and then shifts the result by dx along X.
            /// </summary>
            public SolidCopy(Solid s, double dx) : base(s) { Translate(dx, 0, 0); }
        }
    }
}
