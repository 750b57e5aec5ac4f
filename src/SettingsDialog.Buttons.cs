/*
 * Copies configuration values between this settings dialog's controls and the application
 * configuration, closes the dialog with or without saving, and runs the dialog's device, speech,
 * OSD overlay and asset-management connection tools. Setting controls are found by a name prefix
 * and keyed by the rest of their name, walking the control tree recursively. The CityWorks tools
 * build a fresh SQL Server connector from the current text fields each time one is needed, and a
 * successful test fills the operator and template lists and enables the export and geodatabase
 * groups. The OSD device buttons start the shared communication object on first use, and the
 * overlay editor writes six grids back into the current overlay settings file before saving it.
 */
namespace TORLATIX.App.WinCan.VX
{
    using TORLATIX.Core;
    using TORLATIX.Core.UI;
    using TORLATIX.Data;
    using TORLATIX.Net;
    using TORLATIX.WinCan;
    using TORLATIX.WinCan.Business;
    using static TORLATIX.WinCan.Common;
    using TORLATIX.WinCan.DataExchange;
    using TORLATIX.WinCan.DataExchange.DbToXml;
    using TORLATIX.WinCan.DataExchange.UI.Classes;
    using TORLATIX.WinCan.DataExchange.UI.Forms;
    using TORLATIX.WinCan.Database;
    using devDept.Eyeshot;
    using devDept.Serialization;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinTabControl;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlServerCe;
    using System.Drawing;
    using System.IO.Ports;
    using System.Runtime.CompilerServices;
    using System.Speech.Synthesis;
    using System.Windows.Forms;
    using Application = TORLATIX.WinCan.Common.Application;

    public partial class SettingsDialog : BaseDialog
    {
        /// <summary>
        /// Loads (save false) or stores (save true) every prefixed setting control under ctrl. A
        /// control whose name starts with the prefix is handled itself and its children are not
        /// visited. Any other control is treated as a container, and the method recurses into each
        /// child. The setting key is the name minus its first three characters, so a matching
        /// control named setSpeech_UseVoice uses the key Speech_UseVoice. Type tests use exact type
        /// equality, so a subclass of CheckBox or ComboBox goes down the text branch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadSaveSettingsControl(Control ctrl, bool save = false)
        {
            if (ctrl.Name.StartsWith(StrValues.DBPrefix))
            {
                if (save)
                {
                    if (!ctrl.GetType().Equals(typeof(CheckBox)))
                    {
                        if (!ctrl.GetType().Equals(typeof(ComboBox)) && !ctrl.GetType().Equals(typeof(AdvancedCombo)))
                        {
                            // On save, any control other than a CheckBox, ComboBox or
                            // AdvancedCombo is stored as its Text, and that includes color
                            // pickers.
                            Application.Configuration.SetSetting(ctrl.Name.Substring(3), ConfigControl.Write, new object[] { ctrl.Text });
                        }
                        else
                        {
                            ComboBox box = (ComboBox) ctrl;
                            // Combo boxes store SelectedValue, not the displayed text, so the
                            // bound value member is what ends up in the configuration.
                            Application.Configuration.SetSetting(ctrl.Name.Substring(3), ConfigControl.Write, new object[] { box.SelectedValue });
                        }
                    }
                    else
                    {
                        CheckBox box2 = (CheckBox) ctrl;
                        // Check boxes store the bool itself, which matches the GetFirstSettingBool
                        // read on load.
                        Application.Configuration.SetSetting(ctrl.Name.Substring(3), ConfigControl.Write, new object[] { box2.Checked });
                    }
                }
                else if (!ctrl.GetType().Equals(typeof(CheckBox)))
                {
                    if (!ctrl.GetType().Equals(typeof(ComboBox)) && !ctrl.GetType().Equals(typeof(AdvancedCombo)))
                    {
                        if (!ctrl.GetType().Equals(typeof(UltraColorPicker)))
                        {
                            // A missing setting yields an empty string, so a plain text control is
                            // cleared rather than keeping its designer text.
                            ctrl.Text = Application.Configuration.GetFirstSettingString(ctrl.Name.Substring(3), "");
                        }
                        else
                        {
                            UltraColorPicker picker = (UltraColorPicker) ctrl;
                            // Color pickers are the only load branch that converts the stored
                            // string, passing it through CoreLib.ToColor before assigning Color.
                            picker.Color = Core.Core.CoreLib.ToColor(Application.Configuration.GetFirstSettingString(ctrl.Name.Substring(3), ""));
                        }
                    }
                    else
                    {
                        ComboBox box3 = (ComboBox) ctrl;
                        // Assigning SelectedValue picks the item whose value member equals the
                        // stored string. If no item matches, the selection is not restored.
                        box3.SelectedValue = Application.Configuration.GetFirstSettingString(ctrl.Name.Substring(3), string.Empty);
                    }
                }
                else
                {
                    CheckBox box4 = (CheckBox) ctrl;
                    // A missing or unreadable key falls back to false, so the box loads unchecked.
                    box4.Checked = Application.Configuration.GetFirstSettingBool(ctrl.Name.Substring(3), false);
                }
            }
            else
            {
                foreach (Control control in ctrl.Controls)
                {
                    // The save flag is passed down unchanged, so one call loads or saves the whole
                    // subtree consistently.
                    this.LoadSaveSettingsControl(control, save);
                }
            }
        }

        /// <summary>
        /// Cancel closes without calling SaveSettings, so edits made in the dialog are not written
        /// to the configuration.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void bottomPanel_ButtonCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void bottomPanel_ButtonOK_Click(object sender, EventArgs e)
        {
            // Settings are saved before Close so the values are read while the controls still
            // exist.
            this.SaveSettings();
            base.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cmdDatabaseConnectionsCityWorks_FeatureClass_Click(object sender, EventArgs e)
        {
            this.GetFeatureClass();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cmdDatabaseConnectionsCityWorks_GeoDatabase_Click(object sender, EventArgs e)
        {
            this.FindConfigFileForGeodatabase();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cmdDatabaseConnectionsCityWorks_Test_Click(object sender, EventArgs e)
        {
            this.TestConnectionToCityWorksDatabase();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cmdDatabaseConnectionsCiti_Test_Click(object sender, EventArgs e)
        {
            this.TestConnectionToCitiDatabase();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cmdLiveVideo_ConfigDevice_Click(object sender, EventArgs e)
        {
            // The main video container is shut down before the device dialog opens, so the capture
            // device is released while it is being configured.
            VideoContainer mainVideoContainer = Super.MainVideoContainer;
            mainVideoContainer.ShutDownFromExtern();
            // The name typed in the field is handed to m_VCR first, so the configuration dialog
            // opens on that device. Afterwards the field is updated with whatever device the
            // dialog ended on.
            this.m_VCR.DeviceName = this.setLiveVideo_UseDevice.Text;
            this.m_VCR.DeviceConfigDlg();
            this.setLiveVideo_UseDevice.Text = this.m_VCR.DeviceName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cmdOSD_ConfigDevice_Click(object sender, EventArgs e)
        {
            // The shared communication object is created on first use with m_VCR and false.
            // Without this step the dialog call below would run on a null reference.
            if (Super.WinCanCOMM == null)
            {
                Super.StartWinCanCOMM(this.m_VCR, false);
            }
            Super.WinCanCOMM.DeviceConfigDlg(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cmdOSD_ConfigDeviceEx_Click(object sender, EventArgs e)
        {
            // Same lazy start as the other OSD buttons, so the extended configuration dialog also
            // works before any other OSD action has run.
            if (Super.WinCanCOMM == null)
            {
                Super.StartWinCanCOMM(this.m_VCR, false);
            }
            Super.WinCanCOMM.DeviceConfigDlgEx(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cmdOSD_SelectDevice_Click(object sender, EventArgs e)
        {
            // Lazy start of the communication object before the device selection dialog is shown.
            if (Super.WinCanCOMM == null)
            {
                Super.StartWinCanCOMM(this.m_VCR, false);
            }
            Super.WinCanCOMM.DeviceSelectionDlg(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cmdOSD_Settings_Click(object sender, EventArgs e)
        {
            // Lazy start of the communication object before its settings dialog is shown.
            if (Super.WinCanCOMM == null)
            {
                Super.StartWinCanCOMM(this.m_VCR, false);
            }
            Super.WinCanCOMM.SettingsDlg(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cmdOSDOverlaySettingsCancel_Click(object sender, EventArgs e)
        {
            // Leaving edit mode: the file list is re-enabled and focused, and the save/cancel
            // panel is hidden. The in-memory grid edits are not written.
            this.lstOSDOverlaySettingFiles.Enabled = true;
            this.lstOSDOverlaySettingFiles.Focus();
            this.panelOSDOverlaySettingsSaveCancel.Visible = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cmdOSDOverlaySettingsSave_Click(object sender, EventArgs e)
        {
            // The current grids are written and saved before the list is re-enabled, so picking
            // another file afterwards cannot change the target of the save.
            this.OSDOverlaySettingsSaveCurrent();
            this.lstOSDOverlaySettingFiles.Enabled = true;
            this.lstOSDOverlaySettingFiles.Focus();
            this.panelOSDOverlaySettingsSaveCancel.Visible = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CheckCitiLicense()
        {
            // A new license object is built on each call. The result is true only when the key
            // mode is Valid and the Citi import check returns Ok.
            Net net = new Net(Net.VXKeyId);
            if (net.KeyMode != Net.LicMode.Valid)
            {
                return false;
            }
            Net.Result result = net.CheckImport(Net.Imports.Citi);
            if (result.Value != Net.LicResult.Ok)
            {
                return false;
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CheckCityWorksLicense()
        {
            // Same two-step check as CheckCitiLicense, but against the CityWorks import. Either
            // failure returns false.
            Net net = new Net(Net.VXKeyId);
            if (net.KeyMode != Net.LicMode.Valid)
            {
                return false;
            }
            Net.Result result = net.CheckImport(Net.Imports.CityWorks);
            if (result.Value != Net.LicResult.Ok)
            {
                return false;
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillOperatorComboBox()
        {
            CityWorksBaseInformationLoader loader = new CityWorksBaseInformationLoader();
            // Operators are loaded over a new connection built from the current field values, so
            // the test must already have succeeded for this to return data.
            List<CityWorksBaseInformationLoader.OperatorLogin> list = loader.LoadOperators(this.GetCityWorksConnection().Connection);
            this.setDatabaseConnectionCityWorks_ExportOperator.DataSource = list;
            this.setDatabaseConnectionCityWorks_ExportOperator.DataMember = "";
            // Both the value and the display use the OPR property, so the saved setting is the
            // operator login as shown.
            this.setDatabaseConnectionCityWorks_ExportOperator.ValueMember = "OPR";
            this.setDatabaseConnectionCityWorks_ExportOperator.DisplayMember = "OPR";
            this.setDatabaseConnectionCityWorks_ExportOperator.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            this.setDatabaseConnectionCityWorks_ExportOperator.DropDownStyle = DropDownStyle.Default;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillTempateComboBox()
        {
            CityWorksBaseInformationLoader loader = new CityWorksBaseInformationLoader();
            // Templates are read over a fresh connection built from the current fields.
            List<CityWorksBaseInformationLoader.TemplateInfo> list = loader.LoadTemplates(this.GetCityWorksConnection().Connection);
            this.setDatabaseConnectionCityWorks_ExportTemplate.DataSource = list;
            this.setDatabaseConnectionCityWorks_ExportTemplate.DataMember = "";
            // The template's Key is stored as the value and its Value is shown as text, so the
            // saved setting differs from what the user sees.
            this.setDatabaseConnectionCityWorks_ExportTemplate.ValueMember = "Key";
            this.setDatabaseConnectionCityWorks_ExportTemplate.DisplayMember = "Value";
            this.setDatabaseConnectionCityWorks_ExportTemplate.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            this.setDatabaseConnectionCityWorks_ExportTemplate.DropDownStyle = DropDownStyle.Default;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FindConfigFileForGeodatabase()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Dateien (*.xml)|*.xml";
            dialog.FilterIndex = 1;
            dialog.Multiselect = false;
            // Cancelling the file dialog leaves the geodatabase path and the feature class
            // untouched. Only OK sets the path and then calls ChangeFeatureClass.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.setDatabaseConnectionCityWorks_GeoDatabase.Text = dialog.FileName;
                this.ChangeFeatureClass();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FindDirectoryOfGeodatabase()
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog {
                ShowNewFolderButton = true
            };
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The chosen folder goes into the same field as the XML path from
                // FindConfigFileForGeodatabase. On cancel the field keeps its value.
                this.setDatabaseConnectionCityWorks_GeoDatabase.Text = dialog.SelectedPath;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FormatAssetManagement()
        {
            // The CityWorks button group is visible only while the CityWorks import license checks
            // out.
            if (this.CheckCityWorksLicense())
            {
                this.cmdGroup8.Visible = true;
            }
            else
            {
                this.cmdGroup8.Visible = false;
            }
            // The Citi button group follows the Citi import license in the same way. The two
            // checks are independent, so either, both or neither group can show.
            if (this.CheckCitiLicense())
            {
                this.cmdGroup9.Visible = true;
            }
            else
            {
                this.cmdGroup9.Visible = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private TORLATIX.Data.DataConnector GetCityWorksConnection()
        {
            // A new connector is built from the live field values on every call, so edits to
            // server, database or credentials take effect on the next test or list load. The
            // integrated-security flag is passed together with the user and password.
            return new TORLATIX.Data.DataConnector(DatabaseType.SQLServer, this.setDatabaseConnectionCityWorks_Server.Text, this.setDatabaseConnectionCityWorks_Database.Text, this.setDatabaseConnectionCityWorks_User.Text, this.DatabaseConnectionCityWorks_Password.Text, this.setDatabaseConnectionsCityWorks_Integrated.Checked, false, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetFeatureClass()
        {
            // With no geodatabase path entered, the button does nothing.
            if (!this.setDatabaseConnectionCityWorks_GeoDatabase.Text.Equals(string.Empty))
            {
                // The form is created with the geodatabase path and disposed by using. Only an OK
                // result copies its FeatureClass into the field.
                using (GoeDatabaseConfigurationForm form = new GoeDatabaseConfigurationForm(this.setDatabaseConnectionCityWorks_GeoDatabase.Text))
                {
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        this.setDatabaseConnectionCityWorks_FeatureClass.Text = form.FeatureClass;
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void lstVoices_Speech_Click(object sender, EventArgs e)
        {
            // Nothing happens when no voice is selected (SelectedIndex is -1).
            if (this.setSpeech_UseVoice.SelectedIndex >= 0)
            {
                // The dialog is disabled and the cursor set to wait because Speak below is
                // synchronous and blocks until playback ends.
                base.Enabled = false;
                Cursor.Current = Cursors.WaitCursor;
                string str = this.setSpeech_UseVoice.Items[this.setSpeech_UseVoice.SelectedIndex].ToString();
                SpeechSynthesizer synthesizer = new SpeechSynthesizer();
                synthesizer.SetOutputToDefaultAudioDevice();
                // Rate ranges from -10 to 10 with 0 as normal, so -2 speaks the sample slightly
                // slower.
                synthesizer.Rate = -2;
                synthesizer.SelectVoice(this.setSpeech_UseVoice.Items[this.setSpeech_UseVoice.SelectedIndex].ToString());
                // The sample sentence ends with the voice's own name, so the user hears which
                // voice is speaking.
                synthesizer.Speak("Beispiel, diese Stimme zu verwenden. " + str);
                Cursor.Current = Cursors.Default;
                base.Enabled = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OSDOverlaySettingsSaveCurrent()
        {
            // Each row writes back the keys FillUp_OSDOverlaySettings reads: group Progressbar<status>
            // with COLOR<idx>_1..5 and COLOR<idx>_PROGRESSBAR_TYPE.
            foreach (UltraGrid grid in new UltraGrid[] { this.grdOSDOverlayProjectbarSEC, this.grdOSDOverlayProjectbarLAT, this.grdOSDOverlayProjectbarNOD })
            {
                // Each grid's DataSource must be a DataTable. The IDX and PROGRESSBAR_TYPE columns
                // are read as int, so a null in either column makes Field throw.
                foreach (object obj2 in ((DataTable) grid.DataSource).Rows)
                {
                    DataRow row = (DataRow) obj2;
                    string key = "Progressbar" + DataRowExtensions.Field<string>(row, "PICSTATUS");
                    string str2 = "";
                    string str3 = "";
                    // Five color slots are written per row. For a row with IDX 2, the keys are
                    // COLOR2_1 through COLOR2_5.
                    for (int i = 1; i <= 5; i++)
                    {
                        str2 = "COLOR" + DataRowExtensions.Field<int>(row, "IDX").ToString() + "_" + i;
                        str3 = DataRowExtensions.Field<string>(row, "COLOR" + i);
                        this.m_CurrentOSDOverlaySettingFile.Set(key, str2, ConfigControl.Write, new object[] { str3 });
                    }
                    str2 = "COLOR" + DataRowExtensions.Field<int>(row, "IDX") + "_PROGRESSBAR_TYPE";
                    str3 = DataRowExtensions.Field<int>(row, "PROGRESSBAR_TYPE").ToString();
                    // The progressbar type is stored as the text of its int, next to the color
                    // keys of the same row.
                    this.m_CurrentOSDOverlaySettingFile.Set(key, str2, ConfigControl.Write, new object[] { str3 });
                }
            }
            foreach (UltraGrid grid2 in new UltraGrid[] { this.grdOSDOverlayObjectdataSEC, this.grdOSDOverlayObjectdataLAT, this.grdOSDOverlayObjectdataNOD })
            {
                // Object data rows go to the group Overlay plus PICSTATUS. For example, IDX 3
                // writes LINE3_CAPTION, LINE3_FIELD and LINE3_MULTILINE.
                foreach (object obj3 in ((DataTable) grid2.DataSource).Rows)
                {
                    DataRow row2 = (DataRow) obj3;
                    string str4 = "Overlay" + DataRowExtensions.Field<string>(row2, "PICSTATUS");
                    string str5 = "";
                    string str6 = "";
                    str5 = "LINE" + DataRowExtensions.Field<int>(row2, "IDX") + "_CAPTION";
                    str6 = DataRowExtensions.Field<string>(row2, "CAPTION");
                    this.m_CurrentOSDOverlaySettingFile.Set(str4, str5, ConfigControl.Write, new object[] { str6 });
                    str5 = "LINE" + DataRowExtensions.Field<int>(row2, "IDX") + "_FIELD";
                    str6 = DataRowExtensions.Field<string>(row2, "FIELD");
                    this.m_CurrentOSDOverlaySettingFile.Set(str4, str5, ConfigControl.Write, new object[] { str6 });
                    str5 = "LINE" + DataRowExtensions.Field<int>(row2, "IDX") + "_MULTILINE";
                    // MULTILINE is saved as the text of the bool, True or False.
                    str6 = DataRowExtensions.Field<bool>(row2, "MULTILINE").ToString();
                    this.m_CurrentOSDOverlaySettingFile.Set(str4, str5, ConfigControl.Write, new object[] { str6 });
                }
            }
            // Set only changes the in-memory file. Nothing reaches disk until this single Save
            // after all six grids are written.
            this.m_CurrentOSDOverlaySettingFile.Save();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void setDatabaseConnectionsCityWorks_Integrated_CheckedChanged(object sender, EventArgs e)
        {
            // With integrated security checked, the user and password fields and their labels are
            // disabled. Unchecking enables them again.
            if (this.setDatabaseConnectionsCityWorks_Integrated.Checked)
            {
                this.setDatabaseConnectionCityWorks_User.Enabled = false;
                this.DatabaseConnectionCityWorks_Password.Enabled = false;
                this.lblDatabaseConnectionCityWorks_Password.Enabled = false;
                this.lblDatabaseConnectionCityWorks_User.Enabled = false;
            }
            else
            {
                this.setDatabaseConnectionCityWorks_User.Enabled = true;
                this.DatabaseConnectionCityWorks_Password.Enabled = true;
                this.lblDatabaseConnectionCityWorks_Password.Enabled = true;
                this.lblDatabaseConnectionCityWorks_User.Enabled = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TestConnectionToCitiDatabase()
        {
            // Only the server host name is required here. An empty user or password is passed
            // through to the connection attempt as is.
            if (!string.IsNullOrEmpty(this.setDatabaseConnectionCiti_Server.Text))
            {
                if (CitiDatabaseImporter.TryConnectToDatabase(this.setDatabaseConnectionCiti_Server.Text, this.setDatabaseConnectionCiti_User.Text, this.DatabaseConnectionCiti_Password.Text))
                {
                    // Messages come from Translation.Msg by dialog and key, and the German text is
                    // the fallback when no translation exists.
                    MessageBox.Show(this, Translation.Msg("TORLATIX.App.WinCan.VX.SettingsDialog", "msgConnectionWasOk", "Datenbank Verbindung wurde sucessfull im Netzwerk gefunden.", new object[0]), Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show(this, Translation.Msg("TORLATIX.App.WinCan.VX.SettingsDialog", "msgConnectionWasBreak", "Datenbank Verbindung konnt nicht hergestellt werden.", new object[0]), Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            else
            {
                MessageBox.Show(this, Translation.Msg("TORLATIX.App.WinCan.VX.SettingsDialog", "msgConnectionNoDataGiven", "Datenbank Verbindung benötigt mindestens den Serverhostnamen.", new object[0]), Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TestConnectionToCityWorksDatabase()
        {
            // Both server and database must be filled. If either is empty, the test is not run and
            // the dependent groups are disabled.
            if (!(string.IsNullOrEmpty(this.setDatabaseConnectionCityWorks_Server.Text) || string.IsNullOrEmpty(this.setDatabaseConnectionCityWorks_Database.Text)))
            {
                CheckStateType type = this.GetCityWorksConnection().TryConnect(false, 5, true, 5);
                // Only CheckStateType.Ready counts as success. Any other state is handled as a
                // failed connection.
                if (type == CheckStateType.Ready)
                {
                    MessageBox.Show(this, Translation.Msg("TORLATIX.App.WinCan.VX.SettingsDialog", "msgConnectionWasOk", "Datenbank Verbindung wurde sucessfull im Netzwerk gefunden.", new object[0]), Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Both lists are filled only after a successful test, and each fill opens its
                    // own new connection.
                    this.FillOperatorComboBox();
                    this.FillTempateComboBox();
                    this.groupDatabaseConnectionCityWorks_ExportSettings.Enabled = true;
                    this.groupDatabaseConnectionCityWorks_GeoDatabase.Enabled = true;
                }
                else
                {
                    MessageBox.Show(this, Translation.Msg("TORLATIX.App.WinCan.VX.SettingsDialog", "msgConnectionWasBreak", "Datenbank Verbindung konnt nicht hergestellt werden.", new object[0]), Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // A failed test disables the export and geodatabase groups again, even if an
                    // earlier test had enabled them.
                    this.groupDatabaseConnectionCityWorks_ExportSettings.Enabled = false;
                    this.groupDatabaseConnectionCityWorks_GeoDatabase.Enabled = false;
                }
            }
            else
            {
                MessageBox.Show(this, Translation.Msg("TORLATIX.App.WinCan.VX.SettingsDialog", "msgConnectionNoDataGiven", "Datenbank Verbindung benötigt mindestens den Serverhostnamen.", new object[0]), Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.groupDatabaseConnectionCityWorks_ExportSettings.Enabled = false;
                this.groupDatabaseConnectionCityWorks_GeoDatabase.Enabled = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tabMain_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
        }
    }
}
