namespace TORLATIX.WinCan.CONTENT_EDITORS
{
    /// <summary>Tables and columns of the catalog editor's log and trash views, by name (ToString gives the name).</summary>
    public enum CatalogTable
    {
        CatalogLog,
        CatalogTrash,
        ID,
        CatalogID,
        Station,
    }
}
