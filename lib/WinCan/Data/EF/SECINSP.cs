// Entity model (EF4, generated style): table SECINSP.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "SECINSP")]
    [Serializable, DataContract(IsReference = true)]
    public partial class SECINSP : RecordBase_PK
    {
        /// <summary>
        /// PrimaryKey maps to INS_PK, and the OBJ_PK and SINP_Key aliases further down map to the
        /// same field, so writing any of those four names changes the key.
        /// </summary>
        public override Guid PrimaryKey { get { return INS_PK; } set { INS_PK = value; } }

        private Guid _INS_PK;
        /// <summary>
        /// The only property marked as entity key; the aliases carry neither EdmScalarProperty nor
        /// DataMember, so the model and the serializer see the key under this name alone.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid INS_PK { get { return _INS_PK; } set { SetValue(ref _INS_PK, value, "INS_PK"); } }
        private string _INS_Key;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string INS_Key { get { return _INS_Key; } set { SetValue(ref _INS_Key, value, "INS_Key"); } }
        private Guid _INS_Section_FK;
        /// <summary>
        /// INS_Section_FK is non-nullable in both the CLR type and the model, so each inspection
        /// names one section; the SECTION navigation below uses FK_SECINSP_SECTION, and nothing in
        /// this class copies values between the two.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public Guid INS_Section_FK { get { return _INS_Section_FK; } set { SetValue(ref _INS_Section_FK, value, "INS_Section_FK"); } }
        private Guid? _INS_Job_FK;
        /// <summary>
        /// INS_Job_FK is nullable, unlike the section key, so an inspection may exist without a
        /// job; it has no navigation property.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? INS_Job_FK { get { return _INS_Job_FK; } set { SetValue(ref _INS_Job_FK, value, "INS_Job_FK"); } }
        private Guid? _INS_Camera_REF;
        /// <summary>
        /// The _REF columns for camera, catalog, template and operator are nullable Guids without
        /// navigation properties, so EF keeps them as raw values.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? INS_Camera_REF { get { return _INS_Camera_REF; } set { SetValue(ref _INS_Camera_REF, value, "INS_Camera_REF"); } }
        private Guid? _INS_Catalog_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? INS_Catalog_REF { get { return _INS_Catalog_REF; } set { SetValue(ref _INS_Catalog_REF, value, "INS_Catalog_REF"); } }
        private DateTime? _INS_Deleted;
        /// <summary>
        /// INS_Deleted is a nullable timestamp; setting it touches no related observations,
        /// statistics or measurements from this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? INS_Deleted { get { return _INS_Deleted; } set { SetValue(ref _INS_Deleted, value, "INS_Deleted"); } }
        private decimal? _INS_HighestGrade;
        /// <summary>
        /// Grades, lengths and rate values are nullable decimals, so zero and an absent value stay
        /// distinct; code that sums or compares them must handle null first.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? INS_HighestGrade { get { return _INS_HighestGrade; } set { SetValue(ref _INS_HighestGrade, value, "INS_HighestGrade"); } }
        private decimal? _INS_InspectedLength;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? INS_InspectedLength { get { return _INS_InspectedLength; } set { SetValue(ref _INS_InspectedLength, value, "INS_InspectedLength"); } }
        private int? _INS_InspectionDir;
        /// <summary>
        /// INS_InspectionDir is a nullable int; no set of allowed values is enforced in this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? INS_InspectionDir { get { return _INS_InspectionDir; } set { SetValue(ref _INS_InspectionDir, value, "INS_InspectionDir"); } }
        private DateTime? _INS_RateDate;
        /// <summary>
        /// INS_RateDate, INS_RateManual, INS_RateValue and INS_RateText further down are separate
        /// columns of different types, and none is computed from another here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? INS_RateDate { get { return _INS_RateDate; } set { SetValue(ref _INS_RateDate, value, "INS_RateDate"); } }
        private string _INS_RateManual;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string INS_RateManual { get { return _INS_RateManual; } set { SetValue(ref _INS_RateManual, value, "INS_RateManual"); } }
        private decimal? _INS_RateValue;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? INS_RateValue { get { return _INS_RateValue; } set { SetValue(ref _INS_RateValue, value, "INS_RateValue"); } }
        private int? _INS_SortOrder;
        /// <summary>
        /// INS_SortOrder is nullable and is not assigned anywhere in this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? INS_SortOrder { get { return _INS_SortOrder; } set { SetValue(ref _INS_SortOrder, value, "INS_SortOrder"); } }
        private DateTime? _INS_StartDate;
        /// <summary>
        /// INS_StartDate and INS_StartTime are both DateTime? stored in two columns; nothing here
        /// combines them or keeps them consistent.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? INS_StartDate { get { return _INS_StartDate; } set { SetValue(ref _INS_StartDate, value, "INS_StartDate"); } }
        private DateTime? _INS_StartTime;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? INS_StartTime { get { return _INS_StartTime; } set { SetValue(ref _INS_StartTime, value, "INS_StartTime"); } }
        private Guid? _INS_Template_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? INS_Template_REF { get { return _INS_Template_REF; } set { SetValue(ref _INS_Template_REF, value, "INS_Template_REF"); } }
        private bool _V_INS_Abandoned;
        /// <summary>
        /// V_INS_Abandoned is a plain bool with IsNullable = false, so a new inspection starts as
        /// false, while the Combined and Completed flags beside it are nullable and start as null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public bool V_INS_Abandoned { get { return _V_INS_Abandoned; } set { SetValue(ref _V_INS_Abandoned, value, "V_INS_Abandoned"); } }
        private bool? _V_INS_Combined;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public bool? V_INS_Combined { get { return _V_INS_Combined; } set { SetValue(ref _V_INS_Combined, value, "V_INS_Combined"); } }
        private bool? _V_INS_Completed;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public bool? V_INS_Completed { get { return _V_INS_Completed; } set { SetValue(ref _V_INS_Completed, value, "V_INS_Completed"); } }
        private Guid? _V_OBJ_WAKey1;
        /// <summary>
        /// V_OBJ_WAKey1 is a nullable Guid with no navigation property, and nothing in this class
        /// fills it from other columns.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? V_OBJ_WAKey1 { get { return _V_OBJ_WAKey1; } set { SetValue(ref _V_OBJ_WAKey1, value, "V_OBJ_WAKey1"); } }
        private string _INS_RateText;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string INS_RateText { get { return _INS_RateText; } set { SetValue(ref _INS_RateText, value, "INS_RateText"); } }
        private Guid? _INS_Operator_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? INS_Operator_REF { get { return _INS_Operator_REF; } set { SetValue(ref _INS_Operator_REF, value, "INS_Operator_REF"); } }
        private int? _INS_Cleaned;
        /// <summary>
        /// INS_Cleaned is an int? rather than a bool, so it can hold more than two values; none are
        /// checked here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? INS_Cleaned { get { return _INS_Cleaned; } set { SetValue(ref _INS_Cleaned, value, "INS_Cleaned"); } }
        private string _INS_Certificate;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string INS_Certificate { get { return _INS_Certificate; } set { SetValue(ref _INS_Certificate, value, "INS_Certificate"); } }
        private decimal? _INS_StatWaterCoeff;
        /// <summary>
        /// Both coefficients are nullable decimals stored as given; nothing in this class derives
        /// them from other inspection values.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? INS_StatWaterCoeff { get { return _INS_StatWaterCoeff; } set { SetValue(ref _INS_StatWaterCoeff, value, "INS_StatWaterCoeff"); } }
        private decimal? _INS_StatHydraulicCoeff;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? INS_StatHydraulicCoeff { get { return _INS_StatHydraulicCoeff; } set { SetValue(ref _INS_StatHydraulicCoeff, value, "INS_StatHydraulicCoeff"); } }

        /// <summary>Other name of INS_PK (not a column of its own).</summary>
        public Guid OBJ_PK { get { return INS_PK; } set { INS_PK = value; } }

        /// <summary>Other name of INS_PK (not a column of its own).</summary>
        public Guid SINP_Key { get { return INS_PK; } set { INS_PK = value; } }

        /// <summary>
        /// Reference to the owning section over FK_SECINSP_SECTION, where SECINSP is the many side
        /// and SECTION the one side.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_SECINSP_SECTION", "SECTION")]
        public global::TORLATIX.WinCan.Data.EF.SECTION SECTION
        {
            // Delegates to SECTIONReference; Value is null while the section is neither loaded nor
            // attached, and this getter and setter work on the relationship without touching
            // INS_Section_FK themselves.
            get { return SECTIONReference.Value; }
            set { SECTIONReference.Value = value; }
        }

        public EntityReference<global::TORLATIX.WinCan.Data.EF.SECTION> SECTIONReference
        {
            get { return Relationships.GetRelatedReference<global::TORLATIX.WinCan.Data.EF.SECTION>("WCModel.FK_SECINSP_SECTION", "SECTION"); }
            // A null assignment is ignored; a non-null EntityReference is bound to this
            // inspection's relationship manager under the SECTION role.
            set { if (value != null) Relationships.InitializeRelatedReference<global::TORLATIX.WinCan.Data.EF.SECTION>("WCModel.FK_SECINSP_SECTION", "SECTION", value); }
        }

        /// <summary>
        /// Observation rows over FK_SECOBS_SECINSP, with this inspection as the one side.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_SECOBS_SECINSP", "SECOBS")]
        public EntityCollection<global::TORLATIX.WinCan.Data.EF.SECOBS> SECOBS
        {
            // The relationship and role strings must match the model exactly, since they are
            // checked only at runtime; a null set is skipped, as for every collection here.
            get { return Relationships.GetRelatedCollection<global::TORLATIX.WinCan.Data.EF.SECOBS>("WCModel.FK_SECOBS_SECINSP", "SECOBS"); }
            set { if (value != null) Relationships.InitializeRelatedCollection<global::TORLATIX.WinCan.Data.EF.SECOBS>("WCModel.FK_SECOBS_SECINSP", "SECOBS", value); }
        }

        /// <summary>
        /// SECSTAT follows the same pattern over FK_SECSTAT_SECINSP, so an inspection is the one
        /// side of three separate collections, each reached through its own association.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_SECSTAT_SECINSP", "SECSTAT")]
        public EntityCollection<global::TORLATIX.WinCan.Data.EF.SECSTAT> SECSTAT
        {
            get { return Relationships.GetRelatedCollection<global::TORLATIX.WinCan.Data.EF.SECSTAT>("WCModel.FK_SECSTAT_SECINSP", "SECSTAT"); }
            set { if (value != null) Relationships.InitializeRelatedCollection<global::TORLATIX.WinCan.Data.EF.SECSTAT>("WCModel.FK_SECSTAT_SECINSP", "SECSTAT", value); }
        }

        /// <summary>
        /// Measurement rows over FK_SECMES_SECINSP; as with the other collections, assigning null
        /// leaves the current collection in place.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_SECMES_SECINSP", "SECMES")]
        public EntityCollection<global::TORLATIX.WinCan.Data.EF.SECMES> SECMES
        {
            get { return Relationships.GetRelatedCollection<global::TORLATIX.WinCan.Data.EF.SECMES>("WCModel.FK_SECMES_SECINSP", "SECMES"); }
            set { if (value != null) Relationships.InitializeRelatedCollection<global::TORLATIX.WinCan.Data.EF.SECMES>("WCModel.FK_SECMES_SECINSP", "SECMES", value); }
        }
    }
}
