// Stands in for the peer programs the main window starts: the map (Common/WinCanMap.exe), the 3D view (Win3D.exe),
// the viewer (VXViewer.exe), the scan viewers (ScanEx/ScanEx.exe, ScanEx/ScanEx_VX.exe), the photo assistant
// (PhotoAssistant/TORLATIX.PhotoAssistant.exe) and MC (MC1/MC1.EXE, MC2/MC2.EXE). The build copies this one program
// under each of those names; it takes its part from the name it was started under, answers plainly on the pipe or
// queue that the main window talks to, shows nothing, and ends when the program that started it ends.
using System;
using System.IO;
using System.IO.Pipes;
using System.Net.Sockets;
using System.Security;
using System.Text;
using System.Threading;
using Mono.Unix;
using Mono.Unix.Native;

static class Peer
{
    static int Main(string[] args)
    {
        string name = Path.GetFileNameWithoutExtension(typeof(Peer).Assembly.Location).ToLowerInvariant();
        string parent = ParentDir();
        new Thread(() => { while (parent == null || Directory.Exists(parent)) Thread.Sleep(500); Environment.Exit(0); }) { IsBackground = true }.Start();
        new Thread(() => { UnixSignal.WaitAny(new[] { new UnixSignal(Signum.SIGTERM), new UnixSignal(Signum.SIGINT), new UnixSignal(Signum.SIGHUP) }); Environment.Exit(1); }) { IsBackground = true }.Start();
        Console.WriteLine(name + " started: " + string.Join(" ", args));
        try
        {
            if (name == "wincanmap") Map();
            else if (name == "scanex") ScanEx();
            else if (name == "torlatix.photoassistant") PhotoAssistant();
            else if (name == "vxviewer") Viewer();
            else if (name == "win3d") { using (var p = Client("Project")) while (Frames.Read(p) != null) { } }
        }
        catch (Exception e) { Console.WriteLine(name + ": " + e.Message); }
        // a program whose peer is gone stays open, as a window would, until the program that started it ends
        Thread.Sleep(Timeout.Infinite);
        return 0;
    }

    /// <summary>The /proc folder of the process that started this one (null where there is none).</summary>
    static string ParentDir()
    {
        try
        {
            string stat = File.ReadAllText("/proc/self/stat");
            return "/proc/" + stat.Substring(stat.LastIndexOf(')') + 2).Split(' ')[1];
        }
        catch (Exception) { return null; }
    }

    static NamedPipeClientStream Client(string pipe)
    {
        var c = new NamedPipeClientStream(".", pipe, PipeDirection.InOut);
        c.Connect(10000);
        return c;
    }

    /// <summary>The map: listens on the first free pipe WinCanMap0..32, which it also makes visible where the main
    /// window looks for it (File.Exists on \\.\pipe\name, mapped to a path of this machine), and answers every
    /// message it gets with a report (message 2801, project "WinCanMap0-n" for its n-th message) on the main window's
    /// pipe naming what it got.</summary>
    static void Map()
    {
        string pipe = null, entry = null;
        NamedPipeServerStream server = null;
        for (int i = 0; i < 33 && server == null; i++)
        {
            entry = Path.GetFullPath(@"\\.\pipe\WinCanMap" + i);
            if (File.Exists(entry) && Answers("WinCanMap" + i)) continue;
            try { server = new NamedPipeServerStream(pipe = "WinCanMap" + i, PipeDirection.In, 1); }
            catch (IOException) { }
        }
        if (server == null) throw new IOException("no free map pipe");
        server.Dispose();
        string socket = Path.GetFullPath(Path.Combine(Path.GetTempPath(), "CoreFxPipe_" + pipe));
        AppDomain.CurrentDomain.ProcessExit += (s, e) => File.Delete(entry);
        bool published = false;
        int count = 0;
        // one server for all messages: one that comes while the last is answered waits for it, as on Windows
        using (server = new NamedPipeServerStream(pipe, PipeDirection.In, 1))
            for (; true; server.Disconnect())
            {
                if (!published) published = Publish(socket, entry);
                server.WaitForConnection();
                string message = new StreamReader(server, Encoding.UTF8).ReadToEnd();
                if (message.Length == 0) continue;
                var head = new StringBuilder(message.Length > 4000 ? message.Substring(0, 4000) : message);
                for (int i = 0; i < head.Length; i++) if (head[i] < ' ') head[i] = ' ';
                Send("WinCanNamedPipe", "<messages><message><id>2801</id><project>" + pipe + "-" + ++count + "</project><message>"
                    + SecurityElement.Escape(head.ToString()) + "</message></message></messages>");
            }
    }

    /// <summary>Whether a map listens on the pipe (a map that was killed leaves its entry behind).</summary>
    static bool Answers(string pipe)
    {
        try { using (var c = new NamedPipeClientStream(".", pipe, PipeDirection.Out)) c.Connect(200); return true; }
        catch (Exception) { return false; }
    }

    /// <summary>Makes the pipe's socket show at the path File.Exists(\\.\pipe\name) looks at (a link to it).</summary>
    static bool Publish(string socket, string entry)
    {
        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(entry));
            File.Delete(entry);
            var ln = System.Diagnostics.Process.Start("ln", "-s \"" + socket + "\" \"" + entry + "\"");
            ln.WaitForExit();
            return ln.ExitCode == 0;
        }
        catch (Exception e) { Console.WriteLine("map pipe not published: " + e.Message); return true; }
    }

    /// <summary>One text message to a pipe, as the main window's own clients send.</summary>
    static void Send(string pipe, string text)
    {
        using (var c = new NamedPipeClientStream(".", pipe, PipeDirection.Out))
        {
            c.Connect(5000);
            var b = Encoding.UTF8.GetBytes(text);
            c.Write(b, 0, b.Length);
        }
    }

    /// <summary>The scan viewer: reports its start on the main window's scan pipe, answers a load with success when
    /// the file is there, and ends when told to close.</summary>
    static void ScanEx()
    {
        using (var p = Client("wincanvx_scanex_pipe"))
        {
            Frames.Write(p, "START_UP_MESSAGE_FROM_EXP\u001f");
            string m;
            while ((m = Frames.Read(p)) != null && !m.StartsWith("CLOSE_MESSAGE_FROM_VX"))
                if (m.StartsWith("LOAD_POSITION_READER_FROM_VX") && File.Exists(m.Substring(m.IndexOf('\u001f') + 1).Split(';')[0]))
                    Frames.Write(p, "LOAD_SUCCES_MESSAGE_FROM_EXP\u001f");
            Frames.Write(p, "CLOSE_MESSAGE_FROM_EXP\u001f");
        }
        Environment.Exit(0);
    }

    /// <summary>The photo assistant: takes the main window's link on its pipe and the photos it is asked to measure
    /// (UA06); it shows no dialog, so none is reported closed (UB04) while the link lasts.</summary>
    static void PhotoAssistant()
    {
        while (true)
            using (var s = new NamedPipeServerStream("TORLATIX.PhotoAssistant", PipeDirection.InOut, 1))
            {
                s.WaitForConnection();
                while (Frames.Read(s) != null) { }
            }
    }

    /// <summary>The viewer: asks the main window's queue (endpoint "119680", the port the main window derives from
    /// that name) which project is open and prints the answer.</summary>
    static void Viewer()
    {
        int h = 0;
        foreach (char c in "119680") h = unchecked(h * 31 + c);
        using (var tcp = new TcpClient("127.0.0.1", 47000 + (int)((uint)h % 1000)))
        {
            var s = tcp.GetStream();
            var path = Encoding.UTF8.GetBytes(Guid.Empty + "/121288");
            var w = new BinaryWriter(s);
            w.Write(1); w.Write(path.Length); w.Write(path); w.Flush();
            var r = new BinaryReader(s);
            for (int n = r.ReadInt32(); n > 0; n--) Console.WriteLine("viewer got: " + Encoding.UTF8.GetString(r.ReadBytes(r.ReadInt32())));
        }
    }

    /// <summary>The main window's pipe framing: a 4-byte length, then the UTF-8 text.</summary>
    static class Frames
    {
        public static void Write(Stream s, string text)
        {
            var b = Encoding.UTF8.GetBytes(text);
            s.Write(BitConverter.GetBytes(b.Length), 0, 4);
            s.Write(b, 0, b.Length);
            s.Flush();
        }

        public static string Read(Stream s)
        {
            var head = Exactly(s, 4);
            return head == null ? null : Encoding.UTF8.GetString(Exactly(s, BitConverter.ToInt32(head, 0)) ?? new byte[0]);
        }

        static byte[] Exactly(Stream s, int n)
        {
            var b = new byte[n];
            for (int got = 0, k; got < n; got += k)
                if ((k = s.Read(b, got, n - got)) <= 0) return null;
            return b;
        }
    }
}
