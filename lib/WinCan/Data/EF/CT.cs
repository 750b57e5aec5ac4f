// Entity model (EF4, generated style): table CT.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "CT")]
    [Serializable, DataContract(IsReference = true)]
    public partial class CT : RecordBase_PK
    {
        /// <summary>
        /// CT carries only its key. PrimaryKey and CT_PK read and write the same field, which is
        /// the only DataMember this class serializes.
        /// </summary>
        public override Guid PrimaryKey { get { return CT_PK; } set { CT_PK = value; } }

        private Guid _CT_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid CT_PK { get { return _CT_PK; } set { SetValue(ref _CT_PK, value, "CT_PK"); } }
    }
}
