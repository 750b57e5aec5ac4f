// Entity model (EF4, generated style): table LIST.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "LIST")]
    [Serializable, DataContract(IsReference = true)]
    public partial class LIST : RecordBase_PK
    {
        public override Guid PrimaryKey { get { return LIST_PK; } set { LIST_PK = value; } }

        private Guid _LIST_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid LIST_PK { get { return _LIST_PK; } set { SetValue(ref _LIST_PK, value, "LIST_PK"); } }
        private string _LIST_Caption;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string LIST_Caption { get { return _LIST_Caption; } set { SetValue(ref _LIST_Caption, value, "LIST_Caption"); } }
    }
}
