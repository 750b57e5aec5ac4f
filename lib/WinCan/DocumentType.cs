namespace TORLATIX.WinCan
{
    /// <summary>Kinds of document windows the main window opens.</summary>
    public enum DocumentType
    {
        None,
        Home,
        Client,
        Template,
        TEMPLATEEDITOR = Template,
        CASTELLE_WORK,
        CASTELLE_SCAN,
        CASTELLE_INCLINEASY_SCAN
    }
}
