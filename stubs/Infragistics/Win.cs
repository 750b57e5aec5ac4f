// Replaces Infragistics' controls: the shared Infragistics.Win types (Appearance, ValueList, enums) on standard WinForms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Shared
{
    public abstract class DisposableObject : IDisposable
    {
        /// <summary>
        /// Dispose does nothing in this stub; the Infragistics DisposableObject also raises its
        /// Disposed event and calls its dispose hook when disposed.
        /// </summary>
        public virtual void Dispose() { }
    }

    public abstract class SubObjectBase : DisposableObject
    {
        public object Tag { get; set; }
    }

    public abstract class KeyedSubObjectBase : SubObjectBase
    {
        public string Key { get; set; }
    }
}

namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default, True, False }
    public enum Alpha { Default, Opaque, Transparent, UseAlphaLevel }
    public enum GradientAlignment { Default, Element }
    public enum GradientStyle { Default, Vertical, Horizontal }
    public enum HAlign { Default, Left, Center, Right }
    public enum TextTrimming { Default, EllipsisCharacter }
    public enum UIElementBorderStyle { Default, None, Dotted, Solid }
    public enum UIElementButtonStyle { Default, Office2007RibbonButton }
    public enum HeaderStyle { Default, Standard, WindowsXPCommand }
    public enum AutoCompleteMode { Default, Suggest }
    public enum ButtonDisplayStyle { Always }
    public enum EmbeddableElementDisplayStyle { Default, Office2007 }
    public enum ValueListDisplayStyle { Default, DisplayText }
    public enum DropDownStyle { Default }

    /// <summary>Font settings kept on an appearance; ToFont builds the font over a base.</summary>
    public class FontData
    {
        public DefaultableBoolean Bold { get; set; }
        public DefaultableBoolean Italic { get; set; }
        public DefaultableBoolean Underline { get; set; }
        public DefaultableBoolean Strikeout { get; set; }
        public string Name { get; set; }
        public float SizeInPoints { get; set; }
        public string BoldAsString { get { return Bold.ToString(); } set { Bold = string.IsNullOrEmpty(value) ? DefaultableBoolean.Default : (DefaultableBoolean)Enum.Parse(typeof(DefaultableBoolean), value, true); } }

        internal Font ToFont(Font baseFont)
        {
            if (baseFont == null) baseFont = Control.DefaultFont;
            FontStyle st = baseFont.Style;
            st = Apply(st, FontStyle.Bold, Bold); st = Apply(st, FontStyle.Italic, Italic);
            st = Apply(st, FontStyle.Underline, Underline); st = Apply(st, FontStyle.Strikeout, Strikeout);
            if (st == baseFont.Style && string.IsNullOrEmpty(Name) && SizeInPoints <= 0) return baseFont;
            return new Font(string.IsNullOrEmpty(Name) ? baseFont.FontFamily.Name : Name, SizeInPoints > 0 ? SizeInPoints : baseFont.SizeInPoints, st);
        }

        private static FontStyle Apply(FontStyle st, FontStyle f, DefaultableBoolean b)
        {
            if (b == DefaultableBoolean.True) return st | f;
            if (b == DefaultableBoolean.False) return st & ~f;
            return st;
        }
    }

    public abstract class AppearanceBase : Shared.KeyedSubObjectBase
    {
        public Color BackColor { get; set; } = Color.Empty;
        public Color BackColor2 { get; set; } = Color.Empty;
        public Color ForeColor { get; set; } = Color.Empty;
        public Color ForeColorDisabled { get; set; } = Color.Empty;
        public Color BorderColor { get; set; } = Color.Empty;
        public GradientStyle BackGradientStyle { get; set; }
        public GradientAlignment BackGradientAlignment { get; set; }
        public FontData FontData { get; } = new FontData();
        public HAlign TextHAlign { get; set; }
        public TextTrimming TextTrimming { get; set; }
        public Alpha ThemedElementAlpha { get; set; }
        public Image Image { get; set; }

        public string TextHAlignAsString
        {
            get { return TextHAlign.ToString(); }
            set { TextHAlign = string.IsNullOrEmpty(value) ? HAlign.Default : (HAlign)Enum.Parse(typeof(HAlign), value, true); }
        }

        /// <summary>Copies the colours and font onto a standard control where it has them.</summary>
        internal void ApplyTo(Control c)
        {
            if (c == null) return;
            if (!BackColor.IsEmpty) c.BackColor = BackColor;
            if (!ForeColor.IsEmpty) c.ForeColor = ForeColor;
            Font f = FontData.ToFont(c.Font);
            if (f != c.Font) c.Font = f;
        }

        internal void ApplyTo(DataGridViewCellStyle s, Font baseFont)
        {
            if (s == null) return;
            if (!BackColor.IsEmpty) s.BackColor = BackColor;
            if (!ForeColor.IsEmpty) s.ForeColor = ForeColor;
            Font f = FontData.ToFont(baseFont);
            if (f != baseFont) s.Font = f;
            if (TextHAlign == HAlign.Left) s.Alignment = DataGridViewContentAlignment.MiddleLeft;
            else if (TextHAlign == HAlign.Center) s.Alignment = DataGridViewContentAlignment.MiddleCenter;
            else if (TextHAlign == HAlign.Right) s.Alignment = DataGridViewContentAlignment.MiddleRight;
        }
    }

    public class Appearance : AppearanceBase
    {
        public Appearance() { }
        internal Appearance(string key) { Key = key; }
    }

    public class ValueListItem : Shared.SubObjectBase
    {
        public ValueListItem() { }
        internal ValueListItem(object dataValue) { DataValue = dataValue; }
        internal ValueListItem(object dataValue, string displayText) { DataValue = dataValue; DisplayText = displayText; }
        public object DataValue { get; set; }
        private string m_Text;
        public string DisplayText { get { return m_Text ?? Convert.ToString(DataValue); } set { m_Text = value; } }
        internal Appearance Appearance { get; } = new Appearance();
        public override string ToString() { return DisplayText; }
    }

    public class ValueListItemsCollection : IEnumerable<ValueListItem>, IList
    {
        private readonly List<ValueListItem> m_Items = new List<ValueListItem>();
        internal event EventHandler Changed;
        public int Count { get { return m_Items.Count; } }
        public ValueListItem this[int index] { get { return m_Items[index]; } }
        public ValueListItem Add(ValueListItem item) { m_Items.Add(item); OnChanged(); return item; }
        public ValueListItem Add(object dataValue) { return Add(new ValueListItem(dataValue)); }
        public ValueListItem Add(object dataValue, string displayText) { return Add(new ValueListItem(dataValue, displayText)); }
        public void AddRange(ValueListItem[] items) { m_Items.AddRange(items); OnChanged(); }
        public void Clear() { m_Items.Clear(); OnChanged(); }
        public void Remove(ValueListItem item) { m_Items.Remove(item); OnChanged(); }
        public void RemoveAt(int index) { m_Items.RemoveAt(index); OnChanged(); }
        public int IndexOf(ValueListItem item) { return m_Items.IndexOf(item); }
        public bool Contains(ValueListItem item) { return m_Items.Contains(item); }
        internal ValueListItem[] All { get { return m_Items.ToArray(); } }
        private void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
        public IEnumerator<ValueListItem> GetEnumerator() { return m_Items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return m_Items.GetEnumerator(); }
        object IList.this[int index] { get { return m_Items[index]; } set { m_Items[index] = (ValueListItem)value; OnChanged(); } }
        bool IList.IsReadOnly { get { return false; } }
        bool IList.IsFixedSize { get { return false; } }
        int IList.Add(object value) { Add(value as ValueListItem ?? new ValueListItem(value)); return m_Items.Count - 1; }
        bool IList.Contains(object value) { return m_Items.Contains(value as ValueListItem); }
        int IList.IndexOf(object value) { return m_Items.IndexOf(value as ValueListItem); }
        void IList.Insert(int index, object value) { m_Items.Insert(index, value as ValueListItem ?? new ValueListItem(value)); OnChanged(); }
        void IList.Remove(object value) { Remove(value as ValueListItem); }
        bool ICollection.IsSynchronized { get { return false; } }
        object ICollection.SyncRoot { get { return this; } }
        void ICollection.CopyTo(Array array, int index) { ((ICollection)m_Items).CopyTo(array, index); }
    }

    /// <summary>A list of data values with display texts, used by grid columns and combo editors.</summary>
    public class ValueList : Shared.KeyedSubObjectBase
    {
        public ValueList() { }
        public ValueList(int id) { }
        public ValueListItemsCollection ValueListItems { get; } = new ValueListItemsCollection();
        public ValueListDisplayStyle DisplayStyle { get; set; }
        public int SelectedIndex { get; set; } = -1;
        internal ValueListItem SelectedItem
        {
            get { return SelectedIndex >= 0 && SelectedIndex < ValueListItems.Count ? ValueListItems[SelectedIndex] : null; }
            set { SelectedIndex = value == null ? -1 : ValueListItems.IndexOf(value); }
        }
        internal Appearance Appearance { get; } = new Appearance();

        internal ValueListItem FindByDataValue(object dataValue)
        {
            foreach (ValueListItem i in ValueListItems)
                if (Equals(i.DataValue, dataValue) || (i.DataValue != null && dataValue != null && i.DataValue.ToString() == dataValue.ToString())) return i;
            return null;
        }

        public string GetText(object dataValue)
        {
            ValueListItem i = FindByDataValue(dataValue);
            if (i == null) return Convert.ToString(dataValue);
            return i.DisplayText;
        }
    }


    public class ValueListsCollection : List<ValueList>
    {
        public ValueList Add(string key) { var v = new ValueList { Key = key }; Add(v); return v; }
        public ValueList this[string key] { get { return Find(v => v.Key == key); } }
        public bool Exists(string key) { return this[key] != null; }
    }

    /// <summary>A region of a control as the point-hit API hands it back.</summary>
    public class UIElement
    {
        private readonly object m_Context;
        internal UIElement(Control control, object context) { Control = control; m_Context = context; }
        public Control Control { get; }
        internal object GetContext(Type type) { return m_Context != null && type.IsInstanceOfType(m_Context) ? m_Context : null; }
        /// <summary>
        /// checkParentElementContexts is ignored in this stub, so only this element's own context
        /// is matched; Infragistics also searches the parent elements' contexts when the flag is
        /// true.
        /// </summary>
        public object GetContext(Type type, bool checkParentElementContexts) { return GetContext(type); }
        internal object GetContext() { return m_Context; }
        /// <summary>
        /// Any point gives back this same element in this stub, while Infragistics returns the
        /// innermost child element under the point.
        /// </summary>
        public virtual UIElement ElementFromPoint(Point p) { return this; }
    }

    public class UserPreferenceChangedTracker { }

}

namespace Infragistics.Win.UltraWinTabs
{
    public enum TabOrientation { Default, BottomLeft }
}

namespace Infragistics.Win.SupportDialogs
{
    public class Resources { }
}

namespace Infragistics.Win.SupportDialogs.StartTip
{
    internal class StartTipNamespace { }
}

namespace Infragistics.Win.AppStyling.Runtime
{
    internal class AppStylingNamespace { }
}

namespace Infragistics.Documents.Excel
{
    internal class ExcelNamespace { }
}
