/*
 * Shows one video area that switches between a start background, live camera video with recording,
 * playback of a recorded file and single photos, tracked in m_CurrentMode and applied to the
 * button tabs by UpdateMode. Live video runs through m_VCR (InitializeLiveVideo, ShowLiveVideo,
 * then Record, Pause, Stop), and playback runs through m_ElecardPlayer (LoadVideofile, then Play,
 * PlayReverse, Pause, Stop). One shared 500 ms timer updates the recording clock or the playback
 * position. Changes are announced with Messaging.SpreadMessage and some public events, and a
 * recording holds a license session that is released on each failure and on Stop. Reset and
 * ShutDown release both objects.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Linq;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;

using TORLATIX.AsyncPipes.PipesInterface;
using TORLATIX.Core;
using TORLATIX.Core.Localisation;
using TORLATIX.Core.UI;
using TORLATIX.Data;
using TORLATIX.Data.UI;
using TORLATIX.Data.UI.ListView;

using TORLATIX.Net;

using TORLATIX.WinCan;
using Application = TORLATIX.WinCan.Common.Application;
using TORLATIX.WinCan.Standards;
using TORLATIX.WinCan.DataExchange;

using TORLATIX.Office;

using TORLATIX.Tech;
using TORLATIX.Tech.Multimedia;

using TORLATIX.WinCanCOMM_V4;
using RESOURCEPOOL = TORLATIX.Core.UI.RESOURCEPOOL;
#endregion

//************************************************************************************

namespace TORLATIX.App.WinCan.VX
{
    /// <summary>
    /// Videosystem
    /// </summary>
    public class VideoContainer : UserControl
    {
        #region Declarations

        #region Events

        /// <summary>
        /// Raised 300 ms after a successful record button click, from
        /// m_TimerRaiseStartRecordEvent_Tick, and only when ObsVideoDialogActive was false at click
        /// time; calling Record directly or through the keyboard does not raise it.
        /// </summary>
        public event EventHandler StartRecord;

        /// <summary>
        /// Raised by Pause only when a running live recording actually switches to paused, after
        /// the icon, message and buttons have been updated.
        /// </summary>
        public event EventHandler PauseRecord;

        /// <summary>
        /// Raised at the end of Stop in live mode, after m_RecordFile has been moved to
        /// LastRecordedVideo, so handlers can read the finished file from that property.
        /// </summary>
        public event EventHandler StopRecord;

        public delegate void PhotoEventHandler(object sender, string photoFile);
        /// <summary>
        /// Raised by PhotoFromLiveVideo with the full path of the grabbed image, after the
        /// Video_PhotoFile message, unless the caller passes suppressMessagingAndEventRaise.
        /// </summary>
        public event PhotoEventHandler NewPhoto;

        #endregion

        #region Constants

        struct Rect
        {
            public int Left { get; set; }
            public int Right { get; set; }
            public int Bottom { get; set; }
            public int Top { get; set; }
        }

        [DllImport("user32.dll")]
        static extern bool GetWindowRect(IntPtr hwnd, ref Rect rectangle);

        #endregion


        #region Global variables
        /// <summary>
        /// Window handle last passed to m_VCR.Init; Reset compares it with picPhotoVideo's current
        /// handle and re-initialises the capture only when the handle has changed.
        /// </summary>
        private IntPtr m_VCRInitHandle;
        private string m_PhotoListFolder;
        /// <summary>
        /// Photo list for previous and next browsing, keyed by the Guid of the object each photo
        /// belongs to; PlayPhotofile replaces it only when a list is passed, so the navigation
        /// buttons can re-enter with the path alone.
        /// </summary>
        private Dictionary<Guid, string> m_PhotoList;
        /// <summary>
        /// Position of the shown photo in m_PhotoList in enumeration order, or -1 when the photo is
        /// not in the list.
        /// </summary>
        private int m_PhotoListCurrentIndex;

        /// <summary>
        /// Toggles the recording indicator every 500 ms while recording; a new instance is created
        /// in each successful Record.
        /// </summary>
        private Timer m_TimerBlinkLiveVideo;
        private Color m_BlinkColor;

        private TORLATIX.Tech.Multimedia.clsVideoPlayback m_ElecardPlayer;
        private TORLATIX.Tech.Multimedia.clsVCR m_VCR;
        /// <summary>
        /// Module chosen in InitializeLiveVideo to cover the device's license need; Record logs
        /// into this module to obtain m_VideoSessionId.
        /// </summary>
        private TORLATIX.Net.Net.Modules m_VideoLicense;
        /// <summary>
        /// True only when InitializeLiveVideo found a licensed module; it gates both the record
        /// button and Record itself.
        /// </summary>
        private bool m_VideoLicenseValid;
        /// <summary>
        /// License session obtained in Record. A value above zero means a session is held; failed
        /// starts, a declined overwrite, Stop and the next InitializeLiveVideo log it out and set
        /// it back to zero.
        /// </summary>
        private int m_VideoSessionId;
        private ContainerMode m_CurrentMode;
        /// <summary>
        /// Background chosen from license and project state; it is restored whenever the mode
        /// returns to None.
        /// </summary>
        private Image m_InitImage;
        /// <summary>
        /// Full path of the file being recorded, or empty when no recording runs; Pause and Stop
        /// act on live video only when it is non-empty.
        /// </summary>
        private string m_RecordFile;
        /// <summary>
        /// Base name of the current recording, also used as the prefix of grabbed photo names.
        /// </summary>
        private string m_RecordFileNameOnly;
        private string m_RecordFilePhotoExtension;
        private bool m_RecordPaused;
        private bool m_PlaybackPaused;
        /// <summary>
        /// Playback speed whose sign carries the direction: positive plays forward, negative plays
        /// in reverse. The speed bar sets only the magnitude.
        /// </summary>
        private double m_PlaybackRate;
        /// <summary>
        /// True while a mouse button is held on the position bar; it suppresses timer updates and
        /// lets value changes seek the player.
        /// </summary>
        private bool m_DontUpdatePlaybackPosition;
        private TORLATIX.Tech.Multimedia.enmPictureTypes m_RecordFilePictureType;
        private string m_LastRecordedFile;

        private Timer m_PlaybackTimerReadCurrentPosition;
        /// <summary>
        /// Static, so the counter is shared by all instances; it numbers each newly created
        /// playback timer for the log messages.
        /// </summary>
        static int __m_PlaybackTimerID = 0;
        private bool m_PlaybackStopNextTick;

        private Timer m_TimerRaiseStartRecordEvent;

        private string m_CurrentPlaybackVideofile;

        private ContextMenu m_ContextMenuOSDMouseObjects;

        /// <summary>
        /// Read once in Initialize from a private log setting; it enables a log line on every
        /// playback timer tick.
        /// </summary>
        private bool m_LogPlaybackTimer;

        /// <summary>
        /// Guard that makes Dispose run its cleanup only once.
        /// </summary>
        private bool IsDisposed_VideoContainer;

        /// <summary>
        /// When true, mouse moves over the picture draw a cross marker; any click clears it.
        /// </summary>
        private bool m_ModeSetArrow;
        /// <summary>
        /// Set by DisableVideoRecording; ShowLiveVideo keeps the record button disabled while it is
        /// true.
        /// </summary>
        private bool m_VideoRecordingDisabled;
        #endregion

        #region Enums

        /// <summary>
        /// Modes
        /// </summary>
        public enum ContainerMode
        {
            None = 0,
            /// <summary>
            /// Uninitialized shares the value 0 with None, so either name matches the startup
            /// state.
            /// </summary>
            Uninitialized = None,
            LiveVideo = 1,
            PlaybackVideo = 2,
            FotoBrowse = 3,
            SingleFoto = 4
        }

        #endregion


        #endregion

        #region Constructor

        /// <summary>
        /// Sets every field to its idle value before Initialize builds the controls and chooses the
        /// startup background.
        /// </summary>
        public VideoContainer()
        {
            m_VCRInitHandle = IntPtr.Zero;

            m_PhotoListFolder = "";
            m_PhotoList = new Dictionary<Guid, string>();
            m_PhotoListCurrentIndex = -1;

            m_TimerBlinkLiveVideo = null;

            m_ElecardPlayer = null;
            m_VCR = null;

            m_CurrentMode = ContainerMode.None;

            m_RecordFile = "";
            m_RecordFileNameOnly = "";
            m_RecordFilePhotoExtension = "";
            m_RecordPaused = false;
            m_PlaybackPaused = false;
            m_PlaybackRate = 1;
            m_DontUpdatePlaybackPosition = false;
            m_RecordFilePictureType = enmPictureTypes.None;
            m_LastRecordedFile = "";

            m_PlaybackTimerReadCurrentPosition = null;
            m_PlaybackStopNextTick = false;

            m_TimerRaiseStartRecordEvent = null;

            m_CurrentPlaybackVideofile = "";

            m_ContextMenuOSDMouseObjects = null;

            IsDisposed_VideoContainer = false;

            m_ModeSetArrow = false;

            m_VideoRecordingDisabled = false;

            Initialize();
        }

        #endregion

        #region Overrides

        /// <summary>
        /// The flag makes repeated Dispose calls harmless. Timers are stopped and unhooked before
        /// disposal so no tick reaches a disposed control. The player and capture objects are not
        /// released here; ShutDown or Reset releases them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (IsDisposed_VideoContainer) return;
            IsDisposed_VideoContainer = true;

            if (disposing)
            {
                RemoveEventHandlers();

                if (m_ContextMenuOSDMouseObjects != null)
                {
                    m_ContextMenuOSDMouseObjects.Dispose();
                }

                if (m_TimerBlinkLiveVideo != null)
                {
                    m_TimerBlinkLiveVideo.Stop();
                    m_TimerBlinkLiveVideo.Tick -= TimerBlinkLiveVideo_Tick;
                    m_TimerBlinkLiveVideo.Dispose();
                }

                if (m_PlaybackTimerReadCurrentPosition != null)
                {
                    m_PlaybackTimerReadCurrentPosition.Stop();
                    m_PlaybackTimerReadCurrentPosition.Tick -= PlaybackTimerReadCurrentPosition_Tick;
                    m_PlaybackTimerReadCurrentPosition.Dispose();
                }

                if (m_TimerRaiseStartRecordEvent != null)
                {
                    m_TimerRaiseStartRecordEvent.Stop();
                    m_TimerRaiseStartRecordEvent.Tick -= m_TimerRaiseStartRecordEvent_Tick;
                    m_TimerRaiseStartRecordEvent.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion


        #region Initialize

        /// <summary>
        /// Builds the designer controls and reads the log setting. Outside design mode it selects
        /// the background, creates the overlay menu, wires events and sets icons. In the
        /// server-reported license mode it also prepares the camera, and it always finishes by
        /// showing None mode.
        /// </summary>
        private void Initialize()
        {
            InitializeComponent();

            // Any setting value above zero turns on per-tick logging in
            // PlaybackTimerReadCurrentPosition_Tick.
            m_LogPlaybackTimer = clsLogging.GetPrivateLogSetting("TORLATIX.App.WinCan.VX.VideoContainer", "LogPlaybackTimer") > 0;

            if (!DesignMode)
            {
                // In the server-reported license mode, a set project status bit (mask 512) or a
                // demo key selects the demo image, and otherwise the normal report image is used;
                // any other license mode shows the interface image.
                if (Net.Net.VXKeyMode == Net.Net.LicMode.ClientReportsServerAtRuntime)
                {
                    bool bDemoMode = false;
                    if (WCProject.CurrentProject != null)
                    {
                        bDemoMode = ((WCProject.CurrentProject.ThisProject.PRJ_Status.Value & 512) == 512);
                    }

                    if (bDemoMode || Net.Net.VXKeyIsDemo)
                    {
                        m_InitImage = RESOURCEPOOL.ImageResources.TryToLoadFromResources("TORLATIX.App.WinCan.VX.Background.bg_demomode.png");
                    }
                    else
                    {
                        m_InitImage = RESOURCEPOOL.ImageResources.TryToLoadFromResources("TORLATIX.App.WinCan.VX.Background.bg_reportnormal.png");
                    }
                }
                else
                {
                    m_InitImage = RESOURCEPOOL.ImageResources.TryToLoadFromResources("TORLATIX.App.WinCan.VX.Background.bg_dvxinterface.png");
                }
                
                // The same image is shown again by UpdateMode in None mode and by Reset.
                picPhotoVideo.Image = m_InitImage;

                picLiveVideoRecord.Image = RESOURCEPOOL.ImageResources.MultimediaIcon24x24("Recording_Active");
                picLiveVideoRecord.Visible = true;

                InitializeContextMenuOSDMouseObjects();


                InitializeEventHandlers();

                InitializeControls();
                

                // The camera is opened at startup only in this license mode; InitializeLiveVideo
                // creates m_VCR but does not start the device, which ShowLiveVideo does.
                if (Net.Net.VXKeyMode == Net.Net.LicMode.ClientReportsServerAtRuntime)
                {
                    InitializeLiveVideo();
                }

                // The mode is forced to None so UpdateMode selects the none tab and shows the
                // background even after the camera was prepared.
                m_CurrentMode = ContainerMode.None;
                UpdateMode();
            }
        }

        /// <summary>
        /// Builds five menu entries for overlay objects; each Tag holds the WinCanCOMM.OSDObjects
        /// value that MenuItemOSDMouseObjects_Click sends, and the last entry carries
        /// OSDObjects.none.
        /// </summary>
        private void InitializeContextMenuOSDMouseObjects()
        {
            m_ContextMenuOSDMouseObjects = new ContextMenu();

            MenuItem mnuItem = m_ContextMenuOSDMouseObjects.MenuItems.Add(Translation.Txt("TORLATIX.App.WinCan.VX.VideoContainer", "mnuObjectIndication1", "Zollstock"));
            mnuItem.Click += MenuItemOSDMouseObjects_Click;
            mnuItem.Visible = true;
            mnuItem.Tag = WinCanCOMM.OSDObjects.TellerHandmeter;

            mnuItem = m_ContextMenuOSDMouseObjects.MenuItems.Add(Translation.Txt("TORLATIX.App.WinCan.VX.VideoContainer", "mnuObjectIndication2", "Hand"));
            mnuItem.Click += MenuItemOSDMouseObjects_Click;
            mnuItem.Visible = true;
            mnuItem.Tag = WinCanCOMM.OSDObjects.Hand;

            mnuItem = m_ContextMenuOSDMouseObjects.MenuItems.Add(Translation.Txt("TORLATIX.App.WinCan.VX.VideoContainer", "mnuObjectIndication3", "schwimmende Keule"));
            mnuItem.Click += MenuItemOSDMouseObjects_Click;
            mnuItem.Visible = true;
            mnuItem.Tag = WinCanCOMM.OSDObjects.Keule;

            mnuItem = m_ContextMenuOSDMouseObjects.MenuItems.Add(Translation.Txt("TORLATIX.App.WinCan.VX.VideoContainer", "mnuObjectIndication4", "Sonderrohrformteil"));
            mnuItem.Click += MenuItemOSDMouseObjects_Click;
            mnuItem.Visible = true;
            mnuItem.Tag = WinCanCOMM.OSDObjects.Sonderrohr;

            mnuItem = m_ContextMenuOSDMouseObjects.MenuItems.Add(Translation.Txt("TORLATIX.App.WinCan.VX.VideoContainer", "mnuObjectIndication5", "Zveibogen-Sakmarker"));
            mnuItem.Click += MenuItemOSDMouseObjects_Click;
            mnuItem.Visible = true;
            mnuItem.Tag = WinCanCOMM.OSDObjects.none;
        }

        #endregion

        #region EventHandling

        /// <summary>
        /// Toggles one overlay object. An unchecked item sends its object to WinCanCOMM and shows
        /// it on picPhotoVideo. A checked item sends the same object again, clears the picture's
        /// overlay and unchecks itself. The check marks of other items are not changed.
        /// </summary>
        private void MenuItemOSDMouseObjects_Click(object sender, EventArgs e)
        {
            WinCanCOMM.OSDObjects osdObject = WinCanCOMM.OSDObjects.none;

            MenuItem mnuItem = (MenuItem)sender;
            if (mnuItem.Checked)
            {
                osdObject = (WinCanCOMM.OSDObjects)mnuItem.Tag;
                Super.WinCanCOMM.ExecuteFunction(WinCanCOMM.Functions.OSDMouseObject, (Int32)osdObject, 0, 0);

                picPhotoVideo.OSDMouseObject = WinCanCOMM.OSDObjects.none;
                mnuItem.Checked = false;
            }
            else
            {
                osdObject = (WinCanCOMM.OSDObjects)mnuItem.Tag;
                Super.WinCanCOMM.ExecuteFunction(WinCanCOMM.Functions.OSDMouseObject, (Int32)osdObject, 0, 0);

                picPhotoVideo.OSDMouseObject = osdObject;
                mnuItem.Checked = true;
            }
        }

        /// <summary>
        /// Handles WinCanCOMM notifications subscribed in ShowLiveVideo. A squish measurement
        /// summary re-queries whether measurement is possible and enables the arrow button
        /// accordingly. SetOSDMouseObject copies the sent value into picPhotoVideo's overlay. The
        /// other listed events are ignored.
        /// </summary>
        private void WinCanCOMM_SomethingHappened(WinCanCOMM.EventTypes evt, Int32 value)
        {
            switch (evt)
            {
                case WinCanCOMM.EventTypes.VKSASquishMeasurementSummary:
                    int res = Super.WinCanCOMM.QueryFeature(WinCanCOMM.Functions.VKSASquishMeasurementPossible, 0);
                    cmdLiveVideoSetArrow.Enabled = (res != 0);
                    break;
                case WinCanCOMM.EventTypes.VKSASquishMeasurementInProgress:
                    break;
                case WinCanCOMM.EventTypes.VKSASquishMeasurementAborded:
                    break;
                case WinCanCOMM.EventTypes.SetOSDMouseObject:
                    WinCanCOMM.OSDObjects osd = (WinCanCOMM.OSDObjects)value;
                    picPhotoVideo.OSDMouseObject = osd;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Called once from Initialize. Messaging.NewMessage is a static event, so
        /// RemoveEventHandlers must undo it on dispose; otherwise the static event keeps a
        /// reference to this control and keeps calling it.
        /// </summary>
        private void InitializeEventHandlers()
        {
            this.panelContainerObject.Resize += new EventHandler(panelContainerObject_Resize);
            this.KeyDown += new KeyEventHandler(VideoContainer_KeyDown);

            Messaging.NewMessage += new Messaging.NewMessageHandler(Messaging_NewMessage);

            picPhotoVideo.MouseMove += new MouseEventHandler(picPhotoVideo_MouseMove);
            picPhotoVideo.MouseClick += new MouseEventHandler(picPhotoVideo_MouseClick);

            trackBarPlaybackSpeed.ValueChanged += new EventHandler(trackBarPlaybackSpeed_ValueChanged);
            trackBarPlaybackCurrentPosition.ValueChanged += new EventHandler(trackBarPlaybackCurrentPosition_ValueChanged);
            trackBarPlaybackCurrentPosition.MouseDown += new MouseEventHandler(trackBarPlaybackCurrentPosition_MouseDown);
            trackBarPlaybackCurrentPosition.MouseUp += new MouseEventHandler(trackBarPlaybackCurrentPosition_MouseUp);
        }

        /// <summary>
        /// Removing with fresh delegate instances works because delegates compare equal when their
        /// target and method match.
        /// </summary>
        private void RemoveEventHandlers()
        {
            this.panelContainerObject.Resize -= new EventHandler(panelContainerObject_Resize);
            this.KeyDown -= new KeyEventHandler(VideoContainer_KeyDown);

            Messaging.NewMessage -= new Messaging.NewMessageHandler(Messaging_NewMessage);

            picPhotoVideo.MouseMove -= new MouseEventHandler(picPhotoVideo_MouseMove);
            picPhotoVideo.MouseClick -= new MouseEventHandler(picPhotoVideo_MouseClick);

            trackBarPlaybackSpeed.ValueChanged -= new EventHandler(trackBarPlaybackSpeed_ValueChanged);
            trackBarPlaybackCurrentPosition.ValueChanged -= new EventHandler(trackBarPlaybackCurrentPosition_ValueChanged);
            trackBarPlaybackCurrentPosition.MouseDown -= new MouseEventHandler(trackBarPlaybackCurrentPosition_MouseDown);
            trackBarPlaybackCurrentPosition.MouseUp -= new MouseEventHandler(trackBarPlaybackCurrentPosition_MouseUp);
        }

        private void trackBarPlaybackCurrentPosition_MouseUp(object sender, MouseEventArgs e)
        {
            m_DontUpdatePlaybackPosition = false;
        }

        /// <summary>
        /// MouseDown and MouseUp bracket a drag on the position bar. While the button is held, the
        /// timer does not move the bar, and value changes seek the player.
        /// </summary>
        private void trackBarPlaybackCurrentPosition_MouseDown(object sender, MouseEventArgs e)
        {
            m_DontUpdatePlaybackPosition = true;
        }

        /// <summary>
        /// The value changes both from the timer and from the user; only changes made while the
        /// flag is set seek the player. The label always follows, e.g. 3725 shows 01:02:05.
        /// </summary>
        private void trackBarPlaybackCurrentPosition_ValueChanged(object sender, EventArgs e)
        {
            double seconds = trackBarPlaybackCurrentPosition.Value;
            
            if (m_DontUpdatePlaybackPosition)
            {
                m_ElecardPlayer.SetValue(clsVideoPlayback.enmVPFuncID.value_VS_CurrPlayTimeS, seconds);
            }

            lblPlaybackTimeCurrent.Text = TimeSpan.FromSeconds(seconds).ToString(@"hh\:mm\:ss");
        }

        /// <summary>
        /// The bar gives a magnitude from 1 to 32 and the current sign is kept, so while reversing
        /// at -1, moving the bar to 4 sets the rate to -4.
        /// </summary>
        private void trackBarPlaybackSpeed_ValueChanged(object sender, EventArgs e)
        {
            if (m_PlaybackRate > 0) m_PlaybackRate = trackBarPlaybackSpeed.Value;
            else m_PlaybackRate = -trackBarPlaybackSpeed.Value;
            m_ElecardPlayer.SetValue(clsVideoPlayback.enmVPFuncID.value_VPC_SetSpeed, m_PlaybackRate);
        }

        /// <summary>
        /// Handles new messages.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="message"></param>
        /// <param name="args"></param>
        private void Messaging_NewMessage(object sender, Messages message, params object[] args)
        {
            // RunMode messages replace only the displayed image, not m_InitImage, so a later Reset
            // or switch to None shows m_InitImage again; the Maindesk branch repeats the selection
            // made in Initialize.
            switch (message)
            {
                case Messages.RunMode_Onsite:
                    picPhotoVideo.Image = RESOURCEPOOL.ImageResources.TryToLoadFromResources("TORLATIX.App.WinCan.VX.Background.bg_dvxinterface_onsite.png");
                    break;
                case Messages.RunMode_Maindesk:
                    if (Net.Net.VXKeyMode == Net.Net.LicMode.ClientReportsServerAtRuntime)
                    {
                        if ((WCProject.CurrentProject != null && (WCProject.CurrentProject.ThisProject.PRJ_Status.Value & 512) == 512) || Net.Net.VXKeyIsDemo)
                        {
                            picPhotoVideo.Image = RESOURCEPOOL.ImageResources.TryToLoadFromResources("TORLATIX.App.WinCan.VX.Background.bg_demomode.png");
                        }
                        else
                        {
                            picPhotoVideo.Image = RESOURCEPOOL.ImageResources.TryToLoadFromResources("TORLATIX.App.WinCan.VX.Background.bg_reportnormal.png");
                        }
                    }
                    else
                    {
                        picPhotoVideo.Image = RESOURCEPOOL.ImageResources.TryToLoadFromResources("TORLATIX.App.WinCan.VX.Background.bg_dvxinterface.png");
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Any click on the picture ends the cross marker drawing.
        /// </summary>
        private void picPhotoVideo_MouseClick(object sender, MouseEventArgs e)
        {
            m_ModeSetArrow = false;
        }

        /// <summary>
        /// Draws four bars of 20×3 or 3×20 pixels directly on the control surface to form a cross:
        /// right from X, left from X-22, up from Y-22 and down from Y. The drawing is not stored
        /// and disappears at the next repaint.
        /// </summary>
        private void picPhotoVideo_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_ModeSetArrow)
            {
                Graphics g = picPhotoVideo.CreateGraphics();
                Rectangle halfarrow = new Rectangle(e.Location.X, e.Location.Y, 20, 3);
                g.DrawRectangle(new Pen(Brushes.OrangeRed), halfarrow);
                g.FillRectangle(Brushes.OrangeRed, halfarrow);
                halfarrow = new Rectangle(e.Location.X - 22, e.Location.Y, 20, 3);
                g.DrawRectangle(new Pen(Brushes.OrangeRed), halfarrow);
                g.FillRectangle(Brushes.OrangeRed, halfarrow);
                halfarrow = new Rectangle(e.Location.X, e.Location.Y - 22, 3, 20);
                g.DrawRectangle(new Pen(Brushes.OrangeRed), halfarrow);
                g.FillRectangle(Brushes.OrangeRed, halfarrow);
                halfarrow = new Rectangle(e.Location.X, e.Location.Y, 3, 20);
                g.DrawRectangle(new Pen(Brushes.OrangeRed), halfarrow);
                g.FillRectangle(Brushes.OrangeRed, halfarrow);
            }
        }

        /// <summary>
        /// Keys are mapped through UISettings to actions. A matched action is marked handled and
        /// its key press suppressed, so it does not reach other controls. The photo key grabs from
        /// live video or playback through PhotoFromLiveVideo.
        /// </summary>
        private void VideoContainer_KeyDown(object sender, KeyEventArgs e)
        {
            UISettings.RegisteredKeyActions action = UISettings.Current.CheckKeyboardEntryMapping(e);
            switch (action)
            {
                case UISettings.RegisteredKeyActions.KEY_RecordVideo:
                    Record();
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    break;
                case UISettings.RegisteredKeyActions.KEY_PauseVideo:
                    Pause();
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    break;
                case UISettings.RegisteredKeyActions.KEY_StopVideo:
                    Stop();
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    break;
                case UISettings.RegisteredKeyActions.KEY_PhotoFromVideo:
                    PhotoFromLiveVideo();
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Stretches the position bar to end 20 pixels short of the right edge when the control
        /// resizes.
        /// </summary>
        private void VideoContainer_Resize(object sender, EventArgs e)
        {
            trackBarPlaybackCurrentPosition.Width = this.ClientSize.Width - trackBarPlaybackCurrentPosition.Left - 20;
        }



        private void picVideoPlayback_MouseDown(object sender, MouseEventArgs e)
        {
            // The mask compare requires both Shift and Ctrl to be held; further modifiers such as
            // Alt do not prevent the player's on-screen display from opening.
            if (e.Button == MouseButtons.Right && (Control.ModifierKeys & (Keys.Shift | Keys.Control)) == (Keys.Shift | Keys.Control))
            {
                if (m_ElecardPlayer != null)
                {
                    m_ElecardPlayer.ExecuteFunction(clsVideoPlayback.enmVPFuncID.cmdShowOSD, "");
                }
            }
        }

        /// <summary>
        /// After a resize, live video must be repainted into the window and the record indicator
        /// kept 10 pixels from the right edge; in playback the player is told to refit its output
        /// to the window.
        /// </summary>
        private void panelContainerObject_Resize(object sender, EventArgs e)
        {
            if (m_CurrentMode.Equals(ContainerMode.LiveVideo))
            {
                if (m_VCR != null)
                {
                    m_VCR.Repaint();
                    picLiveVideoRecord.Left = panelContainerObject.Width - picLiveVideoRecord.Width - 10;
                }
            }
            else if (m_CurrentMode.Equals(ContainerMode.PlaybackVideo))
            {
                if (m_ElecardPlayer != null)
                {
                    m_ElecardPlayer.ExecuteFunction(clsVideoPlayback.enmVPFuncID.cmdChangeFormatToWindow, null);
                }
            }
        }

        #endregion

        #region Utils

        /// <summary>
        /// Sets button icons, starts on the none tab and paints panelBlink in the control's own
        /// color, hiding the red frame set in the designer. In other license modes the start, photo
        /// assistant and playback photo buttons are disabled; UpdateMode later re-enables only the
        /// photo assistant button, and only when that module is licensed.
        /// </summary>
        private void InitializeControls()
        {
            cmdNoneStartLiveVideo.Appearance.Image = RESOURCEPOOL.ImageResources.MultimediaIcon16x16("Video_Camera");
            cmdNonePA.Appearance.Image = RESOURCEPOOL.ImageResources.MultimediaIcon16x16("PhotoAssistant");
            cmdNoneNextPhoto.Appearance.Image = RESOURCEPOOL.ImageResources.MultimediaIcon16x16("Video_Next");
            cmdNonePrevPhoto.Appearance.Image = RESOURCEPOOL.ImageResources.MultimediaIcon16x16("Video_Previous");

            cmdLiveVideoPA.Appearance.Image = RESOURCEPOOL.ImageResources.MultimediaIcon16x16("PhotoAssistant");
            cmdLiveVideoClose.Appearance.Image = RESOURCEPOOL.ImageResources.StatusIcon16x16("delete");
            cmdLiveVideoRecord.Appearance.Image = RESOURCEPOOL.ImageResources.MultimediaIcon16x16("Video_Record");
            cmdLiveVideoPause.Appearance.Image = RESOURCEPOOL.ImageResources.MultimediaIcon16x16("Video_Pause");
            cmdLiveVideoStop.Appearance.Image = RESOURCEPOOL.ImageResources.MultimediaIcon16x16("Video_Stop");
            cmdLiveVideoPhoto.Appearance.Image = RESOURCEPOOL.ImageResources.MultimediaIcon16x16("Video_Photo");
            cmdLiveVideoColorCorrection.Appearance.Image = RESOURCEPOOL.ImageResources.MultimediaIcon16x16("Video_Brush");

            cmdPlaybackClose.Appearance.Image = RESOURCEPOOL.ImageResources.StatusIcon16x16("delete");
            cmdPlaybackPlay.Appearance.Image = RESOURCEPOOL.ImageResources.MultimediaIcon16x16("Video_Next");
            cmdPlaybackPlayReverse.Appearance.Image = RESOURCEPOOL.ImageResources.MultimediaIcon16x16("Video_Previous");
            cmdPlaybackPause.Appearance.Image = RESOURCEPOOL.ImageResources.MultimediaIcon16x16("Video_Pause");
            cmdPlaybackStop.Appearance.Image = RESOURCEPOOL.ImageResources.MultimediaIcon16x16("Video_Stop");
            cmdPlaybackPhoto.Appearance.Image = RESOURCEPOOL.ImageResources.MultimediaIcon16x16("Video_Photo");

            tabFunctionsMain.SelectedTab = tabFunctionsMain.Tabs["none"];
            panelBlink.BackColor = BackColor;

            if (Net.Net.VXKeyMode != Net.Net.LicMode.ClientReportsServerAtRuntime)
            {
                cmdNoneStartLiveVideo.Enabled = false;
                cmdNonePA.Enabled = false;
                cmdPlaybackPhoto.Enabled = false;
            }
        }

        /// <summary>
        /// While recording runs, the indicator toggles between visible and hidden on each tick;
        /// while paused it is forced visible, so the pause icon shows steadily. Disabling and
        /// re-enabling the timer restarts the 500 ms interval from the end of this handler.
        /// </summary>
        private void TimerBlinkLiveVideo_Tick(object sender, EventArgs e)
        {
            m_TimerBlinkLiveVideo.Enabled = false;

            if (m_RecordPaused)
            {
                if (!picLiveVideoRecord.Visible)
                {
                    picLiveVideoRecord.Visible = true;
                }
            }
            else
            {
                picLiveVideoRecord.Visible = !picLiveVideoRecord.Visible;
            }

            m_TimerBlinkLiveVideo.Enabled = true;
        }

        /// <summary>
        /// Loads a videofile
        /// </summary>
        /// <param name="videoFile"></param>
        /// <returns></returns>
        private bool LoadVideofile(string videoFile)
        {
            // Prepares playback of a file. It checks that the file exists, resets the container
            // and stops live video. It then creates a player bound to picVideoPlayback's handle
            // plus a path in the program root, joined by a semicolon, opens the file and sets up
            // the labels and position bar. Each failing step notifies the user and returns false.
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.EVENTARGS, "TORLATIX.App.WinCan.VX.VideoContainer", "LoadVideofile", "");

            picVideoPlayback.Image = null;

            if (!File.Exists(videoFile))
            {
                ProgressNotification.ProgressSimple(this, 0, Translation.Msg("TORLATIX.App.WinCan.VX.VideoContainer", "err_LoadVideofile_001", "Video-File '{0}' not found!", new object[] { videoFile }));
                return false;
            }

            // Reset returns the mode to None and, unless live video is streaming, closes and nulls
            // m_ElecardPlayer, so the player is normally created anew below.
            Reset();

            bool bSuccess = false;
            StopLiveVideo();
            m_PlaybackStopNextTick = false;
            picPhotoVideo.Visible = false;
            picVideoPlayback.Visible = true;

            clsTech.enmRetCodes code;

            if (m_ElecardPlayer == null)
            {
                m_ElecardPlayer = Super.StartElecardPlayer();
                
                code = m_ElecardPlayer.ExecuteFunction(clsVideoPlayback.enmVPFuncID.cmd_VO_Init, picVideoPlayback.Handle.ToString() + ";" + Path.Combine(Application.Environment.ProgramRoot, @"SKOISQ.CFG"));
                if (!code.Equals(clsTech.enmRetCodes.OK))
                {
                    ProgressNotification.ProgressSimple(this, 1, string.Format("Failed to setup Elecard Player. (Videofile='{0}')", videoFile));
                    return bSuccess;
                }

                // The state handler is attached only together with a new player, so a reused
                // player is not subscribed twice.
                m_ElecardPlayer.StateChange += new TORLATIX.Tech.Multimedia.clsVideoPlayback.StateChangeEvent(m_ElecardPlayer_StateChange);
            }

            // Any previously opened source is uninitialised before opening the new file; a failure
            // here aborts just like a failed open.
            code = m_ElecardPlayer.ExecuteFunction(clsVideoPlayback.enmVPFuncID.cmd_VS_Uninit, null);
            if (!code.Equals(clsTech.enmRetCodes.OK))
            {
                ProgressNotification.ProgressSimple(this, 1, string.Format("Failed to open Videofile='{0}' in Elecard Player", videoFile));
                return bSuccess;
            }

            code = m_ElecardPlayer.ExecuteFunction(clsVideoPlayback.enmVPFuncID.cmd_VS_OpenFile, videoFile);
            if (!code.Equals(clsTech.enmRetCodes.OK))
            {
                ProgressNotification.ProgressSimple(this, 1, string.Format("Failed to open Videofile='{0}' in Elecard Player", videoFile));
                return bSuccess;
            }

            lblPlaybackTimeCurrent.Text = "00:00:00";
            // The duration arrives as seconds in a double, and adding it to DateTime.MinValue
            // formats it as a clock, e.g. 3725.4 shows 01:02:05. The bar then spans whole seconds
            // 0..3725 with a large step of 3725/5 = 745, because the cast happens before the
            // integer division.
            var totalseconds = (double)m_ElecardPlayer.GetValue(clsVideoPlayback.enmVPFuncID.value_VPC_GetDuration);
            DateTime dtPlaybackTimeTotal = DateTime.MinValue;
            dtPlaybackTimeTotal = dtPlaybackTimeTotal.AddSeconds(totalseconds);
            lblPlaybackTimeTotal.Text = dtPlaybackTimeTotal.ToString("HH:mm:ss");
            trackBarPlaybackCurrentPosition.MinValue = 0;
            trackBarPlaybackCurrentPosition.MaxValue = (int)totalseconds;
            trackBarPlaybackCurrentPosition.LargeChange = (int)totalseconds / 5;

            // Creates or reuses the shared 500 ms timer and enables it; in PlaybackVideo mode its
            // ticks move the position bar.
            SetTimerPlayback();

            // The mode is set before UpdateMode so that UpdateMode switches to the playback tab
            // and shows picVideoPlayback instead of picPhotoVideo.
            m_CurrentMode = ContainerMode.PlaybackVideo;
            picPhotoVideo.Image = null;
            UpdateMode();

            // Kept for the file name carried by the Video_PlayStart and Video_PlayStop messages.
            m_CurrentPlaybackVideofile = videoFile;

            bSuccess = true;

            return bSuccess;
        }

        /// <summary>
        /// Loads a photofile
        /// </summary>
        /// <param name="photoFile"></param>
        /// <returns></returns>
        private bool LoadPhotofile(string photoFile)
        {
            // Shows a still image. A missing file clears the picture and notifies the user;
            // otherwise the image is loaded as a copy and zoomed, and the mode becomes SingleFoto.
            bool bSuccess = false;

            if (!File.Exists(photoFile))
            {
                picPhotoVideo.Image = null;
                ProgressNotification.ProgressSimple(this, 0, Translation.Msg("TORLATIX.App.WinCan.VX.VideoContainer", "err_LoadPhotofile_001", "Photo-File '{0}' not found!", new object[] { photoFile }));
            }
            else
            {
                // Reset runs only when coming from another mode, so stepping between photos does
                // not tear down and rebuild the container each time.
                if (m_CurrentMode != ContainerMode.SingleFoto && m_CurrentMode != ContainerMode.FotoBrowse)
                {
                    Reset();
                }

                // The path is stored in the button's Tag, where cmdNonePA_Click reads it to start
                // the photo assistant on the shown photo.
                cmdNonePA.Tag = photoFile;

                m_CurrentMode = ContainerMode.SingleFoto;
                picPhotoVideo.Image = GetCopyImage(photoFile);
                picPhotoVideo.SizeMode = PictureBoxSizeMode.Zoom;
                UpdateMode();

                bSuccess = true;
            }

            return bSuccess;
        }

        /// <summary>
        /// Returns a copy of an image so that it doesn't get locked by the Operating System
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private Image GetCopyImage(string path)
        {
            // The using block disposes the loaded image, which releases the file. The new Bitmap
            // holds its own pixel data and is returned to the caller, who owns it.
            using (Image image = Image.FromFile(path))
            {
                Bitmap clonedbitmap = new Bitmap(image);
                return clonedbitmap;
            }            
        }

        /// <summary>
        /// Occurs when the State of the Videoplayer changed
        /// </summary>
        /// <param name="newState"></param>
        private void m_ElecardPlayer_StateChange(clsVideoPlayback.enmVPGraphState newState)
        {
            // Only the stopped state is singled out, and nothing is done here; stopping at the end
            // of playback is picked up by polling in PlaybackTimerReadCurrentPosition_Tick.
            if (newState.Equals(clsVideoPlayback.enmVPGraphState.VPC_STATE_STOPPED))
            {
            }
        }

        /// <summary>
        /// Creates the position timer on first use, tagged with the next value of the shared
        /// counter for logging, and reuses it afterwards. In both cases it sets 500 ms and enables
        /// the timer. It is used both when playback is loaded and when recording starts.
        /// </summary>
        private void SetTimerPlayback()
        {
            if (m_PlaybackTimerReadCurrentPosition == null)
            {
                __m_PlaybackTimerID++;
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.EVENTARGS, "TORLATIX.App.WinCan.VX.VideoContainer", "SetTimerPlayback", "Create TimerPlayback ID=" + __m_PlaybackTimerID.ToString());

                m_PlaybackTimerReadCurrentPosition = new Timer();
                m_PlaybackTimerReadCurrentPosition.Tag = __m_PlaybackTimerID;
                m_PlaybackTimerReadCurrentPosition.Enabled = false;
                m_PlaybackTimerReadCurrentPosition.Tick += new EventHandler(PlaybackTimerReadCurrentPosition_Tick);
            }
            else
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.EVENTARGS, "TORLATIX.App.WinCan.VX.VideoContainer", "SetTimerPlayback", "Use TimerPlayback ID=" + m_PlaybackTimerReadCurrentPosition.Tag.ToString());

            m_PlaybackTimerReadCurrentPosition.Interval = 500;
            m_PlaybackTimerReadCurrentPosition.Enabled = true; 
        }

        /// <summary>
        /// Occurs when the Updatetimer for Playbackposition ticks
        /// This Timer is used for updating the Position of the Timetrackbar in Playback
        /// and for updating the OVS-overlay with Videotime Coutner (and WinCanCOMM)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PlaybackTimerReadCurrentPosition_Tick(object sender, EventArgs e)
        {
            // Logs only when m_LogPlaybackTimer is set, identifying the timer by its Tag.
            if (m_LogPlaybackTimer) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.EVENTARGS, "TORLATIX.App.WinCan.VX.VideoContainer", "PlaybackTimerReadCurrentPosition_Tick", "Tick of Timer " + ((Timer)sender).Tag.ToString());

            // While the user drags the position bar, neither mode updates anything, so the bar is
            // not pulled back under the mouse.
            if (m_DontUpdatePlaybackPosition) return;

           
            if (m_CurrentMode.Equals(ContainerMode.LiveVideo))
            {
                // INDIKATION FÜR LIVE-VIDEO-AUFNAHME
                if (m_VCR != null)
                {
                    // Adding the recording TimeSpan to DateTime.MinValue gives a clock string,
                    // e.g. 1 h 2 min 5 s shows 01:02:05. WinCanCOMM receives the total seconds,
                    // and the file size appears only when the capture reports it as available.
                    DateTime dtTimeCuurent = DateTime.MinValue;
                    dtTimeCuurent = dtTimeCuurent.Add(m_VCR.RecordingTime);
                    lblLiveVideoTimeCurrent.Text = dtTimeCuurent.ToString("HH:mm:ss");

                    if (Super.WinCanCOMM != null)
                        Super.WinCanCOMM.SetValue(WinCanCOMM.Values.CurrentVideoDuration, m_VCR.RecordingTime.TotalSeconds);

                    if (m_VCR.RecordingFileSizeAvailable)
                        lblLiveVideoSizeCurrent.Text = m_VCR.RecordingFileSize.ToString("##,###,##0,00") + " MB";
                }
            }
            else if (m_CurrentMode.Equals(ContainerMode.PlaybackVideo))
            {
                // INDIKATION FÜR PLAYBACK-VIDEO-WIEDERGABE
                object oPosition = null;
                // The position is read as seconds in a double and truncated when set on the bar,
                // e.g. 12.8 moves the bar to 12. The bar's ValueChanged then updates the label
                // without seeking, since no drag is in progress.
                if (m_ElecardPlayer != null)
                {
                    oPosition = m_ElecardPlayer.GetValue(clsVideoPlayback.enmVPFuncID.value_VPC_GetCurrPlayTimeS);
                }

                if (oPosition != null)
                {
                    trackBarPlaybackCurrentPosition.Value = (int)(double)oPosition;
                }

                // When the player reports stopped, for example at the end of the file, the label
                // is reset and Stop runs StopPlayback, which closes the file and resets the
                // buttons.
                clsVideoPlayback.enmVPGraphState state = (clsVideoPlayback.enmVPGraphState)m_ElecardPlayer.GetValue(clsVideoPlayback.enmVPFuncID.value_VPC_GetCurrState);
                if (state == clsVideoPlayback.enmVPGraphState.VPC_STATE_STOPPED)
                {
                    lblPlaybackTimeCurrent.Text = "00:00:00";
                    Stop();
                }
            }
        }

        /// <summary>
        /// Creates and initialises m_VCR once, binding it to picPhotoVideo's window, and determines
        /// which license module covers the camera. If m_VCR already exists it is kept and true is
        /// returned. The control is disabled with a wait cursor during the work and re-enabled on
        /// every return.
        /// </summary>
        private bool InitializeLiveVideo()
        {
            Enabled = false;
            Cursor.Current = Cursors.WaitCursor;

            bool bSuccess = false;
            if (m_VCR == null)
            {
                m_VCR = new clsVCR();

                m_VCR.EnableNonWinCanDevices = true;

                clsTech.enmRetCodes code;
                System.Collections.ArrayList devicenames;

                // With no stored device, the first enumerated camera is chosen and saved into
                // UISettings so later starts reuse it. With no camera at all, initialisation stops
                // and m_VCR is dropped.
                if (UISettings.Current.LiveVideo_UseDevice == "")
                {
                    devicenames = m_VCR.DeviceNames;
                    
                    if (devicenames.Count > 0)
                    {
                        UISettings.Current.LiveVideo_UseDevice = devicenames[0].ToString();
                        m_VCR.DeviceName = devicenames[0].ToString();
                    }
                    else
                    {
                        ProgressNotification.ProgressSimple(this, 0, Translation.Msg("TORLATIX.App.WinCan.VX.VideoContainer", "err_InitializeLiveVideo_001", "Unable to initialize Video. Could not determine any camera."));
                        m_VCR = null;
                        Cursor.Current = Cursors.Default;
                        Enabled = true;
                        return false;
                    }
                }

                m_VCR.DeviceName = UISettings.Current.LiveVideo_UseDevice;

                // A session left over from an earlier recording is logged out before the license
                // is evaluated again.
                if (m_VideoSessionId > 0)
                {
                    Application.Environment.CurrentKey.LogoutSession(m_VideoSessionId);
                    m_VideoSessionId = 0;
                }

                clsTech.enmLicenses RequiredLicense = m_VCR.RequiredLicense;
                m_VideoLicenseValid = false;

                // Maps the device's need to a module. Video1 is met by Video1, or else Video2;
                // Video2 only by Video2; VideoAndRecord only when both VideoRecord and Video2 are
                // licensed, and then VideoRecord is the module logged into. Any other need leaves
                // m_VideoLicenseValid false, so recording stays disabled.
                switch (RequiredLicense)
                {
                    case TORLATIX.Tech.clsTech.enmLicenses.Video1:
                        if (Application.Environment.CurrentKey.CheckModule(Net.Net.Modules.Video1).Value == Net.Net.LicResult.OK_Licensed)
                        {
                            m_VideoLicense = Net.Net.Modules.Video1;
                            m_VideoLicenseValid = true;
                        }
                        else if (Application.Environment.CurrentKey.CheckModule(Net.Net.Modules.Video2).Value == Net.Net.LicResult.OK_Licensed)
                        {
                            m_VideoLicenseValid = true;
                            m_VideoLicense = Net.Net.Modules.Video2;
                        }
                        break;
                    case TORLATIX.Tech.clsTech.enmLicenses.Video2:
                        if (Application.Environment.CurrentKey.CheckModule(Net.Net.Modules.Video2).Value == Net.Net.LicResult.OK_Licensed)
                        {
                            m_VideoLicenseValid = true;
                            m_VideoLicense = Net.Net.Modules.Video2;
                        }
                        break;
                    case TORLATIX.Tech.clsTech.enmLicenses.VideoAndRecord:
                        if (Application.Environment.CurrentKey.CheckModule(Net.Net.Modules.VideoRecord).Value == Net.Net.LicResult.OK_Licensed
                            && Application.Environment.CurrentKey.CheckModule(Net.Net.Modules.Video2).Value == Net.Net.LicResult.OK_Licensed)
                        {
                            m_VideoLicenseValid = true;
                            m_VideoLicense = Net.Net.Modules.VideoRecord;
                        }
                        break;
                    default:
                        break;
                }

                // The handle is remembered so Reset can tell when picPhotoVideo's window was
                // recreated and the capture needs re-binding.
                m_VCRInitHandle = picPhotoVideo.Handle;
                code = m_VCR.Init(m_VCRInitHandle);
                if (!code.Equals(clsTech.enmRetCodes.OK))
                {
                    ProgressNotification.ProgressSimple(this, 0, Translation.Msg("TORLATIX.App.WinCan.VX.VideoContainer", "err_InitializeLiveVideo_001", "Failed to initialize Video (Device:{0}, Code:{1})!", new object[] { m_VCR.DeviceName, code }));
                    m_VCR = null;
                    Cursor.Current = Cursors.Default;
                    Enabled = true;
                    Super.StartWinCanCOMM(m_VCR, true);
                    return false;
                }
                else
                {
                    // WinCanCOMM is started with the new capture object and then queried whether
                    // squish measurement is possible, which decides whether the arrow button is
                    // enabled.
                    Super.StartWinCanCOMM(m_VCR, true);
                    int res = Super.WinCanCOMM.QueryFeature(WinCanCOMM.Functions.VKSASquishMeasurementPossible, 0);
                    cmdLiveVideoSetArrow.Enabled = (res != 0);
                }
            }

            bSuccess = true;
            Cursor.Current = Cursors.Default;
            Enabled = true;
            return bSuccess;
        }

        /// <summary>
        /// Does nothing unless recording is paused. Otherwise it clears the flag, restores the
        /// active icon, restarts the position timer and resumes the capture. It also disables
        /// Record and enables Pause.
        /// </summary>
        private void ResumeRecord()
        {
            if (m_RecordPaused)
            {
                m_RecordPaused = false;
                picLiveVideoRecord.Image = RESOURCEPOOL.ImageResources.MultimediaIcon24x24("Recording_Active");
                m_BlinkColor = Color.Red;
                m_PlaybackTimerReadCurrentPosition.Start();
                m_VCR.ResumeRecord();
                Messaging.SpreadMessage(this, Messages.Video_ResumeRecord, new object[] { });
                cmdLiveVideoRecord.Enabled = false;
                cmdLiveVideoPause.Enabled = true;
            }
        }

        /// <summary>
        /// Delays the raising of the StartRecord event to make everything look nicer :-)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_TimerRaiseStartRecordEvent_Tick(object sender, EventArgs e)
        {
            // One-shot timer: it stops, unhooks and disposes itself and clears the field before
            // raising the event. It therefore fires once per record click, and Dispose later finds
            // nothing to clean.
            m_TimerRaiseStartRecordEvent.Enabled = false;
            m_TimerRaiseStartRecordEvent.Stop();
            m_TimerRaiseStartRecordEvent.Tick -= m_TimerRaiseStartRecordEvent_Tick;
            m_TimerRaiseStartRecordEvent.Dispose();
            m_TimerRaiseStartRecordEvent = null;

            if (StartRecord != null)
            {
                StartRecord(this, e);
            }
        }

        /// <summary>
        /// Returns the current grabber state.
        /// </summary>
        /// <returns></returns>
        public enmGrabberStates GetVCRState()
        {
            // Without a capture object the initial state is reported, so callers need no null
            // check.
            if (m_VCR == null) return enmGrabberStates.CNCT_STATE_INITIAL;

            return m_VCR.State;
        }

        /// <summary>
        /// Closes the open file, stops the timer and moves the bar to 0, which resets the label to
        /// 00:00:00 through ValueChanged. Afterwards only Close and Play stay enabled. Nothing
        /// happens when no player exists.
        /// </summary>
        private void StopPlayback()
        {
            if (m_ElecardPlayer != null)
            {
                m_PlaybackPaused = false;

                m_ElecardPlayer.ExecuteFunction(clsVideoPlayback.enmVPFuncID.cmdClosePlay, null);
                m_PlaybackTimerReadCurrentPosition.Stop();
                trackBarPlaybackCurrentPosition.Value = 0;

                Messaging.SpreadMessage(this, Messages.Video_PlayStop, new object[] { m_CurrentPlaybackVideofile });

                cmdPlaybackClose.Enabled = true;
                cmdPlaybackPlay.Enabled = true;
                cmdPlaybackPlayReverse.Enabled = false;
                cmdPlaybackPause.Enabled = false;
                cmdPlaybackStop.Enabled = false;
            }
        }

        /// <summary>
        /// Sets m_PlaybackPaused so the next Play or PlayReverse resumes instead of restarting, and
        /// stops the timer so the bar stays at the paused position.
        /// </summary>
        private void PausePlayback()
        {
            if (m_ElecardPlayer != null)
            {
                m_PlaybackPaused = true;
                
                m_ElecardPlayer.ExecuteFunction(clsVideoPlayback.enmVPFuncID.cmdPause, null);
                m_PlaybackTimerReadCurrentPosition.Stop();

                Messaging.SpreadMessage(this, Messages.Video_PlayPause, new object[] { });

                cmdPlaybackPlay.Enabled = true;
                cmdPlaybackPlayReverse.Enabled = true;
                cmdPlaybackPause.Enabled = false;
                cmdPlaybackStop.Enabled = true;
            }
        }

        /// <summary>
        /// Continues in the current direction: the button for that direction is disabled and the
        /// other enabled. For example, a rate of -4 leaves Play enabled so the user can switch to
        /// forward.
        /// </summary>
        private void ResumePlayback()
        {
            if (m_ElecardPlayer != null)
            {
                m_PlaybackPaused = false;

                m_ElecardPlayer.ExecuteFunction(clsVideoPlayback.enmVPFuncID.cmdPlay, null);
                m_PlaybackStopNextTick = false;
                m_PlaybackTimerReadCurrentPosition.Start();

                Messaging.SpreadMessage(this, Messages.Video_PlayResume, new object[] { });

                cmdPlaybackClose.Enabled = true;
                if (m_PlaybackRate > 0)
                {
                    cmdPlaybackPlay.Enabled = false;
                    cmdPlaybackPlayReverse.Enabled = true;
                }
                else
                {
                    cmdPlaybackPlay.Enabled = true;
                    cmdPlaybackPlayReverse.Enabled = false;
                }
                cmdPlaybackPause.Enabled = true;
                cmdPlaybackStop.Enabled = true;
            }
        }

        /// <summary>
        /// Forces a positive rate before playing, so Play after reverse switches direction at the
        /// same speed, e.g. -4 becomes 4. A paused player is resumed; otherwise playback starts,
        /// the timer runs and Video_PlayStart carries the file name.
        /// </summary>
        private void Play()
        {
            if (m_ElecardPlayer != null)
            {
                m_PlaybackRate = Math.Abs(m_PlaybackRate);
                m_ElecardPlayer.SetValue(clsVideoPlayback.enmVPFuncID.value_VPC_SetSpeed, m_PlaybackRate);
            }

            if (m_PlaybackPaused)
            {
                ResumePlayback();
            }
            else
            {
                Enabled = false;
                Cursor.Current = Cursors.WaitCursor;

                if (m_ElecardPlayer != null)
                {
                    m_ElecardPlayer.ExecuteFunction(clsVideoPlayback.enmVPFuncID.cmdPlay, null);
                    m_PlaybackStopNextTick = false;
                    m_PlaybackTimerReadCurrentPosition.Start();

                    Messaging.SpreadMessage(this, Messages.Video_PlayStart, new object[] { m_CurrentPlaybackVideofile });

                    cmdPlaybackClose.Enabled = true;
                    cmdPlaybackPlay.Enabled = false;
                    cmdPlaybackPlayReverse.Enabled = true;
                    cmdPlaybackPause.Enabled = true;
                    cmdPlaybackStop.Enabled = true;
                }

                Cursor.Current = Cursors.Default;
                Enabled = true;
            }
        }

        /// <summary>
        /// Mirror of Play with a negative rate, e.g. 4 becomes -4; the direction comes from the
        /// speed value, while the same play command starts the player.
        /// </summary>
        private void PlayReverse()
        {
            if (m_ElecardPlayer != null)
            {
                m_PlaybackRate = -Math.Abs(m_PlaybackRate);
                m_ElecardPlayer.SetValue(clsVideoPlayback.enmVPFuncID.value_VPC_SetSpeed, m_PlaybackRate);
            }

            if (m_PlaybackPaused)
            {
                ResumePlayback();
            }
            else
            {
                if (m_ElecardPlayer != null)
                {
                    m_ElecardPlayer.ExecuteFunction(clsVideoPlayback.enmVPFuncID.cmdPlay, null);
                    m_PlaybackStopNextTick = false;
                    m_PlaybackTimerReadCurrentPosition.Start();

                    cmdPlaybackClose.Enabled = true;
                    cmdPlaybackPlay.Enabled = true;
                    cmdPlaybackPlayReverse.Enabled = false;
                    cmdPlaybackPause.Enabled = true;
                    cmdPlaybackStop.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Updates all mode dependent controls
        /// </summary>
        private void UpdateMode()
        {
            // First resets the shared buttons and picture visibility, then applies the current
            // mode. None restores the start button and background, PlaybackVideo swaps in
            // picVideoPlayback, LiveVideo selects its tab, and SingleFoto shows the photo
            // navigation buttons. FotoBrowse changes nothing beyond the reset.
            cmdNonePA.Enabled = true;
            cmdLiveVideoPA.Enabled = true;

            cmdNonePA.Visible = false;
            cmdNonePrevPhoto.Visible = false;
            cmdNoneNextPhoto.Visible = false;

            picPhotoVideo.Visible = true;
            picVideoPlayback.Visible = false;

            switch (m_CurrentMode)
            {
                case ContainerMode.None:
                    tabFunctionsMain.SelectedTab = tabFunctionsMain.Tabs["none"];
                    if (Net.Net.VXKeyMode == Net.Net.LicMode.ClientReportsServerAtRuntime)
                    {
                        cmdNoneStartLiveVideo.Enabled = true;
                    }
                    picPhotoVideo.Image = m_InitImage;
                    break;
                case ContainerMode.PlaybackVideo:
                    tabFunctionsMain.SelectedTab = tabFunctionsMain.Tabs["playback"];
                    picPhotoVideo.Visible = false;
                    picVideoPlayback.Visible = true;
                    break;
                case ContainerMode.LiveVideo:
                    tabFunctionsMain.SelectedTab = tabFunctionsMain.Tabs["livevideo"];
                    break;
                case ContainerMode.FotoBrowse:
                    break;
                case ContainerMode.SingleFoto:
                    if (Net.Net.VXKeyMode == Net.Net.LicMode.ClientReportsServerAtRuntime)
                    {
                        cmdNonePA.Visible = true;
                    }
                    cmdNonePrevPhoto.Visible = true;
                    cmdNoneNextPhoto.Visible = true;
                    break;
                default:
                    break;
            }

            // Checked last, so a missing photo assistant license overrides the enabling done above
            // in every mode.
            if (Application.Environment.CurrentKey.CheckModule(Net.Net.Modules.PhotoAssistant).Value != Net.Net.LicResult.OK_Licensed)
            {
                cmdNonePA.Enabled = false;
                cmdLiveVideoPA.Enabled = false;
            }

            // Refresh repaints at once, so the tab and picture changes appear before the method
            // returns.
            this.Refresh();
        }

        #endregion

        #region Publics

        /// <summary>
        /// Set Background to the Picture according to Licenstates given by Server
        /// </summary>
        public void SetBackgroundPicture()
        {
            // Repeats the startup background choice and stores the result in m_InitImage, so later
            // resets and None mode use the new choice; call it after the project or license state
            // changes.
            if (Net.Net.VXKeyMode == Net.Net.LicMode.ClientReportsServerAtRuntime)
            {
                bool bDemoMode = false;
                if (WCProject.CurrentProject != null)
                {
                    bDemoMode = (WCProject.CurrentProject.ThisProject.PRJ_Status.Value & 512) == 512;
                }

                if (bDemoMode || Net.Net.VXKeyIsDemo)
                {
                    m_InitImage = RESOURCEPOOL.ImageResources.TryToLoadFromResources("TORLATIX.App.WinCan.VX.Background.bg_demomode.png");
                }
                else
                {
                    m_InitImage = RESOURCEPOOL.ImageResources.TryToLoadFromResources("TORLATIX.App.WinCan.VX.Background.bg_reportnormal.png");
                }
            }
            else
            {
                m_InitImage = RESOURCEPOOL.ImageResources.TryToLoadFromResources("TORLATIX.App.WinCan.VX.Background.bg_dvxinterface.png"); 
            }

            picPhotoVideo.Image = m_InitImage;
        }

        /// The control type that shows templates inside the video container.
        public Type TypeVideoTemplateControlHandler { get { return typeof(VideoContainer); } }

        public void DisableLivePhoto()
        {
            // Only hides the live photo button; the keyboard photo action still reaches
            // PhotoFromLiveVideo.
            cmdLiveVideoPhoto.Visible = false;
        }

        public void EnableLivePhoto()
        {
            cmdLiveVideoPhoto.Visible = true;
        }


        /// <summary>
        /// Plays a videofile
        /// </summary>
        /// <param name="videoFile">The videofile to play</param>
        /// <returns></returns>
        public bool PlayVideofile(string videoFile)
        {
            // Refused while live video is active. Otherwise Messaging must approve
            // Video_PlayStart, then the file is loaded and played only if loading succeeded; the
            // load result is returned.
            bool bSuccess = false;

            if (m_CurrentMode == ContainerMode.LiveVideo)
            {
                ProgressNotification.ProgressSimple(this, 0, Translation.Msg("TORLATIX.App.WinCan.VX.VideoContainer", "err_PlayVideofile_001", "Unable to play videofile '{0}' while recording!", new object[] { videoFile }));
                return true;
            }
            else
            {
                if (Messaging.RequestExecution(this, ExecutionTopic.Video_PlayStart))
                {
                    // The assignment inside the condition stores the load result as the return
                    // value.
                    if (bSuccess = LoadVideofile(videoFile))
                    {
                        Play();
                    }
                }
            }

            return bSuccess;
        }

        /// <summary>
        /// Plays a photofile
        /// </summary>
        /// <param name="photoFile">The photofile to play</param>
        /// <param name="photoList">A Dictionary containing a photo list</param>
        /// <returns></returns>
        public bool PlayPhotofile(string photoFile, Dictionary<Guid, string> photoList = null)
        {
            // While live video runs, the photo is not shown; only a notification appears.
            if (m_CurrentMode == ContainerMode.LiveVideo)
            {
                ProgressNotification.ProgressSimple(this, 0, Translation.Msg("TORLATIX.App.WinCan.VX.VideoContainer", "err_PlayPhotofile_001", "Unable to view photofile '{0}' while recording!", new object[] { photoFile }));
            }
            else
            {
                if (photoList != null)
                {
                    m_PhotoList = photoList;
                }

                // The navigation buttons start disabled and are enabled from the photo's position.
                // With three photos, the last one (index 2) enables only Previous. A photo not in
                // the list gets index -1, which enables Next whenever the list is not empty.
                cmdNonePrevPhoto.Enabled = false;
                cmdNoneNextPhoto.Enabled = false;

                if (m_PhotoList != null)
                {
                    // Try to determine the current index
                    m_PhotoListCurrentIndex = -1;
                    // Linear search by path in the dictionary's enumeration order, the same order
                    // ElementAt uses in the navigation handlers.
                    for (int i = 0; i < m_PhotoList.Count; i++)
                    {
                        if (m_PhotoList.ElementAt(i).Value == photoFile)
                        {
                            m_PhotoListCurrentIndex = i;
                            break;
                        }
                    }

                    if (m_PhotoListCurrentIndex > 0)
                    {
                        cmdNonePrevPhoto.Enabled = true;
                    }
                    if (m_PhotoListCurrentIndex < m_PhotoList.Count - 1)
                    {
                        cmdNoneNextPhoto.Enabled = true;
                    }
                }

                bool bSuccess = LoadPhotofile(photoFile);

                // When the photo is in the list, its Guid key is passed to CallSelectObjectForAny
                // on the current project.
                if (m_PhotoList != null && m_PhotoListCurrentIndex >= 0)
                {
                    WCProject.CurrentProject.CallSelectObjectForAny(m_PhotoList.ElementAt(m_PhotoListCurrentIndex).Key);
                }

                return bSuccess;
            }

            return true;
        }

        /// <summary>
        /// Returns the current time counter (format 'HH:mm:ss') from live video or playback 
        /// </summary>
        /// <returns></returns>
        public string GetCurrentTimeCounter()
        {
            // Returns an empty string outside live and playback modes, or when live mode has no
            // capture object; otherwise it returns the time as HH:mm:ss, e.g. 75.6 seconds of
            // playback gives 00:01:15.
            string sCurTimeCounter = "";

            if (m_CurrentMode.Equals(VideoContainer.ContainerMode.LiveVideo))
            {
                if (m_VCR != null)
                {
                    DateTime dtTimeCuurent = DateTime.MinValue;
                    dtTimeCuurent = dtTimeCuurent.Add(m_VCR.RecordingTime);
                    sCurTimeCounter = dtTimeCuurent.ToString("HH:mm:ss");
                }
            }
            else if (m_CurrentMode.Equals(VideoContainer.ContainerMode.PlaybackVideo))
            {
                var oPosition = m_ElecardPlayer.GetValue(clsVideoPlayback.enmVPFuncID.value_VPC_GetCurrPlayTimeS);

                if (oPosition != null)
                {
                    DateTime dtTimeCuurent = DateTime.MinValue;
                    dtTimeCuurent = dtTimeCuurent.AddSeconds((double)oPosition);
                    sCurTimeCounter = dtTimeCuurent.ToString("HH:mm:ss");
                }
            }

            return sCurTimeCounter;
        }

        /// <summary>
        /// Stops the livevideo
        /// </summary>
        public void StopLiveVideo()
        {
            // Stops streaming, then the device, then closes it and drops the reference, so the
            // next ShowLiveVideo runs InitializeLiveVideo again. m_CurrentMode is not changed
            // here.
            if (m_VCR != null)
            {
                m_VCR.StopLiveVideo();
                m_VCR.StopDevice();
                m_VCR.Close();
                m_VCR = null;

                picPhotoVideo.Image = null;
            }
        }

        /// <summary>
        /// Shows the live video
        /// </summary>
        public void ShowLiveVideo()
        {
            // Returns at once when live video is already shown or when the license mode does not
            // allow live video.
            if (m_CurrentMode == ContainerMode.LiveVideo)
            {
                return;
            }

            if (Net.Net.VXKeyMode != Net.Net.LicMode.ClientReportsServerAtRuntime)
            {
                return;
            }

            Enabled = false;
            Cursor.Current = Cursors.WaitCursor;

            if (m_VCR == null)
            {
                // If initialisation fails the method returns here; InitializeLiveVideo has already
                // restored Enabled and the cursor.
                if (!InitializeLiveVideo())
                {
                    return;
                }
            }

            m_VCR.Repaint();

            // Starting the device can fail while m_VCR remains. The mode then stays unchanged, and
            // the notification reports the camera and the code.
            clsTech.enmRetCodes code = m_VCR.StartDevice();
            if (!code.Equals(clsTech.enmRetCodes.OK))
            {
                ProgressNotification.ProgressSimple(this, 1, Translation.Msg("TORLATIX.App.WinCan.VX.VideoContainer", "err_ShowLiveVideo_001", "Failed to show live video (Camera:{0}, Code:{1})", new object[] { m_VCR.DeviceName, code }));
            }
            else
            {
                m_CurrentMode = ContainerMode.LiveVideo;
                // Recording is possible only with a valid license and while DisableVideoRecording
                // is not in effect; Pause and Stop wait for a running recording.
                cmdLiveVideoRecord.Enabled = m_VideoLicenseValid;
                cmdLiveVideoPause.Enabled = false;
                cmdLiveVideoStop.Enabled = false;
                cmdLiveVideoPA.Enabled = false;

                if (m_VideoRecordingDisabled)
                {
                    cmdLiveVideoRecord.Enabled = false;
                }

                picPhotoVideo.Image = null;
                UpdateMode();

                // WinCanCOMM is started again for this capture and handed to the picture box
                // together with the capture object; its notifications are routed to
                // WinCanCOMM_SomethingHappened.
                Super.StartWinCanCOMM(m_VCR, false);
                picPhotoVideo.SetReferingObjects(Super.WinCanCOMM, m_VCR);

                if (Super.WinCanCOMM != null)
                {
                    Super.WinCanCOMM.SomethingHappened += new WinCanCOMM.SomethingHappenedEvent(WinCanCOMM_SomethingHappened);
                }
            }

            Cursor.Current = Cursors.Default;
            Enabled = true;
        }

        /// <summary>
        /// The flag is stored for the next ShowLiveVideo; when live video is already shown, the
        /// buttons are updated at once.
        /// </summary>
        public void DisableVideoRecording()
        {
            if (m_CurrentMode == ContainerMode.LiveVideo)
            {
                cmdLiveVideoRecord.Enabled = false;
                cmdLiveVideoPA.Enabled = false;
            }
            m_VideoRecordingDisabled = true;
        }

        /// <summary>
        /// Record is re-enabled only when the license allows it.
        /// </summary>
        public void EnableVideoRecording()
        {
            if (m_CurrentMode == ContainerMode.LiveVideo)
            {
                cmdLiveVideoRecord.Enabled = m_VideoLicenseValid;
                cmdLiveVideoPA.Enabled = true;
            }
            m_VideoRecordingDisabled = false;
        }

        /// <summary>
        /// Creates a Photo from the current video 
        /// </summary>
        /// <param name="suppressMessagingAndEventRaise">suppress publishing a messaging message and raising the NewPhoto event</param>
        /// <returns></returns>
        public string PhotoFromLiveVideo(bool suppressMessagingAndEventRaise = false)
        {
            // Builds the target from PhotoRootFolder, the current recording base name, an
            // underscore, a 17-digit timestamp down to milliseconds and the photo extension chosen
            // at record start. Before any recording, both the name and the extension are empty.
            Enabled = false;
            string sPhotoFile = "";
            sPhotoFile = Path.Combine(PhotoRootFolder, m_RecordFileNameOnly + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff"));
            sPhotoFile += m_RecordFilePhotoExtension;

            if (m_CurrentMode.Equals(ContainerMode.LiveVideo))
            {
                // The path is passed by ref so the capture can adjust it. On failure the returned
                // path is emptied, so callers such as the photo assistant button skip it.
                clsTech.enmRetCodes code = m_VCR.GrabPicture(ref sPhotoFile, this.m_RecordFilePictureType, 75);
                if (!code.Equals(clsTech.enmRetCodes.OK))
                {
                    sPhotoFile = "";
                    ProgressNotification.ProgressSimple(this, 1, Translation.Msg("TORLATIX.App.WinCan.VX.VideoContainer", "err_PhotoFromVideo_001", "Failed to create Photo from current video. Code={0}", new object[] { code }));
                }
                else
                {
                    if (!suppressMessagingAndEventRaise)
                    {
                        Messaging.SpreadMessage(this, Messages.Video_PhotoFile, new object[] { sPhotoFile });

                        if (NewPhoto != null)
                        {
                            NewPhoto(this, sPhotoFile);
                        }
                    }
                }
            }
            else if (m_CurrentMode.Equals(ContainerMode.PlaybackVideo))
            {
                // Appends .bmp when the path has no dot or the text after the last dot is longer
                // than three characters. A path ending in the timestamp digits gets .bmp, and so
                // does one whose only dot is in a folder name, because the text after that dot
                // includes a separator. A path ending in .jpg is kept.
                if (sPhotoFile.IndexOf(".") < 0 || sPhotoFile.Substring(sPhotoFile.LastIndexOf(".") + 1).Length > 3)
                {
                    sPhotoFile += ".bmp";
                }

                // The player grabs the currently shown frame into the built path.
                clsTech.enmRetCodes code = m_ElecardPlayer.ExecuteFunction(clsVideoPlayback.enmVPFuncID.cmdGrabFrame, sPhotoFile);
                if (!code.Equals(clsTech.enmRetCodes.OK))
                {
                    ProgressNotification.ProgressSimple(this, 1, Translation.Msg("TORLATIX.App.WinCan.VX.VideoContainer", "err_PhotoFromVideo_002", "No Photo could be created.", new object[] { }));
                }
                else
                {
                    if (!suppressMessagingAndEventRaise)
                    {
                        Messaging.SpreadMessage(this, Messages.Video_PhotoFile, new object[] { sPhotoFile });

                        if (NewPhoto != null)
                        {
                            NewPhoto(this, sPhotoFile);
                        }
                    }
                }
            }

            Enabled = true;
            return sPhotoFile;
        }

        /// <summary>
        /// Starts recording to a file (File is named automatically)
        /// </summary>
        /// <returns></returns>
        public bool Record(string fileNameWithoutExtension = "")
        {
            // Recording works from live mode only. When not live, Record first tries ShowLiveVideo
            // and gives up if the mode did not change.
            if (m_CurrentMode != ContainerMode.LiveVideo)
            {
                ShowLiveVideo();
                if (m_CurrentMode != ContainerMode.LiveVideo)
                {
                    return false;
                }
            }

            // A paused recording is resumed instead; false is returned, so
            // cmdLiveVideoRecord_Click does not schedule another StartRecord event.
            if (m_RecordPaused)
            {
                ResumeRecord();
                return false;
            }
            // Messaging must approve, the license must be valid, the key must be connected, and
            // the login must return a session above zero before anything is recorded.
            if (!Messaging.RequestExecution(this, ExecutionTopic.Video_RecordStart))
            {
                return false;
            }

            if (!m_VideoLicenseValid) return false;
            if (Net.Net.VXKeyDisconnected) return false;

            m_VideoSessionId = Application.Environment.CurrentKey.LoginModule(m_VideoLicense);
            if (m_VideoSessionId <= 0) return false;

            Enabled = false;
            Cursor.Current = Cursors.WaitCursor;

            clsTech.enmRetCodes code;

            bool bDoOverwrite = false;
            bool bSuccess = false;

            System.Data.Objects.DataClasses.EntityObject eoStdFileName = null;

            // Without a given name, the name comes from the current object of the active MDI
            // child: the SECTION key on the section form or the LS form, the NODE key on the node
            // form, with characters not allowed in file names stripped. The matching observation
            // object is kept for the overwrite check.
            if (fileNameWithoutExtension == "")
            {
                if (Super.TheMainForm.ActiveMdiChild.Equals(WCProject.CurrentProject.SectionForm))
                {
                    if (WCProject.CurrentProject.GetCurrentObject(typeof(TORLATIX.WinCan.Data.EF.SECTION)) != null)
                    {
                        m_RecordFileNameOnly = Super.StripUnallowedFilenameChars(((TORLATIX.WinCan.Data.EF.SECTION)WCProject.CurrentProject.GetCurrentObject(typeof(TORLATIX.WinCan.Data.EF.SECTION))).OBJ_Key);
                        eoStdFileName = WCProject.CurrentProject.GetCurrentObject(typeof(TORLATIX.WinCan.Data.EF.SECOBS));

                        bSuccess = true;
                    }
                }
                else if (Super.TheMainForm.ActiveMdiChild.Equals(WCProject.CurrentProject.LSForm))
                {
                    if (WCProject.CurrentProject.GetCurrentObject(typeof(TORLATIX.WinCan.Data.EF.SECTION), true) != null)
                    {
                        m_RecordFileNameOnly = Super.StripUnallowedFilenameChars(((TORLATIX.WinCan.Data.EF.SECTION)WCProject.CurrentProject.GetCurrentObject(typeof(TORLATIX.WinCan.Data.EF.SECTION), true)).OBJ_Key);
                        eoStdFileName = WCProject.CurrentProject.GetCurrentObject(typeof(TORLATIX.WinCan.Data.EF.SECOBS), true);

                        bSuccess = true;
                    }
                }
                else if (Super.TheMainForm.ActiveMdiChild.Equals(WCProject.CurrentProject.NodeForm))
                {
                    if (WCProject.CurrentProject.GetCurrentObject(typeof(TORLATIX.WinCan.Data.EF.NODE)) != null)
                    {
                        m_RecordFileNameOnly = Super.StripUnallowedFilenameChars(((TORLATIX.WinCan.Data.EF.NODE)WCProject.CurrentProject.GetCurrentObject(typeof(TORLATIX.WinCan.Data.EF.NODE))).OBJ_Key);
                        eoStdFileName = WCProject.CurrentProject.GetCurrentObject(typeof(TORLATIX.WinCan.Data.EF.NODOBS));

                        bSuccess = true;
                    }
                }

                // If no form or object matched, the session taken above is logged out before
                // returning, as on the later failures.
                if (!bSuccess)
                {
                    Cursor.Current = Cursors.Default;
                    Enabled = true;

                    Application.Environment.CurrentKey.LogoutSession(m_VideoSessionId);
                    m_VideoSessionId = 0;

                    return false;
                }

                // A GUID makes each recording name unique: key A1 gives A1_ followed by the GUID,
                // while an empty key gives the GUID alone.
                if (!m_RecordFileNameOnly.Equals(String.Empty)) m_RecordFileNameOnly += "_";
                m_RecordFileNameOnly += Guid.NewGuid().ToString();

                // Reflection reads the observation's VIDEO property; only a true value asks before
                // overwriting, and a null value does not.
                if (eoStdFileName != null && eoStdFileName.GetType().GetProperty("VIDEO").GetValue(eoStdFileName, null) != null && (bool)eoStdFileName.GetType().GetProperty("VIDEO").GetValue(eoStdFileName, null))
                    bDoOverwrite = true;
            }
            else
            {
                m_RecordFileNameOnly = fileNameWithoutExtension;
            }

            if (bDoOverwrite)
            {
                // Any answer other than Yes, Cancel included, aborts the recording and logs out
                // the session.
                if (System.Windows.Forms.MessageBox.Show(Translation.Msg("TORLATIX.App.WinCan.VX.VideoContainer", "QST_OverwriteVideo", "                             Video schon vorhanden?\n\nDieser Schaden wurde bereits bearbeitet. Darf das vorhandene Video ersetzt werden? ACHTUNG: Diese Aktion ist unwiderruflich!"),
                    Application.Title, System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Warning) != System.Windows.Forms.DialogResult.Yes)
                {
                    Cursor.Current = Cursors.Default;
                    Enabled = true;

                    Application.Environment.CurrentKey.LogoutSession(m_VideoSessionId);
                    m_VideoSessionId = 0;
                    return false;
                }
            }

            // The full target path is built from VideoRootFolder, the base name and the capture's
            // own extension. It is passed by ref so the capture can change it, and m_RecordFile
            // keeps the final value.
            m_RecordFile = Path.Combine(VideoRootFolder, m_RecordFileNameOnly + m_VCR.RecordingFileExtension);

            code = m_VCR.StartRecord(ref m_RecordFile);
            if (!code.Equals(clsTech.enmRetCodes.OK))
            {
                m_RecordFile = string.Empty;

                // The bottom panel turns red while the notification is shown, then returns to the
                // control color.
                splitMain.Panel2.BackColor = Color.Red;
                ProgressNotification.ProgressSimple(this, 1, Translation.Msg("TORLATIX.App.WinCan.VX.VideoContainer", "err_RecordStart_001", "Failed to start Video Recording (Device:{0}, Code:{1}).", new object[] { m_VCR.DeviceName, code }));
                splitMain.Panel2.BackColor = BackColor;

                Application.Environment.CurrentKey.LogoutSession(m_VideoSessionId);
                m_VideoSessionId = 0;
                Enabled = true;
                return false;
            }
            else
            {
                // Photo format for grabs during this recording: BMP when the device reports it,
                // JPG otherwise, even when neither is reported.
                enmPictureTypes photoTypes = m_VCR.GetPictureTypes();
                if (photoTypes.HasFlag(enmPictureTypes.BMP))
                {
                    m_RecordFilePhotoExtension = ".bmp";
                    m_RecordFilePictureType = enmPictureTypes.BMP;
                }
                else if (photoTypes.HasFlag(enmPictureTypes.JPG))
                {
                    m_RecordFilePhotoExtension = ".jpg";
                    m_RecordFilePictureType = enmPictureTypes.JPG;
                }
                else
                {
                    m_RecordFilePhotoExtension = ".jpg";
                    m_RecordFilePictureType = enmPictureTypes.JPG;
                }

                // Close is disabled while recording, so the container cannot be closed through
                // that button mid-record; Photo, Pause and Stop become available.
                cmdLiveVideoClose.Enabled = false;
                cmdLiveVideoPhoto.Enabled = true;
                cmdLiveVideoPA.Enabled = true;
                cmdLiveVideoPause.Enabled = true;
                cmdLiveVideoStop.Enabled = true;
                cmdLiveVideoRecord.Enabled = false;

                m_BlinkColor = Color.Red;
                picLiveVideoRecord.Image = RESOURCEPOOL.ImageResources.MultimediaIcon24x24("Recording_Active");
                picLiveVideoRecord.Visible = true;

                m_TimerBlinkLiveVideo = new Timer();
                m_TimerBlinkLiveVideo.Interval = 500;
                m_TimerBlinkLiveVideo.Enabled = true;
                m_TimerBlinkLiveVideo.Start();
                m_TimerBlinkLiveVideo.Tick += new EventHandler(TimerBlinkLiveVideo_Tick);

                
                // Enables the shared 500 ms timer, whose live branch updates the recording time
                // and size.
                SetTimerPlayback();

                Messaging.SpreadMessage(this, Messages.Video_RecordStart, new object[] { m_RecordFile});

                Cursor.Current = Cursors.Default;
                Enabled = true;
                return true;
            }
        }

        /// <summary>
        /// Pauses the current video while in live mode or while in playback
        /// </summary>
        public void Pause()
        {
            // Dispatches by mode. In live mode only a running, unpaused recording is paused, and
            // other modes are ignored.
            switch (m_CurrentMode)
            {
                case ContainerMode.PlaybackVideo:
                    PausePlayback();
                    break;
                case ContainerMode.LiveVideo:
                    if (!m_RecordPaused && m_RecordFile != "")
                    {
                        m_RecordPaused = true;

                        clsTech.enmRetCodes code = m_VCR.PauseRecord();
                        // The timer stops so the time label freezes at the pause; ResumeRecord
                        // restarts it.
                        m_PlaybackTimerReadCurrentPosition.Stop();

                        picLiveVideoRecord.Image = RESOURCEPOOL.ImageResources.MultimediaIcon24x24("Recording_Pause");
                        m_BlinkColor = Color.Yellow;
                        Messaging.SpreadMessage(this, Messages.Video_RecordPause, new object[] { });

                        cmdLiveVideoRecord.Enabled = true;
                        cmdLiveVideoPause.Enabled = false;

                        if (PauseRecord != null)
                        {
                            PauseRecord(this, new EventArgs());
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Stops the current video playback
        /// </summary>
        public void Stop()
        {
            // Playback is closed through StopPlayback. In live mode only a running recording is
            // ended, and the live picture keeps running.
            Enabled = false;
            Cursor.Current = Cursors.WaitCursor;

            switch (m_CurrentMode)
            {
                case ContainerMode.PlaybackVideo:
                    StopPlayback();
                    break;
                case ContainerMode.LiveVideo:
                    if (m_VCR != null && m_RecordFile != "")
                    {
                        m_RecordPaused = false;

                        // After the capture stops, the session is released, the time, WinCanCOMM
                        // duration and size displays are cleared, and both timers stop.
                        m_VCR.StopRecord();

                        if (m_VideoSessionId > 0)
                        {
                            Application.Environment.CurrentKey.LogoutSession(m_VideoSessionId);
                            m_VideoSessionId = 0;
                        }

                        lblLiveVideoTimeCurrent.Text = "00:00:00";

                        if (Super.WinCanCOMM != null && Super.WinCanCOMM.IsInitialized)
                            Super.WinCanCOMM.SetValue(WinCanCOMM.Values.CurrentVideoDuration, 0);

                        lblLiveVideoSizeCurrent.Text = "";

                        m_PlaybackTimerReadCurrentPosition.Stop();
                        m_TimerBlinkLiveVideo.Stop();
                        m_TimerBlinkLiveVideo.Enabled = false;
                        panelBlink.BackColor = BackColor;
                        picLiveVideoRecord.Image = RESOURCEPOOL.ImageResources.MultimediaIcon24x24("Recording_Active");
                        picLiveVideoRecord.Visible = true;

                        Messaging.SpreadMessage(this, Messages.Video_RecordStop, new object[] { m_RecordFile });

                        cmdLiveVideoClose.Enabled = true;
                        cmdLiveVideoRecord.Enabled = true;
                        cmdLiveVideoPause.Enabled = false;
                        cmdLiveVideoStop.Enabled = false;

                        // The finished path is kept as LastRecordedVideo, and m_RecordFile is
                        // emptied to mark that no recording runs.
                        m_LastRecordedFile = m_RecordFile;
                        m_RecordFile = "";

                        if (StopRecord != null)
                        {
                            StopRecord(this, new EventArgs());
                        }
                    }
                    break;
            }

            Cursor.Current = Cursors.Default;
            Enabled = true;
        }

        /// <summary>
        /// Resets the playback and livevideo
        /// </summary>
        public void Reset()
        {
            // While live video is streaming, Reset keeps the capture running, re-binds it only
            // when picPhotoVideo's window handle has changed, and repaints. In every other case
            // the container is torn down to None.
            if (m_CurrentMode == ContainerMode.LiveVideo && m_VCR != null && m_VCR.State.HasFlag(enmGrabberStates.CNCT_STATE_STREAMING))
            {
                // "Switch" to init mode (Workaround for VJQA.dll Bug 4826 which is fixed in newer VJQA.dll)
                if (picPhotoVideo.Handle != m_VCRInitHandle)
                {
                    m_VCRInitHandle = picPhotoVideo.Handle;
                    m_VCR.Init(m_VCRInitHandle);
                }

                m_VCR.Repaint();
            }
            else
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, TORLATIX.Core.clsCore.enmClassTypes.EVENTARGS, "TORLATIX.App.WinCan.VX.VideoContainer", "Reset", "");

                // Full teardown: stop the timer, clear the pause, show the start image centred and
                // switch to None. It then closes and drops the player and the capture object, so
                // later calls create them anew.
                if (m_PlaybackTimerReadCurrentPosition != null) m_PlaybackTimerReadCurrentPosition.Stop();

                Enabled = false;
                Cursor.Current = Cursors.WaitCursor;

                m_RecordPaused = false;
                m_CurrentMode = ContainerMode.None;

                picPhotoVideo.SizeMode = PictureBoxSizeMode.CenterImage;
                picPhotoVideo.Image = m_InitImage;

                picPhotoVideo.Visible = true;
                picVideoPlayback.Visible = false;

                m_CurrentMode = ContainerMode.None;
                UpdateMode();

                if (m_ElecardPlayer != null)
                {
                    m_ElecardPlayer.ExecuteFunction(clsVideoPlayback.enmVPFuncID.cmdClosePlay, null);
                    m_ElecardPlayer.ExecuteFunction(clsVideoPlayback.enmVPFuncID.cmd_VO_Uninit, null);
                    m_ElecardPlayer = null;
                }

                if (m_VCR != null)
                {
                    m_VCR.StopLiveVideo();
                    m_VCR.StopDevice();
                    m_VCR.Close();
                    m_VCR = null;
                }

                Cursor.Current = Cursors.Default;
                Enabled = true;
            }
        }

        /// <summary>
        /// Sets the timeposition of the playback
        /// </summary>
        /// <param name="timeString"></param>
        /// <param name="startInTask"></param>
        public void SetPlaybackTimePosition(string timeString, bool startInTask = false)
        {
            // Only the hour, minute and second of the parsed value are used, so 01:02:03 becomes
            // DateTime.MinValue plus 1 h 2 min 3 s; text that does not parse is ignored.
            DateTime t = DateTime.MinValue;
            if (DateTime.TryParse(timeString, out t))
            {
                DateTime dtTime = DateTime.MinValue;
                dtTime = dtTime.AddHours(t.Hour);
                dtTime = dtTime.AddMinutes(t.Minute);
                dtTime = dtTime.AddSeconds(t.Second);

                SetPlaybackTimePosition(dtTime, startInTask);
            }
        }

        /// <summary>
        /// Sets the timeposition of the playback
        /// </summary>
        /// <param name="time"></param>
        /// <param name="startInTask"></param>
        public void SetPlaybackTimePosition(DateTime time, bool startInTask = false)
        {
            // Ticks count from DateTime.MinValue, whose tick count is 0, and the long division
            // drops fractions, so 01:02:03.9 gives 3723 seconds.
            double seconds = time.Ticks / TimeSpan.TicksPerSecond;
            SetPlaybackTimePosition(seconds, startInTask);
        }

        /// <summary>
        /// Sets the timeposition of the playback
        /// </summary>
        /// <param name="seconds"></param>
        /// <param name="startInTask"></param>
        public void SetPlaybackTimePosition(double seconds, bool startInTask = false)
        {
            // Acts only in playback mode with a player; in other modes the call is ignored.
            if (m_CurrentMode.Equals(ContainerMode.PlaybackVideo) && m_ElecardPlayer != null)
            {
                if (startInTask)
                {
                    // With startInTask the seek is started as a separate Task and the method
                    // returns at once, without updating the label. Otherwise the control blocks
                    // with a wait cursor and then shows the new time, e.g. 3723 seconds as
                    // 01:02:03.
                    Action a = () =>
                    {
                        m_ElecardPlayer.SetValue(clsVideoPlayback.enmVPFuncID.value_VS_CurrPlayTimeS, seconds);
                    };

                    Task t = new Task(a);
                    t.Start();
                }
                else
                {
                    Enabled = false;
                    Cursor.Current = Cursors.WaitCursor;

                    m_ElecardPlayer.SetValue(clsVideoPlayback.enmVPFuncID.value_VS_CurrPlayTimeS, seconds);

                    lblPlaybackTimeCurrent.Text = "00:00:00";

                    DateTime dtTimeCuurent = DateTime.MinValue;
                    dtTimeCuurent = dtTimeCuurent.AddSeconds(seconds);
                    lblPlaybackTimeCurrent.Text = dtTimeCuurent.ToString("HH:mm:ss");

                    lblPlaybackTimeCurrent.Refresh();

                    Cursor.Current = Cursors.Default;
                    Enabled = true;
                }
            }
        }

        #endregion

        #region Handlers

        private void cmdNoneStartLiveVideo_Click(object sender, EventArgs e)
        {
            ShowLiveVideo();
        }

        private void cmdNonePA_Click(object sender, EventArgs e)
        {
            // Starts the photo assistant with the path LoadPhotofile stored in the button's Tag;
            // RunFunction_PhotoAssistant ignores an empty value.
            RunFunction_PhotoAssistant(Convert.ToString(cmdNonePA.Tag));
        }

        private void cmdNonePrevPhoto_Click(object sender, EventArgs e)
        {
            // The index is moved first, but PlayPhotofile looks the path up again and recomputes
            // both the index and the button states.
            m_PhotoListCurrentIndex--;
            string sPath = m_PhotoList.ElementAt(m_PhotoListCurrentIndex).Value;
            PlayPhotofile(sPath);
        }

        private void cmdNoneNextPhoto_Click(object sender, EventArgs e)
        {
            m_PhotoListCurrentIndex++;
            string sPath = m_PhotoList.ElementAt(m_PhotoListCurrentIndex).Value;
            PlayPhotofile(sPath);
        }


        private void cmdLiveVideoClose_Click(object sender, EventArgs e)
        {
            // Hides the picture and disables the tabs, then DoEvents lets that repaint before
            // ShutDown and Reset block. ShutDown finishes recording and releases the devices, and
            // Reset returns the container to None.
            picPhotoVideo.Visible = false;
            tabFunctionsMain.Enabled = false;
            System.Windows.Forms.Application.DoEvents();
            ShutDown();
            Reset();
            tabFunctionsMain.Enabled = true;
            picPhotoVideo.Visible = true;
        }

        /// <summary>
        /// Record
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdLiveVideoRecord_Click(object sender, EventArgs e)
        {
            // StartRecord is raised 300 ms later through a one-shot timer. It is not raised at all
            // while ObsVideoDialogActive is set or when no handler is attached.
            if (!Record()) return;
            if (StartRecord != null && !ObsVideoDialogActive)
            {
                m_TimerRaiseStartRecordEvent = new Timer();
                m_TimerRaiseStartRecordEvent.Interval = 300;
                m_TimerRaiseStartRecordEvent.Tick += new EventHandler(m_TimerRaiseStartRecordEvent_Tick);
                m_TimerRaiseStartRecordEvent.Start();
            }
        }

        /// <summary>
        /// Pause
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdLiveVideoPause_Click(object sender, EventArgs e)
        {
            Pause();
        }

        /// <summary>
        /// Stop
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdLiveVideoStop_Click(object sender, EventArgs e)
        {
            // The recording is paused while the question is shown; Yes stops it and No resumes it.
            Pause();

            if (System.Windows.Forms.MessageBox.Show(Translation.Msg("TORLATIX.App.WinCan.VX.VideoContainer", "WHE_confirm_stopvideo", "Sollte die Aufnahme endgültig beendet werden?"),
                "Beendigung der Aufnahme?", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Yes)
            {
                Stop();
            }
            else
            {
                ResumeRecord();
            }
        }

        /// <summary>
        /// Photo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdLiveVideoPhoto_Click(object sender, EventArgs e)
        {
            string sPhotoFile = "";
            // The returned path is not used here; only the message and the NewPhoto event matter.
            sPhotoFile = PhotoFromLiveVideo();
        }

        private void cmdLiveVideoColorCorrection_Click(object sender, EventArgs e)
        {
            // Opens the device color correction dialog for the live capture.
            m_VCR.DeviceColorCorrectionDlg(this, true, new Point(0, 0));
        }

        /// <summary>
        /// Play
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdPlaybackPlay_Click(object sender, EventArgs e)
        {
            Play();
        }

        private void cmdPlaybackPlayReverse_Click(object sender, EventArgs e)
        {
            PlayReverse();
        }

        /// <summary>
        /// Pause
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdPlaybackPause_Click(object sender, EventArgs e)
        {
            Pause();
        }

        /// <summary>
        /// Stop
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdPlaybackStop_Click(object sender, EventArgs e)
        {
            Stop();
        }

        /// <summary>
        /// Photo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdPlaybackPhoto_Click(object sender, EventArgs e)
        {
            string sPhotoFile = "";
            // Uses the same method as live photos; in playback mode it grabs the current frame.
            sPhotoFile = PhotoFromLiveVideo();
        }

        private void cmdPlaybackClose_Click(object sender, EventArgs e)
        {
            // Same sequence as cmdLiveVideoClose_Click, so closing from playback also ends in None
            // mode.
            picPhotoVideo.Visible = false;
            tabFunctionsMain.Enabled = false;
            System.Windows.Forms.Application.DoEvents();
            ShutDown();
            Reset();
            tabFunctionsMain.Enabled = true;
            picPhotoVideo.Visible = true;
        }

        private void cmdLiveVideoSetArrow_Click(object sender, EventArgs e)
        {
            // The objects dialog opens only when measurement is possible; otherwise the user is
            // told to choose the measuring mode.
            if (Super.WinCanCOMM.QueryFeature(WinCanCOMM.Functions.VKSASquishMeasurementPossible, 0) != 0)
                Super.WinCanCOMM.ObjectsControlPanelDlg(this);
            else
                ProgressNotification.ProgressSimple(this, 0, Translation.Msg("TORLATIX.App.WinCan.VX.VideoContainer", "log_MeasurementMode", "Bitte stellen Sie den Messmodus im Menü rechts unten ein."));
            return;
        }

        private void cmdLiveVideoPA_Click(object sender, EventArgs e)
        {
            // Grabs a live frame and hands its path to the photo assistant; after a failed live
            // grab the path is empty and is skipped.
            string sPhotoFile = PhotoFromLiveVideo();
            RunFunction_PhotoAssistant(sPhotoFile);
        }

        #endregion

        #region Properties

        public string LastRecordedVideo
        {
            // Empty until the first recording has been stopped.
            get { return m_LastRecordedFile; }
        }

        public string CurrentRecordedVideo
        {
            // Empty when no recording is running, including after a failed start.
            get { return m_RecordFile; }
        }

        /// <summary>
        /// While true, a record button click does not raise StartRecord.
        /// </summary>
        public bool ObsVideoDialogActive { get; set; }

        /// <summary>
        /// Target folder for recordings. It is combined with Path.Combine, which throws on null, so
        /// it must be set before Record.
        /// </summary>
        public string VideoRootFolder { get; set; }

        /// <summary>
        /// Target folder for grabbed photos. Path.Combine throws on null, so it must be set before
        /// any photo is grabbed.
        /// </summary>
        public string PhotoRootFolder { get; set; }

        public bool CurrentRecordPaused
        {
            get { return m_RecordPaused; }
        }

        public bool CurrentPlaybackPause
        {
            get { return m_PlaybackPaused; }
        }

        public ContainerMode CurrentMode
        {
            get { return m_CurrentMode; }
        }

        #endregion

        #region Shutdown

        /// <summary> 
        /// Shutdown called from Hosting App
        /// </summary>
        public void ShutDown()
        {
            // Stop runs first, so a running recording is finished and its session logged out
            // before the devices are released. The position timer is disposed and nulled, so
            // SetTimerPlayback later creates a fresh one with a new ID.
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.EVENTARGS, "TORLATIX.App.WinCan.VX.VideoContainer", "ShutDown", "");

            this.Enabled = false;
            Cursor.Current = Cursors.WaitCursor;
            
            Stop();

            if (m_PlaybackTimerReadCurrentPosition != null)
            {
                m_PlaybackTimerReadCurrentPosition.Stop();
                m_PlaybackTimerReadCurrentPosition.Tick -= PlaybackTimerReadCurrentPosition_Tick;
                m_PlaybackTimerReadCurrentPosition.Dispose();
                m_PlaybackTimerReadCurrentPosition = null;
            }

            if (m_ElecardPlayer != null)
            {
                // Same close order as Reset: the open file is closed first, then the output is
                // uninitialised.
                m_ElecardPlayer.ExecuteFunction(clsVideoPlayback.enmVPFuncID.cmdClosePlay, null);
                m_ElecardPlayer.ExecuteFunction(clsVideoPlayback.enmVPFuncID.cmd_VO_Uninit, null);
                m_ElecardPlayer = null;
            }

            if (m_VCR != null)
            {
                StopLiveVideo();
            }

            Cursor.Current = Cursors.Default;
            Enabled = true;
        }

        /// <summary>
        /// Same sequence as the close buttons, for callers outside the control.
        /// </summary>
        public void ShutDownFromExtern()
        {
            picPhotoVideo.Visible = false;
            tabFunctionsMain.Enabled = false;
            System.Windows.Forms.Application.DoEvents();
            ShutDown();
            Reset();
            tabFunctionsMain.Enabled = true;
            picPhotoVideo.Visible = true;
        }

        #endregion

        #region Functions

        /// <summary>
        /// E X E C U T E   FUNCTION   ' P H O T O   A S S I S T A N T '
        /// </summary>
        public void RunFunction_PhotoAssistant(string picturePath)
        {
            // Null or empty paths are ignored, e.g. after a failed grab.
            if (!String.IsNullOrEmpty(picturePath))
            {
                PhotoAssistantInteraction.StartInterface(picturePath);
            }
        }

        #endregion

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitMain;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabFunctionsMain;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.Misc.UltraButton cmdLiveVideoRecord;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.Misc.UltraButton cmdLiveVideoPhoto;
        private Infragistics.Win.Misc.UltraButton cmdLiveVideoStop;
        private Infragistics.Win.Misc.UltraButton cmdLiveVideoPause;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private Infragistics.Win.Misc.UltraButton cmdNoneStartLiveVideo;
        /// <summary>
        /// Red frame around the video area; InitializeControls paints it in the control color.
        /// </summary>
        private System.Windows.Forms.Panel panelBlink;
        private System.Windows.Forms.Panel panelContainerObject;
        /// <summary>
        /// Hosts the live video, whose handle goes to m_VCR.Init, and still images; visible in
        /// every mode except playback.
        /// </summary>
        private LiveVideoPictureBox picPhotoVideo;
        private Infragistics.Win.Misc.UltraButton cmdPlaybackStop;
        private Infragistics.Win.Misc.UltraButton cmdPlaybackPause;
        private Infragistics.Win.Misc.UltraButton cmdPlaybackPlay;
        private Infragistics.Win.Misc.UltraButton cmdPlaybackPhoto;
        private Infragistics.Win.Misc.UltraButton cmdLiveVideoClose;
        private Infragistics.Win.Misc.UltraButton cmdPlaybackClose;
        private System.Windows.Forms.Label lblPlaybackTimeTotal;
        private System.Windows.Forms.Label lblPlaybackTimeCurrent;
        private System.Windows.Forms.Label lblLiveVideoTimeCurrent;
        private Infragistics.Win.Misc.UltraButton cmdLiveVideoSetArrow;
        private Infragistics.Win.Misc.UltraButton cmdLiveVideoPA;
        private Infragistics.Win.Misc.UltraButton cmdNonePA;
        /// <summary>
        /// Its handle goes to the player in cmd_VO_Init; it is visible only in playback mode.
        /// </summary>
        private System.Windows.Forms.PictureBox picVideoPlayback;
        private Infragistics.Win.Misc.UltraButton cmdPlaybackPlayReverse;
        private System.Windows.Forms.PictureBox picLiveVideoRecord;
        /// <summary>
        /// Magnitude of the playback rate, 1 to 32 as set in InitializeComponent.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraTrackBar trackBarPlaybackSpeed;
        private Infragistics.Win.UltraWinEditors.UltraTrackBar trackBarPlaybackCurrentPosition;
        private Infragistics.Win.Misc.UltraButton cmdLiveVideoColorCorrection;
        private Infragistics.Win.Misc.UltraButton cmdNoneNextPhoto;
        private Infragistics.Win.Misc.UltraButton cmdNonePrevPhoto;
        private System.Windows.Forms.Label lblLiveVideoSizeCurrent;

        /// <summary>
        /// Designer layout. Three tab pages keyed livevideo, playback and none are selected by key
        /// in UpdateMode. The video area sits in the upper panel of a horizontal split, and the tab
        /// strip sits in the fixed lower panel.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VideoContainer));
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.lblLiveVideoSizeCurrent = new System.Windows.Forms.Label();
            this.cmdLiveVideoColorCorrection = new Infragistics.Win.Misc.UltraButton();
            this.picLiveVideoRecord = new System.Windows.Forms.PictureBox();
            this.cmdLiveVideoPA = new Infragistics.Win.Misc.UltraButton();
            this.cmdLiveVideoSetArrow = new Infragistics.Win.Misc.UltraButton();
            this.lblLiveVideoTimeCurrent = new System.Windows.Forms.Label();
            this.cmdLiveVideoClose = new Infragistics.Win.Misc.UltraButton();
            this.cmdLiveVideoPhoto = new Infragistics.Win.Misc.UltraButton();
            this.cmdLiveVideoStop = new Infragistics.Win.Misc.UltraButton();
            this.cmdLiveVideoPause = new Infragistics.Win.Misc.UltraButton();
            this.cmdLiveVideoRecord = new Infragistics.Win.Misc.UltraButton();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.trackBarPlaybackSpeed = new Infragistics.Win.UltraWinEditors.UltraTrackBar();
            this.trackBarPlaybackCurrentPosition = new Infragistics.Win.UltraWinEditors.UltraTrackBar();
            this.cmdPlaybackPlayReverse = new Infragistics.Win.Misc.UltraButton();
            this.lblPlaybackTimeTotal = new System.Windows.Forms.Label();
            this.lblPlaybackTimeCurrent = new System.Windows.Forms.Label();
            this.cmdPlaybackClose = new Infragistics.Win.Misc.UltraButton();
            this.cmdPlaybackPhoto = new Infragistics.Win.Misc.UltraButton();
            this.cmdPlaybackStop = new Infragistics.Win.Misc.UltraButton();
            this.cmdPlaybackPause = new Infragistics.Win.Misc.UltraButton();
            this.cmdPlaybackPlay = new Infragistics.Win.Misc.UltraButton();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.cmdNoneNextPhoto = new Infragistics.Win.Misc.UltraButton();
            this.cmdNonePrevPhoto = new Infragistics.Win.Misc.UltraButton();
            this.cmdNonePA = new Infragistics.Win.Misc.UltraButton();
            this.cmdNoneStartLiveVideo = new Infragistics.Win.Misc.UltraButton();
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.panelBlink = new System.Windows.Forms.Panel();
            this.panelContainerObject = new System.Windows.Forms.Panel();
            this.picVideoPlayback = new System.Windows.Forms.PictureBox();
            this.tabFunctionsMain = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.picPhotoVideo = new LiveVideoPictureBox();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLiveVideoRecord)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPlaybackSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPlaybackCurrentPosition)).BeginInit();
            this.ultraTabPageControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).BeginInit();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.panelBlink.SuspendLayout();
            this.panelContainerObject.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picVideoPlayback)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabFunctionsMain)).BeginInit();
            this.tabFunctionsMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPhotoVideo)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.lblLiveVideoSizeCurrent);
            this.ultraTabPageControl1.Controls.Add(this.cmdLiveVideoColorCorrection);
            this.ultraTabPageControl1.Controls.Add(this.picLiveVideoRecord);
            this.ultraTabPageControl1.Controls.Add(this.cmdLiveVideoPA);
            this.ultraTabPageControl1.Controls.Add(this.cmdLiveVideoSetArrow);
            this.ultraTabPageControl1.Controls.Add(this.lblLiveVideoTimeCurrent);
            this.ultraTabPageControl1.Controls.Add(this.cmdLiveVideoClose);
            this.ultraTabPageControl1.Controls.Add(this.cmdLiveVideoPhoto);
            this.ultraTabPageControl1.Controls.Add(this.cmdLiveVideoStop);
            this.ultraTabPageControl1.Controls.Add(this.cmdLiveVideoPause);
            this.ultraTabPageControl1.Controls.Add(this.cmdLiveVideoRecord);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(380, 50);
            // 
            // lblLiveVideoSizeCurrent
            // 
            this.lblLiveVideoSizeCurrent.AutoSize = true;
            this.lblLiveVideoSizeCurrent.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLiveVideoSizeCurrent.Location = new System.Drawing.Point(80, 4);
            this.lblLiveVideoSizeCurrent.Name = "lblLiveVideoSizeCurrent";
            this.lblLiveVideoSizeCurrent.Size = new System.Drawing.Size(49, 14);
            this.lblLiveVideoSizeCurrent.TabIndex = 14;
            this.lblLiveVideoSizeCurrent.Text = "";
            // 
            // cmdLiveVideoColorCorrection
            // 
            this.cmdLiveVideoColorCorrection.AcceptsFocus = false;
            this.cmdLiveVideoColorCorrection.Location = new System.Drawing.Point(232, 24);
            this.cmdLiveVideoColorCorrection.Name = "cmdLiveVideoColorCorrection";
            this.cmdLiveVideoColorCorrection.Size = new System.Drawing.Size(24, 24);
            this.cmdLiveVideoColorCorrection.TabIndex = 13;
            this.cmdLiveVideoColorCorrection.Click += new System.EventHandler(this.cmdLiveVideoColorCorrection_Click);
            // 
            // picLiveVideoRecord
            // 
            this.picLiveVideoRecord.Location = new System.Drawing.Point(196, 24);
            this.picLiveVideoRecord.Name = "picLiveVideoRecord";
            this.picLiveVideoRecord.Size = new System.Drawing.Size(24, 24);
            this.picLiveVideoRecord.TabIndex = 12;
            this.picLiveVideoRecord.TabStop = false;
            // 
            // cmdLiveVideoPA
            // 
            this.cmdLiveVideoPA.AcceptsFocus = false;
            this.cmdLiveVideoPA.Location = new System.Drawing.Point(140, 24);
            this.cmdLiveVideoPA.Name = "cmdLiveVideoPA";
            this.cmdLiveVideoPA.Size = new System.Drawing.Size(24, 24);
            this.cmdLiveVideoPA.TabIndex = 11;
            this.cmdLiveVideoPA.Click += new System.EventHandler(this.cmdLiveVideoPA_Click);
            // 
            // cmdLiveVideoSetArrow
            // 
            this.cmdLiveVideoSetArrow.AcceptsFocus = false;
            this.cmdLiveVideoSetArrow.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdLiveVideoSetArrow.Location = new System.Drawing.Point(164, 24);
            this.cmdLiveVideoSetArrow.Name = "cmdLiveVideoSetArrow";
            this.cmdLiveVideoSetArrow.Size = new System.Drawing.Size(24, 24);
            this.cmdLiveVideoSetArrow.TabIndex = 10;
            this.cmdLiveVideoSetArrow.Text = "+";
            this.cmdLiveVideoSetArrow.Click += new System.EventHandler(this.cmdLiveVideoSetArrow_Click);
            // 
            // lblLiveVideoTimeCurrent
            // 
            this.lblLiveVideoTimeCurrent.AutoSize = true;
            this.lblLiveVideoTimeCurrent.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLiveVideoTimeCurrent.Location = new System.Drawing.Point(4, 4);
            this.lblLiveVideoTimeCurrent.Name = "lblLiveVideoTimeCurrent";
            this.lblLiveVideoTimeCurrent.Size = new System.Drawing.Size(63, 14);
            this.lblLiveVideoTimeCurrent.TabIndex = 9;
            this.lblLiveVideoTimeCurrent.Text = "00:00:00";
            // 
            // cmdLiveVideoClose
            // 
            this.cmdLiveVideoClose.AcceptsFocus = false;
            this.cmdLiveVideoClose.Location = new System.Drawing.Point(4, 24);
            this.cmdLiveVideoClose.Name = "cmdLiveVideoClose";
            this.cmdLiveVideoClose.Size = new System.Drawing.Size(24, 24);
            this.cmdLiveVideoClose.TabIndex = 4;
            this.cmdLiveVideoClose.Click += new System.EventHandler(this.cmdLiveVideoClose_Click);
            // 
            // cmdLiveVideoPhoto
            // 
            this.cmdLiveVideoPhoto.AcceptsFocus = false;
            this.cmdLiveVideoPhoto.Location = new System.Drawing.Point(116, 24);
            this.cmdLiveVideoPhoto.Name = "cmdLiveVideoPhoto";
            this.cmdLiveVideoPhoto.Size = new System.Drawing.Size(24, 24);
            this.cmdLiveVideoPhoto.TabIndex = 3;
            this.cmdLiveVideoPhoto.Click += new System.EventHandler(this.cmdLiveVideoPhoto_Click);
            // 
            // cmdLiveVideoStop
            // 
            this.cmdLiveVideoStop.AcceptsFocus = false;
            this.cmdLiveVideoStop.Location = new System.Drawing.Point(84, 24);
            this.cmdLiveVideoStop.Name = "cmdLiveVideoStop";
            this.cmdLiveVideoStop.Size = new System.Drawing.Size(24, 24);
            this.cmdLiveVideoStop.TabIndex = 2;
            this.cmdLiveVideoStop.Click += new System.EventHandler(this.cmdLiveVideoStop_Click);
            // 
            // cmdLiveVideoPause
            // 
            this.cmdLiveVideoPause.AcceptsFocus = false;
            this.cmdLiveVideoPause.Location = new System.Drawing.Point(60, 24);
            this.cmdLiveVideoPause.Name = "cmdLiveVideoPause";
            this.cmdLiveVideoPause.Size = new System.Drawing.Size(24, 24);
            this.cmdLiveVideoPause.TabIndex = 1;
            this.cmdLiveVideoPause.Click += new System.EventHandler(this.cmdLiveVideoPause_Click);
            // 
            // cmdLiveVideoRecord
            // 
            this.cmdLiveVideoRecord.AcceptsFocus = false;
            this.cmdLiveVideoRecord.Location = new System.Drawing.Point(36, 24);
            this.cmdLiveVideoRecord.Name = "cmdLiveVideoRecord";
            this.cmdLiveVideoRecord.Size = new System.Drawing.Size(24, 24);
            this.cmdLiveVideoRecord.TabIndex = 0;
            this.cmdLiveVideoRecord.Click += new System.EventHandler(this.cmdLiveVideoRecord_Click);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.trackBarPlaybackSpeed);
            this.ultraTabPageControl2.Controls.Add(this.trackBarPlaybackCurrentPosition);
            this.ultraTabPageControl2.Controls.Add(this.cmdPlaybackPlayReverse);
            this.ultraTabPageControl2.Controls.Add(this.lblPlaybackTimeTotal);
            this.ultraTabPageControl2.Controls.Add(this.lblPlaybackTimeCurrent);
            this.ultraTabPageControl2.Controls.Add(this.cmdPlaybackClose);
            this.ultraTabPageControl2.Controls.Add(this.cmdPlaybackPhoto);
            this.ultraTabPageControl2.Controls.Add(this.cmdPlaybackStop);
            this.ultraTabPageControl2.Controls.Add(this.cmdPlaybackPause);
            this.ultraTabPageControl2.Controls.Add(this.cmdPlaybackPlay);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(380, 50);
            // 
            // trackBarPlaybackSpeed
            // 
            this.trackBarPlaybackSpeed.LargeChange = 8;
            this.trackBarPlaybackSpeed.Location = new System.Drawing.Point(164, 24);
            this.trackBarPlaybackSpeed.MaxValue = 32;
            this.trackBarPlaybackSpeed.MinValue = 1;
            this.trackBarPlaybackSpeed.Name = "trackBarPlaybackSpeed";
            this.trackBarPlaybackSpeed.Size = new System.Drawing.Size(180, 22);
            this.trackBarPlaybackSpeed.TabIndex = 11;
            this.trackBarPlaybackSpeed.Value = 1;
            this.trackBarPlaybackSpeed.ValueObject = 1;
            this.trackBarPlaybackSpeed.ViewStyle = Infragistics.Win.UltraWinEditors.TrackBarViewStyle.Office2007;
            // 
            // trackBarPlaybackCurrentPosition
            // 
            this.trackBarPlaybackCurrentPosition.Location = new System.Drawing.Point(164, 0);
            this.trackBarPlaybackCurrentPosition.Name = "trackBarPlaybackCurrentPosition";
            this.trackBarPlaybackCurrentPosition.Size = new System.Drawing.Size(180, 23);
            this.trackBarPlaybackCurrentPosition.TabIndex = 10;
            this.trackBarPlaybackCurrentPosition.ViewStyle = Infragistics.Win.UltraWinEditors.TrackBarViewStyle.Office2010;
            // 
            // cmdPlaybackPlayReverse
            // 
            this.cmdPlaybackPlayReverse.AcceptsFocus = false;
            this.cmdPlaybackPlayReverse.Location = new System.Drawing.Point(36, 24);
            this.cmdPlaybackPlayReverse.Name = "cmdPlaybackPlayReverse";
            this.cmdPlaybackPlayReverse.Size = new System.Drawing.Size(24, 24);
            this.cmdPlaybackPlayReverse.TabIndex = 9;
            this.cmdPlaybackPlayReverse.Click += new System.EventHandler(this.cmdPlaybackPlayReverse_Click);
            // 
            // lblPlaybackTimeTotal
            // 
            this.lblPlaybackTimeTotal.AutoSize = true;
            this.lblPlaybackTimeTotal.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPlaybackTimeTotal.Location = new System.Drawing.Point(4, 4);
            this.lblPlaybackTimeTotal.Name = "lblPlaybackTimeTotal";
            this.lblPlaybackTimeTotal.Size = new System.Drawing.Size(63, 14);
            this.lblPlaybackTimeTotal.TabIndex = 8;
            this.lblPlaybackTimeTotal.Text = "--:--:--";
            // 
            // lblPlaybackTimeCurrent
            // 
            this.lblPlaybackTimeCurrent.AutoSize = true;
            this.lblPlaybackTimeCurrent.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPlaybackTimeCurrent.Location = new System.Drawing.Point(96, 4);
            this.lblPlaybackTimeCurrent.Name = "lblPlaybackTimeCurrent";
            this.lblPlaybackTimeCurrent.Size = new System.Drawing.Size(63, 14);
            this.lblPlaybackTimeCurrent.TabIndex = 7;
            this.lblPlaybackTimeCurrent.Text = "--:--:--";
            // 
            // cmdPlaybackClose
            // 
            this.cmdPlaybackClose.AcceptsFocus = false;
            this.cmdPlaybackClose.Location = new System.Drawing.Point(4, 24);
            this.cmdPlaybackClose.Name = "cmdPlaybackClose";
            this.cmdPlaybackClose.Size = new System.Drawing.Size(24, 24);
            this.cmdPlaybackClose.TabIndex = 6;
            this.cmdPlaybackClose.Click += new System.EventHandler(this.cmdPlaybackClose_Click);
            // 
            // cmdPlaybackPhoto
            // 
            this.cmdPlaybackPhoto.AcceptsFocus = false;
            this.cmdPlaybackPhoto.Location = new System.Drawing.Point(132, 24);
            this.cmdPlaybackPhoto.Name = "cmdPlaybackPhoto";
            this.cmdPlaybackPhoto.Size = new System.Drawing.Size(24, 24);
            this.cmdPlaybackPhoto.TabIndex = 5;
            this.cmdPlaybackPhoto.Click += new System.EventHandler(this.cmdPlaybackPhoto_Click);
            // 
            // cmdPlaybackStop
            // 
            this.cmdPlaybackStop.AcceptsFocus = false;
            this.cmdPlaybackStop.Location = new System.Drawing.Point(108, 24);
            this.cmdPlaybackStop.Name = "cmdPlaybackStop";
            this.cmdPlaybackStop.Size = new System.Drawing.Size(24, 24);
            this.cmdPlaybackStop.TabIndex = 4;
            this.cmdPlaybackStop.Click += new System.EventHandler(this.cmdPlaybackStop_Click);
            // 
            // cmdPlaybackPause
            // 
            this.cmdPlaybackPause.AcceptsFocus = false;
            this.cmdPlaybackPause.Location = new System.Drawing.Point(84, 24);
            this.cmdPlaybackPause.Name = "cmdPlaybackPause";
            this.cmdPlaybackPause.Size = new System.Drawing.Size(24, 24);
            this.cmdPlaybackPause.TabIndex = 3;
            this.cmdPlaybackPause.Click += new System.EventHandler(this.cmdPlaybackPause_Click);
            // 
            // cmdPlaybackPlay
            // 
            this.cmdPlaybackPlay.AcceptsFocus = false;
            this.cmdPlaybackPlay.Location = new System.Drawing.Point(60, 24);
            this.cmdPlaybackPlay.Name = "cmdPlaybackPlay";
            this.cmdPlaybackPlay.Size = new System.Drawing.Size(24, 24);
            this.cmdPlaybackPlay.TabIndex = 2;
            this.cmdPlaybackPlay.Click += new System.EventHandler(this.cmdPlaybackPlay_Click);
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.cmdNoneNextPhoto);
            this.ultraTabPageControl3.Controls.Add(this.cmdNonePrevPhoto);
            this.ultraTabPageControl3.Controls.Add(this.cmdNonePA);
            this.ultraTabPageControl3.Controls.Add(this.cmdNoneStartLiveVideo);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(380, 50);
            // 
            // cmdNoneNextPhoto
            // 
            this.cmdNoneNextPhoto.AcceptsFocus = false;
            this.cmdNoneNextPhoto.Location = new System.Drawing.Point(60, 24);
            this.cmdNoneNextPhoto.Name = "cmdNoneNextPhoto";
            this.cmdNoneNextPhoto.Size = new System.Drawing.Size(24, 24);
            this.cmdNoneNextPhoto.TabIndex = 15;
            this.cmdNoneNextPhoto.Click += new System.EventHandler(this.cmdNoneNextPhoto_Click);
            // 
            // cmdNonePrevPhoto
            // 
            this.cmdNonePrevPhoto.AcceptsFocus = false;
            this.cmdNonePrevPhoto.Location = new System.Drawing.Point(36, 24);
            this.cmdNonePrevPhoto.Name = "cmdNonePrevPhoto";
            this.cmdNonePrevPhoto.Size = new System.Drawing.Size(24, 24);
            this.cmdNonePrevPhoto.TabIndex = 14;
            this.cmdNonePrevPhoto.Click += new System.EventHandler(this.cmdNonePrevPhoto_Click);
            // 
            // cmdNonePA
            // 
            this.cmdNonePA.AcceptsFocus = false;
            this.cmdNonePA.Location = new System.Drawing.Point(92, 24);
            this.cmdNonePA.Name = "cmdNonePA";
            this.cmdNonePA.Size = new System.Drawing.Size(28, 24);
            this.cmdNonePA.TabIndex = 13;
            this.cmdNonePA.Click += new System.EventHandler(this.cmdNonePA_Click);
            // 
            // cmdNoneStartLiveVideo
            // 
            this.cmdNoneStartLiveVideo.AcceptsFocus = false;
            this.cmdNoneStartLiveVideo.Location = new System.Drawing.Point(4, 24);
            this.cmdNoneStartLiveVideo.Name = "cmdNoneStartLiveVideo";
            this.cmdNoneStartLiveVideo.Size = new System.Drawing.Size(24, 24);
            this.cmdNoneStartLiveVideo.TabIndex = 1;
            this.cmdNoneStartLiveVideo.Click += new System.EventHandler(this.cmdNoneStartLiveVideo_Click);
            // 
            // splitMain
            // 
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitMain.Location = new System.Drawing.Point(0, 0);
            this.splitMain.Name = "splitMain";
            this.splitMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitMain.Panel1
            // 
            this.splitMain.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.splitMain.Panel1.Controls.Add(this.panelBlink);
            this.splitMain.Panel1.Padding = new System.Windows.Forms.Padding(2, 2, 6, 2);
            // 
            // splitMain.Panel2
            // 
            this.splitMain.Panel2.Controls.Add(this.tabFunctionsMain);
            this.splitMain.Size = new System.Drawing.Size(380, 339);
            this.splitMain.SplitterDistance = 285;
            this.splitMain.TabIndex = 0;
            // 
            // panelBlink
            // 
            this.panelBlink.BackColor = System.Drawing.Color.Red;
            this.panelBlink.Controls.Add(this.panelContainerObject);
            this.panelBlink.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBlink.Location = new System.Drawing.Point(2, 2);
            this.panelBlink.Name = "panelBlink";
            this.panelBlink.Padding = new System.Windows.Forms.Padding(4);
            this.panelBlink.Size = new System.Drawing.Size(372, 281);
            this.panelBlink.TabIndex = 24;
            // 
            // panelContainerObject
            // 
            this.panelContainerObject.BackColor = System.Drawing.SystemColors.Control;
            this.panelContainerObject.Controls.Add(this.picVideoPlayback);
            this.panelContainerObject.Controls.Add(this.picPhotoVideo);
            this.panelContainerObject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContainerObject.Location = new System.Drawing.Point(4, 4);
            this.panelContainerObject.Name = "panelContainerObject";
            this.panelContainerObject.Padding = new System.Windows.Forms.Padding(2);
            this.panelContainerObject.Size = new System.Drawing.Size(364, 273);
            this.panelContainerObject.TabIndex = 0;
            // 
            // picVideoPlayback
            // 
            this.picVideoPlayback.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picVideoPlayback.Location = new System.Drawing.Point(2, 2);
            this.picVideoPlayback.Name = "picVideoPlayback";
            this.picVideoPlayback.Size = new System.Drawing.Size(360, 269);
            this.picVideoPlayback.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picVideoPlayback.TabIndex = 1;
            this.picVideoPlayback.TabStop = false;
            this.picVideoPlayback.Visible = false;
            this.picVideoPlayback.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picVideoPlayback_MouseDown);
            // 
            // tabFunctionsMain
            // 
            this.tabFunctionsMain.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabFunctionsMain.Controls.Add(this.ultraTabPageControl1);
            this.tabFunctionsMain.Controls.Add(this.ultraTabPageControl2);
            this.tabFunctionsMain.Controls.Add(this.ultraTabPageControl3);
            this.tabFunctionsMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabFunctionsMain.Location = new System.Drawing.Point(0, 0);
            this.tabFunctionsMain.Margin = new System.Windows.Forms.Padding(0);
            this.tabFunctionsMain.Name = "tabFunctionsMain";
            this.tabFunctionsMain.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabFunctionsMain.Size = new System.Drawing.Size(380, 50);
            this.tabFunctionsMain.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            this.tabFunctionsMain.TabIndex = 0;
            ultraTab1.Key = "livevideo";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "Live Video";
            ultraTab2.Key = "playback";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "Playback";
            ultraTab3.Key = "none";
            ultraTab3.TabPage = this.ultraTabPageControl3;
            ultraTab3.Text = "None";
            this.tabFunctionsMain.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(380, 50);
            // 
            // picPhotoVideo
            // 
            this.picPhotoVideo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picPhotoVideo.Image = ((System.Drawing.Image)(resources.GetObject("picPhotoVideo.Image")));
            this.picPhotoVideo.Location = new System.Drawing.Point(2, 2);
            this.picPhotoVideo.Margin = new System.Windows.Forms.Padding(4);
            this.picPhotoVideo.Name = "picPhotoVideo";
            this.picPhotoVideo.OSDMouseObject = WinCanCOMM.OSDObjects.none;
            this.picPhotoVideo.Size = new System.Drawing.Size(360, 269);
            this.picPhotoVideo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picPhotoVideo.TabIndex = 24;
            this.picPhotoVideo.TabStop = false;
            // 
            // VideoContainer
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.splitMain);
            this.Name = "VideoContainer";
            this.Size = new System.Drawing.Size(380, 339);
            this.Resize += new System.EventHandler(this.VideoContainer_Resize);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraTabPageControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLiveVideoRecord)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.ultraTabPageControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPlaybackSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPlaybackCurrentPosition)).EndInit();
            this.ultraTabPageControl3.ResumeLayout(false);
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).EndInit();
            this.splitMain.ResumeLayout(false);
            this.panelBlink.ResumeLayout(false);
            this.panelContainerObject.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picVideoPlayback)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabFunctionsMain)).EndInit();
            this.tabFunctionsMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picPhotoVideo)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
