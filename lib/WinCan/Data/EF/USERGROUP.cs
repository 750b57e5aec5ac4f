// Entity model (EF4, generated style): table USERGROUP.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "USERGROUP")]
    [Serializable, DataContract(IsReference = true)]
    public partial class USERGROUP : RecordBase_PK
    {
        /// <summary>
        /// Maps the base class's PrimaryKey onto UG_PK, the entity key of this table.
        /// </summary>
        public override Guid PrimaryKey { get { return UG_PK; } set { UG_PK = value; } }

        private Guid _UG_PK;
        /// <summary>
        /// Marked EntityKeyProperty = true, the flag that EF and CatalogDatabase.FindPK's
        /// reflection use to find the key. It is a non-nullable Guid, so a new group holds
        /// Guid.Empty until it is set.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid UG_PK { get { return _UG_PK; } set { SetValue(ref _UG_PK, value, "UG_PK"); } }
        private string _UG_Key;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string UG_Key { get { return _UG_Key; } set { SetValue(ref _UG_Key, value, "UG_Key"); } }
        private int? _UG_Level;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? UG_Level { get { return _UG_Level; } set { SetValue(ref _UG_Level, value, "UG_Level"); } }
        private string _UG_Description;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string UG_Description { get { return _UG_Description; } set { SetValue(ref _UG_Description, value, "UG_Description"); } }
        /// <summary>
        /// A plain nullable Guid with no navigation property: reading it yields only the key, and
        /// nothing here loads the record it points to.
        /// </summary>
        private Guid? _UG_Mandator_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? UG_Mandator_REF { get { return _UG_Mandator_REF; } set { SetValue(ref _UG_Mandator_REF, value, "UG_Mandator_REF"); } }
        /// <summary>
        /// Non-null marks the group deleted, following the _Deleted suffix that CleanDatabase keys
        /// on.
        /// </summary>
        private DateTime? _UG_Deleted;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? UG_Deleted { get { return _UG_Deleted; } set { SetValue(ref _UG_Deleted, value, "UG_Deleted"); } }

        /// <summary>
        /// The related rights rows are reached through the entity's RelationshipManager by the
        /// relationship name "WCModel.FK_UGRIGHTS_USERGROUP" and the target role "UGRIGHTS". Both
        /// strings must match the model's association.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_UGRIGHTS_USERGROUP", "UGRIGHTS")]
        public EntityCollection<global::TORLATIX.WinCan.Data.EF.UGRIGHTS> UGRIGHTS
        {
            get { return Relationships.GetRelatedCollection<global::TORLATIX.WinCan.Data.EF.UGRIGHTS>("WCModel.FK_UGRIGHTS_USERGROUP", "UGRIGHTS"); }
            // Assigning null is ignored and leaves the current collection in place. A non-null
            // collection goes to InitializeRelatedCollection, the EF call for attaching a
            // collection, such as one rebuilt by deserialization.
            set { if (value != null) Relationships.InitializeRelatedCollection<global::TORLATIX.WinCan.Data.EF.UGRIGHTS>("WCModel.FK_UGRIGHTS_USERGROUP", "UGRIGHTS", value); }
        }
    }
}
