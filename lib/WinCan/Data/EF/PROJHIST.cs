// Entity model (EF4, generated style): table PROJHIST.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "PROJHIST")]
    [Serializable, DataContract(IsReference = true)]
    public partial class PROJHIST : RecordBase_PK
    {
        /// <summary>
        /// PrimaryKey maps to H_PK, the same property name SECHIST uses, but the two are separate
        /// entity types with separate keys.
        /// </summary>
        public override Guid PrimaryKey { get { return H_PK; } set { H_PK = value; } }

        private Guid _H_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid H_PK { get { return _H_PK; } set { SetValue(ref _H_PK, value, "H_PK"); } }
        private DateTime? _H_Deleted;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? H_Deleted { get { return _H_Deleted; } set { SetValue(ref _H_Deleted, value, "H_Deleted"); } }
        private int? _H_SortOrder;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? H_SortOrder { get { return _H_SortOrder; } set { SetValue(ref _H_SortOrder, value, "H_SortOrder"); } }
        private string _H_Memo;
        /// <summary>
        /// Apart from the key, H_Memo is the only column here marked IsNullable = false, even
        /// though a string can hold null; a null memo therefore conflicts with what the model
        /// declares.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public string H_Memo { get { return _H_Memo; } set { SetValue(ref _H_Memo, value, "H_Memo"); } }
        private Guid? _H_Object_REF;
        /// <summary>
        /// H_Object_REF is a nullable Guid with no navigation property, so the object it names is
        /// neither typed nor loaded through it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? H_Object_REF { get { return _H_Object_REF; } set { SetValue(ref _H_Object_REF, value, "H_Object_REF"); } }
    }
}
