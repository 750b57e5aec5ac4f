// Entity model (EF4, generated style): table NODPART.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "NODPART")]
    [Serializable, DataContract(IsReference = true)]
    public partial class NODPART : RecordBase_PK
    {
        /// <summary>
        /// PrimaryKey maps onto NOP_PK in both directions, so a write through RecordBase_PK reaches
        /// SetValue under the name "NOP_PK".
        /// </summary>
        public override Guid PrimaryKey { get { return NOP_PK; } set { NOP_PK = value; } }

        private Guid _NOP_PK;
        /// <summary>
        /// NOP_PK is the EF entity key. It is a non-nullable Guid, so an unset key is Guid.Empty.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid NOP_PK { get { return _NOP_PK; } set { SetValue(ref _NOP_PK, value, "NOP_PK"); } }
        /// <summary>
        /// NOP_Node_FK is a plain non-nullable column and is not tied to NODEReference in this
        /// class. Assigning NODE leaves this Guid as it was, and an unset value is Guid.Empty.
        /// </summary>
        private Guid _NOP_Node_FK;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public Guid NOP_Node_FK { get { return _NOP_Node_FK; } set { SetValue(ref _NOP_Node_FK, value, "NOP_Node_FK"); } }
        private DateTime? _NOP_Deleted;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? NOP_Deleted { get { return _NOP_Deleted; } set { SetValue(ref _NOP_Deleted, value, "NOP_Deleted"); } }
        /// <summary>
        /// The depth, exit and height columns are nullable decimals, so null, meaning no value
        /// stored, stays distinct from a stored 0.
        /// </summary>
        private decimal? _NOP_DepthTo;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? NOP_DepthTo { get { return _NOP_DepthTo; } set { SetValue(ref _NOP_DepthTo, value, "NOP_DepthTo"); } }
        private decimal? _NOP_Exit;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? NOP_Exit { get { return _NOP_Exit; } set { SetValue(ref _NOP_Exit, value, "NOP_Exit"); } }
        private decimal? _NOP_Height;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? NOP_Height { get { return _NOP_Height; } set { SetValue(ref _NOP_Height, value, "NOP_Height"); } }
        /// <summary>
        /// NOP_InsertType is a nullable int code. This class gives it no meaning or range, and null
        /// is distinct from 0.
        /// </summary>
        private int? _NOP_InsertType;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? NOP_InsertType { get { return _NOP_InsertType; } set { SetValue(ref _NOP_InsertType, value, "NOP_InsertType"); } }
        private string _NOP_Material;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string NOP_Material { get { return _NOP_Material; } set { SetValue(ref _NOP_Material, value, "NOP_Material"); } }
        private int? _NOP_RingCount;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? NOP_RingCount { get { return _NOP_RingCount; } set { SetValue(ref _NOP_RingCount, value, "NOP_RingCount"); } }
        private string _NOP_Shape;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string NOP_Shape { get { return _NOP_Shape; } set { SetValue(ref _NOP_Shape, value, "NOP_Shape"); } }
        /// <summary>
        /// NOP_Size1 and NOP_Size2 are independent nullable columns, so either can be set while the
        /// other stays null.
        /// </summary>
        private decimal? _NOP_Size1;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? NOP_Size1 { get { return _NOP_Size1; } set { SetValue(ref _NOP_Size1, value, "NOP_Size1"); } }
        private decimal? _NOP_Size2;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? NOP_Size2 { get { return _NOP_Size2; } set { SetValue(ref _NOP_Size2, value, "NOP_Size2"); } }
        /// <summary>
        /// NOP_SortOrder is nullable, so code that orders NODPART rows by it must decide where rows
        /// holding null go.
        /// </summary>
        private int? _NOP_SortOrder;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? NOP_SortOrder { get { return _NOP_SortOrder; } set { SetValue(ref _NOP_SortOrder, value, "NOP_SortOrder"); } }
        private string _NOP_Type;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string NOP_Type { get { return _NOP_Type; } set { SetValue(ref _NOP_Type, value, "NOP_Type"); } }

        /// <summary>
        /// The NODE property passes straight through NODEReference.Value under the FK_NODPART_NODE
        /// association. It holds only what that reference currently holds.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_NODPART_NODE", "NODE")]
        public global::TORLATIX.WinCan.Data.EF.NODE NODE
        {
            get { return NODEReference.Value; }
            set { NODEReference.Value = value; }
        }

        public EntityReference<global::TORLATIX.WinCan.Data.EF.NODE> NODEReference
        {
            get { return Relationships.GetRelatedReference<global::TORLATIX.WinCan.Data.EF.NODE>("WCModel.FK_NODPART_NODE", "NODE"); }
            // Assigning null is ignored and keeps the existing reference. A non-null value is
            // registered with the same relationship and role strings as the getter, which must
            // match each other.
            set { if (value != null) Relationships.InitializeRelatedReference<global::TORLATIX.WinCan.Data.EF.NODE>("WCModel.FK_NODPART_NODE", "NODE", value); }
        }
    }
}
