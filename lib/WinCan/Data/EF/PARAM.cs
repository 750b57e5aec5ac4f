// Entity model (EF4, generated style): table PARAM.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "PARAM")]
    [Serializable, DataContract(IsReference = true)]
    public partial class PARAM : RecordBase_PK
    {
        public override Guid PrimaryKey { get { return PARAM_PK; } set { PARAM_PK = value; } }

        private Guid _PARAM_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid PARAM_PK { get { return _PARAM_PK; } set { SetValue(ref _PARAM_PK, value, "PARAM_PK"); } }
    }
}
