/*
 * Holds the state of a Windows Forms user control: lists of CatalogColumn definitions, lists of
 * AdvancedItem entries, behaviour flags, the currently selected DataRow for each level,
 * configuration and path values, and the tab, splitter, grid, editor and info-box controls. Field
 * initializers run first, then the constructor calls InitializeComponent, InitializeColumns and
 * InitializeEditors in that fixed order. Its public members are the constructor, two column lists,
 * the OnDirty event and the LoadFromXML flag. The rest is private state for the control. Only the
 * enforce-constraints flag comes from configuration; every other flag starts from a fixed literal.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Data;
using TORLATIX.WinCan.CONTENT_EDITORS;
using TORLATIX.WinCan.UI;
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using TORLATIX.Data.DatabaseObjects;
using System.Resources;
using System.Linq.Expressions;
using Infragistics.Win.UltraWinGrid;

namespace TORLATIX.App.WinCan.VX.CONTENT_EDITORS
{
    public partial class ObservationCatalogEditor : UserControl
    {
        /// <summary>
        /// Every field initializer, including the configuration read for m_loadEnforceConstraints,
        /// has finished before this body runs, so all three setup calls see those starting values.
        /// An exception from any of the three calls ends construction and leaves no usable control.
        /// </summary>
        public ObservationCatalogEditor() { InitializeComponent(); InitializeColumns(); InitializeEditors(); }

        /// <summary>
        /// None of these CatalogColumn lists has an initializer, so each is null until assigned.
        /// m_catalogCols and m_catLogCols differ by one letter's case but are separate fields, so
        /// changing one leaves the other untouched.
        /// </summary>
        private List<CatalogColumn> m_catalogCols;
        private List<CatalogColumn> m_catLogCols;
        private List<CatalogColumn> m_catTrashCols;
        private List<CatalogColumn> m_codeClassCols;
        private List<CatalogColumn> m_baseCodeCols;
        private List<CatalogColumn> m_charExt1Cols;
        private List<CatalogColumn> m_charExt2Cols;
        private List<CatalogColumn> m_paramXCols;
        private List<CatalogColumn> m_paramCols;
        private List<CatalogColumn> m_paramTypeCols;
        private List<CatalogColumn> m_codeTypeCols;
        private List<CatalogColumn> m_profileXCols;
        private List<CatalogColumn> m_listClassCols;
        private List<CatalogColumn> m_listItemCols;
        private List<CatalogColumn> m_datCols;
        private List<CatalogColumn> m_columnCols;
        private List<CatalogColumn> m_columnListCols;
        private List<CatalogColumn> m_scoreBCCols; 
        private List<CatalogColumn> m_ratingCols;
        private List<CatalogColumn> m_ratObjCols;
        private List<CatalogColumn> m_ratOvrCols;
        private List<CatalogColumn> m_ratParamCols;
        /// <summary>
        /// The AdvancedItem lists are likewise declared without initializers and stay null until
        /// assigned. Both the list-prefixed and mask-prefixed names are kept exactly as declared.
        /// </summary>
        private List<AdvancedItem> m_listObjectType;
        private List<AdvancedItem> m_maskStyleFlag;
        private List<AdvancedItem> m_listDataType;
        private List<AdvancedItem> m_listUnit;
        private List<AdvancedItem> m_maskParamTypeFlag;
        private List<AdvancedItem> m_listFlagType;
        private List<AdvancedItem> m_maskListClassTypeFlag;
        private List<AdvancedItem> m_listConstruction;
        private List<AdvancedItem> m_listClockType;
        private List<AdvancedItem> m_listDAT;
        private List<AdvancedItem> m_maskColTypeFlag;
        private List<AdvancedItem> m_listListClass;
        private List<AdvancedItem> m_listListClassID;
        private List<AdvancedItem> m_listColumnID;
        private List<AdvancedItem> m_maskCodeTypeFlag;
        private List<AdvancedItem> m_listReferenceID;
        private List<AdvancedItem> m_listOperator;
        private List<AdvancedItem> m_listTargetType;
        private List<AdvancedItem> m_listParamID;
        private List<AdvancedItem> m_listNodePart;
        private List<AdvancedItem> m_listCodeExtension;

        /// <summary>
        /// Both getters return the stored List reference itself rather than a copy. A caller that
        /// adds or removes entries therefore changes the list this control holds. Either getter
        /// returns null while its field is unassigned.
        /// </summary>
        public List<CatalogColumn> CatalogCols { get { return this.m_catalogCols; } }
        public List<CatalogColumn> ProfileXCols { get { return this.m_profileXCols; } }

        /// <summary>
        /// While nothing has subscribed, the event's backing delegate is null, so any code raising
        /// it must check for null first or it throws NullReferenceException.
        /// </summary>
        public event BaseCatalogEditor_OnDirty OnDirty;

        /// <summary>
        /// Starting values for the delete, logging, view and PH options. Each is a separate literal
        /// that no shown code links to another: for example m_deleteNewItems starts true while
        /// m_deleteAllItems and m_deleteImmediately start false.
        /// </summary>
        private Boolean m_deleteDisabled = false;
        private Boolean m_deleteNewItems = true;
        private Boolean m_deleteAllItems = false;
        private Boolean m_deleteImmediately = false;
        private Boolean m_loggingDisabled = false;
        private Boolean m_loggingNewItems = true;
        private Boolean m_loggingDeletedItems = true;
        private Boolean m_loggingAddedProfiles = true;
        private Boolean m_loggingSave = true;
        private Boolean m_loggingExports = true;
        private Boolean m_viewLogShowAll = false;
        private Boolean m_viewTrashShowAll = false;
        private Boolean m_viewDeletedShow = true;
        private Boolean m_autoAppendPH = true;
        private Boolean m_autoDeletePH = false;                 
        private Boolean m_loadFromXML = false;
        /// <summary>
        /// Evaluated once per instance, before the constructor body. GetSettings is given "True" as
        /// its fallback. Boolean.Parse accepts only "true" or "false" in any letter case, with
        /// surrounding whitespace allowed. Any other stored text throws FormatException, and that
        /// exception aborts creation of the control.
        /// </summary>
        private Boolean m_loadEnforceConstraints = Boolean.Parse(AdvancedConfigEditor.GetSettings("LoadCatalogConstraints", "True"));
        private TextWriter m_textWriter = null;
        /// <summary>
        /// Null means no replacement Guid is set, and HasValue tells that case apart from every
        /// real Guid value.
        /// </summary>
        private Guid? m_catalogReplacement = null;
        /// <summary>
        /// Not created by its declaration, so it is null until assigned. Once created,
        /// Dictionary.Add throws on a duplicate key, while indexer assignment overwrites the
        /// existing entry.
        /// </summary>
        private Dictionary<Guid, Guid> m_keyReplacement;
        /// <summary>
        /// These Int32 fields have no initializer and start at 0, so sizes and the copy error
        /// counter read as zero until set.
        /// </summary>
        private int m_editorProfileSize;
        private int m_editorObsSize;
        private int m_editorRatSize;
        private int m_copyErrCounter;
        /// <summary>
        /// The current-row fields start as null and m_currentStyle as 0. Code reading them before
        /// any selection has been stored must handle those defaults.
        /// </summary>
        private DataRow m_currentCatalog;
        private Int64 m_currentStyle;
        private DataRow m_currentCodeClass;
        private DataRow m_currentBaseCode;
        private List<BaseCatalogEditor.AppendixRating> m_appendix;
        private DataRow m_currentCharExt1;
        private DataRow m_currentCharExt2;
        private DataRow m_currentProfile;
        private DataRow m_currentListClass;
        private DataRow m_currentDAT;
        private DataRow m_currentColumn;
        private DataRow m_currentColumnLC;
        private DataRow m_currentScoreClass;
        private TORLATIX.WinCan.Database.SystemDatabase m_systemDatabase;
        private TORLATIX.WinCan.ProgramConfig m_programConfig;
        private String m_userName;
        private System.String m_workstationName;
        private String m_catalogPath;
        private String m_schemaPath;
        private String m_memoPath;
        private String m_defaultSchema;
        private TORLATIX.WinCan.Standards.CatalogBase m_catalogBase;
        private ConnectionInfo m_defaultCatatalogInfo;
        private ConnectionInfo m_loadedCatalogInfo;
        /// <summary>
        /// Starts false for each new instance, independent of m_loadFromXML and of the
        /// ConnectionInfo fields above, which also start null.
        /// </summary>
        private Boolean m_catalogLoaded = false;
        private ObservationCatalogEditor_OnUpdateProgress m_onUpdateProgress;
        private ObservationCatalogEditor_OnLoadedStatus m_onLoadedStatus;
        /// <summary>
        /// Explicitly null, which matches the default for a delegate field. Invoking it without a
        /// null check throws NullReferenceException.
        /// </summary>
        private BaseCatalogEditor_OnError m_onError = null;
        private System.String m_protocolFilePath;
        private ToolStripMenuItem m_removeScoreClassMenuItem;

        /// <summary>
        /// The layout and editor controls are declared without initializers, so each is null until
        /// assigned.
        /// </summary>
        private TabControl tabMain;
        private TabPage tabMainCatalog;
        private TabPage tabMainProfile;
        private TabPage tabMainObservation;
        private TabPage tabMainScoring;
        private TabPage tabMainRehabilitation;
        private AdvancedSplitter splitObservation;
        private BaseCatalogEditor editorObsExt2;
        private BaseCatalogEditor editorObsExt1;
        private BaseCatalogEditor editorObsBC;
        private BaseCatalogEditor editorObsClass;
        private BaseCatalogEditor editorObsParam;
        private TabControl tabCatalog;
        private TabPage tabCatalogParam;
        private TabPage tabCatalogCodeType;
        private AdvancedSplitter splitCatalog;
        private CatalogEditor editorCatalog;
        private TabPage tabCatalogGeneral;
        private AdvancedSplitter splitParameter;
        private BaseCatalogEditor editorParameter;
        private BaseCatalogEditor editorParamType;
        private BaseCatalogEditor editorCodeType;
        private AdvancedSplitter splitProfile;
        private TabControl tabProfile1;
        private TabPage tabProfileGeneral;
        private BaseCatalogEditor editorProfile;
        private TabControl tabProfile2;
        private TabPage tabProfileList;
        private TabPage tabProfileColumn;
        private AdvancedSplitter splitProfileList;
        private BaseCatalogEditor editorListClass;
        private BaseCatalogEditor editorListItem;
        private Panel panelInfo3;
        private AdvancedSplitter splitProfileColumn;
        private BaseCatalogEditor editorColumn;
        private BaseCatalogEditor editorDAT;
        private BaseCatalogEditor editorColumnList;
        private AdvancedSplitter splitScoring;
        private BaseCatalogEditor editorScoringClass;
        private BaseCatalogEditor editorRating;
        private BaseCatalogEditor editorRatObj;
        private BaseCatalogEditor editorRatOvr;
        private BaseCatalogEditor editorRatParam;
        private Panel panelInfo2;
        private Panel panelInfo1;
        private TextBox textSchemaVersion;
        private Label label3;
        private TextBox textSchemaFileName;
        private Label label2;
        private TextBox textFileName;
        private Label label1;
        private TextBox textSchemaMemo;
        private Label label5;
        private TextBox textSchemaDate;
        private Label label4;
        private TextBox textNoOfProfiles;
        private Label label6;
        private TextBox textNoOfCatalogs;
        private Label label7;
        private TextBox textNoOfParameters;
        private Label label13;
        private TextBox textNoOfColumns;
        private Label label12;
        private TextBox textNoOfListClasses;
        private Label label11;
        private TextBox textNoOfExtensions;
        private Label label10;
        private TextBox textNoOfBaseCodes;
        private Label label9;
        private TextBox textNoOfCodeClasses;
        private Label label8;
        private TextBox textNoOfRatings;
        private Label label14;
        private TabControl tabControl1;
        private TabPage tabPage1;
        /// <summary>
        /// Two grids sit on separate tab pages of tabControl1, and each has its own deleted-items
        /// count box declared nearby.
        /// </summary>
        private AdvancedUltraGrid ultraGridLog;
        private TabPage tabPage2;
        private AdvancedUltraGrid ultraGridTrash;
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem contextMenuDelete;
        private ToolStripMenuItem contextMenuUndo;
        private TextBox textNoOfDeletedItems;
        private Label label15;

        /// <summary>
        /// Plain wrapper over m_loadFromXML, which starts false. Setting it performs no validation
        /// and raises no OnDirty event, so any reaction to a change must come from the code that
        /// reads the flag.
        /// </summary>
        public Boolean LoadFromXML
        { get { return this.m_loadFromXML; } set { this.m_loadFromXML = value; } }
    }
}
