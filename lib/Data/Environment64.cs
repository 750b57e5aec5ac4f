using System;

namespace TORLATIX.Data
{
    /// <summary>Bitness of the running process and system (picks 32- or 64-bit data providers).</summary>
    public class Environment64
    {
        public static Environment64 Current { get; } = new Environment64();

        public bool Is64BitProcess { get { return Environment.Is64BitProcess; } }
    }
}
