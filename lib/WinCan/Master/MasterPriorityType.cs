namespace TORLATIX.WinCan.Master
{
    /// <summary>Where the generator takes its master (schema definition) from.</summary>
    public enum MasterPriorityType
    {
        None = 0,
        Internal = 1,
        FILE = 2,
        ArchiveFile = 3,
        MasterWCSYSWCFile = 4,
        MasterWCMETAWCFile = 5,
    }
}
