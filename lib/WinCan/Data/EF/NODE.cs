// Entity model (EF4, generated style): table NODE.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "NODE")]
    [Serializable, DataContract(IsReference = true)]
    public partial class NODE : RecordBase_PK
    {
        /// <summary>
        /// Forwards the base class's PrimaryKey to OBJ_PK, so a key set through either name ends in
        /// the same SetValue call.
        /// </summary>
        public override Guid PrimaryKey { get { return OBJ_PK; } set { OBJ_PK = value; } }

        /// <summary>
        /// Backs the entity key; non-nullable, so a new NODE reads Guid.Empty until a key is
        /// assigned.
        /// </summary>
        private Guid _OBJ_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid OBJ_PK { get { return _OBJ_PK; } set { SetValue(ref _OBJ_PK, value, "OBJ_PK"); } }
        private string _OBJ_Key;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBJ_Key { get { return _OBJ_Key; } set { SetValue(ref _OBJ_Key, value, "OBJ_Key"); } }
        /// <summary>
        /// A non-nullable Guid; the PROJECT navigation below reaches the related project through
        /// relationship FK_NODE_PROJECT rather than by reading this value, so the two are separate
        /// members.
        /// </summary>
        private Guid _OBJ_Project_FK;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public Guid OBJ_Project_FK { get { return _OBJ_Project_FK; } set { SetValue(ref _OBJ_Project_FK, value, "OBJ_Project_FK"); } }
        private DateTime? _OBJ_Deleted;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? OBJ_Deleted { get { return _OBJ_Deleted; } set { SetValue(ref _OBJ_Deleted, value, "OBJ_Deleted"); } }
        /// <summary>
        /// decimal? rather than decimal, so an unset depth (null) stays distinct from a depth of 0.
        /// </summary>
        private decimal? _OBJ_DepthToInvert;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? OBJ_DepthToInvert { get { return _OBJ_DepthToInvert; } set { SetValue(ref _OBJ_DepthToInvert, value, "OBJ_DepthToInvert"); } }
        /// <summary>
        /// A nullable Guid with no navigation property; it is carried as a value only.
        /// </summary>
        private Guid? _OBJ_Point_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? OBJ_Point_REF { get { return _OBJ_Point_REF; } set { SetValue(ref _OBJ_Point_REF, value, "OBJ_Point_REF"); } }
        /// <summary>
        /// Plain string column; nothing in this class parses or checks its content.
        /// </summary>
        private string _OBJ_Shape_WKT;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBJ_Shape_WKT { get { return _OBJ_Shape_WKT; } set { SetValue(ref _OBJ_Shape_WKT, value, "OBJ_Shape_WKT"); } }
        private decimal? _OBJ_Size1;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? OBJ_Size1 { get { return _OBJ_Size1; } set { SetValue(ref _OBJ_Size1, value, "OBJ_Size1"); } }
        /// <summary>
        /// A free nullable string; nothing here limits its values.
        /// </summary>
        private string _OBJ_Type;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBJ_Type { get { return _OBJ_Type; } set { SetValue(ref _OBJ_Type, value, "OBJ_Type"); } }
        /// <summary>
        /// The eight V_OBJ_NODPART_*_REF columns are nullable Guids with no navigation properties;
        /// they are separate from the NODPART collection below, which is filled through
        /// relationship FK_NODPART_NODE and not from these values.
        /// </summary>
        private Guid? _V_OBJ_NODPART_ACC_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? V_OBJ_NODPART_ACC_REF { get { return _V_OBJ_NODPART_ACC_REF; } set { SetValue(ref _V_OBJ_NODPART_ACC_REF, value, "V_OBJ_NODPART_ACC_REF"); } }
        private Guid? _V_OBJ_NODPART_BEN_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? V_OBJ_NODPART_BEN_REF { get { return _V_OBJ_NODPART_BEN_REF; } set { SetValue(ref _V_OBJ_NODPART_BEN_REF, value, "V_OBJ_NODPART_BEN_REF"); } }
        private Guid? _V_OBJ_NODPART_CHA_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? V_OBJ_NODPART_CHA_REF { get { return _V_OBJ_NODPART_CHA_REF; } set { SetValue(ref _V_OBJ_NODPART_CHA_REF, value, "V_OBJ_NODPART_CHA_REF"); } }
        private Guid? _V_OBJ_NODPART_CHN_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? V_OBJ_NODPART_CHN_REF { get { return _V_OBJ_NODPART_CHN_REF; } set { SetValue(ref _V_OBJ_NODPART_CHN_REF, value, "V_OBJ_NODPART_CHN_REF"); } }
        private Guid? _V_OBJ_NODPART_COV_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? V_OBJ_NODPART_COV_REF { get { return _V_OBJ_NODPART_COV_REF; } set { SetValue(ref _V_OBJ_NODPART_COV_REF, value, "V_OBJ_NODPART_COV_REF"); } }
        private Guid? _V_OBJ_NODPART_SHA_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? V_OBJ_NODPART_SHA_REF { get { return _V_OBJ_NODPART_SHA_REF; } set { SetValue(ref _V_OBJ_NODPART_SHA_REF, value, "V_OBJ_NODPART_SHA_REF"); } }
        private Guid? _V_OBJ_NODPART_TAP_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? V_OBJ_NODPART_TAP_REF { get { return _V_OBJ_NODPART_TAP_REF; } set { SetValue(ref _V_OBJ_NODPART_TAP_REF, value, "V_OBJ_NODPART_TAP_REF"); } }
        private Guid? _V_OBJ_NODPART_TOP_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? V_OBJ_NODPART_TOP_REF { get { return _V_OBJ_NODPART_TOP_REF; } set { SetValue(ref _V_OBJ_NODPART_TOP_REF, value, "V_OBJ_NODPART_TOP_REF"); } }

        /// <summary>
        /// PROJECT has no backing field; get and set go through PROJECTReference each time. Value
        /// is null when there is no related project to return, and assigning null clears the link.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_NODE_PROJECT", "PROJECT")]
        public global::TORLATIX.WinCan.Data.EF.PROJECT PROJECT
        {
            get { return PROJECTReference.Value; }
            set { PROJECTReference.Value = value; }
        }

        public EntityReference<global::TORLATIX.WinCan.Data.EF.PROJECT> PROJECTReference
        {
            get { return Relationships.GetRelatedReference<global::TORLATIX.WinCan.Data.EF.PROJECT>("WCModel.FK_NODE_PROJECT", "PROJECT"); }
            // Only a non-null reference reaches InitializeRelatedReference; assigning null to
            // PROJECTReference does nothing, and every navigation setter in these types uses the
            // same guard.
            set { if (value != null) Relationships.InitializeRelatedReference<global::TORLATIX.WinCan.Data.EF.PROJECT>("WCModel.FK_NODE_PROJECT", "PROJECT", value); }
        }

        /// <summary>
        /// Child inspections; the getter returns the relationship manager's collection for
        /// "WCModel.FK_NODINSP_NODE", so callers add to and remove from it rather than replace it,
        /// and its contents depend on what has been loaded or attached. NODINSP.NODE names the same
        /// relationship from the child side.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_NODINSP_NODE", "NODINSP")]
        public EntityCollection<global::TORLATIX.WinCan.Data.EF.NODINSP> NODINSP
        {
            get { return Relationships.GetRelatedCollection<global::TORLATIX.WinCan.Data.EF.NODINSP>("WCModel.FK_NODINSP_NODE", "NODINSP"); }
            set { if (value != null) Relationships.InitializeRelatedCollection<global::TORLATIX.WinCan.Data.EF.NODINSP>("WCModel.FK_NODINSP_NODE", "NODINSP", value); }
        }

        /// <summary>
        /// Same pattern as NODINSP for relationship FK_NODPART_NODE with role NODPART; the role
        /// string must match the model's end name.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_NODPART_NODE", "NODPART")]
        public EntityCollection<global::TORLATIX.WinCan.Data.EF.NODPART> NODPART
        {
            get { return Relationships.GetRelatedCollection<global::TORLATIX.WinCan.Data.EF.NODPART>("WCModel.FK_NODPART_NODE", "NODPART"); }
            set { if (value != null) Relationships.InitializeRelatedCollection<global::TORLATIX.WinCan.Data.EF.NODPART>("WCModel.FK_NODPART_NODE", "NODPART", value); }
        }

        /// <summary>
        /// Pairs with NODENTRY.NODE under FK_NODENTRY_NODE; both ends name the same relationship,
        /// which is how the relationship manager ties them together.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_NODENTRY_NODE", "NODENTRY")]
        public EntityCollection<global::TORLATIX.WinCan.Data.EF.NODENTRY> NODENTRY
        {
            get { return Relationships.GetRelatedCollection<global::TORLATIX.WinCan.Data.EF.NODENTRY>("WCModel.FK_NODENTRY_NODE", "NODENTRY"); }
            set { if (value != null) Relationships.InitializeRelatedCollection<global::TORLATIX.WinCan.Data.EF.NODENTRY>("WCModel.FK_NODENTRY_NODE", "NODENTRY", value); }
        }

        /// <summary>
        /// Pairs with NODBLDG.NODE under FK_NODBLDG_NODE. None of the navigation members carry
        /// DataMember, so a data-contract round trip of a NODE carries its scalar columns,
        /// including OBJ_Project_FK, but not these related objects.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_NODBLDG_NODE", "NODBLDG")]
        public EntityCollection<global::TORLATIX.WinCan.Data.EF.NODBLDG> NODBLDG
        {
            get { return Relationships.GetRelatedCollection<global::TORLATIX.WinCan.Data.EF.NODBLDG>("WCModel.FK_NODBLDG_NODE", "NODBLDG"); }
            set { if (value != null) Relationships.InitializeRelatedCollection<global::TORLATIX.WinCan.Data.EF.NODBLDG>("WCModel.FK_NODBLDG_NODE", "NODBLDG", value); }
        }
    }
}
