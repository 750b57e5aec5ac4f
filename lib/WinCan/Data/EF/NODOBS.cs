// Entity model (EF4, generated style): table NODOBS.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "NODOBS")]
    [Serializable, DataContract(IsReference = true)]
    public partial class NODOBS : RecordBase_PK
    {
        /// <summary>
        /// Forwards the base class's PrimaryKey to OBS_PK in both directions, so a write through
        /// either name ends in the same SetValue call.
        /// </summary>
        public override Guid PrimaryKey { get { return OBS_PK; } set { OBS_PK = value; } }

        private Guid _OBS_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid OBS_PK { get { return _OBS_PK; } set { SetValue(ref _OBS_PK, value, "OBS_PK"); } }
        /// <summary>
        /// Non-nullable Guid; a new observation holds Guid.Empty here until set. The NODINSP
        /// navigation below reaches the parent through FK_NODOBS_NODINSP, not through this value.
        /// </summary>
        private Guid _OBS_Inspection_FK;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public Guid OBS_Inspection_FK { get { return _OBS_Inspection_FK; } set { SetValue(ref _OBS_Inspection_FK, value, "OBS_Inspection_FK"); } }
        /// <summary>
        /// OBS_CD_Code1 and OBS_CD_Code2 are independent nullable strings; nothing here requires
        /// one when the other is set.
        /// </summary>
        private string _OBS_CD_Code1;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBS_CD_Code1 { get { return _OBS_CD_Code1; } set { SetValue(ref _OBS_CD_Code1, value, "OBS_CD_Code1"); } }
        private string _OBS_CD_Code2;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBS_CD_Code2 { get { return _OBS_CD_Code2; } set { SetValue(ref _OBS_CD_Code2, value, "OBS_CD_Code2"); } }
        /// <summary>
        /// Both clock positions are int?; null means unset, and no range is enforced, so any int is
        /// accepted.
        /// </summary>
        private int? _OBS_ClockPos1;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? OBS_ClockPos1 { get { return _OBS_ClockPos1; } set { SetValue(ref _OBS_ClockPos1, value, "OBS_ClockPos1"); } }
        private int? _OBS_ClockPos2;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? OBS_ClockPos2 { get { return _OBS_ClockPos2; } set { SetValue(ref _OBS_ClockPos2, value, "OBS_ClockPos2"); } }
        /// <summary>
        /// Read and written as one int?; this class defines no flag values and does no bit
        /// handling, and null differs from 0.
        /// </summary>
        private int? _OBS_CodeTypeFlags;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? OBS_CodeTypeFlags { get { return _OBS_CodeTypeFlags; } set { SetValue(ref _OBS_CodeTypeFlags, value, "OBS_CodeTypeFlags"); } }
        /// <summary>
        /// Nullable Guid with no navigation property here; it is carried as a value only, like
        /// OBS_Class_REF at the end of the class.
        /// </summary>
        private Guid? _OBS_Code_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? OBS_Code_REF { get { return _OBS_Code_REF; } set { SetValue(ref _OBS_Code_REF, value, "OBS_Code_REF"); } }
        /// <summary>
        /// Unlike the Deleted columns of the other types here, which are DateTime?, this one is
        /// bool?, so code that assigns or compares a DateTime to it will not compile; it has three
        /// states: null, false and true.
        /// </summary>
        private bool? _OBS_Deleted;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public bool? OBS_Deleted { get { return _OBS_Deleted; } set { SetValue(ref _OBS_Deleted, value, "OBS_Deleted"); } }
        /// <summary>
        /// decimal?; null stays distinct from a depth of 0.
        /// </summary>
        private decimal? _OBS_Depth;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? OBS_Depth { get { return _OBS_Depth; } set { SetValue(ref _OBS_Depth, value, "OBS_Depth"); } }
        /// <summary>
        /// OBS_Observation and OBS_OpCode are nullable strings with no content checked in this
        /// class.
        /// </summary>
        private string _OBS_Observation;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBS_Observation { get { return _OBS_Observation; } set { SetValue(ref _OBS_Observation, value, "OBS_Observation"); } }
        private string _OBS_OpCode;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBS_OpCode { get { return _OBS_OpCode; } set { SetValue(ref _OBS_OpCode, value, "OBS_OpCode"); } }
        /// <summary>
        /// int?, so observations may lack an order; a sort must decide where nulls go, and
        /// duplicate values are not prevented here.
        /// </summary>
        private int? _OBS_SortOrder;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? OBS_SortOrder { get { return _OBS_SortOrder; } set { SetValue(ref _OBS_SortOrder, value, "OBS_SortOrder"); } }
        /// <summary>
        /// Kept as a string, not a number or TimeSpan, so it is stored and compared as text.
        /// </summary>
        private string _OBS_TimeCtr;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBS_TimeCtr { get { return _OBS_TimeCtr; } set { SetValue(ref _OBS_TimeCtr, value, "OBS_TimeCtr"); } }
        /// <summary>
        /// V_OBS_Clip, V_OBS_OpenContDefect and V_OBS_Scan are plain bools declared non-nullable
        /// that start false, while V_OBS_LaserScan, V_OBS_Picture1 and V_OBS_Picture2 are bool? and
        /// start null; readers must treat the two groups differently.
        /// </summary>
        private bool _V_OBS_Clip;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public bool V_OBS_Clip { get { return _V_OBS_Clip; } set { SetValue(ref _V_OBS_Clip, value, "V_OBS_Clip"); } }
        /// <summary>
        /// decimal?; null means no length is stored, which is distinct from 0.
        /// </summary>
        private decimal? _V_OBS_ContDefectLength;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? V_OBS_ContDefectLength { get { return _V_OBS_ContDefectLength; } set { SetValue(ref _V_OBS_ContDefectLength, value, "V_OBS_ContDefectLength"); } }
        private bool? _V_OBS_LaserScan;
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
        /// <summary>
        /// The H, S and O score and grade columns are all decimal? and unset on a new instance;
        /// nothing in this class computes one from another.
        /// </summary>
        private decimal? _OBS_ScoreH;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? OBS_ScoreH { get { return _OBS_ScoreH; } set { SetValue(ref _OBS_ScoreH, value, "OBS_ScoreH"); } }
        private decimal? _OBS_GradeH;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? OBS_GradeH { get { return _OBS_GradeH; } set { SetValue(ref _OBS_GradeH, value, "OBS_GradeH"); } }
        /// <summary>
        /// The U, Q and O value columns are declared from 3 down to 1, but no DataMember sets an
        /// Order, so the data-contract serializer writes members alphabetically and declaration
        /// order changes nothing on the wire.
        /// </summary>
        private string _OBS_U3_Value;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBS_U3_Value { get { return _OBS_U3_Value; } set { SetValue(ref _OBS_U3_Value, value, "OBS_U3_Value"); } }
        private string _OBS_U2_Value;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBS_U2_Value { get { return _OBS_U2_Value; } set { SetValue(ref _OBS_U2_Value, value, "OBS_U2_Value"); } }
        private string _OBS_U1_Value;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBS_U1_Value { get { return _OBS_U1_Value; } set { SetValue(ref _OBS_U1_Value, value, "OBS_U1_Value"); } }
        /// <summary>
        /// OBS_ScoreS and OBS_ScoreO sit apart from OBS_ScoreH above and from their grades further
        /// down; all are independent decimal? columns.
        /// </summary>
        private decimal? _OBS_ScoreS;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? OBS_ScoreS { get { return _OBS_ScoreS; } set { SetValue(ref _OBS_ScoreS, value, "OBS_ScoreS"); } }
        private decimal? _OBS_ScoreO;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? OBS_ScoreO { get { return _OBS_ScoreO; } set { SetValue(ref _OBS_ScoreO, value, "OBS_ScoreO"); } }
        /// <summary>
        /// Q1 to Q3 are nullable strings with no format checked here.
        /// </summary>
        private string _OBS_Q3_Value;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBS_Q3_Value { get { return _OBS_Q3_Value; } set { SetValue(ref _OBS_Q3_Value, value, "OBS_Q3_Value"); } }
        private string _OBS_Q2_Value;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBS_Q2_Value { get { return _OBS_Q2_Value; } set { SetValue(ref _OBS_Q2_Value, value, "OBS_Q2_Value"); } }
        private string _OBS_Q1_Value;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBS_Q1_Value { get { return _OBS_Q1_Value; } set { SetValue(ref _OBS_Q1_Value, value, "OBS_Q1_Value"); } }
        /// <summary>
        /// A nullable string used as it stands; no values are checked here.
        /// </summary>
        private string _OBS_PartType;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBS_PartType { get { return _OBS_PartType; } set { SetValue(ref _OBS_PartType, value, "OBS_PartType"); } }
        private string _OBS_O3_Value;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBS_O3_Value { get { return _OBS_O3_Value; } set { SetValue(ref _OBS_O3_Value, value, "OBS_O3_Value"); } }
        private string _OBS_O2_Value;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBS_O2_Value { get { return _OBS_O2_Value; } set { SetValue(ref _OBS_O2_Value, value, "OBS_O2_Value"); } }
        private string _OBS_O1_Value;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBS_O1_Value { get { return _OBS_O1_Value; } set { SetValue(ref _OBS_O1_Value, value, "OBS_O1_Value"); } }
        /// <summary>
        /// The only string column in this class that the model declares non-nullable; a new
        /// instance still starts with null in _OBS_Memo, so set it on new rows.
        /// </summary>
        private string _OBS_Memo;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public string OBS_Memo { get { return _OBS_Memo; } set { SetValue(ref _OBS_Memo, value, "OBS_Memo"); } }
        /// <summary>
        /// decimal?; null stays distinct from an angle of 0.
        /// </summary>
        private decimal? _OBS_JointAngle;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? OBS_JointAngle { get { return _OBS_JointAngle; } set { SetValue(ref _OBS_JointAngle, value, "OBS_JointAngle"); } }
        private decimal? _OBS_GradeS;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? OBS_GradeS { get { return _OBS_GradeS; } set { SetValue(ref _OBS_GradeS, value, "OBS_GradeS"); } }
        private decimal? _OBS_GradeO;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? OBS_GradeO { get { return _OBS_GradeO; } set { SetValue(ref _OBS_GradeO, value, "OBS_GradeO"); } }
        /// <summary>
        /// OBS_Char2 and OBS_Char1 are nullable strings, not char, so they may hold any length.
        /// </summary>
        private string _OBS_Char2;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBS_Char2 { get { return _OBS_Char2; } set { SetValue(ref _OBS_Char2, value, "OBS_Char2"); } }
        private string _OBS_Char1;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBS_Char1 { get { return _OBS_Char1; } set { SetValue(ref _OBS_Char1, value, "OBS_Char1"); } }
        /// <summary>
        /// decimal?, used as it stands; null is the state of a new instance.
        /// </summary>
        private decimal? _OBS_BendClkH;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? OBS_BendClkH { get { return _OBS_BendClkH; } set { SetValue(ref _OBS_BendClkH, value, "OBS_BendClkH"); } }
        /// <summary>
        /// OBS_AtStep and OBS_AtJoint are bool?, so each has an unset state besides true and false;
        /// OBS_AtJoint == true is false when the value is null.
        /// </summary>
        private bool? _OBS_AtStep;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public bool? OBS_AtStep { get { return _OBS_AtStep; } set { SetValue(ref _OBS_AtStep, value, "OBS_AtStep"); } }
        private bool? _OBS_AtJoint;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public bool? OBS_AtJoint { get { return _OBS_AtJoint; } set { SetValue(ref _OBS_AtJoint, value, "OBS_AtJoint"); } }
        /// <summary>
        /// Nullable Guid with no navigation property; carried as a value only.
        /// </summary>
        private Guid? _OBS_Class_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? OBS_Class_REF { get { return _OBS_Class_REF; } set { SetValue(ref _OBS_Class_REF, value, "OBS_Class_REF"); } }

        /// <summary>
        /// No backing field: the parent inspection is read and written through NODINSPReference;
        /// Value is null when there is no related NODINSP to return, and assigning null clears the
        /// link.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_NODOBS_NODINSP", "NODINSP")]
        public global::TORLATIX.WinCan.Data.EF.NODINSP NODINSP
        {
            get { return NODINSPReference.Value; }
            set { NODINSPReference.Value = value; }
        }

        public EntityReference<global::TORLATIX.WinCan.Data.EF.NODINSP> NODINSPReference
        {
            // The relationship name "WCModel.FK_NODOBS_NODINSP" and role "NODINSP" must match
            // those NODINSP.NODOBS uses from the parent side, since both ends describe one
            // relationship.
            get { return Relationships.GetRelatedReference<global::TORLATIX.WinCan.Data.EF.NODINSP>("WCModel.FK_NODOBS_NODINSP", "NODINSP"); }
            // Assigning null to NODINSPReference is ignored; only a non-null reference reaches
            // InitializeRelatedReference.
            set { if (value != null) Relationships.InitializeRelatedReference<global::TORLATIX.WinCan.Data.EF.NODINSP>("WCModel.FK_NODOBS_NODINSP", "NODINSP", value); }
        }

        /// <summary>
        /// Child rows through FK_NODOBSMM_NODOBS; the getter returns the relationship manager's
        /// collection, whose contents depend on what has been loaded or attached, and which is
        /// changed by Add and Remove rather than replaced.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_NODOBSMM_NODOBS", "NODOBSMM")]
        public EntityCollection<global::TORLATIX.WinCan.Data.EF.NODOBSMM> NODOBSMM
        {
            get { return Relationships.GetRelatedCollection<global::TORLATIX.WinCan.Data.EF.NODOBSMM>("WCModel.FK_NODOBSMM_NODOBS", "NODOBSMM"); }
            // A null collection is ignored; a non-null one is passed to
            // InitializeRelatedCollection.
            set { if (value != null) Relationships.InitializeRelatedCollection<global::TORLATIX.WinCan.Data.EF.NODOBSMM>("WCModel.FK_NODOBSMM_NODOBS", "NODOBSMM", value); }
        }
    }
}
