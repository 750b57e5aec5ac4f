// Entity model (EF4, generated style): table LIST.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "LIST")]
    [Serializable, DataContract(IsReference = true)]
    public partial class LIST : RecordBase_PK
    {
        /// <summary>
        /// PrimaryKey forwards to LIST_PK, the only key column, so generic code can handle rows of
        /// this table like any other RecordBase_PK entity.
        /// </summary>
        public override Guid PrimaryKey { get { return LIST_PK; } set { LIST_PK = value; } }

        private Guid _LIST_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid LIST_PK { get { return _LIST_PK; } set { SetValue(ref _LIST_PK, value, "LIST_PK"); } }
        private string _LIST_Caption;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string LIST_Caption { get { return _LIST_Caption; } set { SetValue(ref _LIST_Caption, value, "LIST_Caption"); } }
        /// <summary>
        /// LIST_ListClass_FK is a non-nullable Guid, so every row carries a class id. This entity
        /// exposes no navigation property for it, so reaching the referenced row means matching on
        /// this Guid.
        /// </summary>
        private Guid _LIST_ListClass_FK;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public Guid LIST_ListClass_FK { get { return _LIST_ListClass_FK; } set { SetValue(ref _LIST_ListClass_FK, value, "LIST_ListClass_FK"); } }
        /// <summary>
        /// LIST_Item_ID, LIST_Internal and LIST_ItemEx are nullable strings kept side by side. The
        /// class neither relates them to each other nor enforces uniqueness of LIST_Item_ID.
        /// </summary>
        private string _LIST_Item_ID;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string LIST_Item_ID { get { return _LIST_Item_ID; } set { SetValue(ref _LIST_Item_ID, value, "LIST_Item_ID"); } }
        private string _LIST_Internal;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string LIST_Internal { get { return _LIST_Internal; } set { SetValue(ref _LIST_Internal, value, "LIST_Internal"); } }
        private string _LIST_ItemEx;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string LIST_ItemEx { get { return _LIST_ItemEx; } set { SetValue(ref _LIST_ItemEx, value, "LIST_ItemEx"); } }
    }
}
