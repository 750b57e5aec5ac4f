namespace TORLATIX.WinCan
{
    public static partial class Common
    {
        public static partial class Application
        {
            /// <summary>The settings of this program (file under the user's folder).</summary>
            public static ProgramConfig Configuration { get; set; }
        }
    }
}
