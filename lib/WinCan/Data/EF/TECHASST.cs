// Entity model (EF4, generated style): table TECHASST.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "TECHASST")]
    [Serializable, DataContract(IsReference = true)]
    public partial class TECHASST : RecordBase_PK
    {
        /// <summary>
        /// PrimaryKey is forwarded to TEA_PK, so key writes via RecordBase_PK take the same
        /// SetValue path.
        /// </summary>
        public override Guid PrimaryKey { get { return TEA_PK; } set { TEA_PK = value; } }

        private Guid _TEA_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid TEA_PK { get { return _TEA_PK; } set { SetValue(ref _TEA_PK, value, "TEA_PK"); } }
        /// <summary>
        /// Besides the key, this entity holds only a nullable deletion timestamp and a nullable
        /// sort order. A null TEA_SortOrder is distinct from 0.
        /// </summary>
        private DateTime? _TEA_Deleted;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? TEA_Deleted { get { return _TEA_Deleted; } set { SetValue(ref _TEA_Deleted, value, "TEA_Deleted"); } }
        private int? _TEA_SortOrder;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? TEA_SortOrder { get { return _TEA_SortOrder; } set { SetValue(ref _TEA_SortOrder, value, "TEA_SortOrder"); } }
    }
}
