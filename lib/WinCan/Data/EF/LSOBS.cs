// Entity model (EF4, generated style): table LSOBS.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "LSOBS")]
    [Serializable, DataContract(IsReference = true)]
    public partial class LSOBS : RecordBase_PK
    {
        public override Guid PrimaryKey { get { return OBS_PK; } set { OBS_PK = value; } }

        private Guid _OBS_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid OBS_PK { get { return _OBS_PK; } set { SetValue(ref _OBS_PK, value, "OBS_PK"); } }
        private Guid _OBS_Inspection_FK;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public Guid OBS_Inspection_FK { get { return _OBS_Inspection_FK; } set { SetValue(ref _OBS_Inspection_FK, value, "OBS_Inspection_FK"); } }
        private bool _V_OBS_Clip;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public bool V_OBS_Clip { get { return _V_OBS_Clip; } set { SetValue(ref _V_OBS_Clip, value, "V_OBS_Clip"); } }

        [EdmRelationshipNavigationProperty("WCModel", "FK_LSOBS_LSINSP", "LSINSP")]
        public global::TORLATIX.WinCan.Data.EF.LSINSP LSINSP
        {
            get { return LSINSPReference.Value; }
            set { LSINSPReference.Value = value; }
        }

        public EntityReference<global::TORLATIX.WinCan.Data.EF.LSINSP> LSINSPReference
        {
            get { return Relationships.GetRelatedReference<global::TORLATIX.WinCan.Data.EF.LSINSP>("WCModel.FK_LSOBS_LSINSP", "LSINSP"); }
            set { if (value != null) Relationships.InitializeRelatedReference<global::TORLATIX.WinCan.Data.EF.LSINSP>("WCModel.FK_LSOBS_LSINSP", "LSINSP", value); }
        }

        [EdmRelationshipNavigationProperty("WCModel", "FK_LSOBSMM_LSOBS", "LSOBSMM")]
        public EntityCollection<global::TORLATIX.WinCan.Data.EF.LSOBSMM> LSOBSMM
        {
            get { return Relationships.GetRelatedCollection<global::TORLATIX.WinCan.Data.EF.LSOBSMM>("WCModel.FK_LSOBSMM_LSOBS", "LSOBSMM"); }
            set { if (value != null) Relationships.InitializeRelatedCollection<global::TORLATIX.WinCan.Data.EF.LSOBSMM>("WCModel.FK_LSOBSMM_LSOBS", "LSOBSMM", value); }
        }
    }
}
