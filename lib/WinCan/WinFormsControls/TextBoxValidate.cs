/*
 * Text boxes that check their own text, plus a holder that hooks and unhooks handlers on a
 * parameter control. The numeric box filters keystrokes in OnKeyPress, reports range validity
 * through IsValid, and on Validating clamps an out-of-range number or clears unreadable text. The
 * integer box only switches AllowDecimals off. The date box parses with the current culture and
 * clears unreadable text when focus leaves. ParamControlEventHandlers keeps at most one handler
 * per event: assigning a new one detaches the old one first.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace TORLATIX.WinCan.WinFormsControls
{
    /// <summary>A text box that checks its text; deep also asks for a value (not empty).</summary>
    public abstract class TextBoxValidate : TextBox
    {
        /// <summary>
        /// With deep set, empty text counts as invalid.
        /// </summary>
        public abstract bool IsValid(bool deep);
    }

    /// <summary>A text box that takes only a decimal number, optionally within MinValue..MaxValue.</summary>
    public class TextBoxValidateNumeric : TextBoxValidate
    {
        /// <summary>
        /// The full double range is the default, which means no limit.
        /// </summary>
        public double MinValue { get; set; } = double.MinValue;
        public double MaxValue { get; set; } = double.MaxValue;

        /// <summary>
        /// Overriding this to false switches TryParse to whole numbers and blocks the decimal
        /// separator keys.
        /// </summary>
        protected virtual bool AllowDecimals { get { return true; } }

        /// <summary>True when the text is a number inside the range, or empty when not deep.</summary>
        public override bool IsValid(bool deep)
        {
            if (string.IsNullOrWhiteSpace(Text)) return !deep;
            double v;
            return TryParse(Text, out v) && v >= MinValue && v <= MaxValue;
        }

        protected bool TryParse(string text, out double value)
        {
            // The current culture is tried first, then the invariant one. In a culture with a
            // comma separator, "1,5" parses through the first attempt and "1.5" through the
            // second; both give 1.5.
            if (AllowDecimals)
                return double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value)
                    || double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
            long l;
            // Text outside the long range, or with a decimal part, fails. The value is then 0.
            bool ok = long.TryParse(text, NumberStyles.Integer, CultureInfo.CurrentCulture, out l);
            value = l;
            return ok;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // Control characters such as Backspace, and digits, always pass.
            if (e.Handled || char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar)) return;
            string sep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            // A minus sign is allowed only at the start, only once, and only when the range allows
            // negative numbers.
            bool minus = e.KeyChar == '-' && SelectionStart == 0 && !Text.Contains("-") && MinValue < 0;
            // The culture's separator, '.' and ',' are all accepted as the decimal key, but not
            // when the text already holds the culture separator or a '.'.
            bool dec = AllowDecimals && (e.KeyChar.ToString() == sep || e.KeyChar == '.' || e.KeyChar == ',') && !Text.Contains(sep) && !Text.Contains(".");
            if (!minus && !dec) e.Handled = true;
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            // IsValid(false) lets empty text stand.
            if (IsValid(false)) return;
            double v;
            // A readable number is clamped into the range, so with 0..100 an entry of "150"
            // becomes "100". Unreadable text is cleared. e.Cancel is never set, so focus can
            // always leave the box.
            if (TryParse(Text, out v))
                Text = Math.Min(MaxValue, Math.Max(MinValue, v)).ToString(CultureInfo.CurrentCulture);
            else
                Text = string.Empty;
        }
    }

    /// <summary>A text box that takes only whole numbers.</summary>
    public class TextBoxValidateInteger : TextBoxValidateNumeric
    {
        /// <summary>
        /// Only the parsing and the separator key change; the range handling is inherited.
        /// </summary>
        protected override bool AllowDecimals { get { return false; } }
    }

    /// <summary>A text box that takes a date; an unreadable date is cleared when focus leaves.</summary>
    public class TextBoxValidateDate : TextBoxValidate
    {
        public override bool IsValid(bool deep)
        {
            if (string.IsNullOrWhiteSpace(Text)) return !deep;
            return Value != null;
        }

        public DateTime? Value
        {
            get
            {
                DateTime d;
                // Parsed with the current culture on every read, so Value follows the text as it
                // is now.
                return DateTime.TryParse(Text, CultureInfo.CurrentCulture, DateTimeStyles.None, out d) ? d : (DateTime?)null;
            }
            // ToShortDateString also uses the current culture, so a written date parses back
            // through the getter.
            set { Text = value.HasValue ? value.Value.ToShortDateString() : string.Empty; }
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            // Empty text is left alone; only unreadable text is cleared.
            if (!string.IsNullOrWhiteSpace(Text) && Value == null) Text = string.Empty;
        }
    }

    /// <summary>Holds a parameter control and the handlers hooked to it, so they can be removed again.</summary>
    public class ParamControlEventHandlers
    {
        /// <summary>
        /// The handlers currently attached, kept so the same delegates can be detached again.
        /// </summary>
        private EventHandler m_textChanged, m_selectedValueChanged;
        private CancelEventHandler m_validating;
        private KeyEventHandler m_keyDown;

        public ParamControlEventHandlers(Control control)
        {
            ParamControl = control;
        }

        public Control ParamControl { get; private set; }

        public EventHandler TextChanged
        {
            get { return m_textChanged; }
            // The setter detaches the previous handler before attaching the new one, so repeated
            // assignment never stacks handlers. Assigning null only detaches.
            set { if (m_textChanged != null) ParamControl.TextChanged -= m_textChanged; m_textChanged = value; if (value != null) ParamControl.TextChanged += value; }
        }

        public EventHandler SelectedValueChanged
        {
            get { return m_selectedValueChanged; }
            set
            {
                var list = ParamControl as ListControl;
                // On a control that is not a ListControl the handler is stored but never attached.
                if (list == null) { m_selectedValueChanged = value; return; }
                if (m_selectedValueChanged != null) list.SelectedValueChanged -= m_selectedValueChanged;
                m_selectedValueChanged = value;
                if (value != null) list.SelectedValueChanged += value;
            }
        }

        public CancelEventHandler Validating
        {
            get { return m_validating; }
            set { if (m_validating != null) ParamControl.Validating -= m_validating; m_validating = value; if (value != null) ParamControl.Validating += value; }
        }

        public KeyEventHandler KeyDown
        {
            get { return m_keyDown; }
            set { if (m_keyDown != null) ParamControl.KeyDown -= m_keyDown; m_keyDown = value; if (value != null) ParamControl.KeyDown += value; }
        }

        /// <summary>
        /// Detaches every stored handler. ParamControl stays set.
        /// </summary>
        public void RemoveEventHandlers()
        {
            TextChanged = null;
            SelectedValueChanged = null;
            Validating = null;
            KeyDown = null;
        }
    }
}
