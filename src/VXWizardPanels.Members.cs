using System.Collections.Generic;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.App.WinCan.VX
{
    // Backing fields of the properties in VXWizardPanels.Presets.cs (compiler-made names).
    public partial class VXWizardPanels
    {
        private LOGIC.ManholePreset bks;
        private List<string> bkt;
        private WCProject bku;
        private SYSTPL bkv;
        private object bkw;
    }
}
