// Stands in for the inclination analysis program: a plain window for the inspection it was given.
using System;
using System.Windows.Forms;
using TORLATIX.WinCan.APPS;

namespace TORLATIX.WinCan.Inclination.UI
{
    public class MainForm : Form
    {
        public MainForm(Guid inspectionPK)
        {
            InspectionPK = inspectionPK;
            ModuleForm.Build(this, "Inclination", "Inclination analysis of inspection " + inspectionPK
                + ".\r\nThe inclination analysis is a program of its own and is not installed.", null, false);
        }

        public Guid InspectionPK { get; }
    }
}
