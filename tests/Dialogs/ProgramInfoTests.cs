using System;
using System.Windows.Forms;
using TORLATIX.App.WinCan.VX;
using Xunit;

namespace Tests.Dialogs
{
    public class ProgramInfoTests
    {
        // The program information popup shows its title with the program name; its licence button
        // opens the licence menu, in which removing the licence is never offered.
        [Fact]
        public void LicenceMenuOffersNoRemoval()
        {
            MainFormJobsTests.NewMainForm();
            var form = new Form();
            var info = new ProgramInfoControl();
            form.Controls.Add(info);
            form.Show();
            info.UpdateInformations();
            Assert.EndsWith(TORLATIX.WinCan.Common.Application.Name, Modal.Field<Control>(info, "lblTitle").Text);
            Modal.Call(info, "cmdFunction2_Click", info, EventArgs.Empty);
            Assert.False(Modal.Field<ToolStripMenuItem>(info, "mnuFunction2_RemoveLicense").Visible);
            Assert.True(Modal.Field<ContextMenuStrip>(info, "mnuFunction2").Visible);
            form.Dispose();
        }

        // The program information popup opened from the application menu (MainForm popup_AfterToolDropdown) fills
        // its licence section from the key the stand-in refuses, reading the shipped product and feature list.
        [Fact]
        public void InformationPopupOpensWithoutALicence()
        {
            MainForm main = MainFormJobsTests.NewMainForm();
            var info = Modal.Field<ProgramInfoControl>(main, "m_ProgramInfoControl");
            Modal.Call(main, "popup_AfterToolDropdown", main, null);
            Assert.StartsWith("License ID: ", Modal.Field<Control>(info, "labelLicenseID").Text);
            Assert.EndsWith(TORLATIX.WinCan.Common.Application.Name, Modal.Field<Control>(info, "lblTitle").Text);
        }
    }
}
