// Entity model (EF4, generated style): table JOB.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "JOB")]
    [Serializable, DataContract(IsReference = true)]
    public partial class JOB : RecordBase_PK
    {
        /// <summary>
        /// PrimaryKey maps to JOB_PK, so base-class code can get and set the key generically. Both
        /// directions go through the JOB_PK setter.
        /// </summary>
        public override Guid PrimaryKey { get { return JOB_PK; } set { JOB_PK = value; } }

        /// <summary>
        /// Each property here pairs a private backing field with a public property whose setter
        /// passes the field by reference, the new value and a name string to SetValue. The compiler
        /// does not tie that string to the property, so renaming a property means editing the
        /// literal as well.
        /// </summary>
        private Guid _JOB_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid JOB_PK { get { return _JOB_PK; } set { SetValue(ref _JOB_PK, value, "JOB_PK"); } }
        private string _JOB_Key;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string JOB_Key { get { return _JOB_Key; } set { SetValue(ref _JOB_Key, value, "JOB_Key"); } }
        private DateTime? _JOB_Date;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? JOB_Date { get { return _JOB_Date; } set { SetValue(ref _JOB_Date, value, "JOB_Date"); } }
        /// <summary>
        /// The three Def…Cat_REF values, and the three Def…Tpl_REF values further down, are
        /// nullable Guids with no navigation property in this class. EF loads them as plain values,
        /// and nothing here resolves them to records.
        /// </summary>
        private Guid? _JOB_DefLateralCat_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? JOB_DefLateralCat_REF { get { return _JOB_DefLateralCat_REF; } set { SetValue(ref _JOB_DefLateralCat_REF, value, "JOB_DefLateralCat_REF"); } }
        private Guid? _JOB_DefNodeCat_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? JOB_DefNodeCat_REF { get { return _JOB_DefNodeCat_REF; } set { SetValue(ref _JOB_DefNodeCat_REF, value, "JOB_DefNodeCat_REF"); } }
        private Guid? _JOB_DefSectionCat_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? JOB_DefSectionCat_REF { get { return _JOB_DefSectionCat_REF; } set { SetValue(ref _JOB_DefSectionCat_REF, value, "JOB_DefSectionCat_REF"); } }
        /// <summary>
        /// JOB_DefStandard is a free string, and this class does not check its content.
        /// </summary>
        private string _JOB_DefStandard;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string JOB_DefStandard { get { return _JOB_DefStandard; } set { SetValue(ref _JOB_DefStandard, value, "JOB_DefStandard"); } }
        /// <summary>
        /// JOB_Deleted is nullable, and the class itself attaches no behaviour to it being set.
        /// </summary>
        private DateTime? _JOB_Deleted;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? JOB_Deleted { get { return _JOB_Deleted; } set { SetValue(ref _JOB_Deleted, value, "JOB_Deleted"); } }
        /// <summary>
        /// The two zero-point values are nullable decimals, so "not set" (null) stays distinct from
        /// 0.
        /// </summary>
        private decimal? _JOB_NodeEntryZeroPoint;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? JOB_NodeEntryZeroPoint { get { return _JOB_NodeEntryZeroPoint; } set { SetValue(ref _JOB_NodeEntryZeroPoint, value, "JOB_NodeEntryZeroPoint"); } }
        private decimal? _JOB_NodeObsZeroPoint;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? JOB_NodeObsZeroPoint { get { return _JOB_NodeObsZeroPoint; } set { SetValue(ref _JOB_NodeObsZeroPoint, value, "JOB_NodeObsZeroPoint"); } }
        private string _JOB_Number;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string JOB_Number { get { return _JOB_Number; } set { SetValue(ref _JOB_Number, value, "JOB_Number"); } }
        /// <summary>
        /// JOB_SortOrder is a nullable int, so any ordering by it must decide where rows with null
        /// go, since they carry no position.
        /// </summary>
        private int? _JOB_SortOrder;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? JOB_SortOrder { get { return _JOB_SortOrder; } set { SetValue(ref _JOB_SortOrder, value, "JOB_SortOrder"); } }
        private Guid? _JOB_DefSectionTpl_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? JOB_DefSectionTpl_REF { get { return _JOB_DefSectionTpl_REF; } set { SetValue(ref _JOB_DefSectionTpl_REF, value, "JOB_DefSectionTpl_REF"); } }
        private Guid? _JOB_DefNodeTpl_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? JOB_DefNodeTpl_REF { get { return _JOB_DefNodeTpl_REF; } set { SetValue(ref _JOB_DefNodeTpl_REF, value, "JOB_DefNodeTpl_REF"); } }
        private Guid? _JOB_DefLateralTpl_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? JOB_DefLateralTpl_REF { get { return _JOB_DefLateralTpl_REF; } set { SetValue(ref _JOB_DefLateralTpl_REF, value, "JOB_DefLateralTpl_REF"); } }
        /// <summary>
        /// JOB_IsDefault has three states: true, false or null. Nothing here stops several jobs
        /// from holding true at once.
        /// </summary>
        private bool? _JOB_IsDefault;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public bool? JOB_IsDefault { get { return _JOB_IsDefault; } set { SetValue(ref _JOB_IsDefault, value, "JOB_IsDefault"); } }
        private string _JOB_Description;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string JOB_Description { get { return _JOB_Description; } set { SetValue(ref _JOB_Description, value, "JOB_Description"); } }

        /// <summary>
        /// NODINSP and JOBPX are the two child collections, each looked up by association name and
        /// role. The strings must match the child side; for example, JOBPX.JOBReference uses
        /// "WCModel.FK_JOBPX_JOB" with role "JOB".
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_NODINSP_JOB", "NODINSP")]
        public EntityCollection<global::TORLATIX.WinCan.Data.EF.NODINSP> NODINSP
        {
            get { return Relationships.GetRelatedCollection<global::TORLATIX.WinCan.Data.EF.NODINSP>("WCModel.FK_NODINSP_JOB", "NODINSP"); }
            set { if (value != null) Relationships.InitializeRelatedCollection<global::TORLATIX.WinCan.Data.EF.NODINSP>("WCModel.FK_NODINSP_JOB", "NODINSP", value); }
        }

        /// <summary>
        /// Neither collection carries DataMember, so data-contract serialization sends only the
        /// scalar columns. The setter skips null, so an existing collection is not replaced by
        /// nothing.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_JOBPX_JOB", "JOBPX")]
        public EntityCollection<global::TORLATIX.WinCan.Data.EF.JOBPX> JOBPX
        {
            get { return Relationships.GetRelatedCollection<global::TORLATIX.WinCan.Data.EF.JOBPX>("WCModel.FK_JOBPX_JOB", "JOBPX"); }
            set { if (value != null) Relationships.InitializeRelatedCollection<global::TORLATIX.WinCan.Data.EF.JOBPX>("WCModel.FK_JOBPX_JOB", "JOBPX", value); }
        }
    }
}
