/*
 * Carries messages over a pipe. GenericMessage holds a message type and a parameter text, and
 * MessageSerializers turns a message into UTF-8 bytes and back, with the unit separator between
 * the two parts. Because the type may not contain the separator, the bytes always split back into
 * the same type and parameters.
 */
using System;
using System.Text;

namespace TORLATIX.ScanExplorer.Messages
{
    /// <summary>A message between this program and the scan viewer: its type and a parameter text.</summary>
    [Serializable]
    public class GenericMessage
    {
        /// <summary>
        /// Message type names; each constant's value is its own name, so the text sent over the
        /// pipe equals the constant.
        /// </summary>
        public const string START_UP_MESSAGE_FROM_EXP = "START_UP_MESSAGE_FROM_EXP";
        public const string KEY_ACTIVATION_FROM_EXP = "KEY_ACTIVATION_FROM_EXP";
        public const string GET_OBS_MESSAGE_FROM_EXP = "GET_OBS_MESSAGE_FROM_EXP";
        public const string SAVE_OBS_MESSAGE_FROM_EXP = "SAVE_OBS_MESSAGE_FROM_EXP";
        public const string EDIT_OBS_MESSAGE_FROM_EXP = "EDIT_OBS_MESSAGE_FROM_EXP";
        public const string UPDATE_OBS_MESSAGE_FROM_EXP = "UPDATE_OBS_MESSAGE_FROM_EXP";
        public const string LOAD_SUCCES_MESSAGE_FROM_EXP = "LOAD_SUCCES_MESSAGE_FROM_EXP";
        public const string CLOSE_MESSAGE_FROM_EXP = "CLOSE_MESSAGE_FROM_EXP";
        public const string GET_PHOTO_MESSAGE_FROM_EXP = "GET_PHOTO_MESSAGE_FROM_EXP";
        public const string GET_PHOTO1_MESSAGE_FROM_EXP = "GET_PHOTO1_MESSAGE_FROM_EXP";
        public const string GET_PHOTO2_MESSAGE_FROM_EXP = "GET_PHOTO2_MESSAGE_FROM_EXP";
        public const string INIT_MESSAGE_FROM_VX = "INIT_MESSAGE_FROM_VX";
        public const string CLOSE_MESSAGE_FROM_VX = "CLOSE_MESSAGE_FROM_VX";
        public const string GET_DATA_MESSAGE_FROM_VX = "GET_DATA_MESSAGE_FROM_VX";
        public const string SET_POSITION_MESSAGE_FROM_VX = "SET_POSITION_MESSAGE_FROM_VX";
        public const string LOAD_POSITION_READER_FROM_VX = "LOAD_POSITION_READER_FROM_VX";
        public const string CHECK_OBSERVATION_VX = "CHECK_OBSERVATION_VX";
        public const string MOVE_OBS_MESSAGE_TO_EXP = "MOVE_OBS_MESSAGE_TO_EXP";
        public const string DELETE_OBS_MESSAGE_TO_EXP = "DELETE_OBS_MESSAGE_TO_EXP";
        public const string LOCK_IN_SCANEXPLORER = "LOCK_IN_SCANEXPLORER";
        public const string UNLOCK_IN_SCANEXPLORER = "UNLOCK_IN_SCANEXPLORER";
        public const string HIDE_SCAN_EXPLORER = "HIDE_SCAN_EXPLORER";

        /// <summary>
        /// Null arguments become empty strings, so neither property is ever null and both serialize
        /// without checks.
        /// </summary>
        public GenericMessage(string messageType, string parameters)
        {
            MessageType = messageType ?? string.Empty;
            Parameters = parameters ?? string.Empty;
        }

        public string MessageType { get; }
        public string Parameters { get; }
    }

    /// <summary>Turns messages into bytes for the pipe and back: UTF-8 "type", a unit separator, "parameters".</summary>
    public static class MessageSerializers
    {
        /// <summary>
        /// U+001F, the ASCII unit separator, which ordinary text rarely contains.
        /// </summary>
        private const char Separator = '\u001f';

        public static byte[] SerializeMessage(GenericMessage message)
        {
            // Checked because deserializing splits at the first separator, so a type holding one
            // would lose its tail to the parameters; parameters may contain it.
            if (message.MessageType.IndexOf(Separator) >= 0) throw new ArgumentException("Message type holds the separator.");
            // For example, type "CLOSE_MESSAGE_FROM_VX" with parameters "" gives the type's bytes
            // followed by the single separator byte 0x1F.
            return Encoding.UTF8.GetBytes(message.MessageType + Separator + message.Parameters);
        }

        public static object DeserializeMessage(byte[] data)
        {
            // Null data is read as no bytes, which then fails the separator check below.
            var text = Encoding.UTF8.GetString(data ?? new byte[0]);
            int i = text.IndexOf(Separator);
            if (i < 0) throw new FormatException("Not a message: no separator.");
            // Everything after the first separator, further separators included, is the parameter
            // text. The result is typed object, so callers cast it to GenericMessage.
            return new GenericMessage(text.Substring(0, i), text.Substring(i + 1));
        }
    }
}
