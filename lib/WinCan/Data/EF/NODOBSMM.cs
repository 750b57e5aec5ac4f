// Entity model (EF4, generated style): table NODOBSMM.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "NODOBSMM")]
    [Serializable, DataContract(IsReference = true)]
    public partial class NODOBSMM : RecordBase_PK
    {
        /// <summary>
        /// PrimaryKey lets code that only knows RecordBase_PK read and write the key without
        /// knowing the column name. Both directions go through OMM_PK, so a write here still
        /// reaches SetValue under the name "OMM_PK".
        /// </summary>
        public override Guid PrimaryKey { get { return OMM_PK; } set { OMM_PK = value; } }

        private Guid _OMM_PK;
        /// <summary>
        /// EntityKeyProperty = true makes OMM_PK the EF entity key. As a non-nullable Guid, an
        /// unset key holds Guid.Empty rather than null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid OMM_PK { get { return _OMM_PK; } set { SetValue(ref _OMM_PK, value, "OMM_PK"); } }
        /// <summary>
        /// OMM_Observation_FK is a separate scalar column. Nothing in this class keeps it in step
        /// with NODOBSReference, so setting NODOBS does not change this value here, and the reverse
        /// holds too.
        /// </summary>
        private Guid _OMM_Observation_FK;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public Guid OMM_Observation_FK { get { return _OMM_Observation_FK; } set { SetValue(ref _OMM_Observation_FK, value, "OMM_Observation_FK"); } }
        private DateTime? _OMM_Deleted;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? OMM_Deleted { get { return _OMM_Deleted; } set { SetValue(ref _OMM_Deleted, value, "OMM_Deleted"); } }
        private string _OMM_FileName;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OMM_FileName { get { return _OMM_FileName; } set { SetValue(ref _OMM_FileName, value, "OMM_FileName"); } }
        private string _OMM_FilePath;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OMM_FilePath { get { return _OMM_FilePath; } set { SetValue(ref _OMM_FilePath, value, "OMM_FilePath"); } }
        private string _OMM_Type;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OMM_Type { get { return _OMM_Type; } set { SetValue(ref _OMM_Type, value, "OMM_Type"); } }
        private string _OMM_TargetDisk;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OMM_TargetDisk { get { return _OMM_TargetDisk; } set { SetValue(ref _OMM_TargetDisk, value, "OMM_TargetDisk"); } }

        /// <summary>Other name of OMM_Type (not a column of its own).</summary>
        public string OMM_TYPE { get { return OMM_Type; } set { OMM_Type = value; } }

        /// <summary>Other name of OMM_Observation_FK (not a column of its own).</summary>
        public Guid OBS_FK { get { return OMM_Observation_FK; } set { OMM_Observation_FK = value; } }

        /// <summary>
        /// The NODOBS property reads and writes only through NODOBSReference.Value. It therefore
        /// shows whatever that reference holds at the time, under the FK_NODOBSMM_NODOBS
        /// association.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_NODOBSMM_NODOBS", "NODOBS")]
        public global::TORLATIX.WinCan.Data.EF.NODOBS NODOBS
        {
            get { return NODOBSReference.Value; }
            set { NODOBSReference.Value = value; }
        }

        public EntityReference<global::TORLATIX.WinCan.Data.EF.NODOBS> NODOBSReference
        {
            get { return Relationships.GetRelatedReference<global::TORLATIX.WinCan.Data.EF.NODOBS>("WCModel.FK_NODOBSMM_NODOBS", "NODOBS"); }
            // A null value is ignored, so assigning null leaves the current reference in place. A
            // non-null value is passed to InitializeRelatedReference under the same relationship
            // and role names the getter uses, and these two strings must stay identical.
            set { if (value != null) Relationships.InitializeRelatedReference<global::TORLATIX.WinCan.Data.EF.NODOBS>("WCModel.FK_NODOBSMM_NODOBS", "NODOBS", value); }
        }
    }
}
