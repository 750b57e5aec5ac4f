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
        /// <summary>
        /// PrimaryKey maps onto PARAM_PK in both directions, so writes through RecordBase_PK go
        /// through SetValue as "PARAM_PK".
        /// </summary>
        public override Guid PrimaryKey { get { return PARAM_PK; } set { PARAM_PK = value; } }

        private Guid _PARAM_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid PARAM_PK { get { return _PARAM_PK; } set { SetValue(ref _PARAM_PK, value, "PARAM_PK"); } }
        /// <summary>
        /// PARAM_Column_ID is a nullable string. This class does not check it against any column or
        /// make it unique.
        /// </summary>
        private string _PARAM_Column_ID;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string PARAM_Column_ID { get { return _PARAM_Column_ID; } set { SetValue(ref _PARAM_Column_ID, value, "PARAM_Column_ID"); } }
        private string _PARAM_Caption;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string PARAM_Caption { get { return _PARAM_Caption; } set { SetValue(ref _PARAM_Caption, value, "PARAM_Caption"); } }
        private string _PARAM_Unit;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string PARAM_Unit { get { return _PARAM_Unit; } set { SetValue(ref _PARAM_Unit, value, "PARAM_Unit"); } }
        /// <summary>
        /// PARAM_BaseCode_REF is a nullable Guid with no navigation property, so it is stored but
        /// never resolved here.
        /// </summary>
        private Guid? _PARAM_BaseCode_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? PARAM_BaseCode_REF { get { return _PARAM_BaseCode_REF; } set { SetValue(ref _PARAM_BaseCode_REF, value, "PARAM_BaseCode_REF"); } }
        /// <summary>
        /// PARAM_ListClass_ID is kept as a nullable string, and nothing in this class looks it up.
        /// </summary>
        private string _PARAM_ListClass_ID;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string PARAM_ListClass_ID { get { return _PARAM_ListClass_ID; } set { SetValue(ref _PARAM_ListClass_ID, value, "PARAM_ListClass_ID"); } }
    }
}
