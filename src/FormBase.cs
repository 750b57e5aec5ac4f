#region ***** using / Imports *****
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORLATIX.App.WinCan.VX.PIPEGRAPH;
using TORLATIX.App.WinCan.VX.Properties;
using TORLATIX.Core;
using TORLATIX.Core.Events;
using TORLATIX.Core.UI;
using TORLATIX.Data;
using TORLATIX.Data.UI;
using TORLATIX.Net;
using TORLATIX.Office;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Database;
using TORLATIX.WinCan.DataExchange.Core;
using TORLATIX.WinCan.DataValidator.WCBased;
using TORLATIX.WinCan.DrawGraph;
using TORLATIX.WinCan.Interaction3D;
using TORLATIX.WinCan.Standards;
using TORLATIX.WinCan.UI;
using TORLATIX.WinCanCOMM_V4;
using TORLATIX.WinCan.Standards.Details;
using TORLATIX.WinCan.Unfolding.UI;
using TORLATIX.WinCanCOMM_V4.UI;
using TORLATIX.WinCanCOMM_V4.Support;
using Infragistics.Win;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinGrid;
using DockedLocation = Infragistics.Win.UltraWinDock.DockedLocation;
using Environment = TORLATIX.WinCan.Common.Application.Environment;
using TORLATIX.WinCanCOMM_V4.Contracts;
#endregion
namespace TORLATIX.App.WinCan.VX
{
	public class FormBase : Form, IGridContainerUser
	{
		#region Event delegate and declaration
		public delegate string GetDBDataEvent(WinCanCOMM.MaskTypes type);
		/// <summary>
		/// When a form wants to get database data for the OSD panel in the video, the event should fired
		/// </summary>
		public event GetDBDataEvent OSDGetDBData;
		#endregion
		public enum FontTopic
		{
			Input,
			Label,
			Title,
			GridList,
			GridEdit
		}

		internal class InclinationValue
		{
			/// <summary>
			/// ExtendedCut [m]
			/// </summary>
			public double Distance { get; set; }
			public double IncValue { get; set; }  // [°]

			public InclinationValue(double distance, double incValue)
			{
				Distance = distance;
				IncValue = incValue;
			}
		}

		#region Static Data / Variables
		/// <summary>
		/// Get or Set the Active Form
		/// The static class FormBase.ActiveForm is storing which of the windows-forms is active.
		/// </summary>
		public static FormBase ActiveForm { get; set;}
		/// <summary>
		/// Contains all child-forms inheriting from FormBase
		/// </summary>
		public static List<FormBase> All = new List<FormBase>();
		/// <summary>
		/// Contains all fonts for the several topics
		/// </summary>
		private static Dictionary<FontTopic, Font> m_Fonts = new Dictionary<FontTopic, Font>();
		/// <summary>
		/// Contains all fonts for the several topics but to fit with the Infragistic usage
		/// </summary>
		private static Dictionary<FontTopic, FontData> m_InfragisticsFonts = new Dictionary<FontTopic, FontData>();
		/// <summary>
		/// Set the font for a specific font topic
		/// </summary>
		private static void SetFonts()
		{
			// The font tables are static and shared by every FormBase. Once they are filled, later
			// calls do nothing. The constructor and ChangeFont clear them first, so that they are
			// built again from the current Super.Fontname and Super.Fontsize.
			if (m_Fonts.Count > 0)
				return;
			
			List<FontStyle> fontStyles = new List<FontStyle>();
			fontStyles.Add(FontStyle.Regular);
			fontStyles.Add(FontStyle.Bold);
			fontStyles.Add(FontStyle.Italic);

			// This tries Regular, then Bold, then Italic with the configured font. The first style
			// for which all five topic fonts can be created wins.
			if (SetFonts_TryCreate(fontStyles))
				return;
			// we can only get here if it failed so try another font name:
			Super.Fontname = "Courier New";
			if (SetFonts_TryCreate(fontStyles))
				return;
			// If both names fail, both tables stay empty. GetTopicFont, GetTopicFontInfragistics
			// and SetControlFonts then throw KeyNotFoundException for every topic.
			return;
		}

		private static bool SetFonts_TryCreate(List<FontStyle> fontStyles)
		{
			foreach (FontStyle fontStyle in fontStyles)
				if (SetFonts_TryCreate_Style(fontStyle)) 
					return true;
			return false;
		}

		private static bool SetFonts_TryCreate_Style(FontStyle style)
		{
			// The tables are cleared before each attempt for two reasons. A set left half-built by
			// a failed style must not survive, and Dictionary.Add would throw on keys left over
			// from an earlier try.
			m_Fonts.Clear();
			m_InfragisticsFonts.Clear();
			try
			{
				m_Fonts.Add(FontTopic.Input, new Font(Super.Fontname, Super.Fontsize, style));
				m_Fonts.Add(FontTopic.Label, new Font(Super.Fontname, Super.Fontsize, style));
				// Titles are always two points larger than the other topics. For example, Fontsize
				// 9 gives 11 pt titles and 9 pt for everything else.
				m_Fonts.Add(FontTopic.Title, new Font(Super.Fontname, Super.Fontsize + 2, style));
				m_Fonts.Add(FontTopic.GridList, new Font(Super.Fontname, Super.Fontsize, style));
				m_Fonts.Add(FontTopic.GridEdit, new Font(Super.Fontname, Super.Fontsize, style));
				// The FontData copies are taken from the Font objects that were actually created,
				// not from the requested values. Name and size therefore match what GDI+ returned.
				foreach (KeyValuePair<FontTopic, Font> pair in m_Fonts)
				{
					var d = new FontData();
					d.Name = pair.Value.Name;
					d.SizeInPoints = pair.Value.SizeInPoints;
					d.Bold = Super.BoolToInfragistics(pair.Value.Bold);
					d.Italic = Super.BoolToInfragistics(pair.Value.Italic);
					d.Underline = Super.BoolToInfragistics(pair.Value.Underline);
					d.Strikeout = Super.BoolToInfragistics(pair.Value.Strikeout);
					m_InfragisticsFonts.Add(pair.Key, d);
				}
			}
			catch (Exception)
			{
				m_Fonts.Clear();
				m_InfragisticsFonts.Clear();
				return false;
			}

			return true;
		}
		/// <summary>
		/// Refreshes all linkedGrids, grids on the current form
		/// </summary>
		public static void RefreshDataGridsOnCurrentForm()
		{
			if (ActiveForm != null)
			{
				ActiveForm.RefreshDataGrids();
			}
		}
		/// <summary>
		/// Gets the Grid_MainObject; provided by derived forms
		/// </summary>
		/// <returns>GridContainer of the Grid_MainObject</returns>
		protected virtual GridContainer Grid_MainObject
		{
			get { return null; }
		}

		/// <summary>
		/// Gets the Grid_Inspections; provided by derived forms
		/// </summary>
		protected virtual GridContainer Grid_Inspections
		{
			get { return null; }
		}

		/// <summary>
		/// Gets the Grid_Observations; provided by derived forms
		/// </summary>
		protected virtual GridContainer Grid_Observations
		{
			get { return null; }
		}
		/// <summary>
		/// Gets the inspection-pk linked to the Row with the given number (index) in Grid_Inspections.GridList
		/// </summary>
		/// <returns>InspectionPk linked to the given Row-number in the GridInspection.GridList.Grid</returns>
		protected virtual Guid inspectionPKatRow(int rowNr)
		{
			return Guid.Empty;
		}
		#endregion
		#region ェÇギãェܯョÖ - Attributes

		#region ェÇギãェÇÜヤ - Variables

		/// <summary>
		/// Stores if the current Form is loading or not.
		/// </summary>
		private bool m_IsLoading = true;

		/// <summary>
		/// Stores if the current Form is currently recording videos
		/// </summary>
		private bool m_IsVideoRecording = false;

		/// <summary>
		/// Contains all needed eventhandler for our video at the end and an own one for the new photo
		/// </summary>
		private EventHandler m_EventHandler_StartRecord = null;
		private EventHandler m_EventHandler_PauseRecord = null;
		private EventHandler m_EventHandler_StopRecord = null;
		private VideoContainer.PhotoEventHandler m_EventHandler_NewPhoto = null;
		/// <summary>
		/// Stores which Control (key) gets a specific font-assignment (value), WinForm-controls, grid-controls, ...
		/// </summary>
		private Dictionary<Control, FontTopic> m_FontTopicAssignedControls = null;

		private UltraDockManager m_DockManager = null;

		/// <summary>
		/// Contains all grids of the current form. Key is the type of the data the getting displayed and the Value is the GridContainer-object
		/// </summary>
		private Dictionary<Type, GridContainer> m_GridContainers;


		private Panel m_PhotoVideoPanel = null;
		private Panel m_OSDContainer = null;
		private WCProject m_WCProject = null;
		private string m_SubFolderNameForPictureAndVideo = "";

		/// <summary>
		/// Contains which main-Object (Section, LateralSection or Node) is currently selected
		/// </summary>
		private EntityObject m_CurrentMainObject = null;
		/// <summary>
		/// Contains which inspection (SecInspection, NodeInspection or LatInspection) is currently selected
		/// </summary>
		private EntityObject m_CurrentInspection = null;
		/// <summary>
		/// Contains which opbservation (SecObservation, NodeObservation or LatObservation) is currently selected
		/// </summary>
		private EntityObject m_CurrentObservation = null;
		/// <summary>
		/// Contains which template is currently in use
		/// </summary>
		private SYSTPL m_CurrentTemplate = null;
		private CatalogHelper m_CurrentCatalog = null;

		public Form InstancingForm = null;

		private ctlOSDPanel m_OSDPanel = null;

		private EntityObject m_VideoRecordingObservation = null;
		private Guid m_FakeObservationForVideoRecordingCreated = Guid.Empty;
		Dictionary<Control, Control> m_DockControls = new Dictionary<Control, Control>();


		private PanelForValidation m_PanelForValidation;
		private bool IsDisposed_FormBase = false;

		List<InclinationValue> m_InclinationValues = new List<InclinationValue>();
		BaseObjects m_CurrentInclinationMeasurement = null;
		bool m_InclinationForward = false;
		bool m_InclinationStarted = false;
		Timer m_TimerOSDInclinationQuery = null;

		private bool m_MainObjectInspectionComboInitialized = false;

		#endregion
		#endregion
		#region Properties
		/// <summary>
		/// Gets or sets the PictureBox control.
		/// </summary>
		public PictureBox PictureContainer { get; set; }

		/// <summary>
		/// Gets the WinCan project path.
		/// </summary>
		public string ProjectPath 
		{
			get { return m_WCProject.ProjectPath; }
		}

		/// <summary>
		/// Gets or sets the current main object.
		/// </summary>
		public EntityObject CurrentMainObject
		{
			get { return m_CurrentMainObject; }
			set
			{
				m_CurrentMainObject = value;
				
				if (m_CurrentMainObject == null)
					Super.MainVideoContainer.DisableVideoRecording();
				else
					Super.MainVideoContainer.EnableVideoRecording();

			}
		}

		/// <summary>
		/// Gets or sets the current inspection.
		/// </summary>
		public EntityObject CurrentInspection
		{
			get { return m_CurrentInspection; }
			set
			{
				m_CurrentInspection = value;
			}
		}

		/// <summary>
		/// Gets or sets the current observation.
		/// </summary>
		public EntityObject CurrentObservation
		{
			get { return m_CurrentObservation; }
			set
			{
				m_CurrentObservation = value;
			}
		}

		/// <summary>
		/// Gets or sets the current template.
		/// </summary>
		public SYSTPL CurrentTemplate
		{
			get { return m_CurrentTemplate; }
			set
			{
				m_CurrentTemplate = value;
				Super.SetOSDDistanceUnit(m_CurrentTemplate.TPL_Unit);
			}
		}

		/// <summary>
		/// Gets the name of the current template.
		/// </summary>
		public string CurrentTemplateName
		{
			get { return CurrentTemplate.TPL_Key; }
		}

		/// <summary>
		/// Gets or sets the current catalog.
		/// </summary>
		public CatalogHelper CurrentCatalog
		{
			get
			{
				if (m_CurrentCatalog == null)
				{
					if (CurrentInspection != null)
					{
						Guid catalogPk;
						if (CurrentInspection.GetType() == typeof(SECINSP))
						{
							if (((SECINSP)CurrentInspection).INS_Catalog_REF.HasValue)
							{
								catalogPk = ((SECINSP)CurrentInspection).INS_Catalog_REF.Value;
								if (CatalogHelper.LoadedCatalogs.ContainsKey(catalogPk))
									m_CurrentCatalog = CatalogHelper.LoadedCatalogs[catalogPk];
							}
						}
						else if (CurrentInspection.GetType() == typeof(NODINSP))
						{
							if (((NODINSP)CurrentInspection).INS_Catalog_REF.HasValue)
							{
								catalogPk = ((NODINSP)CurrentInspection).INS_Catalog_REF.Value;
								if (CatalogHelper.LoadedCatalogs.ContainsKey(catalogPk))
									m_CurrentCatalog = CatalogHelper.LoadedCatalogs[catalogPk];
							}
						}
					}
				}

				return m_CurrentCatalog;
			}
			set
			{
				m_CurrentCatalog = value;
			}
		}


		#endregion

		#region ェÇギɽÇ¥ - Constructor

		/// <summary>
		/// ェÇダÖ¥ェÇゥ³ェ、ォ･ェÇダæît ェÇギョÖ¯ァ、ウ現åん£ェÇギェÇ ェÇヤåインストラクター
		/// </summary>
		public FormBase()
		{
			if (!DesignMode)
			{
				// Reading this count touches DefaultGridView's static state before any grid of
				// this form is built. The result is never used, but the call has to stay, as the
				// comment beside it says.
				int defaultGridViewCount = DefaultGridView.All.Count; // don't remove this!
				VisibleChanged += FormBase_VisibleChanged;
				IsLoading = true;

				
				m_FontTopicAssignedControls = new Dictionary<Control, FontTopic>();
				m_GridContainers = new Dictionary<Type, GridContainer>();
				m_Fonts.Clear();
				m_InfragisticsFonts.Clear();
				SetFonts();

				FormBase.All.Add(this);
				Load += FormBase_Load;
				Activated += FormBase_Activated;
				Deactivate += FormBase_Deactivate;
				KeyDown += FormBase_KeyDown;
				TextChanged += FormBase_TextChanged;
				Shown += FormBase_Shown;
				FormClosing += FormBase_FormClosing;
				Messaging.NewMessage += Messaging_NewMessage;
			}
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			// Dispose runs its body only once, even if it is called again by the base class or by
			// user code.
			if (IsDisposed_FormBase) return;
			IsDisposed_FormBase = true;
			if (disposing)
			{
				if (All.Contains(this))
				{
					All.Remove(this);
				}
				// The static list and ActiveForm must not keep pointing at a disposed form. Static
				// callers such as RefreshDataGridsOnCurrentForm would otherwise reach it.
				if (ActiveForm == this) ActiveForm = null;
				
				Messaging.NewMessage -= Messaging_NewMessage;
				// stop timerOSDInclinationQuery to avoid triggering events after a diposal has been started and them being supressed
				TimerOSDInclinationQuery_Stop_Dispose();
				if (m_OSDPanel != null)
				{
					m_OSDPanel.GetDBData -= OSD_GetDBData;
					m_OSDPanel.PanelCallsApp -= OSD_PanelCallsApp;
					// The global OSD panel is cleared only if it is still this form's panel.
					// Another form may already have taken it over.
					if (Super.CurrentOSDPanel == m_OSDPanel)
					{
						Super.CurrentOSDPanel = null;
					}
				}
			}
			base.Dispose(disposing);
		}

		private void FormBase_FormClosing(object sender, FormClosingEventArgs e)
		{
			// This blocks the UI thread for up to 60 seconds, checking once per second whether
			// loading has finished. No window messages are processed during this wait.
			DateTime maxTime = DateTime.Now.AddSeconds(60);
			while (maxTime > DateTime.Now && IsLoading)
			{
				System.Threading.Thread.Sleep(1000);
			}
		}

		private void FormBase_Shown(object sender, EventArgs e)
		{
		}


		private void FormBase_VisibleChanged(object sender, EventArgs e)
		{
			if (Visible)
			{
				// The window is maximized again whenever it becomes visible, unless both Top and
				// Left are negative.
				if (Top >= 0 || Left >= 0)
				{
					// Setting Normal first makes the change to Maximized take effect even when the
					// form is already marked as maximized.
					WindowState = FormWindowState.Normal;
					WindowState = FormWindowState.Maximized;
				}
			}
		}

		private void FormBase_TextChanged(object sender, EventArgs e)
		{
		}

		private void FormBase_KeyDown(object sender, KeyEventArgs e)
		{
			// Keyboard shortcuts are handled only in the Infinity licence mode. In any other mode,
			// keys pass through unchanged.
			if (TORLATIX.Net.Net.VXKeyMode == TORLATIX.Net.Net.LicMode.Infinity)
			{
				UISettings.RegisteredKeyActions key = UISettings.Current.CheckKeyboardEntryMapping(e);
				switch (key)
				{
					case UISettings.RegisteredKeyActions.Record:
						// Recording starts only if the messaging layer grants the VideoRecording
						// execution to InstancingForm. The key press is still consumed either way.
						if (Messaging.RequestExecution(InstancingForm, ExecutionTopic.VideoRecording))
							Super.MainVideoContainer.Record(GetNewVideoFilename());
						e.Handled = true;
						e.SuppressKeyPress = true;
						Focus();
						break;
					case UISettings.RegisteredKeyActions.Pause:
						Super.MainVideoContainer.Pause();
						e.Handled = true;
						e.SuppressKeyPress = true;
						Focus();
						break;
					case UISettings.RegisteredKeyActions.Stop:
						Super.MainVideoContainer.Stop();
						e.Handled = true;
						e.SuppressKeyPress = true;
						Focus();
						break;
					case UISettings.RegisteredKeyActions.Photo:
						Super.MainVideoContainer.PhotoFromLiveVideo(false);
						e.Handled = true;
						e.SuppressKeyPress = true;
						Focus();
						break;
					// The key is not marked as handled for observation entry, so the key press
					// also reaches other handlers.
					case UISettings.RegisteredKeyActions.NewObs:
						ObservationDialogNew();
						break;
					case UISettings.RegisteredKeyActions.EditObs:
						ObservationDialogEdit();
						break;
				}
			}
		}

		/// <summary>
		/// Refreshes the window titile by the current template
		/// </summary>
		public void UpdateWindowText()
		{
			string text = "";

			if (CurrentCatalog == null)
			{
				text = string.Format("[{0}] - {1}", "N/A", CurrentTemplateName);
			}
			else
			{
				text = string.Format("[{0}] - {1}", string.Format("{0}/{1}/{2}/{3}/{4}", CurrentCatalog.Catalog.BaseType, CurrentCatalog.Catalog.CustomType, CurrentCatalog.Catalog.Language,
					   CurrentCatalog.Catalog.Country,
					   CurrentCatalog.Catalog.ObjectType), CurrentTemplateName);
			}

			Super.TheMainForm.MdiChildTitleChanged(text);
		}
		public void ActivateThisForm()
		{
			// The form cannot be activated until SetWCProject has been called. Until then this
			// returns before ActiveForm is changed.
			if (m_WCProject == null)
			{
				return;
			}
			ActiveForm = this;
			// The upper-case form of the sub-folder name becomes the project's active object kind
			// and is sent to the OSD.
			m_WCProject.ActiveSecLatNod = m_SubFolderNameForPictureAndVideo.ToUpper();
			Super.SetOSDInspectionObject(m_WCProject.ActiveSecLatNod);
			if (!IsLoading)
			{
				// The same Normal-then-Maximized sequence as in FormBase_VisibleChanged. Here it
				// runs only when the window is not maximized already.
				if (WindowState != FormWindowState.Maximized)
				{
					WindowState = FormWindowState.Normal;
					WindowState = FormWindowState.Maximized;
				}

				ActivatePhotoVideoPanel();

				// Needs m_CurrentTemplate to be set before the form is activated after loading; a
				// null template throws here.
				Super.SetOSDDistanceUnit(m_CurrentTemplate.TPL_Unit);


				// Cached grid values are dropped on every activation, because another form may
				// have changed the shared data.
				foreach (GridContainer gridContainer in m_GridContainers.Values)
				{
					gridContainer.ResetCachedValues();
				}

				GridContainer mainObjectGridContainer = GetMainObjectGridContainer();
				if (mainObjectGridContainer != null)
				{
					// PaneFromControl must find a pane for the main grid. The main grid container
					// is therefore expected to be docked in m_DockManager.
					DockableControlPane mainObjectDoackPane = m_DockManager.PaneFromControl(mainObjectGridContainer);
					mainObjectDoackPane.Activate();
					mainObjectGridContainer.Focus();
				}

				UpdateWindowText();
			}
		}
		private void FormBase_Activated(object sender, EventArgs e)
		{
		}

		private void FormBase_Deactivate(object sender, EventArgs e)
		{
		}

		private void FormBase_Load(object sender, EventArgs e)
		{
			SetFonts();
		}
		#region ...: Validation :...
		/// <summary>
		/// Calls the validation
		/// </summary>
		public void ExecuteValidation()
		{
			string definitionFile = "";
			// Without a catalog, the definition file name is only the extension. With a catalog,
			// it is built from the catalog attributes, in the form
			// BaseType=..;CustomType=..;Country=..;Language=..;ObjectType=.. followed by the
			// extension.
			if (CurrentCatalog == null)
				definitionFile = "." + Definition.DefaultExtension;
			else
				definitionFile = string.Format("BaseType={0};CustomType={1};Country={2};Language={3};ObjectType={4}."
					                              + Definition.DefaultExtension
					, CurrentCatalog.Catalog.BaseType
					, CurrentCatalog.Catalog.CustomType
					, CurrentCatalog.Catalog.Country
					, CurrentCatalog.Catalog.Language
					, CurrentCatalog.Catalog.ObjectType);

			definitionFile = Path.Combine(Environment.DataRoot, Super.DataExchangeFolderNames.DefinitionFolder, definitionFile);
			// A catalog-specific definition that does not exist falls back to the default file in
			// the same folder.
			if (File.Exists(definitionFile) == false)
			{
				//（⑽ж･゛゛｀⑽）˙?ダィ使用默辖验证?件
				definitionFile = Path.Combine(Environment.DataRoot, Super.DataExchangeFolderNames.DefinitionFolder, "." + Definition.DefaultExtension);
			}
			if (!File.Exists(definitionFile))
			{
				MessageBox.Show(TORLATIX.Core.Translation.Msg("TORLATIX.App.WinCan.VX.FormBase", "ValidationDefinitionFileNotExists", "Validation definition file not exists.)"),
							TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				Cursor.Current = Cursors.WaitCursor;
				// Only the direct child controls are disabled while validation runs. They are
				// enabled again after the result panel is filled.
				foreach (Control control in this.Controls)
				{
					control.Enabled = false;
				}
				if (m_PanelForValidation != null)
				{
					m_PanelForValidation.ResetValidationResult();
				}
				Definition definition = new Definition(definitionFile);
				DatasetResult datasetResult = null;
				// The form's Name (or the editor it is) decides which part of the database is read.
				if (this.Name == "ExplorerChannel" || this is SectionForm)
				{
					datasetResult = definition.DataFromDbConnection(this.m_WCProject.UserDatabase.Connector.Connector.Connection,
						split: true, mainOnly: false, lateralOnly: false);
				}
				else if (this.Name == "ExplorerLateral" || this is LSForm)
				{
					datasetResult = definition.DataFromDbConnection(this.m_WCProject.UserDatabase.Connector.Connector.Connection,
						split: false, mainOnly: true, lateralOnly: false);
				}
				else if (this.Name == "ExplorerNode" || this is NodeForm)
				{
					datasetResult = definition.DataFromDbConnection(this.m_WCProject.UserDatabase.Connector.Connector.Connection,
						split: false, mainOnly: false, lateralOnly: true);
				}
				// The validation panel is created and docked, as a floating 300x400 pane, only the
				// first time. Later runs show the existing pane again.
				if (m_PanelForValidation == null)
				{
					m_PanelForValidation = new PanelForValidation();
					m_PanelForValidation.JumpToMainObject += m_PanelForValidation_JumpToMainObject;
					this.Controls.Add(m_PanelForValidation);
					m_PanelForValidation.Visible = true;

					DockableGroupPane dockableGroupPane = m_DockManager.DockControls(new Control[] { m_PanelForValidation }, DockedLocation.DockedLeft, ChildPaneStyle.VerticalSplit);
					dockableGroupPane.Size = new Size(300, 400);
					m_DockManager.ControlPanes[m_PanelForValidation].Text = TORLATIX.Core.Translation.Txt("TORLATIX.App.WinCan.VX.FormBase", "ValidationCaption", "ValidationCaption");
					dockableGroupPane.Float();
				}
				else
				{
					DockableControlPane current = m_DockManager.ControlPanes[m_PanelForValidation];
					current.Show();
				}
				m_PanelForValidation.SetValidationResult(datasetResult);
				foreach (Control control in this.Controls)
				{
					control.Enabled = true;
				}
				Cursor.Current = Cursors.Default;
			}
		}

		private void m_PanelForValidation_JumpToMainObject(object sender, Guid objPk)
		{
			GridContainer gcMain = GetMainObjectGridContainer();
			GridContainer gcInsp = GetInspectionGridContainer();
			// When the main grid is in edit mode, the inspection grid is saved first and then the
			// main grid. If either save fails, the jump is cancelled. After the selection, edit
			// mode is turned back on.
			bool isEditing = gcMain.IsInEditMode;
			if (isEditing)
			{
				if (!gcInsp.ExecuteSave(true, true)) return;
				if (!gcMain.ExecuteSave(true, true)) return;
			}
			SelectObject(objPk);
			if (isEditing)
			{
				gcMain.ExecuteEdit();
			}
		}
		/// <summary>
		/// Gets the current validation result panel
		/// </summary>
		public PanelForValidation CurrentValidationPanel
		{
			get
			{
				return m_PanelForValidation;
			}
		}
		#endregion

		/// <summary>
		/// Resets all dataGrids
		/// </summary>
		public void ResetDataGrids()
		{
			foreach (KeyValuePair<Type, GridContainer> pair in m_GridContainers)
			{
				pair.Value.SetDataSource(null);
			}
		}
		/// <summary>
		/// Refreshes all dataGrids
		/// </summary>
		public void RefreshDataGrids()
		{
			foreach (KeyValuePair<Type, GridContainer> pair in m_GridContainers)
			{
				pair.Value.RefreshData();
			}
		}
		/// <summary>
		/// Refreshes the filtered data; overridden by derived forms
		/// </summary>
		public virtual void RefreshVxFilteredData()
		{
		}

		/// <summary>
		/// Resets all cached data in all dataGrids
		/// </summary>
		public void ResetCachedValuesDataGrids()
		{
			foreach (KeyValuePair<Type, GridContainer> pair in m_GridContainers)
			{
				pair.Value.ResetCachedValues();
			}
		}
		/// <summary>
		/// Gets or sets the true/false if the current form is loading.
		/// </summary>
		public bool IsLoading
		{
			get
			{
				return m_IsLoading;
			}
			// Setting IsLoading to false requires m_WCProject to be set. Setting it to true never
			// touches the project, which is why the constructor can do so.
			set
			{
				m_IsLoading = value;
				if (!m_IsLoading)
				{
					// The catalog helper is prepared only while the project has no map interaction
					// object.
					if (m_WCProject.MapInteractionObject == null)
					{
						Super.PrepareCatalogHelperForProject(m_WCProject);
					}
				}
			}
		}
		/// <summary>
		/// Checks if further actions can be done at all depending on the added dataObjects of the template in the synLink-Explorer or not
		/// </summary>
		public void StateUpdateDataGrids()
		{
			// Requires InstancingForm to be set. Only a SynchronousLinkExplorer instance asks the
			// project for main or lateral objects.
			bool isMainOrLateral = (InstancingForm.Name.ToUpper() == "SYNCHRONOUSLINKEXPLORER");

			object currentObject;
			foreach (KeyValuePair<Type, GridContainer> pair in m_GridContainers)
			{
				// Grids without a RelatedRecordType keep their current Enabled state.
				if (pair.Value.RelatedRecordType != null)
				{
					currentObject = m_WCProject.GetCurrentObject(pair.Value.RelatedRecordType, isMainOrLateral);
					if (currentObject == null)
						pair.Value.Enabled = false;
					else
						pair.Value.Enabled = true;
				}
			}
		}

		/// <summary>
		/// The eventhandler for the video, changes the boolean field if recording is active or not
		/// </summary>
		/// <param name="sender">The object raising the event</param>
		/// <param name="message">The message code</param>
		/// <param name="args">Additonal arguments for the event</param>
		private void Messaging_NewMessage(object sender, Messages message, params object[] args)
		{
			switch (message)
			{
				case Core.Messages.Video_Record_Started:
					m_IsVideoRecording = true;
					break;
				case Core.Messages.Video_Record_Stopped:
					m_IsVideoRecording = false;
					break;
				// Each OSD_Active message rebuilds the OSD container's content through
				// ActivateOSDPanel.
				case Core.Messages.OSD_Active:
					if (m_OSDContainer != null)
						m_OSDContainer.Enabled = true;
					ActivateOSDPanel();
					break;
				case Core.Messages.OSD_NotActive:
					if (m_OSDContainer != null)
						m_OSDContainer.Enabled = false;
					break;
				// A record selected through the project (WCProject.CallSelectObjectForAny) is
				// selected in this form's grids when they hold its type.
				case Core.Messages.SetCurrentRecord:
					if (sender == m_WCProject && args.Length > 0 && args[0] != null && m_GridContainers.ContainsKey(args[0].GetType()))
						SelectObject(args[0]);
					break;
			}
		}

		/// <summary>
		/// Gets the name (Section_Key if Section, Lateral_Key if Latral and Node_Key if Node)
		/// in addition with a GUID for the new File of a video file
		/// </summary>
		/// <returns>the name (Section_Key, Lateral_Key or Node_Key) and an additional GUID for the new File of a video file</returns>
		private string GetNewVideoFilename()
		{
			//set a new filename using a GUID
			string fileName = Guid.NewGuid().ToString();

			// Requires a current main object. Types other than SECTION, LS and NODE get a bare
			// GUID as the file name; the three known types get their stripped key as a prefix, as
			// in "KEY_<guid>".
			if (CurrentMainObject.GetType().Equals(typeof(SECTION)))
			{
				fileName = Super.StripUnallowedFilenameChars(((SECTION)CurrentMainObject).OBJ_Key) + "_" + fileName;
			}
			else if (CurrentMainObject.GetType().Equals(typeof(LS)))
			{
				fileName = Super.StripUnallowedFilenameChars(((LS)CurrentMainObject).OBJ_Key) + "_" + fileName;
			}
			else if (CurrentMainObject.GetType().Equals(typeof(NODE)))
			{
				fileName = Super.StripUnallowedFilenameChars(((NODE)CurrentMainObject).OBJ_Key) + "_" + fileName;
			}

			return fileName;
		}

		/// <summary>
		/// Opens ObservationDialog to insert a new or to edit an observation
		/// Checks if an inspection and a main object are selected
		/// Decides, which catalog should be used:
		/// 1. entered catalog if no inspection selected and a new observation will be entered
		/// 2. catalog of the selected inspection if an observation gets edited
		/// 3. catalog of the selected inspections if a new observation will be entered
		/// </summary>
		/// <param name="editObservation">false if a new observation will be entered. true if an exisiting observation will be edited.</param>
		public void ObservationDialogNewAndEdit(bool isScanExObservation, bool editObservation)
		{
			// Needs both a main object and an inspection. Without either, nothing happens and the
			// wait cursor is not shown.
			if (CurrentMainObject == null || CurrentInspection == null) return;
			// Editing an observation that does not come from ScanEx first locks ScanEx and has it
			// check the current observation. The lock is released in
			// ObservationDialog_DialogClosed.
			if (editObservation && !isScanExObservation)
			{
				ScanExInteraction.Lock(Guid.Empty);
				ScanExInteraction.CheckObservation(CurrentObservation);
			}
			Cursor.Current = Cursors.WaitCursor;

			//init values
			Guid? catalogId = null;
			string catalogXML = "";

			//unregister dialog 
			if (this.m_OSDPanel != null)
			{
				this.m_OSDPanel.GetDBData -= new ctlOSDPanel.GetDBDataEvent(OSD_GetDBData);
			}

			//pause 
			if (!editObservation)
			{
				// Only a new observation pauses the recording, and only if the setting asks for
				// it. Editing never pauses.
				if (UISettings.Current.GeneralSettings_PauseRecObsEntry)
				{
					Super.MainVideoContainer.Pause();
				}
			}

			//choose catalog
			if (CurrentMainObject.GetType().Equals(typeof(SECTION)))
			{
				catalogId = ((SECINSP)CurrentInspection).INS_Catalog_REF; ;
				catalogXML = GetCatalogXML(catalogId);
			}
			else if (CurrentMainObject.GetType().Equals(typeof(NODE)))
			{
				catalogId = ((NODINSP)CurrentInspection).INS_Catalog_REF; ;
				catalogXML = GetCatalogXML(catalogId);
			}

			if (catalogXML == "")
			{
				catalogXML = GetCatalogXML(CurrentTemplate);
			}

			if (catalogId.HasValue)
			{
				CatalogHelper catalogHelper = new CatalogHelper(catalogXML, Environment.CatalogPath, Environment.SchemaPath, Environment.MemoPath, false);
			}

			// A catalog id from the inspection takes priority. Without one, the dialog is built
			// from the catalog XML name.
			using (ObservationEntryDialog observationEntryDialog = catalogId.HasValue ? new ObservationEntryDialog(catalogId.Value) : new ObservationEntryDialog(catalogXML))
			{
				observationEntryDialog.StartPosition = FormStartPosition.Manual;
				observationEntryDialog.SetInspectionAndTemplate(CurrentInspection);

				if (editObservation)
				{
					// The dialog reports an edited observation through its NewObservation event.
					// The handler is detached after ShowDialog returns so that the disposed dialog
					// holds no reference to this form.
					observationEntryDialog.NewObservation += ObservationDialog_EditObservation;
					observationEntryDialog.DialogClosed += ObservationDialog_DialogClosed;
					observationEntryDialog.EditObservation(CurrentObservation);
					observationEntryDialog.ShowDialog(this);
					observationEntryDialog.NewObservation -= ObservationDialog_EditObservation;
					observationEntryDialog.DialogClosed -= ObservationDialog_DialogClosed;
				}
				else
				{
					observationEntryDialog.NewObservation += ObservationDialog_NewObservation;
					observationEntryDialog.DialogClosed += ObservationDialog_DialogClosed;
					observationEntryDialog.ShowDialog(this);
					observationEntryDialog.NewObservation -= ObservationDialog_NewObservation;
					observationEntryDialog.DialogClosed -= ObservationDialog_DialogClosed;
				}
			}
			Cursor.Current = Cursors.Default;
		}

		public void ObservationDialogNew(bool isScanExObservation = false)
		{
			bool editObservation = false;
			ObservationDialogNewAndEdit(isScanExObservation, editObservation);
		}
		public void ObservationDialogEdit(bool isScanExObservation = false)
		{
			bool editObservation = true;
			ObservationDialogNewAndEdit(isScanExObservation, editObservation);
		}

		/// <summary>
		/// Gets the CatalogXml linked to the catalogId
		/// </summary>
		/// <returns>Name of the CatalogXml</returns>
		private string GetCatalogXML(Guid? catId)
		{
			if (catId.HasValue == false) return string.Empty;
			string catalogName = "";
			// CAT_Key is matched by prefix with LIKE. If several catalogs match, the first one
			// returned is used. The name is returned only if the matching XML file exists in the
			// catalog path.
			CATDIR[] catdirs = m_WCProject.SystemDatabase.CATDIRS("CAT_Key like '" + catId + "%'");
			if (catdirs.Length > 0)
			{
				string catalogFile = catdirs[0].CDIR_Key;
				if (File.Exists(Path.Combine(Environment.CatalogPath, catalogFile + ".xml"))) catalogName = catalogFile;
			}
			return catalogName;
		}

		/// <summary>
		/// Gets the CatalogXml linked to the used template
		/// </summary>
		/// <returns>Name of the CatalogXml</returns>
		private string GetCatalogXML(SYSTPL template)
		{
			string catalogName = "";

			// The section filter is the default. Every main-object type other than LS and NODE is
			// treated as a section.
			string filter = CBTDTnAbbr.CBTDT0Section; //section
			if (CurrentMainObject.GetType().Equals(typeof(LS)))
			{
				filter = CBTDTnAbbr.CBTDT2Lateral; //lateral
			}
			else if (CurrentMainObject.GetType().Equals(typeof(NODE)))
			{
				filter = CBTDTnAbbr.CBTDT3Node; //node
			}

			CATDIR[] catdirs = m_WCProject.SystemDatabase.CATDIRS("CAT_Key like '" + template.TPL_Catalog_REF + "%'");
			if (catdirs.Length > 0)
			{
				string catalogFile = catdirs[0].CDIR_Key;

				//replace .MS. and .DE. with used value (grepl. 404152)
				if (catalogFile.EndsWith(StrConst.CoProjectsMS) ||
					catalogFile.EndsWith(StrConst.CoProjectsDE) ||
					catalogFile.EndsWith(StrConst.CoProjectsSE))
				{
					// The last three characters are replaced by the object-type filter. This
					// assumes that each of the three suffix constants is exactly three characters
					// long.
					catalogFile = catalogFile.Substring(0, catalogFile.Length - 3) + filter;
				}

				//check if file exists
				if (File.Exists(Path.Combine(Environment.CatalogPath, catalogFile + ".xml")))
				{
					catalogName = catalogFile;
				}
				else if (File.Exists(Path.Combine(Environment.CatalogPath, 
					catalogFile.Replace(StrConst.CoProjectsDE, StrConst.CoProjectsMS) + ".xml")))
				{
					catalogName = catalogFile.Replace(StrConst.CoProjectsDE, StrConst.CoProjectsMS);
				}
			}
			return catalogName;
		}

		/// <summary>
		/// Adds/replaces the current displayed observation after editing the field inside the dialog (after clicking ok button)
		/// </summary>
		/// <param name="theObservation"></param>
		private void ObservationDialog_EditObservation(TORLATIX.WinCan.Business.BaseObjects theObservation)
		{
			// Once an observation has been edited, the placeholder created when recording started
			// is no longer replaced by it.
			m_FakeObservationForVideoRecordingCreated = Guid.Empty;
			RefreshObservation(theObservation, true);
			
			TORLATIX.Core.Messaging.SpreadMessage(this, Core.Messages.ObservationEditted, theObservation);
		}

		/// <summary>
		/// Refreshes grid of observation
		/// </summary>
		/// <param name="theObservation">Observation to be refreshed</param>
		/// <param name="extraTest">If false, the observation text is not sent to the OSD</param>
		public void RefreshObservation(BaseObjects theObservation, bool extraTest = true)
		{
			//refresh observations
			ResetObservations(CurrentInspection); //resets the SectionObservationsGrid, so it will filter again

			//refresh the observations to recalc the fields
			GetMainObjectGridContainer().ResetCachedValues();

			GraphAddSingleCurrentMainObject();

			string observation;
			if (CurrentMainObject.GetType().Equals(typeof(SECTION)))
			{
				GetObservationGridContainer().SetCurrentRecord(((SecObservation)theObservation).Data.OBS_PK, false); //set new observation active
				// The observation text goes to the OSD bar only when a communication object exists
				// and extraTest is true.
				if (!(Super.WinCanCOMM == null || !extraTest))
				{
					observation = ((SecObservation)theObservation).Data.OBS_Observation;
					Super.WinCanCOMM.ExecuteFunction(
						WinCanCOMM.Functions.ChangeCodeKlartext, //Function
						(int)VideoCodeKlartxtType.OSDBarAnnoText, //type
						0, //value
						0, //value
						observation //klartext
					);
				}
				ShowSection(((SECTION)CurrentMainObject).OBJ_PK);
			}
			else if (CurrentMainObject.GetType().Equals(typeof(NODE)))
			{
				GetObservationGridContainer().SetCurrentRecord(((NodeObservation)theObservation).Data.OBS_PK, false); //set new observation active
				if (!(Super.WinCanCOMM == null || !extraTest))
				{
					observation = ((NodeObservation)theObservation).Data.OBS_Observation;
					Super.WinCanCOMM.ExecuteFunction(
						WinCanCOMM.Functions.ChangeCodeKlartext, //Function
						(int)VideoCodeKlartxtType.OSDBarAnnoText, //type
						0, //value
						0, //value
						observation //klartext
					);
				}
				ShowManhole(((NODE)CurrentMainObject).OBJ_PK);
			}
		}

		protected bool InspectionPredicate(Predicate<SECOBS> sectionPred, Predicate<NODOBS> nodePred, EntityObject insp = null)
		{
			var retVal = false;
			// A null argument means the current inspection, which must then be set. Inspection
			// types other than SECINSP and NODINSP always give false.
			if (insp == null) insp = CurrentInspection;

			if (insp.GetType() == typeof(SECINSP))
			{
				var sobs = ((SECINSP)insp).SECOBS.Find(sectionPred);
				retVal = !(sobs is null);
			}
			else if (insp.GetType() == typeof(NODINSP))
			{
				var nobs = ((NODINSP)insp).NODOBS.Find(nodePred);
				retVal = !(nobs is null);
			}
			return retVal;
		}
		/// <summary>
		/// Check if missing laterals in inspection
		/// </summary>
		/// <returns>True if the inspection has missing laterals (Check Section.OBS_CodeTypeFlags contains flag 8 or flag 16 and no lateral is referenced)</returns>
		public bool InspectionHasMissingLaterals(EntityObject insp = null)
		{
			return InspectionPredicate(
					s => s.OBS_Deleted == null && s.OBS_CodeTypeFlags != null && s.OBS_LateralSection_REF == null && ((s.OBS_CodeTypeFlags & 8L) == 8L || (s.OBS_CodeTypeFlags & 16L) == 16L),
					n => false, // no missing laterals in nodes
					insp);
		}
		/// <summary>
		/// Check if inspection has a startig code
		/// </summary>
		/// <returns>True if the inspection has a startig code (Check OBS_CodeTypeFlags contains CODES_OM value 2)</returns>
		public bool InspectionHasStartCodeTypeFlag(EntityObject insp = null)
		{
			// Flag 2 on any non-deleted observation makes this true. Observations with null flags
			// are ignored.
			return InspectionPredicate(
				s => s.OBS_Deleted == null && s.OBS_CodeTypeFlags != null && (s.OBS_CodeTypeFlags & 2L) == 2L,
				n => n.OBS_Deleted == null && n.OBS_CodeTypeFlags != null && (n.OBS_CodeTypeFlags & 2L) == 2L,
				insp);
		}
		/// <summary>
		/// Check if inspection has a stoping code
		/// </summary>
		/// <returns>True if the inspection has a stoping code (Check OBS_CodeTypeFlags contains CODES_AV value 4 or CODES_OS value 1)</returns>
		public bool InspectionHasTerminationCodeTypeFlag(EntityObject insp = null)
		{
			// Flag 4 or flag 1 on any non-deleted observation counts as a termination.
			return InspectionPredicate(
				s => s.OBS_Deleted == null && s.OBS_CodeTypeFlags != null && ((s.OBS_CodeTypeFlags & 4L) == 4L || (s.OBS_CodeTypeFlags & 1L) == 1L),
				n => n.OBS_Deleted == null && n.OBS_CodeTypeFlags != null && ((n.OBS_CodeTypeFlags & 4L) == 4L || (n.OBS_CodeTypeFlags & 1L) == 1L),
				insp);
		}
		/// <summary>
		/// Starts inspection if obs-codeFlag has start- but not end-/stop-flag
		/// </summary>
		/// <param name="obs"></param>
		private void CheckInspectionStarted(EntityObject obs)
		{
			CodeTypeFlag f;
			SECINSP inspSec = null;
			SECOBS obsSec = null;
			NODINSP inspNode = null;
			NODOBS obsNode = null;
			if (obs.GetType() == typeof(SECOBS))
			{
				obsSec = ((SECOBS)obs);
				inspSec = obsSec.SECINSP;
				// The count includes the observation being checked, if it has already been added
				// to the inspection's collection. Deleted observations are left out.
				var obss = inspSec.SECOBS.Where(t => t.OBS_Deleted == null).ToList();
				if (obsSec.OBS_CodeTypeFlags != null)
				{
					f = (CodeTypeFlag)obsSec.OBS_CodeTypeFlags;

					if ((f & CodeTypeFlag.Start) == CodeTypeFlag.Start)
					{
						// A start code restarts the inspection when there is at most one live
						// observation, or when the start code lies within 1 m. For example, with
						// three observations, a start code at 0.5 m restarts the inspection and a
						// start code at 5 m does not.
						if (obss.Count > 1 && !(obss.Count >= 1 && obsSec.OBS_Distance != null && obsSec.OBS_Distance <= 1))
						{
							//and has more than only one observation then do not generate a new start point, 
							// except there is already exact one start-observation (e.g. OM on top of section and after inspection is ending missing OS-code)
							// or the first code is not an OM > 1m => yes the recorded section is starting not whith the pipe but by an other code => new starting point (grepl. 478754)
							//do nothing
						}
						else
						{
							inspSec.StartNew();
						}
					}
					else if (obss.Count <= 1)
					{
						//if inspection has no start code and only one oberservation start the inspection with the first observation
						inspSec.StartNew();
					}
				}
			}
			else if (obs.GetType() == typeof(NODOBS))
			{
				obsNode = ((NODOBS)obs);
				inspNode = ((NODOBS)obs).NODINSP;
			}
		}
		/// <summary>
		/// Finishes or abandons inspection if obs-codeFlag has end- or abandoned-flag
		/// </summary>
		/// <param name="obs"></param>
		private void CheckInspectionTerminated(EntityObject obs)
		{
			CodeTypeFlag f;
			SECINSP inspSec = null;
			SECOBS obsSec = null;
			NODINSP inspNode = null;
			NODOBS obsNode = null;
			if (obs.GetType() == typeof(SECOBS))
			{
				obsSec = ((SECOBS)obs);
				inspSec = obsSec.SECINSP;

				if (obsSec.OBS_CodeTypeFlags != null)
				{
					f = (CodeTypeFlag)obsSec.OBS_CodeTypeFlags;

					// When an observation carries both flags, End wins over Abandoned.
					if ((f & CodeTypeFlag.End) == CodeTypeFlag.End)
					{
						inspSec.FinishNew();
					}
					else if ((f & CodeTypeFlag.Abandoned) == CodeTypeFlag.Abandoned)
					{
						inspSec.AbandonedNew();
					}
				}
			}
			else if (obs.GetType() == typeof(NODOBS))
			{
				obsNode = ((NODOBS)obs);
				inspNode = ((NODOBS)obs).NODINSP;
			}
		}
		/// <summary>
		/// Adds a new observation using data from the observation dialog after the user clicks the okay/Add
		/// </summary>
		/// <param name="theObservation">current inspection type</param>
		private void ObservationDialog_NewObservation(TORLATIX.WinCan.Business.BaseObjects theObservation)
		{
			//get the current inspetion object, it may be null if inspection is not yet created
			EntityObject obs = null;

			//check the observation type
			if ((theObservation).GetType() == typeof(SecObservation))
			{
				obs = ((SecObservation)theObservation).Data;
			}
			else if ((theObservation).GetType() == typeof(NodeObservation))
			{
				obs = ((NodeObservation)theObservation).Data;
			}
			//Beginning new video-recording after ending existing

			if (m_FakeObservationForVideoRecordingCreated != Guid.Empty)
			{
				if (theObservation.GetType().Equals(typeof(SecObservation)))
				{
					var sobs = (SecObservation)theObservation;
					m_VideoRecordingObservation = sobs.Data;
					sobs = m_WCProject.UserDatabase.FindSecObservationByPK(m_FakeObservationForVideoRecordingCreated);
					m_WCProject.DeleteObject(sobs.Data, true);
				}
				else if (theObservation.GetType().Equals(typeof(NodeObservation)))
				{
					var nobs = (NodeObservation)theObservation;
					m_VideoRecordingObservation = nobs.Data;
					nobs = m_WCProject.UserDatabase.FindNodeObservationByPK(m_FakeObservationForVideoRecordingCreated);
					//find and (immediately) delete FakeObservation
					m_WCProject.DeleteObject(nobs.Data, true);
				}
				m_FakeObservationForVideoRecordingCreated = Guid.Empty;
			}

			// The inspection is started before the grid is refreshed and the messages are sent, so
			// listeners already see the started state.
			CheckInspectionStarted(obs);

			// When the observation is saved to the OSD first, the OSD text is not sent a second
			// time.
			RefreshObservation(theObservation, !UISettings.Current.GeneralSettings_ObsSaveOSDFirst);

			Messaging.SpreadMessage(this, Messages.ObservationInserted, theObservation);
			// obs must be set. Observation types other than SecObservation and NodeObservation
			// reach this line with null and throw.
			Messaging.SpreadMessage(this, Messages.NewObservationValueChanged, obs, obs.GetType());

			// While recording, the termination check is skipped. MainVideoContainer_StopRecord
			// finishes the inspection when recording stops.
			if (!m_IsVideoRecording)
			{
				CheckInspectionTerminated(obs);
				GetObservationGridContainer().ResetCachedValues();
			}

			if (CurrentInspection.GetType() == typeof(SECINSP))
			{
				SECINSP secInsp = (SECINSP)CurrentInspection;
				// Section inspections only. Both the catalog and the template reference must have
				// a value, or .Value throws.
				DataValidation validation = DataValidation.GetValidation(m_WCProject, secInsp.INS_Catalog_REF.Value, secInsp.INS_Template_REF.Value);
				GetObservationGridContainer().SetCurrentDataValidationResult(validation.ValidateInspection(secInsp));
			}
		}
		/// <summary>
		/// Force to display current Observation of main object; overridden by derived forms
		/// </summary>
		protected virtual void GraphAddSingleCurrentMainObject()
		{
		}
		/// <summary>
		/// Shows the section with the given key; overridden by derived forms
		/// </summary>
		/// <param name="guid">Primary key of the section</param>
		protected virtual void ShowSection(Guid guid)
		{
		}
		/// <summary>
		/// Shows the manhole with the given key; overridden by derived forms
		/// </summary>
		/// <param name="guid">Primary key of the manhole</param>
		protected virtual void ShowManhole(Guid guid)
		{
		}

		/// <summary>
		/// Send distance information to the 3D window
		/// OpenGL method
		/// </summary>
		protected void DistanceChanged(WCEventArgs e, SECTION currentSection, GridContainer GridObservations)
		{
			if (currentSection == null)
			{
				return;
			}

			// Events for other sections are ignored, as are sections without a length and cases
			// where no observation row is selected.
			if (currentSection.OBJ_PK != e.key)
				return;

			float distance = e.distance;
			if (GridObservations.CurrentObject == null)
			{
				return;
			}
			decimal smallestDistance = decimal.MaxValue;
			decimal testVal = (decimal)distance;
			float realDist = 0;
			//this should be the save approach since ints can be negative value have rounding errors......
			if (!currentSection.OBJ_Length.HasValue)
			{
				return;
			}
			float length = (float)currentSection.OBJ_Length.Value;
			SECOBS observation = null;

			// This finds the observation closest to the reported distance. On equal gaps, the
			// first one in the list wins. For example, with a distance of 12.3 and observations at
			// 10 and 13, the one at 13 is picked (a gap of 0.7).
			foreach (EntityObject obj in GridObservations.CurrentListObjects())
			{
				// Every row is cast to SECOBS, so this is meant for section observation grids
				// only.
				SECOBS item = (SECOBS)obj;
				if (item.OBS_Distance == null)
				{
					continue;
				}
				float dist = TORLATIX.App.WinCan.VX.PIPEGRAPH.SectionUtil.InterpretObsDistance(length, item.OBS_Distance, item.OBS_ReverseInsp); //0.01 m
				decimal tmp = Math.Abs((decimal)dist - testVal);
				if (tmp < smallestDistance)
				{
					smallestDistance = tmp;
					observation = item;
					realDist = dist;
				}
			}
			if (observation == null)
			{
				return;
			}

			Guid currentRowItem = observation.OBS_PK;
			// Nothing is moved or sent when the closest observation is already the selected one.
			// This keeps the 3D view, map and video from jumping back and forth.
			if (!(GridObservations.CurrentObject as SECOBS).OBS_PK.Equals(currentRowItem))
			{
				ProgressNotificationReceiver.Main.ResetAnimation();

				// Projects of this country do not seek the video to the observation time. All
				// other steps still run.
				if (m_WCProject.ThisProject.PRJ_Country != PROJECT.PROJECT_Country_Dict.PHILIPPINES)
				{
					Super.MainVideoContainer.SetPlaybackTimePosition(observation.OBS_TimeCtr);
				}
				WCMediator.GetInstance().OnDistanceChanged(this, distance, 0, WCMediator.SENDER_ID_3D, observation.OBS_PK, m_WCProject);
				GridObservations.SetCurrentRecord(currentRowItem, true);
				Super.SendMessageToMap_SelectObsDistance(observation.OBS_PK, realDist);

				WinCan3DInteraction.SetObsPosition(observation);
			}
		}

		/// <summary>
		/// Send select observation information to the 3D window
		/// OpenGL method
		/// </summary>
		protected void ObservationSelect(WCEventArgs e, GridContainer GridObservations, VisualPipe visualPipeNetwork)
		{
			if (GridObservations.CurrentObject == null)
			{
				return;
			}

			SECOBS observation = null;
			foreach (EntityObject obj in GridObservations.CurrentListObjects())
			{
				SECOBS item = (SECOBS)obj;
				if (item.OBS_PK == e.key)
				{
					observation = item;
					break;
				}
			}
			if (observation == null)
			{
				return;
			}

			// CurrentObject has to be a SECOBS for this cast.
			SECOBS currentObservation = (SECOBS)GridObservations.CurrentObject;
			if (!currentObservation.OBS_PK.Equals(observation.OBS_PK))
			{
				ProgressNotificationReceiver.Main.ResetAnimation();
				Super.MainVideoContainer.SetPlaybackTimePosition(observation.OBS_TimeCtr); //set video to selected observation
				
				GridObservations.SetCurrentRecord(observation.OBS_PK, true); //select the grid row

				// The video and the grid are updated even when the section has no length. Only the
				// 3D distance is skipped in that case.
				SECTION theSection = (SECTION)visualPipeNetwork.GetCurrentSection();
				if (theSection == null || !theSection.OBJ_Length.HasValue)
				{
					return;
				}

				float length = (float)theSection.OBJ_Length.Value;
				if (observation.OBS_Distance != null)
				{
					float realDist = TORLATIX.App.WinCan.VX.PIPEGRAPH.SectionUtil.InterpretObsDistance(length, observation.OBS_Distance, observation.OBS_ReverseInsp); //0.01 m
					visualPipeNetwork.SetCurrentDistance(realDist);
				}
			}
		}

		/// <summary>
		/// returns the observation dialog to normal state parent operations in the background
		/// </summary>
		private void ObservationDialog_DialogClosed(object sender, EventArgs e)
		{
			//register dialog
			if (this.m_OSDPanel != null)
				this.m_OSDPanel.GetDBData += new ctlOSDPanel.GetDBDataEvent(OSD_GetDBData);
			// Releases the ScanEx lock taken when an observation is edited.
			ScanExInteraction.Unlock();
		}

		/// <summary>
		/// Gets the main-object GridContainer
		/// </summary>
		/// <returns>GridContainer of the main objects</returns>
		private GridContainer GetMainObjectGridContainer()
		{
			GridContainer grid = null;
			// Returns the first registered grid for a main-object type, or null if there is none.
			// Callers such as ActivateThisForm check for null, but RefreshObservation does not.
			foreach (KeyValuePair<Type, GridContainer> pair in m_GridContainers)
			{
				if (pair.Key.Equals(typeof(SECTION)) ||
					pair.Key.Equals(typeof(LS)) ||
					pair.Key.Equals(typeof(NODE)))
				{
					grid = pair.Value;
					break;
				}
			}
			return grid;

		}
		/// <summary>
		/// Gets the inspection-GridContainer
		/// </summary>
		/// <returns>GridContainer of the inspection-GridContainer</returns>
		private GridContainer GetInspectionGridContainer()
		{
			GridContainer grid = null;
			foreach (KeyValuePair<Type, GridContainer> pair in m_GridContainers)
			{
				if (pair.Key.Equals(typeof(SECINSP)) ||
					pair.Key.Equals(typeof(LSINSP)) ||
					pair.Key.Equals(typeof(NODINSP)))
				{
					grid = pair.Value;
					break;
				}
			}
			return grid;

		}


		/// <summary>
		/// Gets the Grid_Observations.GridContainer
		/// </summary>
		/// <returns>GridContainer of the observations</returns>
		public GridContainer GetObservationGridContainer()
		{
			GridContainer grid = null;
			foreach (KeyValuePair<Type, GridContainer> pair in m_GridContainers)
			{
				if (pair.Key.Equals(typeof(SECOBS)) ||
					pair.Key.Equals(typeof(LSOBS)) ||
					pair.Key.Equals(typeof(NODOBS)))
				{
					grid = pair.Value;
					break;
				}
			}
			return grid;

		}

		/// <summary>
		/// Resets the observations by resettig the Observation grid data
		/// </summary>
		/// <param name="insp">Inspection to reset the observations</param>
		private void ResetObservations(EntityObject insp)
		{
			GridContainer grid;
			Guid currentObservation;
			List<EntityObject> resultSet;

			if (insp.GetType().Equals(typeof(SECINSP)))
			{
				grid = GetObservationGridContainer();
				currentObservation = Guid.Empty;
				if (grid.CurrentObject != null)
				{
					currentObservation = ((SECOBS)grid.CurrentObject).OBS_PK;
				}


				// The grid is rebuilt with the non-deleted observations in sort order. The
				// selection made before is then restored by its key.
				resultSet =
					(from e in m_WCProject.UserDatabase.Entity.SECOBS.Where(x => x.OBS_Inspection_FK.Equals(((SECINSP)insp).INS_PK) && x.OBS_Deleted.Equals(null))
					 orderby e.OBS_SortOrder select e).ToList<EntityObject>();
				grid.SetDataSource(resultSet);
				// An empty key means no row was selected before, so no row is selected after the
				// rebuild.
				if (currentObservation != Guid.Empty)
				{
					grid.SetCurrentRecord(currentObservation, false);
				}
			}
			else if (insp.GetType().Equals(typeof(NODINSP)))
			{
				grid = GetObservationGridContainer();
				currentObservation = Guid.Empty;
				if (grid.CurrentObject != null)
				{
					currentObservation = ((NODOBS)grid.CurrentObject).OBS_PK;
				}
				resultSet =
					(from e in m_WCProject.UserDatabase.Entity.NODOBS.Where(x => x.OBS_Inspection_FK.Equals(((NODINSP)insp).INS_PK) && x.OBS_Deleted.Equals(null))
					 orderby e.OBS_SortOrder select e).ToList<EntityObject>();
				grid.SetDataSource(resultSet);
				if (currentObservation != Guid.Empty)
				{
					grid.SetCurrentRecord(currentObservation, false);
				}
			}
		}

		/// <summary>
		/// Resets the video play and activates the live video
		/// </summary>
		public void ActivatePhotoVideoPanel()
		{
			if (m_PhotoVideoPanel == null)
			{
				return;
			}

			// Moves the shared video container into this form's panel. Recording is allowed only
			// while a main object is selected.
			Super.ChangeMainVideoContainerLocation(m_PhotoVideoPanel, false);
			if (UISettings.Current.LiveVideo_Autostart)
				Super.MainVideoContainer.ShowLiveVideo();

			if (CurrentMainObject == null)
				Super.MainVideoContainer.DisableVideoRecording();
			else
				Super.MainVideoContainer.EnableVideoRecording();
		}

		/// <summary>
		/// Activates the OSD panel
		/// </summary>
		public void ActivateOSDPanel()
		{
			if (m_OSDContainer == null)
				return;

			// The container is emptied before the single panel instance is added again. This keeps
			// repeated activations from stacking copies of it.
			m_OSDContainer.Controls.Clear();

			// The panel and its two event hookups are created only once per form. Dispose detaches
			// them.
			if (m_OSDPanel == null)
			{
				m_OSDPanel = new ctlOSDPanel(Super.WinCanCOMM);

				this.m_OSDPanel.GetDBData += new ctlOSDPanel.GetDBDataEvent(OSD_GetDBData);
				m_OSDPanel.PanelCallsApp += OSD_PanelCallsApp;
			}

			m_OSDContainer.Controls.Add(m_OSDPanel);
			m_OSDPanel.Dock = DockStyle.Fill;
			m_OSDPanel.Visible = true;
			m_OSDContainer.Refresh();
			Super.CurrentOSDPanel = m_OSDPanel;
		}
		/// <summary>
		/// Typically being called by the OSD panel
		/// </summary>
		/// <param name="type"></param>
		/// <param name="o1"></param>
		/// <param name="o2"></param>
		/// <returns></returns>
		private WinCanCOMM.ReturnCodes OSD_PanelCallsApp(WinCanCOMM.PanelFunctions type, object o1, object o2)
		{
			WinCanCOMM.ReturnCodes ret = WinCanCOMM.ReturnCodes.Ok;

			switch (type)
			{
				case WinCanCOMM.PanelFunctions.ForwardInclination:
				case WinCanCOMM.PanelFunctions.BackwardInclination:
					// Both directions start the same timer. Only the stop rule in the tick depends
					// on the direction.
					m_InclinationForward = (type == WinCanCOMM.PanelFunctions.ForwardInclination);
					m_InclinationStarted = true;
					TimerOSDInclinationQuery_Start();
					break;
				case WinCanCOMM.PanelFunctions.Stop:
					StopCurrentInclinationMeasurement();
					break;
				case WinCanCOMM.PanelFunctions.ActionDistance:
					Super.OSDAutoDistance = (bool)o1;
					break;
				case WinCanCOMM.PanelFunctions.NotificationConnected:
					break;
				case WinCanCOMM.PanelFunctions.NotificationLightsOff:
					break;
				case WinCanCOMM.PanelFunctions.Save:
					break;
				case WinCanCOMM.PanelFunctions.Delete:
					break;
			}

			return ret;
		}

		/// <summary>
		/// Start / Create the timer to query OSD-values (Inclination)
		/// </summary>
		private void TimerOSDInclinationQuery_Start()
		{
			if (Super.WinCanCOMM == null) return;
			// The timer is created once and reused. It ticks every 100 ms until it is stopped.
			if (m_TimerOSDInclinationQuery == null)
			{
				m_TimerOSDInclinationQuery = new Timer();
				m_TimerOSDInclinationQuery.Interval = 100; //ms
				m_TimerOSDInclinationQuery.Tick += TimerOSDInclinationQuery_Tick;
			}
			// Stop followed by Start restarts the 100 ms interval, even when the timer was already
			// running.
			m_TimerOSDInclinationQuery.Stop();
			m_TimerOSDInclinationQuery.Start();
		}
		private void TimerOSDInclinationQuery_Stop_Dispose()
		{
			if (m_TimerOSDInclinationQuery == null) return;
			m_TimerOSDInclinationQuery.Stop();
			// The Tick handler is removed before disposal, so a tick that is already queued cannot
			// call back into a disposed form.
			m_TimerOSDInclinationQuery.Tick -= TimerOSDInclinationQuery_Tick;
			m_TimerOSDInclinationQuery.Dispose();
			m_TimerOSDInclinationQuery = null;

		}
		/// <summary>
		/// Queries the inclination and distance values and stores them as measurement points
		/// </summary>
		/// <param name="sender">The timer</param>
		/// <param name="e">Event arguments</param>
		private void TimerOSDInclinationQuery_Tick(object sender, EventArgs e)
		{
			// A tick after the measurement has ended cleans up the measurement and stops the
			// timer.
			if (!m_InclinationStarted)
			{
				//may happen in rare cases
				Delete_CurrentInclinationMeasurement_and_StopMeasurement();
				return;
			}
			if (Super.WinCanCOMM == null)
			{
				TimerOSDInclinationQuery_Stop_Dispose();
				return;
			}

			// Without an inspection, the timer keeps running but nothing is recorded.
			if (CurrentInspection == null)
			{
				return;
			}

			bool valid1 = false;
			bool valid2 = false;
			double incVal = Super.WinCanCOMM.GetValue(TORLATIX.WinCanCOMM_V4.WinCanCOMM.Values.Inclination, ref valid1);
			double exCutVal = Super.WinCanCOMM.GetValue(TORLATIX.WinCanCOMM_V4.WinCanCOMM.Values.ExCut, ref valid2);

			if (valid1 && valid2)
			{
				// A point is stored only when the inclination differs from the last stored value.
				// A changing distance with a steady inclination adds nothing.
				if (m_InclinationValues.Count == 0 || m_InclinationValues.Last().IncValue != incVal)
				{
					m_InclinationValues.Add(new InclinationValue(exCutVal, incVal));
					if (CurrentInspection.GetType().Equals(typeof(SECINSP)))
					{

						// The measurement record is created on the first point only, and only for
						// section inspections.
						if (m_CurrentInclinationMeasurement == null)
						{
							var secInsp = m_WCProject.UserDatabase.Cast((SECINSP)CurrentInspection);
							m_CurrentInclinationMeasurement = secInsp.NewSecMes("01", "3", DateTime.Now);
							((SecMes)m_CurrentInclinationMeasurement).Data.MES_Method = "Inclinometer";
							m_WCProject.UserDatabase.Insert(m_CurrentInclinationMeasurement);
						}
						// The point number is the count after adding, so points are numbered 1, 2,
						// 3 and so on.
						var point = ((SecMes)m_CurrentInclinationMeasurement).NewMesPoint(m_InclinationValues.Count);
						point.Data.MP_X_Value = (decimal?)exCutVal;
						point.Data.MP_Y_Value = (decimal?)incVal;
						m_WCProject.UserDatabase.Insert(point);
					}
				}
				// A backward run ends on its own once the distance reaches zero or less. A forward
				// run ends only on Stop.
				if (m_InclinationForward == false && exCutVal <= 0)
				{	//reverse and device is at live position
					m_OSDPanel.ExecutePanelFunction(WinCanCOMM.PanelFunctions.Stop, null, null);
					StopCurrentInclinationMeasurement();
				}
			}
			else
			{ //During measurement when the inclinometer is suddenly off.
				//delete current measurement, because we do not have a sufficient inclination curve
				Delete_CurrentInclinationMeasurement_and_StopMeasurement();
			}
		}

		/// <summary>
		/// Deletes current measurement
		/// </summary>
		private void Delete_CurrentInclinationMeasurement_and_StopMeasurement()
		{
			if (m_CurrentInclinationMeasurement == null) return;
			// The measurement record is deleted only when at most one value was collected. With
			// more values it is kept. Either way the run is stopped and committed.
			if (m_InclinationValues.Count <= 1)
			{ //no measurement takes place
				m_WCProject.UserDatabase.Delete(m_CurrentInclinationMeasurement);
			}
			StopCurrentInclinationMeasurement();
		}
		private void StopCurrentInclinationMeasurement()
		{
			m_InclinationStarted = false;
			TimerOSDInclinationQuery_Stop_Dispose();

			m_CurrentInclinationMeasurement = null;
			// A new list replaces the old one, so a later run starts again at point number 1.
			m_InclinationValues = new List<InclinationValue>();
			m_WCProject.UserDatabase.Commit(true);
		}

		/// <summary>
		/// Gets a specific GridContainer linked to the intended data
		/// </summary>
		/// <param name="dataType">Type of the data the getting displayed in the GridContainer</param>
		/// <returns>GridContainer loaded with the intended data</returns>
		public GridContainer GetGridContainer(Type dataType)
		{
			GridContainer grid;
			if (m_GridContainers.TryGetValue(dataType, out grid))
			{
				return grid;
			}
			return null;
		}
		/// <summary>
		/// Registers a new GridContainer to our GridContainers list
		/// </summary>
		/// <param name="type">Type of the data the getting displayed in the GridContainer</param>
		/// <param name="grid">GridContainer itself loaded with the intended data</param>
		public void RegisterGridContainer(Type type, GridContainer grid)
		{
			// Dictionary.Add throws if a grid is already registered for the same data type.
			m_GridContainers.Add(type, grid);
		}
		/// <summary>
		/// Fired by the OSD panel if the code wants to know which OSD data should be displayed
		/// </summary>
		/// <param name="type">type of database requested by OSD</param>
		/// <returns>database entity as xml serialized object</returns>
		private string OSD_GetDBData(WinCanCOMM.MaskTypes type)
		{
			// The OSD gets an empty string until both a main object and an inspection are
			// selected.
			if (CurrentMainObject == null || CurrentInspection == null)
			{
				return string.Empty;
			}

			// collect guids
			List<Guid> guids = new List<Guid>();
			IQueryable<Guid> newGuids;
			// ToArray takes a snapshot of the values, so the registered grids are not read while a
			// query on each grid's view keys is running.
			foreach (GridContainer cont in m_GridContainers.Values.ToArray())
			{
				newGuids =
					from e in m_WCProject.SystemDatabase.Entity.PROGVIEW
					where e.PV_Key == cont.ProgViewEditName || e.PV_Key == cont.ProgViewListName
					select e.PV_PK;
				guids.AddRange(newGuids);
			}

			string s = "";
			string noDataText = TORLATIX.Core.Translation.Msg("TORLATIX.App.WinCan.VX.FormBase", "OSDNoDataText", "No data for OSD available");
			if (type == WinCanCOMM.MaskTypes.ProjBar)
			{
				// Project and object bars are filled only when an overlay configuration file is
				// set and exists. Otherwise an empty string is returned and the user is notified.
				if (UISettings.Current.OSDOverlaySettings_ActiveConfig == string.Empty || !File.Exists(UISettings.Current.OSDOverlaySettings_ActiveConfig))
				{
					ProgressNotification.ProgressSimple(this, 0, noDataText);
					s = "";  //OSD not necessary
				}
				else
				{
					s = Super.OSDGetProjectbar(m_WCProject, m_SubFolderNameForPictureAndVideo, CurrentMainObject, CurrentInspection);
				}
			}
			else if (type == WinCanCOMM.MaskTypes.ObjBar)
			{
				if (UISettings.Current.OSDOverlaySettings_ActiveConfig == string.Empty || !File.Exists(UISettings.Current.OSDOverlaySettings_ActiveConfig))
				{
					ProgressNotification.ProgressSimple(this, 0, noDataText);
					s = "";  //OSD not necessary
				}
				else
				{
					s = Super.OSDGetObjectdata(m_WCProject, m_SubFolderNameForPictureAndVideo, CurrentMainObject, CurrentInspection, guids);
				}
			}
			else
			{
				// Every other mask type goes to the public OSDGetDBData event. If nobody
				// subscribes, the call throws.
				s = OSDGetDBData(type);
			}


			return s;
		}
		public Panel PhotoVideoPanel
		{
			set
			{
				m_PhotoVideoPanel = value;
				// Each assignment adds the handlers again, so the panel should be set only once.
				m_PhotoVideoPanel.ControlAdded += PhotoVideoPanel_ControlAdded;
				m_PhotoVideoPanel.ControlRemoved += PhotoVideoPanel_ControlRemoved;
			}

			get
			{
				return m_PhotoVideoPanel;
			}
		}

		public Panel OSDPanel
		{
			set
			{
				m_OSDContainer = value;
			}

			get
			{
				return m_OSDContainer;
			}
		}

		/// <summary>
		/// Unwires the four event handlers (photo, start, pause and stop recording) if the video is gone
		/// </summary>
		private void PhotoVideoPanel_ControlRemoved(object sender, ControlEventArgs e)
		{
			// Unhooking only happens when the handler was created. The fields keep their value
			// afterwards, so a later ControlAdded replaces them.
			if (m_EventHandler_NewPhoto != null)
			{
				Super.MainVideoContainer.NewPhoto -= m_EventHandler_NewPhoto;
			}
			if (m_EventHandler_StartRecord != null)
			{
				Super.MainVideoContainer.StartRecord -= m_EventHandler_StartRecord;
			}
			if (m_EventHandler_PauseRecord != null)
			{
				Super.MainVideoContainer.PauseRecord -= m_EventHandler_PauseRecord;
			}
			if (m_EventHandler_StopRecord != null)
			{
				Super.MainVideoContainer.StopRecord -= m_EventHandler_StopRecord;
			}
		}


		/// <summary>
		/// Sets the photo and video folders and wires the video event handlers when the video is added
		/// </summary>
		private void PhotoVideoPanel_ControlAdded(object sender, ControlEventArgs e)
		{
			string subFolder = m_SubFolderNameForPictureAndVideo;
			// Laterals use the plural folder name. Other kinds use the sub-folder name as given.
			if (subFolder.ToUpper() == CBTDTnAbbr.CBTDT2Lateral)
			{
				subFolder = StrConst.cPLURALLaterals;
			}
			Super.MainVideoContainer.PhotoRootFolder = Path.Combine(m_WCProject.ProjectPath, StrConst.cPROJECTPHOTOFOLDER, subFolder); //SECTION, LS, NODE
			Super.MainVideoContainer.VideoRootFolder = Path.Combine(m_WCProject.ProjectPath, StrConst.cPROJECTVIDEOFOLDER, subFolder); //SECTION, LS, NODE
			m_EventHandler_NewPhoto = new VideoContainer.PhotoEventHandler(MainVideoContainer_NewPhoto);
			m_EventHandler_StartRecord = new EventHandler(MainVideoContainer_StartRecord);
			m_EventHandler_PauseRecord = new EventHandler(MainVideoContainer_PauseRecord);
			m_EventHandler_StopRecord = new EventHandler(MainVideoContainer_StopRecord);

			Super.MainVideoContainer.StartRecord += m_EventHandler_StartRecord;
			Super.MainVideoContainer.PauseRecord += m_EventHandler_PauseRecord;
			Super.MainVideoContainer.StopRecord += m_EventHandler_StopRecord;
			Super.MainVideoContainer.NewPhoto += m_EventHandler_NewPhoto;

			// Adding the video container also rebuilds this form's OSD panel.
			ActivateOSDPanel();
		}

		/// <summary>
		/// Starts the inspection when the video recording begins, creating a placeholder observation if none is selected
		/// </summary>
		private void MainVideoContainer_StartRecord(object sender, EventArgs e)
		{
			ProgressNotification.ProgressSimple(
				this,
				1,
				TORLATIX.Core.Translation.Msg("TORLATIX.App.WinCan.VX.FormBase", "MsgVideoBeganWithName", "Video recording '{0}' began...", Super.MainVideoContainer.CurrentRecordedVideo)
			);
			// Cleared first, so only a placeholder created below counts as one.
			m_FakeObservationForVideoRecordingCreated = System.Guid.Empty; // Reset, so it's clear that we are not starting the video with a code processing!

			EntityObject obsToSave;
			SECINSP secInsp;
			NODINSP nodeInsp;
			// Without a selected observation, a placeholder with sort order 1 is created, shown in
			// the grid, and remembered by its key. ObservationDialog_NewObservation deletes it
			// once a real observation is entered.
			if (CurrentObservation == null)
			{
				if (CurrentMainObject.GetType().Equals(typeof(SECTION)))
				{
					//find current inspection
					secInsp = (SECINSP)m_WCProject.GetCurrentObject(typeof(SECINSP));
					//create a new instance of the Observation
					obsToSave = m_WCProject.NewObject(typeof(SECOBS), secInsp);
					((SECOBS)obsToSave).OBS_SortOrder = 1;

					// keep track of object created, so that only it can be deleted
					m_FakeObservationForVideoRecordingCreated = ((SECOBS)obsToSave).OBS_PK;

					GetObservationGridContainer().SetDataSource(obsToSave);
					secInsp.StartNew();
				}
				else if (CurrentMainObject.GetType().Equals(typeof(NODE)))
				{
					//find current inspection
					nodeInsp = (NODINSP)m_WCProject.GetCurrentObject(typeof(NODINSP));
					//create a new instance of the Observation
					obsToSave = m_WCProject.NewObject(typeof(NODOBS), nodeInsp);
					((NODOBS)obsToSave).OBS_SortOrder = 1;

					// keep track of object created, so that only it can be deleted
					m_FakeObservationForVideoRecordingCreated = ((NODOBS)obsToSave).OBS_PK;

					GetObservationGridContainer().SetDataSource(obsToSave);
					nodeInsp.StartNew();
				}
			}
			else
			{
				if (CurrentMainObject.GetType().Equals(typeof(SECTION)))
				{
					//find current inspection
					secInsp = (SECINSP)m_WCProject.GetCurrentObject(typeof(SECINSP));
					secInsp.StartNew();
				}
				else if (CurrentMainObject.GetType().Equals(typeof(NODE)))
				{
					//find current inspection
					nodeInsp = (NODINSP)m_WCProject.GetCurrentObject(typeof(NODINSP));
					nodeInsp.StartNew();
				}
			}
			// This is the selected observation, which stays null in the placeholder case.
			// StopRecord then looks for an observation without a clip instead.
			m_VideoRecordingObservation = CurrentObservation;
		}
		/// <summary>
		/// Called when the video recording is paused
		/// </summary>
		private void MainVideoContainer_PauseRecord(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Logs that the video recording was stopped, save and finalize everything
		/// </summary>
		private void MainVideoContainer_StopRecord(object sender, EventArgs e)
		{
			ProgressNotification.ProgressSimple(
				this,
				1,
				TORLATIX.Core.Translation.Msg("TORLATIX.App.WinCan.VX.FormBase", "MsgVideoFinishedWithName",
				"Video recording '{0}' finished...", Super.MainVideoContainer.LastRecordedVideo)
			);

			// If no observation was set, the video goes to the first listed observation without a
			// clip. If none is found, null is passed on.
			if (m_VideoRecordingObservation == null)
			{
				//empty observation, lets find something
				m_VideoRecordingObservation = MainVideoContainer_StopRecord_GetFirstFreeObsToSave();
			}

			// note: continuous recording with code processing (e.g. OS41) (grepl. 357490) at the end of recording the observation can't be deleted,
			// because the user has already selected next code processing (observation) => last recorded video of previous looks like 'new starting point' of next observation
			m_WCProject.SaveNewVideo(m_VideoRecordingObservation, Super.MainVideoContainer.LastRecordedVideo);
			m_VideoRecordingObservation = null;

			ResetObservations(CurrentInspection);

			// The inspection is finished when it has no start code, or when it has both a start
			// and a termination code. A start without a termination leaves it open.
			if (!InspectionHasStartCodeTypeFlag(CurrentInspection) ||
				InspectionHasStartCodeTypeFlag(CurrentInspection) && InspectionHasTerminationCodeTypeFlag(CurrentInspection))
			{
				//complete the inspection if the inspection does not contain a start,
				//because otherwise we think that there is no observation yet
				//and complete the inspection if the inspection contains a start, which has also a termination (grepl. 487529)
				if (CurrentMainObject.GetType() == typeof(SECTION))
				{
					SECINSP inspection = ((SECINSP)CurrentInspection);
					inspection.FinishNew();
				}
				else if (CurrentMainObject.GetType() == typeof(NODE))
				{
					NODINSP inspection = ((NODINSP)CurrentInspection);
					inspection.FinishNew();
				}
			}
		}

		/// <summary>
		/// Gives back the first free observation to SecObservationsGrid, LsObservationsGrid or NodeObservationsGrid (depending on which is active)
		/// </summary>
		/// <returns>the first free observation</returns>
		private EntityObject MainVideoContainer_StopRecord_GetFirstFreeObsToSave()
		{
			EntityObject updateObs = null;
			Type mainObjectType = null;
			foreach (EntityObject obj in GetObservationGridContainer().CurrentListObjects())
			{
				// The type of the first row decides how all rows are read, so the list is expected
				// to hold one observation type only.
				if (mainObjectType == null)
				{
					mainObjectType = obj.GetType();
				}

				if (mainObjectType.Equals(typeof(SECOBS)))
				{
					if (!((SECOBS)obj).V_OBS_Clip)
					{
						// no video for not yet saved observation(s) (video + noVideo in one inspection; bzw. Nacheinander file anlegen und löschen)
						updateObs = obj;
						break;
					}
				}
				else if (mainObjectType.Equals(typeof(LSOBS)))
				{
					if (!((LSOBS)obj).V_OBS_Clip)
					{
						// no video for not yet saved observation(s) (video + noVideo in one inspection; bzw. Nacheinander file anlegen und löschen)
						updateObs = obj;
						break;
					}
				}
				else if (mainObjectType.Equals(typeof(NODOBS)))
				{
					if (!((NODOBS)obj).V_OBS_Clip)
					{
						// no video for not yet saved observation(s) (video + noVideo in one inspection; bzw. Nacheinander file anlegen und löschen)
						updateObs = obj;
						break;
					}
				}
			}
			return updateObs;
		}
		/// <summary>
		/// Logs that a new photo was created, save it in the current observation
		/// </summary>
		private void MainVideoContainer_NewPhoto(object sender, string photoFile)
		{
			ProgressNotification.ProgressSimple(
				this,
				1,
				TORLATIX.Core.Translation.Msg("TORLATIX.App.WinCan.VX.FormBase", "MsgPhotoTakenWithName", "Photo taken '{0}'...", photoFile)
			);
			m_WCProject.SaveNewPhoto(CurrentObservation, photoFile, "");
			ResetObservations(CurrentInspection);
		}

		/// <summary>
		/// Saves a control (ctrl) with its linked fontTopic (font) inside the FontTopicAssignedControls. Also calls SetControlFont() to change the font and size of the control
		/// </summary>
		/// <param name="ctrl">Control itself</param>
		/// <param name="font">fontTopic of the control ctrl</param>
		public void AssignControlToFontTopic(Control ctrl, FontTopic font)
		{
			// The font is applied before the control is stored. Registering the same control twice
			// throws on Add after the font has already been set.
			SetControlFonts(ctrl, font);
			m_FontTopicAssignedControls.Add(ctrl, font);
		}

		/// <summary>
		/// Sets the fontSize and font in the control depending on which fontTopic the control has
		/// </summary>
		/// <param name="ctrl">control itself</param>
		/// <param name="font">topic of the control</param>
		private void SetControlFonts(Control ctrl, FontTopic font)
		{
			UltraGrid grid;

			Font fontData = m_Fonts[font];
			FontData fontDataInfra = m_InfragisticsFonts[font];

			Type controlType = ctrl.GetType();

			// Only an exact UltraGrid gets the fonts. Other controls and subclasses are registered
			// but not changed.
			if (controlType.Equals(typeof(UltraGrid)))
			{
				grid = (UltraGrid)ctrl;
				grid.DisplayLayout.Appearance.FontData.Name = fontDataInfra.Name;
				grid.DisplayLayout.Appearance.FontData.SizeInPoints = fontDataInfra.SizeInPoints;
				grid.DisplayLayout.Appearance.FontData.Bold = fontDataInfra.Bold;
				grid.DisplayLayout.Appearance.FontData.Italic = fontDataInfra.Italic;
				grid.DisplayLayout.Appearance.FontData.Strikeout = fontDataInfra.Strikeout;
				grid.DisplayLayout.Appearance.FontData.Underline = fontDataInfra.Underline;
			}
		}

		/// <summary>
		/// Gets the Font linked to a specific fontTopic-field
		/// </summary>
		/// <param name="topic">fontTopic</param>
		/// <returns>Font linked to the topic</returns>
		public Font GetTopicFont(FontTopic topic)
		{
			return m_Fonts[topic];
		}

		/// <summary>
		/// Gets the FontData for Infragistics objects, linked to a specific fontTopic-field
		/// </summary>
		/// <param name="topic">fontTopic</param>
		/// <returns>FontData linked to the topic</returns>
		public FontData GetTopicFontInfragistics(FontTopic topic)
		{
			return m_InfragisticsFonts[topic];
		}

		/// <summary>
		/// Actualyze the current Fonts, linked with the several fontTopics
		/// </summary>
		/// <remarks>WinForm and Grids</remarks>
		public void ChangeFont()
		{
			m_Fonts.Clear();
			m_InfragisticsFonts.Clear();
			SetFonts();
			// After rebuilding the shared fonts, only this form's registered controls are updated.
			// Other forms keep their old fonts until they change them too.
			foreach (KeyValuePair<Control, FontTopic> pair in m_FontTopicAssignedControls)
			{
				SetControlFonts(pair.Key, pair.Value);
			}
		}

		/// <summary>
		/// Gets or sets the docking manager 
		/// </summary>
		public UltraDockManager DockManager
		{
			get { return m_DockManager; }
			set
			{
				// Every assignment applies the styling again to the manager that was assigned.
				m_DockManager = value;
				InitializeDockManager();
			}
		}

		/// <summary>
		/// Applies our own layout changes to Infragistics DocManager
		/// </summary>
		private void InitializeDockManager()
		{
			// customize the built-in visual style used by the DockManager, DockingArea and DockablePanes
			m_DockManager.WindowStyle = WindowStyle.VisualStudio2008;
			m_DockManager.LayoutStyle = DockAreaLayoutStyle.FillContainer;
			m_DockManager.DragWindowStyle = DragWindowStyle.LayeredIfSupported;
			m_DockManager.DragIndicatorStyle = DragIndicatorStyle.VisualStudio2008;

			using (AppearanceBase appear = m_DockManager.DefaultPaneSettings.ActiveCaptionAppearance)
			{
				appear.BackColor = Color.FromName(TORLATIX.App.WinCan.VX.Properties.Resources.FormBase_InitializeDockManager_Color_);
				appear.BackColor2 = Color.FromKnownColor(KnownColor.Control);
			}
			using (AppearanceBase appear = m_DockManager.DefaultPaneSettings.Appearance)
			{
				appear.BackColor = Color.FromKnownColor(KnownColor.Control);
				appear.BackColor2 = Color.FromKnownColor(KnownColor.Control);
				appear.ForeColor = Color.FromArgb(64, 64, 64);
				appear.ForeColorDisabled = Color.FromArgb(64, 64, 64);
				appear.ForeColor = Color.Black;
				appear.FontData.SizeInPoints = 10;
			}
		}

		/// <summary>
		/// Changes the docking titel of the specific control
		/// </summary>
		/// <param name="control">Control itself</param>
		/// <param name="title">titel to change</param>
		public void SetDockWindowTitle(Control control, string title)
		{
			foreach (Infragistics.Win.UltraWinDock.DockableControlPane pane in m_DockManager.ControlPanes)
			{
				if (pane.Control.Equals(control))
				{
					pane.Text = title;
					break;
				}
			}
		}


		/// <summary>
		/// Changes the GUI-layout of a form, linked to the current active profile
		/// </summary>
		public void SetProfile()
		{
			SetProfile(Super.CurrentProfile);
		}

		/// <summary>
		/// Change the layout of the form to GUI-layout of the called profile
		/// </summary>
		/// <param name="name">profileName</param>
		public void SetProfile(string name)
		{
			if (DockManager == null)
			{
				return;
			}

			// The captions are saved first because applying the layout profile may blank them.
			// Blank captions are restored below for the tab-docked controls.
			Dictionary<Control, string> titles = new Dictionary<Control, string>();
			foreach (DockableControlPane pane in DockManager.ControlPanes)
			{
				titles.Add(pane.Control, pane.Text);
			}

			LayoutProfile.ApplySettingsToForm(this, DockManager);
			foreach (KeyValuePair<Control, Control> pair in m_DockControls)
			{
				DockManagerDockControl(pair.Key, pair.Value);
				if (((DockManager.ControlPanes[pair.Key].Text ?? "")) == "")
				{
					// Requires every remembered control to have a pane and a saved caption, or the
					// indexers throw.
					DockManager.ControlPanes[pair.Key].Text = titles[pair.Key];
				}
			}
		}

		/// <summary>
		/// Undocks and redocks the given control
		/// </summary>
		/// <param name="ctrl">control</param>
		/// <param name="asTabInCtrl">destination in the UI</param>
		public void DockManagerDockControl(Control ctrl, Control asTabInCtrl)
		{
			bool docking = true;
			// Remembered so that SetProfile can dock the control again after a layout change.
			if (!m_DockControls.ContainsKey(ctrl))
			{
				m_DockControls.Add(ctrl, asTabInCtrl);
			}
			foreach (Infragistics.Win.UltraWinDock.DockableControlPane pane in m_DockManager.ControlPanes)
			{
				if (pane.Control.Equals(ctrl))
				{
					docking = false;
					break;
				}
			}
			// Controls that already have a pane are left alone. If the target control has no pane,
			// nothing is docked.
			if (docking)
			{
				foreach (Infragistics.Win.UltraWinDock.DockableControlPane pane in m_DockManager.ControlPanes)
				{
					if (pane.Control.Equals(asTabInCtrl))
					{
						Infragistics.Win.UltraWinDock.DockableControlPane newPane = new Infragistics.Win.UltraWinDock.DockableControlPane(ctrl);
						m_DockManager.ControlPanes.Add(newPane);
						pane.DockAreaPane.Panes.Add(newPane);
						// The target's dock area becomes a tab group, so the new control appears
						// as a tab next to it.
						pane.DockAreaPane.ChildPaneStyle = ChildPaneStyle.TabGroup;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Set the WinCan project and the name of the folder for pictures and videos
		/// </summary>
		/// <param name="wcProject">wicCanProject</param>
		/// <param name="subFolderNameForPictureAndVideo">path of the wicCanProject pictures and videos</param>
		public void SetWCProject(WCProject wcProject, string subFolderNameForPictureAndVideo)
		{
			m_WCProject = wcProject;
			m_SubFolderNameForPictureAndVideo = subFolderNameForPictureAndVideo;
		}
		/// <summary>
		/// Reapplies the new GUI to the GridContainers
		/// </summary>
		public void ReApplyTemplate()
		{
			Enabled = false;
			Cursor.Current = Cursors.WaitCursor;
			foreach (KeyValuePair<Type, GridContainer> pair in m_GridContainers)
			{
				pair.Value.ChangeTemplate(CurrentTemplate);
			}
			Cursor.Current = Cursors.Default;
			Enabled = true;
		}
		/// <summary>
		/// Ensures not to return a null list
		/// </summary>
		/// <typeparam name="T1">EF data type</typeparam>
		/// <typeparam name="T2">WinCan data type</typeparam>
		/// <param name="wcProject">WinCan project</param>
		/// <param name="whichObjects">which related data is requested, e.g. 'p=> p.SECOBS'</param>
		/// <returns>related data list</returns>
		protected EntityObject[] getEntityObjects_not_null<T1, T2>(WCProject wcProject, Func<T2, EntityObject[]> whichObjects, bool lateral = false)
				where T1 : EntityObject
				where T2 : BaseObjects
		{
			// Requires the project's current object of type T1 to cast to T2. A null result from
			// the selector becomes an empty array.
			T1 currentEntity = (T1)wcProject.GetCurrentObject(typeof(T1), lateral);
			T2 currentInspection = (T2)wcProject.UserDatabase.Cast(currentEntity);
			EntityObject[] ret = whichObjects(currentInspection);
			if (ret == null)
			{
				ret = new EntityObject[] { };
			}
			return ret;
		}

		/// <summary>
		/// Selects section, inspection pipe grid elements.
		/// </summary>
		/// <param name="obj">The object with pk of section, inspection and observation.</param>
		/// <param name="grid">The container with selection lists.</param>
		/// <param name="waitForActivation"></param>
		/// <returns>true: selection was successfull; false: nothing found</returns>
		private bool SelectObject_SectionPart(EntityObject obj, GridContainer grid = null, bool waitForActivation = false)
		{
			var success = false;
			Type t = obj.GetType();
			// A multimedia entry is selected through its observation.
			if (t.Equals(typeof(SECOBSMM)))
			{
				obj = ((SECOBSMM)obj).SECOBS;
				t = typeof(SECOBS);
			}
			if (t.Equals(typeof(SECTION)))
			{
				SECTION sec = (SECTION)obj;
				success = SelectObject(sec.OBJ_PK, m_GridContainers[typeof(SECTION)], waitForActivation);
			}
			else if (t.Equals(typeof(SECINSP)))
			{
				SECINSP ins = (SECINSP)obj;
				// Each level selects the parent row first, so that the child grid is filled before
				// the child key is selected. Selection stops at the first level that fails.
				if (SelectObject(ins.INS_Section_FK, m_GridContainers[typeof(SECTION)], true))
				{
					if (SelectObject(ins.INS_PK, m_GridContainers[typeof(SECINSP)], true))
					{
						success = true;
					}
				}
			}
			else if (t.Equals(typeof(SECOBS)))
			{
				SECOBS obs = (SECOBS)obj;
				SecInspection ins = m_WCProject.UserDatabase.FindSecInspectionByPK(obs.OBS_Inspection_FK);
				if (SelectObject(ins.Data.INS_Section_FK, m_GridContainers[typeof(SECTION)], true))
				{
					if (SelectObject(ins.Data.INS_PK, m_GridContainers[typeof(SECINSP)], true))
					{
						if (SelectObject(obs.OBS_PK, m_GridContainers[typeof(SECOBS)], true))
						{
							success = true;
						}
					}
				}
			}
			return success;
		}

		/// <summary>
		/// Selects lateral, inspection pipe grid elements.
		/// </summary>
		/// <param name="obj">The object with pk of lateral, inspection and observation.</param>
		/// <param name="grid">The container with selection lists.</param>
		/// <param name="waitForActivation"></param>
		/// <returns>true: selection was successfull; false: nothing found</returns>
		private bool SelectObject_LateralPart(EntityObject obj, GridContainer grid = null, bool waitForActivation = false)
		{
			var success = false;
			Type t = obj.GetType();
			if (t.Equals(typeof(LS)))
			{
				LS lat = (LS)obj;
				success = SelectObject(lat.OBJ_PK, m_GridContainers[typeof(LS)], waitForActivation);
			}
			else if (t.Equals(typeof(LSINSP)))
			{
				LSINSP ins = (LSINSP)obj;
				if (SelectObject(ins.INS_LateralSection_FK, m_GridContainers[typeof(LS)], true))
				{
					if (SelectObject(ins.INS_PK, m_GridContainers[typeof(LSINSP)], true))
					{
						success = true;
					}
				}
			}
			else if (t.Equals(typeof(LSOBS)))
			{
				LSOBS obs = (LSOBS)obj;
				LsInspection ins = m_WCProject.UserDatabase.FindLsInspectionByPK(obs.OBS_Inspection_FK);
				if (SelectObject(ins.Data.INS_LateralSection_FK, m_GridContainers[typeof(LS)], true))
				{
					if (SelectObject(ins.Data.INS_PK, m_GridContainers[typeof(LSINSP)], true))
					{
						if (SelectObject(obs.OBS_PK, m_GridContainers[typeof(LSOBS)], true))
						{
							success = true;
						}
					}
				}
			}
			return success;
		}

		/// <summary>
		/// Selects node, inspection pipe grid elements.
		/// </summary>
		/// <param name="obj">The object with pk of node, inspection and observation.</param>
		/// <param name="grid">The container with selection lists.</param>
		/// <param name="waitForActivation"></param>
		/// <returns>true: selection was successfull; false: nothing found</returns>
		private bool SelectObject_NodePart(EntityObject obj, GridContainer grid = null, bool waitForActivation = false)
		{
			var success = false;
			Type t = obj.GetType();
			if (t.Equals(typeof(NODOBSMM)))
			{
				obj = ((NODOBSMM)obj).NODOBS;
				t = typeof(NODOBS);
			}
			if (t.Equals(typeof(NODE)))
			{
				NODE node = (NODE)obj;
				success = SelectObject(node.OBJ_PK, m_GridContainers[typeof(NODE)], waitForActivation);
			}
			else if (t.Equals(typeof(NODPART)))
			{
				NODPART entry = (NODPART)obj;
				if (SelectObject(entry.NOP_Node_FK, m_GridContainers[typeof(NODE)], true))
				{
					if (SelectObject(entry.NOP_PK, m_GridContainers[typeof(NODPART)], true))
					{
						success = true;
					}
				}
			}
			else if (t.Equals(typeof(NODENTRY)))
			{
				NODENTRY entry = (NODENTRY)obj;
				if (SelectObject(entry.NOE_Node_FK, m_GridContainers[typeof(NODE)], true))
				{
					if (SelectObject(entry.NOE_PK, m_GridContainers[typeof(NODENTRY)], true))
					{
						success = true;
					}
				}
			}
			else if (t.Equals(typeof(NODINSP)))
			{
				NODINSP ins = (NODINSP)obj;
				if (SelectObject(ins.INS_Node_FK, m_GridContainers[typeof(NODE)], true))
				{
					if (SelectObject(ins.INS_PK, m_GridContainers[typeof(NODINSP)], true))
					{
						success = true;
					}
				}
			}
			else if (t.Equals(typeof(NODOBS)))
			{
				NODOBS obs = (NODOBS)obj;
				NodeInspection ins = m_WCProject.UserDatabase.FindNodeInspectionByPK(obs.OBS_Inspection_FK);
				if (SelectObject(ins.Data.INS_Node_FK, m_GridContainers[typeof(NODE)], true))
				{
					if (SelectObject(ins.Data.INS_PK, m_GridContainers[typeof(NODINSP)], true))
					{
						if (SelectObject(obs.OBS_PK, m_GridContainers[typeof(NODOBS)], true))
						{
							success = true;
						}
					}
				}
			}
			return success;
		}

		/// <summary>
		/// Selects any datagrid elements.
		/// </summary>
		/// <param name="obj">The object with pk of an inspection (section, lateral, node), inspection or observation.</param>
		/// <param name="grid">The container with selection lists. If defined a new dataset will NOT be created.</param>
		/// <param name="waitForActivation"></param>
		/// <returns>true: selection was successfull; false: nothing found</returns>
		public bool SelectObject(object obj, GridContainer grid = null, bool waitForActivation = false)
		{
			var success = false;
			if (obj == null) return success;
			Type t = obj.GetType();
			// With a grid, the key is selected in that grid and always counts as success. Without
			// a grid, the object is looked up and selected through its type.
			if (t.Equals(typeof(Guid)) || t.Equals(typeof(Guid?)))
			{
				if (grid != null)
				{
					grid.SetCurrentRecord((Guid)obj, false);
					success = true;
				}
				else
				{
					var noteObs = m_WCProject.FindObjectByPk((Guid)obj);
					if (noteObs != null)
					{
						success = SelectObject(noteObs);
					}
				}
			}
			else if (t.Name.StartsWith("SEC") || t.Name.StartsWith("SYN")) // Section and SectionMediation
			{
				success = SelectObject_SectionPart((EntityObject)obj, grid, waitForActivation);
			}
			else if (t.Name.StartsWith("LAT") || t.Name.StartsWith("LS") || t.Name.StartsWith("LSIM")) //Synchro-Sendequential, Lateral and LateralMediation
			{
				success = SelectObject_LateralPart((EntityObject)obj, grid, waitForActivation);
			}
			else if (t.Name.StartsWith("NODE") || t.Name.StartsWith("NODOBS"))
			{
				success = SelectObject_NodePart((EntityObject)obj, grid, waitForActivation);
			}
			return success;
		}

		/// <summary>
		/// Generate an a error using a detailed exception function name.
		/// </summary>
		/// <param name="logFunctionName">The function name that was called to log entry exit.</param>
		/// <param name="exceptionFunctionName">The function name for detail localization.</param>
		/// <param name="number">Less important error number.</param>
		/// <param name="text">The error message.</param>
		/// <param name="severity">Level that will determine if the user is getting a message.</param>
		/// <param name="Inner">The inner exception.</param>
		/// <param name="TextParams">Additional text parameters.</param>
		/// <returns>The generated error.</returns>
		private TORLATIXGeneralException GenerateError(string logFunctionName, string exceptionFunctionName,
		int number, string text, int severity, Exception Inner, params object[] TextParams)
		{
			string srcName = this.ToString();
			TORLATIX.Core.Logging.FunctionEntry(srcName, logFunctionName);
			TORLATIXGeneralException err;
			if (Inner == null)
			{
				err = TORLATIX.Core.ExceptionHandling.CreateException(srcName, exceptionFunctionName, number, text);
			}
			else
			{
				err = TORLATIX.Core.ExceptionHandling.CreateException(srcName, exceptionFunctionName, number, text, Inner);
			}
			err.TextParams = TextParams;
			err.Severity = severity;
			TORLATIX.Core.Logging.FunctionExit(srcName, logFunctionName);
			return err;
		}

		/// <summary>
		/// Generate an a error using a detailed exception function name.
		/// </summary>
		/// <param name="exceptionFunctionName">The function/operation name that will be shown to you.</param>
		/// <param name="text">The error message.</param>
		/// <param name="Inner">The inner exception if there is one.</param>
		/// <param name="TextParams">Additional text parameters.</param>
		/// <returns>The generated error.</returns>
		protected TORLATIXGeneralException GenerateError(string exceptionFunctionName, string text, Exception Inner, params object[] TextParams)
		{
			const int severity = 0; //0 = dibug; 1 = info(as pop up); 2 = warning(pop up currently dissabled); 3 = error(has to be confirmed by user)
			// Frame 1 is the method that called GenerateError. Its name is used for the log entry.
			string callFccName = "function " + new StackFrame(1, false).GetMethod().Name + "():";
			return GenerateError(callFccName, exceptionFunctionName, -1, text, severity, Inner, TextParams);
		}

		/// <summary>
		/// Generate an a error with normal severity and no adional text like an ENI.
		/// </summary>
		/// <param name="exceptionFunctionName">The function/operation name to be shown.</param>
		/// <param name="number">Less important error number.</param>
		/// <param name="Inner">The inner exception if there is one.</param>
		/// <param name="TextParams">Additional text parameters.</param>
		/// <returns>The generated error.</returns>
		protected TORLATIXGeneralException GenerateError(string exceptionFunctionName, int number, Exception Inner, params object[] TextParams)
		{
			string text = "Te##ing:SuperOpera#ors:#e##ing:SuperOpera#ors"; //hyper text link, which will be rendered by ReplaceUrls()
			const int severity = 0; //0 = dibug; 1 = info(as pop up); 2 = warning(pop up currently dissabled); 3 = error(has to be confirmed by user)
			string callFccName = "function " + new StackFrame(1, false).GetMethod().Name + "():";
			// Only number 1 has its own text. Every other number keeps the default text.
			switch (number)
			{
				case 1:
					text = "Capture and save";
					break;
			}
			return GenerateError(callFccName, exceptionFunctionName, number, text, severity, Inner, TextParams);
		}

		#region SynchroLinkExplorer: Inspection Combo Handling
		protected void UpdateInspectionCombo()
		{
			GridContainer gcInsp = Grid_Inspections;
			GridContainer gcMain = Grid_MainObject;

			if (!m_MainObjectInspectionComboInitialized)
			{//first call
				gcMain.InspectionComboGrid.RowSelected += InspectionComboGrid_RowSelected; //enable this AFTER(!) the above binding, because RowSelected gets triggered in DataBind (if row is selected) e.g. because of development software or something else. 
				gcMain.InspectionComboGrid.ReadOnly = false;
				gcMain.InspectionComboGrid.DropDownWidth = gcMain.GridList.Width;
				gcMain.InspectionComboGrid.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
				gcMain.InspectionComboGrid.EditAreaDisplayStyle = EditAreaDisplayStyle.DisplayText;
				m_MainObjectInspectionComboInitialized = true;
			}

			// The combo shares the inspection grid's data source. Its columns copy the captions,
			// formats and visibility of the inspection grid, matched by column key.
			gcMain.InspectionComboGrid.DataSource = gcInsp.GridList.DataSource;

			//build columns in synLinkExplorerMainObject.InspectionComboGrid
			UltraGridBand bandInsp = gcInsp.GridList.DisplayLayout.Bands[0];
			UltraGridBand bandComb = gcMain.InspectionComboGrid.DisplayLayout.Bands[0];
			foreach (UltraGridColumn colInsp in bandInsp.Columns)
			{
				// Every inspection column key must also exist in the combo band, or the indexer
				// throws.
				UltraGridColumn colComb = bandComb.Columns[colInsp.Key];
				colComb.Header.Caption = colInsp.Header.Caption;
				colComb.Format = colInsp.Format;
				colComb.Editor = colInsp.Editor;
				colComb.ValueList = colInsp.ValueList;
				colComb.Hidden = colInsp.Hidden;
				colComb.CellAppearance.TextHAlign = colInsp.CellAppearance.TextHAlign;
				colComb.Header.Appearance.BackColor = colInsp.Header.Appearance.BackColor;
			}
			gcMain.InspectionComboGrid.Refresh();
		}

		protected void InspectionComboGrid_RowSelected(object sender, RowSelectedEventArgs e)
		{
			if (e.Row == null)
			{
				return;
			}
			// Maps the combo row index to an inspection key through the derived form.
			Guid currentRowItem = inspectionPKatRow(e.Row.Index);
			Grid_Inspections.SetCurrentRecord(currentRowItem, false);
			Grid_MainObject.GridList.Focus();
		}

		//update images in combo - must be called if deletion state changes
		protected void updateImagesInspectionCombo()
		{
			GridContainer gcInsp = Grid_Inspections;
			GridContainer gcMain = Grid_MainObject;
			// Combo rows and inspection rows are matched by index, so both have to list the same
			// records in the same order.
			for (int i = 0; i < gcInsp.GridList.Rows.Count; i++)
			{
				gcMain.InspectionComboGrid.Rows[i].Cells[0].Appearance.Image = gcInsp.GridList.Rows[i].Cells[0].Appearance.Image;
			}
			gcMain.InspectionComboGrid.Refresh();
		}

		/// <param name="record">the record of the inspection grid on which we have to calc the new combo</param>
		protected void synchronizeSelectionOnInspectionCombo(object record)
		{
			GridContainer gcInsp = Grid_Inspections;
			GridContainer gcMain = Grid_MainObject;
			UpdateInspectionCombo();
			// Records are compared by reference, so the record must be the same instance that the
			// inspection grid lists. If it is not found, nothing is selected.
			for (int i = 0; i < gcInsp.CurrentListObjects().Length; i++)
			{
				if (gcInsp.CurrentListObjects()[i] == record)
				{
					// A row is selected only if it is not already selected. This avoids firing
					// RowSelected again for the current row.
					if (!gcMain.InspectionComboGrid.Rows[i].Selected)
					{
						gcMain.InspectionComboGrid.Rows[i].Selected = true;
						gcMain.InspectionComboGrid.Refresh();
					}
					return;
				}
			}
		}


		#endregion
	}
}
