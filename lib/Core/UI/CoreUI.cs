using System.Drawing;

namespace TORLATIX.Core.UI
{
    /// <summary>Look of the program's controls.</summary>
    public static class CoreUI
    {
        /// <summary>The program's font (the system's dialog font family) in the given size and style.</summary>
        public static Font VXFont(float size, FontStyle style)
        {
            return new Font(SystemFonts.DefaultFont.FontFamily, size, style);
        }
    }
}
