// Entity model (EF4, generated style): table SECSTAT.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "SECSTAT")]
    [Serializable, DataContract(IsReference = true)]
    public partial class SECSTAT : RecordBase_PK
    {
        /// <summary>
        /// Routes the base class's PrimaryKey through STA_PK, so both names share one field and one
        /// setter path.
        /// </summary>
        public override Guid PrimaryKey { get { return STA_PK; } set { STA_PK = value; } }

        private Guid _STA_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid STA_PK { get { return _STA_PK; } set { SetValue(ref _STA_PK, value, "STA_PK"); } }
        private Guid _STA_Inspection_FK;
        /// <summary>
        /// Non-nullable link to the inspection. It is stored apart from the SECINSP navigation
        /// property, and this class does not sync the two.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public Guid STA_Inspection_FK { get { return _STA_Inspection_FK; } set { SetValue(ref _STA_Inspection_FK, value, "STA_Inspection_FK"); } }
        private DateTime? _STA_Deleted;
        /// <summary>
        /// A nullable DateTime rather than a flag, so a test for deletion here checks HasValue.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? STA_Deleted { get { return _STA_Deleted; } set { SetValue(ref _STA_Deleted, value, "STA_Deleted"); } }
        private int? _STA_SortOrder;
        /// <summary>
        /// STA_SortOrder and STA_Context are nullable ints. This class neither assigns nor
        /// interprets them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? STA_SortOrder { get { return _STA_SortOrder; } set { SetValue(ref _STA_SortOrder, value, "STA_SortOrder"); } }
        private int? _STA_Context;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? STA_Context { get { return _STA_Context; } set { SetValue(ref _STA_Context, value, "STA_Context"); } }
        private bool? _FAM_Defaultview;
        /// <summary>
        /// A nullable bool with its own prefix. It is a plain column, with no logic attached in
        /// this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public bool? FAM_Defaultview { get { return _FAM_Defaultview; } set { SetValue(ref _FAM_Defaultview, value, "FAM_Defaultview"); } }
        private Guid? _V_OBJ_WAKey1;
        /// <summary>
        /// Shares its name with SECOBS.V_OBJ_WAKey1, but it is a separate column. Nothing here
        /// links the two values.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? V_OBJ_WAKey1 { get { return _V_OBJ_WAKey1; } set { SetValue(ref _V_OBJ_WAKey1, value, "V_OBJ_WAKey1"); } }
        private decimal? _STA_HighestGrade;
        /// <summary>
        /// None of the grade and score columns in this class are computed here. Each is a stored
        /// nullable decimal that some other code must write, and null means not set. No total, mean
        /// or peak is kept in step with the others.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? STA_HighestGrade { get { return _STA_HighestGrade; } set { SetValue(ref _STA_HighestGrade, value, "STA_HighestGrade"); } }
        private decimal? _STA_TotalScore;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? STA_TotalScore { get { return _STA_TotalScore; } set { SetValue(ref _STA_TotalScore, value, "STA_TotalScore"); } }
        private decimal? _STA_MeanScore;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? STA_MeanScore { get { return _STA_MeanScore; } set { SetValue(ref _STA_MeanScore, value, "STA_MeanScore"); } }
        private string _STA_ValuationText;
        /// <summary>
        /// The only string the model marks non-nullable in this class, so a value must be assigned
        /// before saving, even when the other valuation fields are null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public string STA_ValuationText { get { return _STA_ValuationText; } set { SetValue(ref _STA_ValuationText, value, "STA_ValuationText"); } }
        private string _STA_ValuationMethod;
        /// <summary>
        /// Valuation method and date are optional. They are stored independently of
        /// STA_ValuationText.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string STA_ValuationMethod { get { return _STA_ValuationMethod; } set { SetValue(ref _STA_ValuationMethod, value, "STA_ValuationMethod"); } }
        private DateTime? _STA_ValuationDate;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? STA_ValuationDate { get { return _STA_ValuationDate; } set { SetValue(ref _STA_ValuationDate, value, "STA_ValuationDate"); } }
        private int? _STA_DefectCount;
        /// <summary>
        /// A nullable int count. This class does not derive it from any observation rows.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? STA_DefectCount { get { return _STA_DefectCount; } set { SetValue(ref _STA_DefectCount, value, "STA_DefectCount"); } }
        private decimal? _STA_PeakScore;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? STA_PeakScore { get { return _STA_PeakScore; } set { SetValue(ref _STA_PeakScore, value, "STA_PeakScore"); } }
        private decimal? _STA_InterimScoreAuto;
        /// <summary>
        /// The "Auto" interim and final columns are plain stored values, like the rest. This class
        /// fills none of them in.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? STA_InterimScoreAuto { get { return _STA_InterimScoreAuto; } set { SetValue(ref _STA_InterimScoreAuto, value, "STA_InterimScoreAuto"); } }
        private decimal? _STA_SurveyLength;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? STA_SurveyLength { get { return _STA_SurveyLength; } set { SetValue(ref _STA_SurveyLength, value, "STA_SurveyLength"); } }
        private decimal? _STA_ScoreFactor;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? STA_ScoreFactor { get { return _STA_ScoreFactor; } set { SetValue(ref _STA_ScoreFactor, value, "STA_ScoreFactor"); } }
        private decimal? _STA_HighestScore;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? STA_HighestScore { get { return _STA_HighestScore; } set { SetValue(ref _STA_HighestScore, value, "STA_HighestScore"); } }
        private Guid? _STA_Template_REF;
        /// <summary>
        /// The template reference is a Guid?, while the profile and catalog references below are
        /// strings. Comparing them with Guid keys therefore needs a conversion first.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? STA_Template_REF { get { return _STA_Template_REF; } set { SetValue(ref _STA_Template_REF, value, "STA_Template_REF"); } }
        private string _STA_Profile_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string STA_Profile_REF { get { return _STA_Profile_REF; } set { SetValue(ref _STA_Profile_REF, value, "STA_Profile_REF"); } }
        private string _STA_Catalog_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string STA_Catalog_REF { get { return _STA_Catalog_REF; } set { SetValue(ref _STA_Catalog_REF, value, "STA_Catalog_REF"); } }
        private decimal? _STA_AdditionScore;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? STA_AdditionScore { get { return _STA_AdditionScore; } set { SetValue(ref _STA_AdditionScore, value, "STA_AdditionScore"); } }
        private decimal? _STA_FinalScoreAuto;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? STA_FinalScoreAuto { get { return _STA_FinalScoreAuto; } set { SetValue(ref _STA_FinalScoreAuto, value, "STA_FinalScoreAuto"); } }
        private decimal? _STA_FinalGradeAuto;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? STA_FinalGradeAuto { get { return _STA_FinalGradeAuto; } set { SetValue(ref _STA_FinalGradeAuto, value, "STA_FinalGradeAuto"); } }
        private decimal? _STA_DefectGrade;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? STA_DefectGrade { get { return _STA_DefectGrade; } set { SetValue(ref _STA_DefectGrade, value, "STA_DefectGrade"); } }
        private decimal? _STA_QuickScore;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? STA_QuickScore { get { return _STA_QuickScore; } set { SetValue(ref _STA_QuickScore, value, "STA_QuickScore"); } }
        private decimal? _STA_InterimGradeAuto;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? STA_InterimGradeAuto { get { return _STA_InterimGradeAuto; } set { SetValue(ref _STA_InterimGradeAuto, value, "STA_InterimGradeAuto"); } }
        private decimal? _STA_Meter_1;
        /// <summary>
        /// A stored decimal only. Its name parallels SECOBS.OBS_Meter_1, but the two are separate
        /// columns.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? STA_Meter_1 { get { return _STA_Meter_1; } set { SetValue(ref _STA_Meter_1, value, "STA_Meter_1"); } }

        /// <summary>
        /// The get and set go through SECINSPReference under FK_SECSTAT_SECINSP, so both always act
        /// on the same EntityReference.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_SECSTAT_SECINSP", "SECINSP")]
        public global::TORLATIX.WinCan.Data.EF.SECINSP SECINSP
        {
            get { return SECINSPReference.Value; }
            set { SECINSPReference.Value = value; }
        }

        public EntityReference<global::TORLATIX.WinCan.Data.EF.SECINSP> SECINSPReference
        {
            get { return Relationships.GetRelatedReference<global::TORLATIX.WinCan.Data.EF.SECINSP>("WCModel.FK_SECSTAT_SECINSP", "SECINSP"); }
            // Null assignments are ignored, so the reference is never cleared through this setter.
            // A non-null one is attached with InitializeRelatedReference.
            set { if (value != null) Relationships.InitializeRelatedReference<global::TORLATIX.WinCan.Data.EF.SECINSP>("WCModel.FK_SECSTAT_SECINSP", "SECINSP", value); }
        }
    }
}
