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
        /// <summary>
        /// PrimaryKey forwards to OBS_PK in both directions.
        /// </summary>
        public override Guid PrimaryKey { get { return OBS_PK; } set { OBS_PK = value; } }

        private Guid _OBS_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid OBS_PK { get { return _OBS_PK; } set { SetValue(ref _OBS_PK, value, "OBS_PK"); } }
        /// <summary>
        /// OBS_Inspection_FK is the non-nullable scalar for the parent LSINSP. The same link is
        /// reachable as an object through LSINSPReference below.
        /// </summary>
        private Guid _OBS_Inspection_FK;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public Guid OBS_Inspection_FK { get { return _OBS_Inspection_FK; } set { SetValue(ref _OBS_Inspection_FK, value, "OBS_Inspection_FK"); } }
        /// <summary>
        /// V_OBS_Clip is non-nullable, so a new record starts as false rather than unknown. Its
        /// name breaks the OBS_ prefix but is used exactly as written in the SetValue name string.
        /// </summary>
        private bool _V_OBS_Clip;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public bool V_OBS_Clip { get { return _V_OBS_Clip; } set { SetValue(ref _V_OBS_Clip, value, "V_OBS_Clip"); } }
        /// <summary>
        /// OBS_Distance is a nullable decimal, so a missing distance stays null and is not confused
        /// with 0.
        /// </summary>
        private decimal? _OBS_Distance;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? OBS_Distance { get { return _OBS_Distance; } set { SetValue(ref _OBS_Distance, value, "OBS_Distance"); } }
        /// <summary>
        /// The two clock positions are independent nullable ints. Nothing in this class bounds them
        /// or checks one against the other.
        /// </summary>
        private int? _OBS_ClockPos1;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? OBS_ClockPos1 { get { return _OBS_ClockPos1; } set { SetValue(ref _OBS_ClockPos1, value, "OBS_ClockPos1"); } }
        private int? _OBS_ClockPos2;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? OBS_ClockPos2 { get { return _OBS_ClockPos2; } set { SetValue(ref _OBS_ClockPos2, value, "OBS_ClockPos2"); } }
        /// <summary>
        /// OBS_Observation and OBS_OpCode are free strings with no validation here.
        /// </summary>
        private string _OBS_Observation;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBS_Observation { get { return _OBS_Observation; } set { SetValue(ref _OBS_Observation, value, "OBS_Observation"); } }
        private string _OBS_OpCode;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBS_OpCode { get { return _OBS_OpCode; } set { SetValue(ref _OBS_OpCode, value, "OBS_OpCode"); } }

        /// <summary>
        /// LSINSP and LSINSPReference form the parent end of FK_LSOBS_LSINSP. The property forwards
        /// to Value and passes null through, while the reference setter drops null.
        /// </summary>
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

        /// <summary>
        /// LSOBSMM holds the child rows under FK_LSOBSMM_LSOBS, matching LSOBSMM.LSOBSReference on
        /// the other end. Without DataMember it is not serialized with the scalars.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_LSOBSMM_LSOBS", "LSOBSMM")]
        public EntityCollection<global::TORLATIX.WinCan.Data.EF.LSOBSMM> LSOBSMM
        {
            get { return Relationships.GetRelatedCollection<global::TORLATIX.WinCan.Data.EF.LSOBSMM>("WCModel.FK_LSOBSMM_LSOBS", "LSOBSMM"); }
            set { if (value != null) Relationships.InitializeRelatedCollection<global::TORLATIX.WinCan.Data.EF.LSOBSMM>("WCModel.FK_LSOBSMM_LSOBS", "LSOBSMM", value); }
        }
    }
}
