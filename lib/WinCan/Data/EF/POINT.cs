// Entity model (EF4, generated style): table POINT.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "POINT")]
    [Serializable, DataContract(IsReference = true)]
    public partial class POINT : RecordBase_PK
    {
        /// <summary>
        /// PrimaryKey maps to POINT_PK, so shared record code works with points through
        /// RecordBase_PK without knowing the column name.
        /// </summary>
        public override Guid PrimaryKey { get { return POINT_PK; } set { POINT_PK = value; } }

        private Guid _POINT_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid POINT_PK { get { return _POINT_PK; } set { SetValue(ref _POINT_PK, value, "POINT_PK"); } }
        private Guid? _POINT_GeoObject_FK;
        /// <summary>
        /// POINT_GeoObject_FK is a nullable Guid with no navigation property here, so it is a bare
        /// value that nothing in this class resolves to another entity.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? POINT_GeoObject_FK { get { return _POINT_GeoObject_FK; } set { SetValue(ref _POINT_GeoObject_FK, value, "POINT_GeoObject_FK"); } }
        private DateTime? _POINT_Deleted;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? POINT_Deleted { get { return _POINT_Deleted; } set { SetValue(ref _POINT_Deleted, value, "POINT_Deleted"); } }
        private decimal? _POINT_X;
        /// <summary>
        /// The coordinates are nullable decimals set one at a time, so a point can hold X without Y
        /// or Z; code reading them must handle each null separately rather than assume a full
        /// triple.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? POINT_X { get { return _POINT_X; } set { SetValue(ref _POINT_X, value, "POINT_X"); } }
        private decimal? _POINT_Y;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? POINT_Y { get { return _POINT_Y; } set { SetValue(ref _POINT_Y, value, "POINT_Y"); } }
        private decimal? _POINT_Z;
        /// <summary>
        /// Z is nullable like X and Y, so a point without height simply leaves it null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? POINT_Z { get { return _POINT_Z; } set { SetValue(ref _POINT_Z, value, "POINT_Z"); } }
    }
}
