// Entity model (EF4, generated style): table CATPRO.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "CATPRO")]
    [Serializable, DataContract(IsReference = true)]
    public partial class CATPRO : RecordBase_PK
    {
        /// <summary>
        /// Maps the base class's PrimaryKey onto PRO_PK, so both names read and write one backing
        /// field through the same setter: assigning PrimaryKey = g leaves PRO_PK == g, and setting
        /// PRO_PK changes PrimaryKey the same way.
        /// </summary>
        public override Guid PrimaryKey { get { return PRO_PK; } set { PRO_PK = value; } }

        private Guid _PRO_PK;
        /// <summary>
        /// This is the only property in this class flagged as entity key and declared non-nullable.
        /// Every setter here passes its field by reference together with its own property name as a
        /// string, so renaming a property means changing that string as well.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid PRO_PK { get { return _PRO_PK; } set { SetValue(ref _PRO_PK, value, "PRO_PK"); } }
        private string _PRO_Key;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string PRO_Key { get { return _PRO_Key; } set { SetValue(ref _PRO_Key, value, "PRO_Key"); } }
        private string _PRO_Format;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string PRO_Format { get { return _PRO_Format; } set { SetValue(ref _PRO_Format, value, "PRO_Format"); } }
        private DateTime? _PRO_Deleted;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? PRO_Deleted { get { return _PRO_Deleted; } set { SetValue(ref _PRO_Deleted, value, "PRO_Deleted"); } }
        private string _PRO_Description;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string PRO_Description { get { return _PRO_Description; } set { SetValue(ref _PRO_Description, value, "PRO_Description"); } }
        private Guid? _PRO_Catalog_REF;
        /// <summary>
        /// Nullable Guid, so a CATPRO row can exist with no catalog reference at all. Test HasValue
        /// before reading Value, which throws InvalidOperationException when the value is null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? PRO_Catalog_REF { get { return _PRO_Catalog_REF; } set { SetValue(ref _PRO_Catalog_REF, value, "PRO_Catalog_REF"); } }
        private bool? _PRO_IsStart;
        /// <summary>
        /// Three-valued flag that can hold null, true or false. Readers need a default for null,
        /// e.g. PRO_IsStart ?? false.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public bool? PRO_IsStart { get { return _PRO_IsStart; } set { SetValue(ref _PRO_IsStart, value, "PRO_IsStart"); } }
    }
}
