// Entity model (EF4, generated style): table LSINSP.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "LSINSP")]
    [Serializable, DataContract(IsReference = true)]
    public partial class LSINSP : RecordBase_PK
    {
        /// <summary>
        /// PrimaryKey forwards to INS_PK in both directions.
        /// </summary>
        public override Guid PrimaryKey { get { return INS_PK; } set { INS_PK = value; } }

        private Guid _INS_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid INS_PK { get { return _INS_PK; } set { SetValue(ref _INS_PK, value, "INS_PK"); } }
        /// <summary>
        /// INS_LateralSection_FK is non-nullable, so each inspection names a lateral section, yet
        /// this class has no navigation property for it. INS_Catalog_REF below is a nullable Guid
        /// stored as it is.
        /// </summary>
        private Guid _INS_LateralSection_FK;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public Guid INS_LateralSection_FK { get { return _INS_LateralSection_FK; } set { SetValue(ref _INS_LateralSection_FK, value, "INS_LateralSection_FK"); } }
        private Guid? _INS_Catalog_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? INS_Catalog_REF { get { return _INS_Catalog_REF; } set { SetValue(ref _INS_Catalog_REF, value, "INS_Catalog_REF"); } }
        private DateTime? _INS_Deleted;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? INS_Deleted { get { return _INS_Deleted; } set { SetValue(ref _INS_Deleted, value, "INS_Deleted"); } }

        /// <summary>
        /// LSOBS is the child collection under "WCModel.FK_LSOBS_LSINSP" with role "LSOBS".
        /// LSOBS.LSINSPReference names the same association with role "LSINSP", and the strings
        /// must stay identical for the two ends to meet. Null assignments are skipped.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_LSOBS_LSINSP", "LSOBS")]
        public EntityCollection<global::TORLATIX.WinCan.Data.EF.LSOBS> LSOBS
        {
            get { return Relationships.GetRelatedCollection<global::TORLATIX.WinCan.Data.EF.LSOBS>("WCModel.FK_LSOBS_LSINSP", "LSOBS"); }
            set { if (value != null) Relationships.InitializeRelatedCollection<global::TORLATIX.WinCan.Data.EF.LSOBS>("WCModel.FK_LSOBS_LSINSP", "LSOBS", value); }
        }
    }
}
