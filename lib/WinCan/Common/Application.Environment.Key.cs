namespace TORLATIX.WinCan
{
    public static partial class Common
    {
        public static partial class Application
        {
            public static partial class Environment
            {
                /// <summary>The licence key the program runs with (its checks ask the key server, which refuses).</summary>
                public static TORLATIX.Net.Net CurrentKey { get; set; } = new TORLATIX.Net.Net();
            }
        }
    }
}
