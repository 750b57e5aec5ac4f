using System;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading;

namespace TORLATIX.AsyncPipes
{
    public class MessageEventArgs : EventArgs
    {
        public MessageEventArgs(byte[] message) { Message = message; }
        public byte[] Message { get; }
    }

    public delegate void MessageEventHandler(object sender, MessageEventArgs args);

    /// <summary>
    /// The server end of a named pipe that one client program connects to. Messages go both ways, each one
    /// framed as a 4-byte length and its bytes. When the client leaves, the server waits for the next one.
    /// </summary>
    public class NamedPipeStreamServer : IDisposable
    {
        private readonly string m_name;
        private readonly Thread m_thread;
        private readonly object m_lock = new object();
        private NamedPipeServerStream m_stream;
        private volatile bool m_disposed;

        public event MessageEventHandler MessageReceived;

        public NamedPipeStreamServer(string pipeName)
        {
            m_name = pipeName;
            m_thread = new Thread(Serve) { IsBackground = true, Name = "pipe " + pipeName };
            m_thread.Start();
        }

        public string PipeName => m_name;

        public bool IsConnected
        {
            get { lock (m_lock) return m_stream != null && m_stream.IsConnected; }
        }

        /// <summary>Sends one message to the connected client; dropped when no client is connected.</summary>
        public bool SendMessage(byte[] data)
        {
            lock (m_lock)
            {
                if (m_stream == null || !m_stream.IsConnected) return false;
                PipeFrames.Write(m_stream, data);
                return true;
            }
        }

        private void Serve()
        {
            while (!m_disposed)
            {
                NamedPipeServerStream stream = null;
                try
                {
                    stream = new NamedPipeServerStream(m_name, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
                    stream.WaitForConnection();
                    if (m_disposed) break;
                    lock (m_lock) m_stream = stream;
                    byte[] message;
                    while (!m_disposed && (message = PipeFrames.Read(stream)) != null)
                        MessageReceived?.Invoke(this, new MessageEventArgs(message));
                }
                catch (Exception)
                {
                    if (!m_disposed) Thread.Sleep(200);
                }
                finally
                {
                    lock (m_lock) m_stream = null;
                    stream?.Dispose();
                }
            }
        }

        /// <summary>Ends the link to the client and stops listening, which frees the pipe name.</summary>
        public void Disconnect() { Dispose(); }

        public void Dispose()
        {
            if (m_disposed) return;
            m_disposed = true;
            lock (m_lock) { m_stream?.Dispose(); m_stream = null; }
            PipeFrames.Unblock(m_name);
        }
    }

    internal static class PipeFrames
    {
        internal static void Write(Stream s, byte[] data)
        {
            s.Write(BitConverter.GetBytes(data.Length), 0, 4);
            s.Write(data, 0, data.Length);
            s.Flush();
        }

        /// <summary>The next message, or null at the end of the stream.</summary>
        internal static byte[] Read(Stream s)
        {
            var head = ReadExactly(s, 4);
            if (head == null) return null;
            int len = BitConverter.ToInt32(head, 0);
            if (len < 0 || len > 64 * 1024 * 1024) throw new InvalidDataException("Bad message length " + len);
            return len == 0 ? new byte[0] : ReadExactly(s, len);
        }

        internal static byte[] ReadExactly(Stream s, int count)
        {
            var buf = new byte[count];
            int got = 0;
            while (got < count)
            {
                int n = s.Read(buf, got, count - got);
                if (n <= 0) return null;
                got += n;
            }
            return buf;
        }

        /// <summary>Releases a server thread that waits for a client, by connecting once.</summary>
        internal static void Unblock(string name)
        {
            try { using (var c = new NamedPipeClientStream(".", name, PipeDirection.InOut)) c.Connect(200); }
            catch (Exception) { }
        }
    }

    /// <summary>
    /// A named pipe on which other programs each send one text message per connection (UTF-8, until they close).
    /// </summary>
    public class InterprocessServer
    {
        public delegate void NewMessageHandler(string message);
        public event NewMessageHandler NewClientMessage;

        private readonly string m_name;
        private Thread m_thread;
        private volatile bool m_running;

        public InterprocessServer(string pipeName) { m_name = pipeName; }

        public void Run()
        {
            if (m_running) return;
            m_running = true;
            m_thread = new Thread(Serve) { IsBackground = true, Name = "pipe " + m_name };
            m_thread.Start();
        }

        public void Stop()
        {
            if (!m_running) return;
            m_running = false;
            PipeFrames.Unblock(m_name);
        }

        private void Serve()
        {
            while (m_running)
            {
                try
                {
                    // one server for all clients: one that connects while the last message is handled waits for it
                    using (var stream = new NamedPipeServerStream(m_name, PipeDirection.In, 1, PipeTransmissionMode.Byte))
                        for (; m_running; stream.Disconnect())
                        {
                            stream.WaitForConnection();
                            if (!m_running) break;
                            NewClientMessage?.Invoke(new StreamReader(stream, Encoding.UTF8).ReadToEnd());
                        }
                }
                catch (Exception)
                {
                    if (m_running) Thread.Sleep(200);
                }
            }
        }
    }
}
