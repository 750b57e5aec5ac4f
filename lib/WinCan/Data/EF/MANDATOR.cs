// Entity model (EF4, generated style): table MANDATOR.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "MANDATOR")]
    [Serializable, DataContract(IsReference = true)]
    public partial class MANDATOR : RecordBase_PK
    {
        /// <summary>
        /// Maps the base class's generic PrimaryKey onto MAN_PK in both directions, so there is no
        /// second copy of the key: setting PrimaryKey = g calls the MAN_PK setter, which hands g to
        /// SetValue(ref _MAN_PK, g, "MAN_PK").
        /// </summary>
        public override Guid PrimaryKey { get { return MAN_PK; } set { MAN_PK = value; } }

        /// <summary>
        /// Backs the entity key of this type; it is a non-nullable Guid, so a new instance reads
        /// Guid.Empty until a key is assigned.
        /// </summary>
        private Guid _MAN_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid MAN_PK { get { return _MAN_PK; } set { SetValue(ref _MAN_PK, value, "MAN_PK"); } }
        private string _MAN_Key;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string MAN_Key { get { return _MAN_Key; } set { SetValue(ref _MAN_Key, value, "MAN_Key"); } }
        private DateTime? _MAN_Deleted;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? MAN_Deleted { get { return _MAN_Deleted; } set { SetValue(ref _MAN_Deleted, value, "MAN_Deleted"); } }
    }
}
