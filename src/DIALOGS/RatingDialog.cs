/*
 * Runs a wizard that re-scores the inspections of one job. ShowDialog loads every job returned by
 * the user database into the grid. Picking a row resolves a section, node and lateral catalog for
 * that job and fills each scoring list from the entries in m_autoScoring.ScoringMatrix. The
 * Options panel chooses which object types to re-score, and the Summary panel repeats those
 * choices. When Next is pressed with m_panSummaryOnLoaded set, the dialog opens a log file, calls
 * Evaluate for each selected type and then closes the log. AutoScoring's progress and logging
 * events report back through the shared counters and m_processLogger while that run is in
 * progress.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.RESOURCEPOOL;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Standards;
using TORLATIX.WinCan.Database;
using TORLATIX.WinCan.UI;
using TORLATIX.WinCan.CONTENT_EDITORS;
using TORLATIX.App.WinCan.VX.LOGIC;

namespace TORLATIX.App.WinCan.VX.DIALOGS
{
	public class RatingDialog : WizardUI
	{
		#region Global variables

		/// <summary>
		/// Fixed column layout that ShowDialog passes to CreateColumns. The constructor
		/// retranslates the captions at indexes 1 to 4, so reordering this list changes which
		/// captions get translated.
		/// </summary>
		private List<CatalogColumn> m_jobCols = new List<CatalogColumn>
		{
			new CatalogColumn("JOB_Key",				"Job Key",			0,0,0,0, 50),
			new CatalogColumn("JOB_Date",				"Date",				1,0,0, 150, 100),
			new CatalogColumn("JOB_Number",				"Job Number",		0,0,0, 150, 50),
			new CatalogColumn("JOB_DefVersion",			"Version",			1,0,0, 100, 50),
			new CatalogColumn("JOB_DefStandard",		"Standard",			1,0,0, -1, 50),
			new CatalogColumn("JOB_Length",				"Length",			0,0,0, 0, 50),
			new CatalogColumn("JOB_CaseCounter",		"Cases",			0,0,0, 0, 50),
			new CatalogColumn("JOB_DefStreetName",		"Street Name",		0,0,0, 0, 50),
			new CatalogColumn("JOB_AdditionalInfo01",	"Additional Info",	0,0,0, 0, 50),
			new CatalogColumn("JOB_AdditionalInfo02",	"Additional Info",	0,0,0, 0, 50),
			new CatalogColumn("JOB_AdditionalInfo03",	"Additional Info",	0,0,0, 0, 50),
			new CatalogColumn("JOB_AdditionalInfo04",	"Additional Info",	0,0,0, 0, 50),
			new CatalogColumn("INS_ListForReports",		"",					18,0,1, 100, 50)
		};

		// auto scoring class
		private AutoScoring m_autoScoring = new AutoScoring();

		// variables for logger
		private TORLATIX.WinCan.Data.EF.JOB m_currentJob = null;
		/// <summary>
		/// Set to true in the constructor and cleared in ShowDialog just before the grid's first
		/// CurrentChanged call is made by hand.
		/// </summary>
		private bool m_onLoad = true;
		/// <summary>
		/// Progress state reset by each PROGRESS event: m_maxRecords is the announced total,
		/// m_cntRecords counts COUNT events, and m_cntDivider scales that count onto the progress
		/// bar.
		/// </summary>
		private double m_maxRecords = 0;
		private double m_cntRecords = 0;
		private double m_cntDivider = 1;
		/// <summary>
		/// Set by OpenLogger. CloseLogger clears only the logger, so the path survives and can be
		/// linked on the finish page.
		/// </summary>
		private string m_processLoggerFile = null;
		private ProcessLogger m_processLogger = null;

		// variables for handling with config and environment
		private ProgramConfig m_configuration   = null;
		/// <summary>
		/// Filled from the application defaults in ShowDialog, but only if the caller left them
		/// null through the public properties.
		/// </summary>
		private SystemDatabase m_systemDatabase = null;
		private string m_projectRoot            = null;

		// designer controls
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel panStandard;
		private System.Windows.Forms.Panel panOptions;
		private System.Windows.Forms.Label labelJobOverview;
		private TORLATIX.WinCan.UI.AdvancedUltraGrid ultraGridJobs;
		private System.Windows.Forms.CheckBox checkRescoreSections;
		private System.Windows.Forms.CheckBox checkRescoreLaterals;
		private System.Windows.Forms.CheckBox checkRescoreManholes;
		private System.Windows.Forms.Label labelOptions;
		private System.Windows.Forms.GroupBox groupManholes;
		private TORLATIX.Core.UI.AdvancedList listNodeScoring;
		private System.Windows.Forms.TextBox textNodeStandard;
		private System.Windows.Forms.Label labelManholeStandard;
		private System.Windows.Forms.GroupBox groupLaterals;
		private TORLATIX.Core.UI.AdvancedList listLateralScoring;
		private System.Windows.Forms.TextBox textLateralStandard;
		private System.Windows.Forms.Label labelLateralStandard;
		private System.Windows.Forms.GroupBox groupSections;
		private TORLATIX.Core.UI.AdvancedList listSectionScoring;
		private System.Windows.Forms.TextBox textSectionStandard;
		private System.Windows.Forms.Label labelSectionMethod;
		private System.Windows.Forms.Label labelSectionStandard;
		private System.Windows.Forms.Label labelManholeMethod;
		private System.Windows.Forms.Label labelLateralMethod;

		#endregion
		#region Constructor

		public RatingDialog() : base()
		{
			// The controls must exist before any of their texts or image lists are assigned, so
			// InitializeComponent runs before the translations below.
			m_onLoad = true;

			// required for Windows Form Designer support
			//
			InitializeComponent();
			SuspendLayout();

			// initialize WizardUI
			m_mainTitle     = Translation.Txt("Re-Scoring | ") + TORLATIX.WinCan.Common.Application.Version;
			m_wizardTitle   = Translation.Txt("Jobs");
			m_wizardSubtitle= Translation.Txt("Select that job you want to re-score");
			Init();

			// initialize gird and columns
			m_jobCols[1].Caption = Translation.Txt("Date");
			// Only these four captions are translated. The other columns keep the literal captions
			// given in m_jobCols.
			m_jobCols[2].Caption = Translation.Txt("Job Number");
			m_jobCols[3].Caption = Translation.Txt("Version");
			m_jobCols[4].Caption = Translation.Txt("Standard");

			// initialize text and images
			labelJobOverview.Text = Translation.Txt("Select the job you want to re-score");
			listSectionScoring.ImageList    = ImageResources.PriorityIconsList_16x16;
			listLateralScoring.ImageList    = ImageResources.PriorityIconsList_16x16;
			listNodeScoring.ImageList       = ImageResources.PriorityIconsList_16x16;
			groupSections.Text              = Translation.Txt("Sections");
			labelSectionStandard.Text       = Translation.Txt("Standard:");
			labelSectionMethod.Text         = Translation.Txt("Scoring Type:");
			groupManholes.Text              = Translation.Txt("Nodes");
			labelManholeStandard.Text       = Translation.Txt("Standard:");
			labelManholeMethod.Text         = Translation.Txt("Scoring Type:");
			groupLaterals.Text              = Translation.Txt("Laterals");
			labelLateralStandard.Text       = Translation.Txt("Standard:");
			labelLateralMethod.Text         = Translation.Txt("Scoring Type:");
			labelOptions.Text               = Translation.Txt("Select the options for re-scoring");
			checkRescoreSections.Text       = Translation.Txt("Re-Scoring of Sections");
			checkRescoreManholes.Text       = Translation.Txt("Re-Scoring of Nodes");
			checkRescoreLaterals.Text       = Translation.Txt("Re-Scoring of Laterals");

			// events
			m_autoScoring.OnProgress += OnProgress;
			// These handlers are attached once, for the dialog's lifetime, so every Evaluate call
			// in btnNext_Click reports to this dialog.
			m_autoScoring.OnLogging  += OnLogging;

			// end
			ResumeLayout(false);
		}

		/// <summary>
		/// This method hides Form.ShowDialog with new. A call made through a Form or WizardUI
		/// reference therefore skips this job loading and grid setup.
		/// </summary>
		public new DialogResult ShowDialog()
		{
			if (this.m_configuration   == null) this.m_configuration   = TORLATIX.WinCan.Common.Application.Configuration;
			if (this.m_systemDatabase  == null) this.m_systemDatabase  = TORLATIX.WinCan.Common.Application.Environment.SystemDatabase;

			TORLATIX.WinCan.Data.EF.JOB[] jobs = WCProject.CurrentProject.UserDatabase.JOBS("", "", 0, 0);
			
			this.ultraGridJobs.DataSource = jobs;
			this.ultraGridJobs.Sort = "INS_ListForReports";
			this.ultraGridJobs.ColumnPrefixes = new string[] { "JOB_" };
			this.ultraGridJobs.HideColumns();
			this.ultraGridJobs.MakeSimpleGrid();
			this.ultraGridJobs.CreateColumns(m_jobCols);

			// default state
			SetPropertiesBtnNext(true, true);
			SetPropertiesBtnFinish(true, false);

			// end
			m_onLoad = false;
			// Called directly so that the standard boxes and scoring lists match whichever row is
			// current when the dialog first appears.
			this.ultraGridJobs_CurrentChanged(this.ultraGridJobs, new EventArgs());
			return base.ShowDialog();
		}
		#endregion

		#region Panel methods

		/// <summary>
		/// The panel keys "Jobs", "Options" and "Summary" must match the case labels in ShowPanel.
		/// The first two also match the Name values given to the panels in InitializeComponent.
		/// </summary>
		protected override void FillStepsTable()
		{
			base.FillStepsTable();
			AddPanel(0, 1, Translation.Txt("Jobs"),     "Jobs",   true);
			AddPanel(1, 1, Translation.Txt("Options"),  "Options",false);
			AddPanel(2, 1, Translation.Txt("Summary"),  "Summary",false);
		}

		protected override void SetDefaultTitles()
		{
			base.SetDefaultTitles();
		}

		/// <summary>
		/// Hide all panels
		/// </summary>
		protected override void HideAllPanels()
		{
			// Both panels are hidden and disabled, so only the one that ShowPanel turns back on
			// can take input.
			base.HideAllPanels();
			panStandard.Visible = false;
			panStandard.Enabled = false;
			panOptions.Visible  = false;
			panOptions.Enabled  = false;
		}

		protected override void ShowPanel()
		{
			// The Summary case rebuilds its table every time the panel is shown, so it always
			// reflects the current job, lists and checkboxes.
			switch (m_currentPanel)
			{
				case "Jobs":
					panStandard.Location = new System.Drawing.Point(200, 104);
					panStandard.Visible = true;
					panStandard.Enabled = true;
					break;

				case "Options":
					panOptions.Location = new System.Drawing.Point(200, 104);
					panOptions.Visible  = true;
					panOptions.Enabled  = true;
					break;

				case "Summary":
					base.ShowPanel();
					SetSummary();
					break;

				default:
					base.ShowPanel();
					break;
			}
		}

		/// <summary>
		/// The designer creates the three scoring lists disabled, so the user can change them only
		/// while m_advanced is true.
		/// </summary>
		private void ToggleExpertMode(bool advanced)
		{
			listSectionScoring.Enabled	= advanced;
			listNodeScoring.Enabled		= advanced;
			listLateralScoring.Enabled	= advanced;
		}

		/// <summary>
		/// All fields are cleared first so that a job with no resolvable catalog shows empty boxes
		/// instead of the previous job's. The type codes are 1 for sections, 2 for nodes and 3 for
		/// laterals, shared with GetFromInspections and ShowScoring. For each type, the job's
		/// default catalog reference is tried first and the most used inspection catalog second; if
		/// both are null, nothing is shown.
		/// </summary>
		private void ultraGridJobs_CurrentChanged(object sender, EventArgs e)
		{
			textSectionStandard.Text	= null;
			textLateralStandard.Text	= null;
			textNodeStandard.Text		= null;

			listSectionScoring.DataSource	= null;
			listLateralScoring.DataSource	= null;
			listNodeScoring.DataSource		= null;

			if (ultraGridJobs.Current != null)
			{
				// handle with current job
				m_currentJob = (TORLATIX.WinCan.Data.EF.JOB)ultraGridJobs.Current;
				
				// section standard
				Guid? primaryKey = m_currentJob.JOB_DefSectionCat_REF;
				if (primaryKey == null) primaryKey = GetFromInspections(1);
				if (primaryKey != null)	ShowScoring((Guid)primaryKey, 1);

				// node standard
				primaryKey = m_currentJob.JOB_DefNodeCat_REF;
				if (primaryKey == null) primaryKey = GetFromInspections(2);
				if (primaryKey != null)	ShowScoring((Guid)primaryKey, 2);

				// lateral standard
				primaryKey = m_currentJob.JOB_DefLateralCat_REF;
				if (primaryKey == null) primaryKey = GetFromInspections(3);
				if (primaryKey != null)	ShowScoring((Guid)primaryKey, 3);
			}
		}

		/// <summary>
		/// Groups the job's inspections of the requested type by INS_Catalog_REF and returns the
		/// key of the largest group. For example, five inspections on catalog A and three on
		/// catalog B give A. With no inspections, no current job or an unknown type code, the
		/// result is null.
		/// </summary>
		private Guid? GetFromInspections(int objectType)
		{
			if (m_currentJob != null)
			{
				TORLATIX.WinCan.Business.Job jobBus = WCProject.CurrentProject.UserDatabase.Cast(m_currentJob);
				switch (objectType)
				{
					case 1:
						var sections = jobBus.SECINSPS(null, null, 0, 0).
							GroupBy(r => r.INS_Catalog_REF).
							Select(g => new { catalog = g.Key, count = g.Count() }).
							OrderByDescending(r => r.count).FirstOrDefault();
						if (sections != null) return sections.catalog;
						break;

					case 2:
						var nodes = jobBus.NODINSPS(null, null, 0, 0).
							GroupBy(r => r.INS_Catalog_REF).
							Select(g => new { catalog = g.Key, count = g.Count() }).
							OrderByDescending(r => r.count).FirstOrDefault();
						if (nodes != null) return nodes.catalog;
						break;

					case 3:
						var laterals = jobBus.LSINSPS(null, null, 0, 0).
							GroupBy(r => r.INS_Catalog_REF).
							Select(g => new { catalog = g.Key, count = g.Count() }).
							OrderByDescending(r => r.count).FirstOrDefault();
						if (laterals != null) return laterals.catalog;
						break;

					default:
						break;
				}
			}
			return null;
		}

		/// <summary>
		/// List all possible scoring types of the standard.
		/// </summary>
		private void ShowScoring(Guid primaryKey, int objectType)
		{
			// Only catalogs already present in CatalogHelper.LoadedCatalogs are shown. Any other
			// key leaves the fields cleared by ultraGridJobs_CurrentChanged.
			if (CatalogHelper.LoadedCatalogs.ContainsKey(primaryKey))
			{
				TORLATIX.WinCan.Standards.Catalog catalog = CatalogHelper.LoadedCatalogs[primaryKey].Catalog;
				switch (objectType)
				{
					case 1:
						this.textSectionStandard.Text   = catalog.Name;
						this.listSectionScoring.DataSource = this.ValidStandards(catalog);
						break;

					case 2:
						this.textNodeStandard.Text      = catalog.Name;
						this.listNodeScoring.DataSource = this.ValidStandards(catalog);
						break;

					case 3:
						this.textLateralStandard.Text   = catalog.Name;
						this.listLateralScoring.DataSource = this.ValidStandards(catalog);
						break;

					default:
						break;
				}
			}
		}

		/// <summary>
		/// List all possible scoring types of the standard.
		/// </summary>
		private List<AdvancedItem> ValidStandards(TORLATIX.WinCan.Standards.Catalog catalog)
		{
			// The lookup key joins BaseType, CustomType and ObjectType with commas. The matrix
			// entry is copied into a new list, so the list control never holds the matrix's own
			// list. A null catalog or a missing key returns null, which leaves the list empty, so
			// btnNext_Click skips that type.
			if (catalog != null)
			{
				// set key
				string key = catalog.BaseType + "," + catalog.CustomType + "," + catalog.ObjectType;

				// save standards
				if (m_autoScoring.ScoringMatrix.ContainsKey(key)) return new List<AdvancedItem>(m_autoScoring.ScoringMatrix[key]);
			}
			return null;
		}

		private void SetSummary()
		{
			// The job rows are added only when a job is selected. The standard, scoring and option
			// rows are always added, even when empty.
			m_summary.Rows.Clear();
			if (m_currentJob != null)
			{
				AddInfoToSummaryTable(Translation.Txt("Job Number"),		m_currentJob.JOB_Number);
				AddInfoToSummaryTable(Translation.Txt("Name"),				m_currentJob.JOB_Key);
				AddInfoToSummaryTable(Translation.Txt("Date"),				m_currentJob.JOB_Date.ToString());
				AddInfoToSummaryTable(Translation.Txt("Standard"),			m_currentJob.JOB_DefStandard);
			}

			AddInfoToSummaryTable(Translation.Txt("Section Standard"),		textSectionStandard.Text);
			AddInfoToSummaryTable(Translation.Txt("Section Scoring"),		listSectionScoring.Text);
			AddInfoToSummaryTable(Translation.Txt("Node Standard"),			textNodeStandard.Text);
			AddInfoToSummaryTable(Translation.Txt("Node Scoring"),			listNodeScoring.Text);
			AddInfoToSummaryTable(Translation.Txt("Lateral Standard"),		textLateralStandard.Text);
			AddInfoToSummaryTable(Translation.Txt("Lateral Scoring"),		listLateralScoring.Text);
			AddInfoToSummaryTable(Translation.Txt("Re-Scoring of Sections"),checkRescoreSections.Checked.ToString("True,False"));
			AddInfoToSummaryTable(Translation.Txt("Re-Scoring of Nodes"),   checkRescoreManholes.Checked.ToString("True,False"));
			AddInfoToSummaryTable(Translation.Txt("Re-Scoring of Laterals"),checkRescoreLaterals.Checked.ToString("True,False"));
		}

		/// <summary>
		/// Overridden with an empty body, so the base settings action does nothing in this dialog.
		/// </summary>
		protected override void settingsToolStripMenuItem1_Click(object sender, EventArgs e)
		{}

		protected override void expertModeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			base.expertModeToolStripMenuItem_Click(sender, e);
			// The base handler runs first, and the three scoring lists then follow the value of
			// m_advanced as it stands afterwards.
			this.ToggleExpertMode(m_advanced);
		}
		#endregion

		#region Progress and logging events

		private void OnProgress(object sender, string showWhat, string text, int count)
		{
			// Event names are compared in upper case, so their casing does not matter. Unknown
			// names are ignored.
			switch (showWhat.ToUpper())
			{
				case "STATUS":
					// show status
					this.lblStatus.Text = text;
					// Evaluate runs synchronously inside btnNext_Click, so Refresh is needed to
					// repaint the label before the run returns.
					this.lblStatus.Refresh();
					break;

				case "PROGRESS":
					// initialize
					this.m_maxRecords   = count;
					this.m_cntRecords   = 0;
					// The divider maps the record count onto roughly 1000 bar steps. With 4200
					// records the divider is 4.2, rounded up to 5, so 4200 COUNT events end at
					// 840. With 800 records the divider stays 0.8, because only values above 1 are
					// rounded, so 800 events reach 1000.
					this.m_cntDivider   = count / 1000d;
					if (this.m_cntDivider > 1) this.m_cntDivider = Math.Ceiling(this.m_cntDivider);

					// show progress bar
					UpdateProgressBar(this, 0);
					break;

				case "PROGRESS_END":
					// complete
					UpdateProgressBar(this, 999);
					break;

				case "COUNT":
					// count
					m_cntRecords++;
					
					// show progress bar
					UpdateProgressBar(this, (int)((m_cntRecords) / m_cntDivider));
					break;

				default:
					break;
			}
		}

		/// <summary>
		/// Open process logger
		/// </summary>
		private void OpenLogger()
		{
			// The file name is built from the job key, then the date as dd-MM-yyyy when present,
			// then the default standard when not empty, then " - Re-Scoring.log". A job keyed J1
			// with no date and no standard gives "J1 - Re-Scoring.log". This method needs
			// m_currentJob to be non-null, which btnNext_Click checks before calling it.
			string file = m_currentJob.JOB_Key;
			if (m_currentJob.JOB_Date != null) file += " - "        + string.Format("{0:dd-MM-yyyy}", m_currentJob.JOB_Date);
			if (!string.IsNullOrEmpty(m_currentJob.JOB_DefStandard)) file += " - " + m_currentJob.JOB_DefStandard;
			file = file + " - Re-Scoring.log";
			
			// opens the logger
			this.m_processLoggerFile  = System.IO.Path.Combine(TORLATIX.WinCan.Common.Application.Environment.ProtocolPath, file);
			this.m_processLogger	  = new ProcessLogger();
			this.m_processLogger.OpenWriter(this.m_processLoggerFile, true);
			this.m_processLogger.WriteContentInfo();
			this.m_processLogger.WriteProgramInfo(null);
		}

		/// <summary>
		/// Close process logger
		/// </summary>
		private void CloseLogger()
		{
			// Safe to call twice. Nulling the field makes later WriteLogger calls no-ops and makes
			// the extra call from Dispose do nothing.
			if (this.m_processLogger != null) this.m_processLogger.Dispose();
			this.m_processLogger = null;
		}

		/// <summary>
		/// Write messages to logger
		/// </summary>
		private void WriteLogger(string text)
		{
			// Text sent while no logger is open is dropped without an error.
			if (this.m_processLogger != null)
			{
				this.m_processLogger.WriteText(text);
				this.m_processLogger.WriteNewLine();
			}
		}

		/// <summary>
		/// Write a messages to log file
		/// </summary>
		private void OnLogging(object sender, string logWhat, string text)
		{
			// Only PROTOCOLINFO messages reach the log file. All other logging kinds are ignored.
			switch (logWhat.ToUpper())
			{
				case "PROTOCOLINFO":
					// write log
					WriteLogger(text);
					break;

				default:
					break;
			}
		}
		#endregion

		#region Wizard behavior

		/// <summary>
		/// Before the summary panel is loaded, Next is plain wizard navigation handled by the base
		/// class. After it is loaded, Next starts the re-scoring run.
		/// </summary>
		protected override void btnNext_Click(object sender, EventArgs e)
		{
			// set status
			if (! m_panSummaryOnLoaded)
			{
				base.btnNext_Click(sender, e);
				return;
			}

			// Without a selected job nothing happens, and the wizard stays on the summary panel.
			if (m_currentJob == null) return;

			// init
			base.SetAllButtonEnable();
			base.SetAllPanelLoadPermissionToFalse();
			base.SetProgressBarValues();

			// open logger
			this.OpenLogger();
			// One business Job object is used both for the log header and for every Evaluate call
			// below.
			TORLATIX.WinCan.Business.Job jobBus = WCProject.CurrentProject.UserDatabase.Cast(m_currentJob);
			this.WriteLogger("Job '" + jobBus.Data.JOB_Key + "' (" + jobBus.Data.JOB_Date + ")");

			// evaluate sections - can be evaluate
			if (! string.IsNullOrEmpty(listSectionScoring.Text) && checkRescoreSections.Checked)
			{
				// A type runs only when its list has a selected scoring type and its checkbox is
				// ticked. The list text plus a type suffix such as " (Section)" forms the standard
				// name passed to Evaluate.
				string std1 = listSectionScoring.Text + " (Section)";
				m_autoScoring.Evaluate(jobBus, std1);
			}

			// evaluate nodes - can be evaluate
			if (! string.IsNullOrEmpty(listNodeScoring.Text) && checkRescoreManholes.Checked)
			{
				string std2 = listNodeScoring.Text + " (Node)";
				this.m_autoScoring.Evaluate(jobBus, std2);
			}

			// evaluate laterals - can be evaluate
			if (! string.IsNullOrEmpty(listLateralScoring.Text) && checkRescoreLaterals.Checked)
			{
				string std3 = listLateralScoring.Text + " (Lateral)";
				m_autoScoring.Evaluate(jobBus, std3);
			}

			// close logger
			this.CloseLogger();

			// finish
			m_finishText = Translation.Txt("Auto-Scoring completed successfully!",
												"Auto-Scoring executed successfully and protocol file created.");
			// m_processLoggerFile still holds the path here, because CloseLogger resets only the
			// logger object.
			base.LinkFilePath     = this.m_processLoggerFile;
			base.m_projectLogFile = this.m_processLoggerFile;
			base.SetSuccessfulMessage();
		}

		protected override void btnFinish_Click(object sender, EventArgs e)
		{
			base.btnFinish_Click(sender, e);
		}
		#endregion

		#region Public properties

		/// <summary>
		/// Values set before ShowDialog are kept there. Only null values are replaced with the
		/// application defaults.
		/// </summary>
		public ProgramConfig Configuration
		{
			get { return this.m_configuration; }
			set { this.m_configuration = value; }
		}

		public SystemDatabase SystemDatabase
		{
			get { return this.m_systemDatabase; }
			set { this.m_systemDatabase = value; }
		}
		
		public string ProjectRoot
		{
			get { return this.m_projectRoot; }
			set { this.m_projectRoot = value; }
		}
		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			// a scoring run that failed leaves its logger open
			if (disposing) this.CloseLogger();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds two panels at the same location: Jobs, with the grid on the left and three
		/// catalog groups stacked on the right, and Options, with the three checkboxes. Only the
		/// sections checkbox starts checked, and the scoring lists start disabled. The grid's
		/// CurrentChanged handler is wired here. The constructor later overwrites the designer
		/// texts with translations.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			this.panStandard = new System.Windows.Forms.Panel();
			this.labelJobOverview = new System.Windows.Forms.Label();
			this.ultraGridJobs = new TORLATIX.WinCan.UI.AdvancedUltraGrid();
			this.groupSections = new System.Windows.Forms.GroupBox();
			this.labelSectionStandard = new System.Windows.Forms.Label();
			this.textSectionStandard = new System.Windows.Forms.TextBox();
			this.labelSectionMethod = new System.Windows.Forms.Label();
			this.listSectionScoring = new TORLATIX.Core.UI.AdvancedList();
			this.groupManholes = new System.Windows.Forms.GroupBox();
			this.labelManholeStandard = new System.Windows.Forms.Label();
			this.textNodeStandard = new System.Windows.Forms.TextBox();
			this.labelManholeMethod = new System.Windows.Forms.Label();
			this.listNodeScoring = new TORLATIX.Core.UI.AdvancedList();
			this.groupLaterals = new System.Windows.Forms.GroupBox();
			this.labelLateralStandard = new System.Windows.Forms.Label();
			this.textLateralStandard = new System.Windows.Forms.TextBox();
			this.labelLateralMethod = new System.Windows.Forms.Label();
			this.listLateralScoring = new TORLATIX.Core.UI.AdvancedList();
			this.panOptions = new System.Windows.Forms.Panel();
			this.checkRescoreSections = new System.Windows.Forms.CheckBox();
			this.checkRescoreLaterals = new System.Windows.Forms.CheckBox();
			this.checkRescoreManholes = new System.Windows.Forms.CheckBox();
			this.labelOptions = new System.Windows.Forms.Label();
			this.panStandard.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGridJobs)).BeginInit();
			this.groupSections.SuspendLayout();
			this.groupManholes.SuspendLayout();
			this.groupLaterals.SuspendLayout();
			this.panOptions.SuspendLayout();
			this.SuspendLayout();
			// 
			// panStandard
			// 
			this.panStandard.Controls.Add(this.labelJobOverview);
			this.panStandard.Controls.Add(this.ultraGridJobs);
			this.panStandard.Controls.Add(this.groupSections);
			this.panStandard.Controls.Add(this.groupManholes);
			this.panStandard.Controls.Add(this.groupLaterals);
			this.panStandard.Location = new System.Drawing.Point(200, 104);
			this.panStandard.Name = "Jobs";
			this.panStandard.Size = new System.Drawing.Size(784, 477);
			this.panStandard.TabIndex = 4;
			// 
			// labelJobOverview
			// 
			this.labelJobOverview.AutoSize = true;
			this.labelJobOverview.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelJobOverview.Location = new System.Drawing.Point(8, 8);
			this.labelJobOverview.Name = "labelJobOverview";
			this.labelJobOverview.Size = new System.Drawing.Size(104, 16);
			this.labelJobOverview.TabIndex = 0;
			this.labelJobOverview.Text = "Select the job you want to re-score";
			// 
			// ultraGridJobs
			// 
			this.ultraGridJobs.ColumnPrefixes = new string[0];
			appearance1.BackColor = System.Drawing.SystemColors.Window;
			appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			this.ultraGridJobs.DisplayLayout.Appearance = appearance1;
			this.ultraGridJobs.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ultraGridJobs.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
			appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance2.BorderColor = System.Drawing.SystemColors.Window;
			this.ultraGridJobs.DisplayLayout.GroupByBox.Appearance = appearance2;
			appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
			this.ultraGridJobs.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
			this.ultraGridJobs.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance4.BackColor2 = System.Drawing.SystemColors.Control;
			appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
			this.ultraGridJobs.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
			this.ultraGridJobs.DisplayLayout.MaxColScrollRegions = 1;
			this.ultraGridJobs.DisplayLayout.MaxRowScrollRegions = 1;
			appearance5.BackColor = System.Drawing.SystemColors.Window;
			appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ultraGridJobs.DisplayLayout.Override.ActiveCellAppearance = appearance5;
			appearance6.BackColor = System.Drawing.SystemColors.Highlight;
			appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.ultraGridJobs.DisplayLayout.Override.ActiveRowAppearance = appearance6;
			this.ultraGridJobs.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.ultraGridJobs.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			appearance7.BackColor = System.Drawing.SystemColors.Window;
			this.ultraGridJobs.DisplayLayout.Override.CardAreaAppearance = appearance7;
			appearance8.BorderColor = System.Drawing.Color.Silver;
			appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			this.ultraGridJobs.DisplayLayout.Override.CellAppearance = appearance8;
			this.ultraGridJobs.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.ultraGridJobs.DisplayLayout.Override.CellPadding = 0;
			appearance9.BackColor = System.Drawing.SystemColors.Control;
			appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance9.BorderColor = System.Drawing.SystemColors.Window;
			this.ultraGridJobs.DisplayLayout.Override.GroupByRowAppearance = appearance9;
			appearance10.TextHAlignAsString = "Left";
			this.ultraGridJobs.DisplayLayout.Override.HeaderAppearance = appearance10;
			this.ultraGridJobs.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.ultraGridJobs.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			appearance11.BackColor = System.Drawing.SystemColors.Window;
			appearance11.BorderColor = System.Drawing.Color.Silver;
			this.ultraGridJobs.DisplayLayout.Override.RowAppearance = appearance11;
			this.ultraGridJobs.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
			this.ultraGridJobs.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
			this.ultraGridJobs.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.ultraGridJobs.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.ultraGridJobs.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
			this.ultraGridJobs.Filter = null;
			this.ultraGridJobs.Location = new System.Drawing.Point(0, 32);
			this.ultraGridJobs.Name = "ultraGridJobs";
			this.ultraGridJobs.Size = new System.Drawing.Size(392, 440);
			this.ultraGridJobs.Sort = null;
			this.ultraGridJobs.TabIndex = 1;
			this.ultraGridJobs.Text = "ultraGridJobs";
			this.ultraGridJobs.CurrentChanged += new System.EventHandler(this.ultraGridJobs_CurrentChanged);
			// 
			// groupSections
			// 
			this.groupSections.Controls.Add(this.labelSectionStandard);
			this.groupSections.Controls.Add(this.textSectionStandard);
			this.groupSections.Controls.Add(this.labelSectionMethod);
			this.groupSections.Controls.Add(this.listSectionScoring);
			this.groupSections.Location = new System.Drawing.Point(400, 32);
			this.groupSections.Name = "groupSections";
			this.groupSections.Size = new System.Drawing.Size(376, 136);
			this.groupSections.TabIndex = 2;
			this.groupSections.TabStop = false;
			this.groupSections.Text = "Sections";
			// 
			// labelSectionStandard
			// 
			this.labelSectionStandard.AutoSize = true;
			this.labelSectionStandard.Location = new System.Drawing.Point(16, 24);
			this.labelSectionStandard.Name = "labelSectionStandard";
			this.labelSectionStandard.Size = new System.Drawing.Size(53, 13);
			this.labelSectionStandard.TabIndex = 0;
			this.labelSectionStandard.Text = "Standard:";
			// 
			// textSectionStandard
			// 
			this.textSectionStandard.Location = new System.Drawing.Point(88, 24);
			this.textSectionStandard.Name = "textSectionStandard";
			this.textSectionStandard.ReadOnly = true;
			this.textSectionStandard.Size = new System.Drawing.Size(280, 20);
			this.textSectionStandard.TabIndex = 1;
			// 
			// labelSectionMethod
			// 
			this.labelSectionMethod.Location = new System.Drawing.Point(16, 56);
			this.labelSectionMethod.Name = "labelSectionMethod";
			this.labelSectionMethod.Size = new System.Drawing.Size(64, 56);
			this.labelSectionMethod.TabIndex = 2;
			this.labelSectionMethod.Text = "Scoring Type:";
			// 
			// listSectionScoring
			// 
			this.listSectionScoring.Columns = 1;
			this.listSectionScoring.ColumnWidths = null;
			this.listSectionScoring.DisplayMember = "Display";
			this.listSectionScoring.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.listSectionScoring.Enabled = false;
			this.listSectionScoring.FormattingEnabled = true;
			this.listSectionScoring.ImageList = null;
			this.listSectionScoring.Location = new System.Drawing.Point(88, 56);
			this.listSectionScoring.Name = "listSectionScoring";
			this.listSectionScoring.SelectedDisplay = null;
			this.listSectionScoring.SelectedText = null;
			this.listSectionScoring.Size = new System.Drawing.Size(280, 69);
			this.listSectionScoring.TabIndex = 3;
			this.listSectionScoring.ValueMember = "Value";
			// 
			// groupManholes
			// 
			this.groupManholes.Controls.Add(this.labelManholeStandard);
			this.groupManholes.Controls.Add(this.textNodeStandard);
			this.groupManholes.Controls.Add(this.labelManholeMethod);
			this.groupManholes.Controls.Add(this.listNodeScoring);
			this.groupManholes.Location = new System.Drawing.Point(400, 184);
			this.groupManholes.Name = "groupManholes";
			this.groupManholes.Size = new System.Drawing.Size(376, 136);
			this.groupManholes.TabIndex = 3;
			this.groupManholes.TabStop = false;
			this.groupManholes.Text = "Nodes";
			// 
			// labelManholeStandard
			// 
			this.labelManholeStandard.AutoSize = true;
			this.labelManholeStandard.Location = new System.Drawing.Point(16, 24);
			this.labelManholeStandard.Name = "labelManholeStandard";
			this.labelManholeStandard.Size = new System.Drawing.Size(53, 13);
			this.labelManholeStandard.TabIndex = 0;
			this.labelManholeStandard.Text = "Standard:";
			// 
			// textNodeStandard
			// 
			this.textNodeStandard.Location = new System.Drawing.Point(88, 24);
			this.textNodeStandard.Name = "textNodeStandard";
			this.textNodeStandard.ReadOnly = true;
			this.textNodeStandard.Size = new System.Drawing.Size(280, 20);
			this.textNodeStandard.TabIndex = 1;
			// 
			// labelManholeMethod
			// 
			this.labelManholeMethod.Location = new System.Drawing.Point(16, 56);
			this.labelManholeMethod.Name = "labelManholeMethod";
			this.labelManholeMethod.Size = new System.Drawing.Size(64, 56);
			this.labelManholeMethod.TabIndex = 2;
			this.labelManholeMethod.Text = "Scoring Type:";
			// 
			// listNodeScoring
			// 
			this.listNodeScoring.Columns = 1;
			this.listNodeScoring.ColumnWidths = null;
			this.listNodeScoring.DisplayMember = "Display";
			this.listNodeScoring.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.listNodeScoring.Enabled = false;
			this.listNodeScoring.FormattingEnabled = true;
			this.listNodeScoring.ImageList = null;
			this.listNodeScoring.Location = new System.Drawing.Point(88, 56);
			this.listNodeScoring.Name = "listNodeScoring";
			this.listNodeScoring.SelectedDisplay = null;
			this.listNodeScoring.SelectedText = null;
			this.listNodeScoring.Size = new System.Drawing.Size(280, 69);
			this.listNodeScoring.TabIndex = 3;
			this.listNodeScoring.ValueMember = "Value";
			// 
			// groupLaterals
			// 
			this.groupLaterals.Controls.Add(this.labelLateralStandard);
			this.groupLaterals.Controls.Add(this.textLateralStandard);
			this.groupLaterals.Controls.Add(this.labelLateralMethod);
			this.groupLaterals.Controls.Add(this.listLateralScoring);
			this.groupLaterals.Location = new System.Drawing.Point(400, 336);
			this.groupLaterals.Name = "groupLaterals";
			this.groupLaterals.Size = new System.Drawing.Size(376, 136);
			this.groupLaterals.TabIndex = 4;
			this.groupLaterals.TabStop = false;
			this.groupLaterals.Text = "Laterals";
			// 
			// labelLateralStandard
			// 
			this.labelLateralStandard.AutoSize = true;
			this.labelLateralStandard.Location = new System.Drawing.Point(16, 24);
			this.labelLateralStandard.Name = "labelLateralStandard";
			this.labelLateralStandard.Size = new System.Drawing.Size(53, 13);
			this.labelLateralStandard.TabIndex = 0;
			this.labelLateralStandard.Text = "Standard:";
			// 
			// textLateralStandard
			// 
			this.textLateralStandard.Location = new System.Drawing.Point(88, 24);
			this.textLateralStandard.Name = "textLateralStandard";
			this.textLateralStandard.ReadOnly = true;
			this.textLateralStandard.Size = new System.Drawing.Size(280, 20);
			this.textLateralStandard.TabIndex = 1;
			// 
			// labelLateralMethod
			// 
			this.labelLateralMethod.Location = new System.Drawing.Point(16, 56);
			this.labelLateralMethod.Name = "labelLateralMethod";
			this.labelLateralMethod.Size = new System.Drawing.Size(64, 56);
			this.labelLateralMethod.TabIndex = 2;
			this.labelLateralMethod.Text = "Scoring Method:";
			// 
			// listLateralScoring
			// 
			this.listLateralScoring.Columns = 1;
			this.listLateralScoring.ColumnWidths = null;
			this.listLateralScoring.DisplayMember = "Display";
			this.listLateralScoring.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.listLateralScoring.Enabled = false;
			this.listLateralScoring.FormattingEnabled = true;
			this.listLateralScoring.ImageList = null;
			this.listLateralScoring.Location = new System.Drawing.Point(88, 56);
			this.listLateralScoring.Name = "listLateralScoring";
			this.listLateralScoring.SelectedDisplay = null;
			this.listLateralScoring.SelectedText = null;
			this.listLateralScoring.Size = new System.Drawing.Size(280, 69);
			this.listLateralScoring.TabIndex = 3;
			this.listLateralScoring.ValueMember = "Value";
			// 
			// panOptions
			// 
			this.panOptions.Controls.Add(this.checkRescoreSections);
			this.panOptions.Controls.Add(this.checkRescoreLaterals);
			this.panOptions.Controls.Add(this.checkRescoreManholes);
			this.panOptions.Controls.Add(this.labelOptions);
			this.panOptions.Location = new System.Drawing.Point(200, 104);
			this.panOptions.Name = "Options";
			this.panOptions.Size = new System.Drawing.Size(784, 477);
			this.panOptions.TabIndex = 5;
			// 
			// checkRescoreSections
			// 
			this.checkRescoreSections.AutoSize = true;
			this.checkRescoreSections.Checked = true;
			this.checkRescoreSections.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkRescoreSections.Location = new System.Drawing.Point(16, 40);
			this.checkRescoreSections.Name = "checkRescoreSections";
			this.checkRescoreSections.Size = new System.Drawing.Size(108, 17);
			this.checkRescoreSections.TabIndex = 1;
			this.checkRescoreSections.Text = "Re-Scoring of Sections";
			this.checkRescoreSections.UseVisualStyleBackColor = true;
			// 
			// checkRescoreLaterals
			// 
			this.checkRescoreLaterals.AutoSize = true;
			this.checkRescoreLaterals.Location = new System.Drawing.Point(16, 104);
			this.checkRescoreLaterals.Name = "checkRescoreLaterals";
			this.checkRescoreLaterals.Size = new System.Drawing.Size(102, 17);
			this.checkRescoreLaterals.TabIndex = 3;
			this.checkRescoreLaterals.Text = "Re-Scoring of Laterals";
			this.checkRescoreLaterals.UseVisualStyleBackColor = true;
			// 
			// checkRescoreManholes
			// 
			this.checkRescoreManholes.AutoSize = true;
			this.checkRescoreManholes.Location = new System.Drawing.Point(16, 72);
			this.checkRescoreManholes.Name = "checkRescoreManholes";
			this.checkRescoreManholes.Size = new System.Drawing.Size(114, 17);
			this.checkRescoreManholes.TabIndex = 2;
			this.checkRescoreManholes.Text = "Re-Scoring of Nodes";
			this.checkRescoreManholes.UseVisualStyleBackColor = true;
			// 
			// labelOptions
			// 
			this.labelOptions.AutoSize = true;
			this.labelOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelOptions.Location = new System.Drawing.Point(8, 8);
			this.labelOptions.Name = "labelOptions";
			this.labelOptions.Size = new System.Drawing.Size(65, 16);
			this.labelOptions.TabIndex = 0;
			this.labelOptions.Text = "Select the options for re-scoring";
			// 
			// RatingDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(984, 661);
			this.Controls.Add(this.panStandard);
			this.Controls.Add(this.panOptions);
			this.Name = "RatingDialog";
			this.Text = "Re-Scoring";
			this.Controls.SetChildIndex(this.panOptions, 0);
			this.Controls.SetChildIndex(this.panStandard, 0);
			this.panStandard.ResumeLayout(false);
			this.panStandard.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGridJobs)).EndInit();
			this.groupSections.ResumeLayout(false);
			this.groupSections.PerformLayout();
			this.groupManholes.ResumeLayout(false);
			this.groupManholes.PerformLayout();
			this.groupLaterals.ResumeLayout(false);
			this.groupLaterals.PerformLayout();
			this.panOptions.ResumeLayout(false);
			this.panOptions.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
