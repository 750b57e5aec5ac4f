// Entity model (EF4, generated style): table NODPX.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "NODPX")]
    [Serializable, DataContract(IsReference = true)]
    public partial class NODPX : RecordBase_PK
    {
        /// <summary>
        /// PrimaryKey maps onto OPX_PK in both directions, so writes through RecordBase_PK go
        /// through SetValue as "OPX_PK".
        /// </summary>
        public override Guid PrimaryKey { get { return OPX_PK; } set { OPX_PK = value; } }

        private Guid _OPX_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid OPX_PK { get { return _OPX_PK; } set { SetValue(ref _OPX_PK, value, "OPX_PK"); } }
        /// <summary>
        /// NODPX declares no navigation properties. Its _REF Guids are plain values that nothing in
        /// this class resolves to records, and this one may be null.
        /// </summary>
        private Guid? _OPX_Participant_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? OPX_Participant_REF { get { return _OPX_Participant_REF; } set { SetValue(ref _OPX_Participant_REF, value, "OPX_Participant_REF"); } }
        /// <summary>
        /// OPX_Record_REF is non-nullable, so a row that has not been given one holds Guid.Empty.
        /// </summary>
        private Guid _OPX_Record_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public Guid OPX_Record_REF { get { return _OPX_Record_REF; } set { SetValue(ref _OPX_Record_REF, value, "OPX_Record_REF"); } }
        /// <summary>
        /// OPX_TableDir_REF is nullable and, like the other _REF values, is stored but not
        /// followed.
        /// </summary>
        private Guid? _OPX_TableDir_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? OPX_TableDir_REF { get { return _OPX_TableDir_REF; } set { SetValue(ref _OPX_TableDir_REF, value, "OPX_TableDir_REF"); } }
        /// <summary>
        /// OPX_Type is a nullable int. This class attaches no meaning to its values, and null is
        /// distinct from 0.
        /// </summary>
        private int? _OPX_Type;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? OPX_Type { get { return _OPX_Type; } set { SetValue(ref _OPX_Type, value, "OPX_Type"); } }
    }
}
