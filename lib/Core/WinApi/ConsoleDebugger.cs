using System;
using System.Drawing;

namespace TORLATIX.Core.WinApi
{
    /// <summary>Progress output of long maintenance runs on the program's console (stands in for the separate console window).</summary>
    public static class ConsoleDebugger
    {
        private static readonly object m_lock = new object();

        /// <summary>Starts the output; the title is written as the first line.</summary>
        public static void Open(bool clear, string title)
        {
            lock (m_lock)
            {
                if (!string.IsNullOrEmpty(title)) Console.WriteLine(title);
            }
        }

        /// <summary>Ends the output (the console itself stays: it is the program's own).</summary>
        public static void Close(bool wait)
        {
            lock (m_lock)
            {
                Console.Out.Flush();
            }
        }

        /// <summary>Writes one line in the given colours (the nearest console colours).</summary>
        public static void WriteSpecial(string text, Color foreColor, Color backColor)
        {
            lock (m_lock)
            {
                bool colored = !Console.IsOutputRedirected;
                if (colored)
                {
                    try
                    {
                        Console.ForegroundColor = Nearest(foreColor);
                        Console.BackgroundColor = Nearest(backColor);
                    }
                    catch (Exception)
                    {
                        colored = false;
                    }
                }
                Console.WriteLine(text ?? "");
                if (colored)
                {
                    try { Console.ResetColor(); }
                    catch (Exception) { }
                }
            }
        }

        private static ConsoleColor Nearest(Color color)
        {
            ConsoleColor best = ConsoleColor.Gray;
            double bestDistance = double.MaxValue;
            foreach (ConsoleColor candidate in Enum.GetValues(typeof(ConsoleColor)))
            {
                Color c = Color.FromName(candidate == ConsoleColor.DarkYellow ? "Olive" : candidate.ToString());
                double d = Math.Pow(c.R - color.R, 2) + Math.Pow(c.G - color.G, 2) + Math.Pow(c.B - color.B, 2);
                if (d < bestDistance) { bestDistance = d; best = candidate; }
            }
            return best;
        }
    }
}
