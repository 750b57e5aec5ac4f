/*
 * Handles the naming-convention part of the settings dialog and its disposal. A button click reads
 * the selected configuration, class and the selected item of the list on the active tab, hands
 * them to a SettingsDialogNaming dialog, then calls NCExample. Dispose releases the designer
 * components before the base dialog.
 */
using System;
using System.Windows.Forms;
using TORLATIX.Core;

namespace TORLATIX.App.WinCan.VX
{
	public partial class SettingsDialog : TORLATIX.Core.UI.BaseDialog
	{
        #region " Code NC section "

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void buttonNCObjectFormat_Click(object sender, EventArgs e)
        {
            // Appending "" turns a null SelectedValue into an empty string, so both combos need a
            // selection or the click does nothing.
            if (comboNCConfig.SelectedValue + "" != "" && comboNCClass.SelectedValue + "" != "")
            {
                String NcConfig = comboNCConfig.SelectedValue + "";
                String NcClass = comboNCClass.SelectedValue + "";
                String NcObject = TORLATIX.WinCan.NamingConvention.NamingObject(tabControlNC.SelectedIndex);
                String NcName = null;
                // The tab index picks the list, e.g. index 2 reads listNCLateral; any index
                // outside 0 to 4 leaves NcName null, and that null is still passed on.
                switch (tabControlNC.SelectedIndex)
                {
                    case 0: NcName = listNCProject.SelectedValue + ""; break;
                    case 1: NcName = listNCSection.SelectedValue + ""; break;
                    case 2: NcName = listNCLateral.SelectedValue + ""; break;
                    case 3: NcName = listNCNode.SelectedValue + ""; break;
                    case 4: NcName = listNCMeta.SelectedValue + ""; break;
                }
                SettingsDialogNaming dialog = new SettingsDialogNaming(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(61476));
                dialog.NamingSection = NcConfig;
                dialog.NamingClass = NcClass;
                dialog.NamingObject = NcObject;
                dialog.NamingName = NcName;
                if (dialog.ShowDialog(TORLATIX.Core.UI.ShowMode.Async, TORLATIX.Core.UI.PresetMode.Standard, TORLATIX.WinCan.Common.Application.Configuration) == System.Windows.Forms.DialogResult.OK)
                {
                }
                // Runs however the dialog was closed, not only on OK.
                NCExample();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveNamingConvention()
        {
        }

        #endregion

        #region "Dispose"

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The components container exists only if designer components were created, and
            // managed objects are released only when disposing is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base dialog is disposed in every case.
            base.Dispose(disposing);
        }

        #endregion
	}
}
