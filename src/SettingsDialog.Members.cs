using System;
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.App.WinCan.VX
{
    // Members SettingsDialog.4.cs uses but no first-commit file declares (compiler-made names).
    public partial class SettingsDialog
    {
        private static Func<TYPE, dz<string, string>> kt;
        private static Func<TYPE, dz<string, string>> ku;

        // A country shows its text and stands for its code.
        private static dz<string, string> kx(TYPE country) { return new dz<string, string>(country.TYP_Text, country.TYP_Code); }

        // A language shows its description and stands for its code.
        private static dz<string, string> ky(TYPE language) { return new dz<string, string>(language.TYP_Description, language.TYP_Code); }
    }

    /// A list entry of a combo box: the text shown and the value it stands for.
    internal sealed class dz<TDisplay, TValue>
    {
        public dz(TDisplay display, TValue value) { Display = display; Value = value; }
        public TDisplay Display { get; private set; }
        public TValue Value { get; private set; }
        public override string ToString() { return Display == null ? "" : Display.ToString(); }
    }
}
