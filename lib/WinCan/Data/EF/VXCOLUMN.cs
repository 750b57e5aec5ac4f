// Entity model (EF4, generated style): table VXCOLUMN.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "VXCOLUMN")]
    [Serializable, DataContract(IsReference = true)]
    public partial class VXCOLUMN : RecordBase_PK
    {
        /// <summary>
        /// Maps the base class's PrimaryKey onto VX_PK.
        /// </summary>
        public override Guid PrimaryKey { get { return VX_PK; } set { VX_PK = value; } }

        private Guid _VX_PK;
        /// <summary>
        /// Entity key. It is a non-nullable Guid, so it holds Guid.Empty until set.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid VX_PK { get { return _VX_PK; } set { SetValue(ref _VX_PK, value, "VX_PK"); } }
        private string _VX_Column;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string VX_Column { get { return _VX_Column; } set { SetValue(ref _VX_Column, value, "VX_Column"); } }
        /// <summary>
        /// A tri-state flag: null is distinct from false, so test it with == true.
        /// </summary>
        private bool? _VX_IsPrimaryKey;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public bool? VX_IsPrimaryKey { get { return _VX_IsPrimaryKey; } set { SetValue(ref _VX_IsPrimaryKey, value, "VX_IsPrimaryKey"); } }
        /// <summary>
        /// VX_Table_FK and VX_Table are two separate nullable Guid columns. Setting one leaves the
        /// other untouched, so code that needs them to agree must set both.
        /// </summary>
        private Guid? _VX_Table_FK;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? VX_Table_FK { get { return _VX_Table_FK; } set { SetValue(ref _VX_Table_FK, value, "VX_Table_FK"); } }
        private Guid? _VX_Table;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? VX_Table { get { return _VX_Table; } set { SetValue(ref _VX_Table, value, "VX_Table"); } }
        /// <summary>
        /// A nullable order: null and 0 are different values here.
        /// </summary>
        private int? _VX_Order;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? VX_Order { get { return _VX_Order; } set { SetValue(ref _VX_Order, value, "VX_Order"); } }
    }
}
