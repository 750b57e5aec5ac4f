/*
 * Shows a dialog that lists catalog/profile pairs built from the catalogs referenced by
 * inspections in the current project. The user picks one pair. The dialog then rates every
 * non-deleted section inspection whose catalog key matches that pair and writes the results back
 * to the database. InitializeData fills m_CatProfiles, and InitializeGrids binds that list to
 * grdProfile. button1_Click builds one ObjectRecord per inspection and one DefectRecord per
 * observation, pushes them into an Evaluator and calls Rate. It keeps each record paired with its
 * entity in m_CalcInspections and m_CalcObservations. SaveRatingResults_Sec reads the computed
 * values from those same records, updates the entities, inserts statistics rows, commits once and
 * closes the dialog.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.WinCan;
using System.Data.Objects.DataClasses;
using TORLATIX.WinCan.Database;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Standards;
using TORLATIX.WinCan.Business;

namespace TORLATIX.App.WinCan.VX
{
    /// <summary>
    /// Rating dialog built on BaseDialog; the designer code at the end of the class adds the
    /// profile grid, run button and progress bar to midPanel.
    /// </summary>
    public class RatingDialogOld : BaseDialog
    {
        #region Class CatProfile
        /// <summary>
        /// One row of the profile grid: the catalog used by the inspections (Catalog) and a
        /// compatible catalog whose start profile does the rating (Profile), with their keys and
        /// display names.
        /// </summary>
        public class CatProfile
        {
            Guid m_CatalogId;
            Guid m_ProfileId;
            string m_CatalogName;
            string m_ProfileName;
            string m_BaseType;
            Catalog m_Catalog;
            Catalog m_Profile;

            public Guid CatalogId
            {
                get { return m_CatalogId; }
                set { m_CatalogId = value; }
            }

            public Guid ProfileId
            {
                get { return m_ProfileId; }
                set { m_ProfileId = value; }
            }

            public string CatalogName
            {
                get { return m_CatalogName; }
                set { m_CatalogName = value; }
            }

            public string ProfileName
            {
                get { return m_ProfileName; }
                set { m_ProfileName = value; }
            }

            public string BaseType
            {
                get { return m_BaseType; }
                set { m_BaseType = value; }
            }

            public Catalog Catalog
            {
                get { return m_Catalog; }
                set { m_Catalog = value; }
            }

            public Catalog Profile
            {
                get { return m_Profile; }
                set { m_Profile = value; }
            }

            /// <summary>
            /// Leaves every field at its default (empty Guids, null strings and catalogs).
            /// </summary>
            public CatProfile()
            {
            }

            /// <summary>
            /// catalogProfile.StartProfile() is dereferenced here, so callers must make sure it is
            /// non-null; InitializeData checks this before constructing a row.
            /// </summary>
            public CatProfile(Catalog catalog, Catalog catalogProfile)
            {
                Catalog = catalog;
                CatalogId = Catalog.Key;
                CatalogName = Catalog.Description;
                Profile = catalogProfile;
                ProfileId = catalogProfile.Key;
                // The grid shows the start profile's Format as the profile name, and
                // SaveRatingResults_Sec writes this text as the valuation method.
                ProfileName = catalogProfile.StartProfile().Format;
                BaseType = catalogProfile.BaseType;
            }
        }
        #endregion

        #region Class CalcInspection
        /// <summary>
        /// Pairs the ObjectRecord handed to the evaluator with the inspection entity it came from;
        /// after evaluator.Rate() the save step reads the rating values from this same record and
        /// writes them into the entity, which is cast to SECINSP.
        /// </summary>
        public class CalcInspection
        {
            private ObjectRecord m_Rating;
            private EntityObject m_Inspection;

            public ObjectRecord Rating
            {
                get { return m_Rating; }
                set { m_Rating = value; }
            }

            public EntityObject Inspection
            {
                get { return m_Inspection; }
                set { m_Inspection = value; }
            }

            public CalcInspection(ObjectRecord rating, EntityObject inspection)
            {
                Rating = rating;
                Inspection = inspection;
            }            
        }
        #endregion

        #region Class CalcObservation
        /// <summary>
        /// Pairs a DefectRecord pushed into an ObjectRecord with its observation entity; the save
        /// step casts Observation to SECOBS, so only SECOBS rows may be stored here.
        /// </summary>
        public class CalcObservation
        {
            private DefectRecord m_Rating;
            private EntityObject m_Observation;

            public DefectRecord Rating
            {
                get { return m_Rating; }
                set { m_Rating = value; }
            }

            public EntityObject Observation
            {
                get { return m_Observation; }
                set { m_Observation = value; }
            }

            public CalcObservation(DefectRecord rating, EntityObject observation)
            {
                Rating = rating;
                Observation = observation;
            }
        }
        #endregion

        #region Members
        /// <summary>
        /// Data source of grdProfile; filled once in InitializeData before the grid is bound.
        /// </summary>
        private List<CatProfile> m_CatProfiles;
        /// <summary>
        /// Rebuilt at the start of each run so that a second click never saves records from an
        /// earlier run.
        /// </summary>
        private List<CalcInspection> m_CalcInspections;
        private List<CalcObservation> m_CalcObservations;
        /// <summary>
        /// Number of joined inspection/section rows for the current run; the progress bar maximum
        /// is twice this value.
        /// </summary>
        private int m_AmountInspections = 0;
        private int m_CurrentProgress = 0;
        #endregion

        #region Constructor
        /// <summary>
        /// Preinitializes a new instance of the <see cref="RatingDialogOld"/> class.
        /// </summary>
        public RatingDialogOld()
            : base()
        {
            // The lists must exist before Initialize runs, because InitializeData appends to
            // m_CatProfiles and InitializeGrids binds it.
            m_CatProfiles = new List<CatProfile>();
            m_CalcInspections = new List<CalcInspection>();
            m_CalcObservations = new List<CalcObservation>();
            Initialize();
        }
        #endregion

        #region Initialization

        private void Initialize()
        {
            InitializeComponent();

            // Database access and grid setup are skipped when the form is hosted by the designer.
            if (!DesignMode)
            {
                this.button1.Text = "Ausführen";
                InitializeData();
                InitializeGrids();
                InitializeEventHandlers();
            }
        }

        /// <summary>
        /// Collects the catalog profiles available for the inspections
        /// </summary>
        private void InitializeData()
        {
            // Non-deleted section inspections that carry a catalog reference are grouped by that
            // reference, so each group key is one distinct catalog in use.
            var secInspTable = WCProject.CurrentProject.UserDatabase.Entity.SECINSP;
            var observation = from insp in
                                  (from insp in secInspTable
                                   where (insp.INS_Deleted == null) &&
                                       (insp.INS_Catalog_REF != null)
                                   select insp)
                              group insp by (Guid)insp.INS_Catalog_REF into insp
                              select insp;
            // For each catalog in use, every loaded catalog with the same country, language and
            // object type becomes a candidate profile. Example: inspections use loaded catalogs A
            // and B, and a third loaded catalog C differs in country; the rows are (A,A), (A,B),
            // (B,A) and (B,B), each added only if its profile has a start profile.
            foreach (var o in observation)
            {
                // Catalog keys that are not in CatalogHelper.LoadedCatalogs produce no rows.
                if (CatalogHelper.LoadedCatalogs.ContainsKey(o.Key))
                {
                    var catKey = CatalogHelper.LoadedCatalogs[o.Key].Catalog;
                    // The candidate list includes the inspection's own catalog, because it matches
                    // its own country, language and object type.
                    List<Catalog> catList = (from cat in CatalogHelper.LoadedCatalogs.Values
                                            where ((cat.Catalog.Country == catKey.Country) &&
                                                  (cat.Catalog.Language == catKey.Language) &&
                                                  (cat.Catalog.ObjectType == catKey.ObjectType))
                                            select cat.Catalog).ToList<Catalog>();

                    foreach (Catalog cat in catList)
                    {
                        // Duplicate check on the (catalog, profile) pair across the whole list;
                        // all three tables append to the same list, so a pair already added from
                        // an earlier table is not added again.
                        var foundCat = from c in m_CatProfiles
                                       where ((c.Catalog.Equals(catKey)) &&
                                              (c.Profile.Equals(cat)))
                                       select c;
                        if (foundCat.FirstOrDefault<CatProfile>() == null)
                        {
                            // Catalogs without a start profile are skipped; the CatProfile
                            // constructor would otherwise dereference null.
                            var catProfile = cat.StartProfile();
                            if (catProfile != null)
                            {
                                var findRow = new CatProfile(catKey, cat);
                                m_CatProfiles.Add(findRow);
                            }
                        }
                    }
                }
            }
            // Same procedure for lateral inspections, appending to the same list with the same
            // duplicate check.
            var lateralTable = WCProject.CurrentProject.UserDatabase.Entity.LSINSP;
            var lateral = from insp in
                                  (from insp in lateralTable
                                   where (insp.INS_Deleted == null) &&
                                       (insp.INS_Catalog_REF != null)
                                   select insp)
                              group insp by (Guid)insp.INS_Catalog_REF into insp
                              select insp;

            foreach (var o in lateral)
            {
                if (CatalogHelper.LoadedCatalogs.ContainsKey(o.Key))
                {
                    var catKey = CatalogHelper.LoadedCatalogs[o.Key].Catalog;
                    List<Catalog> catList = (from cat in CatalogHelper.LoadedCatalogs.Values
                                            where ((cat.Catalog.Country == catKey.Country) &&
                                                  (cat.Catalog.Language == catKey.Language) &&
                                                  (cat.Catalog.ObjectType == catKey.ObjectType))
                                            select cat.Catalog).ToList<Catalog>();

                    foreach (Catalog cat in catList)
                    {
                        var foundCat = from c in m_CatProfiles
                                       where ((c.Catalog.Equals(catKey)) &&
                                              (c.Profile.Equals(cat)))
                                       select c;
                        if (foundCat.FirstOrDefault<CatProfile>() == null)
                        {
                            var catProfile = cat.StartProfile();
                            if (catProfile != null)
                            {
                                var findRow = new CatProfile(catKey, cat);
                                m_CatProfiles.Add(findRow);
                            }
                        }
                    }
                }
            }
            // Same procedure for node inspections.
            var nodeTable = WCProject.CurrentProject.UserDatabase.Entity.NODINSP;
            var node = from insp in
                                  (from insp in nodeTable
                                   where (insp.INS_Deleted == null) &&
                                       (insp.INS_Catalog_REF != null)
                                   select insp)
                              group insp by (Guid)insp.INS_Catalog_REF into insp
                              select insp;

            foreach (var o in node)
            {
                if (CatalogHelper.LoadedCatalogs.ContainsKey(o.Key))
                {
                    var catKey = CatalogHelper.LoadedCatalogs[o.Key].Catalog;
                    List<Catalog> catList = (from cat in CatalogHelper.LoadedCatalogs.Values
                                            where ((cat.Catalog.Country == catKey.Country) &&
                                                  (cat.Catalog.Language == catKey.Language) &&
                                                  (cat.Catalog.ObjectType == catKey.ObjectType))
                                            select cat.Catalog).ToList<Catalog>();

                    foreach (Catalog cat in catList)
                    {
                        var foundCat = from c in m_CatProfiles
                                       where ((c.Catalog.Equals(catKey)) &&
                                              (c.Profile.Equals(cat)))
                                       select c;
                        if (foundCat.FirstOrDefault<CatProfile>() == null)
                        {
                            var catProfile = cat.StartProfile();
                            if (catProfile != null)
                            {
                                var findRow = new CatProfile(catKey, cat);
                                m_CatProfiles.Add(findRow);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Initialize(d) grid structures
        /// </summary>
        private void InitializeGrids()
        {
            // grid with catalog profiles            
            grdProfile.DataSource = m_CatProfiles;
            // Every column is read-only; the grid is used only to select a row.
            foreach (UltraGridColumn col in grdProfile.DisplayLayout.Bands[0].Columns)
            {
                col.CellActivation = Activation.NoEdit;
            }
            // Column keys are the CatProfile property names, so renaming a property breaks these
            // lookups; ids and the catalog objects are hidden.
            grdProfile.DisplayLayout.Bands[0].Columns["CatalogId"].Hidden = true;
            grdProfile.DisplayLayout.Bands[0].Columns["ProfileId"].Hidden = true;
            grdProfile.DisplayLayout.Bands[0].Columns["Catalog"].Hidden = true;
            grdProfile.DisplayLayout.Bands[0].Columns["Profile"].Hidden = true;
            grdProfile.DisplayLayout.Bands[0].Columns["BaseType"].Hidden = false;
            grdProfile.DisplayLayout.Bands[0].Columns["CatalogName"].Header.Caption = "Katalog";
            grdProfile.DisplayLayout.Bands[0].Columns["ProfileName"].Header.Caption = "Profil";
            grdProfile.DisplayLayout.Bands[0].Columns["BaseType"].Header.Caption = "Obj.Typ";
            // Column widths are fitted to the rows currently visible.
            grdProfile.DisplayLayout.PerformAutoResizeColumns(false, PerformAutoSizeType.VisibleRows);
        }

        private void InitializeEventHandlers()
        {
            // The handler is attached only outside design mode, because Initialize calls this
            // method only there.
            this.button1.Click += new System.EventHandler(this.button1_Click);
        }

        /// <summary>
        /// Rates the section inspections with the selected profile
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Without an active row there is nothing to rate and nothing is changed.
            if (grdProfile.ActiveRow == null)
                return;

            string gradesDC = "";
            string gradeChar = "";
            string gradeNum = "";
            // The form is disabled for the whole synchronous run; DoEvents lets the now-visible
            // progress bar paint before the long loop starts.
            this.Enabled = false;
            progressBar1.Visible = true;
            Application.DoEvents();
            m_AmountInspections = 0;

            m_CalcInspections = new List<CalcInspection>();
            m_CalcObservations = new List<CalcObservation>();

            // ListObject is the CatProfile instance bound to the selected row.
            CatProfile cp = (CatProfile)grdProfile.ActiveRow.ListObject;
            Evaluator evaluator = new Evaluator();
            // The evaluator raises ObjectCalculated during Rate, which advances the second half of
            // the progress bar.
            evaluator.ObjectCalculated += new Evaluator_ObjectCalculated(Eval_ObjectProgress);
            // The inspections' catalog is bound together with the start profile of the chosen
            // profile catalog.
            evaluator.Bind(cp.Catalog, cp.Profile.StartProfile(), 0);

            // create data-set of sections and inspections
            var inspTable = WCProject.CurrentProject.UserDatabase.Entity.SECINSP;
            var sectTable = WCProject.CurrentProject.UserDatabase.Entity.SECTION;
            // Inner join: an inspection whose section row is missing is not rated. Only
            // non-deleted inspections whose catalog key equals the selected row's CatalogId are
            // included.
            var data = from insp in inspTable
                       join sect in sectTable
                       on insp.INS_Section_FK equals sect.OBJ_PK
                       where (insp.INS_Deleted == null) &&
                            (insp.INS_Catalog_REF != null) &&
                            ((Guid)insp.INS_Catalog_REF).Equals(cp.CatalogId)
                       select new { itemCore = sect, itemInsp = insp };

            // prepare evaluation and status bar
            m_AmountInspections = data.Count();
            // Each inspection advances the bar once while it is loaded and once more when the
            // evaluator reports it. Example: 50 inspections give a maximum of 100, and loading
            // alone brings the bar to 50.
            this.progressBar1.Maximum = (m_AmountInspections * 2);
            this.progressBar1.Value = this.progressBar1.Minimum;

            // iterate inspections
            foreach (var insp in data)
            {
                // prepare object
                ObjectRecord or = new ObjectRecord(
                    insp.itemInsp.INS_PK,
                    insp.itemCore.OBJ_PipeLength,
                    insp.itemCore.OBJ_Size1,
                    insp.itemCore.OBJ_Length,
                    insp.itemCore.OBJ_SortOrder,
                    insp.itemCore.OBJ_Drainage,
                    insp.itemCore.OBJ_WasteWaterType,
                    insp.itemCore.OBJ_ProtectionArea,
                    insp.itemCore.OBJ_SoilType,
                    insp.itemCore.OBJ_GroundWater,
                    false,
                    false,
                    insp.itemInsp.INS_StatHydraulicCoeff,
                    insp.itemInsp.INS_StatWaterCoeff,
                    ConstructionType.Unknown_09,
                    0,
                    0);

                // The section key becomes the object's name.
                or.ObjectName = insp.itemCore.OBJ_Key;

                // show progress
                progressBar1.Value += 1;
                progressBar1.Refresh();

                // read observation from database
                var obsTable = WCProject.CurrentProject.UserDatabase.Entity.SECOBS;
                // Observations are pushed in ascending sort order, so the evaluator receives
                // defects in the order they were recorded along the section.
                var observations = from obs in obsTable
                                   where (obs.OBS_Deleted == null) &&
                                       (obs.OBS_Inspection_FK == insp.itemInsp.INS_PK)
                                   orderby obs.OBS_SortOrder
                                   select obs;

                foreach (var observation in observations)
                {
                    // prepare observation
                    gradesDC = string.Format("{0}", observation.OBS_CD_Code1).Trim();
                    gradeChar = string.Empty;
                    gradeNum = string.Empty;

                    // The first character is the grade letter and the trimmed rest is the grade
                    // number. Example: "B 3" gives "B" and "3"; a one-character code "B" gives "B"
                    // and an empty number; an empty code leaves both empty.
                    if (gradesDC.Length > 0)
                    {
                        gradeNum = gradesDC.Substring(1).Trim();
                        gradeChar = gradesDC.Substring(0, 1);
                    }

                    DefectRecord dr = new DefectRecord(
                        observation.OBS_PK,
                        observation.OBS_Distance,
                        observation.OBS_OpCode,
                        observation.OBS_ClockPos1,
                        observation.OBS_ClockPos2,
                        gradeChar,
                        gradeNum,
                        observation.OBS_Q1_Value,
                        observation.OBS_Q2_Value,
                        observation.OBS_Q3_Value,
                        observation.OBS_O1_Value,
                        observation.OBS_O2_Value,
                        observation.OBS_O3_Value,
                        observation.OBS_AtJoint,
                        string.Empty,
                        observation.OBS_Memo,
                        observation.OBS_SortOrder);

                    // The same DefectRecord instance goes into the object record and into
                    // m_CalcObservations, so the values computed for it can be saved later.
                    or.Push(dr);
                    m_CalcObservations.Add(new CalcObservation(dr, observation));
                }

                // The object is pushed only after all of its defects have been added to it.
                evaluator.Push(or);
                m_CalcInspections.Add(new CalcInspection(or, insp.itemInsp));
            }

            // Rating runs over every pushed object; the results are read afterwards from the
            // records kept in the two lists.
            evaluator.Rate();

            SaveRatingResults_Sec(cp);

            this.Enabled = true;
        }

        /// <summary>
        /// Extend progress bar
        /// </summary>
        void Eval_ObjectProgress(object sender, ObjectRecord record)
        {
            // ProgressBar throws when Value is set above Maximum, so extra notifications beyond
            // the planned count are ignored.
            if ((progressBar1.Value + 1) <= progressBar1.Maximum)
            {
                this.progressBar1.Value += 1;
                this.progressBar1.Refresh();
            }
        }

        /// <summary>
        /// Save the rating in the database
        /// </summary>
        void SaveRatingResults_Sec(CatProfile catProfile)
        {
            // The catalog's style flags decide which fields are written. For observations they are
            // checked in this order: DWA M149, Isybau old, ATV M143, and everything else.
            CatalogStyleFlags styleFileFlags = new CatalogStyleFlags(catProfile.Catalog.Style);
            // One timestamp is used for every observation, inspection and statistics row of this
            // run.
            DateTime dt = DateTime.Now;

            // save of observations
            foreach (CalcObservation calcObserv in m_CalcObservations)
            {
                SECOBS observ = (SECOBS)calcObserv.Observation;

                if (styleFileFlags._16_DWAM149Type)
                {
                    // DWA M149: a zero grade is still stored when the matching score is 400, and a
                    // zero score is still stored when the grade is 4; any other zero becomes null.
                    // Example: GradeH 0 with ScoreH 400 stores GradeH 0 and ScoreH 400.
                    if (calcObserv.Rating.GradeH != 0 || calcObserv.Rating.ScoreH == (decimal)400)
                        observ.OBS_GradeH = calcObserv.Rating.GradeH;
                    else
                        observ.OBS_GradeH = null;
                    if (calcObserv.Rating.ScoreH != 0 || calcObserv.Rating.GradeH == (decimal)4)
                        observ.OBS_ScoreH = calcObserv.Rating.ScoreH;
                    else
                        observ.OBS_ScoreH = null;
                    if (calcObserv.Rating.GradeS != 0 || calcObserv.Rating.ScoreS == (decimal)400)
                        observ.OBS_GradeS = calcObserv.Rating.GradeS;
                    else
                        observ.OBS_GradeS = null;
                    if (calcObserv.Rating.ScoreS != 0 || calcObserv.Rating.GradeS == (decimal)4)
                        observ.OBS_ScoreS = calcObserv.Rating.ScoreS;
                    else
                        observ.OBS_ScoreS = null;
                    if (calcObserv.Rating.GradeO != 0 || calcObserv.Rating.ScoreO == (decimal)400)
                        observ.OBS_GradeO = calcObserv.Rating.GradeO;
                    else
                        observ.OBS_GradeO = null;
                    if (calcObserv.Rating.ScoreO != 0 || calcObserv.Rating.GradeO == (decimal)4)
                        observ.OBS_ScoreO = calcObserv.Rating.ScoreO;
                    else
                        observ.OBS_ScoreO = null;
                }
                else if (styleFileFlags._10_IsybauOldType)
                {
                    // Isybau old: only the hydraulic pair is written, stored or cleared together
                    // depending on the grade, so a zero grade also clears a non-zero score; the S
                    // and O fields are left unchanged.
                    if (calcObserv.Rating.GradeH != 0)
                    {
                        observ.OBS_GradeH = calcObserv.Rating.GradeH;
                        observ.OBS_ScoreH = calcObserv.Rating.ScoreH;
                    }
                    else
                    {
                        observ.OBS_GradeH = null;
                        observ.OBS_ScoreH = null;
                    }
                }
                else if (styleFileFlags._11_ATVM143Type)
                {
                    // ATV M143 is handled the same way as Isybau old: only the hydraulic grade and
                    // score are written, or both cleared.
                    if (calcObserv.Rating.GradeH != 0)
                    {
                        observ.OBS_GradeH = calcObserv.Rating.GradeH;
                        observ.OBS_ScoreH = calcObserv.Rating.ScoreH;
                    }
                    else
                    {
                        observ.OBS_GradeH = null;
                        observ.OBS_ScoreH = null;
                    }
                }
                else
                {
                    // All other styles, including Isybau XML, store each grade and score
                    // independently and map zero to null.
                    if (calcObserv.Rating.GradeH != 0)
                        observ.OBS_GradeH = calcObserv.Rating.GradeH;
                    else
                        observ.OBS_GradeH = null;
                    if (calcObserv.Rating.ScoreH != 0)
                        observ.OBS_ScoreH = calcObserv.Rating.ScoreH;
                    else
                        observ.OBS_ScoreH = null;
                    if (calcObserv.Rating.GradeS != 0)
                        observ.OBS_GradeS = calcObserv.Rating.GradeS;
                    else
                        observ.OBS_GradeS = null;
                    if (calcObserv.Rating.ScoreS != 0)
                        observ.OBS_ScoreS = calcObserv.Rating.ScoreS;
                    else
                        observ.OBS_ScoreS = null;
                    if (calcObserv.Rating.GradeO != 0)
                        observ.OBS_GradeO = calcObserv.Rating.GradeO;
                    else
                        observ.OBS_GradeO = null;
                    if (calcObserv.Rating.ScoreO != 0)
                        observ.OBS_ScoreO = calcObserv.Rating.ScoreO;
                    else
                        observ.OBS_ScoreO = null;
                }


                observ.OBS_RateDate = dt;
            }

            // save of sections
            foreach (CalcInspection calcInsp in m_CalcInspections)
            {
                // Maximum of the peak or grade values taken in the branch below; it stays 0 when
                // no style branch matches, and is written to INS_HighestGrade.
                decimal highestGrade = 0.0m;
                SECINSP insp = (SECINSP)calcInsp.Inspection;
                insp.INS_RateValue = calcInsp.Rating.Score;
                // The manual rate field receives the computed grade converted to text.
                insp.INS_RateManual = Convert.ToString(calcInsp.Rating.Grade);
                insp.INS_RateDate = dt;
                // The typed wrapper is needed to create statistics rows for the inspection.
                SecInspection secInsp = WCProject.CurrentProject.UserDatabase.Cast(insp);
                // English and DWA M149 styles produce structural and operational statistics rows;
                // only DWA M149 adds the hydraulic row.
                if (styleFileFlags._03_EnglishType || styleFileFlags._16_DWAM149Type)
                {
                    if (styleFileFlags._16_DWAM149Type)
                    {
                        // hydraulic
                        // --------------------
                        SecStatistics StatH = secInsp.NewStatistics("rateHDWA149", true);
                        StatH.Data.STA_ValuationDate = dt;
                        StatH.Data.STA_ValuationMethod = catProfile.ProfileName;
                        StatH.Data.STA_DefectCount = Convert.ToInt32(calcInsp.Rating.HydraulicCount);
                        StatH.Data.STA_HighestGrade = calcInsp.Rating.HydraulicPeak;
                        StatH.Data.STA_TotalScore = calcInsp.Rating.ScoreH;
                        StatH.Data.STA_MeanScore = calcInsp.Rating.HydraulicMean;
                        // The valuation text holds SysMaxScore converted to a string.
                        StatH.Data.STA_ValuationText = (calcInsp.Rating.SysMaxScore).ToString();
                        if (calcInsp.Rating.HydraulicPeak > highestGrade)
                        {
                            highestGrade = calcInsp.Rating.HydraulicPeak;
                        }
                        WCProject.CurrentProject.UserDatabase.Insert(StatH);
                    }

                    // structural
                    // --------------------
                    SecStatistics StatS = secInsp.NewStatistics("rateSDWA149", true);
                    StatS.Data.STA_ValuationDate = dt;
                    StatS.Data.STA_ValuationMethod = catProfile.ProfileName;
                    StatS.Data.STA_DefectCount = Convert.ToInt32(calcInsp.Rating.StructuralCount);
                    if (styleFileFlags._16_DWAM149Type)
                    {
                        StatS.Data.STA_HighestGrade = calcInsp.Rating.StructuralPeak;
                        StatS.Data.STA_MeanScore = calcInsp.Rating.StructuralMean;
                        StatS.Data.STA_TotalScore = calcInsp.Rating.ScoreS;
                        StatS.Data.STA_ValuationText = (calcInsp.Rating.SysMaxScore).ToString();
                    }
                    else
                    {
                        // English style stores the quick text, total, overall score and overall
                        // index instead of the DWA peak and score values.
                        StatS.Data.STA_ValuationText = calcInsp.Rating.StructuralQuick;
                        StatS.Data.STA_TotalScore = calcInsp.Rating.StructuralTotal;
                        StatS.Data.STA_PeakScore = calcInsp.Rating.StructuralOveral;
                        StatS.Data.STA_MeanScore = calcInsp.Rating.StructuralMean;
                        StatS.Data.STA_HighestGrade = calcInsp.Rating.StructuralOveralIndex;
                    }

                    // The highest grade uses StructuralPeak in both styles, even though English
                    // style writes StructuralOveralIndex as the row's highest grade.
                    if (calcInsp.Rating.StructuralPeak > highestGrade)
                    {
                        highestGrade = calcInsp.Rating.StructuralPeak;
                    }
                    WCProject.CurrentProject.UserDatabase.Insert(StatS);

                    // operational
                    // --------------------
                    SecStatistics StatO = secInsp.NewStatistics("rateODWA149", true);
                    StatO.Data.STA_ValuationDate = dt;
                    StatO.Data.STA_ValuationMethod = catProfile.ProfileName;
                    StatO.Data.STA_DefectCount = Convert.ToInt32(calcInsp.Rating.OperatingCount);
                    if (styleFileFlags._16_DWAM149Type)
                    {
                        StatO.Data.STA_HighestGrade = calcInsp.Rating.OperatingPeak;
                        StatO.Data.STA_MeanScore = calcInsp.Rating.OperatingMean;
                        StatO.Data.STA_TotalScore = calcInsp.Rating.ScoreO;
                        StatO.Data.STA_ValuationText = (calcInsp.Rating.SysMaxScore).ToString();
                    }
                    else
                    {
                        StatO.Data.STA_ValuationText = calcInsp.Rating.OperatingQuick;
                        StatO.Data.STA_TotalScore = calcInsp.Rating.OperatingTotal;
                        StatO.Data.STA_PeakScore = calcInsp.Rating.OperatingOveral;
                        StatO.Data.STA_MeanScore = calcInsp.Rating.OperatingMean;
                        StatO.Data.STA_HighestGrade = calcInsp.Rating.OperatingOveralIndex;
                    }

                    if (calcInsp.Rating.OperatingPeak > highestGrade)
                    {
                        highestGrade = calcInsp.Rating.OperatingPeak;
                    }
                    WCProject.CurrentProject.UserDatabase.Insert(StatO);
                }
                else if (styleFileFlags._11_ATVM143Type)
                {
                    // --------------------
                    SecStatistics Stat = secInsp.NewStatistics("rate", true);
                    Stat.Data.STA_ValuationDate = dt;
                    Stat.Data.STA_ValuationMethod = catProfile.ProfileName;
                    Stat.Data.STA_DefectCount = Convert.ToInt32(calcInsp.Rating.HydraulicCount);
                    Stat.Data.STA_HighestGrade = calcInsp.Rating.Grade;
                    Stat.Data.STA_TotalScore = calcInsp.Rating.OperatingTotal;
                    Stat.Data.STA_MeanScore = calcInsp.Rating.Score;
                    Stat.Data.STA_ValuationText = (calcInsp.Rating.OperatingPeak).ToString();
                    if (calcInsp.Rating.Grade > highestGrade)
                    {
                        highestGrade = calcInsp.Rating.Grade;
                    }
                    WCProject.CurrentProject.UserDatabase.Insert(Stat);
                }
                else if (styleFileFlags._13_IsybauXMLType)
                {
                    // --------------------
                    SecStatistics Stat = secInsp.NewStatistics("rate", true);
                    Stat.Data.STA_ValuationDate = dt;
                    Stat.Data.STA_ValuationMethod = catProfile.ProfileName;
                    Stat.Data.STA_InterimScoreAuto = calcInsp.Rating.SysMaxScore;
                    Stat.Data.STA_PeakScore = calcInsp.Rating.SysDefPeak;
                    Stat.Data.STA_SurveyLength = calcInsp.Rating.SectionLength;
                    Stat.Data.STA_ScoreFactor = calcInsp.Rating.SysDefLength;
                    Stat.Data.STA_AdditionScore = calcInsp.Rating.SysAddOnPoints;
                    Stat.Data.STA_FinalScoreAuto = calcInsp.Rating.Score;
                    Stat.Data.STA_FinalGradeAuto = calcInsp.Rating.Grade;
                    if (calcInsp.Rating.Grade > highestGrade)
                    {
                        highestGrade = calcInsp.Rating.Grade;
                    }
                    WCProject.CurrentProject.UserDatabase.Insert(Stat);
                }
                else if (styleFileFlags._10_IsybauOldType)
                {
                    // --------------------
                    SecStatistics Stat = secInsp.NewStatistics("rate", true);
                    Stat.Data.STA_ValuationDate = dt;
                    Stat.Data.STA_ValuationMethod = catProfile.ProfileName;
                    Stat.Data.STA_DefectCount = Convert.ToInt32(calcInsp.Rating.SysDefCount);
                    Stat.Data.STA_PeakScore = calcInsp.Rating.Score;
                    Stat.Data.STA_HighestGrade = calcInsp.Rating.Grade;
                    if (calcInsp.Rating.Grade > highestGrade)
                    {
                        highestGrade = calcInsp.Rating.Grade;
                    }
                    WCProject.CurrentProject.UserDatabase.Insert(Stat);
                }

                insp.INS_HighestGrade = highestGrade;
            }

            // All entity changes and inserted statistics rows are committed in a single call after
            // both loops.
            WCProject.CurrentProject.UserDatabase.Commit(true);

            // refresh grids
            try
            {
                // Refresh failures are swallowed so that the already committed run still ends by
                // closing the dialog.
                FormBase.RefreshDataGridsOnCurrentForm();
            }
            catch
            {
            }

            // close dialog 
            this.Close();
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer-created components are released only on explicit disposal.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Controls created in InitializeComponent; button1 gets its caption and click handler in
        /// Initialize.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Infragistics.Win.UltraWinGrid.UltraGrid grdProfile;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ProgressBar progressBar1;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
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
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            this.grdProfile = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.button1 = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.midPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdProfile)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Size = new System.Drawing.Size(805, 80);
            // 
            // midPanel
            // 
            this.midPanel.Controls.Add(this.progressBar1);
            this.midPanel.Controls.Add(this.button1);
            this.midPanel.Controls.Add(this.grdProfile);
            this.midPanel.Size = new System.Drawing.Size(805, 377);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Location = new System.Drawing.Point(0, 457);
            this.bottomPanel.Size = new System.Drawing.Size(805, 80);
            // 
            // grdProfile
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.grdProfile.DisplayLayout.Appearance = appearance1;
            appearance2.BackColor = System.Drawing.SystemColors.Control;
            appearance2.BackColor2 = System.Drawing.SystemColors.Control;
            appearance2.ForeColor = System.Drawing.Color.Black;
            ultraGridBand1.Override.ActiveRowAppearance = appearance2;
            this.grdProfile.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.grdProfile.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.grdProfile.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance3.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance3.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance3.BorderColor = System.Drawing.SystemColors.Window;
            this.grdProfile.DisplayLayout.GroupByBox.Appearance = appearance3;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.grdProfile.DisplayLayout.GroupByBox.BandLabelAppearance = appearance4;
            this.grdProfile.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.grdProfile.DisplayLayout.GroupByBox.Hidden = true;
            appearance5.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance5.BackColor2 = System.Drawing.SystemColors.Control;
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance5.ForeColor = System.Drawing.SystemColors.GrayText;
            this.grdProfile.DisplayLayout.GroupByBox.PromptAppearance = appearance5;
            this.grdProfile.DisplayLayout.MaxColScrollRegions = 1;
            this.grdProfile.DisplayLayout.MaxRowScrollRegions = 1;
            appearance6.BackColor = System.Drawing.SystemColors.Window;
            appearance6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grdProfile.DisplayLayout.Override.ActiveCellAppearance = appearance6;
            appearance7.BackColor = System.Drawing.SystemColors.Highlight;
            appearance7.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.grdProfile.DisplayLayout.Override.ActiveRowAppearance = appearance7;
            this.grdProfile.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.grdProfile.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.grdProfile.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance8.BackColor = System.Drawing.SystemColors.Window;
            this.grdProfile.DisplayLayout.Override.CardAreaAppearance = appearance8;
            appearance9.BorderColor = System.Drawing.Color.Silver;
            appearance9.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.grdProfile.DisplayLayout.Override.CellAppearance = appearance9;
            this.grdProfile.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.grdProfile.DisplayLayout.Override.CellPadding = 0;
            appearance10.BackColor = System.Drawing.SystemColors.Control;
            appearance10.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance10.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance10.BorderColor = System.Drawing.SystemColors.Window;
            this.grdProfile.DisplayLayout.Override.GroupByRowAppearance = appearance10;
            appearance11.TextHAlignAsString = "Left";
            this.grdProfile.DisplayLayout.Override.HeaderAppearance = appearance11;
            this.grdProfile.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.grdProfile.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance12.BackColor = System.Drawing.SystemColors.Window;
            appearance12.BorderColor = System.Drawing.Color.Silver;
            this.grdProfile.DisplayLayout.Override.RowAppearance = appearance12;
            this.grdProfile.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.grdProfile.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdProfile.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            appearance13.BackColor = System.Drawing.SystemColors.ControlLight;
            this.grdProfile.DisplayLayout.Override.TemplateAddRowAppearance = appearance13;
            this.grdProfile.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.grdProfile.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.grdProfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grdProfile.Location = new System.Drawing.Point(20, 12);
            this.grdProfile.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.grdProfile.Name = "grdProfile";
            this.grdProfile.Size = new System.Drawing.Size(756, 280);
            this.grdProfile.TabIndex = 22;
            this.grdProfile.Text = "ultraGrid1";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(300, 296);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(200, 32);
            this.button1.TabIndex = 23;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(20, 332);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(756, 36);
            this.progressBar1.TabIndex = 24;
            this.progressBar1.Visible = false;
            // 
            // RatingDialogOld
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BottomPanelVisible = true;
            this.ButtonCancelVisible = true;
            this.ButtonHelpVisible = true;
            this.ButtonOKVisible = true;
            this.ClientSize = new System.Drawing.Size(805, 537);
            this.MidPanelVisible = true;
            this.Name = "RatingDialogOld";
            this.Text = "RatingDialogOld";
            this.TopPanelVisible = true;
            this.midPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdProfile)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
