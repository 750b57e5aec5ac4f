// Entity model (EF4, generated style): table CATTRASH.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "CATTRASH")]
    [Serializable, DataContract(IsReference = true)]
    public partial class CATTRASH : RecordBase_PK
    {
        /// <summary>
        /// Forwards PrimaryKey to TRA_PK, so both names share one backing field and one setter.
        /// </summary>
        public override Guid PrimaryKey { get { return TRA_PK; } set { TRA_PK = value; } }

        private Guid _TRA_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid TRA_PK { get { return _TRA_PK; } set { SetValue(ref _TRA_PK, value, "TRA_PK"); } }
        private string _TRA_Table;
        /// <summary>
        /// Plain string with no typed link to any entity, so any value is accepted, including null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string TRA_Table { get { return _TRA_Table; } set { SetValue(ref _TRA_Table, value, "TRA_Table"); } }
        private Guid? _TRA_Record_REF;
        /// <summary>
        /// Nullable Guid with no navigation property or key attribute here, so nothing in the model
        /// ties it to a particular set. Reading it yields only the key value.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? TRA_Record_REF { get { return _TRA_Record_REF; } set { SetValue(ref _TRA_Record_REF, value, "TRA_Record_REF"); } }
        private DateTime? _TRA_Deleted;
        /// <summary>
        /// Nullable timestamp; both null and a set value are valid states for a row.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? TRA_Deleted { get { return _TRA_Deleted; } set { SetValue(ref _TRA_Deleted, value, "TRA_Deleted"); } }
    }
}
