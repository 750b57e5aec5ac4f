// Entity model (EF4, generated style): table SECMESPNT.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "SECMESPNT")]
    [Serializable, DataContract(IsReference = true)]
    public partial class SECMESPNT : RecordBase_PK
    {
        /// <summary>
        /// Forwards the base class's PrimaryKey to MP_PK, so the base class and the MP_PK property
        /// share one value and one setter path.
        /// </summary>
        public override Guid PrimaryKey { get { return MP_PK; } set { MP_PK = value; } }

        private Guid _MP_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid MP_PK { get { return _MP_PK; } set { SetValue(ref _MP_PK, value, "MP_PK"); } }
        private Guid _MP_Measurement_FK;
        /// <summary>
        /// Non-nullable, so every point row names its parent measurement. This scalar is stored
        /// separately from the SECMES navigation below, and this class does not sync the two.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public Guid MP_Measurement_FK { get { return _MP_Measurement_FK; } set { SetValue(ref _MP_Measurement_FK, value, "MP_Measurement_FK"); } }
        private int? _MP_No;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? MP_No { get { return _MP_No; } set { SetValue(ref _MP_No, value, "MP_No"); } }
        private decimal? _MP_X_Value;
        /// <summary>
        /// Decimal keeps coordinates exactly as stored, with no binary floating-point rounding.
        /// Null on either axis means no value was stored, so callers must check HasValue before
        /// doing arithmetic.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? MP_X_Value { get { return _MP_X_Value; } set { SetValue(ref _MP_X_Value, value, "MP_X_Value"); } }
        private decimal? _MP_Y_Value;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? MP_Y_Value { get { return _MP_Y_Value; } set { SetValue(ref _MP_Y_Value, value, "MP_Y_Value"); } }

        /// <summary>
        /// The get and set go through SECMESReference under FK_SECMESPNT_SECMES, the same
        /// association that backs the SECMES.SECMESPNT collection. Setting this property therefore
        /// moves the point between parents' collections.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_SECMESPNT_SECMES", "SECMES")]
        public global::TORLATIX.WinCan.Data.EF.SECMES SECMES
        {
            get { return SECMESReference.Value; }
            set { SECMESReference.Value = value; }
        }

        public EntityReference<global::TORLATIX.WinCan.Data.EF.SECMES> SECMESReference
        {
            get { return Relationships.GetRelatedReference<global::TORLATIX.WinCan.Data.EF.SECMES>("WCModel.FK_SECMESPNT_SECMES", "SECMES"); }
            // A null assignment is ignored, so the setter cannot clear an existing reference. Only
            // a non-null EntityReference is passed to InitializeRelatedReference.
            set { if (value != null) Relationships.InitializeRelatedReference<global::TORLATIX.WinCan.Data.EF.SECMES>("WCModel.FK_SECMESPNT_SECMES", "SECMES", value); }
        }
    }
}
