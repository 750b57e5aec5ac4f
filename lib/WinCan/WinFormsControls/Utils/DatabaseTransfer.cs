namespace TORLATIX.WinCan.WinFormsControls.Utils
{
    /// <summary>Settings of database transfers (copying records between databases).</summary>
    public static class DatabaseTransfer
    {
        /// <summary>True: transfers report their progress in a progress window.</summary>
        public static bool ShowProgress { get; set; }
    }
}
