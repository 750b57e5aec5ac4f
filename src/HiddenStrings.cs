namespace TORLATIX.App.WinCan.VX
{
    // The program's own hidden string tables. The texts are hidden; each call hands back its key.
    internal static class e9CfQtWSpHKQRefoYV
    {
        internal static class e8Q9fCe5Zu4VSjVMpx
        {
            internal static string e3XFFWhjQ(int key) { return key.ToString(); }
        }
    }

    internal static class zzTextGlobalizationHelper
    {
        internal static class zz1PfRmrdTVCqFzYxK
        {
            internal static string _(int key) { return key.ToString(); }
        }
    }
}
