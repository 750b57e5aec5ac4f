// Entity model (EF4, generated style): table SECMES.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "SECMES")]
    [Serializable, DataContract(IsReference = true)]
    public partial class SECMES : RecordBase_PK
    {
        /// <summary>
        /// Maps the base class's PrimaryKey onto MES_PK in both directions. The setter goes through
        /// the MES_PK property, so base-class code that assigns the key takes the same SetValue
        /// path as a direct assignment to MES_PK.
        /// </summary>
        public override Guid PrimaryKey { get { return MES_PK; } set { MES_PK = value; } }

        private Guid _MES_PK;
        /// <summary>
        /// EntityKeyProperty = true makes this the only key-marked scalar in the class, so EF
        /// identifies the row by it. It is non-nullable, and PrimaryKey reads and writes this same
        /// backing field.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid MES_PK { get { return _MES_PK; } set { SetValue(ref _MES_PK, value, "MES_PK"); } }
        private Guid _MES_Inspection_FK;
        /// <summary>
        /// Non-nullable link to the inspection row. It is kept apart from the SECINSP navigation
        /// property below, and nothing in this class copies one into the other.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public Guid MES_Inspection_FK { get { return _MES_Inspection_FK; } set { SetValue(ref _MES_Inspection_FK, value, "MES_Inspection_FK"); } }
        private string _MES_Key;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string MES_Key { get { return _MES_Key; } set { SetValue(ref _MES_Key, value, "MES_Key"); } }
        private string _MES_Type;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string MES_Type { get { return _MES_Type; } set { SetValue(ref _MES_Type, value, "MES_Type"); } }
        private DateTime? _MES_Date;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? MES_Date { get { return _MES_Date; } set { SetValue(ref _MES_Date, value, "MES_Date"); } }
        private string _MES_Method;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string MES_Method { get { return _MES_Method; } set { SetValue(ref _MES_Method, value, "MES_Method"); } }

        /// <summary>
        /// Both get and set go through SECINSPReference, so they always act on the same
        /// EntityReference, the one EF holds under FK_SECMES_SECINSP. Unlike the scalars, the
        /// navigation properties carry no DataMember, so DataContract serialization writes only the
        /// scalar columns.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_SECMES_SECINSP", "SECINSP")]
        public global::TORLATIX.WinCan.Data.EF.SECINSP SECINSP
        {
            get { return SECINSPReference.Value; }
            set { SECINSPReference.Value = value; }
        }

        public EntityReference<global::TORLATIX.WinCan.Data.EF.SECINSP> SECINSPReference
        {
            get { return Relationships.GetRelatedReference<global::TORLATIX.WinCan.Data.EF.SECINSP>("WCModel.FK_SECMES_SECINSP", "SECINSP"); }
            // A null assignment is skipped and the existing reference is left in place. A non-null
            // one is handed to InitializeRelatedReference, which attaches an EntityReference that
            // was created outside this object.
            set { if (value != null) Relationships.InitializeRelatedReference<global::TORLATIX.WinCan.Data.EF.SECINSP>("WCModel.FK_SECMES_SECINSP", "SECINSP", value); }
        }

        /// <summary>
        /// The relationship name and role here match SECMESPNT.SECMESReference, and that match is
        /// what joins the two ends into one association. The collection belongs to the relationship
        /// manager, so callers add and remove items through it, and the setter ignores null.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_SECMESPNT_SECMES", "SECMESPNT")]
        public EntityCollection<global::TORLATIX.WinCan.Data.EF.SECMESPNT> SECMESPNT
        {
            get { return Relationships.GetRelatedCollection<global::TORLATIX.WinCan.Data.EF.SECMESPNT>("WCModel.FK_SECMESPNT_SECMES", "SECMESPNT"); }
            set { if (value != null) Relationships.InitializeRelatedCollection<global::TORLATIX.WinCan.Data.EF.SECMESPNT>("WCModel.FK_SECMESPNT_SECMES", "SECMESPNT", value); }
        }
    }
}
