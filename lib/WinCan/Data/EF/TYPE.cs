// Entity model (EF4, generated style): table TYPE.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "TYPE")]
    [Serializable, DataContract(IsReference = true)]
    public partial class TYPE : RecordBase_PK
    {
        /// <summary>
        /// PrimaryKey is forwarded to TYP_PK, so assigning either property routes through SetValue.
        /// </summary>
        public override Guid PrimaryKey { get { return TYP_PK; } set { TYP_PK = value; } }

        private Guid _TYP_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid TYP_PK { get { return _TYP_PK; } set { SetValue(ref _TYP_PK, value, "TYP_PK"); } }
        /// <summary>
        /// All four descriptive columns are nullable strings, and the class has no navigation
        /// properties.
        /// </summary>
        private string _TYP_Code;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string TYP_Code { get { return _TYP_Code; } set { SetValue(ref _TYP_Code, value, "TYP_Code"); } }
        private string _TYP_Text;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string TYP_Text { get { return _TYP_Text; } set { SetValue(ref _TYP_Text, value, "TYP_Text"); } }
        private string _TYP_Description;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string TYP_Description { get { return _TYP_Description; } set { SetValue(ref _TYP_Description, value, "TYP_Description"); } }
        private string _TYP_Group;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string TYP_Group { get { return _TYP_Group; } set { SetValue(ref _TYP_Group, value, "TYP_Group"); } }
    }
}
