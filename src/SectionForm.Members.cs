namespace TORLATIX.App.WinCan.VX
{
    // Members SectionForm.GridEvents.cs uses but no first-commit file declares.
    public partial class SectionForm
    {
        // The dock panes that stay open while a section is edited (keys set in SectionForm.Designer.cs).
        private const string UPPER_DOCK_PANEL_KEY = "GridSections";
        private const string LOWER_DOCK_PANEL_KEY = "GridInspectionsEdit";
    }
}
