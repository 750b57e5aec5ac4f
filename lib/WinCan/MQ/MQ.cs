// The message-queue link to the 3D/map viewer programs: a publish socket and a request router over TCP on this
// machine (each message is a list of frames). MQPeer stands in for the viewer program on the other end.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TORLATIX.WinCan.MQ
{
    /// <summary>
    /// One frame of a message, held as raw bytes. Text frames are UTF-8, and ToString decodes the
    /// bytes back the same way.
    /// </summary>
    public class MQFrame
    {
        /// <summary>
        /// A null array becomes an empty one, so Data is never null and WriteTo can always take its
        /// length.
        /// </summary>
        public MQFrame(byte[] data) { Data = data ?? new byte[0]; }
        public MQFrame(string text) : this(Encoding.UTF8.GetBytes(text ?? string.Empty)) { }
        public byte[] Data { get; }
        public override string ToString() => Encoding.UTF8.GetString(Data);
    }

    /// <summary>
    /// An ordered list of frames. On the wire it is a 32-bit frame count, then a 32-bit length and
    /// the bytes for each frame, little-endian as BinaryWriter writes them.
    /// </summary>
    public class MQMessage
    {
        private readonly List<MQFrame> m_frames = new List<MQFrame>();
        public MQMessage() { }
        public MQMessage(IEnumerable<MQFrame> frames) { m_frames.AddRange(frames); }
        /// <summary>
        /// Returns a fresh array on every call, so callers cannot change the message through it.
        /// </summary>
        public MQFrame[] frames => m_frames.ToArray();
        public void AddFrame(MQFrame frame) { m_frames.Add(frame); }
        public void AddFrame(string text) { m_frames.Add(new MQFrame(text)); }

        internal void WriteTo(Stream s)
        {
            // The writer is left undisposed, because disposing a BinaryWriter closes the stream
            // under it, here the peer's connection.
            var w = new BinaryWriter(s);
            w.Write(m_frames.Count);
            foreach (var f in m_frames) { w.Write(f.Data.Length); w.Write(f.Data); }
            w.Flush();
        }

        internal static MQMessage ReadFrom(Stream s)
        {
            var r = new BinaryReader(s);
            int n;
            // An end of stream before the count means the connection closed cleanly and gives
            // null, which ends the socket's Read loop. An end while reading a frame length is not
            // caught here.
            try { n = r.ReadInt32(); } catch (EndOfStreamException) { return null; }
            // The bounds on count and length keep a corrupt stream from allocating huge buffers.
            // Either failure throws InvalidDataException, which the socket's Read treats as the
            // peer going away.
            if (n < 0 || n > 10000) throw new InvalidDataException("Bad frame count " + n);
            var m = new MQMessage();
            for (int i = 0; i < n; i++)
            {
                int len = r.ReadInt32();
                if (len < 0 || len > 64 * 1024 * 1024) throw new InvalidDataException("Bad frame length " + len);
                m.AddFrame(new MQFrame(r.ReadBytes(len)));
            }
            return m;
        }
    }

    public static class MQMessageUtil
    {
        public const char PathSeparator = '/';

        /// <summary>
        /// Each part goes through Convert.ToString, so CreatePath(12, "update", "pipe") gives
        /// "12/update/pipe" and a null part becomes an empty segment.
        /// </summary>
        public static string CreatePath(params object[] parts) => string.Join(PathSeparator.ToString(), parts.Select(p => Convert.ToString(p)));

        /// <summary>
        /// Gives null for a null or empty path, not an empty array.
        /// </summary>
        public static string[] SplitPath(string path) => string.IsNullOrEmpty(path) ? null : path.Split(PathSeparator);

        /// <summary>A message of two frames: the path project/command/type and the body (left out when null).</summary>
        public static MQMessage CreateMQMessage(object projectPK, string command, string type, string body)
        {
            // The path frame is the topic that MQPublish matches subscription prefixes against.
            var m = new MQMessage();
            m.AddFrame(CreatePath(projectPK, command, type));
            if (body != null) m.AddFrame(body);
            return m;
        }
    }

    /// <summary>Opens the sockets; endpoints are mapped to TCP ports on this machine.</summary>
    public class MQContext : IDisposable
    {
        /// <summary>The address sockets bind to and peers connect to (this machine).</summary>
        public static IPAddress Address = IPAddress.Loopback;
        /// <summary>Ports for endpoint names that carry none ("tcp://*:5555" carries its own).</summary>
        public static readonly Dictionary<string, int> Ports = new Dictionary<string, int>();

        /// <summary>
        /// Every socket made here is kept so that disposing the context closes them all.
        /// </summary>
        private readonly List<MQSocket> m_sockets = new List<MQSocket>();

        public MQPublish CreatePublish() { var s = new MQPublish(); m_sockets.Add(s); return s; }
        public MQRouter CreateRouter() { var s = new MQRouter(); m_sockets.Add(s); return s; }

        /// <summary>
        /// Maps an endpoint name to a port on Address, ignoring any host part of the name. A
        /// numeric tail after the last colon comes first, then a name registered in Ports, then a
        /// port hashed from the name.
        /// </summary>
        public static IPEndPoint Resolve(string endpoint)
        {
            int port;
            int colon = endpoint.LastIndexOf(':');
            if (colon >= 0 && int.TryParse(endpoint.Substring(colon + 1), out port)) return new IPEndPoint(Address, port);
            // Ports is static and shared by every context, so it is read under its lock.
            lock (Ports)
            {
                if (!Ports.TryGetValue(endpoint, out port))
                {
                    // A stable hash lets both sides derive the same port from the same name
                    // without registering it. For "ab", h = 97*31+98 = 3105, giving 47000+105 =
                    // 47105. The unsigned cast keeps the remainder in 0..999 even when h has
                    // wrapped negative.
                    int h = 0;
                    foreach (char c in endpoint) h = unchecked(h * 31 + c);
                    port = 47000 + (int)((uint)h % 1000);
                }
            }
            return new IPEndPoint(Address, port);
        }

        public void Dispose()
        {
            foreach (var s in m_sockets) s.Dispose();
            m_sockets.Clear();
        }
    }

    /// <summary>
    /// Base of both socket kinds. A listener's accept thread turns each connection into a Peer with
    /// its own reader thread. Every complete message from any peer lands in m_incoming, tagged with
    /// its sender, for the subclass to drain.
    /// </summary>
    public abstract class MQSocket : IDisposable
    {
        public enum ReceiveResult { Success, NoMessage, Error }
        public enum SendResult { Success, Failed }

        protected class Peer
        {
            public TcpClient Client;
            public NetworkStream Stream;
            /// <summary>
            /// A random 32-hex-digit id per connection, which MQRouter uses to address replies.
            /// </summary>
            public string Identity = Guid.NewGuid().ToString("N");
            /// <summary>
            /// Locked on itself by MQPublish, since HandleSubscriptions and Send may run on
            /// different threads.
            /// </summary>
            public readonly List<string> Subscriptions = new List<string>();
        }

        private TcpListener m_listener;
        private volatile bool m_disposed;
        /// <summary>
        /// Changed by the accept and reader threads and read by senders, so every access goes under
        /// a lock on the list.
        /// </summary>
        protected readonly List<Peer> m_peers = new List<Peer>();
        protected readonly ConcurrentQueue<Tuple<Peer, MQMessage>> m_incoming = new ConcurrentQueue<Tuple<Peer, MQMessage>>();

        public IPEndPoint LocalEndPoint => (IPEndPoint)m_listener?.LocalEndpoint;

        /// <summary>
        /// Call once per socket, before peers connect. The accept loop runs on a background thread,
        /// so it does not keep the process alive.
        /// </summary>
        public void Bind(string endpoint)
        {
            m_listener = new TcpListener(MQContext.Resolve(endpoint));
            m_listener.Start();
            new Thread(Accept) { IsBackground = true, Name = "mq " + endpoint }.Start();
        }

        private void Accept()
        {
            while (!m_disposed)
            {
                TcpClient c;
                // Stopping the listener in Dispose makes this call throw, which is how the accept
                // thread ends.
                try { c = m_listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                var peer = new Peer { Client = c, Stream = c.GetStream() };
                lock (m_peers) m_peers.Add(peer);
                new Thread(() => Read(peer)) { IsBackground = true }.Start();
            }
        }

        private void Read(Peer peer)
        {
            try
            {
                MQMessage m;
                // m_disposed is checked only between messages. A read that is blocked ends when
                // Dispose closes the client and the read throws.
                while (!m_disposed && (m = MQMessage.ReadFrom(peer.Stream)) != null)
                    m_incoming.Enqueue(Tuple.Create(peer, m));
            }
            catch (Exception) { }
            // Dropping the peer here is what makes Send_Retry report Failed for an identity that
            // has disconnected.
            lock (m_peers) m_peers.Remove(peer);
            peer.Client.Close();
        }

        protected static bool SendTo(Peer peer, MQMessage message)
        {
            try
            {
                // The lock on the peer keeps two threads from interleaving the frames of different
                // messages on one stream.
                lock (peer) message.WriteTo(peer.Stream);
                return true;
            }
            catch (Exception) { return false; }
        }

        public void Dispose()
        {
            // Set first, so the reader and accept loops see it when the closes below wake them.
            m_disposed = true;
            try { m_listener?.Stop(); } catch (Exception) { }
            lock (m_peers)
            {
                foreach (var p in m_peers) p.Client.Close();
                m_peers.Clear();
            }
        }
    }

    /// <summary>Sends each message to every peer that subscribed to a prefix of its first frame.</summary>
    public class MQPublish : MQSocket
    {
        /// <summary>Takes in the subscriptions peers sent: a one-frame message "+prefix" or "-prefix".</summary>
        public void HandleSubscriptions()
        {
            Tuple<Peer, MQMessage> item;
            // Nothing runs this automatically: the owner must call it, and a peer's subscription
            // takes effect only then.
            while (m_incoming.TryDequeue(out item))
            {
                var f = item.Item2.frames;
                // Messages with more or fewer than one frame are dropped from the queue unread.
                if (f.Length != 1) continue;
                var s = f[0].ToString();
                // A bare "+" adds the empty prefix, which every topic starts with. Duplicates are
                // kept, and "-" removes only one copy.
                if (s.StartsWith("+")) lock (item.Item1.Subscriptions) item.Item1.Subscriptions.Add(s.Substring(1));
                else if (s.StartsWith("-")) lock (item.Item1.Subscriptions) item.Item1.Subscriptions.Remove(s.Substring(1));
            }
        }

        public SendResult Send(MQMessage message)
        {
            var f = message.frames;
            var topic = f.Length > 0 ? f[0].ToString() : string.Empty;
            Peer[] peers;
            // The snapshot is taken under the lock, so writes happen without holding the peer
            // list.
            lock (m_peers) peers = m_peers.ToArray();
            foreach (var p in peers)
            {
                bool wanted;
                // A message with no frames has the empty topic, which only an empty-prefix
                // subscription matches.
                lock (p.Subscriptions) wanted = p.Subscriptions.Any(topic.StartsWith);
                if (wanted) SendTo(p, message);
            }
            // Success is returned whatever the individual writes returned.
            return SendResult.Success;
        }
    }

    /// <summary>Requests from peers come in with the sender's identity as first frame; replies go back by it.</summary>
    public class MQRouter : MQSocket
    {
        /// <summary>
        /// Does not wait: it returns NoMessage when the queue is empty. A peer's ["a","b"] comes
        /// out as [identity, "a", "b"], the shape Send_Retry expects back.
        /// </summary>
        public ReceiveResult Receive(ref MQMessage message)
        {
            Tuple<Peer, MQMessage> item;
            if (!m_incoming.TryDequeue(out item)) return ReceiveResult.NoMessage;
            var m = new MQMessage();
            m.AddFrame(item.Item1.Identity);
            foreach (var f in item.Item2.frames) m.AddFrame(f);
            message = m;
            return ReceiveResult.Success;
        }

        /// <summary>
        /// The first frame must be the identity from Receive, and only the remaining frames go to
        /// the peer. retries counts extra attempts, so 2 allows up to three writes, each after
        /// looking the peer up again.
        /// </summary>
        public SendResult Send_Retry(MQMessage message, int retries)
        {
            var f = message.frames;
            if (f.Length < 1) return SendResult.Failed;
            var id = f[0].ToString();
            var rest = new MQMessage(f.Skip(1));
            for (int i = 0; i <= retries; i++)
            {
                Peer peer;
                lock (m_peers) peer = m_peers.FirstOrDefault(p => p.Identity == id);
                // A peer absent from the list has disconnected, so no further attempt is made.
                if (peer == null) return SendResult.Failed;
                if (SendTo(peer, rest)) return SendResult.Success;
            }
            return SendResult.Failed;
        }
    }

    /// <summary>Stands in for the viewer program on the other end: connects, subscribes, asks and listens.</summary>
    public class MQPeer : IDisposable
    {
        private readonly TcpClient m_client = new TcpClient();
        private readonly NetworkStream m_stream;

        /// <summary>
        /// Connects at once to the port Resolve gives, so the other side must already be bound.
        /// </summary>
        public MQPeer(string endpoint)
        {
            var ep = MQContext.Resolve(endpoint);
            m_client.Connect(ep);
            m_stream = m_client.GetStream();
        }

        /// <summary>
        /// The publishing side's HandleSubscriptions reads this as adding the prefix.
        /// </summary>
        public void Subscribe(string prefix) { Send("+" + prefix); }

        public void Send(params string[] frames)
        {
            var m = new MQMessage();
            foreach (var f in frames) m.AddFrame(f);
            m.WriteTo(m_stream);
        }

        /// <summary>The next message, or null when none came within the time. It waits by polling: on Mono a read
        /// that times out still takes the next bytes that arrive, and the stream would lose its framing.</summary>
        public MQMessage Receive(int timeoutMs)
        {
            // Poll takes microseconds, hence the factor of 1000. It also reports readable once the
            // connection has closed, and ReadFrom then returns null. Once data is there, ReadFrom
            // waits for the whole message.
            return m_client.Client.Poll(timeoutMs * 1000, SelectMode.SelectRead) ? MQMessage.ReadFrom(m_stream) : null;
        }

        public void Dispose() { m_client.Close(); }
    }
}
