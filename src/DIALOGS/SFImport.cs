/*
 * Imports an Access .mdb inspection database into a newly created project, behind a small dialog.
 * Check runs whenever either text box changes. It enables Run only when a project name is given,
 * no project folder of that name exists and the source path is an existing .mdb file, and then
 * loads the date pickers' bounds from that file. Run creates the project through CreateProject,
 * then ExecuteImport opens one OLE DB connection and calls LoadJobs, LoadObservationCodes and
 * ImportSection in that order, because ImportSection looks up jobs and observation codes in the
 * dictionaries the first two fill. The Metric box picks which of two sets of template and catalog
 * keys goes to the project, the jobs and the catalog helper, and all the work runs inside the Run
 * click handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Threading;
using System.IO;
using System.Runtime.CompilerServices;
using Application = System.Windows.Forms.Application;

using static TORLATIX.WinCan.Common;


using TORLATIX.WinCan.Master;
using TORLATIX.WinCan.Database;
using TORLATIX.WinCan.Data;

using TORLATIX.WinCan.Business;
using BO = TORLATIX.WinCan.Business;

using TORLATIX.Data;
using TORLATIX.WinCan.Standards;


namespace TORLATIX.App.WinCan.VX.DIALOGS
{
    /// <summary>
    /// Button Click "Run" 
    ///     - Create the project
    ///     
    /// </summary>
    public class SFImport : Form
    {
        /// <summary>
        /// Key of the project made by CreateProject; ImportSection writes it as the project foreign
        /// key of every section and node it creates.
        /// </summary>
        private Guid m_ResultCreatedProjectPk      = Guid.Empty;
        /// <summary>
        /// Project database returned by CreateProject; it stays null until Run succeeds, and every
        /// insert and commit in ImportSection goes through it.
        /// </summary>
        private UserDatabase m_udb = null;

        /// <summary>
        /// Observation codes keyed by the integer ObsCodeID. LoadObservationCodes fills it, and
        /// ImportSection reads it to turn an observation row's ObsCodeID into its code.
        /// </summary>
        private Dictionary<int, ObservationCode> obsCodes;
        /// <summary>
        /// Jobs keyed by the Jobid text, built by LoadJobs but only inserted into the project by
        /// ImportSection when an inspection first refers to them.
        /// </summary>
        private Dictionary<string, TORLATIX.WinCan.Business.Job> jobPks  = new Dictionary<string, TORLATIX.WinCan.Business.Job>();

        /// <summary>
        /// Keys of the default section, lateral and node templates and catalogs used when Metric is
        /// checked; CreateProject, LoadJobs and ImportSection choose between this set and the one
        /// below.
        /// </summary>
        private Guid defaultSecTemplate = Guid.Parse(@"31e825a4-7852-4e16-94e6-077a1ad5c828");
        private Guid defaultSecCatalog  = Guid.Parse(@"71fdefda-6513-4576-a8a9-b9083ce9bfd9");
        private Guid defaultLatTemplate = Guid.Parse(@"28776888-9910-4535-8219-c1ba4c1a549b");
        private Guid defaultLatCatalog  = Guid.Parse(@"7b9119e0-77b7-437e-8251-0ce46c45d359");
        private Guid defaultNodTemplate = Guid.Parse(@"497f076b-df2d-4b38-8841-61936426bf63");
        private Guid defaultNodCatalog  = Guid.Parse(@"55a08f50-c511-4f19-bc12-9e43f0658c8b");

        /// <summary>
        /// The matching set of six keys used when Metric is unchecked.
        /// </summary>
        private Guid defaultSecFeetTemplate = Guid.Parse(@"9d9f8510-25b9-11dd-bd0b-0800200c9a66");
        private Guid defaultSecFeetCatalog  = Guid.Parse(@"a5b86388-25b9-11dd-bd0b-0800200c9a66");
        private Guid defaultLatFeetTemplate = Guid.Parse(@"9d9f8522-25b9-11dd-bd0b-0800200c9a66");
        private Guid defaultLatFeetCatolog  = Guid.Parse(@"a5b8639a-25b9-11dd-bd0b-0800200c9a66");
        private Guid defaultNodFeetTemplate = Guid.Parse(@"9d9f8508-25b9-11dd-bd0b-0800200c9a66");
        private Guid defaultNodFeetCatalog  = Guid.Parse(@"a5b86380-25b9-11dd-bd0b-0800200c9a66");

        
        /// <summary>
        /// Set by the Cancel button; ImportSection checks it at the top of each row, and
        /// btnRunImport_Click uses it to choose between re-enabling the dialog and closing it.
        /// </summary>
        private bool stop = false;
        /// <summary>
        /// Count of section rows whose import threw; reset at the start of ImportSection and
        /// reported by ExecuteImport.
        /// </summary>
        private int failedSections = 0;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ProgressBar importProgressBar;
        private System.Windows.Forms.TextBox sourceDatabaseName;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button btnSelectDatabase;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox projectName;
        private System.Windows.Forms.Button btnRunImport;
        private System.Windows.Forms.Label errorLabel;
        private System.Windows.Forms.Label statusLbl;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.CheckBox importAll;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkMetric;

        /// <summary>
        /// Advances the progress bar by one, marshalling to the UI thread when called from another
        /// thread. Value may not exceed the Maximum set by ResetProgressBar, so callers step it at
        /// most once per counted row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateProgressBar()
        {
            if (importProgressBar.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    importProgressBar.Value += 1;
                });
            }
            else
            {
                importProgressBar.Value += 1;
            }
        }

        /// <summary>
        /// Builds the controls and the empty observation-code dictionary; jobPks is created by its
        /// field initializer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SFImport()
        {
            InitializeComponent();
            obsCodes = new Dictionary<int, ObservationCode>();
        }

        /// <summary>
        /// Re-validates the dialog on every change to the source path, including each keystroke.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void sourceDatabaseName_TextChanged(object sender, EventArgs e)
        {
            Check();
        }

        /// <summary>
        /// Sets both date pickers' allowed range to the earliest and latest InspectionDate in the
        /// source file's Inspection table. The provider is the ACE designator in a 64-bit process
        /// and the older Access designator otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadDatePicker()
        {
            string connectionString = "Provider=" + (Environment64.Current.Is64BitProcess ? TORLATIX.Data.DataConversion.CN_ACCESS_ACE140_DESIGNATOR : TORLATIX.Data.DataConversion.CN_ACCESS_2002_DESIGNATOR) + ";Data Source=" + sourceDatabaseName.Text;

            OleDbConnection conn = new OleDbConnection(connectionString);
            conn.Open();
            if (conn.State == ConnectionState.Open)
            {
                OleDbCommand cmdMin = conn.CreateCommand();
                cmdMin.CommandText = @"SELECT Min(InspectionDate) AS MinInspectionDate FROM Inspection";

                OleDbCommand cmdMax = conn.CreateCommand();
                cmdMax.CommandText = @"SELECT Max(InspectionDate) AS MaxInspectionDate FROM Inspection";

                // On an empty Inspection table, Min and Max return DBNull and this cast to
                // DateTime throws.
                DateTime minDate = (DateTime)cmdMin.ExecuteScalar();
                DateTime maxDate = (DateTime)cmdMax.ExecuteScalar();

                // Both pickers share one range, so From and To can each be any date between the
                // file's first and last inspection.
                dateTimePicker1.MinDate = minDate;
                dateTimePicker1.MaxDate = maxDate;
                dateTimePicker2.MinDate = minDate;
                dateTimePicker2.MaxDate = maxDate;
            }

            conn.Close();
        }

        /// <summary>
        /// Enables Run only when both fields are filled, no folder named after the project exists
        /// under the project root, and the source path is an existing file with extension ".mdb".
        /// The extension test is case-sensitive, so "data.MDB" leaves Run disabled. A valid file
        /// reloads the picker range from the database on every call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Check()
        {
            if (projectName.Text == "" || sourceDatabaseName.Text == "")
            {
                btnRunImport.Enabled = false;
                return;
            }

            // For example, project root "Projects" and name "Sewer1" give "Projects\Sewer1", the
            // folder whose existence blocks the import.
            string projectRootDir = TORLATIX.WinCan.Common.Application.Environment.ProjectRoot + @"\";
            string prjdir = projectRootDir + projectName.Text;

            if (Directory.Exists(prjdir))
            {
                // Fail with message to user
                btnRunImport.Enabled = false;
                errorLabel.Text = @"Project already exists in projects folder.";
                errorLabel.Visible = true;
                dateTimePicker1.Enabled = false;
                dateTimePicker2.Enabled = false;
                return;
            }
            else
            {
                dateTimePicker1.Enabled = true;
                dateTimePicker2.Enabled = true;
                // This enable is provisional; the file checks below can turn Run off again.
                btnRunImport.Enabled = true;

            }
            // The error label is hidden only once the folder check has passed, so the message
            // stays while the name clashes.
            errorLabel.Visible = false;
            if (File.Exists(sourceDatabaseName.Text))
            {
                FileInfo fi = new FileInfo(sourceDatabaseName.Text);

                if (fi.Extension == ".mdb")
                {
                    btnRunImport.Enabled = true;
                    LoadDatePicker();
                }
                else
                    btnRunImport.Enabled = false;
            }
            else
            {
                btnRunImport.Enabled = false;
            }
        }

        /// <summary>
        /// Copies the chosen file path into the text box, whose TextChanged event then runs Check.
        /// Cancelling the file dialog leaves the path unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnSelectDatabase_Click(object sender, EventArgs e)
        {
            DialogResult dr = openFileDialog1.ShowDialog();

            if (dr == DialogResult.OK)
            {
                sourceDatabaseName.Text = openFileDialog1.FileName;
            }
        }

        /// <summary>
        /// Re-validates on every change to the project name, since the name decides the target
        /// folder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void projectName_TextChanged(object sender, EventArgs e)
        {
            Check();
        }

        /// <summary>
        /// Starts with Run, Cancel and both pickers disabled until Check finds valid input.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SFImport_Load(object sender, EventArgs e)
        {
            btnCancel.Enabled = false;
            btnRunImport.Enabled = false;
            dateTimePicker1.Enabled = false;
            dateTimePicker2.Enabled = false;
        }




        /// <summary>
        /// Creates the project database through Super.CreateNewProject under the preset projects
        /// root, then fills its first PROJECT row. The row's key is kept in
        /// m_ResultCreatedProjectPk, country and language come from the current culture, and report
        /// templates are prepared in the project's misc report folder with the metric or feet key
        /// set. Returns false only when no database was created; otherwise it commits and returns
        /// true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CreateProject()
        {
            TORLATIX.Core.LOGIC.V9FileStructure structure = null;

            Guid prjPk = Guid.Empty;

            m_udb = Super.CreateNewProject(
                                projectName.Text,
                                TORLATIX.WinCan.UISettings.Current.Presets_ProjectsRoot 
                                 );

            if (m_udb == null)
                return false;


            TORLATIX.WinCan.Data.EF.PROJECT prj = m_udb.Entity.PROJECT.FirstOrDefault();

            structure = new TORLATIX.Core.LOGIC.V9FileStructure(prj.PRJ_Path);

            // store created project pk
            m_ResultCreatedProjectPk = prj.PRJ_PK;

            // Name and EnglishName of the current culture, for example "de-CH" and "German
            // (Switzerland)".
            prj.PRJ_Country = Application.CurrentCulture.Name;
            prj.PRJ_Language = Application.CurrentCulture.EnglishName;

            // The project's default template is defaultSecTemplate whether or not Metric is
            // checked.
            prj.PRJ_DefTemplate_REF = defaultSecTemplate;
            prj.PRJ_Description = "";
            prj.PRJ_Memo = "";
            // ****Metric****

            // Prepare report templates
            if (chkMetric.Checked)
            {
                TORLATIX.WinCan.Common.PrepareReportTemplates(structure.MiscReportPath,
                                                prj.PRJ_Country,
                                                prj.PRJ_Language,
                                                defaultSecCatalog,
                                                defaultSecTemplate,
                                                defaultNodCatalog,
                                                defaultNodTemplate,
                                                defaultLatCatalog,
                                                defaultLatTemplate);
            }
            else
            {
                TORLATIX.WinCan.Common.PrepareReportTemplates(structure.MiscReportPath,
                                                prj.PRJ_Country,
                                                prj.PRJ_Language,
                                                defaultSecFeetCatalog,
                                                defaultSecFeetTemplate,
                                                defaultNodFeetCatalog,
                                                defaultNodFeetTemplate,
                                                defaultLatFeetCatolog,
                                                defaultLatFeetTemplate);

            }

            //  store database
            m_udb.Commit(true);
            return true;
        }


        /// <summary>
        /// Runs the whole import synchronously. Run is disabled and Cancel enabled, then the
        /// project is created and, if that worked, imported.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnRunImport_Click(object sender, EventArgs e)
        {
            btnRunImport.Enabled = false;
            btnCancel.Enabled = true;
            if (CreateProject())
            {
                ExecuteImport();
            }
            else
            {
                MessageBox.Show("Could not create project!", "CSM file import", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // If stop was set during the run, the flag is cleared and the dialog stays open for
            // another attempt; otherwise it closes, also after a failed project creation.
            if (stop)
            {
                stop = false;
                btnCancel.Enabled = false;
                btnRunImport.Enabled = true;
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Opens one connection to the source file and passes it to the three loaders in a fixed
        /// order: jobs, then observation codes, then sections. The section step reads both
        /// dictionaries filled by the first two. It then closes the connection and reports either
        /// success or how many sections threw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExecuteImport()
        {
            SetStatus("Connection to datasource");
            string connectionString = "Provider=" + (Environment64.Current.Is64BitProcess ? TORLATIX.Data.DataConversion.CN_ACCESS_ACE140_DESIGNATOR : TORLATIX.Data.DataConversion.CN_ACCESS_2002_DESIGNATOR) + ";Data Source=" + sourceDatabaseName.Text;

            OleDbConnection conn = new OleDbConnection(connectionString);

            conn.Open();

            if (conn.State == ConnectionState.Closed)
            {
                MessageBox.Show("Could not connect to database!", "SFImport", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                SetStatus("Reading jobs");
                

                // **************
                // JOBS
                // **************

                LoadJobs(ref conn);
                SetStatus("Reading observationcodes");

                // **************
                // OBSERVATION CODES
                // **************

                LoadObservationCodes(ref conn);

                // **************
                // SECTIONS
                // **************

                ImportSection(ref conn);

                SetStatus("");
                conn.Close();
                // failedSections counts only rows that threw inside ImportSection's try block;
                // rows skipped through continue are not included.
                if (failedSections > 0)
                    MessageBox.Show("Importprocess is complete, but " + failedSections + " section(s) could not be imported.", "SFImport", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    MessageBox.Show("Importprocess is complete!", "SFImport", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        /// <summary>
        /// Reads every Inspjob row into a DataTable and builds one Job per row, stored in jobPks
        /// under its Jobid. Each job gets the description, the default flag, the inspection date
        /// when present, and the metric or feet template and catalog keys. Jobid must parse as an
        /// integer because it also becomes the sort order, so "17" gives JOB_SortOrder 17. A
        /// repeated Jobid makes jobPks.Add throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadJobs(ref OleDbConnection mdbConn)
        {
            OleDbCommand cmd = mdbConn.CreateCommand();

            cmd.CommandText = "SELECT Jobid, JobDescription, Inspectionda  FROM Inspjob";


            OleDbDataReader dr = cmd.ExecuteReader();

            // Cleared so that a second Run in the same dialog starts with no jobs from an earlier
            // file.
            jobPks.Clear();

            DataTable jobDataTable = new DataTable();
            jobDataTable.Load(dr);

            ResetProgressBar(jobDataTable.Rows.Count);

            foreach (DataRow row in jobDataTable.Rows)
            {
                TORLATIX.WinCan.Business.Job job = new TORLATIX.WinCan.Business.Job(row["Jobid"].ToString(), "8c338e9f-25b9-11dd-bd0b-0800200c9a66");

                job.Data.JOB_Description = row["JobDescription"].ToString();
                job.Data.JOB_IsDefault = true;
                // An empty or null date leaves JOB_Date unset instead of reaching the parse.
                if (row["Inspectionda"] != System.DBNull.Value && row["Inspectionda"].ToString() != "")
                    job.Data.JOB_Date = Convert.ToDateTime(row["Inspectionda"].ToString());
                /****** METRIC IMPORT ******/
                if (chkMetric.Checked)
                {
                    job.Data.JOB_DefLateralCat_REF = defaultLatCatalog;
                    job.Data.JOB_DefLateralTpl_REF = defaultLatTemplate;
                    job.Data.JOB_DefNodeCat_REF = defaultNodCatalog;
                    job.Data.JOB_DefNodeTpl_REF = defaultNodTemplate;
                    job.Data.JOB_DefSectionCat_REF = defaultSecCatalog;
                    job.Data.JOB_DefSectionTpl_REF = defaultSecTemplate;
                }
                else
                {
                    job.Data.JOB_DefLateralCat_REF = defaultLatFeetCatolog;
                    job.Data.JOB_DefLateralTpl_REF = defaultLatFeetTemplate;
                    job.Data.JOB_DefNodeCat_REF = defaultNodFeetCatalog;
                    job.Data.JOB_DefNodeTpl_REF = defaultNodFeetTemplate;
                    job.Data.JOB_DefSectionCat_REF = defaultSecFeetCatalog;
                    job.Data.JOB_DefSectionTpl_REF = defaultSecFeetTemplate;
                }
                job.Data.JOB_SortOrder = Convert.ToInt32(row["Jobid"].ToString());

                job.Data.JOB_DefStandard = "EuropeISO2";

                jobPks.Add(row["Jobid"].ToString(), job);

                UpdateProgressBar();
            }
        }


        /// <summary>
        /// Reads ObsCode into a DataTable and stores each row's code and description under its
        /// integer ObsCodeID. A non-numeric ID makes Convert.ToInt32 throw, and a repeated ID makes
        /// Add throw; both propagate out before any section is read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadObservationCodes(ref OleDbConnection mdbConn)
        {
            OleDbCommand cmd = mdbConn.CreateCommand();

            cmd.CommandText = "SELECT ObsCodeID, ObsCode, ObsDescrip  FROM ObsCode";

            OleDbDataReader dr = cmd.ExecuteReader();

            DataTable obsCodesDataTable = new DataTable();
            obsCodesDataTable.Load(dr);

            ResetProgressBar(obsCodesDataTable.Rows.Count);

            obsCodes.Clear();

            foreach (DataRow row in obsCodesDataTable.Rows)
            {
                ObservationCode obsCode = new ObservationCode();

                obsCode.Code = row["ObsCode"].ToString();
                obsCode.Description = row["ObsDescrip"].ToString();

                obsCodes.Add(Convert.ToInt32(row["ObsCodeID"].ToString()), obsCode);

                UpdateProgressBar();
            }
        }

        /// <summary>
        /// Puts the bar back to zero with the given row count as its maximum, switching to the UI
        /// thread when needed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetProgressBar(int max)
        {
            if (importProgressBar.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
               {
                   importProgressBar.Value = 0;
                   importProgressBar.Minimum = 0;
                   importProgressBar.Maximum = max;
               });
            }
            else
            {
                importProgressBar.Value = 0;
                importProgressBar.Minimum = 0;
                importProgressBar.Maximum = max;
            }
        }
        /// <summary>
        /// Shows a status line, pausing 10 ms before and after the update.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetStatus(string status)
        {
            Thread.Sleep(10);
            if (statusLbl.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    statusLbl.Text = status;
                });
            }
            else
            {
                statusLbl.Text = status;
            }
            Thread.Sleep(10);
        }

        /// <summary>
        /// Loads all Inspobject rows and all Inspection rows, then builds insCode from the
        /// Inspobject rows that pass the date filter. It then walks each ObsCode row and creates a
        /// section named after its ObsCode, with two nodes and an optional location and points. For
        /// every matching Inspobject row it adds an inspection with its job, operator and
        /// observations. Each section is inserted and committed on its own inside a try block, so a
        /// throwing row only adds to failedSections.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ImportSection(ref OleDbConnection mdbConn)
        {
            Dictionary<string, string> insCode = new Dictionary<string, string>();

            CatalogHelper ch = null;

            /****** METRIC IMPORT ******/

            if (chkMetric.Checked)
            {
                // The catalog key passed here is the same text as defaultSecCatalog, and in the
                // other branch defaultSecFeetCatalog; this helper's catalog generates the
                // observation texts further down.
                ch = new CatalogHelper("71fdefda-6513-4576-a8a9-b9083ce9bfd9",
                              TORLATIX.WinCan.Common.Application.Environment.CatalogPath,
                              TORLATIX.WinCan.Common.Application.Environment.SchemaPath,
                              TORLATIX.WinCan.Common.Application.Environment.MemoPath,
                              false);
            }
            else
            {
                ch = new CatalogHelper("a5b86388-25b9-11dd-bd0b-0800200c9a66",
                              TORLATIX.WinCan.Common.Application.Environment.CatalogPath,
                              TORLATIX.WinCan.Common.Application.Environment.SchemaPath,
                              TORLATIX.WinCan.Common.Application.Environment.MemoPath,
                              false);
            }
           

            OleDbCommand cmdSection = mdbConn.CreateCommand();

            cmdSection.CommandText = "SELECT * FROM Inspobject";

            OleDbDataReader drSection = cmdSection.ExecuteReader();
            DataTable sectionDataTable = new DataTable();

            SetStatus("Reading sections from database");

            sectionDataTable.Load(drSection);

            OleDbCommand cmdObs = mdbConn.CreateCommand();

            cmdObs.CommandText = @"SELECT * FROM Inspection";

            OleDbDataReader drObs = cmdObs.ExecuteReader();
            DataTable obsDataTable = new DataTable();
            SetStatus("Reading Observations under sections");


            obsDataTable.Load(drObs);

            // The pickers' Text is parsed back into dates, so the parse follows the current
            // culture's date format.
            DateTime fromDateTime = Convert.ToDateTime(dateTimePicker1.Text);

            DateTime toDateTime = Convert.ToDateTime(dateTimePicker2.Text);

            // With Import all unchecked, a row is kept only when Inspectionda lies between the two
            // dates inclusive, and a row without a date is dropped. For example, with From 1 March
            // and To 31 March, an inspection on 15 March is kept and one on 2 April is skipped.
            foreach (DataRow row in sectionDataTable.Rows)
            {
                if (!importAll.Checked)
                {
                    if (!(row["Inspectionda"] == System.DBNull.Value))
                    {
                        DateTime inspectionDateTime = Convert.ToDateTime(row["Inspectionda"].ToString());

                        if (inspectionDateTime < fromDateTime || inspectionDateTime > toDateTime)
                            continue;
                    }
                    else
                    {
                        continue;
                    }
                }
                // insCode maps InspectionID to InspectionCode; a repeated InspectionID makes Add
                // throw here, outside any try block.
                insCode.Add(row["InspectionID"].ToString(), row["InspectionCode"].ToString());
            }

            OleDbCommand cmdObsCode = mdbConn.CreateCommand();

            cmdObsCode.CommandText = "SELECT * FROM ObsCode";

            OleDbDataReader drObsCode = cmdObsCode.ExecuteReader();
            DataTable dtObsCode = new DataTable();

            SetStatus("Reading observation codes");
            dtObsCode.Load(drObsCode);
            SetStatus("Importing sections");

            // The bar counts ObsCode rows, which are the rows the loop below walks.
            ResetProgressBar(dtObsCode.Rows.Count);
            failedSections = 0;
            // Keys of jobs already inserted in this run, so each job is inserted at most once
            // however many inspections use it.
            List<string> addedJobs = new List<string>();
            foreach (DataRow row in dtObsCode.Rows)
            {
                try
                {
                    if (stop)
                        break;
                    // Unless Import all is checked, an ObsCode row is used only if its code equals
                    // some InspectionCode kept by the date filter; ContainsValue scans every entry
                    // for each row.
                    if (!importAll.Checked)
                    {
                        if (!insCode.ContainsValue(row["ObsCode"].ToString()))
                        {
                            UpdateProgressBar();
                            continue;
                        }
                    }

                    // This continue, like the later ones in the try block, also skips the progress
                    // update at the end of the loop.
                    if (row["ObsCode"] == System.DBNull.Value || row["ObsCode"].ToString() == "")
                    {
                        continue;
                    }

                    // The section is created here but only stored by the Insert at the end of the
                    // try block, so a row that leaves through a later continue adds nothing.
                    TORLATIX.WinCan.Business.Section section = m_udb.NewSection(row["ObsCode"].ToString(), "8c338e9f-25b9-11dd-bd0b-0800200c9a66", false);
                    var sData = section.Data;

                    sData.OBJ_Project_FK = m_ResultCreatedProjectPk;

                    // A null PipeLenPrf leaves the row without a stored section; a present value
                    // must parse as a decimal.
                    if (row["PipeLenPrf"] == System.DBNull.Value)
                        continue;

                    sData.OBJ_Length = Convert.ToDecimal(row["PipeLenPrf"].ToString());
                    sData.OBJ_Type = "SEC";

                    if (row["SubjNodeID"] == System.DBNull.Value || row["SubjNodeID"].ToString() == "")
                        continue;

                    TORLATIX.WinCan.Business.Node sFrmNode = m_udb.NewNode(row["SubjNodeID"].ToString(), "8c338e9f-25b9-11dd-bd0b-0800200c9a66", false);
                    var nData = sFrmNode.Data;
                    nData.OBJ_Project_FK = m_ResultCreatedProjectPk;

                    sData.OBJ_FromNode_REF = nData.OBJ_PK;

                    if (row["DestNodeID"] == System.DBNull.Value || row["DestNodeID"].ToString() == "")
                        continue;
                    TORLATIX.WinCan.Business.Node sToNode = m_udb.NewNode(row["DestNodeID"].ToString(), "8c338e9f-25b9-11dd-bd0b-0800200c9a66", false);
                    var sNode = sToNode.Data;

                    sNode.OBJ_Project_FK = m_ResultCreatedProjectPk;

                    sData.OBJ_ToNode_REF = sNode.OBJ_PK;

                    // Both nodes are inserted only once both IDs are present, so a row missing
                    // DestNodeID stores neither of them.
                    m_udb.Insert(sFrmNode);
                    m_udb.Insert(sToNode);

                    if (!(row["PipeMatId"] == System.DBNull.Value))
                        sData.OBJ_Material = row["PipeMatId"].ToString();

                    if (!(row["PipeSize"] == System.DBNull.Value))
                        sData.OBJ_Size1 = Convert.ToDecimal(row["PipeSize"].ToString());

                    if (!(row["PipeUsageId"] == System.DBNull.Value))
                        sData.OBJ_Shape = row["PipeUsageId"].ToString();

                    sData.OBJ_FlowDir = 1;

                    // Both ends of the section refer to the single location built from LocSystem
                    // and LocStreet, which is only built when both columns have values.
                    if (!(row["LocSystem"] == System.DBNull.Value) && !(row["LocStreet"] == System.DBNull.Value))
                    {
                        TORLATIX.WinCan.Business._Location fLocation = new TORLATIX.WinCan.Business._Location("55a08f50-c511-4f19-bc12-9e43f0658c8b",
                                                                                                    row["LocSystem"].ToString(),
                                                                                                    row["LocStreet"].ToString(),
                                                                                                    null, null,
                                                                                                    "8c338e9f-25b9-11dd-bd0b-0800200c9a66");
                        sData.OBJ_FromLocation_REF = fLocation.Data.LOC_PK;
                        sData.OBJ_ToLocation_REF = fLocation.Data.LOC_PK;

                        m_udb.Insert(fLocation);
                    }

                    if (!(row["SubjNodeDepth"] == System.DBNull.Value))
                        sData.OBJ_FromNodeDepth = Convert.ToDecimal(row["SubjNodeDepth"].ToString());

                    if (!(row["DestNodeDepth"] == System.DBNull.Value))
                        sData.OBJ_ToNodeDepth = Convert.ToDecimal(row["DestNodeDepth"].ToString());

                    // All four coordinates must be present. start_x and start_y give the from
                    // point, upstr_pnt_x and upstr_pnt_y give the to point, and each point
                    // receives the y value before the x value as its first two arguments.
                    if (!(row["start_x"] == System.DBNull.Value) && !(row["start_y"] == System.DBNull.Value) && !(row["upstr_pnt_x"] == System.DBNull.Value) && !(row["upstr_pnt_y"] == System.DBNull.Value))
                    {
                        {

                            decimal latX = Convert.ToDecimal(row["start_x"].ToString());
                            decimal longX = Convert.ToDecimal(row["start_y"].ToString());
                            TORLATIX.WinCan.Business._Point fPoint = new TORLATIX.WinCan.Business._Point(longX, latX, 0, "5c3a6005-1112-44ad-a8fd-483c9c894c39");

                            latX = Convert.ToDecimal(row["upstr_pnt_x"].ToString());
                            longX = Convert.ToDecimal(row["upstr_pnt_y"].ToString());


                            TORLATIX.WinCan.Business._Point tPoint = new TORLATIX.WinCan.Business._Point(longX, latX, 0, "5c3a6005-1112-44ad-a8fd-483c9c894c39");

                            sData.OBJ_FromPoint_REF = fPoint.Data.POINT_PK;
                            sData.OBJ_ToPoint_REF = tPoint.Data.POINT_PK;

                            m_udb.Insert(fPoint);
                            m_udb.Insert(tPoint);
                        }
                    }
                    // Import Inspection and Oservations
                    sData.SECINSP.Clear();

                    // The ObsCode text is appended unquoted, so "42" gives the filter
                    // "inspectionId = 42" and selects Inspobject rows by that number.
                    DataRow[] inss = sectionDataTable.Select("inspectionId = " + row["ObsCode"].ToString());



                    foreach (DataRow insre in inss)
                    {
                        // Inspobject rows dropped by the date filter are not in insCode, so they
                        // are skipped here.
                        if (!insCode.ContainsKey(insre["InspectionID"].ToString()))
                        {
                            continue;
                        }
                        if (insre["InspectionId"] == System.DBNull.Value)
                        {
                            continue;
                        }
                        TORLATIX.WinCan.Business.SecInspection secIns = new TORLATIX.WinCan.Business.SecInspection(insre["InspectionId"].ToString(), "8c338e9f-25b9-11dd-bd0b-0800200c9a66", null);

                        secIns.Data.INS_Section_FK = sData.OBJ_PK;

                        // A JobId that LoadJobs did not load throws here, which fails the whole
                        // section.
                        var job = jobPks[insre["JobId"].ToString()];

                        secIns.Data.INS_Job_FK = job.Data.JOB_PK;
                        // The job is inserted the first time any inspection uses it, before the
                        // checks below, so it is stored even if this inspection is then skipped.
                        if (!addedJobs.Contains(insre["JobId"].ToString()))
                        {
                            addedJobs.Add(insre["JobId"].ToString());
                            m_udb.Insert(job);
                        }

                        // Template and catalog are defaultSecTemplate and defaultSecCatalog
                        // whatever the Metric box says.
                        secIns.Data.INS_Template_REF = defaultSecTemplate;
                        secIns.Data.INS_Catalog_REF = defaultSecCatalog;


                        // Inspectionda, InspectTim, InspCertCod, FlowHeight and Cleaning are
                        // required one after another. A null in any of them drops this inspection,
                        // because it is only added to the section at the end of the loop body.
                        if (insre["Inspectionda"] == System.DBNull.Value)
                        {
                            continue;
                        }

                        secIns.Data.INS_StartDate = Convert.ToDateTime(insre["Inspectionda"].ToString());

                        if (insre["InspectTim"] == System.DBNull.Value)
                        {
                            continue;
                        }
                        secIns.Data.INS_StartTime = Convert.ToDateTime(insre["InspectTim"].ToString());

                        if (insre["InspCertCod"] == System.DBNull.Value)
                        {
                            continue;
                        }
                        secIns.Data.INS_Certificate = insre["InspCertCod"].ToString();

                        if (insre["FlowHeight"] == System.DBNull.Value)
                        {
                            continue;
                        }
                        // INS_InspectedLength takes its value from the FlowHeight column.
                        secIns.Data.INS_InspectedLength = Convert.ToDecimal(insre["FlowHeight"].ToString());

                        if (insre["Cleaning"] == System.DBNull.Value)
                        {
                            continue;
                        }
                        // Only the exact text "No" gives 0; anything else, such as "Yes" or "no",
                        // gives 1.
                        secIns.Data.INS_Cleaned = ((insre["Cleaning"].ToString() == "No") ? 0 : 1);


                        // OperatorId is passed as the operator's first three arguments. A new
                        // operator is inserted and the meta database committed for each inspection
                        // that has an OperatorId.
                        if (!(insre["OperatorId"] == System.DBNull.Value))
                        {
                            TORLATIX.WinCan.Business._Operator op = m_udb.MetaDatabase.NewOperator(insre["OperatorId"].ToString(), insre["OperatorId"].ToString(), insre["OperatorId"].ToString(), "Administrator", "*", false);

                            if (!(insre["InspCertCod"] == System.DBNull.Value))
                                op.Data.OP_CertificateNo = insre["InspCertCod"].ToString();

                            m_udb.MetaDatabase.Insert(op);
                            m_udb.MetaDatabase.Commit(true);

                            secIns.Data.INS_Operator_REF = op.Data.OP_PK;
                        }


                        secIns.Data.SECOBS.Clear();

                        // Inspection rows are matched by objectId against this InspectionID, again
                        // as an unquoted literal.
                        DataRow[] observations = obsDataTable.Select("objectId = " + insre["InspectionID"].ToString());

                        // sortValue grows only for kept observations, so in three rows whose
                        // middle one lacks SegmQty the other two get sort orders 1 and 2.
                        int sortValue = 1;

                        foreach (DataRow obsObj in observations)
                        {
                            if (obsObj["SegmQty"] == System.DBNull.Value || obsObj["ObsCodeID"] == System.DBNull.Value)
                            {
                                continue;
                            }

                            // The ObsCodeID lookup throws for an ID that LoadObservationCodes did
                            // not store, failing the whole section.
                            TORLATIX.WinCan.Business.SecObservation obs = new TORLATIX.WinCan.Business.SecObservation(
                                Convert.ToDecimal(obsObj["SegmQty"].ToString()),
                                obsCodes[Convert.ToInt32(obsObj["ObsCodeID"].ToString())].Code);

                            obs.Data.OBS_Inspection_FK = secIns.Data.INS_PK;

                            if (!(obsObj["MainValueQty"] == System.DBNull.Value))
                                obs.Data.OBS_Q1_Value = obsObj["MainValueQty"].ToString();

                            if (!(obsObj["SecValueQty"] == System.DBNull.Value))
                                obs.Data.OBS_Q2_Value = obsObj["SecValueQty"].ToString();

                            if (!(obsObj["Remarks"] == System.DBNull.Value))
                                obs.Data.OBS_Q3_Value = obsObj["Remarks"].ToString();


                            obs.Data.OBS_SortOrder = sortValue;

                            // The text is generated after Q1 to Q3 are set, since the whole
                            // observation is passed in with its op code.
                            obs.Data.OBS_Observation = ch.Catalog.GenerateObservationText(obs.Data.OBS_OpCode, obs);

                            sortValue++;

                            secIns.Data.SECOBS.Add(obs.Data);
                        }



                        sData.SECINSP.Add(secIns.Data);
                    }

                    // The section, with its inspections and observations attached, is inserted and
                    // committed per row, so sections stored before a later failure or Cancel stay
                    // in the project.
                    m_udb.Insert(section);
                    m_udb.Commit(true);
                }
                catch (Exception)
                {
                    // Any exception in the row, whether from a parse, a missing dictionary key or
                    // the database, is counted and the loop moves on to the next row.
                    failedSections++;
                }

                // Reached after the try block or a caught exception, but not after a continue or
                // the stop break.
                UpdateProgressBar();
            }
           
        }

        /// <summary>
        /// Sets the bar to one of two steps without reading anything from the connection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ImportLateral(ref OleDbConnection mdbConn)
        {
            ResetProgressBar(2);
            importProgressBar.Value += 1;
        }

        /// <summary>
        /// Like ImportLateral, sets the bar to one of two steps without reading from the
        /// connection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ImportNode(ref OleDbConnection mdbConn)
        {
            ResetProgressBar(2);
            importProgressBar.Value += 1;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void dateTimePicker2_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only raises the flag; ImportSection reacts at the top of its next row, and
        /// btnRunImport_Click clears the flag afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnCancel_Click(object sender, EventArgs e)
        {
            stop = true;
        }

        /// <summary>
        /// Wired to chkMetric's CheckedChanged; the import reads the box's Checked state directly
        /// when it runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Disposes the designer container along with the form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout of the dialog. Cancel is created hidden, the error label starts hidden
        /// with placeholder text that Check replaces, and Metric's CheckedChanged is routed to
        /// checkBox1_CheckedChanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.importProgressBar = new System.Windows.Forms.ProgressBar();
            this.sourceDatabaseName = new System.Windows.Forms.TextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.btnSelectDatabase = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.projectName = new System.Windows.Forms.TextBox();
            this.btnRunImport = new System.Windows.Forms.Button();
            this.errorLabel = new System.Windows.Forms.Label();
            this.statusLbl = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.importAll = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkMetric = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // importProgressBar
            // 
            this.importProgressBar.Location = new System.Drawing.Point(-1, 294);
            this.importProgressBar.Name = "importProgressBar";
            this.importProgressBar.Size = new System.Drawing.Size(427, 23);
            this.importProgressBar.TabIndex = 0;
            // 
            // sourceDatabaseName
            // 
            this.sourceDatabaseName.Location = new System.Drawing.Point(25, 48);
            this.sourceDatabaseName.Name = "sourceDatabaseName";
            this.sourceDatabaseName.Size = new System.Drawing.Size(345, 20);
            this.sourceDatabaseName.TabIndex = 1;
            this.sourceDatabaseName.TextChanged += new System.EventHandler(this.sourceDatabaseName_TextChanged);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "Source Database";
            // 
            // btnSelectDatabase
            // 
            this.btnSelectDatabase.Location = new System.Drawing.Point(376, 47);
            this.btnSelectDatabase.Name = "btnSelectDatabase";
            this.btnSelectDatabase.Size = new System.Drawing.Size(41, 20);
            this.btnSelectDatabase.TabIndex = 2;
            this.btnSelectDatabase.Text = "...";
            this.btnSelectDatabase.UseVisualStyleBackColor = true;
            this.btnSelectDatabase.Click += new System.EventHandler(this.btnSelectDatabase_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Source Database:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(25, 86);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Project name";
            // 
            // projectName
            // 
            this.projectName.Location = new System.Drawing.Point(25, 103);
            this.projectName.Name = "projectName";
            this.projectName.Size = new System.Drawing.Size(229, 20);
            this.projectName.TabIndex = 5;
            this.projectName.TextChanged += new System.EventHandler(this.projectName_TextChanged);
            // 
            // btnRunImport
            // 
            this.btnRunImport.Location = new System.Drawing.Point(235, 229);
            this.btnRunImport.Name = "btnRunImport";
            this.btnRunImport.Size = new System.Drawing.Size(161, 32);
            this.btnRunImport.TabIndex = 6;
            this.btnRunImport.Text = "Run Import";
            this.btnRunImport.UseVisualStyleBackColor = true;
            this.btnRunImport.Click += new System.EventHandler(this.btnRunImport_Click);
            // 
            // errorLabel
            // 
            this.errorLabel.AutoSize = true;
            this.errorLabel.ForeColor = System.Drawing.Color.Red;
            this.errorLabel.Location = new System.Drawing.Point(159, 86);
            this.errorLabel.Name = "errorLabel";
            this.errorLabel.Size = new System.Drawing.Size(28, 13);
            this.errorLabel.TabIndex = 7;
            this.errorLabel.Text = "Error";
            this.errorLabel.Visible = false;
            // 
            // statusLbl
            // 
            this.statusLbl.AutoSize = true;
            this.statusLbl.Location = new System.Drawing.Point(12, 278);
            this.statusLbl.Name = "statusLbl";
            this.statusLbl.Size = new System.Drawing.Size(0, 13);
            this.statusLbl.TabIndex = 8;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Location = new System.Drawing.Point(100, 152);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(200, 20);
            this.dateTimePicker1.TabIndex = 9;
            this.dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
            // 
            // importAll
            // 
            this.importAll.AutoSize = true;
            this.importAll.Location = new System.Drawing.Point(344, 192);
            this.importAll.Name = "importAll";
            this.importAll.Size = new System.Drawing.Size(71, 17);
            this.importAll.TabIndex = 10;
            this.importAll.Text = "Import all";
            this.importAll.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(26, 152);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "From";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(26, 187);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(20, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "To";
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.Location = new System.Drawing.Point(100, 187);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(200, 20);
            this.dateTimePicker2.TabIndex = 13;
            this.dateTimePicker2.ValueChanged += new System.EventHandler(this.dateTimePicker2_ValueChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(29, 229);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(177, 32);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkMetric
            // 
            this.chkMetric.AutoSize = true;
            this.chkMetric.Location = new System.Drawing.Point(293, 105);
            this.chkMetric.Name = "chkMetric";
            this.chkMetric.Size = new System.Drawing.Size(55, 17);
            this.chkMetric.TabIndex = 15;
            this.chkMetric.Text = "Metric";
            this.chkMetric.UseVisualStyleBackColor = true;
            this.chkMetric.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // SFImport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(426, 318);
            this.Controls.Add(this.chkMetric);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.dateTimePicker2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.importAll);
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.statusLbl);
            this.Controls.Add(this.errorLabel);
            this.Controls.Add(this.btnRunImport);
            this.Controls.Add(this.projectName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnSelectDatabase);
            this.Controls.Add(this.sourceDatabaseName);
            this.Controls.Add(this.importProgressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SFImport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CSM Import";
            this.Load += new System.EventHandler(this.SFImport_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Code and description of one source observation code, as stored in obsCodes under its
        /// ObsCodeID.
        /// </summary>
        private class ObservationCode
        {
            public string Code { get; set; }
            public string Description { get; set; }
        }
    }
}
