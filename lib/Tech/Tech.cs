namespace TORLATIX.Tech
{
    /// <summary>Codes and licence levels shared by the video and device classes.</summary>
    public static class clsTech
    {
        public enum enmRetCodes { OK = 0, Error, NotInitialized, DeviceNotFound, FileNotFound, NotSupported, InvalidParameter }

        /// <summary>The licence module a video device needs.</summary>
        public enum enmLicenses { None = 0, Video, Video1, Video2, VideoAndRecord, LiveVideo, OnlyLiveAudio, LiveVideoAndLiveAudio }
    }
}
