/*
 * Drives the settings dialog the way a user would, through its private controls and handlers, and
 * checks what each page shows and stores. Each test gets a dialog from ShowSettings. It looks up
 * controls by field name with Field, fires handlers by name with Call, and then checks either the
 * controls or UISettings.Current. Several tests open the dialog twice, so that a value written by
 * OK is read back by a fresh dialog and not by the one that wrote it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.WinCan.VX;
using TORLATIX.WinCan;
using Xunit;
using static Tests.Settings.SettingsSession;
using WApp = TORLATIX.WinCan.Common.Application;

namespace Tests.Settings
{
    /// <summary>The settings dialog (MainForm "SettingsDialog" tool): its pages as the user works them.</summary>
    public class SettingsTests
    {
        /// <summary>
        /// Fires the OK click handler with no sender and empty arguments, then calls Pump, so the
        /// test reads the stored settings only after the click has been processed.
        /// </summary>
        private static void Ok(SettingsDialog dialog)
        {
            Call(dialog, "bottomPanel_ButtonOK_Click", null, EventArgs.Empty);
            Pump();
        }

        [Fact]
        public void GeneralOptionSavedByOkIsInUseAndShownAgain()
        {
            SettingsDialog dialog = ShowSettings();
            // Ticking the box and pressing OK must reach UISettings.Current, the settings in use,
            // and not just the checkbox.
            Field<CheckBox>(dialog, "setGeneralSettings_OpenLastProject").Checked = true;
            Ok(dialog);
            Assert.True(UISettings.Current.GeneralSettings_OpenLastProject);

            // A second dialog must show the stored value. Clearing it and pressing OK must then
            // store false, so the option ends switched off.
            dialog = ShowSettings();
            try
            {
                CheckBox box = Field<CheckBox>(dialog, "setGeneralSettings_OpenLastProject");
                Assert.True(box.Checked);
                box.Checked = false;
                Ok(dialog);
                Assert.False(UISettings.Current.GeneralSettings_OpenLastProject);
            }
            finally { dialog.Dispose(); }
        }

        [Fact]
        public void KeyPressedInMappingFieldIsWrittenAsCombination()
        {
            using (SettingsDialog dialog = ShowSettings())
            {
                // Keys.Control | Keys.F5, sent to the KeyDown handler with the field as sender,
                // must be written as the combination text. SuppressKeyPress must be set so the key
                // is not also typed into the box.
                TextBox photo = Field<TextBox>(dialog, "setKeyboardEntryMapping_Photo");
                KeyEventArgs press = new KeyEventArgs(Keys.Control | Keys.F5);
                Call(dialog, "Keyboardmapping_KeyDown", photo, press);
                Assert.Equal("Control + [F5]", photo.Text);
                Assert.True(press.SuppressKeyPress);
                // Backspace clears the mapping to an empty text instead of being recorded as a
                // key.
                Call(dialog, "Keyboardmapping_KeyDown", photo, new KeyEventArgs(Keys.Back));
                Assert.Equal("", photo.Text);
            }
        }

        [Fact]
        public void SpeechPageListsTheInstalledVoices()
        {
            using (SettingsDialog dialog = ShowSettings())
            {
                // The list is checked right after the dialog opens, so it is filled while the
                // dialog is shown; the test needs at least one installed voice.
                ListBox voices = Field<ListBox>(dialog, "setSpeech_UseVoice");
                Assert.NotEmpty(voices.Items);
            }
        }

        [Fact]
        public void PresetsOfferTheSystemTemplates()
        {
            using (SettingsDialog dialog = ShowSettings())
            {
                ComboBox templates = Field<ComboBox>(dialog, "setPresets_Template");
                // Texts are taken through GetItemText, so the check sees what the combo displays
                // whatever type the items are.
                string[] texts = templates.Items.Cast<object>().Select(i => templates.GetItemText(i)).ToArray();
                // The combo holds one entry per system template plus one more, so three templates
                // must give four entries.
                Assert.Equal(WApp.Environment.SystemDatabase.SYSTPLS("", "", 0, 0).Length + 1, texts.Length);
                Assert.Contains(WApp.Environment.SystemDatabase.SYSTPLS("", "", 0, 0)[0].TPL_Description, texts);
                // A new system database offers countries and languages besides "select".
                Assert.True(Field<ComboBox>(dialog, "setPresets_Country").Items.Count > 1);
                Assert.True(Field<ComboBox>(dialog, "setPresets_Language").Items.Count > 1);
            }
        }

        /// <summary>
        /// Returns the DataTable bound to the named grid; the cast throws if the grid is bound to
        /// anything else.
        /// </summary>
        private static System.Data.DataTable Grid(SettingsDialog dialog, string name)
        {
            return (System.Data.DataTable)Field<global::Infragistics.Win.UltraWinGrid.UltraGrid>(dialog, name).DataSource;
        }

        [Fact]
        public void NewOverlayLayoutIsListedSavedAndReadAgain()
        {
            using (SettingsDialog dialog = ShowSettings())
            {
                // A random six-character suffix keeps the layout name apart from layouts that
                // already exist.
                string name = "Layout " + Guid.NewGuid().ToString("N").Substring(0, 6);
                // Answer supplies the name and OK to the input box that the New button raises, so
                // the test does not block on a modal prompt.
                Answer<TORLATIX.Core.UI.BaseInputBox>(box => { box.Input = name; box.DialogResult = DialogResult.OK; });
                Call(dialog, "cmdOSDOverlaySettingsNew_Click", null, EventArgs.Empty);
                ListBox list = Field<ListBox>(dialog, "lstOSDOverlaySettingFiles");
                Assert.Equal(name, list.GetItemText(list.SelectedItem));
                // The new layout must already exist as <name>.xml in the WinCAN.OSDOverlaySettings
                // folder under ConfigPath, before any save.
                string file = Path.Combine(WApp.Environment.ConfigPath, "WinCAN.OSDOverlaySettings", name + ".xml");
                Assert.True(File.Exists(file));
                // a caption typed into the first overlay line and a progress bar colour, saved and read back by the page
                var lines = Grid(dialog, "grdOSDOverlayObjectdataSEC");
                lines.Rows[0]["CAPTION"] = "Pipe";
                var bars = Grid(dialog, "grdOSDOverlayProjectbarLAT");
                bars.Rows[1]["COLOR2"] = "Red";
                // After Save, FillUp reloads the page. The grids are fetched again because the old
                // table references would still hold the edited values and prove nothing.
                Call(dialog, "cmdOSDOverlaySettingsSave_Click", null, EventArgs.Empty);
                Call(dialog, "FillUp_OSDOverlaySettings");
                lines = Grid(dialog, "grdOSDOverlayObjectdataSEC");
                bars = Grid(dialog, "grdOSDOverlayProjectbarLAT");
                Assert.Equal("Pipe", lines.Rows[0]["CAPTION"]);
                Assert.Equal("Red", bars.Rows[1]["COLOR2"]);
                File.Delete(file);
            }
        }

        [Fact]
        public void ThematicMapColourSchemeIsKeptByOk()
        {
            // Both maps and the scheme share one random id, so they cannot collide with maps
            // already in the folder.
            string folder = Path.Combine(WApp.Environment.DataRoot, "Classification", "ThematicMaps");
            string id = Guid.NewGuid().ToString("N"), file = Path.Combine(folder, "Test" + id + ".ini"), other = Path.Combine(folder, "Other" + id + ".ini");
            string scheme = Path.Combine(folder, "Scheme" + id + ".txt");
            Open();
            // The .ini holds XML. Title fills the row's Title, and a relative OutputPath is shown
            // joined to the folder, so "out" becomes folder\out.
            File.WriteAllText(file, "<Root><ThematicMapping><Title>Damage classes</Title><OutputPath>out</OutputPath></ThematicMapping></Root>");
            // This map has no OutputPath, which is why the last check expects DBNull for it.
            File.WriteAllText(other, "<Root><ThematicMapping><Title>Materials</Title></ThematicMapping></Root>");
            File.WriteAllText(scheme, "Red to green\ninfo\n");
            try
            {
                using (SettingsDialog dialog = ShowSettings())
                {
                    var table = Field<System.Data.DataTable>(dialog, "m_TableThematicMapsMapping");
                    // Rows are keyed by full path; Single also checks that the map is listed
                    // exactly once.
                    System.Data.DataRow row = table.Rows.Cast<System.Data.DataRow>().Single(r => (string)r["File"] == file);
                    Assert.Equal("Damage classes", row["Title"]);
                    Assert.Equal(Path.Combine(folder, "out"), row["Path"]);
                    // the colour scheme picked for the map, kept in its .ini by OK (the map without one stays without)
                    row["Path"] = scheme;
                    Ok(dialog);
                }
                using (SettingsDialog dialog = ShowSettings())
                {
                    var rows = Field<System.Data.DataTable>(dialog, "m_TableThematicMapsMapping").Rows.Cast<System.Data.DataRow>();
                    Assert.Equal(scheme, rows.Single(r => (string)r["File"] == file)["Path"]);
                    // The map without a scheme must still read DBNull, showing that OK did not
                    // give it one.
                    Assert.Equal(DBNull.Value, rows.Single(r => (string)r["File"] == other)["Path"]);
                }
            }
            finally { File.Delete(file); File.Delete(other); File.Delete(scheme); }
        }
    }
}
