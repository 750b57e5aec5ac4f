// Entity model (EF4, generated style): table LSOBSMM.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "LSOBSMM")]
    [Serializable, DataContract(IsReference = true)]
    public partial class LSOBSMM : RecordBase_PK
    {
        /// <summary>
        /// PrimaryKey forwards to OMM_PK in both directions.
        /// </summary>
        public override Guid PrimaryKey { get { return OMM_PK; } set { OMM_PK = value; } }

        private Guid _OMM_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid OMM_PK { get { return _OMM_PK; } set { SetValue(ref _OMM_PK, value, "OMM_PK"); } }
        /// <summary>
        /// OMM_Observation_FK is non-nullable, so every row belongs to exactly one LSOBS.
        /// </summary>
        private Guid _OMM_Observation_FK;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public Guid OMM_Observation_FK { get { return _OMM_Observation_FK; } set { SetValue(ref _OMM_Observation_FK, value, "OMM_Observation_FK"); } }
        /// <summary>
        /// OMM_Type and OMM_FileName are nullable strings. The class neither ties the type to the
        /// file name nor checks that the file exists.
        /// </summary>
        private string _OMM_Type;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OMM_Type { get { return _OMM_Type; } set { SetValue(ref _OMM_Type, value, "OMM_Type"); } }
        private string _OMM_FileName;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OMM_FileName { get { return _OMM_FileName; } set { SetValue(ref _OMM_FileName, value, "OMM_FileName"); } }
        /// <summary>
        /// OMM_Deleted is a nullable DateTime that stays null until set.
        /// </summary>
        private DateTime? _OMM_Deleted;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? OMM_Deleted { get { return _OMM_Deleted; } set { SetValue(ref _OMM_Deleted, value, "OMM_Deleted"); } }

        /// <summary>
        /// LSOBS forwards to LSOBSReference.Value, so assigning null here goes straight through to
        /// the reference.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_LSOBSMM_LSOBS", "LSOBS")]
        public global::TORLATIX.WinCan.Data.EF.LSOBS LSOBS
        {
            get { return LSOBSReference.Value; }
            set { LSOBSReference.Value = value; }
        }

        /// <summary>
        /// The reference is looked up by association "WCModel.FK_LSOBSMM_LSOBS" and role "LSOBS".
        /// The setter only initializes from a non-null reference, so assigning null to it leaves
        /// the existing reference in place.
        /// </summary>
        public EntityReference<global::TORLATIX.WinCan.Data.EF.LSOBS> LSOBSReference
        {
            get { return Relationships.GetRelatedReference<global::TORLATIX.WinCan.Data.EF.LSOBS>("WCModel.FK_LSOBSMM_LSOBS", "LSOBS"); }
            set { if (value != null) Relationships.InitializeRelatedReference<global::TORLATIX.WinCan.Data.EF.LSOBS>("WCModel.FK_LSOBSMM_LSOBS", "LSOBS", value); }
        }
    }
}
