// Entity model (EF4, generated style): table NODENTRY.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "NODENTRY")]
    [Serializable, DataContract(IsReference = true)]
    public partial class NODENTRY : RecordBase_PK
    {
        /// <summary>
        /// Forwards PrimaryKey to NOE_PK in both directions.
        /// </summary>
        public override Guid PrimaryKey { get { return NOE_PK; } set { NOE_PK = value; } }

        private Guid _NOE_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid NOE_PK { get { return _NOE_PK; } set { SetValue(ref _NOE_PK, value, "NOE_PK"); } }
        /// <summary>
        /// Non-nullable Guid; a new entry reads Guid.Empty here until assigned, while the NODE
        /// navigation below is resolved separately through FK_NODENTRY_NODE.
        /// </summary>
        private Guid _NOE_Node_FK;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public Guid NOE_Node_FK { get { return _NOE_Node_FK; } set { SetValue(ref _NOE_Node_FK, value, "NOE_Node_FK"); } }
        /// <summary>
        /// int?, so null means no position was given; no range is enforced here, and any int is
        /// accepted.
        /// </summary>
        private int? _NOE_ClockPosition;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? NOE_ClockPosition { get { return _NOE_ClockPosition; } set { SetValue(ref _NOE_ClockPosition, value, "NOE_ClockPosition"); } }
        private DateTime? _NOE_Deleted;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? NOE_Deleted { get { return _NOE_Deleted; } set { SetValue(ref _NOE_Deleted, value, "NOE_Deleted"); } }
        /// <summary>
        /// decimal?, so an unset drop (null) and a drop of 0 are different values.
        /// </summary>
        private decimal? _NOE_Drop;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? NOE_Drop { get { return _NOE_Drop; } set { SetValue(ref _NOE_Drop, value, "NOE_Drop"); } }
        private string _NOE_Key;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string NOE_Key { get { return _NOE_Key; } set { SetValue(ref _NOE_Key, value, "NOE_Key"); } }
        /// <summary>
        /// Nullable Guid with no navigation property here; it is stored as a value only.
        /// </summary>
        private Guid? _NOE_Section_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? NOE_Section_REF { get { return _NOE_Section_REF; } set { SetValue(ref _NOE_Section_REF, value, "NOE_Section_REF"); } }
        private string _NOE_Type;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string NOE_Type { get { return _NOE_Type; } set { SetValue(ref _NOE_Type, value, "NOE_Type"); } }
        /// <summary>
        /// MPDATE is the only column here without the NOE_ prefix; its SetValue literal is
        /// "MPDATE", matching the property as written.
        /// </summary>
        private DateTime? _MPDATE;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? MPDATE { get { return _MPDATE; } set { SetValue(ref _MPDATE, value, "MPDATE"); } }

        /// <summary>
        /// No backing field: the parent node is read and written through NODEReference, so Value is
        /// null when there is no related NODE to return. NODE.NODENTRY names the same relationship
        /// from the parent side.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_NODENTRY_NODE", "NODE")]
        public global::TORLATIX.WinCan.Data.EF.NODE NODE
        {
            get { return NODEReference.Value; }
            set { NODEReference.Value = value; }
        }

        public EntityReference<global::TORLATIX.WinCan.Data.EF.NODE> NODEReference
        {
            get { return Relationships.GetRelatedReference<global::TORLATIX.WinCan.Data.EF.NODE>("WCModel.FK_NODENTRY_NODE", "NODE"); }
            // Assigning null to NODEReference is ignored; only a non-null reference is
            // initialized.
            set { if (value != null) Relationships.InitializeRelatedReference<global::TORLATIX.WinCan.Data.EF.NODE>("WCModel.FK_NODENTRY_NODE", "NODE", value); }
        }
    }
}
