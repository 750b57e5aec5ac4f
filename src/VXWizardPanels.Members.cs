/*
 * Private state fields for the wizard: the current ManholePreset, a string list of required parts,
 * the WCProject, the SYSTPL template and the current object.
 */
using System.Collections.Generic;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.App.WinCan.VX
{
    // Backing fields of the properties in VXWizardPanels.Presets.cs.
    public partial class VXWizardPanels
    {
        private LOGIC.ManholePreset m_CurrentPreset;
        private List<string> m_RequiredParts;
        private WCProject m_WCProject;
        private SYSTPL m_Template;
        private object m_CurrentObject;
    }
}
