using System;
using System.ComponentModel;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.App.WinCan.VX
{
    // Members SettingsDialog.Presets.cs uses but no first-commit file declares.
    public partial class SettingsDialog
    {
        // A country shows its text and stands for its code.
        private static ComboItem<string, string> ToCountryItem(TYPE country) { return new ComboItem<string, string>(country.TYP_Text, country.TYP_Code); }

        // A language shows its description and stands for its code.
        private static ComboItem<string, string> ToLanguageItem(TYPE language) { return new ComboItem<string, string>(language.TYP_Description, language.TYP_Code); }
    }

    /// A list entry of a combo box: the text shown and the value it stands for.
    // The combos bind it by the member names SettingsDialog.Presets.cs hands them (EncryptedStrings.Get(50840) and
    // (50894)), so it shows its two members under those names too.
    [TypeDescriptionProvider(typeof(ComboItemDescriptionProvider))]
    internal sealed class ComboItem<TDisplay, TValue>
    {
        public ComboItem(TDisplay display, TValue value) { Display = display; Value = value; }
        public TDisplay Display { get; private set; }
        public TValue Value { get; private set; }
        public override string ToString() { return Display == null ? "" : Display.ToString(); }
    }

    internal sealed class ComboItemDescriptionProvider : TypeDescriptionProvider
    {
        public ComboItemDescriptionProvider() : base(TypeDescriptor.GetProvider(typeof(object))) { }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            return new Descriptor(base.GetTypeDescriptor(objectType, instance));
        }

        private sealed class Descriptor : CustomTypeDescriptor
        {
            public Descriptor(ICustomTypeDescriptor parent) : base(parent) { }

            public override PropertyDescriptorCollection GetProperties() { return GetProperties(null); }

            public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
            {
                PropertyDescriptorCollection own = base.GetProperties(attributes);
                var all = own.Cast<PropertyDescriptor>().ToList();
                all.Add(new Alias(EncryptedStrings.Get(50840), own["Display"]));
                all.Add(new Alias(EncryptedStrings.Get(50894), own["Value"]));
                return new PropertyDescriptorCollection(all.ToArray(), true);
            }
        }

        private sealed class Alias : PropertyDescriptor
        {
            private readonly PropertyDescriptor m_target;
            public Alias(string name, PropertyDescriptor target) : base(name, null) { m_target = target; }
            public override Type ComponentType { get { return m_target.ComponentType; } }
            public override bool IsReadOnly { get { return true; } }
            public override Type PropertyType { get { return m_target.PropertyType; } }
            public override bool CanResetValue(object component) { return false; }
            public override object GetValue(object component) { return m_target.GetValue(component); }
            public override void ResetValue(object component) { }
            public override void SetValue(object component, object value) { }
            public override bool ShouldSerializeValue(object component) { return false; }
        }
    }
}
