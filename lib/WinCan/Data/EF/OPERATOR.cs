// Entity model (EF4, generated style): table OPERATOR.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "OPERATOR")]
    [Serializable, DataContract(IsReference = true)]
    public partial class OPERATOR : RecordBase_PK
    {
        /// <summary>
        /// PrimaryKey maps onto OP_PK in both directions, so writes through RecordBase_PK go
        /// through SetValue as "OP_PK".
        /// </summary>
        public override Guid PrimaryKey { get { return OP_PK; } set { OP_PK = value; } }

        private Guid _OP_PK;
        /// <summary>
        /// OP_PK is the EF entity key and a non-nullable Guid, so an unset key is Guid.Empty.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid OP_PK { get { return _OP_PK; } set { SetValue(ref _OP_PK, value, "OP_PK"); } }
        /// <summary>
        /// OP_Deleted is nullable, so null and a stored timestamp are the only two states this
        /// class distinguishes.
        /// </summary>
        private DateTime? _OP_Deleted;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? OP_Deleted { get { return _OP_Deleted; } set { SetValue(ref _OP_Deleted, value, "OP_Deleted"); } }
        /// <summary>
        /// OP_SortOrder is nullable, so any ordering by it must place rows holding null.
        /// </summary>
        private int? _OP_SortOrder;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? OP_SortOrder { get { return _OP_SortOrder; } set { SetValue(ref _OP_SortOrder, value, "OP_SortOrder"); } }
        private string _OP_CertificateNo;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OP_CertificateNo { get { return _OP_CertificateNo; } set { SetValue(ref _OP_CertificateNo, value, "OP_CertificateNo"); } }
        /// <summary>
        /// OP_Key is an ordinary nullable string column, not the entity key. The key is OP_PK, and
        /// nothing here makes OP_Key unique.
        /// </summary>
        private string _OP_Key;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OP_Key { get { return _OP_Key; } set { SetValue(ref _OP_Key, value, "OP_Key"); } }
        private string _OP_Name;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OP_Name { get { return _OP_Name; } set { SetValue(ref _OP_Name, value, "OP_Name"); } }
        private string _OP_ShortName;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OP_ShortName { get { return _OP_ShortName; } set { SetValue(ref _OP_ShortName, value, "OP_ShortName"); } }
        /// <summary>
        /// OP_Role and OP_Rights are kept as free text. This class neither parses nor checks them,
        /// and OPERATOR declares no navigation properties.
        /// </summary>
        private string _OP_Role;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OP_Role { get { return _OP_Role; } set { SetValue(ref _OP_Role, value, "OP_Role"); } }
        private string _OP_Rights;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OP_Rights { get { return _OP_Rights; } set { SetValue(ref _OP_Rights, value, "OP_Rights"); } }
    }
}
