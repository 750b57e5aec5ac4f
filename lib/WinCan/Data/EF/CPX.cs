// Entity model (EF4, generated style): table CPX.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "CPX")]
    [Serializable, DataContract(IsReference = true)]
    public partial class CPX : RecordBase_PK
    {
        /// <summary>
        /// Forwards PrimaryKey to CPX_PK, sharing one backing field.
        /// </summary>
        public override Guid PrimaryKey { get { return CPX_PK; } set { CPX_PK = value; } }

        private Guid _CPX_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid CPX_PK { get { return _CPX_PK; } set { SetValue(ref _CPX_PK, value, "CPX_PK"); } }
        private Guid? _CPX_Catalog_REF;
        /// <summary>
        /// CPX holds only its key and two nullable references, one to a catalog and one to a
        /// profile. Either can be null on its own, so a row can carry one without the other.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? CPX_Catalog_REF { get { return _CPX_Catalog_REF; } set { SetValue(ref _CPX_Catalog_REF, value, "CPX_Catalog_REF"); } }
        private Guid? _CPX_Profile_REF;
        /// <summary>
        /// Nullable Guid with no navigation property, so reading it yields only the key, not a
        /// loaded profile row.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? CPX_Profile_REF { get { return _CPX_Profile_REF; } set { SetValue(ref _CPX_Profile_REF, value, "CPX_Profile_REF"); } }
    }
}
