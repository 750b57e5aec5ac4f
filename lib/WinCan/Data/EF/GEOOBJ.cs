// Entity model (EF4, generated style): table GEOOBJ.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "GEOOBJ")]
    [Serializable, DataContract(IsReference = true)]
    public partial class GEOOBJ : RecordBase_PK
    {
        /// <summary>
        /// PrimaryKey is the base-class hook through which shared code reads and writes the key. It
        /// forwards to GO_PK, so a write here goes through the same SetValue call as a direct write
        /// to GO_PK.
        /// </summary>
        public override Guid PrimaryKey { get { return GO_PK; } set { GO_PK = value; } }

        /// <summary>
        /// GO_PK is the only property flagged EntityKeyProperty = true, and its type is
        /// non-nullable to match IsNullable = false.
        /// </summary>
        private Guid _GO_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid GO_PK { get { return _GO_PK; } set { SetValue(ref _GO_PK, value, "GO_PK"); } }
        private string _GO_Owner;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string GO_Owner { get { return _GO_Owner; } set { SetValue(ref _GO_Owner, value, "GO_Owner"); } }
        private int? _GO_Type;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? GO_Type { get { return _GO_Type; } set { SetValue(ref _GO_Type, value, "GO_Type"); } }
        private DateTime? _GO_Deleted;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? GO_Deleted { get { return _GO_Deleted; } set { SetValue(ref _GO_Deleted, value, "GO_Deleted"); } }
        /// <summary>
        /// Each coordinate is a nullable decimal, so a missing value stays null rather than reading
        /// as 0. The three are independent, so any subset may be set.
        /// </summary>
        private decimal? _GO_Z_Reference;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? GO_Z_Reference { get { return _GO_Z_Reference; } set { SetValue(ref _GO_Z_Reference, value, "GO_Z_Reference"); } }
        private decimal? _GO_Y_Reference;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? GO_Y_Reference { get { return _GO_Y_Reference; } set { SetValue(ref _GO_Y_Reference, value, "GO_Y_Reference"); } }
        private decimal? _GO_X_Reference;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? GO_X_Reference { get { return _GO_X_Reference; } set { SetValue(ref _GO_X_Reference, value, "GO_X_Reference"); } }

        /// <summary>
        /// The collection comes from Relationships by association name and target role, and both
        /// strings must match those used by GEOOBJX.GEOOBJReference. It has no DataMember, so
        /// data-contract serialization leaves it out. A null assignment is skipped.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_GEOOBJX_GEOOBJ", "GEOOBJX")]
        public EntityCollection<global::TORLATIX.WinCan.Data.EF.GEOOBJX> GEOOBJX
        {
            get { return Relationships.GetRelatedCollection<global::TORLATIX.WinCan.Data.EF.GEOOBJX>("WCModel.FK_GEOOBJX_GEOOBJ", "GEOOBJX"); }
            set { if (value != null) Relationships.InitializeRelatedCollection<global::TORLATIX.WinCan.Data.EF.GEOOBJX>("WCModel.FK_GEOOBJX_GEOOBJ", "GEOOBJX", value); }
        }
    }
}
