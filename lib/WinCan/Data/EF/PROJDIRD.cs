// Entity model (EF4, generated style): table PROJDIRD.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "PROJDIRD")]
    [Serializable, DataContract(IsReference = true)]
    public partial class PROJDIRD : RecordBase_PK
    {
        /// <summary>
        /// Maps the base PrimaryKey to PDIRD_PK, the description row's own key, not to its parent
        /// key.
        /// </summary>
        public override Guid PrimaryKey { get { return PDIRD_PK; } set { PDIRD_PK = value; } }

        private Guid _PDIRD_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid PDIRD_PK { get { return _PDIRD_PK; } set { SetValue(ref _PDIRD_PK, value, "PDIRD_PK"); } }
        private Guid _PDIRD_ProjectDir_FK;
        /// <summary>
        /// PDIRD_ProjectDir_FK is non-nullable in both the CLR type and the model, so every
        /// description row must carry a project directory key.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public Guid PDIRD_ProjectDir_FK { get { return _PDIRD_ProjectDir_FK; } set { SetValue(ref _PDIRD_ProjectDir_FK, value, "PDIRD_ProjectDir_FK"); } }
        private string _PDIRD_Locale;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string PDIRD_Locale { get { return _PDIRD_Locale; } set { SetValue(ref _PDIRD_Locale, value, "PDIRD_Locale"); } }
        private string _PDIRD_Desc;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string PDIRD_Desc { get { return _PDIRD_Desc; } set { SetValue(ref _PDIRD_Desc, value, "PDIRD_Desc"); } }

        /// <summary>
        /// Reference end of the association that PROJDIR exposes as a collection; it reuses the
        /// name PROJDIR_Descriptions, but here it yields the single parent PROJDIR rather than
        /// descriptions.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_PROJDIRD_PROJDIR", "PROJDIR")]
        public global::TORLATIX.WinCan.Data.EF.PROJDIR PROJDIR_Descriptions
        {
            // Reads and writes go through the EntityReference below; Value is null while the
            // parent is neither loaded nor attached, and setting it changes the relationship in
            // the object graph.
            get { return PROJDIR_DescriptionsReference.Value; }
            set { PROJDIR_DescriptionsReference.Value = value; }
        }

        public EntityReference<global::TORLATIX.WinCan.Data.EF.PROJDIR> PROJDIR_DescriptionsReference
        {
            get { return Relationships.GetRelatedReference<global::TORLATIX.WinCan.Data.EF.PROJDIR>("WCModel.FK_PROJDIRD_PROJDIR", "PROJDIR"); }
            // As with the collection setter on PROJDIR, null is ignored; a non-null reference is
            // bound to this entity's relationship manager under the PROJDIR role.
            set { if (value != null) Relationships.InitializeRelatedReference<global::TORLATIX.WinCan.Data.EF.PROJDIR>("WCModel.FK_PROJDIRD_PROJDIR", "PROJDIR", value); }
        }
    }
}
