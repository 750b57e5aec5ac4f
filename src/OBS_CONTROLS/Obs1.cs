/*
 * Drives a cascading observation-code picker: the catalog is turned into a tree of CatalogEntry
 * nodes, shown level by level in five grids (code class, base code and three extension levels),
 * and the leaf the user reaches gets a panel of generated parameter controls. Every selection goes
 * through UpdateDataGrids, which restores the chain of current entries and lets SelectCodeInGrid
 * descend, auto-selecting single children, until a leaf builds the parameter panel. Each parameter
 * edit re-runs SetOpText, which fills the entry's observation text from the control values, and
 * CheckObsEntryOk, which reports to the dialog whether the mandatory fields are complete. The
 * dialog, grids, panel and labels must be assigned, and LoadFromCatalogHelper and Reset called,
 * before the grids are refreshed; Save then resolves the distance and video position and hands the
 * entry to the dialog.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.RESOURCEPOOL;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Business;
using static TORLATIX.WinCan.Common;
using Environment = System.Environment;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Standards;
using TORLATIX.WinCan.WinFormsControls;
using Core.UI.ImageSelection;

#endregion

namespace TORLATIX.App.WinCan.VX.OBS_CONTROLS
{
    /// <summary>
    ///     Reads observation code lists from the catalog
    /// </summary>
    /// @ingroup GUI_IVCONTROLS
    /// @ingroup TORLATIX_APP_WINCAN_VX_OBS_CONTROLS
    public class Obs1
    {
        #region properties

        /// <summary>
        /// Set to true by CreateCatalogEntries as soon as any second-level extension has a
        /// third-level extension; nothing in this class sets it back to false.
        /// </summary>
        public bool HasCharExt3 { get; private set; }

        #endregion

        /// <summary>
        /// Kept from LoadFromCatalogHelper; only its Catalog property is read here.
        /// </summary>
        private CatalogHelper m_CatalogHelper;
        /// <summary>
        /// Top-level list of code-class entries built by CreateCatalogEntries; it is the data
        /// source of the code-class grid, and while it is null that grid stays empty.
        /// </summary>
        private List<CatalogEntry> m_catalogCache;

        /// <summary>
        /// The owning dialog, used for its table layout, row style, section inspection, entry
        /// state, save and search activation; Reset, ResetLayout and Save dereference it, so it
        /// must be assigned first.
        /// </summary>
        private ObservationEntryDialog m_ObsDialog;

        /// <summary>
        /// One grid per catalog level; each grid's Tag holds the RowNr of the entry selected in it,
        /// or null when nothing is selected.
        /// </summary>
        public DataGridView datagridCodeClass;
        public DataGridView datagridBaseCode;
        public DataGridView datagridExt1;
        public DataGridView datagridExt2;
        public DataGridView datagridExt3;
        /// <summary>
        /// Receives the generated labels and parameter controls; ClearParameterPanel disposes
        /// everything in it.
        /// </summary>
        public Panel panelParameter;
        public Label lblOpCode;
        public Label lblOpCodeText;
        /// <summary>
        /// When not null, applied to every parameter label and parameter control added to the
        /// panel.
        /// </summary>
        public Font profileFont;
        /// <summary>
        /// Passed to each CatalogEntry so tooltip text can be wrapped to a fixed width.
        /// </summary>
        private Font tooltipFont;
        private Catalog m_Catalog;
        /// <summary>
        /// Profile started from the catalog in LoadFromCatalogHelper; parameter list classes are
        /// resolved against it.
        /// </summary>
        private CatalogProfile m_Profile;
        /// <summary>
        /// Both lookups hold the same entries, one keyed by catalog Key and one by Code;
        /// AddCatalogEntry overwrites on a repeated key, so the entry added last wins.
        /// </summary>
        private Dictionary<Guid, CatalogEntry> m_CatalogEntryByGuid;
        private Dictionary<string, CatalogEntry> m_CatalogEntryByCode;

        /// <summary>
        /// The chain of entries currently shown, one per level; UpdateDataGrids sets them from a
        /// chosen entry, and SelectCodeInGrid may extend them through its ref argument.
        /// </summary>
        private CatalogEntry m_CurrentCodeClass;
        private CatalogEntry m_CurrentBaseCode;
        private CatalogEntry m_CurrentCharExt1;
        private CatalogEntry m_CurrentCharExt2;
        private CatalogEntry m_CurrentCharExt3;
        /// <summary>
        /// Deepest selected entry that drives the operation text and label; it stays null until a
        /// grid selection below the code-class level is made.
        /// </summary>
        private CatalogEntry m_CurrentOpCode;

        /// <summary>
        /// Set to -9999 at the start of the saving phase of Save and replaced by the resolved
        /// distance; it keeps -9999 if the distance prompt returns null.
        /// </summary>
        private decimal m_Distance;
        /// <summary>
        /// After an OSD pass it holds the time counter with a "#MPG:" prefix; Save strips the
        /// prefix or reads a fresh counter.
        /// </summary>
        private string m_MPEGPosition;
        /// <summary>
        /// Non-null while an existing SECOBS or NODOBS is being edited; Save then pre-fills the
        /// distance prompt from that record.
        /// </summary>
        private EntityObject m_EditObservation;
        /// <summary>
        /// Start record of a continuous defect being closed; UpdateDataGrids clears it, so it must
        /// be set after any grid refresh.
        /// </summary>
        private EntityObject m_StartContDefectObservation;
        /// <summary>
        /// Order of this list is the keyboard navigation order used by ParamControl_KeyDown and the
        /// first-focus search; fields stored without a control are not in it.
        /// </summary>
        private List<ParamControlEventHandlers> m_ParamControlsEH;
        /// <summary>
        /// Every value the entry will store, including fields with no control on the panel, such as
        /// fixed unit strings and the second clock hand.
        /// </summary>
        private List<StoredField> m_storedFields;
        private bool m_ObsEntryOk;

        /// <summary>
        /// Background colour for visible mandatory controls, read from configuration in Reset.
        /// </summary>
        private Color m_RequiredFieldColor;
        /// <summary>
        /// Read from configuration in Reset; when true, clock parameters are entered through one
        /// ClockRange control instead of text fields.
        /// </summary>
        private bool m_graphicalClock;
        /// <summary>
        /// Toggles the two-pass behaviour of Save: true after the text has been sent to the OSD and
        /// before the actual save.
        /// </summary>
        private bool m_TextDisplayedToOSD;

        #region constructor

        /// <summary>
        ///     Constructor
        /// </summary>
        public Obs1()
        {
            // The UI references stay null until the host assigns them; everything that refreshes
            // the grids or the panel dereferences them.
            m_CatalogHelper = null;
            m_catalogCache = null;
            m_ObsDialog = null;
            datagridCodeClass = null;
            datagridBaseCode = null;
            datagridExt1 = null;
            datagridExt2 = null;
            datagridExt3 = null;
            panelParameter = null;
            lblOpCode = null;
            lblOpCodeText = null;
            profileFont = null;
            tooltipFont = null;
            m_Catalog = null;
            m_Profile = null;
            // The lookups and lists are created here so that clearing and lookups work before any
            // catalog is loaded.
            m_CatalogEntryByGuid = new Dictionary<Guid, CatalogEntry>();
            m_CatalogEntryByCode = new Dictionary<string, CatalogEntry>();

            m_CurrentCodeClass = null;
            m_CurrentBaseCode = null;
            m_CurrentCharExt1 = null;
            m_CurrentCharExt2 = null;
            m_CurrentCharExt3 = null;
            m_CurrentOpCode = null;

            m_Distance = 0;
            m_MPEGPosition = null;
            m_EditObservation = null;
            m_StartContDefectObservation = null;
            m_ParamControlsEH = new List<ParamControlEventHandlers>();
            m_storedFields = new List<StoredField>();
            m_ObsEntryOk = false;

            m_graphicalClock = false;
            m_TextDisplayedToOSD = false;
        }

        #endregion

        public ObservationEntryDialog ObsDialog
        {
            get { return m_ObsDialog; }
            set { m_ObsDialog = value; }
        }

        /// <summary>
        /// The setter forwards the value to the dialog's SetEntryState whenever a dialog is
        /// attached, so every change made through this property reaches the dialog.
        /// </summary>
        public bool ObsEntryOk
        {
            get { return m_ObsEntryOk; }
            set
            {
                m_ObsEntryOk = value;
                if (m_ObsDialog != null)
                    m_ObsDialog.SetEntryState(value);
            }
        }

        /// <summary>
        /// Adds an auto-sized label padded below currentY and returns the Y just under it; with
        /// currentY 0, padding 3 and a label height of 13, the label's Top is 3 and 16 is returned.
        /// </summary>
        private int AddParameterLabel(string labelText, int currentY, int paddingY)
        {
            var label = new Label();

            label.Text = labelText;
            label.AutoSize = true;
            label.Visible = true;
            label.Top = currentY + paddingY;
            if (profileFont != null)
                label.Font = profileFont;
            panelParameter.Controls.Add(label);
            currentY += label.Height + paddingY;

            return currentY;
        }

        /// <summary>
        /// Fields passed without handlers are only recorded for saving; they get no panel control
        /// and no place in keyboard navigation.
        /// </summary>
        private void AddStoredField(StoredField storedField, ParamControlEventHandlers paramControlEH = null)
        {
            m_storedFields.Add(storedField);

            if (paramControlEH != null)
            {
                if (profileFont != null)
                    paramControlEH.ParamControl.Font = profileFont;
                panelParameter.Controls.Add(paramControlEH.ParamControl);
                m_ParamControlsEH.Add(paramControlEH);
            }
        }

        /// <summary>
        /// Detaches the handlers before disposing the controls, so that disposal does not raise
        /// parameter events against half-cleared lists.
        /// </summary>
        private void ClearParameterPanel()
        {
            foreach (var paramEH in m_ParamControlsEH)
            {
                paramEH.RemoveEventHandlers();
            }
            // Iterates over a copy because disposing a child control removes it from its parent's
            // Controls collection during the loop.
            foreach (var paramControl in panelParameter.Controls.Cast<Control>().ToList())
            {
                paramControl.Dispose();
            }
            panelParameter.Controls.Clear();

            m_ParamControlsEH.Clear();
            m_storedFields.Clear();
            // Goes through the property so the dialog also learns that the entry is no longer
            // complete.
            ObsEntryOk = false;
        }

        /// <summary>
        ///     Loads the catalog lists from a catalogHelper
        ///     All lists are filled into memory
        /// </summary>
        /// <param name="catalogHelper">CatalogHelper with a loaded catalog</param>
        public void LoadFromCatalogHelper(CatalogHelper catalogHelper)
        {
            // The profile must be started before CreateCatalogEntries, because parameter list
            // classes are later resolved against m_Profile.
            m_CatalogHelper = catalogHelper;
            m_Catalog = m_CatalogHelper.Catalog;
            m_Profile = m_Catalog.StartProfile();
            CreateCatalogEntries();
        }

        /// <summary>
        /// Looks up by key first and falls back to the code only when the key is null or unknown;
        /// if both miss, the result is null.
        /// </summary>
        private CatalogEntry GetCatalogEntry(string opCode, Guid? opCodePK)
        {
            CatalogEntry catalogEntry = null;
            if (opCodePK != null)
            {
                m_CatalogEntryByGuid.TryGetValue(opCodePK.Value, out catalogEntry);
            }
            if (catalogEntry == null && opCode != null)
            {
                m_CatalogEntryByCode.TryGetValue(opCode, out catalogEntry);
            }
            return catalogEntry;
        }

        /// <summary>
        /// Unknown codes are ignored, so the grids keep their previous state.
        /// </summary>
        public void OpenCode(string opCode, Guid? opCodePK)
        {
            var catalogEntry = GetCatalogEntry(opCode, opCodePK);
            if (catalogEntry != null)
            {
                UpdateDataGrids(catalogEntry);
            }
        }

        /// <summary>
        /// Looks up by key only and returns an empty string for an unknown key.
        /// </summary>
        public string GetToolTipText(Guid codePK)
        {
            var catalogEntry = GetCatalogEntry(null, codePK);
            return catalogEntry != null ? catalogEntry.Tooltip : "";
        }

        /// <summary>
        /// Fills the grid below one level and advances the chain: when catalogEntry has exactly one
        /// child, that child is written into nextCurrent, which UpdateDataGrids passes as the next
        /// level's current field, so the following call descends into it. A null entry just hides
        /// the grid below, and an entry with no children builds the parameter panel instead.
        /// </summary>
        private void SelectCodeInGrid(CatalogEntry catalogEntry, DataGridView datagrid,
            DataGridView datagridSubEntries, ref CatalogEntry nextCurrent, bool updateCurrentOpCode = true)
        {
            if (catalogEntry == null)
            {
                if (datagridSubEntries != null)
                    datagridSubEntries.Visible = false;
            }
            else
            {
                // Records which row of this grid is selected.
                datagrid.Tag = catalogEntry.RowNr;
                // UpdateDataGrids passes false at the code-class level, so a code class alone
                // never becomes the operation code.
                if (updateCurrentOpCode)
                    m_CurrentOpCode = catalogEntry;

                // A grid below is needed only when children exist; the third-extension level
                // passes null, and entries on that level are never given children by
                // CreateCatalogEntries.
                if (catalogEntry.SubEntries != null)
                {
                    datagridSubEntries.Visible = true;
                    FillDataGrid(datagridSubEntries, catalogEntry.SubEntries);
                    datagridSubEntries.Focus();
                    if (catalogEntry.SubEntries.Count == 1)
                    {
                        nextCurrent = catalogEntry.SubEntries[0];
                    }
                    // Only at the base-code level: column 1 is collapsed to width 0 when the only
                    // base code is virtual, and otherwise copies column 0's width, for example
                    // 120.
                    if (datagridSubEntries == datagridBaseCode)
                    {
                        var widthHidden = ((catalogEntry.SubEntries.Count == 1) && (nextCurrent.Virtual))
                            ? 0
                            : m_ObsDialog.ObsTableLayout.ColumnStyles[0].Width;
                        m_ObsDialog.ObsTableLayout.ColumnStyles[1].Width = widthHidden;
                    }
                }
                else
                {
                    // A leaf entry gets its parameter controls; the panel was already emptied by
                    // UpdateDataGrids.
                    InitializeParametersEntry(catalogEntry);
                    if (datagridSubEntries != null)
                        datagridSubEntries.Visible = false;
                }
            }
        }

        /// <summary>
        /// Builds the labels, controls and stored fields for a leaf entry, stacking them downward
        /// from Y 0 with 3 px padding and tab indices rising from 1000 for each visible control,
        /// then adds the flag-driven extra fields, focuses the first visible control and computes
        /// the text and validity once.
        /// </summary>
        private void InitializeParametersEntry(CatalogEntry catalogEntry)
        {
            var paddingY = 3;
            var tabIndex = 1000;
            var currentY = 0;
            ParamControlEventHandlers paramEH;
            StoredField storedField = null;
            var standardParams = catalogEntry.Params;
            // Entries without catalog parameters still get the flag-driven extra fields.
            if (standardParams == null)
                standardParams = new List<Param>();
            var setClock = false;

            foreach (var standardParam in standardParams)
            {
                // The placeholder comparison ignores case.
                var placeholderClock = ((standardParam.Placeholder != null) &&
                                        (standardParam.Placeholder.ToUpper().Equals("CLOCK")));
                if (placeholderClock && m_graphicalClock)
                {
                    // One ClockRange covers both clock hands, so any later CLOCK parameter of the
                    // same entry is skipped.
                    if (setClock)
                    {
                        continue;
                    }
                    var clockMode = true;
                    tabIndex++;
                    var clockRange = new ClockRange();
                    // The 12-to-12 mark is offered only when both clock parameters exist.
                    clockRange.HasMark_12_12 = ((catalogEntry.Clock1 != null) && (catalogEntry.Clock2 != null));
                    clockRange.NextPreviousControl = ParamControl_KeyDown;

                    paramEH = new ParamControlEventHandlers(clockRange);
                    paramEH.TextChanged = ParamControlText_TextChanged;

                    // No KeyDown handler is attached; the ClockRange reports next and previous
                    // navigation through NextPreviousControl instead, and keeps its own width
                    // rather than the default 200.
                    const bool addKeyDown = false;
                    var controlWidth = paramEH.ParamControl.Width;
                    paramEH = ModifyParamControl(paramEH, catalogEntry.Clock1.Mandatory, clockMode, currentY, tabIndex,
                        addKeyDown, controlWidth);

                    // The first stored field uses the panel control; a second clock hand shares
                    // the same ClockRange but is stored without handlers, so it is neither placed
                    // on the panel again nor added to navigation.
                    var storedFieldGC = new StoredFieldGraphicClock();
                    storedFieldGC.CatalogParam = catalogEntry.Clock1;
                    storedFieldGC.GuiControl = clockRange;
                    AddStoredField(storedFieldGC, paramEH);
                    if (catalogEntry.Clock2 != null)
                    {
                        storedFieldGC = new StoredFieldGraphicClock();
                        storedFieldGC.CatalogParam = catalogEntry.Clock2;
                        storedFieldGC.GuiControl = clockRange;
                        AddStoredField(storedFieldGC);
                    }

                    currentY += paramEH.ParamControl.Height + paddingY;
                    setClock = true;
                }
                else
                {
                    storedField = StoredField.Factory(standardParam);

                    var captionText = standardParam.Caption;
                    // Without the graphical clock a clock parameter is a plain field, and its
                    // caption shows prefix and suffix; caption "Clock" with prefix "A" and suffix
                    // "B" becomes "Clock (A X B)".
                    if (placeholderClock)
                    {
                        captionText += string.Format(" ({0} X {1})", standardParam.Prefix, standardParam.Suffix);
                    }

                    // Non-boolean parameters with a real range show it; RangeFrom 0, RangeTo 100
                    // and DisplayFmt "0.0" append " [0.0 - 100.0]", and with no format " [0 -
                    // 100]".
                    if ((standardParam.DataType != WCW.BOOLEAN) && (standardParam.RangeFrom != standardParam.RangeTo))
                    {
                        var displayFormat = (!string.IsNullOrWhiteSpace(standardParam.DisplayFmt))
                            ? standardParam.DisplayFmt
                            : null;
                        captionText += string.Format(" [{0} - {1}]", standardParam.RangeFrom.ToString(displayFormat),
                            standardParam.RangeTo.ToString(displayFormat));
                    }

                    if (!string.IsNullOrWhiteSpace(standardParam.Unit))
                    {
                        captionText = captionText + " [" + standardParam.Unit + "]";
                        // For OBS_Parameter columns the unit is also stored as a fixed string in
                        // the matching character column, for example OBS_Parameter1 gives
                        // PARAM_CHR1, and it is added before the parameter's own field.
                        if (storedField.DatabaseColumnID.StartsWith("OBS_Parameter"))
                        {
                            var cc = storedField.DatabaseColumnID.Replace("OBS_Parameter", "PARAM_CHR");
                            var storedFieldFS = new StoredFieldFixedString();
                            storedFieldFS.CatalogColumnID = cc;
                            storedFieldFS.Value = standardParam.Unit;
                            AddStoredField(storedFieldFS);
                        }
                    }

                    // Hidden parameters still get a control and a stored field, but no label, no
                    // tab index and no vertical space.
                    if (standardParam.Visible)
                    {
                        currentY = AddParameterLabel(captionText, currentY, paddingY);
                    }
                    if (standardParam.Visible)
                    {
                        tabIndex++;
                    }
                    paramEH = CreateParamControl(standardParam, currentY, tabIndex);
                    storedField.GuiControl = paramEH.ParamControl;

                    AddStoredField(storedField, paramEH);
                    if (standardParam.Visible)
                    {
                        currentY += paramEH.ParamControl.Height + paddingY;
                    }
                }
            }
            // The flag-driven extra fields continue the same tab order and Y position below the
            // catalog parameters.
            InitializeParametersEntry_AddHardcodedItems(catalogEntry, tabIndex, currentY, paddingY);

            // set the focus on the first visible parameter control
            if (m_ParamControlsEH.Count > 0)
            {
                foreach (var paramControlEH in m_ParamControlsEH)
                {
                    if (paramControlEH.ParamControl.Visible)
                    {
                        paramControlEH.ParamControl.Focus();
                        break;
                    }
                }
            }

            // When an observation is selected in ScanExInteraction, its clock positions are
            // written into the OBS_PARAMETER1 and OBS_PARAMETER2 fields.
            if (ScanExInteraction.IsObservationSelected)
                UpdateClockPosition(Convert.ToInt32(ScanExInteraction.CurrentMinClockPosition),
                    Convert.ToInt32(ScanExInteraction.CurrentMaxClockPosition));

            // Computing text and validity here makes the labels and the dialog state reflect
            // default values before any edit.
            SetOpText();
            CheckObsEntryOk();
        }

        /// <summary>
        /// Creates the control for the parameter's kind, then positions it, styles it and hooks key
        /// navigation.
        /// </summary>
        private ParamControlEventHandlers CreateParamControl(Param codeParam, int currentY, int tabIndex)
        {
            return ModifyParamControl(CreateParamControl(codeParam), codeParam.Mandatory, codeParam.Visible, currentY,
                tabIndex);
        }


        /// <summary>
        /// Only visible controls are positioned, sized and shaded; hidden ones keep their defaults.
        /// Mandatory visible controls get m_RequiredFieldColor, and by default the KeyDown
        /// navigation handler is attached and the width is 200.
        /// </summary>
        private ParamControlEventHandlers ModifyParamControl(ParamControlEventHandlers paramControlEH, bool mandatory,
            bool visible, int currentY, int tabIndex, bool addKeyDown = true, int width = 200)
        {
            if (addKeyDown)
            {
                paramControlEH.KeyDown = ParamControl_KeyDown;
            }

            var control = paramControlEH.ParamControl;

            control.Visible = visible;
            if (visible)
            {
                control.TabIndex = tabIndex;
                control.Width = width;
                control.Top = currentY;
                control.Left = 1;

                if (mandatory)
                {
                    control.BackColor = m_RequiredFieldColor;
                }
            }

            return paramControlEH;
        }


        /// <summary> 
        ///     Create a single control instance for a param from the catalog
        ///     E.g. list box control, combo box control or string control
        /// </summary>
        /// <param name="codeParam"></param>
        /// <returns></returns>
        private ParamControlEventHandlers CreateParamControl(Param codeParam)
        {
            if ((m_Catalog.BaseType == CatalogModule.SCHLAUCHINV) && (codeParam.Placeholder != null) &&
                (codeParam.Placeholder.ToUpper().Equals("IMAGESEL")))
            {
                // The first item, with empty text and a blank 48x48 bitmap, stands for no choice;
                // CheckObsEntryOk treats an item with an empty value as not selected.
                var imageList = new List<ImageSelectionListItem>();
                imageList.Add(new ImageSelectionListItem("", new Bitmap(48, 48)));
                imageList.Add(new ImageSelectionListItem("fehlt",
                    ImageResources.TryToLoadFromResources("WinCan.VX.fehlt.png")));
                imageList.Add(new ImageSelectionListItem("komplett",
                    ImageResources.TryToLoadFromResources("WinCan.VX.komplett.png")));
                imageList.Add(new ImageSelectionListItem("Bhne-AK",
                    ImageResources.TryToLoadFromResources("WinCan.VX.Bruehne_AK.png")));
                imageList.Add(new ImageSelectionListItem("Bhne-BK",
                    ImageResources.TryToLoadFromResources("WinCan.VX.Bruehne_BK.png")));
                imageList.Add(new ImageSelectionListItem("Dapla",
                    ImageResources.TryToLoadFromResources("WinCan.VX.dapla.png")));
                imageList.Add(new ImageSelectionListItem("dupla",
                    ImageResources.TryToLoadFromResources("WinCan.VX.dupla.png")));
                imageList.Add(new ImageSelectionListItem("Falsch",
                    ImageResources.TryToLoadFromResources("WinCan.VX.falsch.png")));
                imageList.Add(new ImageSelectionListItem("Fehlpassung",
                    ImageResources.TryToLoadFromResources("WinCan.VX.Fehlpassung.png")));
                imageList.Add(new ImageSelectionListItem("Kompakt",
                    ImageResources.TryToLoadFromResources("WinCan.VX.kompakt.png")));
                imageList.Add(new ImageSelectionListItem("Querschnitts-Erw",
                    ImageResources.TryToLoadFromResources("WinCan.VX.quer_erw.png")));
                // An empty value member is what ParamControl_KeyDown uses to reset this combo to
                // item 0 on Delete or Space.
                var valueMember = "";
                var displayMember = "Text";
                var imageCbo = new ImageComboBox(imageList, valueMember, displayMember);
                var imageParamEH = new ParamControlEventHandlers(imageCbo);
                imageParamEH.SelectedValueChanged = ParamControl_SelectedIndexChanged;
                imageParamEH.Validating = ParamControl_Validating;

                var imageControl = imageParamEH.ParamControl as ComboBox;
                imageControl.DropDownStyle = ComboBoxStyle.DropDownList;
                // Starts with no item selected.
                imageControl.SelectedIndex = -1;

                return imageParamEH;
            }
            else if (codeParam.DataType == WCW.BOOLEAN)
            {
                // No change handler is attached to the checkbox, and CheckObsEntryOk never counts
                // a checkbox as missing.
                var checkBoxrParamEH = new ParamControlEventHandlers(new CheckBoxFocus());
                SetParamDefaultValue(checkBoxrParamEH.ParamControl, codeParam);
                return checkBoxrParamEH;
            }
            else if ((codeParam.ListClass_ID != null) && (codeParam.ListClass(m_Profile) != null) && ((codeParam.Placeholder == null)
                                                                     || !codeParam.Placeholder.Equals("CLOCK")))
            {
                var listItems = codeParam.ListClass(m_Profile).ListItems(CatalogSortOrder.BY_CODE);
                if (listItems.Length > 0)
                {
                    var listBoxValueMember = "ListClass_ID";
                    var listBoxParamEH = new ParamControlEventHandlers(new SourceComboBox(listItems, listBoxValueMember, null));
                    listBoxParamEH.SelectedValueChanged = ParamControl_SelectedIndexChanged;
                    listBoxParamEH.Validating = ParamControl_Validating;

                    var listBox = listBoxParamEH.ParamControl as ComboBox;
                    // Lists of up to four items are shown as an always-open list 100 px high, so 3
                    // items give a Simple combo; 5 or more give a drop-down list.
                    if (listItems.Length <= 4)
                    {
                        listBox.DropDownStyle = ComboBoxStyle.Simple;
                        listBox.Height = 100;
                    }
                    else
                    {
                        listBox.DropDownStyle = ComboBoxStyle.DropDownList;
                    }
                    // Starts with no item selected, so a mandatory list stays incomplete until the
                    // user chooses.
                    listBox.SelectedIndex = -1;

                    return listBoxParamEH;
                }
                else
                {
                    // A list class with no items falls back to free text.
                    var textBoxParamEH = new ParamControlEventHandlers(new TextBox());
                    textBoxParamEH.TextChanged = ParamControlText_TextChanged;
                    SetParamDefaultValue(textBoxParamEH.ParamControl, codeParam);
                    return textBoxParamEH;
                }
            }
            else if ((codeParam.DataType == WCW.INTEGER) || (codeParam.DataType == WCW.NUMERIC) ||
                     (codeParam.DataType == WCW.DATE))
            {
                Control control = null;
                if (codeParam.DataType == WCW.INTEGER)
                {
                    control = new TextBoxValidateInteger();
                }
                else if (codeParam.DataType == WCW.NUMERIC)
                {
                    control = new TextBoxValidateNumeric();
                }
                else if (codeParam.DataType == WCW.DATE)
                {
                    control = new TextBoxValidateDate();
                }

                var textBoxParamEH = new ParamControlEventHandlers(control);

                textBoxParamEH.TextChanged = ParamControlText_TextChanged;
                // Limits are set only for integer and numeric fields with a real range; RangeFrom
                // 0 and RangeTo 360 give MinValue 0 and MaxValue 360.
                if ((codeParam.RangeFrom != codeParam.RangeTo) &&
                    ((codeParam.DataType == WCW.INTEGER) || (codeParam.DataType == WCW.NUMERIC)))
                {
                    var textBox = textBoxParamEH.ParamControl as TextBoxValidateNumeric;
                    textBox.MinValue = (double) codeParam.RangeFrom;
                    textBox.MaxValue = (double) codeParam.RangeTo;
                }
                SetParamDefaultValue(textBoxParamEH.ParamControl, codeParam);

                return textBoxParamEH;
            }
            else
            {
                // Plain text box with a single border, started empty before any default is
                // applied.
                var textBoxParamEH = new ParamControlEventHandlers(new TextBox());
                textBoxParamEH.TextChanged = ParamControlText_TextChanged;

                var textBox = textBoxParamEH.ParamControl as TextBox;
                textBox.BorderStyle = BorderStyle.FixedSingle;
                textBox.Text = "";
                SetParamDefaultValue(textBoxParamEH.ParamControl, codeParam);
                return textBoxParamEH;
            }
        }

        /// <summary>
        /// Applies a catalog default, trimmed, to a checkbox or text box; other control types, such
        /// as combo boxes, are left unchanged. A {nachAbs} or {vonAbs} token is first replaced by a
        /// node key of the current section, and only the first of the two tokens found is handled.
        /// </summary>
        private void SetParamDefaultValue(Control control, Param codeParam)
        {
            var defaultText = codeParam.Default;
            if (string.IsNullOrWhiteSpace(defaultText))
                return;

            defaultText = defaultText.Trim();
            if (defaultText.Contains("{nachAbs}") && (m_ObsDialog.m_SecInspection != null))
            {
                // When the inspection direction is ToNode, {nachAbs} takes the to-node key; in any
                // other direction it takes the from-node key. If the chosen node reference is
                // null, the token stays in the text.
                if ((m_ObsDialog.m_SecInspection.Data.INS_InspectionDir == (int)InsDirection.ToNode) &&
                    (m_ObsDialog.m_SecInspection.Data.SECTION.OBJ_ToNode_REF != null))
                {
                    defaultText = defaultText.Replace("{nachAbs}",
                        WCProject.CurrentProject.UserDatabase.Cast(m_ObsDialog.m_SecInspection.Data.SECTION)
                            .GetToNode().Data.OBJ_Key);
                }
                else if (((m_ObsDialog.m_SecInspection.Data.INS_InspectionDir != (int)InsDirection.ToNode)) &&
                         (m_ObsDialog.m_SecInspection.Data.SECTION.OBJ_FromNode_REF != null))
                {
                    defaultText = defaultText.Replace("{nachAbs}",
                        WCProject.CurrentProject.UserDatabase.Cast(m_ObsDialog.m_SecInspection.Data.SECTION)
                            .GetFromNode().Data.OBJ_Key);
                }
            }
            else if (defaultText.Contains("{vonAbs}") && (m_ObsDialog.m_SecInspection != null))
            {
                // Mirror of the rule above: {vonAbs} takes the from-node key for ToNode direction
                // and the to-node key otherwise.
                if ((m_ObsDialog.m_SecInspection.Data.INS_InspectionDir == (int)InsDirection.ToNode) &&
                    (m_ObsDialog.m_SecInspection.Data.SECTION.OBJ_FromNode_REF != null))
                {
                    defaultText = defaultText.Replace("{vonAbs}",
                        WCProject.CurrentProject.UserDatabase.Cast(m_ObsDialog.m_SecInspection.Data.SECTION)
                            .GetFromNode().Data.OBJ_Key);
                }
                else if (((m_ObsDialog.m_SecInspection.Data.INS_InspectionDir != (int)InsDirection.ToNode)) &&
                         (m_ObsDialog.m_SecInspection.Data.SECTION.OBJ_ToNode_REF != null))
                {
                    defaultText = defaultText.Replace("{vonAbs}",
                        WCProject.CurrentProject.UserDatabase.Cast(m_ObsDialog.m_SecInspection.Data.SECTION)
                            .GetToNode().Data.OBJ_Key);
                }
            }

            var checkBoxControl = control as CheckBox;
            if (checkBoxControl != null)
            {
                // Any default other than WCW.BOOLEAN_FALSE checks the box.
                checkBoxControl.Checked = (defaultText != WCW.BOOLEAN_FALSE);
            }
            else
            {
                var textBoxControl = control as TextBox;
                if (textBoxControl != null)
                {
                    textBoxControl.Text = defaultText;
                }
            }
        }

        /// <summary>
        /// Numeric text field used for the flag-driven extra fields, hooked to refresh text and
        /// validity on each change.
        /// </summary>
        private ParamControlEventHandlers SingleHardCodedControl()
        {
            var paramEH = new ParamControlEventHandlers(new TextBoxValidateNumeric());
            paramEH.TextChanged = ParamControlText_TextChanged;
            return paramEH;
        }

        /// <summary>
        /// Adds two optional numeric fields bound to OBS_Parameter1 and OBS_Parameter2 when any of
        /// the TypeFlags bits 8, 16 or 1024 is set; TypeFlags 24 qualifies, TypeFlags 4 does not.
        /// These fields carry no CatalogParam, so SetOpText and CheckObsEntryOk skip them.
        /// </summary>
        private void InitializeParametersEntry_AddHardcodedItems(CatalogEntry catalogEntry, int tabIndex,
            int currentY, int paddingY)
        {
            if (catalogEntry == null)
                return;

            if ((catalogEntry.TypeFlags & 8) != 0 ||
                (catalogEntry.TypeFlags & 16) != 0 ||
                (catalogEntry.TypeFlags & 1024) != 0)
            {
                bool mandatory = false;
                bool visible = true;
                var szBuf = TORLATIX.Core.Translation.Txt("TORLATIX.App.WinCan.VX.OBS_CONTROLS.Obs1", "Str_0", "LTA", new object[]
			                                                                                                {
			                                                                                                });
                currentY = AddParameterLabel(szBuf, currentY, paddingY);
                tabIndex++;
                var paramEH = SingleHardCodedControl();
                paramEH = ModifyParamControl(paramEH, mandatory, visible, currentY, tabIndex);
                var storedField = new StoredField();
                storedField.CatalogColumnID = "OBS_Parameter1";
                storedField.GuiControl = paramEH.ParamControl;
                AddStoredField(storedField, paramEH);
                currentY += paramEH.ParamControl.Height + paddingY;

                szBuf = TORLATIX.Core.Translation.Txt("TORLATIX.App.WinCan.VX.OBS_CONTROLS.Obs1", "Str_1", "LTW", new object[]
			                                                                                                {
			                                                                                                });
                currentY = AddParameterLabel(szBuf, currentY, paddingY);
                tabIndex++;
                paramEH = SingleHardCodedControl();
                paramEH = ModifyParamControl(paramEH, mandatory, visible, currentY, tabIndex);
                storedField = new StoredField();
                storedField.CatalogColumnID = "OBS_Parameter2";
                storedField.GuiControl = paramEH.ParamControl;
                AddStoredField(storedField, paramEH);
                currentY += paramEH.ParamControl.Height + paddingY;
            }
        }

        #region event handler

        /// <summary>
        /// Validating, selection changes and text changes all recompute the operation text and the
        /// entry state the same way.
        /// </summary>
        private void ParamControl_Validating(object sender, CancelEventArgs e)
        {
            SetOpText();
            CheckObsEntryOk();
        }

        private void ParamControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetOpText();
            CheckObsEntryOk();
        }

        /// <summary>
        /// Reacts only to controls bound to a stored field; text changes from any other control are
        /// ignored.
        /// </summary>
        private void ParamControlText_TextChanged(object sender, EventArgs e)
        {
            var control = sender as Control;
            foreach (var storedField in m_storedFields)
            {
                if (storedField.GuiControl == control)
                {
                    SetOpText();
                    CheckObsEntryOk();
                    return;
                }
            }
        }

        /// <summary>
        /// Keyboard navigation across the parameter controls in m_ParamControlsEH order. Any Ctrl,
        /// Alt or Shift modifier leaves Return, Up, Down and Backspace to the control, and events
        /// from controls outside the list are ignored.
        /// </summary>
        private void ParamControl_KeyDown(object sender, KeyEventArgs e)
        {
            var controlModifier = ((e.Control || e.Alt) || e.Shift);
            var controlType = sender.GetType();

            // get the control index in the parameter entry
            var senderIndex = -1;
            for (int i = 0; i < m_ParamControlsEH.Count; i++)
            {
                if (sender.Equals(m_ParamControlsEH[i].ParamControl))
                {
                    senderIndex = i;
                    break;
                }
            }
            if (senderIndex < 0)
                return;

            var cbox = sender as ComboBox;
            // Delete or Space clears a combo: the image combo, which has no value member, returns
            // to its blank item 0, and other combos drop their value.
            if ((cbox != null) && ((((e.KeyCode == Keys.Delete)) || (e.KeyCode == Keys.Space))))
            {
                if (cbox.ValueMember == "")
                {
                    cbox.SelectedIndex = 0;
                }
                else
                {
                    cbox.SelectedValue = null;
                }
            }
            else if ((e.KeyCode).Equals(Keys.Return))
            {
                if (controlModifier)
                    return;

                // Return moves to the next control if it is enabled; otherwise it skips to the one
                // after. With 3 controls and control 1 disabled, Return on control 0 focuses
                // control 2.
                if (((senderIndex + 1) < m_ParamControlsEH.Count) &&
                    m_ParamControlsEH[senderIndex + 1].ParamControl.Enabled)
                {
                    m_ParamControlsEH[senderIndex + 1].ParamControl.Focus();
                    e.SuppressKeyPress = true;
                    return;
                }
                else
                {
                    if (((senderIndex + 2) < m_ParamControlsEH.Count))
                    {
                        m_ParamControlsEH[senderIndex + 2].ParamControl.Focus();
                        e.SuppressKeyPress = true;
                        return;
                    }
                }
                // Return on the last reachable control saves, but only when the entry is complete.
                if (m_ObsEntryOk)
                {
                    Save();
                }
            }
            else if ((e.KeyCode).Equals(Keys.Up) && (senderIndex > 0))
            {
                if (controlModifier)
                    return;
                // Up moves back only from text boxes; in other controls it falls to the Backspace
                // branch below, as does Up in the first control.
                var textBoxcontrol = sender as TextBox;
                if (textBoxcontrol != null)
                {
                    m_ParamControlsEH[senderIndex - 1].ParamControl.Focus();
                    e.SuppressKeyPress = true;
                    return;
                }
            }
            else if ((e.KeyCode).Equals(Keys.Down))
            {
                if (controlModifier)
                    return;
                // Down moves forward only from text boxes, and only if a next control exists.
                var textBoxcontrol = sender as TextBox;
                if (textBoxcontrol != null)
                {
                    if ((senderIndex + 1) < m_ParamControlsEH.Count)
                    {
                        m_ParamControlsEH[senderIndex + 1].ParamControl.Focus();
                        e.SuppressKeyPress = true;
                        return;
                    }
                }
            }
            else if ((e.KeyCode).Equals(Keys.Back) || (e.KeyCode).Equals(Keys.Up))
            {
                if (controlModifier)
                    return;
                // Backspace steps back only from an empty text box, where the key press is
                // swallowed, or from any non-text control.
                var dec = false;
                var control = sender as TextBox;
                if (control != null)
                {
                    if (string.IsNullOrEmpty(control.Text))
                    {
                        dec = true;
                        senderIndex--;
                        e.SuppressKeyPress = true;
                    }
                }
                else
                {
                    dec = true;
                    senderIndex--;
                }
                if (dec)
                {
                    // Stepping back from the first control leaves the panel and returns to the
                    // previous grid.
                    if (senderIndex < 0)
                    {
                        GoBackOneGrid();
                    }
                    else
                    {
                        var focusControl = m_ParamControlsEH[senderIndex].ParamControl;
                        focusControl.Focus();
                        var focusControlTextBox = focusControl as TextBox;
                        if (focusControlTextBox != null)
                        {
                            // Puts the caret at the end so further Backspace presses delete from
                            // the end of the existing text.
                            focusControlTextBox.SelectionStart = focusControlTextBox.Text.Length;
                        }
                    }
                    return;
                }
            }
        }

        /// <summary>
        ///     Jump one grid back. Should be used in the observation entry as "Back" - Option
        /// </summary>
        public void GoBackOneGrid()
        {
            CatalogEntry catalogEntry = null;

            if (m_CurrentCharExt3 != null)
            {
                catalogEntry = m_CurrentCharExt2;
                if (catalogEntry.SubEntries.Count == 1)
                    catalogEntry = m_CurrentCharExt1;
            }
            else if (m_CurrentCharExt2 != null)
            {
                catalogEntry = m_CurrentCharExt1;
                if (catalogEntry.SubEntries.Count == 1)
                {
                    catalogEntry = m_CurrentBaseCode;
                    if (catalogEntry.Virtual)
                        catalogEntry = m_CurrentCodeClass;
                }
            }
            else if (m_CurrentCharExt1 != null)
            {
                catalogEntry = m_CurrentBaseCode;
                if ((catalogEntry.SubEntries.Count == 1) || (catalogEntry.Virtual))
                    catalogEntry = m_CurrentCodeClass;
            }
            else if (m_CurrentBaseCode != null)
            {
                // An empty CatalogEntry has no chain, so only the code-class grid is filled.
                catalogEntry = m_CurrentBaseCode.Virtual ? new CatalogEntry() : m_CurrentCodeClass;
            }
            else if (m_CurrentCodeClass != null)
            {
                catalogEntry = new CatalogEntry();
            }
            else
            {
                // call the search tab
                m_ObsDialog.ActivateSearch();
            }
            if (catalogEntry != null)
            {
                UpdateDataGrids(catalogEntry);
            }
        }

        /// <summary>
        /// Reopens the start record's code and values, then clears the edit reference so the save
        /// creates a new record. The OBS_PARAMETER1 fields receive the value WCW.OBS_PARAM_CHR1 and
        /// are disabled.
        /// </summary>
        public void CloseOpenContDefect(EntityObject theStartObservation)
        {
            EditObservation(theStartObservation);
            m_EditObservation = null; // So the observation is recognized as a new one
            bool disable = true;
            SetParamValue(WCW.OBS_PARAMETER1, WCW.OBS_PARAM_CHR1, disable);
            // Set last because OpenCode, through UpdateDataGrids, clears this field.
            m_StartContDefectObservation = theStartObservation;
        }

        #endregion

        #region observation save methods

        /// <summary>
        /// Rebuilds the operation code label and the text label from the current entry's ObsText.
        /// Each stored field with a control and a placeholder supplies its current value: CLOCK
        /// placeholders are collected as hand 1 (OBS_PARAMETER1 column) or hand 2, and all other
        /// values are formatted and substituted in turn.
        /// </summary>
        private void SetOpText()
        {
            if (m_CurrentOpCode == null) return;

            var chkParam1 = string.Empty;
            var chkParam2 = string.Empty;
            Param clock1 = null;
            Param clock2 = null;
            float floatBuffer;
            Param codeParam;
            var chkParam = string.Empty;

            lblOpCode.Text = m_CurrentOpCode.Code;
            lblOpCode.Tag = m_CurrentOpCode.Key;
            var text = m_CurrentOpCode.ObsText;
            foreach (var storedField in m_storedFields)
            {
                var control = storedField.GuiControl;
                if (control == null)
                    continue;
                codeParam = storedField.CatalogParam;
                if (codeParam == null)
                    continue;
                // Do not handle texts for params that do not have placeholders (those params are mostly displayed always)
                if (string.IsNullOrWhiteSpace(codeParam.Placeholder))
                    continue;
                var controlColumnId = storedField.CatalogColumnID;
                // Image combos contribute the value of the selected image item.
                if (control is ImageComboBox)
                {
                    var imageCbo = (ImageComboBox)control;
                    chkParam = (imageCbo.SelectedItem != null)
                        ? Convert.ToString(((ImageSelectionListItem)imageCbo.SelectedItem).Value)
                        : string.Empty;
                }
                else if (control is ComboBox)
                    chkParam = ComboBoxParamText(control as ComboBox);
                else if (control is ClockRange)
                    chkParam = storedField.GetObsTextValue;
                else
                    chkParam = control.Text;
                // The clock is assembled after the loop, because both hands feed a single
                // placeholder.
                if (codeParam.Placeholder.ToUpper().Equals("CLOCK"))
                {
                    if (controlColumnId == WCW.OBS_PARAMETER1)
                    {
                        clock1 = codeParam;
                        chkParam1 = chkParam;
                    }
                    else
                    {
                        clock2 = codeParam;
                        chkParam2 = chkParam;
                    }
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(chkParam))
                    {
                        // With placeholder "{W}", value "2.5", DisplayFmt "0.0" and unit "mm", the
                        // piece becomes "2.5 mm", so "Crack {W}" reads "Crack 2.5 mm"; an empty
                        // value removes the placeholder.
                        if ((!string.IsNullOrEmpty(codeParam.DisplayFmt)) &&
                            (float.TryParse(chkParam, out floatBuffer)))
                        // if a displayformat is present in the entry and the string is numeric -> use this format for the new text
                        {
                            chkParam = floatBuffer.ToString(codeParam.DisplayFmt);
                        }
                        // Add the prefix if present
                        if (codeParam.Prefix != null)
                            chkParam = codeParam.Prefix + " " + chkParam;
                        // Add the unit if present
                        if (codeParam.Unit != null)
                            chkParam = chkParam + " " + codeParam.Unit;
                        // Add the suffix if present
                        if (codeParam.Suffix != null)
                            chkParam = chkParam + " " + codeParam.Suffix;
                        // Add a "space" to separate the previous text
                        chkParam = " " + chkParam;
                    }
                    // Replace the placeholder with the formatted parameter text
                    text = text.Replace(codeParam.Placeholder, chkParam.Trim());
                    // Both quote tokens defined in WCW are turned into spaces after each
                    // substitution, and the text is trimmed.
                    text = text.Replace(WCW.SINGLEDOUBLEQUOTE, " ").Replace(WCW.DOUBLEDOUBLEQUOTE, " ").Trim();
                }
            }

            if (chkParam1 != "") // clock parameters are set
            {
                var prefixBuffer = clock1.Prefix;
                // A prefix holding two alternatives separated by ';' uses the first when both
                // hands are set and the second when only one is; "A;B" gives "A" or "B".
                if (prefixBuffer.Contains(";"))
                {
                    var prefixSplit = prefixBuffer.Split(';');
                    prefixBuffer = prefixSplit[((chkParam2 != "") ? 0 : 1)];
                }
                // Joins prefix, hand and suffix for hand 1, and for hand 2 when set, with single
                // spaces before filling the clock placeholder.
                var clock = new List<string>();
                clock.Add(prefixBuffer);
                clock.Add(chkParam1);
                clock.Add(clock1.Suffix);

                if (chkParam2 != "") // second clock hand is set
                {
                    clock.Add(clock2.Prefix);
                    clock.Add(chkParam2);
                    clock.Add(clock2.Suffix);
                }
                chkParam = String.Join(" ", clock);
                text = text.Replace(clock1.Placeholder, chkParam.Trim());
            }

            // Removes a clock placeholder left unfilled when no first hand was entered.
            if (clock1 != null)
            {
                text = text.Replace(clock1.Placeholder, "");
            }

            lblOpCodeText.Text = text.Replace(WCW.SINGLEDOUBLEQUOTE, " ").Replace(WCW.DOUBLEDOUBLEQUOTE, " ")
                .Trim();
        }

        /// <summary>
        /// Works in two passes when an OSD connection exists and OSD-first saving is configured or
        /// forced: the first call sends the text to the OSD, records the video time and returns,
        /// and the next call does the save. The save resolves the distance, checks
        /// continuous-defect spacing, copies parameter 1 into its character column and calls the
        /// dialog's Save.
        /// </summary>
        public void Save(bool forceTextToOSD = false)
        {
            if ((Super.WinCanCOMM != null) &&
                (UISettings.Current.GeneralSettings_ObsSaveOSDFirst || forceTextToOSD))
            {
                if (!m_TextDisplayedToOSD || forceTextToOSD)
                {
                    // A paused live recording is resumed before the time counter is read.
                    if ((Super.MainVideoContainer.CurrentMode == VideoContainer.ContainerMode.LiveVideo) &&
                        (Super.MainVideoContainer.CurrentRecordPaused))
                    {
                        Super.MainVideoContainer.Record("");
                    }

                    m_MPEGPosition = "#MPG:" + Super.MainVideoContainer.GetCurrentTimeCounter();

                    Super.WinCanCOMM.ExecuteFunction(TORLATIX.WinCanCOMM_V4.WinCanCOMM.Functions.WK_OSD_WriteText, 2, 0, 0,
                        TheOpText);
                    m_TextDisplayedToOSD = true;
                    // Returning here leaves the record unsaved; the next Save call, unless forced,
                    // skips this block because m_TextDisplayedToOSD is true.
                    new InfoBubble(TORLATIX.Core.Translation.Msg("TORLATIX.App.WinCan.VX.OBS_CONTROLS.Obs1", "Msg_0", "TEXT send to OSD", new object[]{
					})).Show();
                    return;
                }
            }

            // Cleared before any early return below, so a cancelled save starts again with a fresh
            // OSD pass.
            m_TextDisplayedToOSD = false;

            m_Distance = -9999;
            // Edits pre-fill the distance prompt with the stored distance (SECOBS) or depth
            // (NODOBS); new observations get no pre-fill. A null result cancels the save.
            if (m_EditObservation != null)
            {
                decimal? osdDistance = null;
                if (m_EditObservation.GetType().Equals(typeof (SECOBS)))
                {
                    osdDistance = Super.GetOSDDistanceOrEnterDistance(((SECOBS) m_EditObservation).OBS_Distance, true);
                }
                else
                {
                    osdDistance = Super.GetOSDDistanceOrEnterDistance(((NODOBS) m_EditObservation).OBS_Depth, true);
                }
                if (osdDistance == null)
                    return;
                m_Distance = osdDistance.Value;
            }
            else
            {
                var osdDistance = Super.GetOSDDistanceOrEnterDistance(null, false);
                if (osdDistance == null)
                    return;
                m_Distance = osdDistance.Value;
            }
            // The OSD pass stores the time counter with a "#MPG:" prefix; stripping 5 characters
            // removes that prefix, so a stored "#MPG:00:01:23" yields
            // "00:01:23". Without the prefix the counter is read fresh at save time.
            if ((m_MPEGPosition != null) && (m_MPEGPosition.StartsWith("#MPG:")))
                m_MPEGPosition = m_MPEGPosition.Substring(5);
            else
                m_MPEGPosition = Super.MainVideoContainer.GetCurrentTimeCounter();

            if (m_StartContDefectObservation != null)
            {
                // Reflection covers both record types: section records have OBS_Distance and node
                // records OBS_Depth.
                var propDistance = m_StartContDefectObservation.GetType().GetProperty("OBS_Distance");
                if (propDistance == null)
                {
                    propDistance = m_StartContDefectObservation.GetType().GetProperty("OBS_Depth");
                }
                var startDistObs = (decimal) propDistance.GetValue(m_StartContDefectObservation, null);
                // The closing observation must lie beyond the start; start 12.0 with current 12.0
                // is rejected.
                if (startDistObs >= m_Distance)
                {
                    MessageBox.Show(TORLATIX.Core.Translation.Msg("TORLATIX.App.WinCan.VX.OBS_CONTROLS.Obs1", "Msg_1", "The Distance of the StartContDefect {0} must be smaller than the distance from this observation.", new object[]{
					startDistObs}), TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // For templates whose key contains "JPG", the gap must be at least 1 m when the
                // key also contains "CROPPED" and at least 3 m otherwise; start 10.0 with current
                // 12.5 gives 2.5 and aborts for a non-cropped template.
                if (WCProject.CurrentProject.CurrentTemplateNode.TPL_Key.ToUpper().Contains("JPG"))
                {
                    if (WCProject.CurrentProject.CurrentTemplateNode.TPL_Key.ToUpper().Contains("CROPPED"))
                    {
                        if (m_Distance - startDistObs < 1)
                        {
                            MessageBox.Show("The Distance of the StartContDefect and the following one must be greater that 1m. Otherwise there might be quality issues.",
                                TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                    else
                    {
                        if (m_Distance - startDistObs < 3)
                        {
                            MessageBox.Show("The Distance of the StartContDefect and the following one should be greater that 3m. Otherwise there might be quality issues.",
                                TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }
            }

            // If the OBS_PARAM_CHR1 field is blank, it takes the integer from the OBS_PARAMETER1
            // field as text, for example 3 gives "3"; only the first matching field of each kind
            // is used.
            foreach (var storedField in m_storedFields)
            {
                if ((storedField.GuiControl == null) || (storedField.DatabaseColumnID != WCW.OBS_PARAMETER1))
                {
                    continue;
                }

                foreach (var sf1 in m_storedFields)
                {
                    if (sf1.DatabaseColumnID != WCW.OBS_PARAM_CHR1) continue;

                    var chrCh = sf1.GetValueString;
                    var intP1 = storedField.GetValueInt;
                    if (intP1 != null && String.IsNullOrWhiteSpace(chrCh))
                        sf1.GuiControl.Text = intP1.ToString();
                    break;
                }
                break;
            }

            // After a successful dialog save the grids return to the top level and the search view
            // is activated.
            if (m_ObsDialog.Save())
            {
                if (m_ObsDialog != null)
                {
                    ResetLayout();
                    m_ObsDialog.ActivateSearch();
                }
            }
        }

        /// <summary>
        /// Returns OBS_CD_Code1 (the number SetCD stored) of the start observation without its first character, trimmed;
        /// values of length 0 or 1 are returned unchanged, and the result is empty when no
        /// continuous defect is being closed.
        /// </summary>
        public string StartCDNumberForClose
        {
            get
            {
                var strObsParam1 = string.Empty;
                if (m_StartContDefectObservation != null)
                {
                    // Read by reflection so either record type works; a stored value "C12 " gives
                    // "12".
                    strObsParam1 =
                        Convert.ToString(
                            m_StartContDefectObservation.GetType().GetProperty("OBS_CD_Code1").GetValue(
                                m_StartContDefectObservation, null));
                    if (strObsParam1.Length > 1)
                        strObsParam1 = strObsParam1.Substring(1).Trim();
                }
                return strObsParam1;
            }
        }

        /// <summary>
        ///     The distance in meter of the observation
        /// </summary>
        public decimal Distance
        {
            get { return m_Distance; }
            set { m_Distance = value; }
        }

        /// <summary>
        /// After the save pass it holds the time counter without the "#MPG:" prefix.
        /// </summary>
        public string MPEGPosition
        {
            get { return m_MPEGPosition; }
        }

        /// <summary>
        /// Re-reads the graphical-clock switch and the required-field colour from configuration
        /// each time, so they take effect for panels built afterwards, then clears the layout.
        /// </summary>
        public void Reset()
        {
            m_EditObservation = null;
            m_graphicalClock = TORLATIX.WinCan.Common.Application.Configuration.GetFirstSettingBool(
                "GraphicalClock", false);
            var colorString = TORLATIX.WinCan.Common.Application.Configuration.GetFirstSettingString(
                "Color/RequiredFieldColor", "#FFFFD8");
            // A blank configured colour falls back to the same default as a missing one.
            if (string.IsNullOrWhiteSpace(colorString))
            {
                colorString = "#FFFFD8";
            }
            m_RequiredFieldColor = TORLATIX.Core.Core.CoreLib.ToColor(colorString);

            ResetLayout();
        }

        /// <summary>
        /// Applies the dialog's row style to all five grids and shows only the code-class level;
        /// with no stored fields left, CheckObsEntryOk reports the entry as incomplete.
        /// </summary>
        public void ResetLayout()
        {
            datagridCodeClass.RowsDefaultCellStyle = m_ObsDialog.m_RowDefaultStyle;
            datagridBaseCode.RowsDefaultCellStyle = m_ObsDialog.m_RowDefaultStyle;
            datagridExt1.RowsDefaultCellStyle = m_ObsDialog.m_RowDefaultStyle;
            datagridExt2.RowsDefaultCellStyle = m_ObsDialog.m_RowDefaultStyle;
            datagridExt3.RowsDefaultCellStyle = m_ObsDialog.m_RowDefaultStyle;
            lblOpCode.Text = "";
            lblOpCodeText.Text = "";

            UpdateDataGrids(new CatalogEntry());
            CheckObsEntryOk();
        }

        #endregion

        /// <summary>
        /// Restores the whole display for one entry: its chain becomes the current chain, the panel
        /// and tags are cleared, the code-class grid is refilled, and SelectCodeInGrid runs level
        /// by level. Given an extension-1 entry with no children, the code-class, base-code and
        /// extension-1 grids show their selections, the panel gets its parameters, and the lower
        /// grids are hidden.
        /// </summary>
        private void UpdateDataGrids(CatalogEntry catalogEntry)
        {
            m_CurrentCodeClass = catalogEntry.CC;
            m_CurrentBaseCode = catalogEntry.BC;
            m_CurrentCharExt1 = catalogEntry.CE1;
            m_CurrentCharExt2 = catalogEntry.CE2;
            m_CurrentCharExt3 = catalogEntry.CE3;
            m_CurrentOpCode = null;

            datagridCodeClass.Tag = null;
            datagridBaseCode.Tag = null;
            datagridExt1.Tag = null;
            datagridExt2.Tag = null;
            datagridExt3.Tag = null;
            ClearParameterPanel();
            // Any pending continuous-defect close is dropped on every refresh.
            m_StartContDefectObservation = null;

            lblOpCode.Text = "";
            lblOpCodeText.Text = "";

            datagridCodeClass.Visible = true;
            datagridCodeClass.Focus();
            FillDataGrid(datagridCodeClass, m_catalogCache);

            CatalogEntry nextCurrent = null;
            var updateCurrentOpCode = false;
            // The current fields of the next level are passed by reference, so a single child
            // selected by one call is the entry the next call opens.
            SelectCodeInGrid(m_CurrentCodeClass, datagridCodeClass, datagridBaseCode, ref m_CurrentBaseCode,
                updateCurrentOpCode);
            SelectCodeInGrid(m_CurrentBaseCode, datagridBaseCode, datagridExt1, ref m_CurrentCharExt1);
            SelectCodeInGrid(m_CurrentCharExt1, datagridExt1, datagridExt2, ref m_CurrentCharExt2);
            SelectCodeInGrid(m_CurrentCharExt2, datagridExt2, datagridExt3, ref m_CurrentCharExt3);
            SelectCodeInGrid(m_CurrentCharExt3, datagridExt3, null, ref nextCurrent);
        }

        /// <summary>
        /// Clears the selection, data source and tag first; a null list leaves the grid empty
        /// without changing its visibility.
        /// </summary>
        private void FillDataGrid(DataGridView dataGrid, List<CatalogEntry> catalogEntryList)
        {
            dataGrid.ClearSelection();
            dataGrid.DataSource = null;
            dataGrid.Tag = null;

            if (catalogEntryList == null)
                return;

            dataGrid.DataSource = catalogEntryList;
            dataGrid.Visible = true;
        }

        #region initialize catalog data

        /// <summary>
        /// Builds the four-level tree in code order. Each entry gets its row index within its
        /// parent, its chain up to itself and both lookup entries. Parameters are read only where a
        /// level has no further extensions, so a base code without extensions carries its own
        /// parameters, and third-level extensions always do.
        /// </summary>
        private void CreateCatalogEntries()
        {
            var codeClasses = m_Catalog.CodeClasses(false, CatalogSortOrder.BY_CODE);
            m_catalogCache = new List<CatalogEntry>();

            for (int i = 0; i < codeClasses.Length; i++)
            {
                var codeClass = codeClasses[i];
                CatalogEntry codeClassEntry;
                codeClassEntry = new CatalogEntry(codeClass, i, tooltipFont);
                m_catalogCache.Add(codeClassEntry);
                codeClassEntry.SetChainCatalogEntries(codeClassEntry);
                AddCatalogEntry(codeClassEntry);

                var baseCodes = codeClass.BaseCodes(false, CatalogSortOrder.BY_CODE);
                for (int i2 = 0; i2 < baseCodes.Length; i2++)
                {
                    var baseCode = baseCodes[i2];
                    CatalogEntry baseCodeEntry;
                    baseCodeEntry = new CatalogEntry(baseCode, i2, tooltipFont);
                    baseCodeEntry.SetChainCatalogEntries(codeClassEntry, baseCodeEntry);
                    AddCatalogEntry(baseCodeEntry);
                    codeClassEntry.AddSubEntry(baseCodeEntry);

                    var charExts1 = baseCode.CharExts(CatalogSortOrder.BY_CODE);
                    if (Enumerable.Count(charExts1) < 1)
                        ReadParameters(baseCodeEntry, baseCode.Params(CatalogSortOrder.BY_CODE));

                    for (int i3 = 0; i3 < charExts1.Length; i3++)
                    {
                        var charExt1 = charExts1[i3];
                        CatalogEntry charExt1Entry;
                        charExt1Entry = new CatalogEntry(charExt1, i3, tooltipFont);
                        charExt1Entry.SetChainCatalogEntries(codeClassEntry, baseCodeEntry, charExt1Entry);
                        AddCatalogEntry(charExt1Entry);
                        baseCodeEntry.AddSubEntry(charExt1Entry);

                        var charExts2 = charExt1.CharExts(CatalogSortOrder.BY_CODE);
                        if (Enumerable.Count(charExts2) < 1)
                            ReadParameters(charExt1Entry, charExt1.Params(CatalogSortOrder.BY_CODE));

                        for (int i4 = 0; i4 < charExts2.Length; i4++)
                        {
                            var charExt2 = charExts2[i4];
                            CatalogEntry charExt2Entry;
                            charExt2Entry = new CatalogEntry(charExt2, i4, tooltipFont);
                            charExt2Entry.SetChainCatalogEntries(codeClassEntry, baseCodeEntry, charExt1Entry,
                                charExt2Entry);
                            AddCatalogEntry(charExt2Entry);
                            charExt1Entry.AddSubEntry(charExt2Entry);

                            var charExts3 = charExt2.CharExts(CatalogSortOrder.BY_CODE);
                            if (Enumerable.Count(charExts3) < 1)
                                ReadParameters(charExt2Entry, charExt2.Params(CatalogSortOrder.BY_CODE));

                            for (int i5 = 0; i5 < charExts3.Length; i5++)
                            {
                                HasCharExt3 = true;
                                var charExt3 = charExts3[i5];
                                CatalogEntry charExt3Entry;
                                charExt3Entry = new CatalogEntry(charExt3, i5, tooltipFont);
                                charExt3Entry.SetChainCatalogEntries(codeClassEntry, baseCodeEntry, charExt1Entry,
                                    charExt2Entry, charExt3Entry);
                                AddCatalogEntry(charExt3Entry);
                                charExt2Entry.AddSubEntry(charExt3Entry);
                                ReadParameters(charExt3Entry, charExt3.Params(CatalogSortOrder.BY_CODE));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Later entries with the same Key or Code replace earlier ones; code classes all have Code
        /// "", so only the last of them stays reachable by code.
        /// </summary>
        private void AddCatalogEntry(CatalogEntry catalogEntry)
        {
            m_CatalogEntryByGuid[catalogEntry.Key] = catalogEntry;
            m_CatalogEntryByCode[catalogEntry.Code] = catalogEntry;
        }

        /// <summary>
        /// First finds the first OBS_PARAMETER1 and OBS_PARAMETER2 parameters (column compared
        /// without case). Then adds parameters in catalog order, except that the first CLOCK
        /// placeholder is replaced by those two, recorded as Clock1 and Clock2, and later CLOCK
        /// placeholders are dropped. Parameters with a blank column ID are ignored. For [P1
        /// (OBS_Parameter1, CLOCK), P2 (OBS_Parameter2, CLOCK), X] the result is [P1, P2, X].
        /// </summary>
        private void ReadParameters(CatalogEntry catalogEntry, Param[] codeParamsFromCat)
        {
            Param param1Buffer = null;
            Param param2Buffer = null;

            foreach (var codeParamFromCat in codeParamsFromCat)
            {
                if (string.IsNullOrWhiteSpace(codeParamFromCat.Column_ID))
                {
                    continue;
                }

                var columnUp = codeParamFromCat.Column_ID.ToUpper();
                if ((param1Buffer == null) && columnUp.Equals(WCW.OBS_PARAMETER1.ToUpper()))
                {
                    param1Buffer = codeParamFromCat;
                }
                else
                {
                    if ((param2Buffer == null) && columnUp.Equals(WCW.OBS_PARAMETER2.ToUpper()))
                    {
                        param2Buffer = codeParamFromCat;
                    }

                    if (param1Buffer != null && param2Buffer != null)
                        break;
                }
            }
            var addedClockPos = ((param1Buffer != null) || (param2Buffer != null));
            foreach (var codeParamFromCat in codeParamsFromCat)
            {
                if (string.IsNullOrWhiteSpace(codeParamFromCat.Column_ID))
                {
                    continue;
                }

                if ((codeParamFromCat.Placeholder != null) && (codeParamFromCat.Placeholder.ToUpper().Equals("CLOCK")))
                {
                    if (addedClockPos)
                    {
                        if (param1Buffer != null)
                        {
                            catalogEntry.AddParameter(param1Buffer);
                            catalogEntry.Clock1 = param1Buffer;
                        }
                        if (param2Buffer != null)
                        {
                            catalogEntry.AddParameter(param2Buffer);
                            catalogEntry.Clock2 = param2Buffer;
                        }
                        addedClockPos = false;
                    }
                }
                else
                {
                    catalogEntry.AddParameter(codeParamFromCat);
                }
            }
        }

        #endregion

        #region save methods

        public CatalogEntry CurrentOpCode
        {
            get { return m_CurrentOpCode; }
        }

        /// <summary>
        ///     TheCodeClass
        /// </summary>
        public CatalogEntry TheCodeClass
        {
            get { return m_CurrentCodeClass; }
        }

        /// <summary>
        /// Reads the label that SetOpText fills, so it is empty after a reset.
        /// </summary>
        public string TheOpCode
        {
            get { return lblOpCode.Text; }
        }

        public string TheOpText
        {
            get { return lblOpCodeText.Text; }
        }

        /// <summary>
        /// Needs a selected operation code, because it dereferences m_CurrentOpCode.
        /// </summary>
        public Guid TheOpCodePK
        {
            get { return m_CurrentOpCode.Key; }
        }

        #endregion
        /// <summary>
        /// Returns the live list itself, which is cleared and refilled whenever the parameter panel
        /// is rebuilt.
        /// </summary>
        public List<StoredField> GetStoredFields()
        {
            return m_storedFields;
        }

        /// <summary>
        /// Prefers the list item's Caption, then Internal, then ItemEx, and falls back to the
        /// combo's selected text; a selected item is expected to be a ListItem.
        /// </summary>
        private string ComboBoxParamText(ComboBox cbo)
        {
            if (cbo.SelectedItem == null)
                return cbo.SelectedText;

            var listItem = cbo.SelectedItem as ListItem;
            if (!string.IsNullOrEmpty(listItem.Caption))
                return listItem.Caption;
            if (!string.IsNullOrEmpty(listItem.Internal))
                return listItem.Internal;
            if (!string.IsNullOrEmpty(listItem.ItemEx))
                return listItem.ItemEx;
            return cbo.SelectedText;
        }

        /// <summary>
        /// The entry counts as complete only if stored fields exist and every visible mandatory
        /// field with a catalog parameter has a value; the first failure ends the check. A ListItem
        /// with an empty Guid key, an unselected combo with no text, a ClockRange whose first hand
        /// is below 1, or a failed deep validation all count as missing, while checkboxes never do.
        /// </summary>
        private void CheckObsEntryOk()
        {
            bool result = m_storedFields.Count > 0;
            Param codeParam;
            foreach (var storedField in m_storedFields)
            {
                var control = storedField.GuiControl;
                if (control == null)
                    continue;
                codeParam = storedField.CatalogParam;
                if (codeParam == null)
                    continue;
                if (!codeParam.Mandatory)
                    continue;
                // The image combo is tested before the general ComboBox branch because it is a
                // ComboBox too, and its items are not ListItems.
                if (control is ImageComboBox)
                {
                    bool isSelected = false;
                    var imageCbo = (ImageComboBox)control;
                    if (imageCbo.SelectedItem != null)
                    {
                        var imageSelectionListItem = ((ImageSelectionListItem)imageCbo.SelectedItem);
                        if (Convert.ToString(imageSelectionListItem.Value) != "")
                        {
                            isSelected = true;
                        }
                    }
                    if (!isSelected)
                    {
                        result = false;
                    }
                }
                else
                {
                    if (control is CheckBox)
                        continue;
                    if (control is ComboBox)
                    {
                        var comboBox = control as ComboBox;
                        if (comboBox.SelectedItem != null)
                        {
                            if (((ListItem)comboBox.SelectedItem).Key.Equals(Guid.Empty))
                            {
                                result = false;
                            }
                        }
                        else if (comboBox.SelectedText == "")
                        {
                            result = false;
                        }
                    }
                    else if (control is ClockRange)
                    {
                        var clockBox = control as ClockRange;
                        if (clockBox.Clock1 < 1)
                        {
                            result = false;
                        }
                    }
                    else if (control is TextBoxValidate)
                    {
                        var test = control as TextBoxValidate;
                        bool deep = true;
                        if (!test.IsValid(deep))
                        {
                            result = false;
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(control.Text))
                        {
                            result = false;
                        }
                    }
                }
                if (!result)
                    break;
            }
            ObsEntryOk = result;
        }

        #region edit observation methods      

        /// <summary>
        /// Called from ObservationEntryDialog for edit existing observation
        /// </summary>
        /// <param name="theObservation"></param>
        public void EditObservation(EntityObject theObservation)
        {
            m_EditObservation = theObservation;

            if (theObservation.GetType().Equals(typeof(SECOBS)))
            {
                var seco = (SECOBS)theObservation;
                OpenCode(seco.OBS_OpCode, seco.OBS_Code_REF);
            }
            else if (theObservation.GetType().Equals(typeof(NODOBS)))
            {
                var node = (NODOBS)theObservation;
                OpenCode(node.OBS_OpCode, node.OBS_Code_REF);
            }

            EditObservation_SetParams();
            SetOpText();
            CheckObsEntryOk();
        }

        private void SetParamValue(string paramName, string paramValue, bool disable = false)
        {
            SetParamValue((key => key == paramName), (key => paramValue), disable);
        }

        /// <summary>
        /// Writes clk1 into the OBS_PARAMETER1 fields and clk2 into the OBS_PARAMETER2 fields.
        /// </summary>
        private void UpdateClockPosition(int clk1, int clk2)
        {
            var paramsToUpdate = new Dictionary<string, int>();
            paramsToUpdate[WCW.OBS_PARAMETER1] = clk1;
            paramsToUpdate[WCW.OBS_PARAMETER2] = clk2;
            SetParamValue(key => (paramsToUpdate.ContainsKey(key)), key => (paramsToUpdate[key]));
        }

        /// <summary>
        /// For each stored field with a control, the catalog column ID is tried first and the
        /// database column ID second; a match receives keyValue's result. Enabled is set on every
        /// matched control, so calls without disable enable them again.
        /// </summary>
        private void SetParamValue(Func<string, bool> hasKey, Func<string, object> keyValue, bool disable = false)
        {
            foreach (var storedField in m_storedFields)
            {
                var control = storedField.GuiControl;
                if (control == null)
                    continue;
                var controlColumnId = storedField.CatalogColumnID;
                if (!hasKey(controlColumnId))
                {
                    controlColumnId = storedField.DatabaseColumnID;
                    if (!hasKey(controlColumnId))
                        continue;
                }

                storedField.SetValue(keyValue(controlColumnId));
                control.Enabled = !disable;
            }
        }

        /// <summary>
        /// Maps property names of the edited record to values; a field with column "OBS_Parameter1"
        /// receives the record's OBS_Parameter1 value, for example 5.
        /// </summary>
        private void EditObservation_SetParams()
        {
            var edt = m_EditObservation.GetType();
            var props = edt.GetProperties().Select(t => new {t.Name, t}).ToDictionary(t => t.Name, t => t.t);

            SetParamValue(key => props.ContainsKey(key), 
                key => props[key].GetValue(m_EditObservation, null));
        }
        #endregion


        /// <summary>
        /// A node of the catalog tree, used both as a grid row and as the holder of its own chain
        /// of ancestors.
        /// </summary>
        public class CatalogEntry
        {
            /// <summary>
            /// Stays null for leaves rather than empty; SelectCodeInGrid tests for null to decide
            /// between a grid below and the parameter panel.
            /// </summary>
            public List<CatalogEntry> SubEntries;           
            public List<Param> Params;
            public string Tooltip;
            /// <summary>
            /// Defaults to true; only base codes read a real value, so code classes and extensions
            /// always stay virtual.
            /// </summary>
            public bool Virtual;
            public long TypeFlags;
            public string ObsText;
            public int RowNr;

            public string Code { get; set; }
            public string Text { get; set; }
            public Guid Key { get; set; }
            /// <summary>
            /// Chain from code class down to this entry, with the entry itself in its own level's
            /// slot and the deeper slots null.
            /// </summary>
            public CatalogEntry CC { get; set; }
            public CatalogEntry BC { get; set; }
            public CatalogEntry CE1 { get; set; }
            public CatalogEntry CE2 { get; set; }
            public CatalogEntry CE3 { get; set; }
            /// <summary>
            /// The OBS_PARAMETER1 and OBS_PARAMETER2 parameters that stand in for a CLOCK
            /// placeholder, set by ReadParameters.
            /// </summary>
            public Param Clock1 { get; set; }
            public Param Clock2 { get; set; }

            /// <summary>
            ///     Constructor
            /// </summary>
            public CatalogEntry()
            {
                SubEntries = null;
                Params = null;
                Virtual = true;
                ObsText = null;
            }

            public CatalogEntry(object tag, int rowNr, Font font)
            {
                SubEntries = null;
                Params = null;
                Virtual = true;
                ObsText = null;

                Init(tag);

                // Init puts "##" between the heading and the remarks; after wrapping to width 400
                // with the given font, each "##" becomes a newline.
                Tooltip = Super.ToolTipLineBreak(Tooltip, font, 400).Replace(m_tooltipLineBreak, Environment.NewLine);
                RowNr = rowNr;
            }

            protected static string m_tooltipLineBreak = "##";


            /// <summary>
            /// Fills the entry from a code class, a base code or an extension; for any other object
            /// nothing is set.
            /// </summary>
            private void Init(object tag)
            {
                var codeClass = tag as CodeClass;
                if (codeClass != null)
                {
                    Key = codeClass.Key;
                    // Code classes have no code, and their tooltip is the remarks or, if these are
                    // blank, the item text.
                    Code = "";
                    Text = codeClass.Item;
                    Tooltip = string.IsNullOrWhiteSpace(codeClass.Remarks) ? codeClass.Item : codeClass.Remarks;
                }
                else
                {
                    var baseCode = tag as BaseCode;
                    if (baseCode != null)
                    {
                        Key = baseCode.Key;
                        Code = baseCode.Code;
                        Text = baseCode.Item;
                        Tooltip = new StringBuilder(baseCode.Code).Append(' ').Append(baseCode.Item).Append(
                            m_tooltipLineBreak).Append(baseCode.Remarks).ToString();
                        TypeFlags = baseCode.TypeFlags;
                        Virtual = baseCode.IsVirtual;
                        // The observation text falls back to the item text when the catalog gives
                        // none.
                        ObsText = (baseCode.ObsText != null) ? baseCode.ObsText : baseCode.Item;
                    }
                    else
                    {
                        var charExt = tag as CharExt;
                        if (charExt != null)
                        {
                            Key = charExt.Key;
                            Code = charExt.Code;
                            Text = charExt.Item;
                            Tooltip = new StringBuilder(charExt.Code).Append(' ').Append(charExt.Item).Append(
                                m_tooltipLineBreak).Append(charExt.Remarks).ToString();
                            TypeFlags = charExt.TypeFlags;
                            ObsText = (charExt.ObsText != null) ? charExt.ObsText : charExt.Item;
                        }
                    }
                }
            }

            public void SetChainCatalogEntries(CatalogEntry cc, CatalogEntry bc = null, CatalogEntry ce1 = null,
                CatalogEntry ce2 = null, CatalogEntry ce3 = null)
            {
                CC = cc;
                BC = bc;
                CE1 = ce1;
                CE2 = ce2;
                CE3 = ce3;
            }

            /// <summary>
            /// Created on first use, so SubEntries is non-null only for entries that have children.
            /// </summary>
            public void AddSubEntry(CatalogEntry subEntry)
            {
                if (SubEntries == null)
                    SubEntries = new List<CatalogEntry>();
                SubEntries.Add(subEntry);
            }

            public void AddParameter(Param param)
            {
                if (Params == null)
                    Params = new List<Param>();
                Params.Add(param);
            }
        }


        /// <summary>
        /// Pairs a parameter control with the handlers attached to it; each setter subscribes at
        /// once and keeps the reference, so RemoveEventHandlers can detach exactly what was
        /// attached.
        /// </summary>
        private class ParamControlEventHandlers
        {
            public Control ParamControl { get; protected set; }

            private KeyEventHandler m_KeyDown;
            private EventHandler m_SelectedValueChanged;
            private CancelEventHandler m_Validating;
            private EventHandler m_TextChanged;

            public KeyEventHandler KeyDown
            {
                set
                {
                    m_KeyDown = value;
                    ParamControl.KeyDown += m_KeyDown;
                }
            }

            /// <summary>
            /// Valid only for ListControl-based controls such as the combo boxes.
            /// </summary>
            public EventHandler SelectedValueChanged
            {
                set
                {
                    m_SelectedValueChanged = value;
                    ((ParamControl as ListControl).SelectedValueChanged) += m_SelectedValueChanged;
                }
            }

            public CancelEventHandler Validating
            {
                set
                {
                    m_Validating = value;
                    ParamControl.Validating += m_Validating;
                }
            }

            public EventHandler TextChanged
            {
                set
                {
                    m_TextChanged = value;
                    ParamControl.TextChanged += m_TextChanged;
                }
            }

            public ParamControlEventHandlers(Control control)
            {
                ParamControl = control;
            }

            /// <summary>
            /// Detaches each stored handler and forgets it, so a second call does nothing.
            /// </summary>
            public void RemoveEventHandlers()
            {
                if (m_KeyDown != null)
                {
                    ParamControl.KeyDown -= m_KeyDown;
                    m_KeyDown = null;
                }
                if (m_SelectedValueChanged != null)
                {
                    (ParamControl as ListControl).SelectedValueChanged -= m_SelectedValueChanged;
                    m_SelectedValueChanged = null;
                }
                if (m_Validating != null)
                {
                    ParamControl.Validating -= m_Validating;
                    m_Validating = null;
                }
                if (m_TextChanged != null)
                {
                    ParamControl.TextChanged -= m_TextChanged;
                    m_TextChanged = null;
                }
            }
        }
    }
}
