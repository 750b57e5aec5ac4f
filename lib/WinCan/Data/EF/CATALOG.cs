// Entity model (EF4, generated style): table CATALOG.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "CATALOG")]
    [Serializable, DataContract(IsReference = true)]
    public partial class CATALOG : RecordBase_PK
    {
        public override Guid PrimaryKey { get { return CTL_PK; } set { CTL_PK = value; } }

        private Guid _CTL_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid CTL_PK { get { return _CTL_PK; } set { SetValue(ref _CTL_PK, value, "CTL_PK"); } }
        private string _CTL_Scope;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CTL_Scope { get { return _CTL_Scope; } set { SetValue(ref _CTL_Scope, value, "CTL_Scope"); } }
        private string _CTL_Key;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CTL_Key { get { return _CTL_Key; } set { SetValue(ref _CTL_Key, value, "CTL_Key"); } }
        private string _CTL_Description;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CTL_Description { get { return _CTL_Description; } set { SetValue(ref _CTL_Description, value, "CTL_Description"); } }
        private DateTime? _CTL_Deleted;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? CTL_Deleted { get { return _CTL_Deleted; } set { SetValue(ref _CTL_Deleted, value, "CTL_Deleted"); } }
        private string _CAT_BaseType;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CAT_BaseType { get { return _CAT_BaseType; } set { SetValue(ref _CAT_BaseType, value, "CAT_BaseType"); } }
        private string _CAT_Country;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CAT_Country { get { return _CAT_Country; } set { SetValue(ref _CAT_Country, value, "CAT_Country"); } }
        private string _CAT_CustomType;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CAT_CustomType { get { return _CAT_CustomType; } set { SetValue(ref _CAT_CustomType, value, "CAT_CustomType"); } }
        private string _CAT_Language;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CAT_Language { get { return _CAT_Language; } set { SetValue(ref _CAT_Language, value, "CAT_Language"); } }
        private string _CAT_ObjectType;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CAT_ObjectType { get { return _CAT_ObjectType; } set { SetValue(ref _CAT_ObjectType, value, "CAT_ObjectType"); } }
        private bool? _CAT_IsCustom;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public bool? CAT_IsCustom { get { return _CAT_IsCustom; } set { SetValue(ref _CAT_IsCustom, value, "CAT_IsCustom"); } }
    }
}
