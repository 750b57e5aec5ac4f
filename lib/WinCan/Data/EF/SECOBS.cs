// Entity model (EF4, generated style): table SECOBS.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "SECOBS")]
    [Serializable, DataContract(IsReference = true)]
    public partial class SECOBS : RecordBase_PK
    {
        /// <summary>
        /// Routes the base class's PrimaryKey through OBS_PK, so both names read and write the one
        /// key field.
        /// </summary>
        public override Guid PrimaryKey { get { return OBS_PK; } set { OBS_PK = value; } }

        private Guid _OBS_PK;
        /// <summary>
        /// The sole entity key of the observation, and non-nullable. SECOBSMM rows point back at
        /// this value through OMM_Observation_FK.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid OBS_PK { get { return _OBS_PK; } set { SetValue(ref _OBS_PK, value, "OBS_PK"); } }
        private Guid _OBS_Inspection_FK;
        /// <summary>
        /// Non-nullable link to the owning inspection. It is a separate scalar from the SECINSP
        /// navigation property, and nothing here keeps the two in step.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public Guid OBS_Inspection_FK { get { return _OBS_Inspection_FK; } set { SetValue(ref _OBS_Inspection_FK, value, "OBS_Inspection_FK"); } }
        private decimal? _OBS_BendClkH;
        /// <summary>
        /// Like every decimal? column here, a null means nothing was stored, and the value is kept
        /// without binary rounding. This class does no range checking on any of these numbers.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? OBS_BendClkH { get { return _OBS_BendClkH; } set { SetValue(ref _OBS_BendClkH, value, "OBS_BendClkH"); } }
        private string _OBS_CD_Code1;
        /// <summary>
        /// The two code strings are stored as plain text with no lookup or validation in this
        /// class. The Guid in OBS_Code_REF below is a separate column and is not derived from them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBS_CD_Code1 { get { return _OBS_CD_Code1; } set { SetValue(ref _OBS_CD_Code1, value, "OBS_CD_Code1"); } }
        private string _OBS_CD_Code2;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBS_CD_Code2 { get { return _OBS_CD_Code2; } set { SetValue(ref _OBS_CD_Code2, value, "OBS_CD_Code2"); } }
        private int? _OBS_ClockPos1;
        /// <summary>
        /// Nullable ints with no bounds enforced here. Any range limits must be kept by whatever
        /// code writes them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? OBS_ClockPos1 { get { return _OBS_ClockPos1; } set { SetValue(ref _OBS_ClockPos1, value, "OBS_ClockPos1"); } }
        private int? _OBS_ClockPos2;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? OBS_ClockPos2 { get { return _OBS_ClockPos2; } set { SetValue(ref _OBS_ClockPos2, value, "OBS_ClockPos2"); } }
        private int? _OBS_CodeTypeFlags;
        /// <summary>
        /// Stored as a nullable int. This class gives its bits no meaning and tests none of them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? OBS_CodeTypeFlags { get { return _OBS_CodeTypeFlags; } set { SetValue(ref _OBS_CodeTypeFlags, value, "OBS_CodeTypeFlags"); } }
        private Guid? _OBS_Code_REF;
        /// <summary>
        /// A plain nullable Guid with no navigation property, so nothing in this class loads or
        /// checks the record it names. The same holds for OBS_LateralSection_REF,
        /// OBS_StartPoint_REF, OBS_Class_REF and V_OBJ_WAKey1.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? OBS_Code_REF { get { return _OBS_Code_REF; } set { SetValue(ref _OBS_Code_REF, value, "OBS_Code_REF"); } }
        private bool? _OBS_Deleted;
        /// <summary>
        /// OBS_Deleted and the later Deleted property are two independent bool? columns. Setting
        /// one leaves the other unchanged.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public bool? OBS_Deleted { get { return _OBS_Deleted; } set { SetValue(ref _OBS_Deleted, value, "OBS_Deleted"); } }
        private decimal? _OBS_Distance;
        /// <summary>
        /// OBS_Distance and OBS_DistanceToGo are stored side by side. Neither is computed from the
        /// other here, so each must be written on its own.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? OBS_Distance { get { return _OBS_Distance; } set { SetValue(ref _OBS_Distance, value, "OBS_Distance"); } }
        private decimal? _OBS_DistanceToGo;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? OBS_DistanceToGo { get { return _OBS_DistanceToGo; } set { SetValue(ref _OBS_DistanceToGo, value, "OBS_DistanceToGo"); } }
        private decimal? _OBS_GradeH;
        /// <summary>
        /// The grade and score triples (H, O, S) are stored values only. Nothing in this class
        /// derives a score from a grade or the reverse.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? OBS_GradeH { get { return _OBS_GradeH; } set { SetValue(ref _OBS_GradeH, value, "OBS_GradeH"); } }
        private decimal? _OBS_GradeO;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? OBS_GradeO { get { return _OBS_GradeO; } set { SetValue(ref _OBS_GradeO, value, "OBS_GradeO"); } }
        private decimal? _OBS_GradeS;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? OBS_GradeS { get { return _OBS_GradeS; } set { SetValue(ref _OBS_GradeS, value, "OBS_GradeS"); } }
        private decimal? _OBS_JointAngle;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? OBS_JointAngle { get { return _OBS_JointAngle; } set { SetValue(ref _OBS_JointAngle, value, "OBS_JointAngle"); } }
        private Guid? _OBS_LateralSection_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? OBS_LateralSection_REF { get { return _OBS_LateralSection_REF; } set { SetValue(ref _OBS_LateralSection_REF, value, "OBS_LateralSection_REF"); } }
        private string _OBS_Memo;
        /// <summary>
        /// Free text with no length or content check in this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBS_Memo { get { return _OBS_Memo; } set { SetValue(ref _OBS_Memo, value, "OBS_Memo"); } }
        private int? _OBS_No;
        /// <summary>
        /// OBS_No and OBS_SortOrder are separate nullable ints. This class assigns and renumbers
        /// neither of them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? OBS_No { get { return _OBS_No; } set { SetValue(ref _OBS_No, value, "OBS_No"); } }
        private string _OBS_Observation;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBS_Observation { get { return _OBS_Observation; } set { SetValue(ref _OBS_Observation, value, "OBS_Observation"); } }
        private string _OBS_OpCode;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBS_OpCode { get { return _OBS_OpCode; } set { SetValue(ref _OBS_OpCode, value, "OBS_OpCode"); } }
        private string _OBS_Q1_Value;
        /// <summary>
        /// The Q, U and O value columns are all strings, so numeric-looking entries stay as text.
        /// Any parsing or formatting belongs to the caller.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBS_Q1_Value { get { return _OBS_Q1_Value; } set { SetValue(ref _OBS_Q1_Value, value, "OBS_Q1_Value"); } }
        private string _OBS_Q2_Value;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBS_Q2_Value { get { return _OBS_Q2_Value; } set { SetValue(ref _OBS_Q2_Value, value, "OBS_Q2_Value"); } }
        private string _OBS_Q3_Value;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBS_Q3_Value { get { return _OBS_Q3_Value; } set { SetValue(ref _OBS_Q3_Value, value, "OBS_Q3_Value"); } }
        private DateTime? _OBS_RateDate;
        /// <summary>
        /// Nullable DateTime with no time-zone handling in this class. The value is stored as it is
        /// assigned.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? OBS_RateDate { get { return _OBS_RateDate; } set { SetValue(ref _OBS_RateDate, value, "OBS_RateDate"); } }
        private int? _OBS_ReverseInsp;
        /// <summary>
        /// An int? rather than a bool?, so it can hold more than two states. This class gives its
        /// values no meaning.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? OBS_ReverseInsp { get { return _OBS_ReverseInsp; } set { SetValue(ref _OBS_ReverseInsp, value, "OBS_ReverseInsp"); } }
        private decimal? _OBS_ScoreH;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? OBS_ScoreH { get { return _OBS_ScoreH; } set { SetValue(ref _OBS_ScoreH, value, "OBS_ScoreH"); } }
        private decimal? _OBS_ScoreO;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? OBS_ScoreO { get { return _OBS_ScoreO; } set { SetValue(ref _OBS_ScoreO, value, "OBS_ScoreO"); } }
        private decimal? _OBS_ScoreS;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? OBS_ScoreS { get { return _OBS_ScoreS; } set { SetValue(ref _OBS_ScoreS, value, "OBS_ScoreS"); } }
        private int? _OBS_SortOrder;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? OBS_SortOrder { get { return _OBS_SortOrder; } set { SetValue(ref _OBS_SortOrder, value, "OBS_SortOrder"); } }
        private Guid? _OBS_StartPoint_REF;
        /// <summary>
        /// A reference held only as a nullable Guid, with no related entity exposed for it in this
        /// class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? OBS_StartPoint_REF { get { return _OBS_StartPoint_REF; } set { SetValue(ref _OBS_StartPoint_REF, value, "OBS_StartPoint_REF"); } }
        private string _OBS_TimeCtr;
        /// <summary>
        /// Kept as a string rather than a numeric or time type. No parsing happens here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBS_TimeCtr { get { return _OBS_TimeCtr; } set { SetValue(ref _OBS_TimeCtr, value, "OBS_TimeCtr"); } }
        private string _OBS_U1_Value;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBS_U1_Value { get { return _OBS_U1_Value; } set { SetValue(ref _OBS_U1_Value, value, "OBS_U1_Value"); } }
        private string _OBS_U2_Value;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBS_U2_Value { get { return _OBS_U2_Value; } set { SetValue(ref _OBS_U2_Value, value, "OBS_U2_Value"); } }
        private bool _V_OBS_Clip;
        /// <summary>
        /// V_OBS_Clip, V_OBS_OpenContDefect and V_OBS_Scan are the only non-nullable bools in the
        /// class. A row always carries true or false for them, and a new instance starts at false.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public bool V_OBS_Clip { get { return _V_OBS_Clip; } set { SetValue(ref _V_OBS_Clip, value, "V_OBS_Clip"); } }
        private decimal? _V_OBS_ContDefectLength;
        /// <summary>
        /// A nullable decimal that sits beside the non-nullable V_OBS_OpenContDefect flag. Nothing
        /// here keeps the two consistent.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? V_OBS_ContDefectLength { get { return _V_OBS_ContDefectLength; } set { SetValue(ref _V_OBS_ContDefectLength, value, "V_OBS_ContDefectLength"); } }
        private bool? _V_OBS_LaserScan;
        /// <summary>
        /// V_OBS_LaserScan and the two picture flags are bool?, so they have three states. Callers
        /// comparing with true must handle null separately.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public bool? V_OBS_LaserScan { get { return _V_OBS_LaserScan; } set { SetValue(ref _V_OBS_LaserScan, value, "V_OBS_LaserScan"); } }
        private bool _V_OBS_OpenContDefect;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public bool V_OBS_OpenContDefect { get { return _V_OBS_OpenContDefect; } set { SetValue(ref _V_OBS_OpenContDefect, value, "V_OBS_OpenContDefect"); } }
        private bool? _V_OBS_Picture1;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public bool? V_OBS_Picture1 { get { return _V_OBS_Picture1; } set { SetValue(ref _V_OBS_Picture1, value, "V_OBS_Picture1"); } }
        private bool? _V_OBS_Picture2;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public bool? V_OBS_Picture2 { get { return _V_OBS_Picture2; } set { SetValue(ref _V_OBS_Picture2, value, "V_OBS_Picture2"); } }
        private bool _V_OBS_Scan;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public bool V_OBS_Scan { get { return _V_OBS_Scan; } set { SetValue(ref _V_OBS_Scan, value, "V_OBS_Scan"); } }
        private string _OBS_U3_Value;
        /// <summary>
        /// These string columns are declared out of sequence: U3 after the V_ flags, and O3 through
        /// O1 in reverse. EF matches scalar properties to model properties by name, so declaration
        /// order has no effect on mapping.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBS_U3_Value { get { return _OBS_U3_Value; } set { SetValue(ref _OBS_U3_Value, value, "OBS_U3_Value"); } }
        private string _OBS_O3_Value;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBS_O3_Value { get { return _OBS_O3_Value; } set { SetValue(ref _OBS_O3_Value, value, "OBS_O3_Value"); } }
        private string _OBS_O2_Value;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBS_O2_Value { get { return _OBS_O2_Value; } set { SetValue(ref _OBS_O2_Value, value, "OBS_O2_Value"); } }
        private string _OBS_O1_Value;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBS_O1_Value { get { return _OBS_O1_Value; } set { SetValue(ref _OBS_O1_Value, value, "OBS_O1_Value"); } }
        private string _OBS_Char2;
        /// <summary>
        /// OBS_Char2 is declared before OBS_Char1. Both are independent nullable strings.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBS_Char2 { get { return _OBS_Char2; } set { SetValue(ref _OBS_Char2, value, "OBS_Char2"); } }
        private string _OBS_Char1;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBS_Char1 { get { return _OBS_Char1; } set { SetValue(ref _OBS_Char1, value, "OBS_Char1"); } }
        private bool? _OBS_AtJoint;
        /// <summary>
        /// A nullable bool, so null, true and false are all possible stored states.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public bool? OBS_AtJoint { get { return _OBS_AtJoint; } set { SetValue(ref _OBS_AtJoint, value, "OBS_AtJoint"); } }
        private bool? _Deleted;
        /// <summary>
        /// A second deletion flag with no OBS_ prefix. It is independent of OBS_Deleted above.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public bool? Deleted { get { return _Deleted; } set { SetValue(ref _Deleted, value, "Deleted"); } }
        private Guid? _OBS_Class_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? OBS_Class_REF { get { return _OBS_Class_REF; } set { SetValue(ref _OBS_Class_REF, value, "OBS_Class_REF"); } }
        private Guid? _V_OBJ_WAKey1;
        /// <summary>
        /// The same property name appears on SECSTAT. The two are separate columns in separate
        /// tables, and nothing here ties them together.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? V_OBJ_WAKey1 { get { return _V_OBJ_WAKey1; } set { SetValue(ref _V_OBJ_WAKey1, value, "V_OBJ_WAKey1"); } }
        private decimal? _OBS_DIS;
        /// <summary>
        /// OBS_DIS and OBS_Distance are distinct decimal columns. This class does not derive either
        /// from the other.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? OBS_DIS { get { return _OBS_DIS; } set { SetValue(ref _OBS_DIS, value, "OBS_DIS"); } }
        private decimal? _OBS_Meter_1;
        /// <summary>
        /// Stored as given. Nothing in this class converts units or fills it in.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? OBS_Meter_1 { get { return _OBS_Meter_1; } set { SetValue(ref _OBS_Meter_1, value, "OBS_Meter_1"); } }
        private string _AZKI;
        /// <summary>
        /// A nullable string with no conversion or check in this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string AZKI { get { return _AZKI; } set { SetValue(ref _AZKI, value, "AZKI"); } }

        /// <summary>
        /// Reads and writes go through SECINSPReference under FK_SECOBS_SECINSP. The getter and
        /// setter therefore always act on one EntityReference.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_SECOBS_SECINSP", "SECINSP")]
        public global::TORLATIX.WinCan.Data.EF.SECINSP SECINSP
        {
            get { return SECINSPReference.Value; }
            set { SECINSPReference.Value = value; }
        }

        public EntityReference<global::TORLATIX.WinCan.Data.EF.SECINSP> SECINSPReference
        {
            get { return Relationships.GetRelatedReference<global::TORLATIX.WinCan.Data.EF.SECINSP>("WCModel.FK_SECOBS_SECINSP", "SECINSP"); }
            // A null value is ignored, so this setter can never clear the reference. A non-null
            // one is attached through InitializeRelatedReference.
            set { if (value != null) Relationships.InitializeRelatedReference<global::TORLATIX.WinCan.Data.EF.SECINSP>("WCModel.FK_SECOBS_SECINSP", "SECINSP", value); }
        }

        /// <summary>
        /// The association name matches SECOBSMM.SECOBSReference, which makes these the two ends of
        /// one relationship. The collection is owned by the relationship manager, so add and remove
        /// items through it. The null-guarded setter never replaces it with null.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_SECOBSMM_SECOBS", "SECOBSMM")]
        public EntityCollection<global::TORLATIX.WinCan.Data.EF.SECOBSMM> SECOBSMM
        {
            get { return Relationships.GetRelatedCollection<global::TORLATIX.WinCan.Data.EF.SECOBSMM>("WCModel.FK_SECOBSMM_SECOBS", "SECOBSMM"); }
            set { if (value != null) Relationships.InitializeRelatedCollection<global::TORLATIX.WinCan.Data.EF.SECOBSMM>("WCModel.FK_SECOBSMM_SECOBS", "SECOBSMM", value); }
        }
    }
}
