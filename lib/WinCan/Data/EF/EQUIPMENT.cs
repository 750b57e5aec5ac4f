// Entity model (EF4, generated style): table EQUIPMENT.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "EQUIPMENT")]
    [Serializable, DataContract(IsReference = true)]
    public partial class EQUIPMENT : RecordBase_PK
    {
        /// <summary>
        /// Forwards PrimaryKey to EQ_PK, sharing one backing field.
        /// </summary>
        public override Guid PrimaryKey { get { return EQ_PK; } set { EQ_PK = value; } }

        private Guid _EQ_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid EQ_PK { get { return _EQ_PK; } set { SetValue(ref _EQ_PK, value, "EQ_PK"); } }
        private DateTime? _EQ_Deleted;
        /// <summary>
        /// Nullable timestamp; both null and a set value are valid states for a row.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? EQ_Deleted { get { return _EQ_Deleted; } set { SetValue(ref _EQ_Deleted, value, "EQ_Deleted"); } }
        private int? _EQ_SortOrder;
        /// <summary>
        /// Nullable int, so any sort by it needs a rule for null. Comparer&lt;int?&gt;.Default
        /// ranks null below every value, so LINQ to Objects OrderBy puts rows holding null first.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? EQ_SortOrder { get { return _EQ_SortOrder; } set { SetValue(ref _EQ_SortOrder, value, "EQ_SortOrder"); } }
        private string _EQ_Display;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string EQ_Display { get { return _EQ_Display; } set { SetValue(ref _EQ_Display, value, "EQ_Display"); } }
    }
}
