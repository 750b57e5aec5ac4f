/*
 * Hosts one document window: a navigator tree docked on the left, a splitter, and a panel that
 * receives a content editor picked by document type when the form is first shown. After that, a
 * caller opens either a project, which builds this document's own user database from a project
 * directory, or a template, which borrows the application-wide databases. Both paths give the
 * databases to the editor and then fill the navigator tree, which ends by running the model
 * toolbar command. Tree selections and toolbar clicks become filter strings for node-list queries,
 * and each result is pushed to the editor as its navigator source. The last selected field and key
 * are kept here and handed back to the editor through the OnGetSelected callback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

using TORLATIX.Core;
using TORLATIX.Core.IO;
using TORLATIX.Core.UI;

using TORLATIX.Data;

using TORLATIX.WinCan;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Database;
using TORLATIX.WinCan.Data.EF;

using TORLATIX.WinCan.UI;

using TORLATIX.App.WinCan.VX.CONTENT_EDITORS;
using TORLATIX.App.WinCan.VX.CONTENT;

namespace TORLATIX.App.WinCan.VX
{
    /// <summary>
    /// One instance per open document window, numbered by the caller; it becomes the application's
    /// current document whenever it is activated.
    /// </summary>
    public class Document : Form, IDocument
    {

        #region variables and properties
        /// <summary>
        /// Per-document environment created in Init; it holds only this document's user connector
        /// and user database, while the system database always comes from the application-wide
        /// environment.
        /// </summary>
        private TORLATIX.WinCan.Common.Environment m_environment = null;
        [Browsable(false), ReadOnly(true)]
        public TORLATIX.WinCan.Common.Environment Environment
        {
            get { return m_environment; }
        }

        /// <summary>
        /// Used in the default window title when no project name is given.
        /// </summary>
        private int m_documentNumber = 0;
        [Browsable(false), ReadOnly(true)]
        public int DocumentNumber
        {
            get { return m_documentNumber; }
        }

        private string m_documentID = null;
        [Browsable(false), ReadOnly(true)]
        public string DocumentID
        {
            get { return m_documentID; }
        }

        private TORLATIX.WinCan.DocumentType m_documentType = TORLATIX.WinCan.DocumentType.None;
        [Browsable(false), ReadOnly(true)]
        public TORLATIX.WinCan.DocumentType DocumentType
        {
            get { return m_documentType; }
        }

        /// <summary>
        /// Created by LoadEditor on the Shown event and null before then, so every member that
        /// calls into it (NotifyInactivity, key forwarding, OpenProject, OpenTemplate, the tree
        /// handlers) must run after the form has been shown.
        /// </summary>
        private BaseContentEditor m_documentEditor = null;
        [Browsable(false), ReadOnly(true)]
        public IDocumentEditor DocumentEditor
        {
            get { return m_documentEditor; }
        }


        /// <summary>
        /// Set only by OpenProject from the user database; it stays null for documents opened with
        /// OpenTemplate.
        /// </summary>
        private Project m_currentProject = null;
        [Browsable(false), ReadOnly(true)]
        public Project CurrentProject
        {
            get { return m_currentProject; }
        }
        #endregion

        /// <summary>
        /// Container passed to the second constructor; null when the parameterless constructor is
        /// used.
        /// </summary>
        private MainForm m_documentContainer = null;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="documentType"></param>
        private void LoadEditor(TORLATIX.WinCan.DocumentType documentType)
        {
            // Layout is suspended on both the form and the panel so that adding the docked editor
            // does not lay out midway; both are resumed without forcing an immediate layout pass.
            SuspendLayout();
            panelDocument.SuspendLayout();

            // Home, Client and any unlisted type all get the generic editor; only Template gets
            // its own editor class.
            switch (documentType)
            {
                case TORLATIX.WinCan.DocumentType.Home:
                    m_documentEditor = new UnknownContentEditor();
                    break;
                case TORLATIX.WinCan.DocumentType.Client:
                    m_documentEditor = new UnknownContentEditor();
                    break;
                case TORLATIX.WinCan.DocumentType.Template:
                    m_documentEditor = new TemplateContentEditor();
                    break;

                default:
                    m_documentEditor = new UnknownContentEditor();
                    break;

            }

            m_documentEditor.Location = new System.Drawing.Point(0, 0);
            // The explicit size starts the editor at the panel's current size, and Fill docking
            // then keeps it matched when the panel resizes.
            m_documentEditor.Size = new System.Drawing.Size(panelDocument.Width, panelDocument.Height);
            m_documentEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            m_documentEditor.Name = "homeContentEditor";
            m_documentEditor.TabIndex = 0;
            // The editor shares the form's navigator tree rather than owning one of its own.
            m_documentEditor.NavigatorTree = navigatorTree;

            panelDocument.Controls.Add(m_documentEditor);
            panelDocument.ResumeLayout(false);
            ResumeLayout(false);
        }

        private void LoadOther(TORLATIX.WinCan.DocumentType documentType)
        {

        }

        private void Document_Activated(object sender, EventArgs e)
        {
            // Any code that reads the application's current document will see whichever document
            // window was most recently activated.
            TORLATIX.WinCan.Common.Application.CurrentDocument = this;
        }

        private void Document_ResizeEnd(object sender, EventArgs e)
        {
        }

        private void Document_Shown(object sender, EventArgs e)
        {
            // The editor exists only from this point on, and MakeGeometry is called right after it
            // has been added to the panel.
            LoadEditor(m_documentType);
            m_documentEditor.MakeGeometry();
        }

        private void Document_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A user database exists only after OpenProject, so template documents and documents
            // that never opened a project commit nothing on close.
            if (m_environment.UserDatabase != null)
                m_environment.UserDatabase.Commit();
        }

        private void Document_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void Init()
        {
            // Each document gets a fresh environment; both constructors call this after
            // InitializeComponent.
            m_environment = new TORLATIX.WinCan.Common.Environment();
        }

        /// <summary>
        /// Leaves number 0, ID null and type None, so the generic editor is loaded and the title
        /// defaults to the number 0.
        /// </summary>
        public Document()
        {
            InitializeComponent();
            Init();
        }

        /// <param name="documentContainer"></param>
        /// <param name="documentNumber"></param>
        /// <param name="documentID"></param>
        /// <param name="documentType"></param>
        public Document(
            MainForm documentContainer,
            int documentNumber,
            string documentID = null,
            TORLATIX.WinCan.DocumentType documentType = TORLATIX.WinCan.DocumentType.None)
        {
            // Fields are assigned before InitializeComponent; the designer code below does not
            // read any of them.
            m_documentContainer = documentContainer;
            m_documentNumber = documentNumber;
            m_documentID = documentID;
            m_documentType = documentType;

            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Hides Form.Show rather than overriding it: the title is set only when this is called
        /// through a Document reference, and a call through a Form reference skips SetTitle.
        /// </summary>
        public new void Show()
        {
            SetTitle();
            base.Show();
        }

        public void NotifyInactivity()
        {
            // Requires the editor to exist, which means the form must have been shown first.
            m_documentEditor.NotifyInactivity();
        }


        /// <param name="proj"></param>
        private void SetTitle(string proj = null)
        {
            // Template documents always get the translated title and ignore proj. Other documents
            // use the project text when it is given, otherwise the number, so document 3 opened
            // without a project is titled "Dokument 3".
            switch (m_documentType)
            {
                case TORLATIX.WinCan.DocumentType.Template:
                    Text = Translation.Txt("Main", "Model", "Modell {0}");
                    break;
                default:
                    if (proj != null)
                        Text = proj;
                    else
                        Text = "Dokument " + m_documentNumber;
                    break;
            }
        }

        /// <summary>
        /// Always read from the application-wide environment, so every document shares the same
        /// system database.
        /// </summary>
        private TORLATIX.WinCan.Database.SystemDatabase SystemDatabase
        {
            get
            {
                return TORLATIX.WinCan.Common.Application.Environment.SystemDatabase;
            }
        }

        /// <summary>
        /// This document's own user database; null until OpenProject assigns it through the setter.
        /// </summary>
        private TORLATIX.WinCan.Database.UserDatabase UserDatabase
        {
            get
            {
                return m_environment.UserDatabase;
            }
            set
            {
                m_environment.UserDatabase = value;
            }
        }

        private TORLATIX.WinCan.Database.MetaDatabase MetaDatabase
        {
            get
            {
                // The null check lets FillNavigatorTree run for template documents, which never
                // set a user database here.
                if (m_environment.UserDatabase == null)
                    return null;
                return m_environment.UserDatabase.MetaDatabase;
            }
        }

        /// <param name="sender"></param>
        /// <param name="selectedField"></param>
        /// <param name="selectedKey"></param>
        private void OnGetSelected(object sender, out string selectedField, out Guid? selectedKey)
        {
            // Answers the editor's request for the current selection with the values last set by
            // navigatorTree_DataNodeSelected, or with nulls after the overview command.
            selectedField = m_selectedField;
            selectedKey = m_selectedKey;
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void navigatorTree_DataNodeSelected(object sender, NavigatorTreeEventArgs e)
        {
            // The field is cleared first, so origins that never set one (network, section,
            // message, physicals, states, template) report a null field together with the node's
            // key.
            m_selectedField = null;
            m_selectedKey = e.Node.Key;

            // Starts empty; for project map, created-by and assigned-to nodes the editor's source
            // is left as it was.
            List<NavigatorObjects> navigatorSource = new List<NavigatorObjects>();

            switch (e.Node.DataOrigin)
            {
                case NavigatorTreeEventArgs.MODEL_HOME:
                    m_selectedField = NavigatorTreeEventArgs.MODEL_HOME_FIELD;
                    // The filter has the form FIELD='key', with the nullable Guid formatted inside
                    // single quotes, for example CLIENT_FIELD='<node guid>'.
                    navigatorSource = UserDatabase.NODENavigatorShortList(m_selectedField + "='" + m_selectedKey + "'").ToList();
                    m_documentEditor.NavigatorSource = navigatorSource;
                    break;

                case NavigatorTreeEventArgs.CLIENT:
                    m_selectedField = NavigatorTreeEventArgs.CLIENT_FIELD;
                    navigatorSource = UserDatabase.NODENavigatorShortList(m_selectedField + "='" + m_selectedKey + "'").ToList();
                    m_documentEditor.NavigatorSource = navigatorSource;
                    break;

                case NavigatorTreeEventArgs.PROJECT:
                    m_selectedField = NavigatorTreeEventArgs.PROJECT_FIELD;
                    navigatorSource = UserDatabase.NODENavigatorShortList(m_selectedField + "='" + m_selectedKey + "'").ToList();
                    m_documentEditor.NavigatorSource = navigatorSource;
                    break;

                case NavigatorTreeEventArgs.PROJECT_MAP:
                    break;

                case NavigatorTreeEventArgs.INSPECTION:
                    m_selectedField = NavigatorTreeEventArgs.INSPECTION_FIELD;
                    navigatorSource = UserDatabase.NODENavigatorShortList(m_selectedField + "='" + m_selectedKey + "'").ToList();
                    m_documentEditor.NavigatorSource = navigatorSource;
                    break;

                case NavigatorTreeEventArgs.NETWORK:
                    // Network nodes use the participant query with NETWORK_FIELD, but the field is
                    // not stored, so OnGetSelected still returns null for it.
                    navigatorSource = UserDatabase.NODENavigatorShortListByParticipant(NavigatorTreeEventArgs.NETWORK_FIELD + "='" + m_selectedKey + "'").ToList();
                    m_documentEditor.NavigatorSource = navigatorSource;
                    break;

                case NavigatorTreeEventArgs.SECTION:
                    // A section is resolved to its from and to node references, and the filter
                    // matches either node by NETWORK_FIELD.
                    Section section = UserDatabase.FindSectionByPK(m_selectedKey.Value);
                    if (Section.IsValid(section))
                    {
                        string filter = "";
                        if (section.Data.OBJ_FromNode_REF != null)
                            filter += NavigatorTreeEventArgs.NETWORK_FIELD + "='" + section.Data.OBJ_FromNode_REF + "' OR ";
                        if (section.Data.OBJ_ToNode_REF != null)
                            filter += NavigatorTreeEventArgs.NETWORK_FIELD + "='" + section.Data.OBJ_ToNode_REF + "' OR ";

                        // Removes the trailing " OR " (4 characters): with both references set,
                        // "F='a' OR F='b' OR " becomes "F='a' OR F='b'". With neither set, the
                        // empty string is passed to the query unchanged.
                        if (filter != "")
                            filter = filter.Substring(0, filter.Length - 4);

                        navigatorSource = UserDatabase.NODENavigatorShortList(filter).ToList();
                        m_documentEditor.NavigatorSource = navigatorSource;
                    }
                    break;

                case NavigatorTreeEventArgs.CREATED_BY:
                    break;

                case NavigatorTreeEventArgs.ASSIGNED_TO:
                    break;

                case NavigatorTreeEventArgs.MESSAGE:
                    // Message, physicals and states nodes query through the inspection-based list
                    // and leave the selected field null.
                    m_documentEditor.NavigatorSource = UserDatabase.NODENavigatorShortListByInspection(NavigatorTreeEventArgs.MESSAGE_FIELD + "='" + m_selectedKey + "'").ToList();
                    break;

                case NavigatorTreeEventArgs.PHYSICALS:
                    m_documentEditor.NavigatorSource = UserDatabase.NODENavigatorShortListByInspection(NavigatorTreeEventArgs.PHYSICALS_FIELD + "='" + m_selectedKey + "'").ToList();
                    break;

                case NavigatorTreeEventArgs.STATES:
                    m_documentEditor.NavigatorSource = UserDatabase.NODENavigatorShortListByInspection(NavigatorTreeEventArgs.STATES_FIELD + "='" + m_selectedKey + "'").ToList();
                    break;

                case NavigatorTreeEventArgs.MLTEMPLATE:
                    // Templates are looked up in the system database, not the user database. A
                    // valid one produces a one-item source holding its key; an invalid one leaves
                    // the editor's source unchanged.
                    SysTemplate model = SystemDatabase.FindSysTemplateByPK(m_selectedKey.Value);
                    if (SysTemplate.IsValid(model))
                    {
                        navigatorSource.Add(new NavigatorObjects(model.PrimaryKey));
                        m_documentEditor.NavigatorSource = navigatorSource;
                    }
                    break;
            }
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void navigatorTree_ParagraphNodeSelected(object sender, NavigatorTreeEventArgs e)
        {

        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void navigatorTree_MoreNodeSelected(object sender, NavigatorTreeEventArgs e)
        {

        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void navigatorTree_NodeError(object sender, NavigatorTreeEventArgs e)
        {
        }

        private void BuildTemplateTree()
        {
            // Each catalog base type becomes a first-level paragraph, and one extra slot at the
            // end holds the Favorites paragraph. With 3 base types, indices 0 to 2 get NextLevel 1
            // and index 3 gets NextLevel 3.
            string[] xml = SystemDatabase.CatalogBaseTypes();
            NavigatorParagraph[] templateLevel = new NavigatorParagraph[xml.Length + 1];
            int counter = 0;
            for (; counter < xml.Length; counter++)
            {
                templateLevel[counter] = new NavigatorParagraph
                {
                    Name = xml[counter],
                    IconName = null,
                    NextLevel = 1,
                    Visible = true
                };
            }
            templateLevel[xml.Length] = new NavigatorParagraph
            {
                Name = Translation.Txt("Main", "Favorites", "Favoriten"),
                IconName = null,
                NextLevel = 3,
                Visible = true
            };
            string filter = null;
            // Users below level 9 see only the catalog directories allocated to them; at level 9
            // and above the filter stays null and no restriction is passed.
            if (TORLATIX.WinCan.Common.Application.CurrentUser.UserLevel < 9)
            {
                // The user filter constant is followed by the user's key and a closing quote, so
                // the constant supplies the opening quote.
                CATUX[] userAlloc = TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.CATUXS(NavigatorTreeToolBox.MODEL_TEMPLATE_USER_FILTER + TORLATIX.WinCan.Common.Application.CurrentUser.PrimaryKey + "'");
                if (userAlloc.Length > 0)
                {
                    // The filter starts as null, and C# string concatenation treats null as empty.
                    // Each allocated directory is appended with " OR ", the trailing " OR " is
                    // cut, and the result is parenthesised, so two directories a and b give "(Xa'
                    // OR Xb')", where X is the next-filter constant.
                    foreach (CATUX uA in userAlloc)
                        filter += NavigatorTreeToolBox.MODEL_TEMPLATE_NEXT_FILTER + uA.CUX_CatalogDir_FK + "' OR ";
                    if (filter.Length > 4)
                        filter = filter.Substring(0, filter.Length - 4);
                    filter = "(" + filter + ")";
                }
                else
                    filter = NavigatorTreeToolBox.MODEL_TEMPLATE_NEXT_FILTER + Guid.NewGuid() + "'";
            }
            // Uses the levels built by the toolbox, with level 0's paragraphs replaced by the
            // base-type and Favorites paragraphs built above; this assumes at least one level is
            // returned.
            NavigatorTreeDataSource[] localLevels = NavigatorTreeToolBox.ModelTemplateDirectory(SystemDatabase.GetDatabaseType(), null, filter);
            localLevels[0].Paragraphs = templateLevel;

            navigatorTree.Levels = localLevels;
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void navigatorTree_ToolStripItemClicked(object sender, NavigatorTreeCmdArgs e)
        {
            List<NavigatorObjects> navigatorSource;
            // The switch keys on the clicked item's name; search, import, export and open
            // currently do nothing.
            switch (e.ItemClickedName)
            {
                case NavigatorTreeCmdArgs.CMD_MODEL:
                    // Template documents get the catalog tree from the system database. Every
                    // other type reads the user database's type, so those documents need
                    // OpenProject to have run first.
                    if (m_documentType == TORLATIX.WinCan.DocumentType.Template)
                    {
                        BuildTemplateTree();
                    }
                    else
                        navigatorTree.Levels = NavigatorTreeToolBox.ModelMainNodeNavigator(UserDatabase.GetDatabaseType());
                    navigatorTree.BuildTree(false);
                    break;

                case NavigatorTreeCmdArgs.CMD_JOBS:
                    // The jobs tree is offered only to Home documents; for any other type the
                    // click has no effect.
                    if (m_documentType == TORLATIX.WinCan.DocumentType.Home)
                    {
                        navigatorTree.Levels = NavigatorTreeToolBox.ModelMainJobNavigator(UserDatabase.GetDatabaseType());
                        navigatorTree.BuildTree(false);
                    }
                    break;

                case NavigatorTreeCmdArgs.CMD_OVERVIEW:
                    // Overview clears the selection, so the editor's OnGetSelected callback
                    // receives nulls afterwards.
                    m_selectedField = null;
                    m_selectedKey = null;
                    if (m_documentType == TORLATIX.WinCan.DocumentType.Template)
                    {
                        BuildTemplateTree();
                        navigatorTree.BuildTree(true);
                    }
                    else
                    {
                        navigatorSource = UserDatabase.NODENavigatorShortList().ToList();
                        m_documentEditor.NavigatorSource = navigatorSource;
                        // An empty node list asks the editor to run its "overview new project"
                        // action, the same rule OpenProject applies.
                        if (navigatorSource.Count < 1)
                        {
                            m_documentEditor.PerformAction("overview new project");
                        }
                    }
                    break;

                case NavigatorTreeCmdArgs.CMD_SEARCH:
                    break;

                case NavigatorTreeCmdArgs.CMD_IMPORT:
                    break;

                case NavigatorTreeCmdArgs.CMD_EXPORT:
                    break;

                case NavigatorTreeCmdArgs.CMD_OPEN:
                    break;
            }
        }

        /// <param name="sender"></param>
        /// <param name="fromMethod"></param>
        /// <param name="currentState"></param>
        /// <param name="priorState"></param>
        private void OnDatabaseError(object sender, string fromMethod, ObjectState currentState, ObjectState priorState)
        {
            // The sender is cast to Database, so this handler must only be attached to a
            // Database's OnError event, as OpenProject does.
            DatabaseStatus view = new DatabaseStatus(TORLATIX.WinCan.Common.Application.Title);
            view.ShowDialog((TORLATIX.WinCan.Database.Database)sender, fromMethod, currentState, priorState);
        }

        /// <param name="projectDir"></param>
        /// <returns></returns>
        public UserDatabase OpenProject(TORLATIX.WinCan.Business.ProjectDir projectDir)
        {
            Cursor.Current = Cursors.WaitCursor;
            // The user connector wraps a connector built from the project directory's connection
            // and names it "User".
            m_environment.UserConnector = new DataConnector(new DataConnector(projectDir.GetConnection()),
                                    "User", true);
            UserDatabase = new UserDatabase(m_environment.UserConnector);

            // Reads the project, the system and user versions, and attaches the meta database; the
            // attach makes UserDatabase.MetaDatabase available to the MetaDatabase property that
            // FillNavigatorTree reads.
            m_currentProject = UserDatabase.CurrentProject();
            SysVers sysVers = SystemDatabase.Version();
            UserVers userVers = UserDatabase.Version();
            MetaVers metaVers = UserDatabase.AttachMetaDb();

            UserDatabase db = UserDatabase;
            // The error handler is attached only after the queries above, so errors raised by
            // those calls happen before it is in place.
            db.OnError += new Database_OnError(OnDatabaseError);

            // The title becomes "Projekt", the project key, two spaces, and the user database
            // version text.
            string proj = "Projekt "
                                                                        + m_currentProject.Data.PRJ_Key + "  "
                                                                        + userVers.Text;

            SetTitle(proj);

            // Databases and project are given to the editor before it is shown and before the
            // navigator source is assigned.
            m_documentEditor.SystemDatabase = SystemDatabase;
            m_documentEditor.UserDatabase = UserDatabase;
            m_documentEditor.CurrentProject = CurrentProject;
            m_documentEditor.OnGetSelected += new Document_OnGetSelected(OnGetSelected);
            m_documentEditor.Show();


            List<NavigatorObjects> navigatorSource = UserDatabase.NODENavigatorShortList().ToList();

            m_documentEditor.NavigatorSource = navigatorSource;
            if (navigatorSource.Count < 1)
            {
                m_documentEditor.PerformAction("overview new project");
            }

            // Filling the tree comes last because it runs the model command, which needs this
            // document's user database.
            FillNavigatorTree();

            Cursor.Current = Cursors.Default;
            return UserDatabase;
        }

        /// <param name="userDatabase"></param>
        public void OpenTemplate(UserDatabase userDatabase)
        {
            // Uses the application-wide databases without assigning this document's user database,
            // so MetaDatabase returns null and closing commits nothing. For a non-Template
            // document, the model command run by FillNavigatorTree would need this document's user
            // database, which this method never sets.
            Cursor.Current = Cursors.WaitCursor;
            m_documentEditor.SystemDatabase = TORLATIX.WinCan.Common.Application.Environment.SystemDatabase;
            if (TORLATIX.WinCan.Common.Application.Environment.UserDatabase != null)
            {
                m_documentEditor.UserDatabase = TORLATIX.WinCan.Common.Application.Environment.UserDatabase; 
                m_documentEditor.CurrentProject = TORLATIX.WinCan.Common.Application.Environment.UserDatabase.CurrentProject();
            }
            m_documentEditor.OnGetSelected += new Document_OnGetSelected(OnGetSelected);
            m_documentEditor.Show();
            
            FillNavigatorTree();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// The tree gets its databases before the preset steps, which run in a fixed order:
        /// BeforePreset, Preset on the system database, then AfterPreset in Configure mode.
        /// </summary>
        private void FillNavigatorTree()
        {
            navigatorTree.SystemDatabase = SystemDatabase;
            navigatorTree.UserDatabase = UserDatabase;
            navigatorTree.MetaDatabase = MetaDatabase;

            navigatorTree.BeforePreset();
            navigatorTree.Preset(SystemDatabase);
            navigatorTree.AfterPreset(PresetMode.Configure);

            switch (m_documentType)
            {
                case TORLATIX.WinCan.DocumentType.Template:
                    // Only template documents relabel the first two tree types; other documents
                    // keep the empty labels set by the designer.
                    navigatorTree.TreeType1Text = "Templates";
                    navigatorTree.TreeType2Text = "Favorites";
                    break;

                default:
                    break;
            }
            // Simulates a click on the model toolbar item by building a throwaway button whose
            // Name is CMD_MODEL, which is the value the handler switches on.
            navigatorTree_ToolStripItemClicked(navigatorTree, new NavigatorTreeCmdArgs(new ToolStripButton("", null, null, NavigatorTreeCmdArgs.CMD_MODEL)));
        }


        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Document_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Document_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is enabled in the designer code, so keys reach the form before the
            // focused child and are forwarded to the editor here.
            m_documentEditor.PerformKey(sender, e);
        }

        #region private parts
        /// <summary>
        /// Current navigator selection; set by tree node selection, cleared by the overview
        /// command, and read through OnGetSelected.
        /// </summary>
        private string m_selectedField = null;

        private Guid? m_selectedKey = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's component container is disposed here; the child controls are
            // disposed by the base Form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            navigatorTree = new TORLATIX.WinCan.UI.NavigatorTree();
            splitterDocument = new Infragistics.Win.Misc.UltraSplitter();
            panelDocument = new System.Windows.Forms.Panel();
            SuspendLayout();
            // 
            // navigatorTree
            // 
            navigatorTree.AdvancedList_SelectedIndexChanged = null;
            navigatorTree.CatalogDatabase = null;
            navigatorTree.Dock = System.Windows.Forms.DockStyle.Left;
            navigatorTree.Levels = null;
            navigatorTree.Location = new System.Drawing.Point(0, 0);
            navigatorTree.Margin = new System.Windows.Forms.Padding(0);
            navigatorTree.MetaDatabase = null;
            navigatorTree.Name = "navigatorTree";
            navigatorTree.Orientation = System.Windows.Forms.Orientation.Horizontal;
            navigatorTree.Size = new System.Drawing.Size(248, 662);
            navigatorTree.SystemDatabase = null;
            navigatorTree.TabIndex = 0;
            navigatorTree.ToolStripVisible = true;
            navigatorTree.TreeFont = new System.Drawing.Font("Batang", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            navigatorTree.TreeFullRowSelect = false;
            navigatorTree.TreeType1Text = "";
            navigatorTree.TreeType2Text = "";
            navigatorTree.TreeType3Text = "";
            navigatorTree.TreeUseColumns = false;
            navigatorTree.UserDatabase = null;
            navigatorTree.DataNodeSelected += new EventHandler<NavigatorTreeEventArgs>(navigatorTree_DataNodeSelected);
            navigatorTree.MoreNodeSelected += new EventHandler<NavigatorTreeEventArgs>(navigatorTree_MoreNodeSelected);
            navigatorTree.ParagraphNodeSelected += new EventHandler<NavigatorTreeEventArgs>(navigatorTree_ParagraphNodeSelected);
            navigatorTree.NodeError += new EventHandler<NavigatorTreeEventArgs>(navigatorTree_NodeError);
            navigatorTree.ToolStripItemClicked += new EventHandler<NavigatorTreeCmdArgs>(navigatorTree_ToolStripItemClicked);
            // 
            // splitterDocument
            // 
            splitterDocument.Location = new System.Drawing.Point(248, 0);
            splitterDocument.Name = "splitterDocument";
            splitterDocument.RestoreExtent = 0;
            splitterDocument.Size = new System.Drawing.Size(12, 662);
            splitterDocument.TabIndex = 1;
            // 
            // panelDocument
            // 
            panelDocument.Dock = System.Windows.Forms.DockStyle.Fill;
            panelDocument.Location = new System.Drawing.Point(260, 0);
            panelDocument.Name = "panelDocument";
            panelDocument.Size = new System.Drawing.Size(724, 662);
            panelDocument.TabIndex = 2;
            // 
            // Document
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(984, 662);
            Controls.Add(panelDocument);
            Controls.Add(splitterDocument);
            Controls.Add(navigatorTree);
            KeyPreview = true;
            Name = "Document";
            Text = "Document";
            Activated += new EventHandler(Document_Activated);
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(Document_FormClosing);
            FormClosed += new System.Windows.Forms.FormClosedEventHandler(Document_FormClosed);
            Shown += new EventHandler(Document_Shown);
            ResizeEnd += new EventHandler(Document_ResizeEnd);
            KeyDown += new System.Windows.Forms.KeyEventHandler(Document_KeyDown);
            KeyPress += new System.Windows.Forms.KeyPressEventHandler(Document_KeyPress);
            ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// The designer code never creates this container, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private NavigatorTree navigatorTree;
        private Infragistics.Win.Misc.UltraSplitter splitterDocument;
        private System.Windows.Forms.Panel panelDocument;
        #endregion
    }
}
