/*
 * Carries progress and error notifications from code doing work to whatever subscribed to three
 * static events. An instance is built with a minimum and maximum, and its start, step and end
 * calls each build a ProgressNotificationInfo with the value clamped to that range and raise the
 * progress event. The static ProgressSimple and ProgressException send single messages without a
 * range and pick the error or fatal event by level or severity. Any notification at the error
 * level or holding an exception is also written to the standard error stream, even when nobody
 * subscribes. TORLATIXGeneralException adds source, function, number and parameterized text, which
 * its Message combines.
 */
namespace TORLATIX.Core
{
    using System;
    using System.Drawing;

    public static class TORLATIXUtils
    {
        /// <summary>Where a notification is shown.</summary>
        public enum NotificationLevel
        {
            StatusLevel = 0,
            /// <summary>
            /// ProgressSimple casts these to int, so ApplicationLevel equals LevelError (1) and
            /// goes to NewExceptionEvent, not NewProgressEvent.
            /// </summary>
            ApplicationLevel = 1,
            UserLevel = 2,
        }
    }

    /// <summary>How an activity notifier shows that work is going on.</summary>
    public enum ActivityNotifierType
    {
        None,
        Progress,
        Marquee,
        Timer,
    }

    /// <summary>One notification as the receivers (status bar, notification list) get it.</summary>
    public class ProgressNotificationInfo : EventArgs
    {
        public ProgressNotificationInfo()
        {
            // Texts start as empty strings so receivers can read them without a null check.
            Symbol = -1;
            TextCoded = "";
            TextTranslated = "";
        }

        public object Sender { get; set; }
        /// <summary>
        /// For single messages a level of 1 marks an error; steps of an instance pass whatever
        /// level the caller gives.
        /// </summary>
        public int Level { get; set; }
        public string TextCoded { get; set; }
        public string TextTranslated { get; set; }
        public float Min { get; set; }
        public float Max { get; set; }
        public float Value { get; set; }
        public bool Start { get; set; }
        public bool End { get; set; }
        public int Symbol { get; set; }
        public Image SymbolImage { get; set; }
        public Exception Exception { get; set; }
    }

    /// <summary>
    /// Progress and error notifications. The static events reach every receiver; an instance
    /// reports the steps of one piece of work between its minimum and maximum.
    /// </summary>
    public class ProgressNotification
    {
        public delegate void ProgressEventHandler(object sender, ProgressNotificationInfo e);

        public static event ProgressEventHandler NewProgressEvent;
        public static event ProgressEventHandler NewExceptionEvent;
        public static event ProgressEventHandler NewFatalExceptionEvent;

        /// <summary>Level of ProgressSimple that marks an error.</summary>
        public const int LevelError = 1;

        private readonly object m_sender;
        private readonly float m_min;
        private readonly float m_max;
        private float m_value;

        public ProgressNotification(object sender, float min, float max)
        {
            m_sender = sender;
            m_min = min;
            m_max = max;
            // Until the first report, the current value sits at the minimum.
            m_value = min;
        }

        public void ProgressStart(int level, string text, float value)
        {
            Raise(level, text, value, true, false);
        }

        public void ProgressStart(int level, string text)
        {
            Raise(level, text, m_min, true, false);
        }

        public void Progress(int level, string text, float value)
        {
            Raise(level, text, value, false, false);
        }

        public void Progress(float value)
        {
            // A bare step carries level 0 and no text, only the new value.
            Raise(0, "", value, false, false);
        }

        public void ProgressEnd(int level, string text, float value)
        {
            Raise(level, text, value, false, true);
        }

        public void ProgressEnd()
        {
            // The end without arguments reports the maximum, so a receiver sees the work as
            // complete.
            Raise(0, "", m_max, false, true);
        }

        private void Raise(int level, string text, float value, bool start, bool end)
        {
            // Clamps into [min, max]: with min 0 and max 100, a value of 150 is reported as 100
            // and -5 as 0.
            m_value = Math.Max(m_min, Math.Min(m_max, value));
            ProgressNotificationInfo info = new ProgressNotificationInfo
            {
                Sender = m_sender,
                Level = level,
                TextCoded = text ?? "",
                TextTranslated = text ?? "",
                Min = m_min,
                Max = m_max,
                Value = m_value,
                Start = start,
                End = end,
            };
            // Instance reports always go to NewProgressEvent, whatever the level; a level of 1
            // still reaches the error stream through Fire.
            Fire(NewProgressEvent, m_sender, info);
        }

        /// <summary>A single message; level 1 is an error, any other level a plain notification.</summary>
        public static void ProgressSimple(object sender, int level, string text, params string[] args)
        {
            // Min and Max 0 with Value -1 mark a message that carries no progress range.
            ProgressNotificationInfo info = new ProgressNotificationInfo
            {
                Sender = sender,
                Level = level,
                TextCoded = text ?? "",
                TextTranslated = Translation.Format(text, args),
                Min = 0,
                Max = 0,
                Value = -1,
            };
            // Example: level 1 goes to NewExceptionEvent; level 0 or 2 goes to NewProgressEvent.
            Fire(level == LevelError ? NewExceptionEvent : NewProgressEvent, sender, info);
        }

        public static void ProgressSimple(object sender, TORLATIXUtils.NotificationLevel level, string text, params string[] args)
        {
            ProgressSimple(sender, (int)level, text, args);
        }

        /// <summary>Reports an error; an exception of severity 3 or more is fatal.</summary>
        public static void ProgressException(object sender, Exception exception)
        {
            // A null exception is ignored, so no event is raised and nothing is written.
            if (exception == null) return;
            TORLATIXGeneralException general = exception as TORLATIXGeneralException;
            ProgressNotificationInfo info = new ProgressNotificationInfo
            {
                Sender = sender,
                Level = LevelError,
                TextCoded = general != null ? general.Text : exception.Message,
                TextTranslated = exception.Message,
                Min = 0,
                Max = 0,
                Value = -1,
                Exception = exception,
            };
            // Severity 3 or more goes to NewFatalExceptionEvent; lower severities and exceptions
            // of other types go to NewExceptionEvent.
            bool fatal = general != null && general.Severity >= TORLATIXGeneralException.SeverityError;
            Fire(fatal ? NewFatalExceptionEvent : NewExceptionEvent, sender, info);
        }

        private static void Fire(ProgressEventHandler handler, object sender, ProgressNotificationInfo info)
        {
            // Errors go to the error stream as well, so a run leaves a log of them.
            if (info.Level == LevelError || info.Exception != null)
                Console.Error.WriteLine(info.TextTranslated);
            // Handlers run at once on the calling thread, so a slow or throwing subscriber delays
            // or breaks the reporting code.
            if (handler == null) return;
            handler(sender, info);
        }
    }

    /// <summary>The program's own exception: where it happened, its number and its text.</summary>
    [Serializable]
    public class TORLATIXGeneralException : Exception
    {
        /// <summary>0 debug, 1 info, 2 warning, 3 error (to be confirmed by the user).</summary>
        public const int SeverityError = 3;

        /// <summary>
        /// Kept non-null by the setter, so Message can always pass it to the formatter.
        /// </summary>
        private object[] m_textParams = new object[0];

        public TORLATIXGeneralException(string source, string function, int number, string text, Exception inner)
            : base(text ?? "", inner)
        {
            SourceName = source ?? "";
            Function = function ?? "";
            Number = number;
            Text = text ?? "";
        }

        public string SourceName { get; private set; }
        public string Function { get; private set; }
        public int Number { get; private set; }
        public string Text { get; private set; }
        /// <summary>
        /// Defaults to 0, so a new exception is not fatal until Severity is set to 3 or more.
        /// </summary>
        public int Severity { get; set; }

        public object[] TextParams
        {
            get { return m_textParams; }
            set { m_textParams = value ?? new object[0]; }
        }

        /// <summary>The text with its parameters, where it happened and the inner cause.</summary>
        public override string Message
        {
            get
            {
                // With Function "Load" and an inner exception whose message is "denied", the
                // formatted text T becomes "Load: T (denied)"; an empty Function adds no prefix.
                string msg = Translation.Format(Text, m_textParams);
                if (Function != "") msg = Function + ": " + msg;
                if (InnerException != null) msg += " (" + InnerException.Message + ")";
                return msg;
            }
        }
    }

    public static class ExceptionHandling
    {
        public static TORLATIXGeneralException CreateException(string source, string function, int number, string text)
        {
            // Severity stays 0 here, so the caller sets it when the error must count as fatal.
            return new TORLATIXGeneralException(source, function, number, text, null);
        }

        public static TORLATIXGeneralException CreateException(string source, string function, int number, string text, Exception inner)
        {
            return new TORLATIXGeneralException(source, function, number, text, inner);
        }
    }
}
