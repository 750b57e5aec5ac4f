/*
 * Writes timestamped trace lines of the form "time > Source.Function" on entry and "time <
 * Source.Function" on exit, only while Enabled is set, using local time to the millisecond.
 */
namespace TORLATIX.Core
{
    using System;
    using System.Diagnostics;

    /// <summary>Trace of entering and leaving functions (written to the trace listeners).</summary>
    public static class Logging
    {
        public static bool Enabled { get; set; }

        public static void FunctionEntry(string source, string function)
        {
            if (Enabled) Trace.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " > " + source + "." + function);
        }

        public static void FunctionExit(string source, string function)
        {
            if (Enabled) Trace.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " < " + source + "." + function);
        }
    }
}
