// Entity model (EF4, generated style): table CLASS.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "CLASS")]
    [Serializable, DataContract(IsReference = true)]
    public partial class CLASS : RecordBase_PK
    {
        /// <summary>
        /// Routes PrimaryKey to CLASS_PK, so both names share one backing field.
        /// </summary>
        public override Guid PrimaryKey { get { return CLASS_PK; } set { CLASS_PK = value; } }

        private Guid _CLASS_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid CLASS_PK { get { return _CLASS_PK; } set { SetValue(ref _CLASS_PK, value, "CLASS_PK"); } }
        private string _CLASS_Key;
        /// <summary>
        /// A text key kept apart from the Guid entity key. Because EntityKeyProperty = false, EF
        /// does not use it for identity or change tracking.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CLASS_Key { get { return _CLASS_Key; } set { SetValue(ref _CLASS_Key, value, "CLASS_Key"); } }
        private Guid? _CLASS_Catalog_REF;
        /// <summary>
        /// Nullable catalog reference of the same shape as PRO_Catalog_REF in CATPRO and
        /// CPX_Catalog_REF in CPX.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? CLASS_Catalog_REF { get { return _CLASS_Catalog_REF; } set { SetValue(ref _CLASS_Catalog_REF, value, "CLASS_Catalog_REF"); } }
    }
}
