/*
 * Dialog for editing one naming rule: an ordered list of composition parts, each with a type
 * (PROJECT, SECTION, NODE, META or TEXT), a text or field reference, and an optional counter with
 * start, stop and step. The caller sets NamingSection, NamingClass, NamingObject and NamingName,
 * then calls ShowDialog with a configuration. ShowDialog loads the matching naming from a
 * NamingConvention and fills the list and the type, field and counter choices. Selecting a row
 * copies its part into the editors, and editor events write changes straight back into the shared
 * composition list. An UpdateMatrix holds a load flag and per-control flags that mute handlers
 * while the code itself sets control values, so those updates are not taken as user edits. OK
 * passes the edited naming to NamingConvention.SetNaming.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Business;
using static TORLATIX.WinCan.Common;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.DataExchange;
using TORLATIX.WinCan.Database;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RESOURCEPOOL = TORLATIX.Core.UI.RESOURCEPOOL;
using Environment = TORLATIX.WinCan.Common.Application.Environment;

namespace TORLATIX.App.WinCan.VX
{
    public class SettingsDialogNaming : BaseDialog
    {
        // Private data members

        private NamingConvention m_convention = null;
        /// <summary>
        /// Naming looked up in ShowDialog from the class, object and name keys; null when no match,
        /// in which case the dialog opens with nothing loaded.
        /// </summary>
        private NamingConvention.Naming m_naming = null;
        /// <summary>
        /// Composition parts being edited. This is the list object held inside
        /// m_naming.Composition, not a copy, so every edit made through it is already part of
        /// m_naming when OK calls SetNaming.
        /// </summary>
        private List<NamingConvention.Composition> m_compositions = null;
        /// <summary>
        /// Created only when a naming is found. OnLoad mutes every handler during bulk reloads; the
        /// per-control flags (TYPE, TEXT, LIST, COUNTER…) mute single handlers while another
        /// handler sets that control, which keeps handlers from writing back or re-entering each
        /// other.
        /// </summary>
        private UpdateMatrix m_updateMatrix = null;
        /// <summary>
        /// Field names for the TEXT type, built once in ShowDialog as "TableKey.Column" strings.
        /// They are never null after loading, so comboText.Items.AddRange can take them even when a
        /// query finds nothing.
        /// </summary>
        private string[] m_projectFields = null;
        private string[] m_sectionFields = null;
        private string[] m_nodeFields = null;
        private string[] m_metaFields = null;

        /// <summary>
        /// Lookup keys supplied through the public properties; they must be set before ShowDialog,
        /// which reads them to find the naming and to build the title.
        /// </summary>
        private string m_namingSection = null;
        private string m_namingClass = null;
        private string m_namingObject = null;
        private string m_namingName = null;

        #region Windows Form Designer generated fields
        
        private System.ComponentModel.IContainer components;
        
        #endregion Windows Form Designer generated fields
        #region Windows Form Designer generated code
        private System.Windows.Forms.Label labelText;

        private TORLATIX.Core.UI.AdvancedCombo comboType;

        private System.Windows.Forms.Label labelType;

        private TORLATIX.Core.UI.AdvancedCheckList listComposition;

        private System.Windows.Forms.TextBox textExample;

        private System.Windows.Forms.Label labelExample;

        private System.Windows.Forms.Label labelCounter;

        private System.Windows.Forms.NumericUpDown numericCounterStep;

        private System.Windows.Forms.Label labelCounterStep;

        private System.Windows.Forms.NumericUpDown numericCounterStop;

        private System.Windows.Forms.Label labelCounterStop;

        private System.Windows.Forms.NumericUpDown numericCounterStart;

        private System.Windows.Forms.Label labelCounterStart;

        private System.Windows.Forms.ComboBox comboText;

        private TORLATIX.Core.UI.AdvancedCombo comboCounter;

        private System.Windows.Forms.Button buttonAdd;

        private System.Windows.Forms.Button buttonDelete;

        private void InitializeResources()
        {
            // Runs after InitializeComponent in both constructors, so the settings here override
            // the designer values.
            SuspendLayout();
            
            // Dialog

            TopTitle = Core.Translation.Txt("TORLATIX.App.WinCan.VX.SettingsDialogNaming", "Benennungskonvention für die ausgewählte Liste definieren", "Define the naming convention for the selected list.");
            // The secondary bottom button becomes the "Add counter" action handled in
            // bottomPanel_Button2_Click; it starts disabled and only the SECTION type enables it.
            TopRemarks = Core.Translation.Txt("TORLATIX.App.WinCan.VX.SettingsDialogNaming", "Wenn Sie ein Element auswählen, wird eine zugeordnete Zählweise angezeigt.", "If an item is selected, an assigned counter is displayed.");
            TopLogo = RESOURCEPOOL.ImageResources.DialogIcon48x48("settingsnaming");

            Button2Image = RESOURCEPOOL.ImageResources.ButtonIcon32x32("counter_add");
            Button2Text = Core.Translation.Txt("TORLATIX.App.WinCan.VX.SettingsDialogNaming", "Zählweise hinzufuegen", "Add counter");

            bottomPanel.S2Button.Enabled = false;
            bottomPanel.S2Button.Visible = true;

            ButtonOKText = Core.Translation.Txt("TORLATIX.App.WinCan.VX.SettingsDialogNaming", "Aendern", "Change");
            bottomPanel.OKButton.Enabled = true;

            ButtonCancelText = Core.Translation.Txt("TORLATIX.App.WinCan.VX.SettingsDialogNaming", "Abbrechen", "Cancel");
            bottomPanel.CancelButton.Enabled = true;

            // The designer sets CheckOnClick to true; this later assignment wins, so a check box
            // changes only when clicked on the box itself, not when a row is selected.
            listComposition.CheckOnClick = false;

            ResumeLayout(false);
        }
        #endregion Windows Form Designer generated code

        /// <summary>
        /// Constructor.
        /// </summary>
        public SettingsDialogNaming() : base()
        {
            // Erforderlich für Windows Form-Designer-Unterstützung
            InitializeComponent();
            // Must follow InitializeComponent because it configures controls that call creates.
            InitializeResources();

            Title = Core.Translation.Txt("TORLATIX.App.WinCan.VX.SettingsDialogNaming", "Einstellungen für Benennungskonventionen", "Settings for naming rules");
        }

        /// <summary>
        /// Contructor.
        /// </summary>
        /// <param name="title">deprecated.</param>
        public SettingsDialogNaming(string title) : base(title)
        {
            // Erforderlich für Windows Form-Designer-Unterstützung
            InitializeComponent();
            InitializeResources();
        }

        /// <summary>
        /// This overrides the standard.
        /// </summary>
        /// <param name="showMode">Mode of how this dialog is to be shown.</param>
        /// <param name="presetMode">Mode of how presets shall be used.</param>
        /// <param name="config">Configuration data.</param>
        /// <returns>DialogResult.</returns>
        public override DialogResult ShowDialog(TORLATIX.Core.UI.ShowMode showMode, PresetMode presetMode, BaseConfig config = null)
        {
            // Without a configuration nothing is loaded and the dialog shows empty controls.
            if (config != null)
            {
                // Store the primary data.
                 
                m_config = config;

                // Configure the dialog.

                Title = Title + ": " + m_namingName + ")";

                // Init the naming list....

                m_convention = new NamingConvention(config, m_namingSection);

                // GetNaming returns null when no naming matches the three keys; the editors then
                // stay empty.
                m_naming = m_convention.GetNaming(m_namingClass, m_namingObject, m_namingName);
                if (m_naming != null && m_naming.Composition.ContainsKey(m_namingName))
                {
                    // OnLoad stays true while the data sources are filled and the first row is
                    // selected, so the change events these assignments raise do nothing.
                    m_updateMatrix = new UpdateMatrix();
                    m_updateMatrix.OnLoad = true;
                    // Takes the first list in Composition as the part list to edit.
                    m_compositions = m_naming.Composition.Values.First();

                    ShowList();

                    // Types....

                    List<AdvancedItem> types = new List<AdvancedItem>();
                    // The value of each type item is the same string that compositions store in
                    // Type and that comboType_SelectedIndexChanged switches on.
                    types.Add(new AdvancedItem(new string[] { "PROJECT" }, "PROJECT", 0));
                    types.Add(new AdvancedItem(new string[] { "SECTION" }, "SECTION", 0));
                    types.Add(new AdvancedItem(new string[] { "NODE" }, "NODE", 0));
                    types.Add(new AdvancedItem(new string[] { "META" }, "META", 0));
                    types.Add(new AdvancedItem(new string[] { "TEXT" }, "TEXT", 0));

                    comboType.DataSource = types;

                    // Each pair of TDIR_Type values picks the tables whose columns are offered for
                    // one kind of object when a part has the TEXT type.
                    string criteria = "TDIR_Type IN ('Project','PROJECTDATA')";
                    m_projectFields = MakeFieldLists(criteria);

                    criteria = "TDIR_Type IN ('Main','OBJECTDATA')";
                    m_sectionFields = MakeFieldLists(criteria);

                    criteria = "TDIR_Type IN ('Node','NODEDATA')";
                    m_nodeFields = MakeFieldLists(criteria);

                    criteria = "TDIR_Type IN ('MetaData','METADATA')";
                    m_metaFields = MakeFieldLists(criteria);

                    ShowCounters();

                    // Selecting row 0 here fires no handler because OnLoad is still true.
                    listComposition.SelectedIndex = 0;

                    m_updateMatrix.OnLoad = false;

                    // Called by hand once OnLoad is off, because the selection made above was
                    // muted; this fills the type, text and counter editors from the first part.
                    listComposition_SelectedIndexChanged(listComposition, null);
                }
            }

            // Calls the base no-argument ShowDialog; the mode and preset arguments are not passed
            // on.
            return base.ShowDialog();
        }

        /// <summary>
        /// Joins TABLEDIR rows with VXCOLUMN rows on TDIR_PK = VX_Table_FK and returns one
        /// "TDIR_Key.VX_Column" string per match, e.g. table key "P" with columns "A" and "B" gives
        /// {"P.A", "P.B"}.
        /// </summary>
        private string[] MakeFieldLists(string criteria)
        {
            // An empty array, not null, is returned when nothing matches.
            string[] lists = new string[0];

            TABLEDIR[] tables = TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.TABLEDIRS(criteria, String.Empty, 0, 0);
            // All columns are fetched without a filter; only those whose table key matches a
            // selected table survive the join.
            VXCOLUMN[] columns = TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.VXCOLUMNS(null, String.Empty, 0, 0);

            // Zusammenführen der Listen!
            var result = tables.Join(columns,
                                     tab => tab.TDIR_PK,
                                     col => col.VX_Table_FK,
                                     (tab, col) => new
                                     {
                                         name = tab.TDIR_Key + "." + col.VX_Column
                                     });

            // The join is deferred, so Count() and the foreach each run it again over the two
            // arrays.
            if (result.Count() > 0)
            {
                lists = new string[result.Count()];

                int i = 0;
                foreach (var item in result)
                {
                    lists[i++] = item.name;
                }
            }

            return lists;

        }

        /// <summary>
        /// Rebuilds the preview text and the check list from m_compositions. Callers set OnLoad or
        /// clear the LIST flag around it, because replacing the data source raises selection
        /// events.
        /// </summary>
        private void ShowList()
        {
            // Example....

            textExample.Text = m_naming.Compose(m_namingName, new BaseObjects[0]);

            // List....

            object[] values = new object[m_compositions.Count];
            // Each row value is the part's 1-based position, e.g. three parts give the values 1, 2
            // and 3.
            List<AdvancedItem> items = new List<AdvancedItem>();

            int i = 0;
            foreach (NamingConvention.Composition item in m_compositions)
            {
                // The index i++ is evaluated before the right side, so an enabled part at position
                // 0 stores 1, its own row value. A disabled part stores 0, which equals no row
                // value. For enabled, disabled, enabled the array is {1, 0, 3}.
                if (item.Enabled)
                    values[i++] = i;
                else
                    values[i++] = 0;

                items.Add(new AdvancedItem(new string[] { item.Type + " / " + item.Text + " / " + item.Counter }, i, 0));
            }

            // Row text is "Type / Text / Counter"; start, stop and step are not shown, which is
            // why the numeric handlers do not refresh the list.
            listComposition.DataSource = items;
            listComposition.CheckItems(values);
        }

        /// <summary>
        /// Fills comboCounter with a "no counter" entry of value "" and then one entry per
        /// configured counter, using its first element as both text and value.
        /// </summary>
        private void ShowCounters()
        {
            List<AdvancedItem> counters = new List<AdvancedItem>();

            // The value "" matches an empty Counter on a part, so parts without a counter select
            // this entry.
            counters.Add(new AdvancedItem(new string[] { "Kein Zähler" }, "", 0));

            object[] items = m_config.Get("NamingConvention", "Counter", "", false, false, false);
            if (items != null && items.Length > 0)
            {
                foreach (var obj in items)
                {
                    object[] item;

                    // List-valued entries are expanded and only their first element, the counter
                    // name, is used; a plain entry is used as it is.
                    if (BaseConfig.IsList(obj))
                        item = BaseConfig.Expand(obj, false, true);
                    else
                        item = new object[]{obj};

                    counters.Add(new AdvancedItem(new string[] { item[0] + "" }, item[0] + "", 0));
                }
            }

            comboCounter.DataSource = counters;
        }

        // Protected methods

        /// <summary>
        /// Event for click.
        /// </summary>
        /// <param name="sender">The object which publish this event.</param>
        /// <param name="e">A CancelEventArgs that contains the event data.</param>
        protected override void bottomPanel_Button1_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Event for click.
        /// </summary>
        /// <param name="sender">The object which publish this event.</param>
        /// <param name="e">A CancelEventArgs that contains the event data.</param>
        protected override void bottomPanel_Button2_Click(object sender, System.EventArgs e)
        {
            // Asks for a new counter definition, stores it under the next free "Counter_n" key and
            // selects it for the current part.
            SettingsDialogCounter dialog = new SettingsDialogCounter();

            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // An empty name ends the action with no changes.
                if (!String.IsNullOrEmpty(dialog.textCounterName.Text))
                {
                    object[] def = m_config.Get("NamingConvention", "Counter", null, false, false, true);

                    int counter = 0;
                    if (def != null && def.Length > 0)
                    {
                        // The number is read from the last configured entry: the text before "="
                        // is cut after its first "_" and parsed, with 0 as the fallback. For
                        // "Counter_3=…" that gives 3, so the new key is Counter_4.
                        string[] item = (def[def.Length - 1] + "").Split(new char[]{'='});
                        if (item.Length > 0)
                        {
                            counter = Core.Core.CoreLib.ToInt(item[0].Substring(item[0].IndexOf("_") + 1), 0);
                        }
                    }

                    counter++;

                    // The prefix marks the counter kind: S_ system, U_ user, M_ meta; with no
                    // radio button checked the name has no prefix.
                    string name = "";
                    if (dialog.radioSystemCounter.Checked)
                        name += "S_";
                    else if (dialog.radioUserCounter.Checked)
                        name += "U_";
                    else if (dialog.radioMetaCounter.Checked)
                        name += "M_";

                    name += dialog.textCounterName.Text;

                    // The name and the three limits are stored as the text typed in the counter
                    // dialog.
                    TORLATIX.WinCan.Common.Application.Configuration.Set("NamingConvention", "Counter_" + counter, ConfigControl.independent, new object[] { name, dialog.textStart.Text, dialog.textStop.Text, dialog.textStep.Text});

                    // Counter handlers are muted while the combo is refilled, so rebinding does
                    // not overwrite the current part's counter.
                    m_updateMatrix.Off((int)UpdateFlags.COUNTER, (int)UpdateFlags.COUNTERSTART, (int)UpdateFlags.COUNTERSTOP, (int)UpdateFlags.COUNTERSTEP);
                    ShowCounters();
                    m_updateMatrix.On((int)UpdateFlags.COUNTER, (int)UpdateFlags.COUNTERSTART, (int)UpdateFlags.COUNTERSTOP, (int)UpdateFlags.COUNTERSTEP);

                    // This selection happens with the flags back on, so a change of selection runs
                    // comboCounter_SelectedIndexChanged and assigns the new counter to the
                    // selected part.
                    comboCounter.SelectedValue = name;
                }
            }
        }

        /// <summary>
        /// Event for click.
        /// </summary>
        /// <param name="sender">The object which publish this event.</param>
        /// <param name="e">A CancelEventArgs that contains the event data.</param>
        protected override void bottomPanel_ButtonOK_Click(object sender, System.EventArgs e)
        {
            // Only OK writes the naming back; because m_compositions is the list inside m_naming,
            // every edit made in the dialog goes with it.
            if (m_convention != null && m_naming != null)
                m_convention.SetNaming(m_naming);

            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Event for click.
        /// </summary>
        /// <param name="sender">The object which publish this event.</param>
        /// <param name="e">A CancelEventArgs that contains the event data.</param>
        protected override void bottomPanel_ButtonCancel_Click(object sender, System.EventArgs e)
        {
        }

        // Public properties

        public string NamingSection
        {
            get { return m_namingSection; }
            set { m_namingSection = value; }
        }

        public string NamingClass
        {
            get { return m_namingClass; }
            set { m_namingClass = value; }
        }

        public string NamingObject
        {
            get { return m_namingObject; }
            set { m_namingObject = value; }
        }

        public string NamingName
        {
            get { return m_namingName; }
            set { m_namingName = value; }
        }

        /// <summary>
        /// Loads the selected part into the editors. The order matters: the type handler clears the
        /// text field, resets the counter choice and zeroes the numerics, so text and counter must
        /// be set after it or they would be wiped.
        /// </summary>
        private void listComposition_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_updateMatrix.OnLoad)
            {
                // Cleared by the other handlers while they rebuild the list and restore the
                // selection, so that restore does not reload the editors.
                if (m_updateMatrix.Is((int)UpdateFlags.LIST))
                {
                    if (listComposition.SelectedIndex >= 0 && m_compositions != null)
                    {
                        NamingConvention.Composition item = m_compositions[listComposition.SelectedIndex];

                        // With TYPE off the type handler still adjusts labels, field choices and
                        // enabled states, but does not write the editors back into the part.
                        m_updateMatrix.Off((int)UpdateFlags.TYPE);
                        comboType.SelectedValue = item.Type;
                        comboType_SelectedIndexChanged(comboType, null);
                        m_updateMatrix.On((int)UpdateFlags.TYPE);

                        m_updateMatrix.Off((int)UpdateFlags.TEXT);
                        comboText.Text = item.Text;
                        m_updateMatrix.On((int)UpdateFlags.TEXT);

                        // With these flags off the counter and numeric handlers do not write back.
                        // NumericUpDown throws when a value is outside its range of 0 to 1000000,
                        // so stored Start, Stop and Step must stay in that range.
                        m_updateMatrix.Off((int)UpdateFlags.COUNTER, (int)UpdateFlags.COUNTERSTART, (int)UpdateFlags.COUNTERSTOP, (int)UpdateFlags.COUNTERSTEP);
                        if (String.IsNullOrEmpty(item.Counter))
                        {
                            comboCounter.SelectedValue = "";
                            numericCounterStart.Value = numericCounterStop.Value = numericCounterStep.Value = 0;
                        }
                        else
                        {
                            comboCounter.SelectedValue = item.Counter;                            
                            numericCounterStart.Value = item.Start;
                            numericCounterStop.Value = item.Stop;
                            numericCounterStep.Value = item.Step;
                        }
                        m_updateMatrix.On((int)UpdateFlags.COUNTER, (int)UpdateFlags.COUNTERSTART, (int)UpdateFlags.COUNTERSTOP, (int)UpdateFlags.COUNTERSTEP);
                    }
                }
            }
        }

        /// <summary>
        /// Applies the new check state to the selected row, not to e.Index, and recomputes the
        /// preview from the updated Enabled flag.
        /// </summary>
        private void listComposition_AfterItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (!m_updateMatrix.OnLoad)
            {
                int index = listComposition.SelectedIndex;
                if (index >= 0 && m_compositions != null && m_compositions.Count > index)
                {
                    m_compositions[index].Enabled = (e.NewValue == CheckState.Checked) ? true : false;
                    textExample.Text = m_naming.Compose(m_namingName, new BaseObjects[0]);
                }
            }
        }

        /// <summary>
        /// Appends an enabled PROJECT part with empty text; its last argument, Count + 1, equals
        /// its 1-based position once it is added.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            if (m_compositions != null)
            {
                m_updateMatrix.OnLoad = true;

                NamingConvention.Composition item = new NamingConvention.Composition("PROJECT", "", true, m_compositions.Count + 1);
                m_compositions.Add(item);

                ShowList();

                m_updateMatrix.OnLoad = false;

                // Selected after OnLoad is cleared, so the selection handler loads the new part
                // into the editors.
                listComposition.SelectedIndex = m_compositions.Count - 1;
            }
        }

        /// <summary>
        /// Removes the selected part and selects the first remaining row; when none remain the
        /// editors keep their old values.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            int index = listComposition.SelectedIndex;
            if (index >= 0 && m_compositions != null && m_compositions.Count > index)
            {
                m_updateMatrix.OnLoad = true;

                m_compositions.RemoveAt(index);
                ShowList();

                m_updateMatrix.OnLoad = false;

                if (listComposition.Items.Count > 0)
                    listComposition.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Sets up the editors for the chosen type: label, field choices, and which counter
        /// controls (and the add-counter button) are enabled. Only SECTION enables counters.
        /// </summary>
        private void comboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_updateMatrix.OnLoad)
            {
                // These editors are reset here, so their own handlers are muted to keep them from
                // writing the reset values into the part.
                m_updateMatrix.Off((int)UpdateFlags.TEXT, (int)UpdateFlags.COUNTER, (int)UpdateFlags.COUNTERSTART, (int)UpdateFlags.COUNTERSTOP, (int)UpdateFlags.COUNTERSTEP);

                switch ((comboType.SelectedValue + ""))
                {
                    case "PROJECT":

                        labelText.Text = "Auswahl:";

                        comboText.Items.Clear();
                        comboText.Text = "";
                        comboText.Enabled = true;
                        bottomPanel.S2Button.Enabled = false;

                        comboCounter.SelectedValue = "";
                        comboCounter.Enabled = false;
                        numericCounterStart.Enabled = false;
                        numericCounterStop.Enabled = false;
                        numericCounterStep.Enabled = false;

                        break;

                    case "SECTION":

                        labelText.Text = "Feldkonstanten";

                        comboText.Items.Clear();
                        // SECTION and NODE offer only the two environment field constants and
                        // start with the filename field.
                        comboText.Items.AddRange(new object[] { Environment.Field_Filename, Environment.Field_Flipped });   // Constant we need them to make project section...
                        comboText.Text = Environment.Field_Filename;
                        comboText.Enabled = true;
                        bottomPanel.S2Button.Enabled = true;

                        comboCounter.SelectedValue = "";
                        comboCounter.Enabled = true;
                        numericCounterStart.Enabled = true;
                        numericCounterStop.Enabled = true;
                        numericCounterStep.Enabled = true;

                        break;

                    case "NODE":

                        labelText.Text = "Feldkonstanten";

                        comboText.Items.Clear();
                        comboText.Items.AddRange(new object[] { Environment.Field_Filename, Environment.Field_Flipped }); // Constant we need them to make project section...
                        comboText.Text = Environment.Field_Filename;
                        comboText.Enabled = true;
                        bottomPanel.S2Button.Enabled = false;

                        comboCounter.SelectedValue = "";
                        comboCounter.Enabled = false;
                        numericCounterStart.Enabled = false;
                        numericCounterStop.Enabled = false;
                        numericCounterStep.Enabled = false;

                        break;

                    case "META":
                        labelText.Text = "";

                        comboText.Items.Clear();
                        comboText.Text = "";
                        comboText.Enabled = false;
                        bottomPanel.S2Button.Enabled = false;

                        comboCounter.SelectedValue = "";
                        comboCounter.Enabled = false;
                        numericCounterStart.Enabled = false;
                        numericCounterStop.Enabled = false;
                        numericCounterStep.Enabled = false;

                        break;

                    case "TEXT":
                        labelText.Text = "Verwalterfelder";

                        comboText.Items.Clear();

                        // The offered table fields depend on NamingObject; an object class not
                        // listed here leaves the list empty.
                        switch (NamingObject)
                        {
                            case Environment.Class_Project:
                                comboText.Items.AddRange(m_projectFields);
                                comboText.Items.AddRange(m_sectionFields);
                                comboText.Items.AddRange(m_nodeFields);
                                comboText.Items.AddRange(m_metaFields);
                                break;
                            case Environment.Class_Section:
                            case Environment.Class_Node:
                                comboText.Items.AddRange(m_projectFields);
                                comboText.Items.AddRange(m_sectionFields);
                                break;
                            case Environment.Class_InspectionUnit:
                                comboText.Items.AddRange(m_projectFields);
                                comboText.Items.AddRange(m_nodeFields);
                                break;
                            case Environment.Class_Other:
                                comboText.Items.AddRange(m_projectFields);
                                comboText.Items.AddRange(m_metaFields);
                                break;
                        }
                        
                        comboText.Text = "";
                        comboText.Enabled = true;
                        bottomPanel.S2Button.Enabled = false;
                        
                        comboCounter.SelectedValue = "";
                        comboCounter.Enabled = false;
                        numericCounterStart.Enabled = false;
                        numericCounterStop.Enabled = false;
                        numericCounterStep.Enabled = false;
                        
                        break;

                    default:
                        break;
                }

                // Every type, including an unknown one, leaves the three numerics at 0.
                numericCounterStart.Value =numericCounterStop.Value =  numericCounterStep.Value = 0;
                m_updateMatrix.On((int)UpdateFlags.TEXT, (int)UpdateFlags.COUNTER, (int)UpdateFlags.COUNTERSTART, (int)UpdateFlags.COUNTERSTOP, (int)UpdateFlags.COUNTERSTEP);

                // TYPE is on only for a user change; when the list handler calls this method, TYPE
                // is off and the part is left as it is.
                if (m_updateMatrix.Is((int)UpdateFlags.TYPE))
                {
                    int i = listComposition.SelectedIndex;
                    if (i >= 0 && m_compositions != null && m_compositions.Count > i)
                    {
                        // All editor values are copied, so a type change also replaces the part's
                        // text and clears its counter to "" with zeros.
                        m_compositions[i].Type = comboType.SelectedValue + "";
                        m_compositions[i].Text = comboText.Text ?? "";
                        m_compositions[i].Counter = comboCounter.SelectedValue + "";
                        m_compositions[i].Start = (int)numericCounterStart.Value;
                        m_compositions[i].Stop = (int)numericCounterStop.Value;
                        m_compositions[i].Step = (int)numericCounterStep.Value;

                        // LIST is muted while the list is rebuilt and row i is selected again;
                        // otherwise the selection handler would reload the editors and call this
                        // method again.
                        m_updateMatrix.Off((int)UpdateFlags.LIST);
                        ShowList();
                        listComposition.SelectedIndex = i;
                        m_updateMatrix.On((int)UpdateFlags.LIST);
                    }
                }
            }
        }

        /// <summary>
        /// Choosing an entry from the list commits it at once; typed text is committed later
        /// through Validated when the control loses focus.
        /// </summary>
        private void comboText_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_updateMatrix.OnLoad)
            {
                comboText_Validated(comboText, new EventArgs());
            }
        }

        /// <summary>
        /// Stores the combo text in the selected part and refreshes the list and preview, unless
        /// the TEXT flag is off because code is setting the combo.
        /// </summary>
        private void comboText_Validated(object sender, EventArgs e)
        {
            if (!m_updateMatrix.OnLoad)
            {
                if (m_updateMatrix.Is((int)UpdateFlags.TEXT))
                {
                    int i = listComposition.SelectedIndex;
                    if (i >= 0 && m_compositions != null && m_compositions.Count > i)
                    {
                        m_compositions[i].Text = comboText.Text ?? "";

                        m_updateMatrix.Off((int)UpdateFlags.LIST);
                        ShowList();
                        listComposition.SelectedIndex = i;
                        m_updateMatrix.On((int)UpdateFlags.LIST);
                    }
                }
            }
        }

        /// <summary>
        /// Assigns the chosen counter to the selected part and copies its start, stop and step from
        /// the convention into the part and the numerics.
        /// </summary>
        private void comboCounter_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_updateMatrix.OnLoad)
            {
                if (m_updateMatrix.Is((int)UpdateFlags.COUNTER))
                {
                    int i = listComposition.SelectedIndex;
                    if (i >= 0 && m_compositions != null && m_compositions.Count > i)
                    {
                        m_compositions[i].Counter = comboCounter.SelectedValue + "";

                        int start, stop, step;
                        // For the "no counter" entry the value is "", and the part gets whatever
                        // GetNamingCounter returns for that name.
                        m_convention.GetNamingCounter(comboCounter.SelectedValue + "", out start, out stop, out step);

                        m_compositions[i].Start = start;
                        m_compositions[i].Stop = stop;
                        m_compositions[i].Step = step;

                        // The numeric flags are on here, so their handlers run and store the same
                        // values again. Values outside 0 to 1000000 make NumericUpDown throw.
                        numericCounterStart.Value = m_compositions[i].Start;
                        numericCounterStop.Value = m_compositions[i].Stop;
                        numericCounterStep.Value = m_compositions[i].Step;

                        m_updateMatrix.Off((int)UpdateFlags.LIST);
                        ShowList();
                        listComposition.SelectedIndex = i;
                        m_updateMatrix.On((int)UpdateFlags.LIST);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the edited start into the selected part; the decimal value fits an int because
        /// the control's range is 0 to 1000000.
        /// </summary>
        private void numericCounterStart_ValueChanged(object sender, EventArgs e)
        {
            if (!m_updateMatrix.OnLoad)
            {
                if (m_updateMatrix.Is((int)UpdateFlags.COUNTERSTART))
                {
                    int i = listComposition.SelectedIndex;
                    if (i >= 0 && m_compositions != null && m_compositions.Count > i)
                    {
                        m_compositions[i].Start = (int)numericCounterStart.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Same as the start handler, for the stop value.
        /// </summary>
        private void numericCounterStop_ValueChanged(object sender, EventArgs e)
        {
            if (!m_updateMatrix.OnLoad)
            {
                if (m_updateMatrix.Is((int)UpdateFlags.COUNTERSTOP))
                {
                    int i = listComposition.SelectedIndex;
                    if (i >= 0 && m_compositions != null && m_compositions.Count > i)
                    {
                        m_compositions[i].Stop = (int)numericCounterStop.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Same as the start handler, for the step value.
        /// </summary>
        private void numericCounterStep_ValueChanged(object sender, EventArgs e)
        {
            if (!m_updateMatrix.OnLoad)
            {
                if (m_updateMatrix.Is((int)UpdateFlags.COUNTERSTEP))
                {
                    int i = listComposition.SelectedIndex;
                    if (i >= 0 && m_compositions != null && m_compositions.Count > i)
                    {
                        m_compositions[i].Step = (int)numericCounterStep.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Dispose overload.
        /// </summary>
        /// <param name="disposing">true or false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container before the base form releases its own
            // resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer code.
        /// </summary>
        private void InitializeComponent()
        {
            this.listComposition = new TORLATIX.Core.UI.AdvancedCheckList();
            this.labelType = new System.Windows.Forms.Label();
            this.comboType = new TORLATIX.Core.UI.AdvancedCombo();
            this.labelText = new System.Windows.Forms.Label();
            this.labelCounter = new System.Windows.Forms.Label();
            this.labelExample = new System.Windows.Forms.Label();
            this.textExample = new System.Windows.Forms.TextBox();
            this.labelCounterStart = new System.Windows.Forms.Label();
            this.numericCounterStart = new System.Windows.Forms.NumericUpDown();
            this.numericCounterStop = new System.Windows.Forms.NumericUpDown();
            this.labelCounterStop = new System.Windows.Forms.Label();
            this.numericCounterStep = new System.Windows.Forms.NumericUpDown();
            this.labelCounterStep = new System.Windows.Forms.Label();
            this.comboText = new System.Windows.Forms.ComboBox();
            this.comboCounter = new TORLATIX.Core.UI.AdvancedCombo();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.midPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericCounterStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericCounterStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericCounterStep)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Size = new System.Drawing.Size(784, 80);
            // 
            // midPanel
            // 
            this.midPanel.Controls.Add(this.buttonAdd);
            this.midPanel.Controls.Add(this.buttonDelete);
            this.midPanel.Controls.Add(this.comboCounter);
            this.midPanel.Controls.Add(this.comboText);
            this.midPanel.Controls.Add(this.numericCounterStep);
            this.midPanel.Controls.Add(this.labelCounterStep);
            this.midPanel.Controls.Add(this.numericCounterStop);
            this.midPanel.Controls.Add(this.labelCounterStop);
            this.midPanel.Controls.Add(this.numericCounterStart);
            this.midPanel.Controls.Add(this.labelCounterStart);
            this.midPanel.Controls.Add(this.textExample);
            this.midPanel.Controls.Add(this.labelExample);
            this.midPanel.Controls.Add(this.labelCounter);
            this.midPanel.Controls.Add(this.labelText);
            this.midPanel.Controls.Add(this.comboType);
            this.midPanel.Controls.Add(this.labelType);
            this.midPanel.Controls.Add(this.listComposition);
            this.midPanel.Size = new System.Drawing.Size(784, 379);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Location = new System.Drawing.Point(0, 459);
            this.bottomPanel.Size = new System.Drawing.Size(784, 80);
            // 
            // listComposition
            // 
            this.listComposition.CheckOnClick = true;
            this.listComposition.DisplayMember = "TEXT";
            this.listComposition.FormattingEnabled = true;
            this.listComposition.ImageList = null;
            this.listComposition.Location = new System.Drawing.Point(16, 48);
            this.listComposition.Name = "listComposition";
            this.listComposition.ReadOnly = false;
            this.listComposition.SelectedDisplay = null;
            this.listComposition.SelectedText = null;
            this.listComposition.SingleSelection = false;
            this.listComposition.Size = new System.Drawing.Size(720, 184);
            this.listComposition.TabIndex = 2;
            this.listComposition.ValueMember = "VALUE";
            this.listComposition.AfterItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listComposition_AfterItemCheck);
            this.listComposition.SelectedIndexChanged += new System.EventHandler(this.listComposition_SelectedIndexChanged);
            // 
            // labelType
            // 
            this.labelType.AutoSize = true;
            this.labelType.Location = new System.Drawing.Point(24, 256);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(56, 13);
            this.labelType.TabIndex = 3;
            this.labelType.Text = "Datentyp:";
            // 
            // comboType
            // 
            this.comboType.DisplayMember = "TEXT";
            this.comboType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboType.FormattingEnabled = true;
            this.comboType.ImageList = null;
            this.comboType.Location = new System.Drawing.Point(144, 248);
            this.comboType.Name = "comboType";
            this.comboType.SelectedDisplay = "";
            this.comboType.Size = new System.Drawing.Size(592, 21);
            this.comboType.TabIndex = 4;
            this.comboType.ValueMember = "VALUE";
            this.comboType.SelectedIndexChanged += new System.EventHandler(this.comboType_SelectedIndexChanged);
            // 
            // labelText
            // 
            this.labelText.AutoSize = true;
            this.labelText.Location = new System.Drawing.Point(24, 288);
            this.labelText.Name = "labelText";
            this.labelText.Size = new System.Drawing.Size(53, 13);
            this.labelText.TabIndex = 5;
            this.labelText.Text = "Auswahl:";
            // 
            // labelCounter
            // 
            this.labelCounter.AutoSize = true;
            this.labelCounter.Location = new System.Drawing.Point(24, 320);
            this.labelCounter.Name = "labelCounter";
            this.labelCounter.Size = new System.Drawing.Size(69, 13);
            this.labelCounter.TabIndex = 7;
            this.labelCounter.Text = "Zählweise ID:";
            // 
            // labelExample
            // 
            this.labelExample.AutoSize = true;
            this.labelExample.Location = new System.Drawing.Point(16, 16);
            this.labelExample.Name = "labelExample";
            this.labelExample.Size = new System.Drawing.Size(50, 13);
            this.labelExample.TabIndex = 0;
            this.labelExample.Text = "Beispiel:";
            // 
            // textExample
            // 
            this.textExample.Enabled = false;
            this.textExample.Location = new System.Drawing.Point(144, 16);
            this.textExample.Name = "textExample";
            this.textExample.Size = new System.Drawing.Size(592, 20);
            this.textExample.TabIndex = 1;
            // 
            // labelCounterStart
            // 
            this.labelCounterStart.AutoSize = true;
            this.labelCounterStart.Location = new System.Drawing.Point(144, 344);
            this.labelCounterStart.Name = "labelCounterStart";
            this.labelCounterStart.Size = new System.Drawing.Size(32, 13);
            this.labelCounterStart.TabIndex = 9;
            this.labelCounterStart.Text = "Start:";
            // 
            // numericCounterStart
            // 
            this.numericCounterStart.Location = new System.Drawing.Point(200, 344);
            this.numericCounterStart.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericCounterStart.Name = "numericCounterStart";
            this.numericCounterStart.Size = new System.Drawing.Size(120, 20);
            this.numericCounterStart.TabIndex = 10;
            this.numericCounterStart.ValueChanged += new System.EventHandler(this.numericCounterStart_ValueChanged);
            // 
            // numericCounterStop
            // 
            this.numericCounterStop.Location = new System.Drawing.Point(400, 344);
            this.numericCounterStop.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericCounterStop.Name = "numericCounterStop";
            this.numericCounterStop.Size = new System.Drawing.Size(120, 20);
            this.numericCounterStop.TabIndex = 12;
            this.numericCounterStop.ValueChanged += new System.EventHandler(this.numericCounterStop_ValueChanged);
            // 
            // labelCounterStop
            // 
            this.labelCounterStop.AutoSize = true;
            this.labelCounterStop.Location = new System.Drawing.Point(344, 344);
            this.labelCounterStop.Name = "labelCounterStop";
            this.labelCounterStop.Size = new System.Drawing.Size(32, 13);
            this.labelCounterStop.TabIndex = 11;
            this.labelCounterStop.Text = "Ende:";
            // 
            // numericCounterStep
            // 
            this.numericCounterStep.Location = new System.Drawing.Point(616, 344);
            this.numericCounterStep.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericCounterStep.Name = "numericCounterStep";
            this.numericCounterStep.Size = new System.Drawing.Size(120, 20);
            this.numericCounterStep.TabIndex = 14;
            this.numericCounterStep.ValueChanged += new System.EventHandler(this.numericCounterStep_ValueChanged);
            // 
            // labelCounterStep
            // 
            this.labelCounterStep.AutoSize = true;
            this.labelCounterStep.Location = new System.Drawing.Point(560, 344);
            this.labelCounterStep.Name = "labelCounterStep";
            this.labelCounterStep.Size = new System.Drawing.Size(32, 13);
            this.labelCounterStep.TabIndex = 13;
            this.labelCounterStep.Text = "Intv.:";
            // 
            // comboText
            // 
            this.comboText.FormattingEnabled = true;
            this.comboText.Location = new System.Drawing.Point(144, 280);
            this.comboText.Name = "comboText";
            this.comboText.Size = new System.Drawing.Size(592, 21);
            this.comboText.TabIndex = 6;
            this.comboText.SelectedIndexChanged += new System.EventHandler(this.comboText_SelectedIndexChanged);
            this.comboText.Validated += new System.EventHandler(this.comboText_Validated);
            // 
            // comboCounter
            // 
            this.comboCounter.DisplayMember = "TEXT";
            this.comboCounter.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboCounter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCounter.FormattingEnabled = true;
            this.comboCounter.ImageList = null;
            this.comboCounter.Location = new System.Drawing.Point(144, 312);
            this.comboCounter.Name = "comboCounter";
            this.comboCounter.SelectedDisplay = "";
            this.comboCounter.Size = new System.Drawing.Size(592, 21);
            this.comboCounter.TabIndex = 8;
            this.comboCounter.ValueMember = "VALUE";
            this.comboCounter.SelectedIndexChanged += new System.EventHandler(this.comboCounter_SelectedIndexChanged);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Image = global::TORLATIX.App.WinCan.VX.Properties.Resources.add2_16x16;
            this.buttonAdd.Location = new System.Drawing.Point(736, 48);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(32, 32);
            this.buttonAdd.TabIndex = 15;
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Image = global::TORLATIX.App.WinCan.VX.Properties.Resources.delete2;
            this.buttonDelete.Location = new System.Drawing.Point(736, 80);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(32, 32);
            this.buttonDelete.TabIndex = 17;
            this.buttonDelete.Text = "1rgrg";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // SettingsDialogNaming
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BottomPanelVisible = true;
            this.ButtonCancelVisible = true;
            this.ButtonHelpVisible = true;
            this.ButtonOKVisible = true;
            this.ClientSize = new System.Drawing.Size(784, 539);
            this.MidPanelVisible = true;
            this.Name = "SettingsDialogNaming";
            this.Text = "SettingsDialogNaming";
            this.TopPanelVisible = true;
            this.midPanel.ResumeLayout(false);
            this.midPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericCounterStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericCounterStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericCounterStep)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
