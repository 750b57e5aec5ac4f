// Entity model (EF4, generated style): table PT.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "PT")]
    [Serializable, DataContract(IsReference = true)]
    public partial class PT : RecordBase_PK
    {
        /// <summary>
        /// PT holds nothing but its key, so PrimaryKey and PT_PK are two names for its single
        /// field.
        /// </summary>
        public override Guid PrimaryKey { get { return PT_PK; } set { PT_PK = value; } }

        private Guid _PT_PK;
        /// <summary>
        /// Marked as the entity key and as a DataMember, so it is the only value the model and the
        /// serializer carry for this type.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid PT_PK { get { return _PT_PK; } set { SetValue(ref _PT_PK, value, "PT_PK"); } }
    }
}
