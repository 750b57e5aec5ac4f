using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace TORLATIX.WinCan
{
    public static partial class Common
    {
        // ---- program-wide helpers ----
            private static Mutex s_mutex;
            private static FileStream s_lockFile;

            [DllImport("libc", SetLastError = true)]
            private static extern int flock(int fd, int operation);

            private static bool IsUnix => System.Environment.OSVersion.Platform == PlatformID.Unix || System.Environment.OSVersion.Platform == PlatformID.MacOSX;

            /// <summary>Takes the named single-instance lock; false when another running start holds the same name.</summary>
            public static bool CreateMutex(string name)
            {
                if (s_mutex != null || s_lockFile != null) return true;
                string safeName = SafeName(name);
                if (IsUnix)
                {
                    // Mono's named mutexes are per process, so the lock is an flock on a file in the temp folder.
                    string path = Path.Combine(Path.GetTempPath(), safeName + ".lock");
                    FileStream fs = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite | FileShare.Delete);
                    if (flock((int)fs.SafeFileHandle.DangerousGetHandle(), 2 | 4) != 0) // LOCK_EX | LOCK_NB
                    {
                        fs.Dispose();
                        return false;
                    }
                    s_lockFile = fs;
                    return true;
                }
                bool createdNew;
                Mutex m = new Mutex(true, "Local\\" + safeName, out createdNew);
                if (!createdNew)
                {
                    m.Dispose();
                    return false;
                }
                s_mutex = m;
                return true;
            }

            /// <summary>Releases the lock taken by CreateMutex, so a new start may run.</summary>
            public static void ReleaseMutex()
            {
                if (s_lockFile != null)
                {
                    flock((int)s_lockFile.SafeFileHandle.DangerousGetHandle(), 8); // LOCK_UN
                    s_lockFile.Dispose();
                    s_lockFile = null;
                }
                if (s_mutex != null)
                {
                    try { s_mutex.ReleaseMutex(); } catch (ApplicationException) { }
                    s_mutex.Dispose();
                    s_mutex = null;
                }
            }

            private static string SafeName(string name)
            {
                StringBuilder sb = new StringBuilder();
                foreach (char c in name ?? string.Empty) sb.Append(char.IsLetterOrDigit(c) || c == '-' || c == '_' || c == '.' ? c : '_');
                return sb.Length > 0 ? sb.ToString() : "_";
            }

            /// <summary>Id of the running program, the same on every start (derived from its name).</summary>
            public static Guid ProgramID()
            {
                return NameGuid("PROGRAM:" + (Application.Name ?? System.Windows.Forms.Application.ProductName));
            }

            /// <summary>Id of this workstation, the same on every start on this machine.</summary>
            public static Guid WorkstationID()
            {
                return NameGuid("WORKSTATION:" + System.Environment.MachineName.ToUpperInvariant());
            }

            internal static Guid NameGuid(string text)
            {
                using (MD5 md5 = MD5.Create())
                {
                    return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty)));
                }
            }

        /// <summary>Windows docked beside a section or node form.</summary>
        public enum DockingWindows
        {
            Map,
            Video,
            Picture,
            Graphic,
            Observations
        }
    }
}
