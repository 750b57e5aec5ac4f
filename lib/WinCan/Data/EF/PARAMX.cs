// Entity model (EF4, generated style): table PARAMX.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "PARAMX")]
    [Serializable, DataContract(IsReference = true)]
    public partial class PARAMX : RecordBase_PK
    {
        /// <summary>
        /// Routes the key that RecordBase_PK exposes to PARAMX_PK, so code holding only the base
        /// type reads and writes this table's key column, and setting it still goes through the
        /// column's own setter.
        /// </summary>
        public override Guid PrimaryKey { get { return PARAMX_PK; } set { PARAMX_PK = value; } }

        private Guid _PARAMX_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid PARAMX_PK { get { return _PARAMX_PK; } set { SetValue(ref _PARAMX_PK, value, "PARAMX_PK"); } }
        private string _PX_ListClass_ID;
        /// <summary>
        /// PX_ListClass_ID is nullable in the model; the name string handed to SetValue must be
        /// kept equal to the property name by hand, because the compiler does not check it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string PX_ListClass_ID { get { return _PX_ListClass_ID; } set { SetValue(ref _PX_ListClass_ID, value, "PX_ListClass_ID"); } }
    }
}
