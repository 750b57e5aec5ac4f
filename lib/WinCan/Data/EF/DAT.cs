// Entity model (EF4, generated style): table DAT.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "DAT")]
    [Serializable, DataContract(IsReference = true)]
    public partial class DAT : RecordBase_PK
    {
        /// <summary>
        /// DAT carries only its key. PrimaryKey and DAT_PK share one field, which is the only
        /// DataMember this class serializes.
        /// </summary>
        public override Guid PrimaryKey { get { return DAT_PK; } set { DAT_PK = value; } }

        private Guid _DAT_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid DAT_PK { get { return _DAT_PK; } set { SetValue(ref _DAT_PK, value, "DAT_PK"); } }
    }
}
