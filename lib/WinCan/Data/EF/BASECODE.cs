// Entity model (EF4, generated style): table BASECODE.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "BASECODE")]
    [Serializable, DataContract(IsReference = true)]
    public partial class BASECODE : RecordBase_PK
    {
        /// <summary>
        /// PrimaryKey reads and writes BC_PK, so a key set through the base type passes through
        /// BC_PK's setter and reaches SetValue under the name "BC_PK".
        /// </summary>
        public override Guid PrimaryKey { get { return BC_PK; } set { BC_PK = value; } }

        /// <summary>
        /// [Serializable] binary serialization stores these backing fields, while DataMember on the
        /// properties makes DataContractSerializer go through the accessors, so renaming either
        /// changes the serialized form.
        /// </summary>
        private Guid _BC_PK;
        /// <summary>
        /// The only property marked as the entity key and as non-nullable; every other column here
        /// is nullable.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid BC_PK { get { return _BC_PK; } set { SetValue(ref _BC_PK, value, "BC_PK"); } }
        /// <summary>
        /// Each setter passes its backing field by ref together with the property's own name as a
        /// string, so renaming a property means changing that string too, and the name must still
        /// match the column in the WCModel model.
        /// </summary>
        private Guid? _BC_Catalog_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? BC_Catalog_REF { get { return _BC_Catalog_REF; } set { SetValue(ref _BC_Catalog_REF, value, "BC_Catalog_REF"); } }
        private string _BC_Code;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string BC_Code { get { return _BC_Code; } set { SetValue(ref _BC_Code, value, "BC_Code"); } }
        private string _BC_Item;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string BC_Item { get { return _BC_Item; } set { SetValue(ref _BC_Item, value, "BC_Item"); } }
        private string _BC_ObsText;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string BC_ObsText { get { return _BC_ObsText; } set { SetValue(ref _BC_ObsText, value, "BC_ObsText"); } }
        private DateTime? _BC_Deleted;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? BC_Deleted { get { return _BC_Deleted; } set { SetValue(ref _BC_Deleted, value, "BC_Deleted"); } }
        private string _BC_Text;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string BC_Text { get { return _BC_Text; } set { SetValue(ref _BC_Text, value, "BC_Text"); } }
        private Guid? _BC_Class_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? BC_Class_REF { get { return _BC_Class_REF; } set { SetValue(ref _BC_Class_REF, value, "BC_Class_REF"); } }
        /// <summary>
        /// Stored as a plain nullable int; nothing in this class reads or combines its bits.
        /// </summary>
        private int? _BC_TypeFlags;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? BC_TypeFlags { get { return _BC_TypeFlags; } set { SetValue(ref _BC_TypeFlags, value, "BC_TypeFlags"); } }
    }
}
