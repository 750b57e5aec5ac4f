// Stands in for the video grabber device (capture card/camera): one stand-in camera that shows nothing live,
// hands out blank still pictures and writes recording files of blank video (zeros, Frames.BytesPerSecond).
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace TORLATIX.Tech.Multimedia
{
    /// <summary>
    /// Declared as flags so GetPictureTypes can offer both formats in one value.
    /// </summary>
    [Flags]
    public enum enmPictureTypes { None = 0, BMP = 1, JPG = 2 }

    /// <summary>
    /// Bits combine, so a grabber can be active, streaming and recording at once.
    /// CNCT_STATE_INITIAL is no bit set, so code tests bits with &amp; rather than comparing
    /// against it.
    /// </summary>
    [Flags]
    public enum enmGrabberStates
    {
        CNCT_STATE_INITIAL = 0,
        IsActive = 1,
        CNCT_STATE_STREAMING = 2,
        IsRecording = 4,
        IsPaused = 8,
    }

    /// <summary>Live video from a grabber device: show, grab pictures, record.</summary>
    public class clsVCR
    {
        public const string StandInDevice = "Stand-in camera";

        /// <summary>
        /// The handle passed to Init; Close clears it.
        /// </summary>
        private IntPtr m_window = IntPtr.Zero;
        /// <summary>
        /// Path of the last recording. It stays set after StopRecord so RecordingFileSize still
        /// reports that file.
        /// </summary>
        private string m_recordFile;
        /// <summary>
        /// Counts recorded time only: it is stopped while paused, and StopRecord reads it to size
        /// the file.
        /// </summary>
        private readonly Stopwatch m_recording = new Stopwatch();

        public bool EnableNonWinCanDevices { get; set; }
        public string DeviceName { get; set; } = string.Empty;
        public enmGrabberStates State { get; private set; } = enmGrabberStates.CNCT_STATE_INITIAL;

        /// <summary>The devices found: the stand-in camera only.</summary>
        public ArrayList DeviceNames => new ArrayList { StandInDevice };

        /// <summary>
        /// Only the device named StandInDevice needs the Video1 licence; other names need none.
        /// </summary>
        public clsTech.enmLicenses RequiredLicense => DeviceName == StandInDevice ? clsTech.enmLicenses.Video1 : clsTech.enmLicenses.None;

        public string RecordingFileExtension => ".mpg";
        public TimeSpan RecordingTime => m_recording.Elapsed;
        public bool RecordingFileSizeAvailable => m_recordFile != null && File.Exists(m_recordFile);
        /// <summary>Size of the recording file in MB.</summary>
        public double RecordingFileSize => RecordingFileSizeAvailable ? new FileInfo(m_recordFile).Length / (1024.0 * 1024.0) : 0.0;

        public clsTech.enmRetCodes Init(IntPtr windowHandle)
        {
            // Only the name StandInDevice initializes, so DeviceName must be set first, for
            // example to an entry of DeviceNames.
            if (DeviceName != StandInDevice) return clsTech.enmRetCodes.DeviceNotFound;
            m_window = windowHandle;
            // Or-ing keeps any other bits already set.
            State |= enmGrabberStates.IsActive;
            return clsTech.enmRetCodes.OK;
        }

        public clsTech.enmRetCodes StartDevice()
        {
            // Streaming requires a successful Init.
            if ((State & enmGrabberStates.IsActive) == 0) return clsTech.enmRetCodes.NotInitialized;
            State |= enmGrabberStates.CNCT_STATE_STREAMING;
            return clsTech.enmRetCodes.OK;
        }

        /// <summary>
        /// Only the streaming bit is cleared; a running recording keeps its IsRecording bit.
        /// </summary>
        public void StopLiveVideo() { State &= ~enmGrabberStates.CNCT_STATE_STREAMING; }

        public void StopDevice()
        {
            // The recording is finished first, so its file gets its final length while the state
            // still shows recording.
            StopRecord();
            State &= ~enmGrabberStates.CNCT_STATE_STREAMING;
        }

        public void Close()
        {
            StopDevice();
            // Clears every bit, so Init must run again before StartDevice.
            State = enmGrabberStates.CNCT_STATE_INITIAL;
            m_window = IntPtr.Zero;
        }

        public void Repaint() { }

        public enmPictureTypes GetPictureTypes() => enmPictureTypes.BMP | enmPictureTypes.JPG;

        /// <summary>Saves the current frame (the stand-in's blank frame) under the file name, with the type's extension.</summary>
        public clsTech.enmRetCodes GrabPicture(ref string fileName, enmPictureTypes type, int quality)
        {
            // Pictures can be grabbed only while streaming.
            if ((State & enmGrabberStates.CNCT_STATE_STREAMING) == 0) return clsTech.enmRetCodes.NotInitialized;
            // Only exactly BMP gives a bitmap; JPG, None and BMP|JPG all give JPEG.
            var format = type == enmPictureTypes.BMP ? ImageFormat.Bmp : ImageFormat.Jpeg;
            string ext = type == enmPictureTypes.BMP ? ".bmp" : ".jpg";
            // The ref parameter returns the name actually used: "frame" becomes "frame.jpg", while
            // "frame.JPG" is kept as it is.
            if (!fileName.EndsWith(ext, StringComparison.OrdinalIgnoreCase)) fileName += ext;
            try
            {
                Frames.SaveBlankFrame(fileName, format);
                return clsTech.enmRetCodes.OK;
            }
            catch (Exception) { return clsTech.enmRetCodes.Error; }
        }

        public clsTech.enmRetCodes StartRecord(ref string fileName)
        {
            // Recording requires streaming.
            if ((State & enmGrabberStates.CNCT_STATE_STREAMING) == 0) return clsTech.enmRetCodes.NotInitialized;
            // Creates the folder and an empty file, replacing any earlier one. A name without a
            // folder part makes CreateDirectory throw, and the method returns Error.
            try { Directory.CreateDirectory(Path.GetDirectoryName(fileName)); File.WriteAllBytes(fileName, new byte[0]); }
            catch (Exception) { return clsTech.enmRetCodes.Error; }
            m_recordFile = fileName;
            // Restart sets the recorded time back to zero for the new file.
            m_recording.Restart();
            State = (State | enmGrabberStates.IsRecording) & ~enmGrabberStates.IsPaused;
            return clsTech.enmRetCodes.OK;
        }

        public clsTech.enmRetCodes PauseRecord()
        {
            if ((State & enmGrabberStates.IsRecording) == 0) return clsTech.enmRetCodes.NotInitialized;
            // Stopping the stopwatch keeps paused time out of RecordingTime.
            m_recording.Stop();
            State |= enmGrabberStates.IsPaused;
            return clsTech.enmRetCodes.OK;
        }

        public clsTech.enmRetCodes ResumeRecord()
        {
            if ((State & enmGrabberStates.IsRecording) == 0) return clsTech.enmRetCodes.NotInitialized;
            // Start continues from the time already counted; neither this method nor PauseRecord
            // checks IsPaused.
            m_recording.Start();
            State &= ~enmGrabberStates.IsPaused;
            return clsTech.enmRetCodes.OK;
        }

        public clsTech.enmRetCodes StopRecord()
        {
            // The stopwatch is stopped even when nothing is recording.
            m_recording.Stop();
            // The file's length is set to recorded seconds times Frames.BytesPerSecond: 12.5
            // seconds give 6,250,000 bytes, which RecordingFileSize reports as about 5.96 MB.
            if ((State & enmGrabberStates.IsRecording) != 0)
                using (var f = File.OpenWrite(m_recordFile)) f.SetLength((long)(RecordingTime.TotalSeconds * Frames.BytesPerSecond));
            // Returns OK whether or not a recording was running.
            State &= ~(enmGrabberStates.IsRecording | enmGrabberStates.IsPaused);
            return clsTech.enmRetCodes.OK;
        }

        /// <summary>The device's own settings dialog: the stand-in has none to set.</summary>
        public void DeviceConfigDlg()
        {
            MessageBox.Show("Device: " + DeviceName + "\r\nThis video device has no settings.", "Video device");
        }

        public void DeviceColorCorrectionDlg(IWin32Window owner, bool modal, Point location)
        {
            MessageBox.Show(owner, "Device: " + DeviceName + "\r\nThis video device has no colour correction.", "Video device");
        }
    }

    /// <summary>
    /// Shared by both video classes. clsVideoPlayback converts file size back into duration at the
    /// same rate, so recording length and playback duration agree only through this one constant.
    /// </summary>
    internal static class Frames
    {
        /// <summary>The stand-in grabber's recording rate (about that of MPEG-2 video).</summary>
        internal const int BytesPerSecond = 500000;

        /// <summary>A blank PAL-sized frame with the time written in a corner (the folder made when missing).</summary>
        internal static void SaveBlankFrame(string fileName, ImageFormat format)
        {
            // 720 by 576 pixels, the PAL frame size.
            using (var bmp = new Bitmap(720, 576))
            using (var g = Graphics.FromImage(bmp))
            using (var font = new Font(FontFamily.GenericSansSerif, 14f))
            {
                g.Clear(Color.DimGray);
                // The local time of the grab is drawn at the top left, so saved pictures can be
                // told apart.
                g.DrawString(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), font, Brushes.White, 10, 10);
                // The folder is created when missing, which requires a path with a folder part.
                Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                bmp.Save(fileName, format);
            }
        }
    }
}
