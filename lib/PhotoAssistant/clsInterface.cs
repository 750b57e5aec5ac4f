// The link to the photo-measuring program. Its peer is that other program (PhotoAssistant/TORLATIX.PhotoAssistant.exe
// in the program folder, started when it doesn't answer yet), reached over the named pipe "TORLATIX.PhotoAssistant";
// when it can't be reached, the dialog counts as closed at once ("UB04"), as the program reports when its dialog is
// closed.
using System;
using System.IO.Pipes;
using System.Text;
using System.Threading;
using TORLATIX.AsyncPipes;

namespace TORLATIX.PhotoAssistant
{
    public class clsInterface
    {
        public const string PipeName = "TORLATIX.PhotoAssistant";
        public const string MsgClosed = "UB04";

        public delegate void MsgFromPhotoAssistantEvent(string msg, string parms);
        public event MsgFromPhotoAssistantEvent MsgFromPhotoAssistant;

        private NamedPipeClientStream m_pipe;

        /// <summary>Sends a message ("UA06" shows the measuring dialog for a photo); fields of the packet are separated by '~'.</summary>
        public void MsgFromWinCan(string msg, string packet)
        {
            try
            {
                if (m_pipe == null || !m_pipe.IsConnected)
                {
                    m_pipe?.Dispose();
                    m_pipe = new NamedPipeClientStream(".", PipeName, PipeDirection.InOut);
                    try { m_pipe.Connect(500); }
                    catch (TimeoutException)
                    {
                        System.Diagnostics.Process.Start(System.IO.Path.Combine(TORLATIX.WinCan.Common.Application.Environment.ProgramRoot, "PhotoAssistant", "TORLATIX.PhotoAssistant.exe"));
                        m_pipe.Connect(10000);
                    }
                    var reader = new Thread(Listen) { IsBackground = true };
                    reader.Start(m_pipe);
                }
                PipeFrames.Write(m_pipe, Encoding.UTF8.GetBytes(msg + "\u001f" + packet));
            }
            catch (Exception)
            {
                m_pipe?.Dispose();
                m_pipe = null;
                // No program answered, so the measuring dialog counts as closed.
                MsgFromPhotoAssistant?.Invoke(MsgClosed, string.Empty);
            }
        }

        private void Listen(object state)
        {
            var pipe = (NamedPipeClientStream)state;
            try
            {
                byte[] data;
                while ((data = PipeFrames.Read(pipe)) != null)
                {
                    var text = Encoding.UTF8.GetString(data);
                    int i = text.IndexOf('\u001f');
                    MsgFromPhotoAssistant?.Invoke(i < 0 ? text : text.Substring(0, i), i < 0 ? string.Empty : text.Substring(i + 1));
                }
            }
            catch (Exception) { }
            MsgFromPhotoAssistant?.Invoke(MsgClosed, string.Empty);
        }
    }
}
