// Entity model (EF4, generated style): table UGRIGHTS.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "UGRIGHTS")]
    [Serializable, DataContract(IsReference = true)]
    public partial class UGRIGHTS : RecordBase_PK
    {
        /// <summary>
        /// PrimaryKey is forwarded to UGR_PK, so base-class key assignments pass through SetValue
        /// like direct ones.
        /// </summary>
        public override Guid PrimaryKey { get { return UGR_PK; } set { UGR_PK = value; } }

        private Guid _UGR_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid UGR_PK { get { return _UGR_PK; } set { SetValue(ref _UGR_PK, value, "UGR_PK"); } }
        /// <summary>
        /// UGR_UserGroup_FK is a non-nullable scalar, so every rights row carries a group key. The
        /// USERGROUP navigation property below resolves the group through FK_UGRIGHTS_USERGROUP
        /// instead.
        /// </summary>
        private Guid _UGR_UserGroup_FK;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public Guid UGR_UserGroup_FK { get { return _UGR_UserGroup_FK; } set { SetValue(ref _UGR_UserGroup_FK, value, "UGR_UserGroup_FK"); } }
        private string _UGR_Key;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string UGR_Key { get { return _UGR_Key; } set { SetValue(ref _UGR_Key, value, "UGR_Key"); } }
        private string _UGR_Description;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string UGR_Description { get { return _UGR_Description; } set { SetValue(ref _UGR_Description, value, "UGR_Description"); } }
        /// <summary>
        /// The four Allow flags are bool?, so each has three states, and null is distinct from
        /// false. A test such as UGR_AllowAdd == true yields false for both null and false, while
        /// reading .Value on a null flag throws.
        /// </summary>
        private bool? _UGR_AllowAdd;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public bool? UGR_AllowAdd { get { return _UGR_AllowAdd; } set { SetValue(ref _UGR_AllowAdd, value, "UGR_AllowAdd"); } }
        private bool? _UGR_AllowDelete;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public bool? UGR_AllowDelete { get { return _UGR_AllowDelete; } set { SetValue(ref _UGR_AllowDelete, value, "UGR_AllowDelete"); } }
        private bool? _UGR_AllowEdit;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public bool? UGR_AllowEdit { get { return _UGR_AllowEdit; } set { SetValue(ref _UGR_AllowEdit, value, "UGR_AllowEdit"); } }
        private bool? _UGR_AllowView;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public bool? UGR_AllowView { get { return _UGR_AllowView; } set { SetValue(ref _UGR_AllowView, value, "UGR_AllowView"); } }

        /// <summary>
        /// The getter and setter delegate to USERGROUPReference.Value. The WCModel namespace,
        /// FK_UGRIGHTS_USERGROUP and the USERGROUP role must match the strings in that reference.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_UGRIGHTS_USERGROUP", "USERGROUP")]
        public global::TORLATIX.WinCan.Data.EF.USERGROUP USERGROUP
        {
            get { return USERGROUPReference.Value; }
            set { USERGROUPReference.Value = value; }
        }

        /// <summary>
        /// Assigning null is ignored and keeps the current reference. A non-null reference is
        /// passed to InitializeRelatedReference. The property carries no DataMember attribute, so
        /// data-contract serialization skips it.
        /// </summary>
        public EntityReference<global::TORLATIX.WinCan.Data.EF.USERGROUP> USERGROUPReference
        {
            get { return Relationships.GetRelatedReference<global::TORLATIX.WinCan.Data.EF.USERGROUP>("WCModel.FK_UGRIGHTS_USERGROUP", "USERGROUP"); }
            set { if (value != null) Relationships.InitializeRelatedReference<global::TORLATIX.WinCan.Data.EF.USERGROUP>("WCModel.FK_UGRIGHTS_USERGROUP", "USERGROUP", value); }
        }
    }
}
