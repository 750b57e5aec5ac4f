/*
 * Constants shared by the code that builds and reads the text messages for the map program:
 * command names, two control-character delimiters, and the tokens of list blocks.
 */
namespace TORLATIX.WinCanCOMM_V3
{
    // Tokens of the text messages sent to the map program (API_SYS_DELIMITER separates fields, API_DELIMITER opens a block).
    public static class Commands
    {
        public const string PipSelectElementEncrypted = "PIP_SELECT_ELEMENT_ENC";
        public const string PipStop = "PIP_STOP";
    }

    public static class Delimiters
    {
        public const string API_SYS_DELIMITER = "\u001e";
        public const string API_DELIMITER = "\u001f";
    }

    public static class Lists
    {
        /// <summary>
        /// These strings must match exactly on both sides; changing one changes the message format.
        /// </summary>
        public const string GuidStart = "GUIDS[";
        public const string GuidStop = "]";
        public const string Guid = "GUID=";
        public const string Separator = ";";
        public const string Section = "SECTION";
        public const string Node = "NODE";
        public const string Observation = "OBSERVATION";
        public const string Assignment = "=";
        public const string Text = "TEXT=";
        public const string SelectObsDistance = "OBSDIST=";
    }
}
