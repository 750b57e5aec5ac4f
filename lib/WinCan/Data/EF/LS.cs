// Entity model (EF4, generated style): table LS.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "LS")]
    [Serializable, DataContract(IsReference = true)]
    public partial class LS : RecordBase_PK
    {
        /// <summary>
        /// The key property is named OBJ_PK rather than after the table. PrimaryKey forwards to it,
        /// so generic code need not know that name.
        /// </summary>
        public override Guid PrimaryKey { get { return OBJ_PK; } set { OBJ_PK = value; } }

        private Guid _OBJ_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid OBJ_PK { get { return _OBJ_PK; } set { SetValue(ref _OBJ_PK, value, "OBJ_PK"); } }
        /// <summary>
        /// OBJ_Key is a nullable string and the only other column mapped here.
        /// </summary>
        private string _OBJ_Key;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBJ_Key { get { return _OBJ_Key; } set { SetValue(ref _OBJ_Key, value, "OBJ_Key"); } }
    }
}
