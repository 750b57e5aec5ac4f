/*
 * Holds the user's interface preferences read from the program configuration, and turns pressed
 * key combinations into registered actions. Initialize fills a new instance and only then
 * publishes it as Current, so Current never points at a half-read object. ReadFromConfiguration
 * passes each property's current value as the fallback, which is why the property initializers act
 * as the defaults. It also rebuilds a case-insensitive table from combination text to action.
 * CheckKeyboardEntryMapping formats the pressed keys with KeyText, the same text the table holds,
 * and looks them up.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.Core.Core;

namespace TORLATIX.WinCan
{
    /// <summary>
    /// The user's interface settings as the settings dialog stores them (SETTING section of the
    /// program configuration, one key per control: the control name without its "set" prefix).
    /// </summary>
    public class UISettings
    {
        /// <summary>Actions that can be put on a key combination; KEY_* are the video names of the same actions.</summary>
        public enum RegisteredKeyActions
        {
            /// <summary>
            /// None is the result for a combination with no mapping and for a null event.
            /// </summary>
            None = 0,
            New,
            Edit,
            Delete,
            Save,
            Cancel,
            NewObs,
            EditObs,
            Photo,
            Record,
            Pause,
            Stop,
            /// <summary>
            /// These aliases share the numeric values of Photo, Record, Pause and Stop, so
            /// KEY_RecordVideo == Record is true. Enum.ToString on such a value may return either
            /// name.
            /// </summary>
            KEY_PhotoFromVideo = Photo,
            KEY_RecordVideo = Record,
            KEY_PauseVideo = Pause,
            KEY_StopVideo = Stop
        }

        /// <summary>
        /// The order matters when two settings hold the same combination text:
        /// ReadFromConfiguration keeps the first one. If both KeyboardEntryMapping_NewRecord and
        /// KeyboardEntryMapping_EditData store "[F2]", F2 maps to New.
        /// </summary>
        private static readonly KeyValuePair<string, RegisteredKeyActions>[] s_keyMappings =
        {
            new KeyValuePair<string, RegisteredKeyActions>("KeyboardEntryMapping_NewRecord", RegisteredKeyActions.New),
            new KeyValuePair<string, RegisteredKeyActions>("KeyboardEntryMapping_EditData", RegisteredKeyActions.Edit),
            new KeyValuePair<string, RegisteredKeyActions>("KeyboardEntryMapping_DeleteRecord", RegisteredKeyActions.Delete),
            new KeyValuePair<string, RegisteredKeyActions>("KeyboardEntryMapping_SaveData", RegisteredKeyActions.Save),
            new KeyValuePair<string, RegisteredKeyActions>("KeyboardEntryMapping_Cancel", RegisteredKeyActions.Cancel),
            new KeyValuePair<string, RegisteredKeyActions>("KeyboardEntryMapping_QuickAddObs", RegisteredKeyActions.NewObs),
            new KeyValuePair<string, RegisteredKeyActions>("KeyboardEntryMapping_QuickEditObs", RegisteredKeyActions.EditObs),
            new KeyValuePair<string, RegisteredKeyActions>("KeyboardEntryMapping_Photo", RegisteredKeyActions.Photo),
            new KeyValuePair<string, RegisteredKeyActions>("KeyboardEntryMapping_StartRec", RegisteredKeyActions.Record),
            new KeyValuePair<string, RegisteredKeyActions>("KeyboardEntryMapping_PauseRec", RegisteredKeyActions.Pause),
            new KeyValuePair<string, RegisteredKeyActions>("KeyboardEntryMapping_StopRec", RegisteredKeyActions.Stop),
        };

        /// <summary>
        /// Keyed by the combination text as KeyText writes it. The keys are compared ignoring case,
        /// so a stored "control + [f5]" matches "Control + [F5]". The table is empty until
        /// ReadFromConfiguration runs.
        /// </summary>
        private readonly Dictionary<string, RegisteredKeyActions> m_keys = new Dictionary<string, RegisteredKeyActions>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The settings in use; null until Initialize.</summary>
        public static UISettings Current { get; private set; }

        /// <summary>Creates Current from the program configuration.</summary>
        public static void Initialize()
        {
            // The object is built in a local first. With no configuration it keeps the initializer
            // defaults and an empty key table, so CheckKeyboardEntryMapping then always returns
            // None.
            UISettings s = new UISettings();
            if (Common.Application.Configuration != null) s.ReadFromConfiguration(Common.Application.Configuration);
            Current = s;
        }

        /// <summary>
        /// The initializer values are the defaults used when the configuration has no value for a
        /// key.
        /// </summary>
        public bool GeneralSettings_GridShowRowNumbers { get; set; } = true;
        public bool GeneralSettings_PauseRecObsEntry { get; set; }
        public bool GeneralSettings_ObsSaveOSDFirst { get; set; }
        public bool GeneralSettings_WarnOnCancel { get; set; } = true;
        public bool GeneralSettings_OpenLastProject { get; set; }
        public bool GeneralSettings_KeepObsDialogOpenOnSave { get; set; }
        public bool GeneralSettings_DontAutoCreateLaterals { get; set; }
        public Color GeneralColors_OpenContDefect { get; set; } = Color.MistyRose;
        public Color GeneralColors_Observations { get; set; } = Color.White;
        public Color GeneralColors_Sections { get; set; } = Color.White;
        public Color GeneralColors_Nodes { get; set; } = Color.White;
        public Color GeneralColors_SelectedRecord { get; set; } = Color.LightSteelBlue;
        public bool LiveVideo_Autostart { get; set; }
        public string LiveVideo_UseDevice { get; set; } = "";
        public bool Speech_Activate { get; set; }
        public string Speech_UseVoice { get; set; } = "";
        public string OSDOverlaySettings_ActiveConfig { get; set; } = "";
        public string Presets_ProjectsRoot { get; set; } = "";
        public string Presets_Language { get; set; } = "";
        public string Presets_Country { get; set; } = "";
        public string Presets_Standard { get; set; } = "";
        public string Presets_Template { get; set; } = "";
        public string Presets_MetaDatabase { get; set; } = "";
        public bool Presets_NewProjectsPublic { get; set; } = true; // new projects visible to all users (Super.CreateNewProject)
        public bool CloseModuleNavigationOnProjectOpen { get; set; }

        /// <summary>Reads every setting (and the key mapping) from the configuration; absent settings keep their defaults.</summary>
        public void ReadFromConfiguration(ProgramConfig config)
        {
            // With a null configuration nothing changes, including the key table.
            if (config == null) return;
            GeneralSettings_GridShowRowNumbers = config.GetFirstSettingBool("GeneralSettings_GridShowRowNumbers", GeneralSettings_GridShowRowNumbers);
            GeneralSettings_PauseRecObsEntry = config.GetFirstSettingBool("GeneralSettings_PauseRecObsEntry", GeneralSettings_PauseRecObsEntry);
            GeneralSettings_ObsSaveOSDFirst = config.GetFirstSettingBool("GeneralSettings_ObsSaveOSDFirst", GeneralSettings_ObsSaveOSDFirst);
            GeneralSettings_WarnOnCancel = config.GetFirstSettingBool("GeneralSettings_WarnOnCancel", GeneralSettings_WarnOnCancel);
            GeneralSettings_OpenLastProject = config.GetFirstSettingBool("GeneralSettings_OpenLastProject", GeneralSettings_OpenLastProject);
            GeneralSettings_KeepObsDialogOpenOnSave = config.GetFirstSettingBool("GeneralSettings_KeepObsDialogOpenOnSave", GeneralSettings_KeepObsDialogOpenOnSave);
            GeneralSettings_DontAutoCreateLaterals = config.GetFirstSettingBool("GeneralSettings_DontAutoCreateLaterals", GeneralSettings_DontAutoCreateLaterals);
            GeneralColors_OpenContDefect = ReadColor(config, "GeneralColors_OpenContDefect", GeneralColors_OpenContDefect);
            GeneralColors_Observations = ReadColor(config, "GeneralColors_Observations", GeneralColors_Observations);
            GeneralColors_Sections = ReadColor(config, "GeneralColors_Sections", GeneralColors_Sections);
            GeneralColors_Nodes = ReadColor(config, "GeneralColors_Nodes", GeneralColors_Nodes);
            GeneralColors_SelectedRecord = ReadColor(config, "GeneralColors_SelectedRecord", GeneralColors_SelectedRecord);
            LiveVideo_Autostart = config.GetFirstSettingBool("LiveVideo_Autostart", LiveVideo_Autostart);
            // ?? "" keeps the string properties non-null whatever the lookup returns.
            LiveVideo_UseDevice = config.GetFirstSettingString("LiveVideo_UseDevice", LiveVideo_UseDevice) ?? "";
            Speech_Activate = config.GetFirstSettingBool("Speech_Activate", Speech_Activate);
            Speech_UseVoice = config.GetFirstSettingString("Speech_UseVoice", Speech_UseVoice) ?? "";
            OSDOverlaySettings_ActiveConfig = config.GetFirstSettingString("OSDOverlaySettings_ActiveConfig", OSDOverlaySettings_ActiveConfig) ?? "";
            Presets_ProjectsRoot = config.GetFirstSettingString("Presets_ProjectsRoot", Presets_ProjectsRoot) ?? "";
            Presets_Language = config.GetFirstSettingString("Presets_Language", Presets_Language) ?? "";
            Presets_Country = config.GetFirstSettingString("Presets_Country", Presets_Country) ?? "";
            Presets_Standard = config.GetFirstSettingString("Presets_Standard", Presets_Standard) ?? "";
            Presets_Template = config.GetFirstSettingString("Presets_Template", Presets_Template) ?? "";
            Presets_MetaDatabase = config.GetFirstSettingString("Presets_MetaDatabase", Presets_MetaDatabase) ?? "";
            Presets_NewProjectsPublic = config.GetFirstSettingBool("Presets_NewProjectsPublic", Presets_NewProjectsPublic);
            CloseModuleNavigationOnProjectOpen = config.GetFirstSettingBool("CloseModuleNavigationOnProjectOpen", CloseModuleNavigationOnProjectOpen);

            // The table is cleared first so that mappings from an earlier read do not survive into
            // this one.
            m_keys.Clear();
            foreach (KeyValuePair<string, RegisteredKeyActions> mapping in s_keyMappings)
            {
                // An unset mapping comes back as "" and is skipped by the IsNullOrEmpty test
                // below.
                string text = config.GetFirstSettingString(mapping.Key, "");
                // The trimmed text is the key. A combination already present keeps its first
                // action, so a duplicate does not overwrite it.
                if (!string.IsNullOrEmpty(text) && !m_keys.ContainsKey(text.Trim())) m_keys[text.Trim()] = mapping.Value;
            }
        }

        /// <summary>The action mapped to the pressed key combination, None when it has none.</summary>
        public RegisteredKeyActions CheckKeyboardEntryMapping(KeyEventArgs e)
        {
            // A null event gives None rather than an exception.
            if (e == null) return RegisteredKeyActions.None;
            RegisteredKeyActions action;
            // For Ctrl+F5, KeyText(Keys.Control, Keys.F5) gives "Control + [F5]". If the table
            // holds that text, its action is returned; otherwise the result is None.
            return m_keys.TryGetValue(KeyText(e.Modifiers, e.KeyCode), out action) ? action : RegisteredKeyActions.None;
        }

        /// <summary>A key combination written the way the settings dialog stores it: "Shift + Control + [F5]".</summary>
        public static string KeyText(Keys modifiers, Keys keyCode)
        {
            // Keys is a flags enum, so several modifiers format as "Shift, Control"; the Replace
            // turns that into "Shift + Control". With no modifiers the prefix is empty and F5
            // alone gives "[F5]".
            string mod = modifiers != Keys.None ? modifiers.ToString().Replace(", ", " + ") + " + " : "";
            return mod + "[" + keyCode + "]";
        }

        /// <summary>
        /// Reads a colour setting, falling back to the given default.
        /// </summary>
        private static Color ReadColor(ProgramConfig config, string key, Color defaultColor)
        {
            // An absent key is read as "". When the conversion yields Color.Empty the default is
            // returned, so an empty colour is never stored in a property.
            Color c = CoreLib.ToColor(config.GetFirstSettingString(key, ""));
            return c.IsEmpty ? defaultColor : c;
        }
    }
}
