namespace TORLATIX.App.WinCan.VX
{
    // Members NodeForm uses but no first-commit file declares.
    public partial class NodeForm
    {
        // Keys of the dock panes (NodeForm.Designer.cs), compared with DockableControlPane.Key.
        private static class Keys
        {
            public const string WINDOW_Foto = "WINDOW_Foto";
            public const string GridInspections = "GridInspections";
        }
    }
}
