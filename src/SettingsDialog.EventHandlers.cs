/*
 * Connects the settings dialog's controls to their handlers and fills its lists the first time the
 * form is shown. InitializeEventHandlers attaches every handler. Form_Shown then fills the device,
 * voice and thematic-map lists before LoadSettings runs, and opens the first group. The group
 * buttons on the right act as a tab selector: each one's name is the key of a tab in tabMain.
 * m_VCR is shared by the device list, the licence check that enables device configuration, and
 * FormClosing, which closes it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Tech.Multimedia;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolTip;
using static TORLATIX.WinCan.Common;
using System.Speech.Synthesis;
using static TORLATIX.WinCan.Common.Application;
using TORLATIX.Tech.Multimedia.EDL;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.WinCan.DataExchange.DbToXml.GeoDb;
using TORLATIX.Core.Runtime;
using TORLATIX.WinCan.DataExchange.DbToXml;
using static TORLATIX.WinCan.DataExchange.DbToXml.CityWorksBaseInformationLoader;
using TORLATIX.WinCan.Database;
using TORLATIX.Tech;
using TORLATIX.WinCan.WinFormsControls.DataControlFactories;
using Environment = TORLATIX.WinCan.Common.Application.Environment;
using Application = System.Windows.Forms.Application;

namespace TORLATIX.App.WinCan.VX
{
    public partial class SettingsDialog : BaseDialog
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetToolTip(Control control, string controlLabel, string toolTipText)
        {
            // The caption is built from the control's grandparent, so the control must sit two
            // containers deep, for example a box inside a group; the grandparent's text followed
            // by " - " and the label becomes the tooltip title.
            var title = control.Parent.Parent.Text + " - " + controlLabel;
            var toolTip = new UltraToolTipInfo(toolTipText, ToolTipImage.Default, title, DefaultableBoolean.True);

            m_ToolTip.SetUltraToolTip(control, toolTip);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeEventHandlers()
        {
            //
            // Buttons auf der rechten Seite
            //
            foreach (Control ctl in panelContainerGroupButtons.Controls)
            {
                // Matching is done on the upper-cased name, so "cmdGroup1" and "CMDGROUP1" both
                // count. Every matching button gets the same click handler and is remembered in
                // m_MainGroupButtons, which MainGroup_Click uses to reset all highlights.
                if (ctl.Name.ToUpper().StartsWith("CMDGROUP"))
                {
                    ctl.Click += new EventHandler(MainGroup_Click);
                    m_MainGroupButtons.Add((Infragistics.Win.Misc.UltraButton)ctl);
                }
            }

            this.Shown += new EventHandler(Form_Shown);
            this.FormClosing += new FormClosingEventHandler(Form_FormClosing);

            #region Datenerfassung -> Sprachausgabering

            setSpeech_UseVoice.Click += new EventHandler(lstVoices_Speech_Click);

            #endregion

            #region Daten-Erfassung -> Live Video Stream

            setLiveVideo_UseDevice.SelectedIndexChanged += new EventHandler(setLiveVideo_UseDevice_SelectedIndexChanged);
            
            #endregion

            #region Datenerfassung -> Tastenzuordnung

            // All key-mapping fields share one handler, which turns a key press into display text
            // such as "Control + [S]" instead of typing characters.
            setKeyboardEntryMapping_Cancel.KeyDown += new KeyEventHandler(Keyboardmapping_KeyDown);
            setKeyboardEntryMapping_DeleteRecord.KeyDown += new KeyEventHandler(Keyboardmapping_KeyDown);
            setKeyboardEntryMapping_EditData.KeyDown += new KeyEventHandler(Keyboardmapping_KeyDown);
            setKeyboardEntryMapping_NewRecord.KeyDown += new KeyEventHandler(Keyboardmapping_KeyDown);
            setKeyboardEntryMapping_PauseRec.KeyDown += new KeyEventHandler(Keyboardmapping_KeyDown);
            setKeyboardEntryMapping_SaveData.KeyDown += new KeyEventHandler(Keyboardmapping_KeyDown);
            setKeyboardEntryMapping_StartRec.KeyDown += new KeyEventHandler(Keyboardmapping_KeyDown);
            setKeyboardEntryMapping_StopRec.KeyDown += new KeyEventHandler(Keyboardmapping_KeyDown);
            setKeyboardEntryMapping_Photo.KeyDown += new KeyEventHandler(Keyboardmapping_KeyDown);
            setKeyboardEntryMapping_QuickAddObs.KeyDown += new KeyEventHandler(Keyboardmapping_KeyDown);
            setKeyboardEntryMapping_QuickEditObs.KeyDown += new KeyEventHandler(Keyboardmapping_KeyDown);

            #endregion

            // The folder browser opens on Enter, so it appears as soon as the field gets focus,
            // whether by mouse or by keyboard.
            setPresets_ProjectsRoot.Enter += new EventHandler(FolderSelectionDialog);

            #region Datenverbindungen -> CityWorks

            setDatabaseConnectionsCityWorks_Integrated.CheckedChanged += new EventHandler(setDatabaseConnectionsCityWorks_Integrated_CheckedChanged);
            cmdDatabaseConnectionsCityWorks_Test.Click += new EventHandler(cmdDatabaseConnectionsCityWorks_Test_Click);
            cmdDatabaseConnectionsCityWorks_GeoDatabase.Click += new EventHandler(cmdDatabaseConnectionsCityWorks_GeoDatabase_Click);
            cmdDatabaseConnectionsCityWorks_FeatureClass.Click += new EventHandler(cmdDatabaseConnectionsCityWorks_FeatureClass_Click);
            #endregion

            #region Datenverbindungen -> Citi
            cmdDatabaseConnectionsCiti_Test.Click += new EventHandler(cmdDatabaseConnectionsCiti_Test_Click);
            cmdDatabaseConnectionsCiti_DataPath.Click += new EventHandler(cmdDatabaseConnectionsCiti_DataPath_Click);            
            #endregion 

            #region Datenverbindungen -> CityWorks
            // Changing the export template may overwrite the feature class field with the
            // template's entity type; see ChangeFeatureClass.
            setDatabaseConnectionCityWorks_ExportTemplate.ValueChanged += new EventHandler(setDatabaseConnectionCityWorks_ExportTemplate_ValueChanged);
            #endregion
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FolderSelectionDialog(object sender, EventArgs e)
        {
            var fSelector = new FolderBrowserDialog();

            // The field's current text seeds the browser's start folder, and the text is replaced
            // only when the user confirms with OK.
            var oldPath = ((Control)sender).Text;

            fSelector.SelectedPath = oldPath;

            if (fSelector.ShowDialog() == DialogResult.OK)
            {
                ((Control)sender).Text = fSelector.SelectedPath;
            }
        }      

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cmdDatabaseConnectionsCiti_DataPath_Click(object sender, EventArgs e)
        {
            // FoldeBrowserDialog returns the old path when the dialog is cancelled, so a cancel
            // writes back the unchanged text.
            setDatabaseConnectionCiti_Dat.Text = FoldeBrowserDialog(setDatabaseConnectionCiti_Dat.Text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void setDatabaseConnectionCityWorks_ExportTemplate_ValueChanged(object sender, EventArgs e)
        {
            ChangeFeatureClass();

            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChangeFeatureClass()
        {
            // Nothing happens until a template is chosen and a geodatabase path is entered; both
            // are needed to look up the entity type.
            if (setDatabaseConnectionCityWorks_ExportTemplate.Value == null ||
                string.IsNullOrWhiteSpace(setDatabaseConnectionCityWorks_GeoDatabase.Text))
                return;

            var geoDbFactory = new GeodatabaseLoaderFactory(null);            

            // Only a geodatabase configuration recognised as SimpleConfig drives the feature class
            // from the template; any other config type leaves the field as the user set it.
            if (geoDbFactory.GetConfigType(setDatabaseConnectionCityWorks_GeoDatabase.Text) != GeodatabaseLoaderFactory.ConfigFileType.SimpleConfig)
                return;

            var templateName = setDatabaseConnectionCityWorks_ExportTemplate.Value;

            if (templateName == null)
                return;

            // The template list is read back from the editor's DataSource. If that source is not a
            // List<TemplateInfo>, the null-conditional yields null and the field stays unchanged.
            var templateInfoList = setDatabaseConnectionCityWorks_ExportTemplate.DataSource as List<TemplateInfo>;            
            var templateInfo = templateInfoList?.FirstOrDefault(i => i.Name == templateName);

            // When no template name matches, the feature class text is kept as it was.
            if (templateInfo != null)
            {
                setDatabaseConnectionCityWorks_FeatureClass.Text = templateInfo.EntityType;
            }            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string FoldeBrowserDialog(string oldPath)
        {
            // Starting from the old path means a cancelled dialog returns the input unchanged.
            var tempPath = oldPath;

            FolderBrowserDialog fSelector = new FolderBrowserDialog();

            fSelector.SelectedPath = oldPath;

            if (fSelector.ShowDialog() == DialogResult.OK)
            {
                tempPath = fSelector.SelectedPath;
            }

            return tempPath;
        }      

#region Tastenfolgeauswahl

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Keyboardmapping_KeyDown(object sender, KeyEventArgs e)
        {

            var strModifire = "";
            var strKey = "";

            // A press of Ctrl, Shift or Alt alone is ignored, so the field waits until the actual
            // key of the combination is pressed, with the modifiers then read from e.Modifiers.
            if (e.KeyCode.Equals(Keys.ControlKey) ||
                e.KeyCode.Equals(Keys.ShiftKey) ||
                e.KeyCode.Equals(Keys.Alt) ||
                e.KeyCode.Equals(Keys.Menu)
                )
            {
                //
                // Nichts unternehmen, da wir nur ControlKey-Combination-eingabe berücksichtigen wollen ;-)
                //
                return;
            }
            else
            {
                // Backspace clears the mapping instead of being recorded, which gives the user a
                // way to remove an assignment.
                if (e.KeyCode.Equals(Keys.Back))
                {
                    //
                    // Zurueckstell-Taste faegt nichts ein, stattdessen wird eingabefeld geleert
                    //
                    ((Control) sender).Text = "";
                    // Suppressing the key press stops the text box from applying its own backspace
                    // editing to the text that was just cleared.
                    e.SuppressKeyPress = true;
                    e.Handled = true;

                }
                else
                {
                    //
                    // Taste unterdrücken, die für den Wechsl des Fokus auf die Steuerelemente genutzt wird
                    //
                    if (e.KeyCode.Equals(Keys.Tab) || e.KeyCode.Equals(Keys.F10))
                    {
                        //
                        // Nicht behandeln, dient dem Wechsel des Fokus
                        //
                        return;
                    }


                    //
                    // CTRL, ALT, SHIFT Taste
                    //
                    if (e.Modifiers != Keys.None)
                    {
                        //
                        // CTRL-Taste berücksichtigen
                        //
                        strModifire = e.Modifiers.ToString().Replace(", ", " + ") + " + ";
                    }

                    //
                    // Weitere Tastan
                    //            
                    strKey = String.Format("[{0}]", e.KeyCode);
                    ((Control) sender).Text = strModifire + strKey;

                    //
                    // Weitere Eingaben verhindern
                    //
                    e.SuppressKeyPress = true;
                    // Suppressing the key press keeps the box from also inserting the typed
                    // character, so the text stays exactly the formatted combination. Example:
                    // Ctrl+S gives Modifiers = Control and KeyCode = S, so the text becomes
                    // "Control + [S]"; F5 alone gives "[F5]".
                    e.Handled = true;
                }

            }

        }

#endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void setLiveVideo_UseDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no device selected there is nothing to configure, so the button is disabled and
            // the licence check is skipped.
            if (setLiveVideo_UseDevice.SelectedIndex < 0)
            {
                cmdLiveVideo_ConfigDevice.Enabled = false;

                return;
            }

            bool enable = false;

            // The device name must be set first, because RequiredLicense below is read from the
            // selected device.
            m_VCR.DeviceName = setLiveVideo_UseDevice.Text;

            //
            // Wenn der Wert leer ist, wird nie etwas varwendet, was das lizensniveau erfordert
            //

            switch (m_VCR.RequiredLicense)
            {
                // For a LiveVideo device, either the LiveVideo or the LiveAudio module is enough
                // to enable configuration.
                case clsTech.enmLicenses.LiveVideo:
                    //
                    // Es genügt die Live-Video Lizens
                    //
                    if (Environment.CurrentKey.CheckModule(TORLATIX.Net.Net.Modules.LiveVideo).Value == TORLATIX.Net.Net.LicResult.ModuleAvailable)
                    {
                        enable = true;
                    }
                    else if (Environment.CurrentKey.CheckModule(TORLATIX.Net.Net.Modules.LiveAudio).Value == TORLATIX.Net.Net.LicResult.ModuleAvailable)
                    {
                        enable = true;
                    }

                    break;
                // A device that only needs audio requires just the LiveAudio module.
                case clsTech.enmLicenses.OnlyLiveAudio:
                    //
                    // Es genuegt die LiveAudio Lizens
                    //
                    if (Environment.CurrentKey.CheckModule(TORLATIX.Net.Net.Modules.LiveAudio).Value == TORLATIX.Net.Net.LicResult.ModuleAvailable)
                    {
                        enable = true;
                    }

                    break;
                // This case checks the LiveVideoExtended module, not LiveVideo, together with
                // LiveAudio, and both must be available.
                case clsTech.enmLicenses.LiveVideoAndLiveAudio:
                    //
                    // Es muessen beide Lizenzen vorhanden sein
                    //
                    if (Environment.CurrentKey.CheckModule(TORLATIX.Net.Net.Modules.LiveVideoExtended).Value == TORLATIX.Net.Net.LicResult.ModuleAvailable &&
                        Environment.CurrentKey.CheckModule(TORLATIX.Net.Net.Modules.LiveAudio).Value == TORLATIX.Net.Net.LicResult.ModuleAvailable)
                    {
                        enable = true;
                    }

                    // A RequiredLicense value not handled by this switch leaves enable false, so
                    // the configure button ends up disabled.
                    break;
            }

            //
            // Enabled
            //
            if (enable)
            {
                cmdLiveVideo_ConfigDevice.Enabled = true;
            }
            else
            {
                cmdLiveVideo_ConfigDevice.Enabled = false;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void Form_Shown(object sender, EventArgs e)
        {
            // The form is disabled while the lists load, so the user cannot work with half-filled
            // controls.
            this.Enabled = false;

            // DoEvents lets the newly shown dialog paint before the slower filling steps below run
            // on the UI thread.
            Application.DoEvents();

            FillUp_LiveVideoDevices();
            FillUp_SpeechVoices();
            FillUp_ThematicMapsMapping();
            FillUp_Presets();
            FillUp_OSDOverlaySettings();
            FillUp_NamingConvention();

            // LoadSettings runs after all FillUp calls, so the combo boxes, grids and value lists
            // already hold their entries when the stored settings are applied.
            LoadSettings();

            FormatAssetManagement();

            this.Enabled = true;
            // The main form's cursor is reset here as well as the dialog's own.
            Super.TheMainForm.Cursor = Cursors.Default;

            this.Cursor = Cursors.Default;

            // Clicking the first group through code highlights it, selects its tab and sets focus,
            // exactly as a user click would.
            cmdGroup1.PerformClick();
            //
            // ButtonGroup Kataster koennen aus oder eingeblendet werden 
            //

            if (!TORLATIX.App.WinCan.VX.Properties.Settings.Default.DisabledModules.Contains(CD_ModuleID.CD_AssetManagmenet))
            {
                // The asset management group is shown only when CD_AssetManagmenet is not in the
                // disabled-modules setting.
                cmdGroup10.Visible = true;
            }
            else
            {
                cmdGroup10.Visible = false;
            }

            if (!TORLATIX.App.WinCan.VX.Properties.Settings.Default.DisabledModules.Contains(CD_ModuleID.CD_ReinspectionManagmenet))
            {
                // The reinspection group follows the same rule, using CD_ReinspectionManagmenet.
                cmdGroup11.Visible = true;
            }
            else
            {
                cmdGroup11.Visible = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The video object is closed and released here. FillUp_LiveVideoDevices creates a new
            // one only if the device list is still empty.
            if (m_VCR != null)
            {
                m_VCR.Close();
                m_VCR = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MainGroup_Click(object sender, EventArgs e)
        {
            //
            // Medaillon auf der rechten Seiten färben
            //
            Infragistics.Win.Misc.UltraButton ultraButtonGroup = (Infragistics.Win.Misc.UltraButton)sender;

            // Every group button is first made transparent and then only the clicked one gets its
            // alpha level, so exactly one button looks selected.
            foreach (Infragistics.Win.Misc.UltraButton button in m_MainGroupButtons)
            {
                button.Appearance.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            }
            ultraButtonGroup.Appearance.ThemedElementAlpha = Infragistics.Win.Alpha.UseAlphaLevel;

            // The tab key must equal the button name, for example "cmdGroup1". A button without a
            // matching tab fails here.
            tabMain.SelectedTab = tabMain.Tabs[ultraButtonGroup.Name];

            //
            // Versuch Fokus dahin zu setzen, wo im Tab etwas fokusierbares ist
            //

            if (tabMain.SelectedTab.TabControl.Controls.Count > 0)
            {
                // Focus goes to the first control of the selected tab's page that can take focus,
                // in the order of the Controls collection.
                foreach (Control ctlTab in tabMain.SelectedTab.TabControl.Controls)
                {
                    if (ctlTab.CanFocus == true)
                    {
                        ctlTab.Focus();
                        break;
                    }

                }
            }

            //
            // IS-Buttons für bestimmte Tabs setzen
            //
            if (ultraButtonGroup.Name.Equals("cmdGroup98"))
            {
                //
                // ESC-Button ist wir gewünscht auf null, damit ESC nicht beendet, sondern zB. nur eine Tabelleneingabe abbricht
                // 
                this.CancelButton = null;
            }
            else
            {
                // Every other group restores the bottom panel's cancel button, so Esc closes the
                // dialog again after leaving cmdGroup98.
                this.CancelButton = this.bottomPanel.CancelButton;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillUp_LiveVideoDevices()
        {

            // The list is built only once. A second Shown event leaves existing entries and the
            // current selection alone.
            if (setLiveVideo_UseDevice.Items.Count == 0)
            {

                if (m_VCR == null)
                {
                    // m_VCR must exist before items are added, because selecting index 0 below
                    // raises SelectedIndexChanged, which sets m_VCR.DeviceName.
                    m_VCR = new clsVCR();
                }

                // This flag is set before DeviceNames is read, so the list also includes devices
                // outside the application's own set.
                m_VCR.EnableNonWinCanDevices = true;

                foreach (var deviceName in m_VCR.DeviceNames)
                {
                    setLiveVideo_UseDevice.Items.Add(deviceName);
                }

                if (setLiveVideo_UseDevice.Items.Count > 0)
                {
                    // Selecting the first device runs the licence check at once, so the configure
                    // button reflects that device.
                    setLiveVideo_UseDevice.SelectedIndex = 0;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillUp_SpeechVoices()
        {
            // As with the device list, voices are listed only while the combo box is still empty.
            if (setSpeech_UseVoice.Items.Count == 0)
            {
                var synth = new SpeechSynthesizer();
                var installedVoices = synth.GetInstalledVoices();

                // Only the VoiceInfo of each installed voice is kept. Its Name is what the combo
                // box shows and what a setting would store.
                var voices = installedVoices.Select(voice => voice.VoiceInfo).ToList();

                foreach (var item in voices)
                {
                    setSpeech_UseVoice.Items.Add(item.Name);
                }
            }
        }

        #region Thematische Karten

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillUp_ThematicMapsMapping()
        {
            //
            // Daten sollen nicht jedes Mal komplett gelesen werden.
            //
            if (m_TableThematicMapsMapping == null)
            {
                // The table is created once and kept in m_TableThematicMapsMapping. Its columns
                // are Title (shown, read-only), Path (chosen colour scheme) and File (hidden
                // source file).
                m_TableThematicMapsMapping = new DataTable();

                m_TableThematicMapsMapping.Columns.Add("Title", typeof(System.String));
                m_TableThematicMapsMapping.Columns.Add("Path", typeof(System.String));
                m_TableThematicMapsMapping.Columns.Add("File", typeof(System.String));

                var mapsPath = new DirectoryInfo(Path.Combine(Environment.DataRoot, "Classification", "ThematicMaps"));

                // Each .ini file in DataRoot\Classification\ThematicMaps is parsed as XML. A file
                // that is not well-formed XML makes XElement.Load throw, and the exception leaves
                // this method.
                var files = mapsPath.GetFiles("*.ini");

                // DTD processing is prohibited and no resolver is set, so the reader fetches no
                // external entities or schemas while loading these files.
                var readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null, IgnoreWhitespace = true };

                foreach (var file in files)
                {
                    XElement xmlDoc;

                    using (var reader = XmlReader.Create(file.FullName, readerSettings))
                    {
                        xmlDoc = XElement.Load(reader);
                    }

                    // Only the first ThematicMapping child of the root is used. Files without one
                    // are skipped and get no row.
                    var dataElement = xmlDoc.Elements("ThematicMapping").FirstOrDefault();

                    if (dataElement == null)
                        continue;

                    var dr = m_TableThematicMapsMapping.NewRow();

                    // Title is optional; without it the row's Title stays DBNull.
                    if (dataElement.Element("Title") != null)
                    {
                        dr["Title"] = dataElement.Element("Title").Value;
                    }

                    dr["File"] = file.FullName;


                    if (dataElement.Element("OutputPath") != null && dataElement.Element("OutputPath").Value.Trim() != "")
                    {
                        // OutputPath is resolved against the .ini file's own folder. Example:
                        // ThematicMaps\a.ini with OutputPath "colors.txt" gives
                        // ThematicMaps\colors.txt. A rooted OutputPath is returned unchanged by
                        // Path.Combine.
                        dr["Path"] = Path.Combine(file.DirectoryName, dataElement.Element("OutputPath").Value);
                    }
                    m_TableThematicMapsMapping.Rows.Add(dr);

                    xmlDoc = null;
                }

                gridThematicMapsMapping.DataSource = m_TableThematicMapsMapping;

                gridThematicMapsMapping.DisplayLayout.Bands[0].Columns["Title"].Header.Caption = Translation.Txt("TORLATIX.App.WinCan.VX.SettingsDialog", "S_ThMaps_Title", "Name");
                gridThematicMapsMapping.DisplayLayout.Bands[0].Columns["Path"].Header.Caption = Translation.Txt("TORLATIX.App.WinCan.VX.SettingsDialog", "S_ThMaps_Path", "Pfad");

                gridThematicMapsMapping.DisplayLayout.Bands[0].Columns["Title"].CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
                gridThematicMapsMapping.DisplayLayout.Bands[0].Columns["File"].Hidden = true;

                // The value list is the drop-down for the Path column: each entry stores a .txt
                // file's full path and shows its title.
                var VLcolorOnDifference = gridThematicMapsMapping.DisplayLayout.ValueLists.Add("ValueListThemaColor");

                // The empty first entry lets a row have no colour file selected.
                VLcolorOnDifference.ValueListItems.Add(string.Empty, string.Empty);

                files = mapsPath.GetFiles("*.txt");

                foreach (var file in files)
                {

                    var title = "";
                    var info = "";


                    using (var sr = new System.IO.StreamReader(file.FullName))
                    {
                        // The first line of each .txt file is taken as its display title. A file
                        // with no lines gives a null title.
                        title = sr.ReadLine();
                        info = sr.ReadLine();
                    }

                    VLcolorOnDifference.ValueListItems.Add(file.FullName, title);

                }

                // With DropDownValidate, a Path cell accepts only values from the list, so a
                // stored path must equal a .txt file's full path to be kept.
                gridThematicMapsMapping.DisplayLayout.Bands[0].Columns["Path"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownValidate;
                gridThematicMapsMapping.DisplayLayout.Bands[0].Columns["Path"].ValueList = VLcolorOnDifference;

                // Columns are sized to their content once, after the data source and captions are
                // set.
                gridThematicMapsMapping.DisplayLayout.Bands[0].PerformAutoResizeColumns(false, Infragistics.Win.UltraWinGrid.PerformAutoSizeType.None);

                foreach (var column in gridThematicMapsMapping.DisplayLayout.Bands[0].Columns)
                {
                    // Row filtering is switched off on every column, including the hidden File
                    // column.
                    column.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
                }
            }
        }

        #endregion

    }
}
