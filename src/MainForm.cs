/*
 * Main application window: constructing it registers the instance in Super.TheMainForm and builds
 * the controls. Outside the designer it also wires its own and Messaging event handlers, starts a
 * named-pipe server, and starts two UI timers: one for free space and rule status, one that pumps
 * MQHandler. Broadcast messages reach Messaging_NewMessage, which switches on the message kind to
 * toggle the ribbon, module bar and document tabs, pick ribbon tabs, open projects, select objects
 * or reapply templates. Pipe text starting with "<" goes to a background task; any other non-empty
 * text brings the window to the front.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Threading.Tasks;

using System.Data.Entity;

using TORLATIX.Data;
using TORLATIX.Office;
using TORLATIX.Core;
using TORLATIX.Net;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.RESOURCEPOOL;
using TORLATIX.Data.UI;
using TORLATIX.Tech;
using TORLATIX.WinCan.WebIntegration;

using TORLATIX.App.WinCan.VX.Debug;

using TORLATIX.WinCan;
using static TORLATIX.WinCan.Common;
using TORLATIX.WinCan.Database;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Business.Data;
using TORLATIX.WinCan.Data;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Configuration.LANGUAGE;
using TORLATIX.WinCan.Transfer.UI;
using TORLATIX.WinCan.Master;
using TORLATIX.WinCan.Standards;
using TORLATIX.WinCan.Inclination.UI;
using TORLATIX.WinCan.Reporting.UI;
using TORLATIX.WinCan.CrossSection;
using TORLATIX.WinCan.Unfolding;
using TORLATIX.ScanExplorer.Messaging;
using TORLATIX.WinCan.Migration4To5.UI;

using DataSetManipulation;
using DatabaseAccess;

using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win;
using Infragistics.Win.Misc;
using TORLATIX.PhotoAssistant;
using System.Data.Entity.Infrastructure;
using TORLATIX.WinCan.Unfolding.Database;
using TORLATIX.WinCan.Business.Data.Forms;
using System.Data.EntityClient;
using System.Data.Common;
using TORLATIX.AsyncPipes;

using Application = TORLATIX.WinCan.Common.Application;

namespace TORLATIX.App.WinCan.VX
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Native call that brings the window with the given handle to the foreground; the result
        /// comes back as a Win32 BOOL marshalled to a .NET bool.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Bool)]
		private static extern bool SetForegroundWindow(IntPtr hWnd);
        
        /// <summary>
        /// Fully opaque (alpha 255) blue; the light variant below has the same alpha and higher
        /// red, green and blue values.
        /// </summary>
        private Color m_MainColorBlueDark = Color.FromArgb(255, 101, 145, 205);
        private Color m_MainColorBlueLight = Color.FromArgb(255, 190, 218, 254);

        /// <summary>
        /// Inidicates to suppress events while program startup and profile switching
        /// </summary>
        private bool m_LayoutProfileChange = false;

        /// <summary>
        /// Counter of MDI childs
        /// </summary>
        private int m_docNumber = 1;

        /// <summary>
        /// Main connection instance to the WinCan database
        /// </summary>
        private UserDatabase m_userDatabase = null;

        /// <summary>
        /// Connector instance for the progress notification window
        /// </summary>
        private ProgressNotificationReceiver m_ProgressNotificationReceiver = null;

        private ProgressNotification m_ProgressNotification = null;



        /// <summary>
        /// Timer instance for delayed bringnung WinCan on top after open project actions
        /// </summary>
        private Timer m_TimerActivateModuleWinCan = null;

        /// <summary>
        /// Last opened project id. Stored if TimerActivateModuleWinCan will be used.
        /// </summary>
        private Guid m_LastOpenProjectId = Guid.Empty;

        /// <summary>
        /// Timer instance for checking if free sapce on project is available
        /// </summary>
        private Timer m_TimerCheckFreeSpace = null; //vx

        /// <summary>
        /// Created and started by InitializeNamedPipeServer; every text it receives is passed to
        /// NamedPipeServer_NewClientMessage.
        /// </summary>
        private InterprocessServer m_NamedPipeServer = null;

        /// <summary>
        /// These two start empty. When a module is activated, Messaging_NewMessage copies one of
        /// them into the text shown in the collapsed navigation pane.
        /// </summary>
        private string m_NavigationPaneTextWinCan = "";
        private string m_NavigationPaneTextWinCanAnalyst = "";

        private ProgramInfoControl m_ProgramInfoControl = null;

        private bool m_SuppressActiveTabChangedOnTabDocument = false;

        /// <summary>
        /// Holds an instance only between StartActivityMonitor and StopActivityMonitor; it is null
        /// before the first start and after a stop.
        /// </summary>
        private ActivityMonitor m_monitor = null;

        private DirectoryInfo m_ViewerTempDir = null;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Designer-created controls, built by InitializeComponent. DisableRibbonBar and
        /// EnableRibbonBar switch every tool in tlbrManager.Tools on or off as a group.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager tlbrManager;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MainForm_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MainForm_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MainForm_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MainForm_Toolbars_Dock_Area_Top;
        /// <summary>
        /// Panels are looked up by key: pnlInfo1 holds the license text, pnlInfo3 the MDI child
        /// title, and the two progress panels are handed to the progress receiver.
        /// </summary>
        private Infragistics.Win.UltraWinStatusBar.UltraStatusBar barStatus;
        /// <summary>
        /// Module groups are indexed both by position (group 0 becomes active at startup) and by
        /// the Query.TOOLBR_MODULES_KEY_* keys.
        /// </summary>
        private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar tlbrModules;
        private Infragistics.Win.Misc.UltraPanel pnlDocFunctions;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabDocument;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private Infragistics.Win.Misc.UltraLabel lblModuleItem;
        private System.Windows.Forms.Splitter splitter1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
        /// <summary>
        /// Enabled only at the end of Initialize, after MQHandler.Init has run; each tick calls
        /// MQHandler.Tick on the UI thread.
        /// </summary>
        private System.Windows.Forms.Timer mqtimer1;


        private void ActivityMonitor_Idle(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The warning time comes from configuration, while the idle limit is fixed at one minute.
        /// The Idle event is routed to ActivityMonitor_Idle.
        /// </summary>
        private void StartActivityMonitor()
        {
            m_monitor = new ActivityMonitor();
            // The lookup returns an object array. string.Concat turns its first element into text,
            // and a null element becomes an empty string that double.Parse rejects with a
            // FormatException. Parsing uses the current culture, so "0.9" reads as 0.9 only where
            // '.' is the decimal separator.
            m_monitor.WarningMinutes = double.Parse(string.Concat(((object[])Application.Configuration.Get(Parameters.AUTOSELECT_WARNINGTIME, Parameters.AUTOSELECT_WARNINGTIME_DEFAULT, 0.9, true, true, false))[0]));
            m_monitor.MaxMinutesIdle = 1;
            m_monitor.Idle += new EventHandler(ActivityMonitor_Idle);
        }

        /// <summary>
        /// Can be called when no monitor exists. Clearing the field means a second call does
        /// nothing and a later start creates a fresh monitor.
        /// </summary>
        private void StopActivityMonitor()
        {
            if (m_monitor != null)
                m_monitor.Dispose();
            m_monitor = null;
        }

        #region Constructor and Initialization
        
        /// <summary>
        /// The form is stored in Super.TheMainForm before Initialize runs, so any code reached
        /// during initialization that reads that field already sees this instance.
        /// </summary>
        public MainForm()
        {          
            Super.TheMainForm = this;

            Initialize();
        }

        private void Initialize()
        {           
            // Must come first: every later step reads controls that InitializeComponent creates.
            this.InitializeComponent();

            // In the designer only the controls are built; configuration, pipes, timers and
            // messaging stay untouched.
            if (!this.DesignMode)
            {         
                // Each normal start writes false for VIEWER_MODE_STARTED into the common
                // configuration.
                Application.Configuration.SetCommon(Parameters.VIEWER_MODE_STARTED, ConfigControl.AppendEntries, false);
                NamedPipeMessage.Initialize(this);
                
                Super.LoadVXFont();
                
                // The splash screen steps through three translated progress texts in a fixed
                // order: L500 here, then L510 and L512.
                SplashScreenGateway.UpdateProgress(Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "$$$L500"));
                
                // The license panel shows the license header directly followed by the current
                // key's id.
                barStatus.Panels["pnlInfo1"].Text = Parameters.LICENSE_HEADER + Application.Environment.CurrentKey.KeyId;
                //Update Main Win-Can Program Text
                this.tabDocument.Tabs["tab0"].Text = Application.Name;

                // The first module group is made active before the language and icons are set up.
                tlbrModules.Groups[0].Active = true;

      
                SplashScreenGateway.UpdateProgress(Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "$$$L510"));

                InitializeLanguage();
                
                // The window is 60 pixels smaller than the primary working area in each direction.
                // For example, a 1920×1040 working area gives a 1860×980 window.
                this.Height = Screen.PrimaryScreen.WorkingArea.Height - 60;
                this.Width = Screen.PrimaryScreen.WorkingArea.Width - 60;

                // Preset Window Captions in Modules Bar
                tlbrModules.Groups[Query.TOOLBR_MODULES_KEY_PROJECTS].Items.Clear();
                // Each module group gets the same 32×32 icon for both its large and its small
                // header appearance.
                tlbrModules.Groups[Query.TOOLBR_MODULES_KEY_PROJECTS].Settings.AppearancesLarge.HeaderAppearance.Image = ImageResources.WinCanIcon32x32("winshadowvx32");
                tlbrModules.Groups[Query.TOOLBR_MODULES_KEY_PROJECTS].Settings.AppearancesSmall.HeaderAppearance.Image = ImageResources.WinCanIcon32x32("winshadowvx32");
                
                tlbrModules.Groups[Query.TOOLBR_MODULES_KEY_DATA].Settings.AppearancesLarge.HeaderAppearance.Image = ImageResources.WinCanIcon32x32("databaseVX32");
                tlbrModules.Groups[Query.TOOLBR_MODULES_KEY_DATA].Settings.AppearancesSmall.HeaderAppearance.Image = ImageResources.WinCanIcon32x32("databaseVX32");

                tlbrModules.Groups[Query.TOOLBR_MODULES_KEY_ADMINISTRATION].Settings.AppearancesLarge.HeaderAppearance.Image = ImageResources.WinCanIcon32x32("userpictureVX32");
                tlbrModules.Groups[Query.TOOLBR_MODULES_KEY_ADMINISTRATION].Settings.AppearancesSmall.HeaderAppearance.Image = ImageResources.WinCanIcon32x32("userpictureVX32");
                
                tlbrModules.Groups[Query.TOOLBR_MODULES_KEY_ANALYSIS].Settings.AppearancesLarge.HeaderAppearance.Image = ImageResources.WinCanIcon32x32("loupeindocVX32");
                tlbrModules.Groups[Query.TOOLBR_MODULES_KEY_ANALYSIS].Settings.AppearancesSmall.HeaderAppearance.Image = ImageResources.WinCanIcon32x32("loupeindocVX32");

                tlbrModules.Groups[Query.TOOLBR_MODULES_KEY_LAYOUT].Settings.AppearancesLarge.HeaderAppearance.Image = ImageResources.WinCanIcon32x32("graphVX32");
                tlbrModules.Groups[Query.TOOLBR_MODULES_KEY_LAYOUT].Settings.AppearancesSmall.HeaderAppearance.Image = ImageResources.WinCanIcon32x32("graphVX32");


                // The receiver is bound to this form and to the two status panels that show
                // progress step count and version.
                m_ProgressNotificationReceiver = new ProgressNotificationReceiver(this, barStatus.Panels["sbProgressStepCount"], barStatus.Panels["sbProgressVersion"]);                


                // Handlers are attached inside the constructor, before the form is shown, so the
                // Load and Shown handlers registered there still fire.
                InitializeEventHandlers();              
                InitializeNamedPipeServer();
                InitializeUploadManager();


                m_TimerCheckFreeSpace = new System.Windows.Forms.Timer();
                m_TimerCheckFreeSpace.Tick += new EventHandler(TimerCheckFreeSpace_Tick);
                // Every 3000 ms, that is every 3 seconds. As a Windows Forms timer it ticks on the
                // UI thread.
                m_TimerCheckFreeSpace.Interval = 3000;
                m_TimerCheckFreeSpace.Enabled = true;


                SplashScreenGateway.UpdateProgress(Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "$$$L512"));
                // The singleton is initialised before mqtimer1 is enabled, so Tick never runs
                // ahead of Init.
                MQHandler.GetInstance().Init();
                mqtimer1.Enabled = true;
            }
        }

        private void mqtimer1_Tick(object sender, EventArgs e)
        {
            MQHandler.GetInstance().Tick();
        }

        private void InitializeNamedPipeServer()
        {
            m_NamedPipeServer = new InterprocessServer("WinCanNamedPipe");
            // The handler is attached before Run, so the first message received already has a
            // receiver.
            m_NamedPipeServer.NewClientMessage += new InterprocessServer.NewMessageHandler(NamedPipeServer_NewClientMessage);
            m_NamedPipeServer.Run();
        }

        /// <summary>
        /// The text is classified by its first non-blank character. For example, "  &lt;cmd/&gt;"
        /// takes the XML branch because TrimStart removes the leading spaces. Any other non-empty
        /// text counts as the calling process id, and an empty string is ignored.
        /// </summary>
        private void NamedPipeServer_NewClientMessage(String message)
        {
            String callingProcessGuid = message;
            // An XML message from another program goes to the queue that NamedPipeMessage works off when idle.
            if (message.TrimStart().StartsWith("<"))
            {
                // A new MessageScope copies the text, so each task works on its own message while
                // the pipe handler returns at once.
                Task.Factory.StartNew(new MessageScope { message = message }.ProceedMessage);
            }
            else if (callingProcessGuid != "")
            {
                // BeginInvoke posts BringToFront to the UI thread without waiting for it, so the
                // task ends as soon as the call is queued.
                Task.Factory.StartNew(() =>
                {
                    // here we wait for NamedPipeServer to allow the other process to terminate
                    // successfully. after that we should bring us to the foreground
                    this.BeginInvoke(new MethodInvoker(this.BringToFront));
                });
            }
        }

        /// <summary>
        /// In viewer mode the first tick stops the timer, disposes it and clears the field, so it
        /// never ticks again. Otherwise every tick refreshes the project free space and the rule
        /// machine status.
        /// </summary>
        private void TimerCheckFreeSpace_Tick(object sender, EventArgs e)
        {
            if (Super.ViewerMode == true)
            {
                m_TimerCheckFreeSpace.Stop();
                m_TimerCheckFreeSpace.Dispose();
                m_TimerCheckFreeSpace = null;
            }
            else
            {
                UpdateProjectFreeSpace();
                UpdateRuleMachineStatus(); //vx
            }
        }

        /// <summary>
        /// Initializes event handlers
        /// </summary>
        private void InitializeEventHandlers()
        {
            // Subscribes to application-wide message broadcasts and execution requests; the
            // handlers below decide how the main window reacts.
            Messaging.NewMessage += new Messaging.NewMessageHandler(Messaging_NewMessage);
            Messaging.ExecutionRequested += new Messaging.ExecutionRequestedHandler(Messaging_ExecutionRequested);

            this.Load += new EventHandler(MainForm_Load);
            this.Shown += new EventHandler(MainForm_Shown);
            this.FormClosing += new FormClosingEventHandler(MainForm_FormClosing);
            this.MdiChildActivate += new EventHandler(MainForm_MdiChildActivate);
            this.ResizeEnd += new EventHandler(MainForm_ResizeEnd);

            // Ribbon tool changes, module item clicks, module group switches and document tab
            // switches all go to handlers on this form.
            this.tlbrManager.ToolValueChanged += new ToolEventHandler(tlbrManager_ToolValueChanged);
            this.tlbrModules.ItemClick += new ItemClickEventHandler(tlbrModules_ItemClick);
            this.tlbrModules.ActiveGroupChanging += new ActiveGroupChangingEventHandler(tlbrModules_ActiveGroupChanging);
            this.tabDocument.ActiveTabChanged +=new ActiveTabChangedEventHandler(tabDocument_ActiveTabChanged);

        }

        #endregion

        /// <summary>
        /// Refreshing right away makes the status bar repaint with the new child title immediately.
        /// </summary>
        public void MdiChildTitleChanged(string text)
        {
            this.barStatus.Panels["pnlInfo3"].Text = text;            
            this.barStatus.Refresh();
        }

        /// <summary>
        /// Reuses the activation handler, so after the user resizes the main window the active
        /// child is maximized again.
        /// </summary>
        private void MainForm_ResizeEnd(object sender, EventArgs e)
        {
            MainForm_MdiChildActivate(sender, e);
        }        

        /// <summary>
        /// Keeps the active MDI child maximized; when no child is active nothing happens.
        /// </summary>
        private void MainForm_MdiChildActivate(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild != null)
            {
                if (this.ActiveMdiChild.WindowState != FormWindowState.Maximized)
                    this.ActiveMdiChild.WindowState = FormWindowState.Maximized;
            }
        }

        #region MessageHandling

        /// <summary>
        /// Every requested topic is approved, because the returned flag is always true.
        /// </summary>
        private bool Messaging_ExecutionRequested(object sender, ExecutionTopic topic)
        {
            bool Allowed = true;
            return Allowed;
        }

        /// <summary>
        /// Dispatches on the message kind. Closed, closing and cleared notifications return at
        /// once, several kinds fall into a shared break, and the rest change the UI or forward to
        /// project actions using args.
        /// </summary>
        private void Messaging_NewMessage(object sender, Messages message, params object[] args)
        {
            switch (message)
            {
                case Messages.PROJECT_CLOSED:
                case Messages.PROJECT_CLOSING:
                case Messages.DATA_CLEARED:
                    return;

                #region DATA_SAVED

                // Region directives are not statements, so DATA_SAVED and TEMPLATE_SELECTED share
                // the case list below and end in the same break.
                case Messages.DATA_SAVED:
                #endregion

                #region TEMPLATE_SELECTED

                case Messages.TEMPLATE_SELECTED:
                #endregion

                #region ADD_, EDIT_, DELETE_, OPEN_X_FORM

                case Messages.ADD_OBJECT_FORM:
                case Messages.EDIT_OBJECT_FORM:
                case Messages.DELETE_OBJECT_FORM:
                case Messages.OPEN_OBJECT_FORM:
                case Messages.LAYER_MODE_CHANGED:
                    {
                        break;
                    }
                #endregion

                case Messages.PROJECT_OPENED:
                    {
                        break;
                    }

                #region ACTIVATE_

                // The analysis ribbon tab is selected only while the ribbon is expanded, but the
                // navigation pane text is switched either way.
                case Messages.ACTIVATE_MODULE_ANALYSIS:
                    {
                        if (!this.tlbrManager.Ribbon.IsMinimized)
                            this.tlbrManager.Ribbon.SelectedTab = this.tlbrManager.Ribbon.Tabs[Query.TOOLBR_MODULES_KEY_ANALYSIS];

                        this.tlbrModules.GroupSettings.NavigationPaneCollapsedGroupAreaText =
                            m_NavigationPaneTextWinCanAnalyst;
                        break;
                    }
                case Messages.ACTIVATE_MODULE_WINCAN:
                    {
                        this.tlbrModules.GroupSettings.NavigationPaneCollapsedGroupAreaText =
                            m_NavigationPaneTextWinCan;
                        break;
                    }
                case Messages.OPEN_PROJECT:
                    {
                        // args[0] must be a boxed Guid; any other type makes the cast throw
                        // InvalidCastException.
                        WinCan_OpenProject((Guid)args[0], false);
                        break;
                    }
                case Messages.CLEAR_FILTER:
                    {
                        ClearFilter();
                        break;
                    }

                #endregion

                #region ENABLE_, DISABLE_

                // Re-enables every ribbon tool and then reapplies the layout-lock rule inside
                // EnableRibbonBar.
                case Messages.ENABLE_END_APPLICATION:
                    {
                        EnableRibbonBar();
                        break;
                    }
                // After every tool is disabled, End, Options and Help in the application menu are
                // switched back on, so those three stay usable.
                case Messages.DISABLE_END_APPLICATION:
                    {
                        DisableRibbonBar();
                        this.tlbrManager.Ribbon.ApplicationMenu2010.NavigationMenu.Tools["End"].SharedProps.Enabled = true;
                        this.tlbrManager.Ribbon.ApplicationMenu2010.NavigationMenu.Tools["Options"].SharedProps.Enabled = true;
                        this.tlbrManager.Ribbon.ApplicationMenu2010.NavigationMenu.Tools["Help"].SharedProps.Enabled = true;
                        break;
                    }
                case Messages.DISABLE_FUNCTIONS:
                    {
                        DisableFunctions();
                        break;
                    }
                case Messages.ENABLE_FUNCTIONS:
                    {
                        EnableFunctions();
                        break;
                    }
                #endregion

                #region CALL_SELECT_OBJECT

                // With no argument, M122 is reported. Otherwise the current project tries to
                // select args[0], and a false result reports M123 with the object and the project
                // key.
                case Messages.CALL_SELECT_OBJECT:
                    {
                        if (args.Length < 1)
                        {
                            ProgressNotification.ProgressSimple(
                                this, 1,
                                Translation.Msg(
                                "TORLATIX.App.WinCan.VX.MainForm", "$$$M122",
                                "Object not defined or not found. 'CallSelectObject' not executed.", Application.Name
                                    ));
                        }
                        else if (!TORLATIX.WinCan.WCProject.CurrentProject.CallSelectObjectForAny(args[0]))
                        {
                            ProgressNotification.ProgressSimple(
                                this, 1,
                                Translation.Msg(
                                "TORLATIX.App.WinCan.VX.MainForm", "$$$M123",
                                "Object '{0}' not found in Project '{1}'. Can't selected object in Gis.", args[0], TORLATIX.WinCan.WCProject.CurrentProject.ThisProject.PRJ_Key
                                    ));
                        }
                        break;
                    }

                #endregion

                #region REFRESH_TEMPLATE_ASSIGNEMNT

                case Messages.REFRESH_TEMPLATE_ASSIGNEMNT:
                    {
                        // With no argument every open form reapplies its template. With a
                        // SysTemplate argument, only forms whose current template has the same
                        // TPL_PK do.
                        foreach (FormBase form in FormBase.All)
                        {
                            if (
                                (args.Length == 0) ||
                                ((args.Length > 0) && (((SysTemplate)args[0]).Data.TPL_PK.Equals(form.CurrentTemplate.TPL_PK)))
                                )
                            {
                                form.ReApplyTemplate();
                            }
                        }
                        break;
                    }
                #endregion

                #region REFRESH_GUI_LICENSE

                case Messages.REFRESH_GUI_LICENSE:
                case Messages.LICENSE_CHANGED:
                    {
                        // Both refreshes are marshalled with Invoke, which blocks until they
                        // finish. This case runs them only when the message arrives on a thread
                        // other than the UI thread.
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new ApplyLicensingToInterfaceCallback(ApplyLicensingToInterface));
                            this.Invoke(new UpdateStatusBarLicensePanelCallback(UpdateStatusBarLicensePanel));
                        }
                        break;
                    }
                #endregion
            }
            
        }

        /// <summary>
        /// Disables the projects module group, every ribbon tool and the document tab control;
        /// EnableFunctions turns the same three back on.
        /// </summary>
        public void DisableFunctions()
        {
            this.tlbrModules.Groups[Query.TOOLBR_MODULES_KEY_PROJECTS].Enabled = false;            
            DisableRibbonBar();

            this.tabDocument.Enabled = false;
        }

        /// <summary>
        /// ApplyLicensingToInterface runs last, after EnableRibbonBar has switched every tool on,
        /// so its settings are the ones that remain.
        /// </summary>
        public void EnableFunctions()
        {
            this.tlbrModules.Groups[Query.TOOLBR_MODULES_KEY_PROJECTS].Enabled = true;
            EnableRibbonBar();

            this.tabDocument.Enabled = true;
            ApplyLicensingToInterface();
        }

        /// <summary>
        /// Covers every tool registered with the toolbar manager, including those in the
        /// application menu.
        /// </summary>
        private void DisableRibbonBar()
        {
            foreach (Infragistics.Win.UltraWinToolbars.ToolBase tool in this.tlbrManager.Tools)
            {                
                tool.SharedProps.Enabled = false;                
            }            
        }

        /// <summary>
        /// All tools are switched on first. While the current layout profile is locked, AddLayout
        /// and DeleteLayout are turned off again; with no current profile both stay enabled.
        /// </summary>
        private void EnableRibbonBar()
        {
            foreach (Infragistics.Win.UltraWinToolbars.ToolBase tool in this.tlbrManager.Tools)
            {
                tool.SharedProps.Enabled = true;
            }

            if (LayoutProfile.Current != null)
            {
                this.tlbrManager.Tools["AddLayout"].SharedProps.Enabled = !LayoutProfile.Current.IsLocked;
                this.tlbrManager.Tools["DeleteLayout"].SharedProps.Enabled = !LayoutProfile.Current.IsLocked;
            }
        }

        #endregion
    }
}
