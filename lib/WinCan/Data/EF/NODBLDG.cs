// Entity model (EF4, generated style): table NODBLDG.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "NODBLDG")]
    [Serializable, DataContract(IsReference = true)]
    public partial class NODBLDG : RecordBase_PK
    {
        /// <summary>
        /// Forwards PrimaryKey to NBL_PK in both directions.
        /// </summary>
        public override Guid PrimaryKey { get { return NBL_PK; } set { NBL_PK = value; } }

        private Guid _NBL_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid NBL_PK { get { return _NBL_PK; } set { SetValue(ref _NBL_PK, value, "NBL_PK"); } }
        /// <summary>
        /// Non-nullable Guid; a new instance holds Guid.Empty here until it is set.
        /// </summary>
        private Guid _NBL_Node_FK;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public Guid NBL_Node_FK { get { return _NBL_Node_FK; } set { SetValue(ref _NBL_Node_FK, value, "NBL_Node_FK"); } }
        /// <summary>
        /// This column carries the NOB_ prefix rather than NBL_, and its SetValue literal matches
        /// the property name as written.
        /// </summary>
        private DateTime? _NOB_Deleted;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? NOB_Deleted { get { return _NOB_Deleted; } set { SetValue(ref _NOB_Deleted, value, "NOB_Deleted"); } }

        /// <summary>
        /// No backing field: get and set go through NODEReference; Value is null when there is no
        /// related NODE to return, and assigning null clears the link.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_NODBLDG_NODE", "NODE")]
        public global::TORLATIX.WinCan.Data.EF.NODE NODE
        {
            get { return NODEReference.Value; }
            set { NODEReference.Value = value; }
        }

        public EntityReference<global::TORLATIX.WinCan.Data.EF.NODE> NODEReference
        {
            // The relationship name "WCModel.FK_NODBLDG_NODE" and role "NODE" must match the
            // model; NODE.NODBLDG names the same relationship from the other end, and a null
            // assigned to NODEReference is ignored.
            get { return Relationships.GetRelatedReference<global::TORLATIX.WinCan.Data.EF.NODE>("WCModel.FK_NODBLDG_NODE", "NODE"); }
            set { if (value != null) Relationships.InitializeRelatedReference<global::TORLATIX.WinCan.Data.EF.NODE>("WCModel.FK_NODBLDG_NODE", "NODE", value); }
        }
    }
}
