namespace TORLATIX.WinCan.Database
{
    /// <summary>Names of the stored procedures the program's connections call.</summary>
    public static class SPs
    {
        public const string PARTICIPANTGET = "PARTICIPANTGET";
    }
}
