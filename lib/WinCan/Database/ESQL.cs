namespace TORLATIX.WinCan.Database
{
    /// <summary>Pieces of SQL conditions the databases understand alike.</summary>
    public static class ESQL
    {
        /// <summary>The left side of "column = 'guid'": the GUID column, quoted as a name.</summary>
        public static string EqualGUID(string column)
        {
            return "[" + (column ?? "").Replace("]", "]]") + "]";
        }
    }
}
