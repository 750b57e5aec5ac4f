// Stands in for the video playback engine (decoder and renderer): it opens a file and keeps the player's
// state, position and speed, but decodes and shows no picture; a grabbed frame is a blank picture. A file
// counts as blank video of its size at the stand-in grabber's recording rate (Frames.BytesPerSecond).
using System;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;

namespace TORLATIX.Tech.Multimedia
{
    public class clsVideoPlayback
    {
        /// <summary>
        /// One list serves both kinds of call: cmd members go to ExecuteFunction, and value members
        /// go to GetValue and SetValue. value_VPC_SetSpeed serves both reading and setting the
        /// speed, and an ID sent to the wrong method gives NotSupported or null.
        /// </summary>
        public enum enmVPFuncID
        {
            cmd_VO_Init, cmd_VO_Uninit, cmd_VS_OpenFile, cmd_VS_Uninit, cmdPlay, cmdPause, cmdClosePlay, cmdShowOSD,
            cmdGrabFrame, cmdChangeFormatToWindow, StopDecoderService,
            value_VPC_GetDuration, value_VPC_GetCurrPlayTimeS, value_VPC_GetCurrState, value_VPC_SetSpeed, value_VS_CurrPlayTimeS,
        }

        public enum enmVPGraphState { VPC_STATE_STOPPED = 0, VPC_STATE_PAUSED = 1, VPC_STATE_RUNNING = 2 }

        public delegate void StateChangeEvent(enmVPGraphState newState);
        /// <summary>
        /// Raised every time the state is set, including a pause while already paused; Stop raises
        /// it only on an actual change.
        /// </summary>
        public event StateChangeEvent StateChange;

        /// <summary>
        /// Set by cmd_VO_Init; playing requires it.
        /// </summary>
        private bool m_outputReady;
        private string m_file;
        private enmVPGraphState m_state = enmVPGraphState.VPC_STATE_STOPPED;
        private double m_position;      // seconds, at the last state change
        private double m_speed = 1.0;
        private double m_duration;
        /// <summary>
        /// Runs only while playing and measures the time since m_position was last fixed.
        /// </summary>
        private readonly Stopwatch m_clock = new Stopwatch();

        /// <summary>
        /// The current time is the fixed position plus elapsed time times speed, kept between 0 and
        /// the duration. From 10 s at speed 2, it reads 16 s after 3 s; a negative speed runs back
        /// toward 0.
        /// </summary>
        private double Position => Math.Min(m_duration, Math.Max(0, m_position + m_clock.Elapsed.TotalSeconds * m_speed));

        public clsTech.enmRetCodes ExecuteFunction(enmVPFuncID function, object parameter = null)
        {
            switch (function)
            {
                case enmVPFuncID.cmd_VO_Init:
                    m_outputReady = true;
                    return clsTech.enmRetCodes.OK;
                case enmVPFuncID.cmd_VO_Uninit:
                    Stop();
                    m_outputReady = false;
                    return clsTech.enmRetCodes.OK;
                case enmVPFuncID.cmd_VS_OpenFile:
                    var file = parameter as string;
                    // A missing or empty path fails before the current file is touched.
                    if (string.IsNullOrEmpty(file) || !File.Exists(file)) return clsTech.enmRetCodes.FileNotFound;
                    Stop();
                    m_file = file;
                    m_position = 0;
                    // Duration in whole seconds, rounded up from the size at
                    // Frames.BytesPerSecond: 6,250,000 bytes give 12.5, so 13 s, and an empty file
                    // gives 0.
                    m_duration = Math.Ceiling(new FileInfo(file).Length / (double)Frames.BytesPerSecond);
                    return clsTech.enmRetCodes.OK;
                case enmVPFuncID.cmd_VS_Uninit:
                    Stop();
                    m_file = null;
                    return clsTech.enmRetCodes.OK;
                case enmVPFuncID.cmdPlay:
                    if (m_file == null || !m_outputReady) return clsTech.enmRetCodes.NotInitialized;
                    // Playing again while already running changes nothing, so the clock keeps
                    // running. Otherwise the clock starts from the position fixed by Hold, Stop or
                    // a seek.
                    if (m_state != enmVPGraphState.VPC_STATE_RUNNING) { m_clock.Restart(); SetState(enmVPGraphState.VPC_STATE_RUNNING); }
                    return clsTech.enmRetCodes.OK;
                case enmVPFuncID.cmdPause:
                    if (m_file == null) return clsTech.enmRetCodes.NotInitialized;
                    // Hold banks the position before the state changes; pausing also works from
                    // the stopped state.
                    Hold();
                    SetState(enmVPGraphState.VPC_STATE_PAUSED);
                    return clsTech.enmRetCodes.OK;
                case enmVPFuncID.cmdClosePlay:
                case enmVPFuncID.StopDecoderService:
                    // Stopping rewinds to 0 but keeps the file open, so play can start again.
                    Stop();
                    return clsTech.enmRetCodes.OK;
                case enmVPFuncID.cmdShowOSD:
                case enmVPFuncID.cmdChangeFormatToWindow:
                    // With no picture to show, these only report whether output has been
                    // initialized.
                    return m_outputReady ? clsTech.enmRetCodes.OK : clsTech.enmRetCodes.NotInitialized;
                case enmVPFuncID.cmdGrabFrame:
                    var target = parameter as string;
                    if (m_file == null || string.IsNullOrEmpty(target)) return clsTech.enmRetCodes.NotInitialized;
                    try
                    {
                        // The format follows the target's extension: .bmp gives a bitmap and
                        // anything else JPEG. Unlike clsVCR, no extension is added, and output
                        // need not be initialized.
                        Frames.SaveBlankFrame(target, Path.GetExtension(target).ToLowerInvariant() == ".bmp" ? ImageFormat.Bmp : ImageFormat.Jpeg);
                        return clsTech.enmRetCodes.OK;
                    }
                    catch (Exception) { return clsTech.enmRetCodes.Error; }
                default:
                    return clsTech.enmRetCodes.NotSupported;
            }
        }

        public object GetValue(enmVPFuncID value)
        {
            switch (value)
            {
                // Values come back boxed, as doubles or as the state enum.
                case enmVPFuncID.value_VPC_GetDuration: return m_duration;
                case enmVPFuncID.value_VPC_GetCurrPlayTimeS: return Position;
                case enmVPFuncID.value_VPC_GetCurrState:   // running past either end of the video stops it
                    // && binds before ||, so the test is "end reached" or "at 0 with a negative
                    // speed". The state is only reported as stopped; m_state stays unchanged, no
                    // event is raised, and a duration of 0 reports stopped at once.
                    return m_state == enmVPGraphState.VPC_STATE_RUNNING && (Position >= m_duration || Position <= 0 && m_speed < 0) ? enmVPGraphState.VPC_STATE_STOPPED : m_state;
                case enmVPFuncID.value_VPC_SetSpeed: return m_speed;
                default: return null;
            }
        }

        public clsTech.enmRetCodes SetValue(enmVPFuncID value, object data)
        {
            switch (value)
            {
                case enmVPFuncID.value_VS_CurrPlayTimeS:
                    // Seeking keeps the position non-negative; values past the end are stored, but
                    // Position clamps them.
                    m_position = Math.Max(0, Convert.ToDouble(data));
                    // A running clock is restarted so elapsed time counts from the new position;
                    // otherwise it is zeroed so Position reads exactly the sought value.
                    if (m_clock.IsRunning) m_clock.Restart(); else m_clock.Reset();
                    return clsTech.enmRetCodes.OK;
                case enmVPFuncID.value_VPC_SetSpeed:
                    // Time played at the old speed is banked first, so the new speed applies only
                    // from now on.
                    Hold();
                    m_speed = Convert.ToDouble(data);
                    // Hold stopped the clock, so it is started again only when playing.
                    if (m_state == enmVPGraphState.VPC_STATE_RUNNING) m_clock.Restart();
                    return clsTech.enmRetCodes.OK;
                default:
                    return clsTech.enmRetCodes.NotSupported;
            }
        }

        private void Hold()
        {
            // Reset stops and zeroes the clock, so after Hold the position stays frozen at the
            // banked value.
            m_position = Position;
            m_clock.Reset();
        }

        private void Stop()
        {
            // Rewinds to the start, and raises the event only if the state actually changes.
            m_clock.Reset();
            m_position = 0;
            if (m_state != enmVPGraphState.VPC_STATE_STOPPED) SetState(enmVPGraphState.VPC_STATE_STOPPED);
        }

        private void SetState(enmVPGraphState state)
        {
            m_state = state;
            StateChange?.Invoke(state);
        }
    }
}
