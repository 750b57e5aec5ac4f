using System;
using System.IO;

namespace TORLATIX.WinCan.Configuration
{
    /// <summary>Settings of the program's file layout.</summary>
    public static class AppSettings
    {
        /// <summary>The media (video) folder, relative to a project's root folder.</summary>
        public static string MediaPath { get; set; } = "Video";
    }

    /// <summary>Codes that rules about continuous defects refer to.</summary>
    public static class DefectConstraint
    {
        /// <summary>Second code of the observation that ends a continuous defect ("F" finish, as "S" starts it).</summary>
        public const string CONT_DEFECT_CODE_TO_TYP = "F";
        public const string CONT_DEFECT_CODE_FROM_TYP = "S";
    }

    /// <summary>A file that can be copied with progress reports (in the manner of the Windows CopyFileEx callback).</summary>
    public class FileHandler
    {
        public enum CopyProgressResult : uint { PROGRESS_CONTINUE = 0, PROGRESS_CANCEL = 1, PROGRESS_STOP = 2, PROGRESS_QUIET = 3 }
        public enum CopyProgressCallbackReason : uint { CALLBACK_CHUNK_FINISHED = 0, CALLBACK_STREAM_SWITCH = 1 }

        public delegate CopyProgressResult CopyProgressRoutine(long totalFileSize, long totalBytesTransferred, long streamSize, long streamBytesTransferred,
            uint dwStreamNumber, CopyProgressCallbackReason dwCallbackReason, IntPtr hSourceFile, IntPtr hDestinationFile, IntPtr lpData);

        private const int ChunkSize = 1 << 20;

        public FileHandler(string fileName)
        {
            Filename = fileName;
            FileInfo = new FileInfo(fileName);
        }

        public string Filename { get; private set; }
        public FileInfo FileInfo { get; private set; }

        /// <summary>
        /// Copies the file in chunks, reporting after each; a callback answer of CANCEL stops and deletes the
        /// copy, STOP stops, QUIET ends the reports. False when the copy did not finish.
        /// </summary>
        public bool CopyTo(string destination, bool overwrite, CopyProgressRoutine progress)
        {
            if (!overwrite && File.Exists(destination)) throw new IOException("The file exists: " + destination);
            long total = FileInfo.Length;
            long done = 0;
            bool quiet = progress == null;
            if (!quiet && progress(total, 0, total, 0, 1, CopyProgressCallbackReason.CALLBACK_STREAM_SWITCH, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero) != CopyProgressResult.PROGRESS_CONTINUE)
                return false;
            bool cancelled = false;
            using (var input = new FileStream(Filename, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (var output = new FileStream(destination, FileMode.Create, FileAccess.Write))
            {
                var buffer = new byte[ChunkSize];
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    output.Write(buffer, 0, read);
                    done += read;
                    if (quiet) continue;
                    CopyProgressResult r = progress(total, done, total, done, 1, CopyProgressCallbackReason.CALLBACK_CHUNK_FINISHED, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
                    if (r == CopyProgressResult.PROGRESS_QUIET) quiet = true;
                    else if (r == CopyProgressResult.PROGRESS_CANCEL) { cancelled = true; break; }
                    else if (r == CopyProgressResult.PROGRESS_STOP) return false;
                }
            }
            if (cancelled)
            {
                File.Delete(destination);
                return false;
            }
            File.SetLastWriteTime(destination, FileInfo.LastWriteTime);
            return true;
        }
    }
}
