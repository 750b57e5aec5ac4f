namespace TORLATIX.Core
{
    using System;
    using System.Drawing;

    /// <summary>Image numbers of the standard item images.</summary>
    public static class ImageIndexType
    {
        public const int NONE = -1;
        public const int FORM = 0;
        public const int TABLE = 1;
        public const int DATABASE = 2;
    }

    /// <summary>An entry of the advanced lists and combos: its column texts, value, image and check state.</summary>
    public class AdvancedItem
    {
        public AdvancedItem(string[] texts, object value = null, int imageIndex = 0, Font font = null, object tag = null)
        {
            Texts = texts ?? new string[0];
            Value = value;
            ImageIndex = imageIndex;
            Font = font;
            Tag = tag;
        }

        public string[] Texts { get; set; }

        /// <summary>The text shown: the first column.</summary>
        public string Display
        {
            get { return Texts.Length > 0 ? Texts[0] ?? "" : ""; }
        }

        public string Text
        {
            get { return string.Join(" ", Texts); }
        }

        public object Value { get; set; }
        public int ImageIndex { get; set; }
        public Font Font { get; set; }
        public object Tag { get; set; }
        public bool Checked { get; set; }

        public override string ToString()
        {
            return Display;
        }
    }
}
