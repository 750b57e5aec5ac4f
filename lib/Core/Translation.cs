namespace TORLATIX.Core
{
    using System;
    using System.Globalization;
    using System.IO;

    /// <summary>Takes a translation request; null means "not translated".</summary>
    public delegate string VXTranslationHandler(string context, string key, string defaultText, object[] args);

    /// <summary>Lets the program hand its own translation routine to the library.</summary>
    public static class IFaceVXTranslation
    {
        public static VXTranslationHandler Route { get; private set; }

        public static void RouteVXTranslation(VXTranslationHandler handler)
        {
            Route = handler;
        }
    }

    /// <summary>
    /// Texts of the user interface. No language files ship, so each call hands back the default
    /// text given, formatted with its arguments.
    /// </summary>
    public static class Translation
    {
        private static string m_file = "";
        private static string m_root = "";
        private static string m_language = "USA";

        public static string CurrentLanguage
        {
            get { return m_language; }
        }

        public static void Initialize(string translationFile, string programRoot)
        {
            m_file = translationFile ?? "";
            m_root = programRoot ?? "";
        }

        public static void ChangeLanguage(string language)
        {
            if (!string.IsNullOrEmpty(language)) m_language = language;
        }

        /// <summary>Takes the language from the Windows (user interface) culture.</summary>
        public static void ChangeToWindowsSettings()
        {
            string iso = CultureInfo.CurrentUICulture.ThreeLetterISOLanguageName.ToUpperInvariant();
            switch (iso)
            {
                case "DEU": m_language = "DEU"; break;
                case "LIT": m_language = "LTU"; break;
                case "FRA": m_language = "FRA"; break;
                case "ITA": m_language = "ITA"; break;
                default: m_language = "USA"; break;
            }
        }

        /// <summary>
        /// A text given without context: a text with placeholders is formatted with the arguments;
        /// a text without placeholders followed by a single text is a key with its default text.
        /// </summary>
        public static string Txt(string text, params object[] args)
        {
            return Short(text, args);
        }

        public static string Msg(string text, params object[] args)
        {
            return Short(text, args);
        }

        private static string Short(string text, object[] args)
        {
            if (text == null) return "";
            if (args != null && args.Length == 1 && args[0] is string && text.IndexOf('{') < 0)
                return Translate("", text, (string)args[0], new object[0]);
            return Translate("", text, text, args);
        }

        public static string Txt(string context, string key, string defaultText, params object[] args)
        {
            return Translate(context, key, defaultText, args);
        }

        public static string Msg(string context, string key, string defaultText, params object[] args)
        {
            return Translate(context, key, defaultText, args);
        }

        public static string Alt(string context, string key, string defaultText, params object[] args)
        {
            return Translate(context, key, defaultText, args);
        }

        public static string Tip(string context, string key, string defaultText, params object[] args)
        {
            return Translate(context, key, defaultText, args);
        }

        internal static string Translate(string context, string key, string defaultText, object[] args)
        {
            VXTranslationHandler route = IFaceVXTranslation.Route;
            if (route != null)
            {
                string routed = route(context, key, defaultText, args);
                if (routed != null) return routed;
            }
            return Format(defaultText, args);
        }

        /// <summary>The text formatted with its arguments; a text that doesn't fit its arguments stays as it is.</summary>
        public static string Format(string text, object[] args)
        {
            if (text == null) return "";
            if (args == null || args.Length == 0) return text;
            try
            {
                return string.Format(text, args);
            }
            catch (FormatException)
            {
                return text;
            }
        }
    }

    /// <summary>Hidden-string table: a text named only by its number hands back the number.</summary>
    public static class StringTable
    {
        public static string Get(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }
    }

    /// <summary>Hidden-string helper: hands back the key itself.</summary>
    public static class Txt
    {
        public static string VX(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }

        public static string VX(string key)
        {
            return key;
        }
    }
}
