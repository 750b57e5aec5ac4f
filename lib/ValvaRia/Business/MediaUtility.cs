namespace TORLATIX.ValvaRia.Business
{
    /// <summary>Media type names of observation media records (OMM_Type).</summary>
    public static class MediaUtility
    {
        public const string MEDIUM_PHOTO = "IPICTURE";
        public const string MEDIUM_VIDEO = "ISTREAM";
    }
}
