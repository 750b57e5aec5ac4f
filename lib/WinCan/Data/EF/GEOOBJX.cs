// Entity model (EF4, generated style): table GEOOBJX.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "GEOOBJX")]
    [Serializable, DataContract(IsReference = true)]
    public partial class GEOOBJX : RecordBase_PK
    {
        /// <summary>
        /// PrimaryKey forwards to GOX_PK both ways, so code written against the base type reaches
        /// this table's key column without knowing its name.
        /// </summary>
        public override Guid PrimaryKey { get { return GOX_PK; } set { GOX_PK = value; } }

        private Guid _GOX_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid GOX_PK { get { return _GOX_PK; } set { SetValue(ref _GOX_PK, value, "GOX_PK"); } }
        /// <summary>
        /// GOX_GeoObject_FK is non-nullable, so every row must name a parent GEOOBJ. GOX_Record_REF
        /// below is nullable and has no navigation property here, so it is only a stored Guid.
        /// </summary>
        private Guid _GOX_GeoObject_FK;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public Guid GOX_GeoObject_FK { get { return _GOX_GeoObject_FK; } set { SetValue(ref _GOX_GeoObject_FK, value, "GOX_GeoObject_FK"); } }
        private Guid? _GOX_Record_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? GOX_Record_REF { get { return _GOX_Record_REF; } set { SetValue(ref _GOX_Record_REF, value, "GOX_Record_REF"); } }

        /// <summary>
        /// The property is a shortcut over GEOOBJReference.Value and does not filter null, so
        /// assigning null here passes straight through to the reference.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_GEOOBJX_GEOOBJ", "GEOOBJ")]
        public global::TORLATIX.WinCan.Data.EF.GEOOBJ GEOOBJ
        {
            get { return GEOOBJReference.Value; }
            set { GEOOBJReference.Value = value; }
        }

        /// <summary>
        /// This uses the same association name as GEOOBJ.GEOOBJX with the opposite role, which is
        /// how both ends resolve to one relationship. The setter ignores null.
        /// </summary>
        public EntityReference<global::TORLATIX.WinCan.Data.EF.GEOOBJ> GEOOBJReference
        {
            get { return Relationships.GetRelatedReference<global::TORLATIX.WinCan.Data.EF.GEOOBJ>("WCModel.FK_GEOOBJX_GEOOBJ", "GEOOBJ"); }
            set { if (value != null) Relationships.InitializeRelatedReference<global::TORLATIX.WinCan.Data.EF.GEOOBJ>("WCModel.FK_GEOOBJX_GEOOBJ", "GEOOBJ", value); }
        }
    }
}
