// Entity model (EF4, generated style): table JOBPX.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "JOBPX")]
    [Serializable, DataContract(IsReference = true)]
    public partial class JOBPX : RecordBase_PK
    {
        /// <summary>
        /// PrimaryKey forwards to JPX_PK in both directions.
        /// </summary>
        public override Guid PrimaryKey { get { return JPX_PK; } set { JPX_PK = value; } }

        private Guid _JPX_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid JPX_PK { get { return _JPX_PK; } set { SetValue(ref _JPX_PK, value, "JPX_PK"); } }
        /// <summary>
        /// JPX_Job_FK is non-nullable, so each row is tied to one JOB, matching that job's JOBPX
        /// collection. JPX_Participant_REF below is a nullable Guid with no navigation property
        /// here.
        /// </summary>
        private Guid _JPX_Job_FK;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public Guid JPX_Job_FK { get { return _JPX_Job_FK; } set { SetValue(ref _JPX_Job_FK, value, "JPX_Job_FK"); } }
        private Guid? _JPX_Participant_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? JPX_Participant_REF { get { return _JPX_Participant_REF; } set { SetValue(ref _JPX_Participant_REF, value, "JPX_Participant_REF"); } }
        /// <summary>
        /// JPX_Type is a nullable int, and this class gives its values no meaning or range check.
        /// </summary>
        private int? _JPX_Type;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? JPX_Type { get { return _JPX_Type; } set { SetValue(ref _JPX_Type, value, "JPX_Type"); } }

        /// <summary>
        /// JOB reads and writes through JOBReference.Value, and assigning null here reaches the
        /// reference. The JOBReference setter ignores null, so clearing the link must go through
        /// JOB or JOBReference.Value.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_JOBPX_JOB", "JOB")]
        public global::TORLATIX.WinCan.Data.EF.JOB JOB
        {
            get { return JOBReference.Value; }
            set { JOBReference.Value = value; }
        }

        public EntityReference<global::TORLATIX.WinCan.Data.EF.JOB> JOBReference
        {
            // "WCModel.FK_JOBPX_JOB" with role "JOB" pairs this end with JOB.JOBPX.
            get { return Relationships.GetRelatedReference<global::TORLATIX.WinCan.Data.EF.JOB>("WCModel.FK_JOBPX_JOB", "JOB"); }
            set { if (value != null) Relationships.InitializeRelatedReference<global::TORLATIX.WinCan.Data.EF.JOB>("WCModel.FK_JOBPX_JOB", "JOB", value); }
        }
    }
}
