namespace TORLATIX.Core
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Text;

    /// <summary>
    /// Protocol file of one piece of work (a scoring run, an import): a head with the program
    /// and the machine, then the lines written. Files go to LoggerPath unless a full path is given.
    /// </summary>
    public class ProcessLogger : IDisposable
    {
        private StreamWriter m_writer;

        /// <summary>The protocol folder of the program.</summary>
        public static string LoggerPath { get; set; } = "";

        public string FileName { get; private set; }

        /// <summary>Opens the protocol file, appending to it or starting it anew.</summary>
        public void OpenWriter(string fileName, bool append)
        {
            Close();
            string path = Path.IsPathRooted(fileName) || string.IsNullOrEmpty(LoggerPath) ? fileName : Path.Combine(LoggerPath, fileName);
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            m_writer = new StreamWriter(path, append, Encoding.UTF8) { AutoFlush = true };
            FileName = path;
        }

        /// <summary>Writes when and where the protocol was started.</summary>
        public void WriteContentInfo()
        {
            WriteLine("Date: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            WriteLine("Workstation: " + Environment.MachineName + ", user: " + Environment.UserName);
        }

        /// <summary>Writes the name and version of the program (of the given assembly, else the running one).</summary>
        public void WriteProgramInfo(Assembly assembly)
        {
            Assembly asm = assembly ?? Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            AssemblyName name = asm.GetName();
            WriteLine("Program: " + name.Name + " " + name.Version);
            WriteNewLine();
        }

        public void WriteText(string text)
        {
            if (m_writer != null) m_writer.Write(text ?? "");
        }

        public void WriteLine(string text)
        {
            if (m_writer != null) m_writer.WriteLine(text ?? "");
        }

        public void WriteNewLine()
        {
            if (m_writer != null) m_writer.WriteLine();
        }

        public void Close()
        {
            if (m_writer != null)
            {
                m_writer.Dispose();
                m_writer = null;
            }
        }

        public void Dispose()
        {
            Close();
        }
    }

    /// <summary>The program's error protocol: one line an error in ErrorLog.txt in LoggerPath.</summary>
    public static class ErrorLogger
    {
        private static readonly object m_lock = new object();

        public static string LoggerPath { get; set; } = "";

        public static string FileName
        {
            get { return Path.Combine(string.IsNullOrEmpty(LoggerPath) ? Path.GetTempPath() : LoggerPath, "ErrorLog.txt"); }
        }

        public static void Write(string source, Exception exception)
        {
            Write(source, exception == null ? "" : exception.ToString());
        }

        public static void Write(string source, string text)
        {
            try
            {
                lock (m_lock)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(FileName));
                    File.AppendAllText(FileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + source + "\t" + (text ?? "").Replace(Environment.NewLine, " | ") + Environment.NewLine, Encoding.UTF8);
                }
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }
}
