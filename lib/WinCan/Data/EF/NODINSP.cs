// Entity model (EF4, generated style): table NODINSP.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "NODINSP")]
    [Serializable, DataContract(IsReference = true)]
    public partial class NODINSP : RecordBase_PK
    {
        /// <summary>
        /// Forwards the base class's PrimaryKey to INS_PK in both directions, so the base class can
        /// work with the key without knowing the column name.
        /// </summary>
        public override Guid PrimaryKey { get { return INS_PK; } set { INS_PK = value; } }

        private Guid _INS_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid INS_PK { get { return _INS_PK; } set { SetValue(ref _INS_PK, value, "INS_PK"); } }
        /// <summary>
        /// Non-nullable, so every inspection carries a Guid here, Guid.Empty until set; INS_Job_FK
        /// below is nullable, so an inspection may have no job value.
        /// </summary>
        private Guid _INS_Node_FK;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public Guid INS_Node_FK { get { return _INS_Node_FK; } set { SetValue(ref _INS_Node_FK, value, "INS_Node_FK"); } }
        private Guid? _INS_Job_FK;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? INS_Job_FK { get { return _INS_Job_FK; } set { SetValue(ref _INS_Job_FK, value, "INS_Job_FK"); } }
        /// <summary>
        /// Both _REF columns are nullable Guids with no navigation properties in this class; they
        /// are carried only as values.
        /// </summary>
        private Guid? _INS_Catalog_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? INS_Catalog_REF { get { return _INS_Catalog_REF; } set { SetValue(ref _INS_Catalog_REF, value, "INS_Catalog_REF"); } }
        private Guid? _INS_Template_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? INS_Template_REF { get { return _INS_Template_REF; } set { SetValue(ref _INS_Template_REF, value, "INS_Template_REF"); } }
        private DateTime? _INS_Deleted;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? INS_Deleted { get { return _INS_Deleted; } set { SetValue(ref _INS_Deleted, value, "INS_Deleted"); } }
        /// <summary>
        /// V_INS_Completed is bool? and may be null, while V_INS_Abandoned below is a plain bool
        /// that is declared non-nullable and starts false; tests on the two must treat null
        /// differently.
        /// </summary>
        private bool? _V_INS_Completed;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public bool? V_INS_Completed { get { return _V_INS_Completed; } set { SetValue(ref _V_INS_Completed, value, "V_INS_Completed"); } }
        private bool _V_INS_Abandoned;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public bool V_INS_Abandoned { get { return _V_INS_Abandoned; } set { SetValue(ref _V_INS_Abandoned, value, "V_INS_Abandoned"); } }
        /// <summary>
        /// INS_RateText and INS_RateDate are stored independently; nothing here keeps them
        /// consistent.
        /// </summary>
        private string _INS_RateText;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string INS_RateText { get { return _INS_RateText; } set { SetValue(ref _INS_RateText, value, "INS_RateText"); } }
        private DateTime? _INS_RateDate;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? INS_RateDate { get { return _INS_RateDate; } set { SetValue(ref _INS_RateDate, value, "INS_RateDate"); } }
        /// <summary>
        /// decimal?, so an inspection with no grade (null) is distinct from a grade of 0; in C# a
        /// lifted comparison such as INS_HighestGrade &gt; 2 is false when the value is null.
        /// </summary>
        private decimal? _INS_HighestGrade;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? INS_HighestGrade { get { return _INS_HighestGrade; } set { SetValue(ref _INS_HighestGrade, value, "INS_HighestGrade"); } }
        /// <summary>
        /// Both coefficients are decimal? and unset on a new instance; nothing in this class
        /// computes them.
        /// </summary>
        private decimal? _INS_StatWaterCoeff;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? INS_StatWaterCoeff { get { return _INS_StatWaterCoeff; } set { SetValue(ref _INS_StatWaterCoeff, value, "INS_StatWaterCoeff"); } }
        private decimal? _INS_StatHydraulicCoeff;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? INS_StatHydraulicCoeff { get { return _INS_StatHydraulicCoeff; } set { SetValue(ref _INS_StatHydraulicCoeff, value, "INS_StatHydraulicCoeff"); } }
        private DateTime? _INS_StartDate;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? INS_StartDate { get { return _INS_StartDate; } set { SetValue(ref _INS_StartDate, value, "INS_StartDate"); } }
        /// <summary>
        /// A nullable string used as it stands; no values are checked here.
        /// </summary>
        private string _INS_KTYP1;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string INS_KTYP1 { get { return _INS_KTYP1; } set { SetValue(ref _INS_KTYP1, value, "INS_KTYP1"); } }
        private string _INS_Type;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string INS_Type { get { return _INS_Type; } set { SetValue(ref _INS_Type, value, "INS_Type"); } }

        /// <summary>
        /// No backing field: the parent NODE is reached through NODEReference and relationship
        /// FK_NODINSP_NODE, the same relationship NODE.NODINSP uses from the parent side; Value is
        /// null when there is no related NODE to return.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_NODINSP_NODE", "NODE")]
        public global::TORLATIX.WinCan.Data.EF.NODE NODE
        {
            get { return NODEReference.Value; }
            set { NODEReference.Value = value; }
        }

        public EntityReference<global::TORLATIX.WinCan.Data.EF.NODE> NODEReference
        {
            get { return Relationships.GetRelatedReference<global::TORLATIX.WinCan.Data.EF.NODE>("WCModel.FK_NODINSP_NODE", "NODE"); }
            // Null is ignored; only a non-null reference is initialized.
            set { if (value != null) Relationships.InitializeRelatedReference<global::TORLATIX.WinCan.Data.EF.NODE>("WCModel.FK_NODINSP_NODE", "NODE", value); }
        }

        /// <summary>
        /// Observations of this inspection; the getter returns the relationship manager's
        /// collection for FK_NODOBS_NODINSP, which NODOBS.NODINSP names from the child side, so
        /// adding here and setting the child's reference describe the same link.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_NODOBS_NODINSP", "NODOBS")]
        public EntityCollection<global::TORLATIX.WinCan.Data.EF.NODOBS> NODOBS
        {
            get { return Relationships.GetRelatedCollection<global::TORLATIX.WinCan.Data.EF.NODOBS>("WCModel.FK_NODOBS_NODINSP", "NODOBS"); }
            set { if (value != null) Relationships.InitializeRelatedCollection<global::TORLATIX.WinCan.Data.EF.NODOBS>("WCModel.FK_NODOBS_NODINSP", "NODOBS", value); }
        }

        /// <summary>
        /// Same collection pattern for relationship FK_NODSTAT_NODINSP with role NODSTAT; its
        /// contents depend on what has been loaded or attached.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_NODSTAT_NODINSP", "NODSTAT")]
        public EntityCollection<global::TORLATIX.WinCan.Data.EF.NODSTAT> NODSTAT
        {
            get { return Relationships.GetRelatedCollection<global::TORLATIX.WinCan.Data.EF.NODSTAT>("WCModel.FK_NODSTAT_NODINSP", "NODSTAT"); }
            set { if (value != null) Relationships.InitializeRelatedCollection<global::TORLATIX.WinCan.Data.EF.NODSTAT>("WCModel.FK_NODSTAT_NODINSP", "NODSTAT", value); }
        }

        /// <summary>
        /// Navigation through FK_NODINSP_JOB; it is resolved by the relationship manager,
        /// separately from the INS_Job_FK value, and Value is null when there is no related JOB to
        /// return.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_NODINSP_JOB", "JOB")]
        public global::TORLATIX.WinCan.Data.EF.JOB JOB
        {
            get { return JOBReference.Value; }
            set { JOBReference.Value = value; }
        }

        public EntityReference<global::TORLATIX.WinCan.Data.EF.JOB> JOBReference
        {
            get { return Relationships.GetRelatedReference<global::TORLATIX.WinCan.Data.EF.JOB>("WCModel.FK_NODINSP_JOB", "JOB"); }
            // As with the other reference setters, null is ignored.
            set { if (value != null) Relationships.InitializeRelatedReference<global::TORLATIX.WinCan.Data.EF.JOB>("WCModel.FK_NODINSP_JOB", "JOB", value); }
        }
    }
}
