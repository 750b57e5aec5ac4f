// Replaces Infragistics' controls: the Infragistics.Win.Misc controls (button, label, group box, panel, splitter) on standard WinForms.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public enum GroupBoxViewStyle { Default, Office2007, Office2010 }

    public class ActionButtonUIElement { }

    /// <summary>A push button whose appearances are applied to the standard Button.</summary>
    public class UltraButton : Button
    {
        private readonly Appearance m_Appearance = new Appearance();

        public UltraButton() { }

        public Appearance Appearance { get { return m_Appearance; } set { if (value != null) CopyAppearance(value, m_Appearance); ApplyAppearance(); } }
        /// <summary>
        /// HotTrackAppearance and PressedAppearance are stored but never applied, so the button
        /// shows no hot-tracked or pressed look from them, unlike Infragistics.
        /// </summary>
        public Appearance HotTrackAppearance { get; set; } = new Appearance();
        public Appearance PressedAppearance { get; set; } = new Appearance();
        public UIElementButtonStyle ButtonStyle { get; set; }
        public DefaultableBoolean UseHotTracking { get; set; }
        private DefaultableBoolean m_FlatMode;
        public DefaultableBoolean UseFlatMode
        {
            get { return m_FlatMode; }
            set { m_FlatMode = value; FlatStyle = value == DefaultableBoolean.True ? FlatStyle.Flat : FlatStyle.Standard; }
        }
        public bool AcceptsFocus { get { return GetStyle(ControlStyles.Selectable); } set { SetStyle(ControlStyles.Selectable, value); } }
        internal Color ImageTransparentColor { get; set; }

        protected override void OnCreateControl() { base.OnCreateControl(); ApplyAppearance(); }

        private void ApplyAppearance()
        {
            m_Appearance.ApplyTo(this);
            if (m_Appearance.Image is Image img) Image = img;
        }

        internal static void CopyAppearance(AppearanceBase from, AppearanceBase to)
        {
            to.BackColor = from.BackColor; to.BackColor2 = from.BackColor2; to.ForeColor = from.ForeColor;
            to.ForeColorDisabled = from.ForeColorDisabled; to.BorderColor = from.BorderColor; to.Image = from.Image;
            to.BackGradientStyle = from.BackGradientStyle; to.TextHAlign = from.TextHAlign;
            to.FontData.Bold = from.FontData.Bold; to.FontData.Italic = from.FontData.Italic; to.FontData.Underline = from.FontData.Underline;
            to.FontData.Strikeout = from.FontData.Strikeout; to.FontData.Name = from.FontData.Name; to.FontData.SizeInPoints = from.FontData.SizeInPoints;
        }
    }

    public class UltraLabel : Label
    {
        private readonly Appearance m_Appearance = new Appearance();
        public Appearance Appearance { get { return m_Appearance; } set { if (value != null) UltraButton.CopyAppearance(value, m_Appearance); m_Appearance.ApplyTo(this); } }
        protected override void OnCreateControl() { base.OnCreateControl(); m_Appearance.ApplyTo(this); }
    }

    public class UltraGroupBox : GroupBox, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        /// <summary>
        /// ViewStyle and both appearances are kept but never drawn. The box looks like a plain
        /// GroupBox whatever they hold.
        /// </summary>
        public GroupBoxViewStyle ViewStyle { get; set; }
        internal Appearance Appearance { get; set; } = new Appearance();
        internal Appearance HeaderAppearance { get; set; } = new Appearance();
    }

    /// <summary>A panel whose children live in ClientArea, as the designer code adds them.</summary>
    public class UltraPanel : Panel
    {
        public UltraPanel()
        {
            ClientArea = new Panel { Dock = DockStyle.Fill };
            Controls.Add(ClientArea);
        }
        public Panel ClientArea { get; }
        private readonly Appearance m_Appearance = new Appearance();
        public Appearance Appearance { get { return m_Appearance; } set { if (value != null) UltraButton.CopyAppearance(value, m_Appearance); m_Appearance.ApplyTo(this); } }
        protected override void OnCreateControl() { base.OnCreateControl(); m_Appearance.ApplyTo(this); }
    }

    public class UltraSplitter : Splitter
    {
        /// <summary>
        /// RestoreExtent is only stored; the splitter never uses it to restore a collapsed side.
        /// </summary>
        public int RestoreExtent { get; set; }
    }

    /// <summary>Validation component: keeps the controls given to it; the forms check their values themselves.</summary>
    public class UltraValidator : Component, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        internal UltraValidator() { }
        public UltraValidator(IContainer container) { container?.Add(this); }
    }
}
