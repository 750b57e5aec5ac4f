using System;
using System.Data.Entity;
using System.Xml.XPath;
using System.Windows.Forms;
using System.Data.Common;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace TORLATIX.App.WinCan.VX.LOGIC
{
    /// <summary>
    /// This class contains routines for automatically 
    /// bringing sections into a valid state.
    /// </summary>
    public partial class AutoScoring
    {

        #region Fields

        /// <summary>
        /// Contains
        /// 1. condition defects
        /// 2. builds/quality
        /// 3. inliner 
        /// 4. profiles (key:profil_code_adv ; value: profile_type)
        /// 5. dimensions
        /// 6. materials
        /// </summary>
        private Dictionary<string, List<TORLATIX.Core.AdvancedItem>> m_scoringMatrix;

        /// <summary>
        /// Element ==> Defect type;
        ///  BuEFF, BuCRACK, BuERR, BuDEF, BuCON, BuPEN, BuJNT, BuSIM
        /// </summary>
        private Dictionary<string, string> m_profileMatrix;

        /// <summary>
        /// Types of defects
        /// </summary>
        private Dictionary<string, string> m_defectMatrix;

        /// <summary>
        /// Templates for allowed structural conditions
        /// </summary>
        public Dictionary<string, string> m_templateMatrix;

        /// <summary>
        /// Conditions for template compliance
        /// </summary>
        public Dictionary<string, string> m_conditions;

        /// <summary>
        /// Scoring rule for project database
        /// </summary>
        private string m_scoringStandard;

        /// <summary>
        /// Current (pipe/manhole/canal) object
        /// </summary>
        private string m_objectType;

        /// <summary>
        /// List of valid rule codes
        /// </summary>
        private List<TORLATIX.Core.AdvancedItem> m_validStandards;

        /// <summary>
        /// Current scoring catalog
        /// </summary>
        private TORLATIX.WinCan.Standards.Catalog m_scoringCatalog;

        /// <summary>
        /// Applied scoring profile
        /// </summary>
        private TORLATIX.WinCan.Standards.CatalogProfile m_scoringProfile;

        /// <summary>
        /// Style flags for current catalog
        /// </summary>
        private TORLATIX.WinCan.Business.CatalogStyleFlags m_styleFlags;

        /// <summary>
        /// Underlaying template to match object against
        /// </summary>
        private Nullable<Guid> m_underlayingTemplate;

        /// <summary>
        /// Calculate defect density?
        /// </summary>
        private bool m_calcDefectDensity;

        /// <summary>
        /// Calculate defect length flag?
        /// </summary>
        private bool m_calcDefectLength;

        /// <summary>
        /// Scoring instance
        /// </summary>
        private TORLATIX.WinCan.Standards.Evaluator m_evaluator;

        /// <summary>
        /// Construction type
        /// </summary>
        private TORLATIX.WinCan.Standards.ConstructionType m_construction;

        /// <summary>
        /// Currant caption
        /// </summary>
        private string m_caption;

        /// <summary>
        /// Currant drainage
        /// </summary>
        private string m_drainage;

        /// <summary>
        /// Currant waste water
        /// </summary>
        private string m_wasteWater;

        /// <summary>
        /// Currant protection
        /// </summary>
        private string m_protection;

        /// <summary>
        /// Currant soil type
        /// </summary>
        private string m_soilType;

        /// <summary>
        /// Currant ground water
        /// </summary>
        private string m_groundWater;

        /// <summary>
        /// Currant hydraulic coeff
        /// </summary>
        private string m_hydraulicCoeff;

        /// <summary>
        /// Currant water coeff
        /// </summary>
        private string m_waterCoeff;

        /// <summary>
        /// Currant built coeff 
        /// </summary>
        private string m_builtCoeff;

        /// <summary>
        /// Currant overlap coeff 
        /// </summary>
        private string m_overlapCoeff;

        /// <summary>
        /// State analysis score for sections
        /// </summary>
        private int m_statePoints;

        /// <summary>
        /// Count of sections with SECSTAT
        /// </summary>
        private int m_maxCount;

        #endregion // Fields


        #region Properties

        /// <summary>
        /// Scoring matrix
        /// </summary>
        public Dictionary<string, List<TORLATIX.Core.AdvancedItem>> ScoringMatrix
        {
            // The getter hands out the same dictionary instance the scoring routines read, not a
            // copy. Anything a caller adds, removes or replaces in it, including in the inner
            // AdvancedItem lists, changes what this instance scores against. The field has no
            // initializer here, so the property returns null if no code has assigned it. Callers
            // reading it should check for null and should not hold on to it expecting a snapshot.
            get { return m_scoringMatrix; }
        }

        /// <summary>
        /// Profile matrix
        /// </summary>
        public Dictionary<string, string> ProfileMatrix
        {
            // This returns the live profile lookup, keyed by element and giving the defect type.
            // Callers share one instance with the scorer, so edits made through it go straight
            // into later scoring. Like the other matrices, the property returns null if the field
            // was never assigned.
            get { return m_profileMatrix; }
        }

        /// <summary>
        /// Defect matrix
        /// </summary>
        public Dictionary<string, string> DefectMatrix
        {
            // This returns the internal defect lookup itself. Callers should treat it as
            // read-only: changing entries alters later scoring for every consumer of this
            // instance. It can be null if nothing assigned the field. Dictionary lookups with a
            // missing key throw KeyNotFoundException, so use TryGetValue when a key may be absent.
            get { return m_defectMatrix; }
        }
        #endregion // Properties

        #region Events

        #endregion // Events
    }
}
